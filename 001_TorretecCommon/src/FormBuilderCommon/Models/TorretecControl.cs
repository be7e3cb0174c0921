/*
 * Describes one form control: its type, value type, labels, flags and default value, plus optional
 * child controls, lookup choices, visibility rules and online search settings. The nullable bools
 * allow an unset state beside true and false. The constructor does not create the lists, so they
 * stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Torretec.Common.FormBuilder.Models
{
    public class TorretecControl
    {
        public TorretecControl()
        {
            // Each instance gets a fresh Guid, so BindingProperty, which is built from ControlId
            // on every read, becomes a unique indexer path such as ControlValues[<guid>].
            ControlId = Guid.NewGuid();
        }

        public Guid ControlId { get; set; }

        public TorretecControlType ControlType { get; set; }

        public TorretecValueType ValueType { get; set; }

        public string Text { get; set; }

        public string Hint { get; set; }

        //these are used for binding 
        public string BindingProperty => $"ControlValues[{ControlId}]";

        public string PropertyName { get; set; }

        public bool? IsRequired { get; set; }


        public bool? IsDisabled{ get; set; }

        public bool? IsViewModelProperty { get; set; }

        public object DefaultValue { get; set; }

        public string GroupName { get; set; }

        public List<ControlVisibilityDependent> ControlVisibilityDependents { get; set; }

        public List<TorretecControl> InnerControls { get; set; } //if grouping controls within a border/container

        public List<ControlLookup> ControlLookups { get; set; }

        public TorretecOnlineSearchParams TorretecOnlineSearchParams { get; set; }

    }
}
