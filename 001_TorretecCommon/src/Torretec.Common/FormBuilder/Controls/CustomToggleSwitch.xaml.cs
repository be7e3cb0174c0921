/*
 * Tappable on/off switch for a form-builder control. When built from a TorretecControl and a form
 * context, it two-way binds IsToggled to the path in the control's BindingProperty, and its
 * visibility to the context's ControlVisibility entry for that control's id. A tap on ToggleLayout
 * flips IsToggled, and each change of IsToggled runs ItemsChanged, which shows ToggleImageOn when
 * true and ToggleImageOff otherwise. The label text and required flag are copied from the control
 * at construction.
 */
using System;
using System.ComponentModel;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CustomToggleSwitch : ContentView
    {
        /// <summary>
        /// Set only by the two-argument constructor and used as the BindingContext, so both binding
        /// paths resolve against it; null after the parameterless constructor.
        /// </summary>
        ITorretecFormBuilderContext MainContext;
        public CustomToggleSwitch()
        {
            InitializeComponent();

            SetTapGesture();

        }

        public CustomToggleSwitch(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();

            MainContext = context;
            BindingContext = MainContext;

            TorretecControl = control;

            // Because the binding is two-way, a tap writes back into the context property named by
            // BindingProperty, and context changes redraw the images through ItemsChanged.
            this.SetBinding(CustomToggleSwitch.IsToggledProperty, control.BindingProperty, BindingMode.TwoWay);
            // The path indexes ControlVisibility by ControlId; for example, an id of 7 yields the
            // path ControlVisibility[7].
            this.SetBinding(CustomToggleSwitch.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);

            controlLabel.Text = control.Text;
            // A null IsRequired counts as false, and the chained assignment gives the label flag
            // and this view's IsRequired the same value.
            controlLabel.ShowAsRequired = IsRequired = (control.IsRequired ?? false);

            // The lifted negation of a null IsDisabled is null, and ?? turns it into true, so the
            // tap is attached when IsDisabled is false or null and left off only when it is true.
            if (!control.IsDisabled ?? true)
            {
                SetTapGesture();
            }

        }

        void SetTapGesture()
        {
            // tap action
            var TabGesture = new TapGestureRecognizer();
            ToggleLayout.GestureRecognizers.Add(TabGesture);
            TabGesture.Tapped += (g, r) =>
            {
                // This goes through the setter, so the change fires ItemsChanged and flows back to
                // the context through the two-way binding.
                IsToggled = !IsToggled;
            };
        }


        public static readonly BindableProperty IsToggledProperty =
         BindableProperty.Create(
             propertyName: "IsToggled",
             returnType: typeof(bool),
             declaringType: typeof(CustomToggleSwitch),
             defaultValue: false,
             defaultBindingMode: BindingMode.TwoWay, propertyChanged: ItemsChanged
             );

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set
            {
                if (IsToggled == value)
                {
                    return;
                }
                SetValue(IsToggledProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Items the changed.
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        static void ItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable != null)
            {
                var customSwitch = bindable as CustomToggleSwitch;
                if (customSwitch != null)
                {

                    // A null new value is treated as off, so the off image is shown.
                    bool numberSelected = false;
                    if (newValue != null)
                        numberSelected = (bool)newValue;


                    // Exactly one image is visible at a time.
                    customSwitch.ToggleImageOff.IsVisible = !numberSelected;
                    customSwitch.ToggleImageOn.IsVisible = numberSelected;
                }
            }
        }

        public static BindableProperty TorretecControlProperty =
        BindableProperty.Create(
            propertyName: "TorretecControl",
            returnType: typeof(TorretecControl),
            declaringType: typeof(DynamicEntry),
            defaultValue: null);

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

        public static BindableProperty IsRequiredProperty =
       BindableProperty.Create(
           propertyName: "IsRequired",
           returnType: typeof(bool),
           declaringType: typeof(DynamicEntry),
           defaultValue: false,
           propertyChanged: isrequiredChanged
           );


        private static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set
            {
                if (IsRequired == value)
                {
                    return;
                }
                SetValue(IsRequiredProperty, value);
                // Only this setter mirrors the flag onto the label; a value that arrives through
                // SetValue or a binding on IsRequiredProperty reaches only isrequiredChanged,
                // whose body is empty, so the label is not updated.
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged();
            }
        }


    }
}
