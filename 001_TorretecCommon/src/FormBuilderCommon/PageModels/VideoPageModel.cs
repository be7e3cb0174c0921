/*
 * Video page model that turns a file path passed on navigation into a FileVideoSource for binding.
 */
using FormsVideoLibrary;
using FreshMvvm;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class VideoPageModel : FreshBasePageModel
    {
        public override void Init(object initData)
        {
            base.Init(initData);
            if (initData != null)
            {

                // The as cast yields null for data that is not a string, so such input still
                // creates a source, with a null File.
                var path = initData as string;
                VideoSource = new FileVideoSource { File = path };
            }

        }

        FileVideoSource _videoSource;
        public FileVideoSource VideoSource
        {
            get => _videoSource;
            set
            {
                if (Equals(_videoSource, value))
                    return;

                _videoSource = value;
                RaisePropertyChanged();
            }
        }
        protected override void ViewIsAppearing(object sender, System.EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
        }
    }
}
