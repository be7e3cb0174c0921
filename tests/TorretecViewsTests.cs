/*
 * Checks that the library's views can be built the way the program builds them, all inside one
 * AppHarness and one FreshIOC container. Each page model type goes through FreshPageModelResolver,
 * and the resulting page's exact type is checked. Popups and pages without a resolver pairing are
 * constructed directly. One TorretecControl per TorretecControlType value is then passed to a
 * FormBuilder, and the view stored under each control's ControlId is checked. A second builder and
 * standalone toggles share the same TorretecSettingsPageModel instance, so text typed into a
 * toggle's inner editor can be read back from that model's ControlValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FreshMvvm;
using SQLite;
using Torretec.Common.Formbuiler.Controls;
using Torretec.Common.Formbuiler.Pages;
using Torretec.Common.FormBuilder;
using Torretec.Common.FormBuilder.Controls;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.FormBuilder.PageModels;
using Torretec.Common.FormBuilder.Pages;
using Xamarin.Forms;
using Xunit;

namespace OBRETOR.Tests
{
    public class TorretecViewsTests
    {
        // Every page, popup and form control of 001 is created as the program creates it and loads its XAML.
        [Fact]
        public void EachPageAndControlOfTheLibraryLoadsItsXaml()
        {
            // Everything below runs inside the using block, so the harness is disposed only after
            // the last assertion.
            using (var app = new AppHarness())
            {
                // Wait blocks until the settings table exists, so no resolve below starts before
                // it is created.
                FreshIOC.Container.Resolve<SQLiteAsyncConnection>().CreateTableAsync<MDBTorretecSettings>().Wait();
                var pages = new Dictionary<Type, Type>
                {
                    [typeof(SyncActionsPageModel)] = typeof(SyncActionsPage),
                    [typeof(SyncDataPageModel)] = typeof(SyncDataPage),
                    [typeof(GalleryPhotoPageModel)] = typeof(GalleryPhotoPage),
                    [typeof(PhotoPageModel)] = typeof(PhotoPage),
                    [typeof(VideoPageModel)] = typeof(VideoPage),
                    [typeof(Torretec.Common.FormBuilder.PageModels.SignInPageModel)] = typeof(Torretec.Common.FormBuilder.Pages.SignInPage),
                    [typeof(MissingFieldsPopupPageModel)] = typeof(MissingFieldsPopupPage),
                    [typeof(TorretecSettingsPageModel)] = typeof(TorretecSettingsPage),
                };
                // Null init data is passed for each pair. Assert.IsType needs the exact page type,
                // so a subclass of the expected page would fail.
                foreach (var pair in pages)
                    Assert.IsType(pair.Value, FreshPageModelResolver.ResolvePageModel(pair.Key, (object)null));
                var settings = FreshIOC.Container.Resolve<TorretecSettingsPageModel>();
                Assert.NotNull(new CustomActionDialogPopup { BindingContext = FreshIOC.Container.Resolve<CustomActionDialogPopupPageModel>() });
                Assert.NotNull(new RegisterPage());
                Assert.NotNull(new ButtonGridFlowListview());
                Assert.NotNull(new ListViewPopup());
                Assert.NotNull(new PictureViewPopup());

                // The two lookup objects are shared, but ToList gives each control its own list.
                var yesNo = new[] { new ControlLookup("Yes"), new ControlLookup("No") };
                var controls = Enum.GetValues(typeof(TorretecControlType)).Cast<TorretecControlType>().Select(type => new TorretecControl
                {
                    ControlType = type,
                    Text = type.ToString(),
                    ControlLookups = yesNo.ToList(),
                    InnerControls = type == TorretecControlType.DynamicCustomYesNoWIthFileUpload ? new List<TorretecControl> { new TorretecControl { ControlType = TorretecControlType.ImageGallery } } : null,
                }).ToList();
                var builder = new FormBuilder(new StackLayout(), settings);
                builder.BuildForm(controls);
                // Each view is looked up by its ControlId in the builder's ViewControls, so a
                // control the builder did not register throws KeyNotFoundException.
                var views = controls.ToDictionary(c => c.ControlType, c => builder.ViewControls[c.ControlId].GetType());
                // Only eleven enum values are checked here. Any others only need to build without
                // throwing.
                Assert.Equal(typeof(DynamicEntry), views[TorretecControlType.Entry]);
                Assert.Equal(typeof(DynamicEditor), views[TorretecControlType.Editor]);
                Assert.Equal(typeof(DynamicDatePicker), views[TorretecControlType.DatePicker]);
                Assert.Equal(typeof(DynamicSearch), views[TorretecControlType.AutoComplete]);
                Assert.Equal(typeof(DynamicBindablePicker), views[TorretecControlType.BindablePicker]);
                Assert.Equal(typeof(CustomToggleSwitch), views[TorretecControlType.Switch]);
                Assert.Equal(typeof(DynamicButtonPicker), views[TorretecControlType.CustomYesNoCheckBox]);
                Assert.Equal(typeof(DynamicCustomYesNoWIthFileUpload), views[TorretecControlType.DynamicCustomYesNoWIthFileUpload]);
                Assert.Equal(typeof(DynamicImage), views[TorretecControlType.Image]);
                Assert.Equal(typeof(DynamicImageGallery), views[TorretecControlType.ImageGallery]);
                Assert.Equal(typeof(DynamicLabel), views[TorretecControlType.Label]);

                var search = (DynamicSearch)builder.ViewControls[controls[(int)TorretecControlType.AutoComplete].ControlId];
                Assert.NotNull(new DynamicSearchPopup(search.TorretecControl, settings, search));
                var detail = new TorretecControl { ControlType = TorretecControlType.CustomSwitchWithDetail, IsRequired = true, InnerControls = new List<TorretecControl> { new TorretecControl { ControlType = TorretecControlType.Editor } } };
                var disabled = new TorretecControl { ControlType = TorretecControlType.Entry, IsDisabled = true };
                // A separate builder keeps these two controls apart from the full form built
                // above.
                var second = new FormBuilder(new StackLayout(), settings);
                second.BuildForm(new List<TorretecControl> { detail, disabled });
                var toggle = new CustomToggleSwitchWithDetail(detail, settings);
                // IsRequired on the outer control should show up on its ControlLabel.
                Assert.True(Xamarin.Forms.Stubs.Screen.Find<ControlLabel>(toggle).ShowAsRequired);
                Xamarin.Forms.Stubs.Screen.Type(Xamarin.Forms.Stubs.Screen.Find<Editor>(toggle), "Scratch on the bonnet");
                // The stored value is keyed by the inner editor's ControlId as a string, not by
                // the outer control's id.
                Assert.Equal("Scratch on the bonnet", settings.ControlValues[detail.InnerControls[0].ControlId.ToString()]);
                // Null InnerControls must still allow construction.
                Assert.NotNull(new CustomToggleSwitchWithDetail(new TorretecControl { ControlType = TorretecControlType.CustomSwitchWithDetail }, settings));
                // IsDisabled on an Entry is expected to produce a ReadonlyControlLabel somewhere
                // inside the built view.
                Assert.NotNull(Xamarin.Forms.Stubs.Screen.Find<ReadonlyControlLabel>(second.ViewControls[disabled.ControlId]));
            }
        }
    }
}
