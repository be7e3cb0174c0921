/*
 * Builds a form into the page's MainStack from the bound TorretecSettingsPageModel and routes the
 * back button to the model's cancel command. When the binding context is set, the page hands
 * MainStack to the model, then builds the form at once or waits for ControlsLoaded. In both paths
 * the FormBuilder is stored on the context before MapValues(false) runs.
 */
using Torretec.Common.FormBuilder.PageModels;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Torretec.Common.FormBuilder.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TorretecSettingsPage : ContentPage
    {
        public TorretecSettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null binding context is skipped; a context of any other type throws on the cast
            // below.
            if (BindingContext != null)
            {
                TorretecSettingsPageModel context = (TorretecSettingsPageModel)BindingContext;
                context.MainStack = MainStack;
                if (context.IsControlsLoaded)
                {
                    FormBuilder f = new FormBuilder(
                        MainStack,
                        (ITorretecFormBuilderContext)BindingContext);
                    f.BuildForm(context.TorretecControls);
                    ((ITorretecFormBuilderContext)BindingContext).FormBuilder = f;
                    context.MapValues(false);
                }
                else
                {
                    // In this deferred path, the form is built when the model raises
                    // ControlsLoaded, and BindingContext is read again at that moment.
                    context.ControlsLoaded += (o, e) =>
                    {
                        FormBuilder f = new FormBuilder(
                            MainStack,
                            (ITorretecFormBuilderContext)BindingContext);
                        f.BuildForm(context.TorretecControls);
                        ((ITorretecFormBuilderContext)BindingContext).FormBuilder = f;
                        context.MapValues(false);

                    };
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (BindingContext != null)
            {
                ITorretecFormBuilderContext context = (ITorretecFormBuilderContext)BindingContext;

                if (context.CancelCommand.CanExecute(null))
                {
                    context.CancelCommand.Execute(null);
                }

            }
            // Returning true consumes the back press, so the platform never pops the page here,
            // even when CancelCommand cannot execute.
            return true;
        }
    }
}
