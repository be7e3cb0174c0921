/*
 * A frame that shows one form value as read-only text. The constructor sets the form-builder
 * context as the binding context. It then binds the label's text to the path named by the
 * control's BindingProperty, so the label follows that property on the context.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReadonlyControlLabel : Frame
    {
		public static BindableProperty FormsBindingObjectProperty = BindableProperty.Create("FormsBindingObject", typeof(TorretecControl), typeof(DynamicEntry), null, BindingMode.OneWay);

		public TorretecControl FormsBindingObject
		{
			get { return (TorretecControl)GetValue(FormsBindingObjectProperty); }
			set
			{
				// An equal value returns early, so no change notification is raised.
				if (Equals(FormsBindingObject, value))
					return;

				this.SetValue(FormsBindingObjectProperty, value);
				OnPropertyChanged("FormsBindingObject");
			}
		}

        public ReadonlyControlLabel(TorretecControl control, ITorretecFormBuilderContext context)
        {
			InitializeComponent();
			BindingContext = context;
            lbl.SetBinding(Label.TextProperty, control.BindingProperty);
        }
    }
}
