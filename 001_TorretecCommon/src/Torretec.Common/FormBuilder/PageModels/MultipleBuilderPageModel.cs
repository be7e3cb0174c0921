/*
 * Bindable base for pages that show a list of items with an empty-state message and an add button.
 * Setting ItemName derives the page title and all three display texts in one step. Choosing a
 * non-null item calls the ShowActions hook. Subclasses override LoadItems to fill Items and
 * ShowActions to react to a choice; the base versions do no work.
 */
using FreshMvvm;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.MessagingCenterMessages;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class MultipleBuilderPageModel : FreshBasePageModel
    {

        ObservableCollection<ListItemDisplay> _items;
        public ObservableCollection<ListItemDisplay> Items
        {
            get { return _items; }
            set
            {
                if (Equals(_items, value)) return;
                _items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        ListItemDisplay _selectedItem;
        public ListItemDisplay SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // The change notice is raised only on a real change, but the ShowActions call
                // below sits outside this check.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    RaisePropertyChanged(nameof(SelectedItem));
                }

                // Runs even when the same item is assigned again, so re-selecting an item reruns
                // ShowActions; assigning null clears the choice without calling it.
                if (_selectedItem != null)
                    ShowActions(value);
            }
        }

        bool _noItems;
        public bool NoItems
        {
            get { return _noItems; }
            set
            {
                if (Equals(_noItems, value)) return;
                _noItems = value;
                RaisePropertyChanged(nameof(NoItems));
            }
        }

        string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                // Setting the same name, or null twice, returns before any derived text is
                // touched.
                if (string.Equals(_itemName, value)) return;
                _itemName = value;
                // The derived texts are set before ItemName's own notice is raised. For example,
                // "Contacts" gives "No Contacts have been added", "Click on add new Contacts to
                // add an item" and "Add new Contacts"; null gives "No  have been added".
                PageTitle = value;
                NoItemsText = "No " + value + " have been added";
                NoItemsTextDetail = "Click on add new " + value + " to add an item";
                AddItemText = "Add new " + value;
                RaisePropertyChanged(nameof(ItemName));
            }
        }

        string _PageTitle;
        public string PageTitle
        {
            get { return _PageTitle; }
            set
            {
                if (string.Equals(_PageTitle, value)) return;
                _PageTitle = value;
                RaisePropertyChanged(nameof(PageTitle));
            }
        }

        string _NoItemsText;
        public string NoItemsText
        {
            get { return _NoItemsText; }
            set
            {
                if (string.Equals(_NoItemsText, value)) return;
                _NoItemsText = value;
                RaisePropertyChanged(nameof(NoItemsText));
            }
        }

        string _NoItemsTextDetail;
        public string NoItemsTextDetail
        {
            get { return _NoItemsTextDetail; }
            set
            {
                if (string.Equals(_NoItemsTextDetail, value)) return;
                _NoItemsTextDetail = value;
                RaisePropertyChanged(nameof(NoItemsTextDetail));
            }
        }

        string _AddItemText;
        public string AddItemText
        {
            get { return _AddItemText; }
            set
            {
                if (string.Equals(_AddItemText, value)) return;
                _AddItemText = value;
                RaisePropertyChanged(nameof(AddItemText));
            }
        }

        /// <summary>
        /// Overridable hook whose base version returns true at once without touching Items or
        /// NoItems.
        /// </summary>
        public virtual async Task<bool> LoadItems()
        {
            return true;
        }

        /// <summary>
        /// Overridable hook for a chosen item; because it is async void, a caller cannot await it
        /// or catch its exceptions.
        /// </summary>
        public virtual async void ShowActions(ListItemDisplay item)
        {
        }
    }
}
