/*
 * Holds the details of one API call that failed: request type, URL, payload and result, stamped
 * with a time, a user and a project.
 */
using System;

namespace Torretec.Common.Models
{
    public class FailedAPICall
    {
        public Guid Id { get; set; }
        public DateTime DateStamp { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
        public string Payload { get; set; }
        public string Result { get; set; }

        public Guid UserId { get; set; }
        public int ProjectId { get; set; }
    }
}
