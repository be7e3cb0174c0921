/*
 * Three enums describe a form field: the control that draws it, the type of its value, and the
 * comparison that decides visibility from another value.
 */
namespace Torretec.Common.FormBuilder.Models
{
    public enum TorretecControlType
    {
        Entry,
        Editor,
        DatePicker,
        AutoComplete,
        BindablePicker,
        Switch,
        CustomSwitch,
        CustomSwitchWithDetail,
        CustomYesNoCheckBox,
        DynamicCustomYesNoWIthFileUpload,
        CheckboxList,
        Image,
        ImageGallery,
        Signature,
        GpsCapture,
        Label
    }

    public enum TorretecValueType
    {
        String,
        Text,
        Int,
        Decimal,
        Bool,
        DateTime,
        Guid,
        Email,
        Telephone,
        FileCabinet
    }

    public enum VisibilityDependentType
    {
        Equals,
        NotEquals,
        GreaterThan,
        GreaterThanOrEquals,
        LessThan,
        LessThanOrEquals
    }
}
