/*
 * A FlowListView subclass that adds two bindable properties: Buttons, a list of button models, and
 * TapCommand, an ICommand. The constructor loads its compiled XAML. Each property setter ignores a
 * value equal to the current one, otherwise stores it with SetValue and raises a change
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DLToolkit.Forms.Controls;
using Torretec.Common.FormBuilder.Models;

namespace Torretec.Common.FormBuilder.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonGridFlowListview : FlowListView
    {
        public static BindableProperty ButtonsProperty =
            BindableProperty.Create("Buttons", typeof(List<ButtonGridFlowListViewModel>), typeof(ButtonGridFlowListview));

        public static new BindableProperty TapCommandProperty =
            BindableProperty.Create(
                propertyName: "TapCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(ButtonGridFlowListview)
            );

        public ButtonGridFlowListview()
        {
            InitializeComponent();
        }

        public List<ButtonGridFlowListViewModel> Buttons
        {
            get { return (List<ButtonGridFlowListViewModel>) GetValue(ButtonsProperty); }
            set
            {
                // For lists, object.Equals compares references, so assigning the same list
                // instance again is ignored even if its items changed.
                if (object.Equals(Buttons, value))
                    return;

                SetValue(ButtonsProperty, value);
                OnPropertyChanged("Buttons");
            }
        }

        public new ICommand TapCommand
        {
            get { return (ICommand) GetValue(TapCommandProperty); }
            set
            {
                // Commands are also compared by reference, so reassigning the same command
                // instance raises no notification.
                if (object.Equals(TapCommand, value))
                    return;

                SetValue(TapCommandProperty, value);
                OnPropertyChanged("TapCommand");
            }
        }
    }
}
