/*
 * Code-behind for a XAML content page, compiled ahead of time, whose constructor just loads its
 * markup.
 */
using DLToolkit.Forms.Controls;
using FFImageLoading.Forms;
using FreshMvvm;
using Torretec.Common.Converters;
using Torretec.Common.FormBuilder.Models;
using SQLiteNetExtensionsAsync.Extensions;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.FormBuilder.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncActionsPage : ContentPage
    {
        public SyncActionsPage()
        {
            // Must run before any XAML-named element is touched, since this call creates them.
            InitializeComponent();
        }

    }
}
