// Stand-in for Xamarin.Forms: attributes and the type converter base that the XAML loader reads.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Enum | AttributeTargets.Interface, Inherited = true)]
    public sealed class TypeConverterAttribute : Attribute
    {
        public TypeConverterAttribute(Type type)
        {
            ConverterTypeName = type.AssemblyQualifiedName;
            ConverterType = type;
        }

        public string ConverterTypeName { get; }
        public Type ConverterType { get; }
    }

    public abstract class TypeConverter
    {
        public virtual bool CanConvertFrom(Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public virtual object ConvertFromInvariantString(string value)
        {
            throw new NotSupportedException();
        }

        public object ConvertFrom(CultureInfo culture, object o)
        {
            return o is string s ? ConvertFromInvariantString(s) : o;
        }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}

namespace Xamarin.Forms.Internals
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;

        public PreserveAttribute()
        {
        }

        public PreserveAttribute(bool allMembers, bool conditional)
        {
            AllMembers = allMembers;
            Conditional = conditional;
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    /// <summary>
    /// Declared here with no interfaces, whereas in Xamarin.Forms this platform marker class
    /// implements IConfigPlatform, so code that needs that interface will not accept this one.
    /// </summary>
    public sealed class Android
    {
    }
}
