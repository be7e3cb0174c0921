// Stand-in for PanCardView: CarouselView holds one view per item (the item itself when it is a View, else its ItemTemplate) and shows the selected one.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace PanCardView
{
    public class CardsView : AbsoluteLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView), null,
                propertyChanged: (b, o, n) => ((CardsView)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), null,
                propertyChanged: (b, o, n) => ((CardsView)b).BuildViews());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), -1, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((CardsView)b).SyncSelection(true));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(CardsView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((CardsView)b).SyncSelection(false));

        readonly List<object> _items = new List<object>();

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

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// These are plain properties here, and no gesture is handled, so the shown card changes
        /// only when SelectedIndex or SelectedItem is set. In PanCardView they are bindable and
        /// drive panning between cards.
        /// </summary>
        public bool IsCyclical { get; set; } = true;
        public bool IsPanInteractionEnabled { get; set; } = true;
        public bool IsPanSwipeEnabled { get; set; } = true;

        public View CurrentView => SelectedIndex >= 0 && SelectedIndex < Children.Count ? Children[SelectedIndex] : null;

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            BuildViews();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildViews();
        }

        void BuildViews()
        {
            _items.Clear();
            Children.Clear();
            if (ItemsSource != null)
                _items.AddRange(ItemsSource.Cast<object>());
            foreach (var item in _items)
            {
                if (item is View view)
                {
                    Children.Add(view);
                    continue;
                }
                var content = ItemTemplate?.CreateContent();
                var itemView = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
                itemView.BindingContext = item;
                Children.Add(itemView);
            }
            if (SelectedIndex < 0 && SelectedItem == null && _items.Count > 0)
                SelectedIndex = 0;
            else
                SyncSelection(SelectedIndex >= 0 || SelectedItem == null);
        }

        void SyncSelection(bool fromIndex)
        {
            if (fromIndex)
            {
                var item = SelectedIndex >= 0 && SelectedIndex < _items.Count ? _items[SelectedIndex] : null;
                if (!Equals(SelectedItem, item))
                    SelectedItem = item;
            }
            else
            {
                var index = _items.IndexOf(SelectedItem);
                if (SelectedIndex != index)
                    SelectedIndex = index;
            }
        }
    }

    public class CarouselView : CardsView
    {
    }
}
