/*
 * Drives a tutorial carousel. CarouselPosition holds the index of the current slide, and
 * NextCommand moves it forward one slide at a time. DoneCommand uses the shell passed to the
 * constructor to go to "Home Page", and OpenOBRETORNumber opens the phone dialer. Each command is
 * built the first time it is read and then cached, and each one always reports that it can
 * execute.
 */
using FreshMvvm;
using Xamarin.Forms;
using System.Windows.Input;
using Torretec.Interfaces;

namespace OBRETOR.Core.PageModels
{
    public class TutorialPageModel : FreshBasePageModel
    {
        IShellMasterDetailContainer _shell;
        /// <summary>
        /// The shell is kept only for DoneCommand, so it must be set before Done is used.
        /// </summary>
        public TutorialPageModel(IShellMasterDetailContainer shell)
        {
            _shell = shell;
        }

        public override void Init(object initData)
        {
           
        }

        int _carouselPosition = 0;
        public int CarouselPosition
        {
            get
            {
                return _carouselPosition;
            }
            set
            {
                // The early return stops change notifications from firing when the value has not
                // changed.
                if (_carouselPosition == value) return;

                _carouselPosition = value;

                // NextCommand is announced along with the position so that bindings re-read the
                // command after every move.
                RaisePropertyChanged("NextCommand");
                RaisePropertyChanged("CarouselPosition");
            }
        }

        ICommand _nextCommand;
        public ICommand NextCommand

        {
            get
            {
                if (_nextCommand == null)
                {
                    _nextCommand = new Command(
                              () =>
                              {
                                    // The increment goes through the setter, so moving from 0 to 1
                                    // fires both notifications.
                                    CarouselPosition++;
                              },
                              () =>
                              {
                                  return true;
                              });
                }

                return _nextCommand;
            }
        }

        ICommand _doneCommand;
        public ICommand DoneCommand
        {
            get
            {
                if (_doneCommand == null)
                    _doneCommand = new Command(
                          () =>
                          {
                              _shell.ExternalNavigateTo("Home Page");
                          },
                          () =>
                          {
                              return true;
                          });

                return _doneCommand;
            }
        }

        ICommand _openOBRETORNumber;
        public ICommand OpenOBRETORNumber
        {
            get
            {
                if (_openOBRETORNumber == null)
                    _openOBRETORNumber = new Command(
                          () =>
                          {
                              // Uses Xamarin.Essentials to open the device dialer with this fixed
                              // number already filled in.
                              Xamarin.Essentials.PhoneDialer.Open("0215550100");
                          },
                          () =>
                          {
                              return true;
                          });

                return _openOBRETORNumber;
            }
        }
    }
}
