/*
 * Builds one lookup-based form field whose picker, label and visibility are all bound to a shared
 * form-builder context. The constructor takes a control description, sets the context as the
 * binding context, and binds the picker's selected value to the path named by that description.
 * Visibility follows the context's ControlVisibility entry for the control's id. When the picker
 * gains focus, the on-screen keyboard is hidden through a service resolved from the IoC container.
 */
using FreshTinyIoC;
using Torretec.Common.FormBuilder.CustomControls;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Helpers;
using Torretec.Interfaces;
using Plugin.LocalNotifications;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;

namespace Torretec.Common.Formbuiler.Controls
{
    public partial class DynamicBindablePicker : ContentView
    {
        private ITorretecFormBuilderContext MainContext;
        public BindablePicker _picker;
        public DynamicBindablePicker(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            // Exposes the XAML-created picker publicly under a field name so callers can reach it
            // after construction.
            _picker = picker;
            // Every binding path below is resolved against this context, so the context must
            // expose the named property and a ControlVisibility indexer.
            this.BindingContext = MainContext = context;

            this._picker.ItemsSource = control.ControlLookups;
            // Two-way, so a picker choice writes back to the context property named by
            // BindingProperty, and a context change moves the selection.
            _picker.SetBinding(BindablePicker.SelectedValueProperty, control.BindingProperty, BindingMode.TwoWay);
            // The indexer key is the control id, e.g. id 7 binds to ControlVisibility[7].
            this.SetBinding(ContentView.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            this.controlLabel.Text = control.Text;
            // The chain sets IsRequired first; its setter returns early when the value is
            // unchanged (false by default), so the label is also set directly here to cover that
            // case.
            this.controlLabel.ShowAsRequired = this.IsRequired = control.IsRequired ?? false;
        }

        #region TorretecControl Property
        public static BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicEntry), default(TorretecControl), BindingMode.OneWay);
        public TorretecControl TorretecControl
        {
            get { return (TorretecControl)GetValue(TorretecControlProperty); }
            set
            {
                // Skips SetValue and the extra notification when the same control is assigned
                // again.
                if (Equals(TorretecControl, value))
                    return;
                SetValue(TorretecControlProperty, value);
                OnPropertyChanged("TorretecControl");
            }
        }
        #endregion

        #region isrequired Property
        public static BindableProperty IsRequiredProperty = BindableProperty.Create("IsRequired", typeof(bool), typeof(DynamicEntry), (object)false, BindingMode.OneWay, null, isrequiredChanged);
        static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set
            {
                if (IsRequired == value)
                    return;
                SetValue(IsRequiredProperty, value);
                // This label update only happens through this CLR setter, not when a binding or
                // SetValue writes IsRequiredProperty directly.
                this.controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged("IsRequired");
            }
        }
        #endregion

        private void Picker_Focused(object sender, FocusEventArgs e)
        {
            // Marshalled to the main thread because the keyboard is a UI concern; any failure,
            // including an unregistered IKeyboardActions, is swallowed so focusing never throws.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    FreshTinyIoCContainer.Current.Resolve<IKeyboardActions>().HideKeyboard();
                }
                catch (System.Exception)
                {
                }
            });
        }
    }
}
