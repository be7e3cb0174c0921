/*
 * View model for a popup that lists form controls, holding the form builder they came from, the
 * list, the chosen control and a ready-made count text for binding. Nothing here fills these
 * values, so whoever opens the popup must set them, and each setter raises PropertyChanged only
 * when the new value differs.
 */
using FreshMvvm;
using Torretec.Common.FormBuilder.Models;
using System.Collections.ObjectModel;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class MissingFieldsPopupPageModel : FreshBasePageModel
    {
        FormBuilder formBuilder;
        public FormBuilder FormBuilder
        {
            get { return formBuilder; }
            set
            {
                if (Equals(formBuilder, value)) return;
                formBuilder = value;
                RaisePropertyChanged(nameof(FormBuilder));
            }
        }
        /// <summary>
        /// Reassigning the collection notifies the view, but adding or removing items is reported
        /// by the ObservableCollection itself.
        /// </summary>
        ObservableCollection<TorretecControl> _items;
        public ObservableCollection<TorretecControl> Items
        {
            get { return _items; }
            set
            {
                if (Equals(_items, value)) return;
                _items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        TorretecControl _selectedItem;
        public TorretecControl SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }
        string _itemCountString;
        public string ItemCountString
        {
            get { return _itemCountString; }
            set
            {
                // Ordinal comparison, so a change in case alone still counts as a change; null to
                // null returns early.
                if (string.Equals(_itemCountString, value)) return;
                _itemCountString = value;
                RaisePropertyChanged(nameof(ItemCountString));
            }
        }
    }
}
