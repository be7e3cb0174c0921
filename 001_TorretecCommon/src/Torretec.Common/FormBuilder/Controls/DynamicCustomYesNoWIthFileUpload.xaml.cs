/*
 * Builds a form field with a yes/no segmented picker and an image gallery for file upload, all
 * from one TorretecControl definition. The constructor fills the picker's options from the
 * control's lookups. It binds the selected segment two-way to the control's binding path on the
 * shared form context. It also binds the field's visibility to the context's per-control
 * visibility entry. The gallery is built from the control's first inner control and added to the
 * button stack, and the label shows a required marker when the control is required.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Torretec.Common.Models;
using Torretec.Common.Converters;
using Telerik.XamarinForms.Input;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Interfaces;
using System.Linq;
using Torretec.Common.FormBuilder.CustomControls;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicCustomYesNoWIthFileUpload : ContentView
    {
        public static BindableProperty TorretecControlProperty = BindableProperty.Create("TorretecControl", typeof(TorretecControl), typeof(DynamicEntry), null, BindingMode.OneWay);
        /// <summary>
        /// The form context, used as this view's BindingContext and also passed to the gallery.
        /// </summary>
        ITorretecFormBuilderContext MainContext;

        StackLayout currentMainStack;
        /// <summary>
        /// Exposes the XAML-defined mainStack and raises a change only when a different instance is
        /// assigned.
        /// </summary>
        public StackLayout MainStack
        {
            get
            {
                return this.currentMainStack;
            }
            set
            {
                if (object.Equals(this.currentMainStack, value))
                {
                    return;
                }
                this.currentMainStack = value;
                this.OnPropertyChanged("MainStack");
            }
        }


        DynamicImageGallery dynamicImageGallery;
        public DynamicImageGallery DynamicImageGallery
        {
            get
            {
                return this.dynamicImageGallery;
            }
            set
            {
                if (object.Equals(this.dynamicImageGallery, value))
                {
                    return;
                }
                this.dynamicImageGallery = value;
                this.OnPropertyChanged("DynamicImageGallery");
            }
        }
        

        public DynamicCustomYesNoWIthFileUpload(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            this.BindingContext = this.MainContext = context;
            // The segments keep the order of ControlLookups, so the selected index points to the
            // lookup at that position.
            picker.ItemsSource = control.ControlLookups.Select(o => o.DisplayText).ToList();
            MainStack = mainStack;
            // First() throws if the control has no inner controls, so this field type needs at
            // least one; the first one describes the gallery.
            this.DynamicImageGallery = new DynamicImageGallery(control.InnerControls.First(), context, true, true);
            buttonStack.Children.Add(this.DynamicImageGallery);
            // The converter maps between the segment's integer index and the value at the bound
            // path, so picking a segment writes back to the context.
            picker.SetBinding(RadSegmentedControl.SelectedIndexProperty, control.BindingProperty, BindingMode.TwoWay, new IntToBoolConverter());
            // Visibility is read from the context's ControlVisibility using this control's id, so
            // the context can show or hide the whole field.
            this.SetBinding(ContentView.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.TwoWay);
            controlLabel.Text = control.Text;
            ((ControlLabel)controlLabel).ShowAsRequired = this.IsRequired = (control.IsRequired ?? false);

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
        /// with SetValue, as bindings do, changes the stored value but leaves the label as it was.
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
