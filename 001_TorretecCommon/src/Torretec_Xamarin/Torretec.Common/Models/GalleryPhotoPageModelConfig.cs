/*
 * Settings for a photo page: gallery and file picking, geotagging, save location and file name,
 * and Data pairing each PhotoPageModelItem with a geolocator Position. Gallery picking is on by
 * default, and every other flag starts false.
 */
using Torretec.Common.FormBuilder.Models;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;

namespace Torretec.Common.Models
{
    public class GalleryPhotoPageModelConfig
    {
        public bool AllowFromGallery { get; set; } = true;
        public bool UserMultiplePhotoGallery { get; set; }
        public bool Geotag { get; set; }
        public string Directory { get; set; }
        public bool SaveToDevice { get; set; }
        public string FileName { get; set; }
        public List<Tuple<PhotoPageModelItem, Position>> Data { get; set; }
        public bool AllowPickFiles { get; set; }
        public string AllowedFileFormats { get; set; }
    }
}
