/*
 * SQLite table row holding one named setting, keyed by a Guid primary key, with nullable bit,
 * string and int slots so a setting can carry whichever kind of value applies.
 */
using System;
using Torretec.Interfaces;
using SQLite;

namespace Torretec.Common.FormBuilder.Models
{
    public class MDBTorretecSettings : IGuidPrimaryKey
    {
        public MDBTorretecSettings()
        {

        }

        public MDBTorretecSettings(string key, string display, bool? bitValue = null, string stringValue = null, int? intValue = null)
        {
            // Only this constructor creates an Id; the parameterless one leaves Id as Guid.Empty.
            Id = Guid.NewGuid();
            Key = key;
            Display = display;
            BitValue = bitValue;
            StringValue = stringValue;
            IntValue = intValue;
        }

        [PrimaryKey]
        public Guid Id { get; set; }

        public string Key { get; set; }

        public string Display { get; set; }

        public bool? BitValue { get; set; }

        public string StringValue { get; set; }

        public int? IntValue { get; set; }
    }
}
