/*
 * Exercises FormBuilder directly, without navigating to a form page. The first test builds a form
 * from controls with visibility rules, then types into and taps the views built for them. It still
 * starts the app, because its context, the settings page model, comes from FreshIOC. The second
 * test runs SetValue and GetValue over metadata rows for each value type and needs no app. Rules
 * point at other controls through ControlId, and ViewControls maps each ControlId to its built
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FreshMvvm;
using Plugin.Geolocator.Abstractions;
using Torretec.Common.Formbuiler.Controls;
using Torretec.Common.FormBuilder;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.FormBuilder.PageModels;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class FormBuilderRulesTests
    {
        // A control shows only while every control it depends on satisfies its rule; the views follow.
        [Fact]
        public void VisibilityFollowsEveryRuleOfTheControlsDependedOn()
        {
            using (var app = new AppHarness())
            {
                var context = FreshIOC.Container.Resolve<TorretecSettingsPageModel>();
                var condition = new TorretecControl { ControlType = TorretecControlType.Entry, Text = "Condition" };
                var serviced = new TorretecControl { ControlType = TorretecControlType.Switch, Text = "Serviced" };
                // Defects has a single rule: it shows only while Condition's text equals Used.
                var defects = new TorretecControl { ControlType = TorretecControlType.Entry, Text = "Defects", ControlVisibilityDependents = new List<ControlVisibilityDependent> { new ControlVisibilityDependent { ControlId = condition.ControlId, Type = VisibilityDependentType.Equals, Value = "Used" } } };
                // Warranty has two rules on two different controls, so both must hold at once:
                // Condition not Used and Serviced switched on.
                var warranty = new TorretecControl
                {
                    ControlType = TorretecControlType.Editor, Text = "Warranty",
                    ControlVisibilityDependents = new List<ControlVisibilityDependent>
                    {
                        new ControlVisibilityDependent { ControlId = condition.ControlId, Type = VisibilityDependentType.NotEquals, Value = "Used" },
                        new ControlVisibilityDependent { ControlId = serviced.ControlId, Type = VisibilityDependentType.Equals, Value = true },
                    }
                };
                var builder = new FormBuilder(new StackLayout(), context);
                builder.BuildForm(new List<TorretecControl> { condition, serviced, defects, warranty });
                // Visibility is read from the view the builder made for the control, not from the
                // control model.
                Func<TorretecControl, bool> shown = c => builder.ViewControls[c.ControlId].IsVisible;
                // With Condition empty and Serviced off, Defects' Equals rule fails and Warranty's
                // Serviced rule fails, so both start hidden.
                Assert.False(shown(defects));
                Assert.False(shown(warranty));

                Screen.Type(Screen.Find<Entry>(builder.ViewControls[condition.ControlId]), "Used");
                // The switch view is found as the StackLayout that carries a gesture recognizer;
                // tapping it turns Serviced on.
                Screen.Tap(Screen.Find<StackLayout>(builder.ViewControls[serviced.ControlId], s => s.GestureRecognizers.Count > 0));
                Assert.True(shown(defects));
                // Condition is now Used, so Warranty's NotEquals rule fails even though Serviced
                // is on.
                Assert.False(shown(warranty));

                // Changing only Condition flips both controls: Defects loses its Equals match, and
                // Warranty now has both rules met.
                Screen.Type(Screen.Find<Entry>(builder.ViewControls[condition.ControlId]), "New");
                Assert.False(shown(defects));
                Assert.True(shown(warranty));
                // Typing into and tapping the built views has marked the builder dirty.
                Assert.True(builder.IsDirty);
            }
        }

        // A control's value is stored in the metadata value field of its value type and read back from it.
        [Fact]
        public void MetadataValuesMapToAndFromTheControlValues()
        {
            // The parameterless builder is enough here, since SetValue and GetValue are called
            // without any views or page model.
            var builder = new FormBuilder();
            var id = Guid.NewGuid();
            var date = new DateTime(2026, 3, 1);
            // Each case holds the control type, the value type, the input, what GetValue must give
            // back, and the row field the value lands in. For example, an Int Entry given the text
            // 42 must fill IntegerValue and read back as the number 42, not the string.
            var cases = new List<(TorretecControlType, TorretecValueType, object, object, Func<TorretecMetadataItemValue, object>)>
            {
                (TorretecControlType.Entry, TorretecValueType.Int, "42", 42, m => m.IntegerValue),
                (TorretecControlType.Entry, TorretecValueType.Decimal, "2.5", 2.5, m => m.FloatValue),
                (TorretecControlType.Switch, TorretecValueType.Bool, true, true, m => m.BitValue),
                (TorretecControlType.DatePicker, TorretecValueType.DateTime, date, date, m => m.DateValue),
                (TorretecControlType.BindablePicker, TorretecValueType.Guid, id.ToString(), id.ToString(), m => m.GuidValue),
                (TorretecControlType.Editor, TorretecValueType.Text, "Full service history", "Full service history", m => m.StringValue),
            };
            foreach (var (controlType, valueType, value, expected, field) in cases)
            {
                var control = new TorretecControl { ControlType = controlType, ValueType = valueType };
                var row = new TorretecMetadataItemValue();
                builder.SetValue(new List<ITorretecMetadataItemValue> { row }, control, value, null);
                Assert.NotNull(field(row));
                var values = new ObservableDictionary<string, object>();
                builder.GetValue(new List<ITorretecMetadataItemValue> { row }, control, values);
                Assert.Equal(expected, values[control.ControlId.ToString()]);
                // Writing an unparsable value, or null for Text, must leave the field null again,
                // so SetValue overwrites the earlier value rather than keeping it.
                builder.SetValue(new List<ITorretecMetadataItemValue> { row }, control, valueType == TorretecValueType.Text ? null : "not a value", null);
                Assert.Null(field(row));
            }

            var search = new TorretecControl { ControlType = TorretecControlType.AutoComplete, ValueType = TorretecValueType.Guid };
            var lookupRow = new TorretecMetadataItemValue();
            // For AutoComplete the value is a ControlLookup, and only its Id ends up in GuidValue,
            // as a Guid; the two display strings are not checked.
            builder.SetValue(new List<ITorretecMetadataItemValue> { lookupRow }, search, new ControlLookup(id.ToString(), "Toyota", "Hilux"), null);
            Assert.Equal(id, lookupRow.GuidValue);
            var lookups = new ObservableDictionary<string, object>();
            builder.GetValue(new List<ITorretecMetadataItemValue> { lookupRow }, search, lookups);
            // Reading back gives a ControlLookup again, with the Id as a string.
            Assert.Equal(id.ToString(), ((ControlLookup)lookups[search.ControlId.ToString()]).Id);

            var gallery = new TorretecControl { ControlType = TorretecControlType.ImageGallery, ValueType = TorretecValueType.FileCabinet };
            var rows = new List<ITorretecMetadataItemValue> { new TorretecMetadataItemValue() };
            var photo = new PhotoPageModelItem { Id = Guid.NewGuid(), Path = "/data/front.jpg" };
            // For a gallery, SetValue returns new file cabinet records, one per photo, each named
            // from the path's file name (front.jpg from /data/front.jpg). It also sets the row's
            // FileCabinetId to the photo's Id.
            var files = builder.SetValue(rows, gallery, new List<Tuple<PhotoPageModelItem, Position>> { Tuple.Create(photo, (Position)null) }, id);
            Assert.Equal("front.jpg", ((TorretecFileCabinet)Assert.Single(files)).FileName);
            Assert.Equal(photo.Id, Assert.Single(rows).FileCabinetId);
            // GetValue takes the photo path from the attached FileCabinet's document Data, so the
            // row is given one before reading back.
            rows[0].FileCabinet = new TorretecFileCabinet { FileCabinetDocument = new TorretecFileCabinetDocument { Data = "/data/front.jpg" } };
            var photos = new ObservableDictionary<string, object>();
            builder.GetValue(rows, gallery, photos);
            var read = Assert.Single((List<Tuple<PhotoPageModelItem, Position>>)photos[gallery.ControlId.ToString()]);
            Assert.Equal(photo.Id, read.Item1.Id);
            Assert.Equal("/data/front.jpg", read.Item1.Path);
        }
    }
}
