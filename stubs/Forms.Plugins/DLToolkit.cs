// Stand-in for DLToolkit.Forms.Controls.FlowListView: a ListView that lays its items out in columns.
using System.Collections;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty =
            BindableProperty.Create(nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), null);

        public IList FlowItemsSource
        {
            get => (IList)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        /// <summary>
        /// Plain properties here; items are never arranged into columns.
        /// </summary>
        public int FlowColumnCount { get; set; } = 1;
        public DataTemplate FlowColumnTemplate { get; set; }
    }
}
