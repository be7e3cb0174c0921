/*
 * Builds a framed label for one form control, taking its text once from the control and binding
 * its visibility to the form context's per-control visibility entry.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicLabel : Frame
    {
        public static BindableProperty FormsBindingObjectProperty = BindableProperty.Create(
                             "FormsBindingObject",
                             typeof(TorretecControl),
                             typeof(DynamicEntry),
                            null,
                            BindingMode.TwoWay
                        );

        public TorretecControl FormsBindingObject
        {
            get
            {
                return (TorretecControl)GetValue(FormsBindingObjectProperty);
            }
            set
            {
                // Assigning the current value again skips both SetValue and the change
                // notification.
                if (object.Equals(FormsBindingObject, value)) return;

                SetValue(FormsBindingObjectProperty, value);

                OnPropertyChanged("FormsBindingObject");
            }
        }

        public DynamicLabel(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();

            // The context becomes the binding source, so the indexed path below resolves against
            // it.
            this.BindingContext = context;

            // One-way binding on the control's id: for ControlId 7, visibility follows
            // ControlVisibility[7] in the context.
            this.SetBinding(Grid.IsVisibleProperty, $"ControlVisibility[{control.ControlId}]", BindingMode.OneWay);

            // Copied once, so later changes to control.Text do not update the label.
            controlLabel.Text = control.Text;

        }
    }
}
