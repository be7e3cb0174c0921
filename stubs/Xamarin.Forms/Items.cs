// Stand-in for Xamarin.Forms: templates, cells, ListView and CollectionView; item views are made from the templates, one per item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class DataTemplate
    {
        public DataTemplate()
        {
        }

        public DataTemplate(Func<object> loadTemplate)
        {
            LoadTemplate = loadTemplate ?? throw new ArgumentNullException(nameof(loadTemplate));
        }

        public Func<object> LoadTemplate { get; set; }

        public object CreateContent()
        {
            if (LoadTemplate == null)
                throw new InvalidOperationException("LoadTemplate should not be null");
            return LoadTemplate();
        }
    }

    public abstract class Cell : Element
    {
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create("IsEnabled", typeof(bool), typeof(Cell), true);

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public double Height { get; set; } = -1;

        public event EventHandler Tapped;

        protected internal virtual void OnTapped()
        {
            Tapped?.Invoke(this, EventArgs.Empty);
        }
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View _view;

        public View View
        {
            get => _view;
            set
            {
                if (_view == value)
                    return;
                OnPropertyChanging();
                RemoveLogicalChild(_view);
                _view = value;
                AddLogicalChild(value);
                OnPropertyChanged();
            }
        }
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TextCell), null);
        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(TextCell), null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Detail
        {
            get => (string)GetValue(DetailProperty);
            set => SetValue(DetailProperty, value);
        }
    }

    public class ImageCell : TextCell
    {
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create("ImageSource", typeof(ImageSource), typeof(ImageCell), null);

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
    }

    internal sealed class ItemsMaterializer<T> where T : Element
    {
        readonly Element _owner;
        readonly Func<object, T> _create;
        readonly List<(object Item, T Element)> _items = new List<(object, T)>();
        IEnumerable _source;

        public ItemsMaterializer(Element owner, Func<object, T> create)
        {
            _owner = owner;
            _create = create;
        }

        public event EventHandler Reset;

        public IReadOnlyList<T> Elements
        {
            get
            {
                lock (_items)
                    return _items.Select(i => i.Element).ToList();
            }
        }

        public IReadOnlyList<object> Items
        {
            get
            {
                lock (_items)
                    return _items.Select(i => i.Item).ToList();
            }
        }

        public void SetSource(IEnumerable source)
        {
            if (_source is INotifyCollectionChanged old)
                old.CollectionChanged -= OnCollectionChanged;
            _source = source;
            if (_source is INotifyCollectionChanged ncc)
                ncc.CollectionChanged += OnCollectionChanged;
            Rebuild(true);
        }

        public void Rebuild(bool keep)
        {
            var items = _source == null ? new List<object>() : _source.Cast<object>().ToList();
            List<(object Item, T Element)> old;
            lock (_items)
            {
                old = _items.ToList();
                _items.Clear();
            }
            var built = new List<(object, T)>();
            foreach (var item in items)
            {
                var index = keep ? old.FindIndex(o => ReferenceEquals(o.Item, item) || ((item is ValueType || item is string) && Equals(o.Item, item))) : -1;
                if (index >= 0)
                {
                    built.Add(old[index]);
                    old.RemoveAt(index);
                }
                else
                {
                    var element = _create(item);
                    if (element != null)
                    {
                        element.BindingContext = item;
                        _owner.AddLogicalChild(element);
                    }
                    built.Add((item, element));
                }
            }
            foreach (var removed in old)
                _owner.RemoveLogicalChild(removed.Element);
            lock (_items)
                _items.AddRange(built);
            Reset?.Invoke(this, EventArgs.Empty);
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild(true);
        }

        public T ElementFor(object item)
        {
            lock (_items)
                return _items.FirstOrDefault(i => Equals(i.Item, item)).Element;
        }

        public int IndexOf(object item)
        {
            lock (_items)
                return _items.FindIndex(i => Equals(i.Item, item));
        }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex)
        {
            SelectedItem = selectedItem;
            SelectedItemIndex = selectedItemIndex;
        }

        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex)
        {
            Group = group;
            Item = item;
            ItemIndex = itemIndex;
        }

        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public abstract class ItemsView<TVisual> : View where TVisual : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(ItemsView<TVisual>), null,
            propertyChanged: (b, o, n) => (b as ItemsView<TVisual>)?.OnItemsSourceChanged());
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ItemsView<TVisual>), null,
            propertyChanged: (b, o, n) => (b as ItemsView<TVisual>)?.OnItemsSourceChanged());

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        internal abstract void OnItemsSourceChanged();
    }

    public class ListView : ItemsView<Cell>
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create("SelectedItem", typeof(object), typeof(ListView), null, BindingMode.OneWayToSource,
            propertyChanged: (b, o, n) => (b as ListView)?.OnSelectedItemChanged(n));
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create("Header", typeof(object), typeof(ListView), null,
            propertyChanged: (b, o, n) => (b as ListView)?.SwapChild(o, n));
        public static readonly BindableProperty HasUnevenRowsProperty = BindableProperty.Create("HasUnevenRows", typeof(bool), typeof(ListView), false);
        public static readonly BindableProperty SeparatorVisibilityProperty = BindableProperty.Create("SeparatorVisibility", typeof(SeparatorVisibility), typeof(ListView), SeparatorVisibility.Default);
        public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create("SeparatorColor", typeof(Color), typeof(ListView), Color.Default);

        readonly ItemsMaterializer<Cell> _cells;

        public ListView() : this(ListViewCachingStrategy.RetainElement)
        {
        }

        public ListView(ListViewCachingStrategy cachingStrategy)
        {
            CachingStrategy = cachingStrategy;
            _cells = new ItemsMaterializer<Cell>(this, CreateCell);
        }

        /// <summary>
        /// The strategy is only stored in this stub. Xamarin.Forms uses it to choose whether cells
        /// are retained or recycled as rows scroll.
        /// </summary>
        public ListViewCachingStrategy CachingStrategy { get; set; }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public bool HasUnevenRows
        {
            get => (bool)GetValue(HasUnevenRowsProperty);
            set => SetValue(HasUnevenRowsProperty, value);
        }

        public SeparatorVisibility SeparatorVisibility
        {
            get => (SeparatorVisibility)GetValue(SeparatorVisibilityProperty);
            set => SetValue(SeparatorVisibilityProperty, value);
        }

        public Color SeparatorColor
        {
            get => (Color)GetValue(SeparatorColorProperty);
            set => SetValue(SeparatorColorProperty, value);
        }

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IReadOnlyList<Cell> Cells => _cells.Elements;
        public IReadOnlyList<object> Items => _cells.Items;

        public Cell CellFor(object item)
        {
            return _cells.ElementFor(item);
        }

        Cell CreateCell(object item)
        {
            var template = ItemTemplate;
            if (template == null)
                return new TextCell { Text = item?.ToString() };
            var content = template.CreateContent();
            // A View is wrapped in a ViewCell here. Xamarin.Forms casts the template content to
            // Cell, so a template that makes a View fails there with InvalidCastException.
            if (content is View view)
                return new ViewCell { View = view };
            return content as Cell ?? throw new InvalidOperationException("ListView.ItemTemplate must produce a Cell");
        }

        internal override void OnItemsSourceChanged()
        {
            _cells.SetSource(ItemsSource);
        }

        void SwapChild(object oldValue, object newValue)
        {
            RemoveLogicalChild(oldValue as Element);
            AddLogicalChild(newValue as Element);
        }

        void OnSelectedItemChanged(object item)
        {
            ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(item, item == null ? -1 : _cells.IndexOf(item)));
        }

        public void SendItemTapped(object item)
        {
            var index = _cells.IndexOf(item);
            if (index < 0)
                throw new ArgumentException("The item is not in the ListView's ItemsSource", nameof(item));
            SetValueFromRenderer(SelectedItemProperty, item);
            _cells.ElementFor(item)?.OnTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }
    }

    public interface IItemsLayout
    {
    }

    public abstract class ItemsLayout : BindableObject, IItemsLayout
    {
        protected ItemsLayout(ItemsLayoutOrientation orientation)
        {
            Orientation = orientation;
        }

        public ItemsLayoutOrientation Orientation { get; set; }
    }

    public class GridItemsLayout : ItemsLayout
    {
        public GridItemsLayout() : base(ItemsLayoutOrientation.Vertical)
        {
        }

        public GridItemsLayout(ItemsLayoutOrientation orientation) : base(orientation)
        {
        }

        public GridItemsLayout(int span, ItemsLayoutOrientation orientation) : base(orientation)
        {
            Span = span;
        }

        public int Span { get; set; } = 1;
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(IReadOnlyList<object> previousSelection, IReadOnlyList<object> currentSelection)
        {
            PreviousSelection = previousSelection;
            CurrentSelection = currentSelection;
        }

        public IReadOnlyList<object> PreviousSelection { get; }
        public IReadOnlyList<object> CurrentSelection { get; }
    }

    public class CollectionView : ItemsView<View>
    {
        public static readonly BindableProperty ItemsLayoutProperty = BindableProperty.Create("ItemsLayout", typeof(IItemsLayout), typeof(CollectionView), null);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create("SelectionMode", typeof(SelectionMode), typeof(CollectionView), SelectionMode.None);
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create("SelectedItem", typeof(object), typeof(CollectionView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => (b as CollectionView)?.OnSelectedItemChanged(o, n));
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create("SelectedItems", typeof(IList<object>), typeof(CollectionView), null, BindingMode.OneWay,
            coerceValue: (b, v) => v ?? new ObservableCollection<object>(), defaultValueCreator: b => new ObservableCollection<object>());

        readonly ItemsMaterializer<View> _views;

        public CollectionView()
        {
            _views = new ItemsMaterializer<View>(this, CreateView);
        }

        public IItemsLayout ItemsLayout
        {
            get => (IItemsLayout)GetValue(ItemsLayoutProperty);
            set => SetValue(ItemsLayoutProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// When other code edits this list, this stub raises no SelectionChanged; only taps in
        /// Multiple mode below raise it. In Xamarin.Forms, the default SelectedItems list raises
        /// SelectionChanged on each change.
        /// </summary>
        public IList<object> SelectedItems
        {
            get => (IList<object>)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IReadOnlyList<View> ItemViews => _views.Elements;
        public IReadOnlyList<object> Items => _views.Items;

        public View ViewFor(object item)
        {
            return _views.ElementFor(item);
        }

        View CreateView(object item)
        {
            var template = ItemTemplate;
            if (template == null)
                return new Label { Text = item?.ToString() };
            var content = template.CreateContent();
            if (content is ViewCell cell)
                return cell.View;
            return content as View ?? throw new InvalidOperationException("CollectionView.ItemTemplate must produce a View");
        }

        internal override void OnItemsSourceChanged()
        {
            _views.SetSource(ItemsSource);
        }

        void OnSelectedItemChanged(object oldValue, object newValue)
        {
            var previous = oldValue == null ? new List<object>() : new List<object> { oldValue };
            var current = newValue == null ? new List<object>() : new List<object> { newValue };
            RaiseSelectionChanged(previous, current);
        }

        void RaiseSelectionChanged(IReadOnlyList<object> previous, IReadOnlyList<object> current)
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(previous, current));
        }

        public void SendItemTapped(object item)
        {
            if (_views.IndexOf(item) < 0)
                throw new ArgumentException("The item is not in the CollectionView's ItemsSource", nameof(item));
            if (!IsEnabled)
                return;
            switch (SelectionMode)
            {
                case SelectionMode.Single:
                    SetValueFromRenderer(SelectedItemProperty, item);
                    break;
                case SelectionMode.Multiple:
                    var list = SelectedItems;
                    var previous = list.ToList();
                    if (list.Contains(item))
                        list.Remove(item);
                    else
                        list.Add(item);
                    RaiseSelectionChanged(previous, list.ToList());
                    break;
            }
        }
    }
}
