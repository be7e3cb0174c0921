/*
 * Rebuilds its whole row of views whenever the items, the template or the contents of an
 * observable items collection change. Each view gets its item as binding context and a tap handler
 * that writes that item to SelectedItem. SelectedItem binds two-way by default, so a tap reaches
 * the bound view model.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.Controls
{
    // A horizontal strip of items, each shown through the item template; tapping one selects it.
    public class ImageGallery : ScrollView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ImageGallery), propertyChanged: (b, o, n) => ((ImageGallery)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ImageGallery), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ImageGallery), propertyChanged: (b, o, n) => ((ImageGallery)b).Populate());

        /// <summary>
        /// The scroll view's only content; Populate clears and refills it.
        /// </summary>
        private readonly StackLayout _imageStack = new StackLayout { Orientation = StackOrientation.Horizontal };

        public ImageGallery()
        {
            Content = _imageStack;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            // Unhooking the replaced collection stops its later changes from rebuilding this
            // gallery.
            if (oldItems is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= ItemsSourceCollectionChanged;
            if (newItems is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += ItemsSourceCollectionChanged;
            Populate();
        }

        private void ItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Populate();
        }

        private void Populate()
        {
            // Clearing first means a null source or template leaves an empty strip, and each
            // rebuild drops the old views with their tap handlers.
            _imageStack.Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                // The template's root must be a View or the cast throws; each item gets its own
                // new instance.
                var view = (View)ItemTemplate.CreateContent();
                view.BindingContext = item;
                var tap = new TapGestureRecognizer();
                // The foreach variable is new on each pass, so each view's tap selects its own
                // item, not the last one.
                tap.Tapped += (s, e) => SelectedItem = item;
                view.GestureRecognizers.Add(tap);
                _imageStack.Children.Add(view);
            }
        }
    }
}
