/*
 * Turns each selection of a Person into a phone call request: setting SelectedContact to a new
 * non-null person opens a tel: URI built from that person's WhatsappNumber, and the selection is
 * then reset to null.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using FreshMvvm;
using ELSANIA.Mobile.Shared.MobileClients;
using ELSANIA.Mobile.Shared.Models;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common;
using Torretec.Interfaces;
using SQLite;
using OBRETOR.PageModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OBRETOR.PageModels
{
    public class ContactDetailsPageModel : FreshBasePageModel
    {
        private Person _SelectedContact;
        

        public override void Init(object initData)
        {
            base.Init(initData);
        }

        public Person SelectedContact
        {
            get { return _SelectedContact; }
            set
            {
                if (Equals(_SelectedContact, value))
                    return;

                if (value != null)
                    Device.OpenUri(new Uri(string.Format("tel:{0}", value.WhatsappNumber)));
                 
                

                // Resetting the field and raising the change lets the view drop its highlight, so
                // tapping the same person again counts as a new selection.
                _SelectedContact = null;
                RaisePropertyChanged(nameof(SelectedContact));
            }
        }


    }
}
