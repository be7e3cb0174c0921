// Stand-in for Telerik UI for Xamarin: RadListView (one view per item from its template, selection by tap), RadSegmentedControl, RadCheckBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.DataControls.ListView;
using SelectionMode = Telerik.XamarinForms.DataControls.ListView.SelectionMode;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView
{
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum SelectionGesture
    {
        Tap,
        Hold
    }

    public class ListViewTemplateCell : ViewCell
    {
    }

    public class ListViewItemStyle
    {
        public Color BackgroundColor { get; set; }
    }

    public abstract class ListViewLayoutBase
    {
        public double ItemLength { get; set; } = -1;
        public double VerticalItemSpacing { get; set; }
    }

    public class ListViewGridLayout : ListViewLayoutBase
    {
        public int SpanCount { get; set; } = 2;
        public double HorizontalItemSpacing { get; set; }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView.Commands
{
    public enum CommandId
    {
        ItemTap
    }
}

namespace Telerik.XamarinForms.DataControls
{
    public class RadListView : Layout<View>
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).BuildItems(false));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadListView), null, BindingMode.TwoWay);

        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(RadListView), null,
                propertyChanged: (b, o, n) => ((RadListView)b).OnSelectedItemsChanged(n as ObservableCollection<object>),
                defaultValueCreator: b => new ObservableCollection<object>());

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(RadListView), SelectionMode.Single);

        ObservableCollection<object> _observedSelection;
        bool _removingDuplicate;

        public event NotifyCollectionChangedEventHandler SelectionChanged;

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

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object> SelectedItems
        {
            get
            {
                var selection = (ObservableCollection<object>)GetValue(SelectedItemsProperty);
                if (_observedSelection == null)
                    OnSelectedItemsChanged(selection);
                return selection;
            }
            set => SetValue(SelectedItemsProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        /// <summary>
        /// These are stored but never used here: no header is built from HeaderTemplate, item
        /// styles are not applied, and LayoutDefinition does not arrange the children, unlike
        /// Telerik's RadListView, which renders all of them.
        /// </summary>
        public SelectionGesture SelectionGesture { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public ListViewItemStyle ItemStyle { get; set; }
        public ListViewItemStyle SelectedItemStyle { get; set; }
        public ListViewLayoutBase LayoutDefinition { get; set; }

        /// <summary>
        /// No ItemTapped event is raised here, unlike RadListView. A tap only changes the selection
        /// by SelectionMode: Single replaces SelectedItem, Multiple toggles the item in
        /// SelectedItems, and None leaves both as they are.
        /// </summary>
        public void SendItemTapped(object item)
        {
            switch (SelectionMode)
            {
                case SelectionMode.Single:
                    SelectedItem = item;
                    break;
                case SelectionMode.Multiple:
                    if (SelectedItems.Contains(item))
                        SelectedItems.Remove(item);
                    else
                        SelectedItems.Add(item);
                    break;
            }
        }

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            BuildItems(false);
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildItems(true);
        }

        void BuildItems(bool keep)
        {
            var items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var old = keep ? Children.ToList() : new List<View>();
            Children.Clear();
            foreach (var item in items)
            {
                var view = old.FirstOrDefault(v => ReferenceEquals(v.BindingContext, item));
                if (view != null)
                    old.Remove(view);
                else
                    view = CreateItemView(item);
                Children.Add(view);
            }
        }

        View CreateItemView(object item)
        {
            var content = ItemTemplate?.CreateContent();
            var view = content as View;
            if (content is ViewCell cell)
            {
                view = cell.View;
                cell.View = null;
            }
            view = view ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            return view;
        }

        void OnSelectedItemsChanged(ObservableCollection<object> newValue)
        {
            if (_observedSelection != null)
                _observedSelection.CollectionChanged -= OnSelectionCollectionChanged;
            _observedSelection = newValue;
            if (newValue != null)
                newValue.CollectionChanged += OnSelectionCollectionChanged;
        }

        void OnSelectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var selection = (ObservableCollection<object>)sender;
            if (_removingDuplicate)
                return;
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Cast<object>().Any(i => selection.Count(s => Equals(s, i)) > 1))
            {
                _removingDuplicate = true;
                try
                {
                    selection.RemoveAt(e.NewStartingIndex);
                }
                finally
                {
                    _removingDuplicate = false;
                }
                return;
            }
            SelectionChanged?.Invoke(this, e);
        }
    }
}

namespace Telerik.XamarinForms.Input
{
    public class RadSegmentedControl : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadSegmentedControl), null);

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(RadSegmentedControl), -1, BindingMode.TwoWay);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// The colors are stored but nothing is drawn, and taps on segments are not handled, so
        /// SelectedIndex changes only when it is set or bound.
        /// </summary>
        public Color SelectedSegmentBackgroundColor { get; set; }
        public Color SelectedSegmentTextColor { get; set; }
    }
}

namespace Telerik.XamarinForms.Primitives
{
    public class RadCheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(RadCheckBox), false, BindingMode.TwoWay);

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }
    }
}
