/*
 * Two bindable elements: a player view whose Source holds a file-based source, and that source,
 * whose File holds a path string. Both keep their values in the Xamarin.Forms bindable property
 * store, so XAML bindings and styles can set them.
 */
using Xamarin.Forms;

namespace FormsVideoLibrary
{
    // Plays the video its source names; with no screen here it only holds the source.
    public class VideoPlayer : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(FileVideoSource), typeof(VideoPlayer));

        public FileVideoSource Source
        {
            get { return (FileVideoSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
    }

    /// <summary>
    /// The path string is kept as given, and nothing here opens or checks the file.
    /// </summary>
    public class FileVideoSource : Element
    {
        public static readonly BindableProperty FileProperty = BindableProperty.Create(nameof(File), typeof(string), typeof(FileVideoSource));

        public string File
        {
            get { return (string)GetValue(FileProperty); }
            set { SetValue(FileProperty, value); }
        }
    }
}
