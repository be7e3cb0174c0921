/*
 * Sign-in page model exposing a logo, username, password and sign-in command for binding. Each
 * setter skips unchanged values and otherwise stores the value and calls FreshMvvm's
 * RaisePropertyChanged with no argument.
 */
using System.Windows.Input;
using FreshMvvm;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class SignInPageModel : FreshBasePageModel
    {
        private string _logo;
        private string username;
        private string password;
        private ICommand _signInCommand;

        public SignInPageModel()
        {

        }

        public string Logo
        {
            get { return _logo; }
            set
            {
                // The comparison is ordinal, so a change in letter case counts as a new value.
                if (string.Equals(_logo, value, System.StringComparison.Ordinal))
                    return;

                _logo = value;
                RaisePropertyChanged();
            }
        }
        public string Username
        {
            get { return username; }
            set
            {
                if (string.Equals(username, value, System.StringComparison.Ordinal))
                    return;

                username = value;
                RaisePropertyChanged();
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (string.Equals(password, value, System.StringComparison.Ordinal))
                    return;

                password = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The command is not created here, so it stays null until assigned from outside;
        /// object.Equals compares references unless the command type overrides Equals.
        /// </summary>
        public ICommand SignInCommand
        {
            get { return _signInCommand; }
            set
            {
                if (object.Equals(_signInCommand, value))
                    return;

                _signInCommand = value;
                RaisePropertyChanged();
            }
        }
    }
}
