using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.CustomControls.Accordian
{
    public interface IAccordianItem
    {
    }

    // One item of an AccordionView: its header from the item template, and its content from the content template,
    // shown or hidden by tapping the header.
    public class AccordionSection : StackLayout
    {
        public AccordionSection(AccordionView accordion, IAccordianItem item, DataTemplate itemTemplate, DataTemplate contentTemplate)
        {
            Spacing = 0;
            BindingContext = item;
            var header = (View)itemTemplate.CreateContent();
            var content = (View)contentTemplate.CreateContent();
            content.IsVisible = false;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                content.IsVisible = !content.IsVisible;
                accordion.SelectedItem = item;
            };
            header.GestureRecognizers.Add(tap);
            Children.Add(header);
            Children.Add(content);
        }
    }
}
