/*
 * Drives the library's forms inside the running app: the settings page built from
 * MDBTorretecSettings rows, required-field reporting and its popup, the server-backed autocomplete
 * search, the gallery and photo pages, and the video page. OpenSettings is the shared entry point:
 * it signs in, seeds the settings table and pushes TorretecSettingsPageModel, returning once the
 * form shows the last seeded value. Tests that need other controls build them with a new
 * FormBuilder into that model's MainStack. Media comes from CrossMedia.Files, queued with paths
 * that Picture writes before each take or pick command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ButtonCircle.FormsPlugin.Abstractions;
using FormsVideoLibrary;
using FreshMvvm;
using Plugin.Geolocator.Abstractions;
using Plugin.Media;
using Rg.Plugins.Popup.Services;
using SQLite;
using Torretec.Common.Formbuiler.Controls;
using Torretec.Common.Formbuiler.Pages;
using Torretec.Common.FormBuilder;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.FormBuilder.PageModels;
using Torretec.Common.FormBuilder.Pages;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class FormBuilderTests
    {
        // Signs in, seeds the settings rows and opens the library's settings form from the page model on screen;
        // waits until the last row (a string) shows in the form.
        static TorretecSettingsPageModel OpenSettings(AppHarness app, params MDBTorretecSettings[] rows)
        {
            // With no rows given, one string setting is seeded. Whichever rows are passed, the
            // last one needs a string value, because that value is what the wait below looks for.
            rows = rows.Length > 0 ? rows : new[] { new MDBTorretecSettings("Dealer", "Dealer", stringValue: "Cape Motors") };
            SignInTests.SignIn(app);
            var shown = (FreshBasePageModel)app.WaitForPage<OBRETOR.Core.Pages.TutorialPage>().BindingContext;
            var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
            // The table is created before inserting, so seeding works whether or not the app has
            // made it yet.
            db.CreateTableAsync<MDBTorretecSettings>().Wait();
            db.InsertAllAsync(rows).Wait();
            // Navigation goes through the CoreMethods of the page model currently on screen, so
            // the settings page is pushed onto the app's own stack.
            shown.CoreMethods.PushPageModel<TorretecSettingsPageModel>().Wait();
            var model = (TorretecSettingsPageModel)app.WaitForPage<TorretecSettingsPage>().BindingContext;
            var last = rows.Last();
            // The form fills in after the push, so this polls until a builder exists and
            // ControlValues, keyed by the row Id as a string, holds the last row's StringValue.
            AppHarness.WaitUntil(() => model.FormBuilder != null && model.ControlValues.TryGetValue(last.Id.ToString(), out var value) && Equals(value, last.StringValue));
            return model;
        }

        static string Picture(AppHarness app, string name)
        {
            // The file goes into the harness data folder, which is created on first use. The tests
            // check only its path and that it exists, not its bytes.
            var path = Path.Combine(app.DataFolder, name);
            Directory.CreateDirectory(app.DataFolder);
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            return path;
        }

        [Fact]
        public void SettingsFormSavesEachRowAndTellsTheApp()
        {
            using (var app = new AppHarness())
            {
                // Three rows of three kinds, bool, int and string, each kept in its own value
                // field.
                var rows = new[] { new MDBTorretecSettings("Notify", "Notify", bitValue: false), new MDBTorretecSettings("Radius", "Radius", intValue: 25), new MDBTorretecSettings("Greeting", "Greeting", stringValue: "Hello") };
                var model = OpenSettings(app, rows);
                List<MDBTorretecSettings> sent = null;
                // The list sent with TorretecSettingsPageUpdated is captured; its arrival marks
                // that Save has finished.
                MessagingCenter.Subscribe<string, List<MDBTorretecSettings>>(this, MessagingCenterMessages.TorretecSettingsPageUpdated, (s, list) => sent = list);

                var page = app.Page;
                // Each row is shown as a DynamicEntry whose TorretecControl.Text is the row name,
                // and text is typed into its inner txtEntryControl.
                Func<string, Entry> entry = name => Screen.Find<DynamicEntry>(page, e => e.TorretecControl.Text == name).txtEntryControl;
                Assert.Equal("25", entry("Radius").Text);
                Screen.Type(entry("Radius"), "40");
                Screen.Type(entry("Greeting"), "Welcome");
                // Tapping the toggle's gesture StackLayout flips Notify from false to true.
                Screen.Tap(Screen.Find<StackLayout>(Screen.Find<CustomToggleSwitch>(page), s => s.GestureRecognizers.Count > 0));
                // ControlValues keeps the typed text "40", while the stored row below has IntValue
                // 40, so the conversion to a number happens on saving.
                Assert.Equal("40", model.ControlValues[rows[1].Id.ToString()]);
                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Save"));

                AppHarness.WaitUntil(() => sent != null);
                var stored = FreshIOC.Container.Resolve<SQLiteAsyncConnection>().Table<MDBTorretecSettings>().ToListAsync().Result.ToDictionary(r => r.Key);
                Assert.True(stored["Notify"].BitValue);
                Assert.Equal(40, stored["Radius"].IntValue);
                Assert.Equal("Welcome", stored["Greeting"].StringValue);
                Assert.Contains("Settings Updated", Dialogs.Toasts);
                // The subscription is keyed to this test object and would stay registered after
                // the test otherwise.
                MessagingCenter.Unsubscribe<string, List<MDBTorretecSettings>>(this, MessagingCenterMessages.TorretecSettingsPageUpdated);
            }
        }

        [Fact]
        public void RequiredFieldLeftEmptyIsReportedAndThePopupTakesThePersonToIt()
        {
            using (var app = new AppHarness())
            {
                var model = OpenSettings(app);
                var stock = new TorretecControl { ControlType = TorretecControlType.Entry, Text = "Stock number", IsRequired = true };
                var notes = new TorretecControl { ControlType = TorretecControlType.Editor, Text = "Notes", IsRequired = true };
                // A second FormBuilder is built into the model's MainStack, so its controls appear
                // on the settings page already on screen.
                var builder = new FormBuilder(model.MainStack, model);
                // Of the two required controls only Notes gets text; Colour is empty but not
                // required, so Stock number is the only one reported.
                builder.BuildForm(new List<TorretecControl> { stock, notes, new TorretecControl { ControlType = TorretecControlType.Entry, Text = "Colour" } });
                Screen.Type(Screen.Find<Editor>(builder.ViewControls[notes.ControlId]), "Clean");
                Assert.Equal(new[] { stock }, builder.GetMissingRequiredFields());

                // The popup page and its model come from FreshPageModelResolver and are given the
                // builder and the missing list before being pushed.
                var popup = FreshPageModelResolver.ResolvePageModel<MissingFieldsPopupPageModel>();
                var missing = (MissingFieldsPopupPageModel)popup.BindingContext;
                missing.FormBuilder = builder;
                missing.Items = new ObservableCollection<TorretecControl>(builder.GetMissingRequiredFields());
                PopupNavigation.Instance.PushAsync((MissingFieldsPopupPage)popup).Wait();
                Assert.Same(popup, app.Page);
                // Tapping the missing item should close the popup and scroll the page to that
                // control's view.
                Screen.Find<ListView>(popup).SendItemTapped(stock);
                // MainStack's parent is the ScrollView; the pop and the scroll finish
                // asynchronously, so both are polled together.
                AppHarness.WaitUntil(() => PopupNavigation.Instance.PopupStack.Count == 0 && ((ScrollView)model.MainStack.Parent).ScrolledToElement != null);
                Assert.Same(builder.ViewControls[stock.ControlId], ((ScrollView)model.MainStack.Parent).ScrolledToElement);

                Screen.Type(Screen.Find<Entry>(builder.ViewControls[stock.ControlId]), "AB123");
                Assert.Empty(builder.GetMissingRequiredFields());
            }
        }

        [Fact]
        public void AutoCompleteSearchesTheServerAndTheChosenItemBecomesTheValue()
        {
            using (var app = new AppHarness())
            {
                var toyota = Guid.NewGuid();
                // Three makes are on the server; Tata and Toyota contain "ta", Ford does not.
                app.Store.Put("VehicleMake", new Newtonsoft.Json.Linq.JObject { ["Id"] = toyota, ["Name"] = "Toyota" });
                app.Store.Put("VehicleMake", new Newtonsoft.Json.Linq.JObject { ["Id"] = Guid.NewGuid(), ["Name"] = "Tata" });
                app.Store.Put("VehicleMake", new Newtonsoft.Json.Linq.JObject { ["Id"] = Guid.NewGuid(), ["Name"] = "Ford" });
                var model = OpenSettings(app);
                var make = new TorretecControl
                {
                    ControlType = TorretecControlType.AutoComplete, ValueType = TorretecValueType.Guid, Text = "Make",
                    TorretecOnlineSearchParams = new TorretecOnlineSearchParams { ApiSearchUrl = "api/vehicleMake/searchAuto/", TypeAssemblyQualifiedName = typeof(ELSANIA.Mobile.Shared.Models.Mobile.VehicleMake).AssemblyQualifiedName, KeyPropertyName = "Id", DisplayPropertyName = "Name" }
                };
                new FormBuilder(model.MainStack, model).BuildForm(new List<TorretecControl> { make });
                // The CircleButton inside the DynamicSearch opens the search popup.
                Screen.Tap(Screen.Find<CircleButton>(Screen.Find<DynamicSearch>(app.Page)));
                var popup = app.WaitForPage<DynamicSearchPopup>();
                Screen.Type(Screen.Find<SearchBar>(popup), "ta");
                Screen.Find<SearchBar>(popup).OnSearchButtonPressed();
                var list = Screen.Find<ListView>(popup);
                // ItemsSource stays null until results arrive, hence the null-conditional Count;
                // two results means Ford was left out.
                AppHarness.WaitUntil(() => ((ICollection<ControlLookup>)list.ItemsSource)?.Count == 2);
                Assert.Equal(new[] { "Tata", "Toyota" }, ((ICollection<ControlLookup>)list.ItemsSource).Select(l => l.DisplayText));
                // Last in the asserted order is Toyota, so Toyota is the make that gets chosen.
                list.SendItemTapped(((ICollection<ControlLookup>)list.ItemsSource).Last());

                AppHarness.WaitUntil(() => app.Page is TorretecSettingsPage);
                // The chosen lookup is stored in ControlValues under the control's id, carrying
                // Toyota's Guid as its Id.
                Assert.Equal(toyota.ToString(), ((ControlLookup)model.ControlValues[make.ControlId.ToString()]).Id);
            }
        }

        [Fact]
        public void GalleryRoundTripReturnsThePhotosToTheControl()
        {
            using (var app = new AppHarness())
            {
                var model = OpenSettings(app);
                var photos = new TorretecControl { ControlType = TorretecControlType.ImageGallery, Text = "Photos" };
                new FormBuilder(model.MainStack, model).BuildForm(new List<TorretecControl> { photos });
                var gallery = Screen.Find<DynamicImageGallery>(app.Page);
                var first = Picture(app, "front.jpg");
                var second = Picture(app, "back.jpg");

                // Only the visible CircleButton of the gallery is tapped; it opens
                // GalleryPhotoPage.
                Screen.Tap(Screen.Find<CircleButton>(gallery, b => b.IsVisible));
                var page = app.WaitForPage<GalleryPhotoPage>();
                var photoModel = (GalleryPhotoPageModel)page.BindingContext;
                // Each camera or file command takes the next queued path.
                CrossMedia.Files.Enqueue(first);
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-camera"));
                AppHarness.WaitUntil(() => photoModel.Photos.Count == 1);
                CrossMedia.Files.Enqueue(second);
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-image"));
                AppHarness.WaitUntil(() => photoModel.Photos.Count == 2);
                // The photo taken with the camera carries a Position.
                Assert.NotNull(photoModel.Photos[0].Item2);
                // Trash removes one photo, so one remains.
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-trash"));
                Assert.Single(photoModel.Photos);
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-check"));

                AppHarness.WaitUntil(() => app.Page is TorretecSettingsPage);
                var saved = (List<Tuple<PhotoPageModelItem, Position>>)model.ControlValues[photos.ControlId.ToString()];
                // The remaining photo has PhotoPicked false, meaning it is the camera one, and its
                // file still exists.
                Assert.False(Assert.Single(saved).Item1.PhotoPicked);
                Assert.True(File.Exists(saved[0].Item1.Path));
                // The saved list object itself is handed back to the gallery view.
                Assert.Same(saved, gallery.Data);

                // A second visit adds a photo and then cancels with the ban button, which must
                // leave the gallery's paths as they were saved.
                Screen.Tap(Screen.Find<CircleButton>(gallery, b => b.IsVisible));
                page = app.WaitForPage<GalleryPhotoPage>();
                CrossMedia.Files.Enqueue(second);
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-camera"));
                AppHarness.WaitUntil(() => ((GalleryPhotoPageModel)page.BindingContext).Photos.Count == 2);
                Screen.Tap(Screen.Find<CircleButton>(page, b => b.Icon == "fa-ban"));
                AppHarness.WaitUntil(() => app.Page is TorretecSettingsPage);
                Assert.Equal(saved.Select(p => p.Item1.Path), gallery.Data.Select(p => p.Item1.Path));
            }
        }

        [Fact]
        public void PhotoPageTakesPicksRemovesAndSavesPhotos()
        {
            using (var app = new AppHarness())
            {
                var model = OpenSettings(app);
                object returned = null;
                // OnReverseInit captures what PhotoPageModel hands back when it pops.
                model.OnReverseInit += (s, e) => returned = e.ReturnedData;
                model.CoreMethods.PushPageModel<PhotoPageModel>(null, true).Wait();
                var photoModel = (PhotoPageModel)app.WaitForPage<PhotoPage>().BindingContext;
                CrossMedia.Files.Enqueue(Picture(app, "side.jpg"));
                photoModel.TakePhotoCommand.Execute(null);
                AppHarness.WaitUntil(() => photoModel.Photos.Count == 1);
                CrossMedia.Files.Enqueue(Picture(app, "roof.jpg"));
                photoModel.PickPhotoCommand.Execute(null);
                AppHarness.WaitUntil(() => photoModel.Photos.Count == 2);
                // After two photos the position points at the second one, index 1.
                Assert.Equal(1, photoModel.PhotoPosition);
                Assert.NotNull(photoModel.Photos[0].Item2);
                // Two removes empty the list, so HasPhoto turns false.
                photoModel.RemovePhotoCommand.Execute(null);
                photoModel.RemovePhotoCommand.Execute(null);
                Assert.False(photoModel.HasPhoto);
                CrossMedia.Files.Enqueue(Picture(app, "front.jpg"));
                photoModel.TakePhotoCommand.Execute(null);
                AppHarness.WaitUntil(() => photoModel.Photos.Count == 1);
                // Save pops back to the settings page and delivers the single photo, with its
                // Position and existing file, as ReturnedData.
                photoModel.SavePhotoCommand.Execute(null);

                AppHarness.WaitUntil(() => app.Page is TorretecSettingsPage);
                var photos = Assert.IsType<ObservableCollection<Tuple<PhotoPageModelItem, Position>>>(returned);
                Assert.NotNull(Assert.Single(photos).Item2);
                Assert.True(File.Exists(photos[0].Item1.Path));
            }
        }

        [Fact]
        public void VideoPagePlaysTheFileGiven()
        {
            using (var app = new AppHarness())
            {
                var model = OpenSettings(app);
                CrossMedia.Files.Enqueue(Picture(app, "walkaround.mp4"));
                // The app's IMediaProvider takes the queued path for a video, the same way photos
                // do.
                var video = FreshIOC.Container.Resolve<IMediaProvider>().TakeVideo().Result;
                // The path is passed as the page model's init data, and the player's Source.File
                // must equal it.
                model.CoreMethods.PushPageModel<VideoPageModel>(video.Path).Wait();
                var player = Screen.Find<VideoPlayer>(app.WaitForPage<VideoPage>());
                Assert.Equal(video.Path, player.Source.File);
                Assert.True(File.Exists(player.Source.File));
            }
        }
    }
}
