/*
 * Pairs another control's ControlId with a VisibilityDependentType and an object value.
 */
using System;

namespace Torretec.Common.FormBuilder.Models
{
    public class ControlVisibilityDependent
    {
        public Guid ControlId { get; set; }
        public VisibilityDependentType Type { get; set; }
        public object Value { get; set; }
    }
}
