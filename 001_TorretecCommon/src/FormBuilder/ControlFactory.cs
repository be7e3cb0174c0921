/*
 * Turns a form control description into Xamarin.Forms pieces: the view that edits it, the value it
 * starts with, its caption row and the keyboard for its input. GetFormControl picks a view class
 * from ControlType and passes the same control and context on to that view. Any type without a
 * case there falls back to a DynamicLabel. Every member is static and keeps no state, so the
 * methods can be called in any order.
 */
using Torretec.Common.Formbuiler.Controls;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.FormBuilder.Interfaces;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder
{
    public class ControlFactory
    {
        /// <summary>
        /// Switch, CustomSwitch and CustomSwitchWithDetail all share CustomToggleSwitch. Types with
        /// no case fall out of the switch to the DynamicLabel below, and Label, GpsCapture and
        /// CheckboxList are among them.
        /// </summary>
        public static View GetFormControl(TorretecControl torretecControl, ITorretecFormBuilderContext context)
        {
            switch (torretecControl.ControlType)
            {
                case TorretecControlType.Entry:
                    return new DynamicEntry(torretecControl, context);
                case TorretecControlType.CustomSwitch:
                case TorretecControlType.Switch:
                case TorretecControlType.CustomSwitchWithDetail:
                    return new CustomToggleSwitch(torretecControl, context);
                case TorretecControlType.DatePicker:
                    return new DynamicDatePicker(torretecControl, context);
                case TorretecControlType.AutoComplete:
                    return new DynamicSearch(torretecControl, context);
                case TorretecControlType.ImageGallery:
                    return new DynamicImageGallery(torretecControl, context, false, false);
                case TorretecControlType.CustomYesNoCheckBox:
                    return new DynamicButtonPicker(torretecControl, context);
                case TorretecControlType.Image:
                    return new DynamicImage(torretecControl, context);
                case TorretecControlType.DynamicCustomYesNoWIthFileUpload:
                    return new DynamicCustomYesNoWIthFileUpload(torretecControl, context);
                case TorretecControlType.Editor:
                    return new DynamicEditor(torretecControl, context);
                case TorretecControlType.BindablePicker:
                    return new DynamicBindablePicker(torretecControl, context);
            }

            return new DynamicLabel(torretecControl, context);
        }

        /// <summary>
        /// Text-like types start as an empty string and Switch and DynamicCustomYesNoWIthFileUpload
        /// start as false. Any type not listed, such as AutoComplete or CustomSwitch, reaches the
        /// default branch and also gets an empty string.
        /// </summary>
        public static object GetFormControlTypeDefault(TorretecControlType controlType)
        {
            switch (controlType)
            {
                case TorretecControlType.Entry:
                    return "";
                case TorretecControlType.GpsCapture:
                    return "";
                case TorretecControlType.Label:
                    return "";
                case TorretecControlType.Image:
                    return "";
                case TorretecControlType.Editor:
                    return "";
                case TorretecControlType.DatePicker:
                    // A date field starts as null rather than as a date.
                    return null;
                case TorretecControlType.Switch:
                    return false;
                case TorretecControlType.BindablePicker:
                    return "";
                case TorretecControlType.CheckboxList:
				 	// Each call makes a new list, so two checkbox-list fields never share one
				 	// collection.
				 	var list = new System.Collections.Generic.List<string>();
					return list;
                case TorretecControlType.DynamicCustomYesNoWIthFileUpload:
                    return false;
                case TorretecControlType.ImageGallery:
                    // A gallery starts as a fresh, empty list that pairs each photo item with a
                    // geolocator position.
                    return new System.Collections.Generic.List<System.Tuple<PhotoPageModelItem, Plugin.Geolocator.Abstractions.Position>>();
				default:
				    return "";
            }
        }

        /// <summary>
        /// The caption is a horizontal row, with an asterisk placed before the text when the
        /// control is required.
        /// </summary>
        public static StackLayout GetControlLabel(TorretecControl dynamicControl)
        {
            var stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, string.IsNullOrEmpty(dynamicControl.Text) ? 0 : 40, 0)
            };

            // A null IsRequired counts as not required, so no asterisk is added.
            if (dynamicControl.IsRequired ?? false)
            {
                var requiredLabel = new Label() { Text = "*", HorizontalOptions = LayoutOptions.Start, TextColor = Color.FromHex("#e53935") };
                stackLayout.Children.Add(requiredLabel);
            }

            var label = new Label { Text = dynamicControl.Text, HorizontalOptions = LayoutOptions.Start, TextColor = Color.FromHex("#212121") };
            stackLayout.Children.Add(label);

            return stackLayout;

        }

        /// <summary>
        /// Int and Decimal both get the numeric keyboard. Any value type without a case, like Text,
        /// gets the text keyboard.
        /// </summary>
        public static Keyboard GetKeyboardType(TorretecValueType valueType)
        {
            switch (valueType)
            {
                case TorretecValueType.Text:
                    return Keyboard.Text;
                case TorretecValueType.Int:
                case TorretecValueType.Decimal:
                    return Keyboard.Numeric;
                case TorretecValueType.Email:
                    return Keyboard.Email;
                case TorretecValueType.Telephone:
                    return Keyboard.Telephone;
            }

            return Keyboard.Text;
        }
    }
}
