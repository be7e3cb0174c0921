// Stand-in for Xamarin.Forms: the element tree (Element, VisualElement, View), name scopes and BindingContext inheritance.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public abstract class Element : BindableObject
    {
        readonly List<Element> _logicalChildren = new List<Element>();
        Element _parent;

        public IReadOnlyList<Element> LogicalChildren
        {
            get
            {
                lock (_logicalChildren)
                    return _logicalChildren.ToList();
            }
        }

        public Element Parent
        {
            get => _parent;
            set
            {
                if (_parent == value)
                    return;
                OnPropertyChanging(nameof(Parent));
                _parent = value;
                if (value != null)
                    SetInheritedBindingContext(this, value.BindingContext);
                OnParentSet();
                OnPropertyChanged(nameof(Parent));
            }
        }

        protected virtual void OnParentSet()
        {
            StyleSupport.OnParentSet(this);
        }

        protected virtual void OnChildAdded(Element child)
        {
            child.Parent = this;
        }

        protected virtual void OnChildRemoved(Element child)
        {
            if (child.Parent == this)
                child.Parent = null;
        }

        internal void AddLogicalChild(Element child)
        {
            if (child == null)
                return;
            lock (_logicalChildren)
            {
                if (_logicalChildren.Contains(child))
                    return;
                _logicalChildren.Add(child);
            }
            OnChildAdded(child);
        }

        // A property holding one child view (Content, TitleView): the old view leaves the tree and the new one joins it.
        internal static void ReplaceLogicalChild(BindableObject bindable, object oldChild, object newChild)
        {
            if (bindable is Element element)
            {
                element.RemoveLogicalChild((Element)oldChild);
                element.AddLogicalChild((Element)newChild);
            }
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (child == null)
                return;
            bool removed;
            lock (_logicalChildren)
                removed = _logicalChildren.Remove(child);
            if (removed)
                OnChildRemoved(child);
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in LogicalChildren)
                SetInheritedBindingContext(child, BindingContext);
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Walks up through Parent to the nearest element that holds a NameScope and looks the name
        /// up only there, so a name registered in an outer scope is not found. Where no ancestor
        /// has a scope, this stub returns null, unlike Xamarin.Forms, which throws
        /// InvalidOperationException for an element that is not in a namescope.
        /// </summary>
        public object FindByName(string name)
        {
            for (Element e = this; e != null; e = e.Parent)
            {
                var scope = NameScope.GetNameScope(e);
                if (scope != null)
                    return scope.FindByName(name);
            }
            return null;
        }

        internal Page ParentPage()
        {
            for (var e = this; e != null; e = e.Parent)
                if (e is Page p)
                    return p;
            return null;
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            return (T)element.FindByName(name);
        }
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused)
        {
            VisualElement = visualElement;
            IsFocused = isFocused;
        }

        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create("IsVisible", typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create("IsEnabled", typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create("Opacity", typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create("BackgroundColor", typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create("WidthRequest", typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create("HeightRequest", typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create("MinimumHeightRequest", typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create("Rotation", typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Create("Scale", typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty StyleProperty = BindableProperty.Create("Style", typeof(Style), typeof(VisualElement), null,
            propertyChanged: (b, o, n) => StyleSupport.Refresh(b as VisualElement));
        public static readonly BindableProperty VisualProperty = BindableProperty.Create("Visual", typeof(IVisual), typeof(VisualElement), VisualMarker.MatchParent);
        public static readonly BindableProperty IsFocusedProperty = BindableProperty.CreateReadOnly("IsFocused", typeof(bool), typeof(VisualElement), false);

        ResourceDictionary _resources;
        IList<string> _styleClass;
        INavigation _navigation;

        public INavigation Navigation => _navigation ?? (_navigation = new NavigationProxy(this));

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public double Opacity
        {
            get => (double)GetValue(OpacityProperty);
            set => SetValue(OpacityProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public double WidthRequest
        {
            get => (double)GetValue(WidthRequestProperty);
            set => SetValue(WidthRequestProperty, value);
        }

        public double HeightRequest
        {
            get => (double)GetValue(HeightRequestProperty);
            set => SetValue(HeightRequestProperty, value);
        }

        public double MinimumHeightRequest
        {
            get => (double)GetValue(MinimumHeightRequestProperty);
            set => SetValue(MinimumHeightRequestProperty, value);
        }

        public double Rotation
        {
            get => (double)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }

        public double Scale
        {
            get => (double)GetValue(ScaleProperty);
            set => SetValue(ScaleProperty, value);
        }

        public Style Style
        {
            get => (Style)GetValue(StyleProperty);
            set => SetValue(StyleProperty, value);
        }

        [TypeConverter(typeof(ListStringTypeConverter))]
        public IList<string> StyleClass
        {
            get => _styleClass ?? (_styleClass = new List<string>());
            set
            {
                _styleClass = value;
                StyleSupport.Refresh(this);
            }
        }

        [TypeConverter(typeof(VisualTypeConverter))]
        public IVisual Visual
        {
            get => (IVisual)GetValue(VisualProperty);
            set => SetValue(VisualProperty, value);
        }

        public bool IsFocused => (bool)GetValue(IsFocusedProperty);

        public ResourceDictionary Resources
        {
            get => _resources ?? (_resources = new ResourceDictionary());
            set => _resources = value;
        }

        internal bool HasResources => _resources != null;
        internal List<BindableProperty> StyleApplied = new List<BindableProperty>();

        public IList<TriggerBase> Triggers { get; }

        public VisualElement()
        {
            Triggers = new TriggerCollection(this);
        }

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;

        /// <summary>
        /// This stub sets IsFocused itself and raises Focused or Unfocused straight away.
        /// Xamarin.Forms instead raises FocusChangeRequested and leaves the change to the platform
        /// renderer, so there Focus can return false and the events come from the platform.
        /// </summary>
        public bool Focus()
        {
            if (IsFocused)
                return true;
            if (!IsEnabled || !IsVisible)
                return false;
            SetReadOnlyValue(IsFocusedProperty, true);
            Focused?.Invoke(this, new FocusEventArgs(this, true));
            return true;
        }

        public void Unfocus()
        {
            if (!IsFocused)
                return;
            SetReadOnlyValue(IsFocusedProperty, false);
            Unfocused?.Invoke(this, new FocusEventArgs(this, false));
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create("Margin", typeof(Thickness), typeof(View), default(Thickness));
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create("HorizontalOptions", typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create("VerticalOptions", typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public View()
        {
            GestureRecognizers = new ElementCollection<IGestureRecognizer>(this);
        }

        public Thickness Margin
        {
            get => (Thickness)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }

        public LayoutOptions HorizontalOptions
        {
            get => (LayoutOptions)GetValue(HorizontalOptionsProperty);
            set => SetValue(HorizontalOptionsProperty, value);
        }

        public LayoutOptions VerticalOptions
        {
            get => (LayoutOptions)GetValue(VerticalOptionsProperty);
            set => SetValue(VerticalOptionsProperty, value);
        }

        public IList<IGestureRecognizer> GestureRecognizers { get; }
    }

    internal sealed class ElementCollection<T> : ObservableCollection<T>
    {
        readonly Element _owner;

        public ElementCollection(Element owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _owner.AddLogicalChild(item as Element);
        }

        protected override void SetItem(int index, T item)
        {
            _owner.RemoveLogicalChild(this[index] as Element);
            base.SetItem(index, item);
            _owner.AddLogicalChild(item as Element);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            _owner.RemoveLogicalChild(item as Element);
        }

        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            foreach (var item in items)
                _owner.RemoveLogicalChild(item as Element);
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public interface INameScope
    {
        object FindByName(string name);
        void RegisterName(string name, object scopedElement);
        void UnregisterName(string name);
    }

    public class NameScope : INameScope
    {
        public static readonly BindableProperty NameScopeProperty = BindableProperty.CreateAttached("NameScope", typeof(INameScope), typeof(NameScope), null);

        readonly Dictionary<string, object> _names = new Dictionary<string, object>();

        public object FindByName(string name)
        {
            return _names.TryGetValue(name, out object value) ? value : null;
        }

        public void RegisterName(string name, object scopedElement)
        {
            if (_names.ContainsKey(name))
                throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope", nameof(name));
            _names[name] = scopedElement;
        }

        public void UnregisterName(string name)
        {
            _names.Remove(name);
        }

        public static INameScope GetNameScope(BindableObject bindable)
        {
            return (INameScope)bindable.GetValue(NameScopeProperty);
        }

        public static void SetNameScope(BindableObject bindable, INameScope value)
        {
            bindable.SetValue(NameScopeProperty, value);
        }
    }
}
