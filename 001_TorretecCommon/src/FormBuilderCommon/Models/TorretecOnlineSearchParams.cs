/*
 * Settings for an online lookup search: an API URL, a type's assembly-qualified name, the key,
 * display and detail property names, and an image source.
 */
namespace Torretec.Common.FormBuilder.Models
{
    public class TorretecOnlineSearchParams
    {
        public string ApiSearchUrl { get; set; }

        public string TypeAssemblyQualifiedName { get; set; }

        public string KeyPropertyName { get; set; }

        public string DisplayPropertyName { get; set; }

        public string DetailDisplayPropertyName { get; set; }

        public string ImageSource { get; set; }
    }
}
