using System;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Telerik.XamarinForms.DataControls.ListView;
using OBRETOR.PageModels;
using Xamarin.Forms;

namespace OBRETOR.Pages
{

    public partial class SharePhotosPage : ContentPage
    {

        public SharePhotosPage()
        {
            InitializeComponent();
        }

        private void RadPhotos_SelectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (BindingContext != null && radPhotos != null)
                {
                    // A context of another type throws here and is swallowed.
                    SharePhotosPageModel pm = (SharePhotosPageModel)BindingContext;
                    pm.SelectedPhotos = radPhotos.SelectedItems;
                    pm.SetSelectedState();
                }
            }
            catch (Exception ex)
            {
                // swallow
            }

        }

        private void RadPhotos_BindingContextChanged(object sender, EventArgs e)
        {
            // when we have a binding context that has a photos collection, let's add it to the selected items
            try
            {
                // The cast runs before the null check. A null context gives a null pm, which the
                // check below guards, while a context of another type throws and is swallowed by
                // the catch.
                SharePhotosPageModel pm = (SharePhotosPageModel)BindingContext;
                if (BindingContext != null && radPhotos != null)
                {
                    // Every photo starts out selected. A null Photos collection throws here and is
                    // swallowed.
                    foreach (FileCabinetDocument doc in pm.Photos)
                    {
                        radPhotos.SelectedItems.Add(doc);
                    }
                }
            }
            catch
            {
                // for when we navigate away, do nothing
            }
        }
    } // end class
} // end namespace
