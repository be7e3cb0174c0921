/*
 * Shows a form date field as an entry that opens a date dialog when focused instead of taking
 * typed input. The entry's text is bound two-way to the control's binding path on the shared form
 * context and is formatted as day, short month and year. When the entry is focused, the handler
 * reads the current value from the context's ControlValues, keyed by the control id. It then
 * writes the dialog's result back under the same key, or null when the user picks clear.
 */
using Acr.UserDialogs;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicDatePicker : ContentView
    {
        public static BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicEntry), null, BindingMode.OneWay);
        ITorretecFormBuilderContext MainContext;
        /// <summary>
        /// Keeps a reference to the XAML-defined entry.
        /// </summary>
        Entry Datepicker;

        public DynamicDatePicker(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            MainContext = context;
            BindingContext = MainContext;
            Datepicker = datePicker;
            // TorretecControl must be set before the focus handler is attached, because the
            // handler reads its ControlId.
            this.TorretecControl = control;
            // The format applies when the bound value is displayed, for example as a two-digit
            // day, an abbreviated month name and a four-digit year.
            datePicker.SetBinding(Entry.TextProperty, control.BindingProperty, BindingMode.TwoWay, stringFormat: "{0:dd MMM yyyy}");
            this.SetBinding(ContentView.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            datePicker.Focused += DatePicker_Focused;
            controlLabel.Text = control.Text;
            ((ControlLabel)controlLabel).ShowAsRequired = this.IsRequired = (control.IsRequired ?? false);

        }

        private void DatePicker_Focused(object sender, FocusEventArgs e)
        {
            // Drops focus at once so the entry is not edited by typing; the dialog below sets the
            // value instead.
            datePicker.Unfocus();
            // Defaults to the current time, which is used when no value is stored or the stored
            // value can't be converted.
            DateTime? parsedDate = DateTime.Now;
            object oldDateObj = MainContext.ControlValues[this.TorretecControl.ControlId.ToString()];
            if (oldDateObj != null && oldDateObj.ToString() != "")
            {
                try
                {
                    // A failed conversion is swallowed and parsedDate stays at the current time,
                    // so an unreadable stored value still opens the dialog.
                    parsedDate = Convert.ToDateTime(oldDateObj);
                }
                catch
                {

                }
            }

            // The dialog is shown on the main thread and awaited there, so this handler returns
            // before the user answers.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var date = await Acr.UserDialogs.UserDialogs.Instance.DatePromptAsync(new DatePromptConfig()
                {
                    SelectedDate = parsedDate,
                    CancelText = "clear",
                    IsCancellable = true
                });
                // Ok stores the picked date under the control id; any other outcome, including the
                // cancel button labelled clear, stores null.
                if (date.Ok)
                {
                    MainContext.ControlValues[this.TorretecControl.ControlId.ToString()] = date.SelectedDate;
                }
                else
                {
                    MainContext.ControlValues[this.TorretecControl.ControlId.ToString()] = null;
                }
            });


        }

        public TorretecControl TorretecControl
        {
            get
            {
                return (TorretecControl)GetValue(TorretecControlProperty);
            }
            set
            {
                if (object.Equals(TorretecControl, value))
                {
                    return;
                }
                SetValue(TorretecControlProperty, value);
                OnPropertyChanged("TorretecControl");
            }
        }


        public static BindableProperty IsRequiredProperty = BindableProperty.Create("IsRequired", typeof(bool), typeof(DynamicEntry), false, BindingMode.OneWay, propertyChanged: isrequiredChanged);


        private static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        /// <summary>
        /// Setting this property also updates the label's required marker; a value set directly
        /// with SetValue, as bindings do, leaves the label as it was.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return (bool)GetValue(IsRequiredProperty);
            }
            set
            {
                if (IsRequired == value)
                {
                    return;
                }
                SetValue(IsRequiredProperty, value);
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged("IsRequired");
            }
        }
    }
}
