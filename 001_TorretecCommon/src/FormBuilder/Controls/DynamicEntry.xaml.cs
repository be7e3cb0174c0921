/*
 * A form field shown either as a single-line Entry bound two-way to a property of the shared form
 * context, or as a ReadonlyControlLabel when disabled. The constructor sets the context as
 * BindingContext, stores the control, applies its initial disabled state, binds visibility to the
 * ControlVisibility indexer keyed by control id, and fills the caption and required marker. The
 * entry's keyboard is picked from the control's value type, and toggling IsDisabled swaps
 * ControlStack between the entry and the read-only label.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicEntry : ContentView
    {
        ITorretecFormBuilderContext MainContext = null;
        /// <summary>
        /// Public handle to the entry currently used, kept so it can be re-added after the stack
        /// has been cleared.
        /// </summary>
        public Entry txtEntryControl;
        public DynamicEntry(TorretecControl control, ITorretecFormBuilderContext context)
        {
            this.InitializeComponent();
            this.MainContext = context;
            BindingContext = MainContext;
            // Set before IsDisabledChange, since building the entry reads this control's
            // BindingProperty and ValueType.
            TorretecControl = control;
            IsDisabledChange(control.IsDisabled ?? false);
            this.SetBinding(IsVisibleProperty, "ControlVisibility[" + control.ControlId + "]", BindingMode.OneWay);
            controlLabel.Text = control.Text;
            // A null IsRequired counts as false; the setter updates the marker only when the value
            // differs from its default.
            controlLabel.ShowAsRequired = IsRequired = control.IsRequired ?? false;
        }
        /// <summary>
        /// Reuses the XAML-named entry unless it is null, and reapplies keyboard and Text binding
        /// on each call so both follow the current control.
        /// </summary>
        private void InitEntry()
        {
            if (txtEntry == null)
                txtEntry = new Entry();
            txtEntryControl = txtEntry;
            this.txtEntry.Keyboard = GetKeyBoard(TorretecControl);
            txtEntry.SetBinding(Entry.TextProperty, TorretecControl.BindingProperty, BindingMode.TwoWay);
        }

        /// <summary>
        /// Decimal gets the default keyboard, Email the email keyboard, Int and Telephone the
        /// telephone keypad, and any other type plain text; an Int field therefore opens a numeric
        /// phone pad.
        /// </summary>
        private Keyboard GetKeyBoard(TorretecControl control)
        {
            switch (control.ValueType)
            {
                case TorretecValueType.Decimal:
                    return Keyboard.Default;
                case TorretecValueType.Email:
                    return Keyboard.Email;
                case TorretecValueType.Int:
                    return Keyboard.Telephone;
                case TorretecValueType.Telephone:
                    return Keyboard.Telephone;
                default:
                    return Keyboard.Text;
            }
        }
        public static BindableProperty TorretecControlProperty = BindableProperty.Create(propertyName: "TorretecControl",
        returnType: typeof(TorretecControl),
        declaringType: typeof(DynamicEntry),
        defaultValue: null,
        defaultBindingMode: BindingMode.TwoWay);
        public TorretecControl TorretecControl
        {
            get { return (TorretecControl)GetValue(TorretecControlProperty); }
            set
            {
                if (object.Equals(TorretecControl, value))
                {
                    return;
                }
                SetValue(TorretecControlProperty, value);
                OnPropertyChanged();
            }
        }
        public static BindableProperty IsRequiredProperty = BindableProperty.Create(propertyName: "IsRequired",
        returnType: typeof(bool),
        declaringType: typeof(DynamicEntry),
        defaultValue: false,
        defaultBindingMode: BindingMode.TwoWay);
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set
            {
                if (IsRequired == value) return;
                SetValue(IsRequiredProperty, value);
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged();
            }
        }
        public static BindableProperty IsDisabledProperty = BindableProperty.Create(propertyName: "IsDisabled",
        returnType: typeof(bool),
        declaringType: typeof(DynamicEntry),
        defaultValue: false,
        defaultBindingMode: BindingMode.TwoWay);
        public bool IsDisabled
        {
            get { return (bool)GetValue(IsDisabledProperty); }
            set
            {
                // The constructor bypasses this setter, so the stored value keeps its default
                // false until changed here.
                if (IsDisabled == value) return;
                SetValue(IsDisabledProperty, value);
                IsDisabledChange(value);
                OnPropertyChanged();
            }
        }
        void IsDisabledChange(bool value)
        {
            if (value == true)
            {
                // Disabled replaces all stack contents with a read-only label for the same control
                // and context.
                ControlStack.Children.Clear();
                ControlStack.Children.Add(new ReadonlyControlLabel(this.TorretecControl, this.MainContext));
            }
            else
            {
                InitEntry();
                // Only a direct child counts as present; if the entry is not in the stack, the
                // stack is cleared and the entry added back.
                if (!ControlStack.Children.Contains(txtEntryControl))
                {
                    InitEntry();
                    ControlStack.Children.Clear();
                    ControlStack.Children.Add(txtEntryControl);
                }
            }
        }
    }

}
