// Stand-in for Xamarin.Forms: the tap gesture recognizer, animations that finish at once, OnPlatform.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public interface IGestureRecognizer
    {
    }

    public class GestureRecognizer : Element, IGestureRecognizer
    {
    }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(TapGestureRecognizer), null);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public event EventHandler Tapped;

        public void SendTapped(View sender)
        {
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    public static class ViewExtensions
    {
        /// <summary>
        /// The opacity is set at once and length and easing are ignored, so the task is already
        /// complete; Xamarin.Forms animates over length milliseconds. ScaleTo and RotateTo below
        /// behave the same way.
        /// </summary>
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null)
        {
            view.Opacity = opacity;
            return Task.FromResult(false);
        }

        public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250, Easing easing = null)
        {
            view.Scale = scale;
            return Task.FromResult(false);
        }

        public static Task<bool> RotateTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null)
        {
            view.Rotation = rotation;
            return Task.FromResult(false);
        }
    }

    public class On
    {
        [TypeConverter(typeof(ListStringTypeConverter))]
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        bool _hasDefault;
        T _default;

        public OnPlatform()
        {
            Platforms = new List<On>();
        }

        public IList<On> Platforms { get; }

        public T Default
        {
            get => _default;
            set
            {
                _hasDefault = true;
                _default = value;
            }
        }

        T _android;
        bool _hasAndroid;

        public T Android
        {
            get => _android;
            set
            {
                _hasAndroid = true;
                _android = value;
            }
        }

        public T iOS { get; set; }

        public T Value
        {
            get
            {
                var on = Platforms.FirstOrDefault(p => p.Platform != null && p.Platform.Contains(Device.RuntimePlatform));
                if (on != null)
                    return on.Value is T t ? t : (T)Convert(on.Value);
                // Once Android has been set, its value is returned on every platform here, and iOS
                // is never read. In Xamarin.Forms each of these applies only when
                // Device.RuntimePlatform names that platform.
                if (_hasAndroid)
                    return _android;
                return _hasDefault ? _default : default(T);
            }
        }

        static object Convert(object value)
        {
            if (value is string s)
            {
                var attribute = (TypeConverterAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(TypeConverterAttribute));
                if (attribute != null)
                    return ((TypeConverter)Activator.CreateInstance(attribute.ConverterType)).ConvertFromInvariantString(s);
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                    return Enum.Parse(type, s);
                return System.Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            return value;
        }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            return onPlatform.Value;
        }
    }
}
