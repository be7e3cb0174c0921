/*
 * Internal model with only an empty constructor and no members.
 */
using Torretec.Common.Models;

namespace Torretec.Common.FormBuilder.Models
{
    internal class TorretecSettingsConfigurationModel
    {
        public TorretecSettingsConfigurationModel()
        {


        }







    }
}
