// Stand-in for Xamarin.Forms: resource dictionaries, styles (explicit, implicit, classes), setters and data triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> _inner = new Dictionary<string, object>();

        public ICollection<ResourceDictionary> MergedDictionaries { get; } = new ObservableCollection<ResourceDictionary>();

        public object this[string key]
        {
            get
            {
                if (TryGetValue(key, out object value))
                    return value;
                throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            set
            {
                _inner[key] = value;
                if (value is Style)
                    StyleSupport.StylesInResources = true;
            }
        }

        public ICollection<string> Keys => _inner.Keys;
        public ICollection<object> Values => _inner.Values;
        public int Count => _inner.Count;
        public bool IsReadOnly => false;

        public void Add(string key, object value)
        {
            if (_inner.ContainsKey(key))
                throw new ArgumentException($"A resource with the key '{key}' is already present in the ResourceDictionary.");
            this[key] = value;
        }

        public void Add(Style style)
        {
            if (style.TargetType == null)
                throw new ArgumentException("Style has no TargetType");
            // A class style is keyed by the prefix plus its class name and an implicit style by
            // its target type's full name, but both go through the indexer, so a second style with
            // the same key silently replaces the first; Xamarin.Forms instead throws
            // ArgumentException for a duplicate implicit style and keeps a list of styles under a
            // class key, so several class styles with one name can coexist.
            this[style.Class != null ? Style.StyleClassPrefix + style.Class : style.TargetType.FullName] = style;
        }

        public void Add(ResourceDictionary mergedResourceDictionary)
        {
            MergedDictionaries.Add(mergedResourceDictionary);
        }

        public bool TryGetValue(string key, out object value)
        {
            if (_inner.TryGetValue(key, out value))
                return true;
            foreach (var merged in MergedDictionaries.Reverse())
                if (merged.TryGetValue(key, out value))
                    return true;
            return false;
        }

        public bool ContainsKey(string key) => _inner.ContainsKey(key);
        public bool Remove(string key) => _inner.Remove(key);
        public void Clear() => _inner.Clear();
        public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        public bool Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_inner).Contains(item);
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)_inner).CopyTo(array, arrayIndex);
        public bool Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_inner).Remove(item);
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _inner.GetEnumerator();
    }

    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }

        internal object ValueFor()
        {
            return Value is string s ? StyleSupport.ConvertString(Property, s) : Value;
        }
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        internal const string StyleClassPrefix = "Xamarin.Forms.StyleClass.";

        public Style(Type targetType)
        {
            TargetType = targetType ?? throw new ArgumentNullException(nameof(targetType));
        }

        public Type TargetType { get; }
        public Style BasedOn { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public bool CanCascade { get; set; }
        public string Class { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    internal static class StyleSupport
    {
        internal static bool StylesInResources;

        public static void OnParentSet(Element element)
        {
            if (!StylesInResources || !(element is VisualElement))
                return;
            var stack = new Stack<Element>();
            stack.Push(element);
            while (stack.Count > 0)
            {
                var e = stack.Pop();
                if (e is VisualElement v)
                    Refresh(v);
                foreach (var child in e.LogicalChildren)
                    stack.Push(child);
            }
        }

        static IEnumerable<ResourceDictionary> ResourceChain(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement v && v.HasResources)
                    yield return v.Resources;
                if (e is Application a)
                    yield return a.Resources;
            }
            if (Application.Current != null && !IsAncestor(Application.Current, element))
                yield return Application.Current.Resources;
        }

        static bool IsAncestor(Element ancestor, Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e == ancestor)
                    return true;
            return false;
        }

        static Style FindStyle(Element element, string key)
        {
            foreach (var dictionary in ResourceChain(element))
                if (dictionary.TryGetValue(key, out object value) && value is Style style)
                    return style;
            return null;
        }

        static void AddSetters(Style style, VisualElement element, Dictionary<BindableProperty, object> values)
        {
            if (style == null || !style.TargetType.IsInstanceOfType(element))
                return;
            AddSetters(style.BasedOn, element, values);
            foreach (var setter in style.Setters)
                if (setter.Property != null)
                    values[setter.Property] = setter.ValueFor();
        }

        public static void Refresh(VisualElement element)
        {
            if (element == null)
                return;
            var values = new Dictionary<BindableProperty, object>();
            if (StylesInResources)
            {
                if (element.Style == null)
                {
                    for (var t = element.GetType(); t != null && t != typeof(BindableObject); t = t.BaseType)
                    {
                        var implicitStyle = FindStyle(element, t.FullName);
                        if (implicitStyle != null && (t == element.GetType() || implicitStyle.ApplyToDerivedTypes))
                        {
                            AddSetters(implicitStyle, element, values);
                            break;
                        }
                    }
                }
                foreach (var name in element.StyleClass)
                    AddSetters(FindStyle(element, Style.StyleClassPrefix + name), element, values);
            }
            AddSetters(element.Style, element, values);
            var applied = element.StyleApplied;
            foreach (var property in applied.Where(p => !values.ContainsKey(p)).ToList())
                element.SetStyleValue(property, null, false);
            foreach (var pair in values)
                element.SetStyleValue(pair.Key, pair.Value, true);
            element.StyleApplied = values.Keys.ToList();
        }

        public static object ConvertString(BindableProperty property, string value)
        {
            if (property.ReturnType == typeof(string) || property.ReturnType == typeof(object))
                return value;
            var clr = property.DeclaringType?.GetProperty(property.PropertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            var converterAttribute = clr?.GetCustomAttribute<TypeConverterAttribute>()
                ?? property.DeclaringType?.GetMethod("Get" + property.PropertyName, BindingFlags.Public | BindingFlags.Static)?.GetCustomAttribute<TypeConverterAttribute>()
                ?? property.ReturnType.GetCustomAttribute<TypeConverterAttribute>();
            if (converterAttribute != null)
                return ((TypeConverter)Activator.CreateInstance(converterAttribute.ConverterType)).ConvertFromInvariantString(value);
            var type = Nullable.GetUnderlyingType(property.ReturnType) ?? property.ReturnType;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public abstract class TriggerBase
    {
        protected TriggerBase(Type targetType)
        {
            TargetType = targetType;
        }

        /// <summary>
        /// This is settable here, whereas Xamarin.Forms gives triggers a read-only TargetType that
        /// only the constructor sets.
        /// </summary>
        public Type TargetType { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal abstract void AttachTo(VisualElement element);
        internal abstract void DetachFrom(VisualElement element);
    }

    [ContentProperty("Setters")]
    public sealed class DataTrigger : TriggerBase
    {
        readonly BindableProperty _conditionProperty;
        readonly Dictionary<VisualElement, bool> _active = new Dictionary<VisualElement, bool>();

        public DataTrigger() : this(typeof(VisualElement))
        {
        }

        public DataTrigger(Type targetType) : base(targetType)
        {
            _conditionProperty = BindableProperty.CreateAttached("DataTriggerCondition", typeof(object), typeof(DataTrigger), null,
                propertyChanged: (b, o, n) => Evaluate((VisualElement)b, n));
        }

        public BindingBase Binding { get; set; }
        public object Value { get; set; }

        bool Matches(object bound)
        {
            if (Equals(bound, Value))
                return true;
            if (bound == null || Value == null)
                return false;
            try
            {
                var converted = Value is string s && bound.GetType().IsEnum ? Enum.Parse(bound.GetType(), s) : Convert.ChangeType(Value, bound.GetType(), CultureInfo.InvariantCulture);
                return Equals(converted, bound);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        void Evaluate(VisualElement element, object bound)
        {
            var match = Matches(bound);
            lock (_active)
            {
                _active.TryGetValue(element, out bool was);
                if (was == match)
                    return;
                _active[element] = match;
            }
            foreach (var setter in Setters)
                if (setter.Property != null)
                    element.SetTriggerValue(setter.Property, match ? setter.ValueFor() : null, match);
        }

        /// <summary>
        /// The condition is bound without checking that the element is an instance of TargetType
        /// and without sealing the trigger, so Binding, Value and Setters stay changeable after
        /// attaching; Xamarin.Forms throws InvalidOperationException for an element of the wrong
        /// type and rejects such changes once a trigger is attached.
        /// </summary>
        internal override void AttachTo(VisualElement element)
        {
            if (Binding != null)
                element.SetBinding(_conditionProperty, Binding);
        }

        internal override void DetachFrom(VisualElement element)
        {
            element.RemoveBinding(_conditionProperty);
            Evaluate(element, new object());
        }
    }

    internal sealed class TriggerCollection : ObservableCollection<TriggerBase>
    {
        readonly VisualElement _owner;

        public TriggerCollection(VisualElement owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, TriggerBase item)
        {
            base.InsertItem(index, item);
            item.AttachTo(_owner);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.DetachFrom(_owner);
        }

        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            foreach (var item in items)
                item.DetachFrom(_owner);
        }
    }
}
