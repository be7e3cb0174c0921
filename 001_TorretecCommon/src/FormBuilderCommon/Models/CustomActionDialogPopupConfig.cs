/*
 * Configuration for a popup list: a header text plus items, each with a title, subtitle, image
 * source and Guid Id.
 */
using System.Collections.Generic;

namespace Torretec.Common.FormBuilder.Models
{
    public class CustomActionDialogPopupConfig
    {
        public string Header { get; set; }
        public List<ListItemDisplay> Items { get; set; }
    }

    public class ListItemDisplay
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ImageSrc { get; set; }
        public System.Guid Id { get; set; }


    }
}
