/*
 * Renders a form-builder yes/no field as a tappable on/off switch with a detail text editor that
 * shows only while the switch is on. The two-argument constructor binds everything to the form
 * context: the toggle state to the control's binding path, the editor to the first inner control's
 * path, and visibility to the context's ControlVisibility entry for the control id. Tapping the
 * layout flips IsToggled, and the IsToggled change callback swaps the images and sets
 * DetailsIsVisible. Setting IsRequired to true while the context holds no value for the control
 * flashes the background red once.
 */
using Torretec.Common.FormBuilder.Helpers;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Torretec.Common.FormBuilder.Helpers.ViewExtensions;
namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomToggleSwitchWithDetail : ContentView
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, yet the IsRequired setter reads
        /// it.
        /// </summary>
        ITorretecFormBuilderContext MainContext;

        public CustomToggleSwitchWithDetail()
        {
            InitializeComponent();
        }

        public CustomToggleSwitchWithDetail(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();

            MainContext = context;
            // Binding paths set below are resolved against the form context, so they name members
            // of the context.
            BindingContext = MainContext;

            this.TorretecControl = control;

            this.SetBinding(IsToggledProperty, control.BindingProperty, BindingMode.TwoWay);

            // Only the first inner control feeds the editor; with none, the editor stays unbound.
            if (control.InnerControls?.FirstOrDefault() is TorretecControl detailControl)
                txtEditorControl.SetBinding(Editor.TextProperty, detailControl.BindingProperty, BindingMode.TwoWay);

            this.SetBinding(IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            controlLabel.Text = control.Text;
            // Must follow the assignments of MainContext and TorretecControl, because the
            // IsRequired setter looks up the control's value by ControlId. The assignment
            // expression yields the requested value, so the label gets it even if the setter
            // returns early.
            controlLabel.ShowAsRequired = IsRequired = (control.IsRequired ?? false);

            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            ToggleLayout.GestureRecognizers.Add(tapGesture);

            tapGesture.Tapped += (g, r) =>
            {

                // Goes through the CLR setter, which stores the new state and pushes it back
                // through the two-way binding.
                IsToggled = !IsToggled;
               
            };

        }
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(CustomToggleSwitch), false, BindingMode.TwoWay, null, ItemsChanged);
        public bool IsToggled
        {
            get { return (Boolean)(base.GetValue(IsToggledProperty)); }
            set
            {

                if (IsToggled == value)
                    return;

                base.SetValue(IsToggledProperty, value);
                OnPropertyChanged("IsToggled");
            }

        }
        /// <summary>
        /// The visual update lives here, not in the IsToggled setter, because bindings write
        /// through SetValue and skip the CLR setter; this callback runs in both cases. True shows
        /// the on image and the details, false the off image only.
        /// </summary>
        static void ItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is CustomToggleSwitchWithDetail control))
               return ;
            var item = (bool)newValue;
           
            control.ToggleImageOff.IsVisible=!item ;
            control.ToggleImageOn.IsVisible = item;
            control.DetailsIsVisible = item;
           

      
        }
        public static BindableProperty DetailsIsVisibleProperty = BindableProperty.Create("DetailsIsVisible", typeof(bool), typeof(DynamicEntry), false, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        public bool DetailsIsVisible
        {
            get
            {
                return (bool)(base.GetValue(DetailsIsVisibleProperty));
            }
            set
            {

                if ((bool)(base.GetValue(DetailsIsVisibleProperty)) == value)
                    return;

                base.SetValue(DetailsIsVisibleProperty, value);
                OnPropertyChanged(nameof(DetailsIsVisible));
            }

        }

        public static BindableProperty TorretecControlProperty = BindableProperty.Create(nameof(TorretecControl), typeof(TorretecControl), typeof(DynamicEntry), null, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

        public TorretecControl TorretecControl
        {
            get
            {
                return (TorretecControl)(base.GetValue(TorretecControlProperty));
            }
            set
            {
                if (object.Equals(TorretecControl, value))
                    return;
                base.SetValue(TorretecControlProperty, value);
                OnPropertyChanged("TorretecControl");

            }

        }
        static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }
        public static BindableProperty IsRequiredProperty = BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(DynamicEntry), false, propertyChanged: isrequiredChanged, defaultBindingMode: BindingMode.OneWay);

        public bool IsRequired
        {
            get
            {
                return (bool)(base.GetValue(IsRequiredProperty));
            }
            set
            {
                if ((bool)(base.GetValue(IsRequiredProperty)) == value)
                    return;
                // A null stored value counts as empty in the check below.
                var mainCOntextValue = MainContext.ControlValues[TorretecControl.ControlId.ToString()];
                if (value == true && string.IsNullOrEmpty(mainCOntextValue?.ToString()))
                {
                    // Example: setting true on an empty field returns at once, then after 400 ms
                    // fades the background white to red over 500 ms and back to white over another
                    // 500 ms.
                    Task.Run(async () =>
                    {

                        await Task.Delay(400);
                        await this.ColorTo(Color.FromHex("#FFFFFF"), Color.FromHex("#f44336"), c => BackgroundColor = c, 500);
                        await this.ColorTo(Color.FromHex("#f44336"), Color.FromHex("#FFFFFF"), c => BackgroundColor = c, 500);

                    });
                }
                base.SetValue(IsRequiredProperty, value);
                controlLabel.ShowAsRequired = IsRequired;
                OnPropertyChanged("IsRequired");

            }

        }

    }
}
