/*
 * Shows a vertical stack of collapsible sections inside a scroll view, with one AccordionSection
 * for each element of ItemsSource. The four bindable properties are registered in the static
 * constructor. Only the ItemsSource change callback does any work: it clears the stack and builds
 * a section for each item from the current ItemTemplate and ContentTemplate. The template and
 * selected-item callbacks are empty, so templates must be set before ItemsSource for the sections
 * to pick them up, and later template changes leave the existing sections as built.
 */
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using Torretec.Interfaces;
using System;
using Torretec.Common.FormBuilder.CustomControls.Accordian;

namespace Torretec.Common.FormBuilder.CustomControls
{
    public class AccordionView : ScrollView
    {
        public static readonly BindableProperty SelectedItemProperty;
        public static readonly BindableProperty ContentTemplateProperty;
        public static readonly BindableProperty ItemsSourceProperty;
        public static readonly BindableProperty ItemTemplateProperty;

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set
            {
                // An unchanged value returns early, so no change notification is raised; the other
                // setters follow the same pattern.
                if (Equals(ContentTemplate, value))
                    return;
                SetValue(ContentTemplateProperty, value);
                OnPropertyChanged("ContentTemplate");
            }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set
            {
                if (Equals(ItemTemplate, value))
                    return;
                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged("ItemTemplate");
            }
        }

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set
            {
                if (Equals(ItemsSource, value))
                    return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged("ItemsSource");
            }
        }

        /// <summary>
        /// This property is bound two-way, but its change callback in this class is empty.
        /// </summary>
        public object SelectedItem
        {
            get { return (object)GetValue(SelectedItemProperty); }
            set
            {
                if (Equals(SelectedItem, value))
                    return;

                SetValue(SelectedItemProperty, value);
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// This is the only child of the scroll view, and it holds the sections in ItemsSource
        /// order with no gap between them.
        /// </summary>
        private StackLayout _layout;

        public AccordionView()
        {
            _layout = new StackLayout()
            {
                Spacing = 0,
                Margin = 0
            };
            Content = _layout;
        }

        private void PopulateList()
        {
            // Clearing first makes a new source replace the old sections rather than add to them,
            // and a null source leaves the view empty.
            _layout.Children.Clear();
            if (ItemsSource == null)
                return;
            try
            {
                // The foreach casts each element to IAccordianItem, so a list holding any other
                // type throws InvalidCastException partway through and keeps the sections built so
                // far.
                foreach (IAccordianItem item in ItemsSource)
                {
                    // The templates are read at build time, which is why they need to be set
                    // before ItemsSource.
                    AccordionSection section = new AccordionSection(this, item, ItemTemplate, ContentTemplate);
                    _layout.Children.Add(section);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private static void PopulateList(BindableObject bindable, object oldValue, object newValue)
        {
            // This is a reference comparison, so assigning the same list instance again does not
            // rebuild, and in-place edits to that list stay hidden until a different instance is
            // set.
            if (oldValue == newValue)
                return;
            AccordionView ab = (AccordionView)bindable;
            ab.PopulateList();
        }

        private static void DataTemplatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        private static void SelectedItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Only ItemsSource is wired to rebuild the sections, while both templates share the empty
        /// DataTemplatePropertyChanged.
        /// </summary>
        static AccordionView()
        {
            SelectedItemProperty = BindableProperty.Create(
                "SelectedItem",
                typeof(object),
                typeof(AccordionView),
                null,
                BindingMode.TwoWay,
                propertyChanged: SelectedItemPropertyChanged);

            ContentTemplateProperty = BindableProperty.Create(
                "ContentTemplate",
                typeof(DataTemplate),
                typeof(AccordionView),
                null,
                BindingMode.OneWay,
                propertyChanged: DataTemplatePropertyChanged);

            ItemsSourceProperty = BindableProperty.Create(
                "ItemsSource",
                typeof(IList),
                typeof(AccordionView),
                null,
                BindingMode.OneWay,
                propertyChanged: PopulateList);

            ItemTemplateProperty = BindableProperty.Create(
                "ItemTemplate",
                typeof(DataTemplate),
                typeof(AccordionView),
                null,
                BindingMode.OneWay,
                propertyChanged: DataTemplatePropertyChanged);
        }
    }
}
