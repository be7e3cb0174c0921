/*
 * Defines RegisterDTO, a registration model that builds on Person with Email, Password and
 * ConfirmPassword. It declares PropertyChanged to satisfy INotifyPropertyChanged, and nothing in
 * this class raises that event.
 */
using System.ComponentModel;
using Torretec.Interfaces.Entities.Auth;
using Torretec.Interfaces.Entities.System;
using Torretec.Interfaces;
using MobileRepo;
using ELSANIA.Mobile.Shared.Models.Mobile;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
     public class RegisterDTO : Person, INotifyPropertyChanged
    {
        
        public string Email
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public string ConfirmPassword { get; set; }
       
              
        public RegisterDTO()
        {
           

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
