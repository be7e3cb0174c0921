/*
 * What a form builder needs from its host page model: control values and visibility keyed by
 * string, the builder itself, navigation, cancel, the open modal control's id, and a reverse-init
 * event.
 */
using System;
using System.Windows.Input;
using FreshMvvm;
using Torretec.Common.Models;

namespace Torretec.Common.FormBuilder.Interfaces
{
    public interface ITorretecFormBuilderContext
    {
        ObservableDictionary<string, object> ControlValues { get; set; }
        ObservableDictionary<string, bool> ControlVisibility { get; set; }
        FormBuilder FormBuilder { get; set; }
        ICommand CancelCommand { get; }
        IPageModelCoreMethods CoreMethods { get; set; }
        Guid? CurrentModalControlId { get; set; }

        event EventHandler<ReverseInitArgs> OnReverseInit;
    }
}
