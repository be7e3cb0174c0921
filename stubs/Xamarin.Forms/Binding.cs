// Stand-in for Xamarin.Forms: bindings and the binding engine (paths, indexers, modes, converters, StringFormat).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public abstract class BindingBase
    {
        /// <summary>
        /// These are plain settable properties here, whereas in Xamarin.Forms changing a binding's
        /// properties after it has been applied throws InvalidOperationException; this stub lets
        /// them change at any time.
        /// </summary>
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        public object TargetNullValue { get; set; }
        public object FallbackValue { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";

        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            // The path is stored without checks, unlike Xamarin.Forms, where this constructor
            // throws ArgumentNullException for a null path and ArgumentException for a blank one;
            // here both become the self path, because Parse trims the path and treats null or
            // empty like ".".
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
    }

    internal sealed class BindingExpression
    {
        sealed class Part
        {
            public string Name;
            public string Index;
            public bool IsSelf;
        }

        readonly BindableObject _target;
        readonly BindableProperty _property;
        readonly Part[] _parts;
        readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> _listeners = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        object _context;
        bool _applied;

        public BindingExpression(Binding binding, BindableObject target, BindableProperty property)
        {
            Binding = binding;
            _target = target;
            _property = property;
            _parts = Parse(binding.Path);
            RealizedMode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
        }

        public Binding Binding { get; }
        public BindingMode RealizedMode { get; }

        static Part[] Parse(string path)
        {
            path = (path ?? "").Trim();
            var parts = new List<Part>();
            if (path.Length == 0 || path == Binding.SelfPath)
            {
                parts.Add(new Part { IsSelf = true });
                return parts.ToArray();
            }
            foreach (var raw in SplitPath(path))
            {
                var segment = raw.Trim();
                var name = segment;
                var bracket = segment.IndexOf('[');
                if (bracket >= 0)
                    name = segment.Substring(0, bracket);
                if (name.Length > 0)
                    parts.Add(new Part { Name = name });
                while (bracket >= 0)
                {
                    var close = segment.IndexOf(']', bracket);
                    if (close < 0)
                        throw new FormatException($"Binding path \"{path}\" has an unclosed indexer");
                    parts.Add(new Part { Index = segment.Substring(bracket + 1, close - bracket - 1).Trim() });
                    bracket = segment.IndexOf('[', close);
                }
            }
            return parts.ToArray();
        }

        static IEnumerable<string> SplitPath(string path)
        {
            var depth = 0;
            var start = 0;
            for (var i = 0; i < path.Length; i++)
            {
                if (path[i] == '[')
                    depth++;
                else if (path[i] == ']')
                    depth--;
                else if (path[i] == '.' && depth == 0)
                {
                    if (i > start)
                        yield return path.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (start < path.Length)
                yield return path.Substring(start);
        }

        object SourceRoot => Binding.Source ?? _context;

        public void Apply(object context)
        {
            _context = context;
            if (RealizedMode == BindingMode.OneTime && _applied && Binding.Source != null)
                return;
            Refresh(true);
        }

        public void Unapply()
        {
            Detach();
        }

        void Detach()
        {
            lock (_listeners)
            {
                foreach (var l in _listeners)
                    l.Source.PropertyChanged -= l.Handler;
                _listeners.Clear();
            }
        }

        void Refresh(bool fromApply)
        {
            Detach();
            _applied = true;
            var listen = RealizedMode == BindingMode.OneWay || RealizedMode == BindingMode.TwoWay;
            var resolved = TryResolve(SourceRoot, _parts.Length, listen, out object value);
            if (RealizedMode == BindingMode.OneWayToSource)
            {
                if (fromApply)
                    PushToSource();
                return;
            }
            if (resolved)
            {
                if (Binding.Converter != null)
                    value = Binding.Converter.Convert(value, _property.ReturnType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
                if (value == null && Binding.TargetNullValue != null)
                    value = Binding.TargetNullValue;
                if (Binding.StringFormat != null)
                    value = string.Format(CultureInfo.CurrentCulture, Binding.StringFormat, value);
            }
            else
                value = Binding.FallbackValue ?? _property.GetDefaultValue(_target);
            if (!TryConvert(ref value, _property.ReturnType, true))
            {
                System.Diagnostics.Debug.WriteLine($"Binding: '{value}' can not be converted to type '{_property.ReturnType}' ({Binding.Path})");
                return;
            }
            _target.SetValueCore(_property, value, BindableObject.SetFlags.FromBinding);
        }

        bool TryResolve(object current, int count, bool listen, out object value)
        {
            value = null;
            for (var i = 0; i < count; i++)
            {
                var part = _parts[i];
                if (part.IsSelf)
                    continue;
                if (current == null)
                    return false;
                if (listen && current is INotifyPropertyChanged npc)
                    Listen(npc, part);
                if (!TryGetPart(current, part, out current))
                    return false;
            }
            value = current;
            return true;
        }

        void Listen(INotifyPropertyChanged source, Part part)
        {
            PropertyChangedEventHandler handler = (s, e) =>
            {
                var name = e.PropertyName;
                if (string.IsNullOrEmpty(name) || (part.Name != null ? name == part.Name : name == "Item" || name == "Item[]" || name == "Item[" + part.Index + "]"))
                    Refresh(false);
            };
            source.PropertyChanged += handler;
            lock (_listeners)
                _listeners.Add((source, handler));
        }

        static readonly System.Collections.Concurrent.ConcurrentDictionary<(Type, string), PropertyInfo> Properties =
            new System.Collections.Concurrent.ConcurrentDictionary<(Type, string), PropertyInfo>();

        static PropertyInfo FindProperty(Type type, string name)
        {
            return Properties.GetOrAdd((type, name), key => LookupProperty(key.Item1, key.Item2));
        }

        static PropertyInfo LookupProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null)
                    return p;
            }
            return type.GetInterfaces().SelectMany(i => i.GetProperties()).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
        }

        static bool FindIndexer(Type type, string index, out PropertyInfo indexer, out object key)
        {
            key = null;
            indexer = null;
            var candidates = new List<PropertyInfo>();
            for (var t = type; t != null; t = t.BaseType)
                candidates.AddRange(t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(x => x.GetIndexParameters().Length == 1));
            candidates.AddRange(type.GetInterfaces().SelectMany(i => i.GetProperties()).Where(x => x.GetIndexParameters().Length == 1));
            foreach (var candidate in candidates.OrderBy(c => c.GetIndexParameters()[0].ParameterType == typeof(string) ? 0 : c.GetIndexParameters()[0].ParameterType == typeof(object) ? 2 : 1))
            {
                if (TryConvertIndex(index, candidate.GetIndexParameters()[0].ParameterType, out key))
                {
                    indexer = candidate;
                    return true;
                }
            }
            return false;
        }

        static bool TryConvertIndex(string index, Type type, out object key)
        {
            key = null;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (t == typeof(string) || t == typeof(object))
                    key = index;
                else if (t == typeof(Guid))
                    key = Guid.Parse(index);
                else if (t.IsEnum)
                    key = Enum.Parse(t, index);
                else
                    key = Convert.ChangeType(index, t, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }

        static bool TryGetPart(object current, Part part, out object value)
        {
            value = null;
            try
            {
                if (part.Name != null)
                {
                    var property = FindProperty(current.GetType(), part.Name);
                    if (property == null || property.GetMethod == null)
                        return false;
                    value = property.GetValue(current);
                    return true;
                }
                if (current is Array array)
                {
                    var i = int.Parse(part.Index, CultureInfo.InvariantCulture);
                    if (i < 0 || i >= array.Length)
                        return false;
                    value = array.GetValue(i);
                    return true;
                }
                if (!FindIndexer(current.GetType(), part.Index, out PropertyInfo indexer, out object key) || indexer.GetMethod == null)
                    return false;
                if (current is IDictionary dictionary && !dictionary.Contains(key))
                    return false;
                value = indexer.GetValue(current, new[] { key });
                return true;
            }
            catch (TargetInvocationException e) when (e.InnerException is KeyNotFoundException || e.InnerException is ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        public void PushToSource()
        {
            if (RealizedMode != BindingMode.TwoWay && RealizedMode != BindingMode.OneWayToSource)
                return;
            var last = _parts[_parts.Length - 1];
            if (last.IsSelf)
                return;
            if (!TryResolve(SourceRoot, _parts.Length - 1, false, out object holder) || holder == null)
                return;
            var value = _target.GetValue(_property);
            PropertyInfo property;
            object key = null;
            if (last.Name != null)
                property = FindProperty(holder.GetType(), last.Name);
            else
                FindIndexer(holder.GetType(), last.Index, out property, out key);
            if (property == null || property.SetMethod == null || !property.SetMethod.IsPublic)
                return;
            if (Binding.Converter != null)
                value = Binding.Converter.ConvertBack(value, property.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
            if (!TryConvert(ref value, property.PropertyType, false))
            {
                System.Diagnostics.Debug.WriteLine($"Binding: '{value}' can not be converted to type '{property.PropertyType}' ({Binding.Path})");
                return;
            }
            if (last.Name != null)
                property.SetValue(holder, value);
            else
                property.SetValue(holder, value, new[] { key });
        }

        static readonly Type[] DecimalTypes = { typeof(float), typeof(decimal), typeof(double) };

        internal static bool TryConvert(ref object value, Type convertTo, bool toTarget)
        {
            if (value == null)
                return !convertTo.IsValueType || Nullable.GetUnderlyingType(convertTo) != null;
            if (BindableProperty.TryConvertTo(ref value, convertTo))
                return true;
            var original = value;
            var type = Nullable.GetUnderlyingType(convertTo) ?? convertTo;
            try
            {
                var stringValue = value as string ?? string.Empty;
                if (stringValue.EndsWith(".", StringComparison.Ordinal) && DecimalTypes.Contains(type))
                    throw new FormatException();
                if (stringValue == "-0" && DecimalTypes.Contains(type))
                    throw new FormatException();
                if (value is string s && type.IsEnum)
                    value = Enum.Parse(type, s);
                else if (value is string g && type == typeof(Guid))
                    value = Guid.Parse(g);
                else
                    value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is InvalidOperationException || e is OverflowException || e is ArgumentException)
            {
                value = original;
                return false;
            }
        }

        internal object Evaluate(object context)
        {
            var root = Binding.Source ?? context;
            if (!TryResolve(root, _parts.Length, false, out object value))
                return Binding.FallbackValue;
            if (Binding.Converter != null)
                value = Binding.Converter.Convert(value, typeof(object), Binding.ConverterParameter, CultureInfo.CurrentUICulture);
            return value;
        }
    }
}
