// Stand-in for Xamarin.Forms: bindable objects and bindable properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime
    }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate bool ValidateValueDelegate<in TPropertyType>(BindableObject bindable, TPropertyType value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangedDelegate<in TPropertyType>(BindableObject bindable, TPropertyType oldValue, TPropertyType newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate<in TPropertyType>(BindableObject bindable, TPropertyType oldValue, TPropertyType newValue);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate TPropertyType CoerceValueDelegate<TPropertyType>(BindableObject bindable, TPropertyType value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
            ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged, BindingPropertyChangingDelegate propertyChanging,
            CoerceValueDelegate coerceValue, CreateDefaultValueDelegate defaultValueCreator, bool isReadOnly, bool isAttached)
        {
            if (propertyName == null)
                throw new ArgumentNullException(nameof(propertyName));
            PropertyName = propertyName;
            ReturnType = returnType ?? throw new ArgumentNullException(nameof(returnType));
            DeclaringType = declaringType;
            if (defaultBindingMode == BindingMode.Default)
                defaultBindingMode = BindingMode.OneWay;
            DefaultBindingMode = defaultBindingMode;
            if (defaultValue == null && returnType.IsValueType)
                defaultValue = Activator.CreateInstance(returnType);
            else if (defaultValue != null && !returnType.IsInstanceOfType(defaultValue))
            {
                var converted = defaultValue;
                if (TryConvert(ref converted))
                    defaultValue = converted;
                else
                    throw new ArgumentException($"Default value did not match return type (property {propertyName})", nameof(defaultValue));
            }
            DefaultValue = defaultValue;
            ValidateValue = validateValue;
            PropertyChanged = propertyChanged;
            PropertyChanging = propertyChanging;
            CoerceValue = coerceValue;
            DefaultValueCreator = defaultValueCreator;
            IsReadOnly = isReadOnly;
            IsAttached = isAttached;
        }

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        public bool IsReadOnly { get; }
        public bool IsAttached { get; }
        internal ValidateValueDelegate ValidateValue { get; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; }
        internal BindingPropertyChangingDelegate PropertyChanging { get; }
        internal CoerceValueDelegate CoerceValue { get; }
        internal CreateDefaultValueDelegate DefaultValueCreator { get; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged,
                propertyChanging, coerceValue, defaultValueCreator, false, false);
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged,
                propertyChanging, coerceValue, defaultValueCreator, false, true);
        }

        /// <summary>
        /// Internal here, and it returns the property itself; Xamarin.Forms' public CreateReadOnly
        /// returns a BindablePropertyKey that callers pass to SetValue, while in this stub the
        /// value is written through SetReadOnlyValue.
        /// </summary>
        internal static BindableProperty CreateReadOnly(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingPropertyChangedDelegate propertyChanged = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, BindingMode.OneWayToSource, null, propertyChanged,
                null, null, null, true, false);
        }

        [Obsolete("Create<> (generic) is obsolete as of version 2.1.0 and is no longer supported.")]
        public static BindableProperty Create<TDeclarer, TPropertyType>(Expression<Func<TDeclarer, TPropertyType>> getter, TPropertyType defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate<TPropertyType> validateValue = null,
            BindingPropertyChangedDelegate<TPropertyType> propertyChanged = null, BindingPropertyChangingDelegate<TPropertyType> propertyChanging = null,
            CoerceValueDelegate<TPropertyType> coerceValue = null) where TDeclarer : BindableObject
        {
            var member = getter.Body as MemberExpression;
            if (member == null)
                throw new ArgumentException("getter must be a MemberExpression", nameof(getter));
            return new BindableProperty(member.Member.Name, typeof(TPropertyType), typeof(TDeclarer), defaultValue, defaultBindingMode,
                validateValue == null ? null : (ValidateValueDelegate)((b, v) => validateValue(b, (TPropertyType)v)),
                propertyChanged == null ? null : (BindingPropertyChangedDelegate)((b, o, n) => propertyChanged(b, (TPropertyType)o, (TPropertyType)n)),
                propertyChanging == null ? null : (BindingPropertyChangingDelegate)((b, o, n) => propertyChanging(b, (TPropertyType)o, (TPropertyType)n)),
                coerceValue == null ? null : (CoerceValueDelegate)((b, v) => coerceValue(b, (TPropertyType)v)),
                null, false, false);
        }

        internal bool TryConvert(ref object value)
        {
            return TryConvertTo(ref value, ReturnType);
        }

        static readonly Type[] NumericTypes =
        {
            typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong),
            typeof(float), typeof(double), typeof(decimal), typeof(char)
        };

        internal static bool TryConvertTo(ref object value, Type type)
        {
            if (value == null)
                return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            if (type.IsInstanceOfType(value))
                return true;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return true;
            var valueType = value.GetType();
            var op = FindImplicit(valueType, valueType, target) ?? FindImplicit(target, valueType, target);
            if (op != null)
            {
                value = op.Invoke(null, new[] { value });
                return true;
            }
            if (NumericTypes.Contains(valueType) && NumericTypes.Contains(target))
            {
                try
                {
                    value = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (OverflowException)
                {
                    return false;
                }
            }
            return false;
        }

        static MethodInfo FindImplicit(Type on, Type from, Type to)
        {
            return on.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));
        }

        internal object GetDefaultValue(BindableObject bindable)
        {
            return DefaultValueCreator != null ? DefaultValueCreator(bindable) : DefaultValue;
        }

        public override string ToString()
        {
            return PropertyName;
        }
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        sealed class Slot
        {
            public object Value;
            public bool IsSet;
            public bool DefaultCreated;
            public object DefaultValue;
            public object StyleValue;
            public bool HasStyle;
            public object TriggerValue;
            public bool HasTrigger;
            public BindingExpression Expression;
        }

        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create("BindingContext", typeof(object), typeof(BindableObject), null);

        readonly Dictionary<BindableProperty, Slot> _slots = new Dictionary<BindableProperty, Slot>();
        object _bindingContext;
        bool _bindingContextExplicit;
        internal readonly object SyncRoot = new object();

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => _bindingContext;
            set => SetBindingContext(value, true);
        }

        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            bindable.SetBindingContext(value, false);
        }

        internal void SetBindingContext(object value, bool isExplicit)
        {
            if (!isExplicit && _bindingContextExplicit)
                return;
            if (isExplicit)
                _bindingContextExplicit = true;
            if (ReferenceEquals(_bindingContext, value))
                return;
            OnPropertyChanging(nameof(BindingContext));
            _bindingContext = value;
            ApplyBindings();
            OnPropertyChanged(nameof(BindingContext));
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged()
        {
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void ApplyBindings()
        {
            List<BindingExpression> expressions;
            lock (SyncRoot)
                expressions = _slots.Values.Where(s => s.Expression != null).Select(s => s.Expression).ToList();
            foreach (var expression in expressions)
                expression.Apply(_bindingContext);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        Slot GetSlot(BindableProperty property, bool create)
        {
            lock (SyncRoot)
            {
                if (!_slots.TryGetValue(property, out Slot slot) && create)
                {
                    slot = new Slot();
                    _slots[property] = slot;
                }
                return slot;
            }
        }

        object Effective(Slot slot, BindableProperty property)
        {
            if (slot == null)
                return property.DefaultValue;
            if (slot.HasTrigger)
                return slot.TriggerValue;
            if (slot.IsSet)
                return slot.Value;
            if (slot.HasStyle)
                return slot.StyleValue;
            if (property.DefaultValueCreator != null)
            {
                if (!slot.DefaultCreated)
                {
                    slot.DefaultValue = property.DefaultValueCreator(this);
                    slot.DefaultCreated = true;
                }
                return slot.DefaultValue;
            }
            return property.DefaultValue;
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            if (property == BindingContextProperty)
                return _bindingContext;
            return Effective(GetSlot(property, property.DefaultValueCreator != null), property);
        }

        public bool IsSet(BindableProperty property)
        {
            var slot = GetSlot(property, false);
            return slot != null && slot.IsSet;
        }

        public void SetValue(BindableProperty property, object value)
        {
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            if (property.IsReadOnly)
                throw new InvalidOperationException($"The BindableProperty \"{property.PropertyName}\" is readonly.");
            SetValueCore(property, value, SetFlags.ClearOneWayBindings);
        }

        public void SetValueFromRenderer(BindableProperty property, object value)
        {
            SetValueCore(property, value, SetFlags.None);
        }

        internal void SetReadOnlyValue(BindableProperty property, object value)
        {
            SetValueCore(property, value, SetFlags.None);
        }

        [Flags]
        internal enum SetFlags
        {
            None = 0,
            ClearOneWayBindings = 1,
            FromBinding = 2
        }

        bool PrepareValue(BindableProperty property, ref object value)
        {
            if (!property.TryConvert(ref value))
            {
                System.Diagnostics.Debug.WriteLine($"SetValue: cannot convert {value} to type '{property.ReturnType}' ({property.PropertyName})");
                return false;
            }
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            if (property.CoerceValue != null)
                value = property.CoerceValue(this, value);
            return true;
        }

        internal void SetValueCore(BindableProperty property, object value, SetFlags flags)
        {
            if (property == BindingContextProperty)
            {
                BindingContext = value;
                return;
            }
            if (!PrepareValue(property, ref value))
                return;
            var slot = GetSlot(property, true);
            if ((flags & SetFlags.ClearOneWayBindings) != 0 && slot.Expression != null && slot.Expression.RealizedMode == BindingMode.OneWay)
                RemoveBinding(property);
            ChangeLayer(property, slot, () =>
            {
                slot.Value = value;
                slot.IsSet = true;
            }, (flags & SetFlags.FromBinding) == 0);
        }

        /// <summary>
        /// Applies the change first and raises the changing callbacks afterward, so a
        /// PropertyChanging handler that reads GetValue already sees the new value; Xamarin.Forms
        /// raises PropertyChanging while the old value is still stored.
        /// </summary>
        void ChangeLayer(BindableProperty property, Slot slot, Action change, bool pushToSource)
        {
            var original = Effective(slot, property);
            change();
            var value = Effective(slot, property);
            if (Equals(original, value))
                return;
            property.PropertyChanging?.Invoke(this, original, value);
            OnPropertyChanging(property.PropertyName);
            if (pushToSource)
                slot.Expression?.PushToSource();
            OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, original, value);
        }

        internal void SetStyleValue(BindableProperty property, object value, bool set)
        {
            if (set && !PrepareValue(property, ref value))
                return;
            var slot = GetSlot(property, true);
            ChangeLayer(property, slot, () =>
            {
                slot.HasStyle = set;
                slot.StyleValue = set ? value : null;
            }, false);
        }

        internal void SetTriggerValue(BindableProperty property, object value, bool set)
        {
            if (set && !PrepareValue(property, ref value))
                return;
            var slot = GetSlot(property, true);
            ChangeLayer(property, slot, () =>
            {
                slot.HasTrigger = set;
                slot.TriggerValue = set ? value : null;
            }, false);
        }

        /// <summary>
        /// No read-only check here, unlike Xamarin.Forms, whose ClearValue throws
        /// InvalidOperationException for a read-only property.
        /// </summary>
        public void ClearValue(BindableProperty property)
        {
            if (property == BindingContextProperty)
            {
                _bindingContextExplicit = false;
                SetBindingContext(null, false);
                return;
            }
            var slot = GetSlot(property, false);
            if (slot == null || !slot.IsSet)
                return;
            ChangeLayer(property, slot, () =>
            {
                slot.IsSet = false;
                slot.Value = null;
            }, false);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null)
                throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null)
                throw new ArgumentNullException(nameof(binding));
            // Binding BindingContext itself is refused here; Xamarin.Forms allows it.
            if (targetProperty == BindingContextProperty)
                throw new NotSupportedException("Binding the BindingContext is not supported by this stand-in.");
            RemoveBinding(targetProperty);
            var slot = GetSlot(targetProperty, true);
            // Only a Binding is accepted: any other BindingBase, such as a TemplateBinding or
            // MultiBinding, fails this cast with InvalidCastException, whereas Xamarin.Forms
            // accepts them.
            var expression = new BindingExpression((Binding)binding, this, targetProperty);
            slot.Expression = expression;
            expression.Apply(_bindingContext);
        }

        public void RemoveBinding(BindableProperty property)
        {
            var slot = GetSlot(property, false);
            if (slot?.Expression == null)
                return;
            slot.Expression.Unapply();
            slot.Expression = null;
        }

        public BindingBase GetBinding(BindableProperty property)
        {
            return GetSlot(property, false)?.Expression?.Binding;
        }

        internal BindingExpression GetBindingExpression(BindableProperty property)
        {
            return GetSlot(property, false)?.Expression;
        }
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
        }
    }
}
