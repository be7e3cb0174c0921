/*
 * A form field shown either as a multi-line Editor bound two-way to a property of the shared form
 * context, or as a ReadonlyControlLabel when disabled. The constructor makes the context the
 * BindingContext, applies the control's initial disabled state, binds visibility to the context's
 * ControlVisibility indexer and fills the caption and required marker. Changing IsDisabled swaps
 * what ControlStack holds, and the editor instance is kept in a field so it can be put back after
 * being cleared out.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicEditor : ContentView
    {
        ITorretecFormBuilderContext MainContext = null;
        Editor txtEditorControl;
        public DynamicEditor(TorretecControl control, ITorretecFormBuilderContext context)
        {
            InitializeComponent();
            // TorretecControl must be assigned before IsDisabledChange runs, because building the
            // editor binding reads TorretecControl.BindingProperty.
            this.txtEditor.Keyboard = Keyboard.Text;
            this.TorretecControl = control;
            this.BindingContext = MainContext = context;
            IsDisabledChange(control.IsDisabled ?? false);
            // The path is built from the control id; for ControlId 7 it becomes
            // "ControlVisibility[7]", an indexer lookup on the context.
            this.SetBinding(IsVisibleProperty, "ControlVisibility[" + control.ControlId + "]", BindingMode.OneWay);
            controlLabel.Text = control.Text;
            // Missing IsRequired counts as false; the chained assignment goes through the
            // IsRequired setter first, then sets the marker directly.
            controlLabel.ShowAsRequired = IsRequired = control.IsRequired ?? false;
        }
        /// <summary>
        /// Reuses the editor named in XAML, creating one only if it is null, and rebinds its Text
        /// each call, so repeated calls replace rather than stack bindings.
        /// </summary>
        private void InitEditor()
        {
            if (txtEditor == null)
                txtEditor = new Editor();
            txtEditorControl = txtEditor;
            txtEditor.SetBinding(Editor.TextProperty, TorretecControl.BindingProperty, BindingMode.TwoWay);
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
                // The constructor applies the initial state through IsDisabledChange directly, so
                // the stored value here stays at its default false until this setter changes it.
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
                // Disabled clears the stack entirely and shows the value through a read-only label
                // built from the same control and context.
                ControlStack.Children.Clear();
                ControlStack.Children.Add(new ReadonlyControlLabel(this.TorretecControl, this.MainContext));
            }
            else
            {
                InitEditor();
                // The editor counts as present if it is a direct child or its parent view is, so
                // an editor already shown is not removed and re-added.
                if (!ControlStack.Children.Contains(txtEditorControl) && !ControlStack.Children.Contains(txtEditorControl.Parent as View))
                {
                    InitEditor();
                    ControlStack.Children.Clear();
                    ControlStack.Children.Add(txtEditorControl);
                }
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

        private static void isrequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }
        public static BindableProperty IsRequiredProperty = BindableProperty.Create(propertyName: "IsRequired",
        returnType: typeof(bool),
        declaringType: typeof(DynamicEntry),
        defaultValue: false,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: isrequiredChanged);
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
    }
}
