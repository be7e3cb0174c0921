/*
 * Backs a popup that shows a header and a list of items to pick from. Init copies the items and
 * header from a CustomActionDialogPopupConfig passed as init data, and any other init data leaves
 * both unset. Picking a non-null item or running CancelCommand sends the same "ItemSelected"
 * message with true through MessagingCenter. Only a real selection also raises
 * SelectedItemChanged, after the message has been sent.
 */
using System;
using System.Windows.Input;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using FreshMvvm;
using System.Collections.ObjectModel;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class CustomActionDialogPopupPageModel : FreshBasePageModel
    {
        private ObservableCollection<ListItemDisplay> _items;
        private ListItemDisplay _selectedItem;

        /// <summary>
        /// Cancel sends the same message as a selection but raises no SelectedItemChanged, so
        /// message listeners cannot tell cancel from a pick.
        /// </summary>
        public ICommand CancelCommand { get; } = new Command(() =>
        {
            MessagingCenter.Instance.Send("CustomActionDialogPopupModel", "ItemSelected", true);
        });

        private string _header;

        public CustomActionDialogPopupPageModel()
        {

        }

        public override void Init(object initData)
        {
            base.Init(initData);

            var pageModel = initData as CustomActionDialogPopupConfig;
            if (pageModel != null)
            {
                // The config's items are copied into a new collection, so adding or removing here
                // leaves the config's list unchanged.
                Items = new ObservableCollection<ListItemDisplay>(pageModel.Items);
                Header = pageModel.Header;
            }
        }

        public ObservableCollection<ListItemDisplay> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value)) return;

                _items = value;
                RaisePropertyChanged();
            }
        }


        public ListItemDisplay SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value)) return;

                _selectedItem = value;
                RaisePropertyChanged();

                // Setting the selection back to null still notifies bindings but sends no message
                // and raises no event.
                if (_selectedItem != null)
                {
                    MessagingCenter.Instance.Send("CustomActionDialogPopupModel", "ItemSelected", true);
                    SelectedItemChanged?.Invoke(this, null);
                }
            }
        }
        public event EventHandler SelectedItemChanged;

        public string Header
        {
            get => _header;
            set
            {
                if (string.Equals(_header, value, StringComparison.Ordinal)) return;

                _header = value;
                RaisePropertyChanged();
            }
        }
    }
}
