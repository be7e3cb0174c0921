/*
 * Builds a segmented-button form field whose selection, label, visibility and enabled state come
 * from a control description and a shared form-builder context. The constructor fills the segments
 * with each lookup's display text and binds the selected segment index to the context property
 * named by the description. Visibility follows the context's ControlVisibility entry for the
 * control's id. The root stack layout is exposed through a notifying property, and the required
 * flag drives the label's required marker.
 */
using FreshTinyIoC;
using Torretec.Common.Converters;
using Torretec.Common.FormBuilder.CustomControls;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Helpers;
using Torretec.Interfaces;
using Plugin.LocalNotifications;
using System.Linq;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Torretec.Common.Formbuiler.Controls
{
    public partial class DynamicButtonPicker : ContentView
    {
        private ITorretecFormBuilderContext MainContext;
        /// <summary>
        /// Raises a change notification only when a different layout instance is assigned.
        /// </summary>
        public StackLayout MainStack
        {
            get
            {
                return this._mainstack;
            }
            set
            {
                if (Equals(this._mainstack, value))
                    return;
                this._mainstack = value;
                OnPropertyChanged("MainStack");
            }
        }
        StackLayout _mainstack;
        public DynamicButtonPicker(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            // All bindings below resolve against this context.
            this.BindingContext = MainContext = context;

            // Segments keep the order of ControlLookups, so segment index 0 is the first lookup,
            // index 1 the second, and so on.
            this.picker.ItemsSource = control.ControlLookups.Select(o => o.DisplayText).ToList();
            this.MainStack = mainStack;
            // Two-way binding of the selected index to the BindingProperty path, passed through
            // IntToBoolConverter in both directions.
            this.picker.SetBinding(RadSegmentedControl.SelectedIndexProperty, control.BindingProperty, BindingMode.TwoWay, new IntToBoolConverter());
            // Keyed by control id, e.g. id 3 binds to ControlVisibility[3].
            this.SetBinding(ContentView.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            this.controlLabel.Text = control.Text;
            // IsRequired is set first, but its setter returns early when unchanged (false by
            // default), so the label is also assigned directly.
            this.controlLabel.ShowAsRequired = this.IsRequired = control.IsRequired ?? false;
            // A null IsDisabled counts as not disabled, leaving the segments enabled.
            this.picker.IsEnabled = !(control.IsDisabled ?? false);
        }

        #region TorretecControl Property
        public static BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicEntry), default(TorretecControl), BindingMode.OneWay);
        public TorretecControl TorretecControl
        {
            get { return (TorretecControl)GetValue(TorretecControlProperty); }
            set
            {
                // Assigning the same control again causes no SetValue and no notification.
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
                // Runs only when the value is set through this CLR setter; writes that go straight
                // to IsRequiredProperty skip this label update.
                this.controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged("IsRequired");

            }
        }
        #endregion
    }
}
