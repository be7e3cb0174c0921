/*
 * Runs a sign-in screen with three panes, chosen by SelectedIndex: login, registration and a
 * forced password change. Registration validates the form, posts it to the web API with a
 * client-credential token, and then runs the same login path. Login gets a password-grant token,
 * stores credentials when none are stored yet, and asks the API whether the account needs a new
 * password. If it does, the token and old password are kept in fields and the change-password pane
 * takes over; its command logs in again afterwards. Otherwise the model requests the contacts
 * permission, runs the initial sync while passing sync progress into bound properties, prepares
 * per-user settings and the message broker, and swaps the root navigation.
 */
using Acr.UserDialogs;
using FreshMvvm;
using IdentityModel.Client;
using Torretec.Common;
using Torretec.Common.PushNotifications;
using Torretec.Common.Sync;
using Torretec.Common.Validations;
using Torretec.Interfaces;
using ELSANIA.Mobile.Shared.Models.Mobile;
using MobileRepo.Enums;
using MobileRepo.Models;
using Plugin.Connectivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using OBRETOR.Bootstrap;
using OBRETOR.Bootstrap.Constants;
using OBRETOR.Models.Helpers;
using Xamarin.Forms;

namespace OBRETOR.PageModels
{
    /// <summary>
    /// Page model bound to the sign-in page; FreshMvvm resolves the constructor's services when it
    /// creates the model.
    /// </summary>
    public class SignInPageModel : FreshBasePageModel
    {
        private IRepoService<SQLite.SQLiteAsyncConnection> _repoProvider;
        private IShellMasterDetailContainer _shell;
        private IWebApiComms _api;
        private ISyncDataProvider<SyncAction> _sync;
        private ICredentialService _cred;

        /// <summary>
        /// Access token and trimmed old password kept from a login that the server flagged for a
        /// password change. ChangePasswordCommand sends these because the stored credentials are
        /// deleted at that point.
        /// </summary>
        string tempAccessToken;
        string tempOldPassword;
        public SignInPageModel(IRepoService<SQLite.SQLiteAsyncConnection> repoProvider, IWebApiComms api, ISyncDataProvider<SyncAction> sync, ICredentialService cred, IShellMasterDetailContainer shell)
        {
            _shell = shell;
            _repoProvider = repoProvider;
            _api = api;
            _sync = sync;
            _cred = cred;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
        }

        /// <summary>
        /// Holds one validatable value per form field across all three panes. Each method runs only
        /// the rules for its pane, so fields outside that pane keep whatever state they had before.
        /// </summary>
        public class RegisterValidate
        {
            public ValidatableObject<string> Username { get; set; } = new ValidatableObject<string>();
            public ValidatableObject<string> Password { get; set; } = new ValidatableObject<string>();
            public ValidatableObject<string> ConfirmPassword { get; set; } = new ValidatableObject<string>();
            public ValidatableObject<string> WhatsappNumber { get; set; } = new ValidatableObject<string>();
            public ValidatableObject<string> FirstName { get; set; } = new ValidatableObject<string>();
            public ValidatableObject<string> LastName { get; set; } = new ValidatableObject<string>();
            public RegisterValidate()
            {
                Username.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "A username is required." });
                Username.Validations.Add(new IsValidEmailRule<string> { ValidationMessage = "Username must be a valid mail" });
                Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "A password is required." });
                ConfirmPassword.Validations.Add(new IsPasswordValid<string>() { ValidationMessage = "Minimum length of 8 with at least one uppercase and one number" });

                WhatsappNumber.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Whatsapp number is required." });
                FirstName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Firstname is required." });
                LastName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Lastname is required." });
            }

            /// <summary>
            /// Login check: only the username rules (non-empty, email format) and the password rule
            /// (non-empty) run here.
            /// </summary>
            public bool Validate()
            {
                Username.Validate();
                Password.Validate();
                return Username.IsValid && Password.IsValid;
            }

            /// <summary>
            /// The confirm rule checks strength only; equality is checked separately. On a mismatch
            /// the message is added to a new list copied from the rule errors, so a strength error
            /// and a mismatch can show together.
            /// </summary>
            public bool ValidateUpdatePassword()
            {
                Password.Validate();                
                ConfirmPassword.Validate();
                if (ConfirmPassword.Value != Password.Value)
                {
                    ConfirmPassword.IsValid = false;
                    ConfirmPassword.Errors = new List<string>(ConfirmPassword.Errors) { "Passwords do not match" };
                }

                return Password.IsValid && ConfirmPassword.IsValid;
            }

            /// <summary>
            /// When the password fields are hidden, the confirm field is reset to valid with no
            /// errors. When they are shown, a bad confirm value returns false at once, before the
            /// name and WhatsApp fields are checked.
            /// </summary>
            public bool ValidateRegister(bool isPasswordVisible)
            {
                Validate();
                if (isPasswordVisible)
                {
                    ConfirmPassword.Validate();
                    if(ConfirmPassword.Value != Password.Value)
                    {
                        ConfirmPassword.IsValid = false;
                        ConfirmPassword.Errors = new List<string>(ConfirmPassword.Errors) { "Passwords do not match" };
                    }

                    if (!ConfirmPassword.IsValid)
                        return false;
                } else
                {
                    ConfirmPassword.Errors.Clear();
                    ConfirmPassword.IsValid = true;
                }
                FirstName.Validate();
                LastName.Validate();
                WhatsappNumber.Validate();

                // The result of Validate() above is not used directly; Username.IsValid and
                // Password.IsValid are read again here.
                return Username.IsValid && Password.IsValid && FirstName.IsValid && LastName.IsValid && WhatsappNumber.IsValid;
            }
        }

        /// <summary>
        /// Pane index: 0 is login, 1 is registration, and 2 is the new-password pane that Login
        /// selects when the server requires a change.
        /// </summary>
        int selectedIndex;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if (selectedIndex == value)
                    return;

                selectedIndex = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each command is created on first read and reused after that.
        /// </summary>
        ICommand signInCommand;

        public ICommand SignInCommand =>
            signInCommand ?? (signInCommand = new Xamarin.Forms.Command(async () => await Login()));

        ICommand showRegisterCommand;

        public ICommand ShowRegisterCommand =>
            showRegisterCommand ?? (showRegisterCommand = new Xamarin.Forms.Command(() =>
            {
                SelectedIndex = 1;
            }));

        ICommand showLoginCommand;

        public ICommand ShowLoginCommand =>
            showLoginCommand ?? (showLoginCommand = new Xamarin.Forms.Command(() =>
            {
                SelectedIndex = 0;
            }));

        ICommand registerCommand;

        /// <summary>
        /// GettingThingsReady is cleared after Register on every path, including its early returns,
        /// so the busy state always ends.
        /// </summary>
        public ICommand RegisterCommand =>
            registerCommand ?? (registerCommand = new Xamarin.Forms.Command(async () => {
                var success = await Register();
                GettingThingsReady = false;
            }, () =>
            {
                return true;
            }));


        
        /// <summary>
        /// Highest sync percentage shown so far; the progress handler only ever moves it upward.
        /// </summary>
        int _UploadPerc;

        public int UploadPerc
        {
            get { return _UploadPerc; }
            set
            {
                if (_UploadPerc == value)
                    return;

                _UploadPerc = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Stays false for the first 3 seconds of the login sync. Progress messages that arrive
        /// during that time are dropped, and UploadProgress reads "Calculating..." meanwhile.
        /// </summary>
        bool _UploadDelayComplete = false; 

        public bool UploadDelayComplete
        {
            get { return _UploadDelayComplete; }
            set
            {
                if (_UploadDelayComplete == value)
                    return;

                _UploadDelayComplete = value;
                RaisePropertyChanged();
            }
        }

        string _uploadProgress;

        public string UploadProgress
        {
            get
            {
                return _uploadProgress;
            }
            set
            {
                if (string.Equals(_uploadProgress, value, StringComparison.Ordinal))
                    return;

                _uploadProgress = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Busy flag for the page; ProgressText holds the label for the current step.
        /// </summary>
        bool gettingThingsReady;

        public bool GettingThingsReady
        {
            get
            {
                return gettingThingsReady;
            }
            set
            {
                if (gettingThingsReady == value)
                    return;

                gettingThingsReady = value;
                RaisePropertyChanged();
            }
        }

        string progressText;

        public string ProgressText
        {
            get
            {
                return progressText;
            }
            set
            {
                if (string.Equals(progressText, value, StringComparison.Ordinal))
                    return;

                progressText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Single form state shared by all panes. Login, Register and ChangePasswordCommand read
        /// the same Username and Password values from it.
        /// </summary>
        RegisterValidate _signInValidateDTO = new RegisterValidate()
        { };

        public RegisterValidate RegisterValidateDTO
        {
            get => _signInValidateDTO;
            set
            {
                if (_signInValidateDTO == value)
                    return;

                _signInValidateDTO = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Passed to ValidateRegister; when this is false the confirm field is not checked.
        /// </summary>
        bool _isPasswordVisible = true;
        public bool IsPasswordVisible
        {
            get => _isPasswordVisible;
            set
            {
                if (_isPasswordVisible == value)
                    return;

                _isPasswordVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Checks connectivity, fetches a client-credential token for "portal_api", validates the
        /// form and posts it to api/user/createMobile. On success it logs in with the same username
        /// and password, with fromRegistration set. Each failure shows an alert or toast and
        /// returns false.
        /// </summary>
        private async Task<bool> Register()
        {
            if (CrossConnectivity.Current.IsConnected == false)
            {
                UserDialogs.Instance.Alert("No internet connection found to register", null, null);
                return false;
            }

            var _tokenResponse = await TokenClientService.RequestClientCredentialTokenAsync("portal_api");

            if (!RegisterValidateDTO.ValidateRegister(IsPasswordVisible))
            {
                UserDialogs.Instance.Toast("Validation Errors");
                return false;
            }
            GettingThingsReady = true;
            ProgressText = "Registering...";
            var registerResult = await _api.PostAsync<Guid>("api/user/createMobile", new RegisterDTO()
            {
                Email = RegisterValidateDTO.Username.Value.Trim(),
                Password = RegisterValidateDTO.Password.Value,
                ConfirmPassword = RegisterValidateDTO.ConfirmPassword.Value,
                Firstname = RegisterValidateDTO.FirstName.Value,
                Lastname = RegisterValidateDTO.LastName.Value,
                WhatsappNumber = RegisterValidateDTO.WhatsappNumber.Value
            }, _tokenResponse.AccessToken);
            if (!registerResult.Success)
            {
                UserDialogs.Instance.Alert($"An error occured: {registerResult.Error}", null, null);
                return false;
            }
            // Login validates the username and password again and trims them before requesting a
            // token.
            await this.Login(true);
            GettingThingsReady = false;
            return false;
        }

        /// <summary>
        /// Returns false with no message when offline or when the form fails validation, and also
        /// when the change-password pane takes over. Otherwise it returns true once the attempt
        /// ends; the full setup runs only when LoginAsync reports success.
        /// </summary>
        private async Task<bool> Login(bool fromRegistration = false)
        {
            if (CrossConnectivity.Current.IsConnected == false)
            {
                return false;
            }

            if (!RegisterValidateDTO.Validate())
            {
                UserDialogs.Instance.Toast("Validation Errors");
                return false;
            }


            GettingThingsReady = true;
            ProgressText = "Logging in...";
            // Switches back to the login pane, because this path is also entered from the
            // registration and password-change panes.
            SelectedIndex = 0;
            var loginResult = await LoginAsync(RegisterValidateDTO.Username.Value.Trim(), RegisterValidateDTO.Password.Value.Trim());
            if (loginResult.LoginSuccess)
            {
                // If this call itself fails, Success is false and the login carries on as if no
                // change were needed.
                var shouldChangePassword = await _api.GetAsync<bool>("api/user/passwordChangeRequired", string.Empty, false, false);
                if (shouldChangePassword.Success)
                {
                    if (shouldChangePassword.Data)
                    {
                        this.GettingThingsReady = false;
                        // The token is copied before DeleteCredentials so that
                        // ChangePasswordCommand can still authenticate. Deleting the credentials
                        // also lets the next LoginAsync save the new password, because it only
                        // saves when none exist.
                        this.tempAccessToken = _cred.AccessToken;
                        this.tempOldPassword = RegisterValidateDTO.Password.Value.Trim();
                        RegisterValidateDTO.Password.Value = "";
                        await _cred.DeleteCredentials();
                          
                        SelectedIndex = 2;
                        UserDialogs.Instance.Toast("Please specify new password");
                        return false;
                    }
                } 


                await CheckAllPermissions();

                ProgressText = "Fetching config...";
                 
                _sync.ClearProgress();
                // Unsubscribing first keeps repeated logins, for example after a password change,
                // from stacking a second progress handler on the same message.
                MessagingCenter.Unsubscribe<string, Torretec.Common.Models.SyncActionProgress>(Torretec.Common.MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger");
                MessagingCenter.Subscribe<string, Torretec.Common.Models.SyncActionProgress>(
                    Torretec.Common.MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage,
                    "Trigger",
                    (o, progress) =>
                    {
                        if (progress.TotalCount > 0
                               && progress.CurrentCount <= progress.TotalCount)
                        {
                            // TotalCount > 0 above prevents a zero divisor. The +1 keeps the
                            // figure under 100: 5 of 9 gives 5/10 = 50%, and 9 of 9 gives 90%.
                            var perc = ((double)progress.CurrentCount / ((double)progress.TotalCount + 1)) * 100;
                            // The shown value only rises, and only after the 3-second delay; the
                            // update is posted to the main thread for the bound properties.
                            if (UploadDelayComplete && perc > UploadPerc)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    UploadPerc = (int)Math.Round(perc, 0);
                                    UploadProgress = $"{UploadPerc}% complete";
                                });
                            }
                        }
                    });

                UploadProgress = "Calculating...";
                // This is not awaited, so the 3-second timer runs alongside the sync below.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(3000);
                    UploadDelayComplete = true;
                });


                // The initial sync runs before the data sync. SkipBackground is set to false and
                // progress is cleared only after both finish.
                await new Bootstrap.InitialSync().Run();
                await _sync.SyncData();
                _sync.SkipBackground = false;
                _sync.ClearProgress();
                await this.SuccessfullLoginAsync(fromRegistration, loginResult);
            }

            GettingThingsReady = false;
            return true;
        }

        /// <summary>
        /// Only the contacts permission is checked. A request is made when it is not granted, and
        /// its result is not inspected, so login continues whatever the user answers.
        /// </summary>
        private async Task CheckAllPermissions()
        {
            Dictionary<Permission, PermissionStatus> permissionStatus = new Dictionary<Permission, PermissionStatus>();
            permissionStatus.Add(Permission.Contacts, await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Contacts));
            if (permissionStatus.Count(o => o.Value != PermissionStatus.Granted) > 0)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Contacts });
            }
        }

        /// <summary>
        /// Creates a settings row for _cred.UserId if none exists, with AutoDownloadPictures on and
        /// PageCount 20. It then starts the message broker and sets up the shell before leaving the
        /// sign-in page.
        /// </summary>
        private async Task SuccessfullLoginAsync(bool fromRegistration, LoginResult loginResult)
        {
            UserDialogs.Instance.HideLoading();
            GettingThingsReady = true;

            var settings = await this._repoProvider.Database.Table<Settings>().Where(o => o.UserId == _cred.UserId).FirstOrDefaultAsync();
            if (settings == null)
            {
                settings = new Settings()
                {
                    Id = Guid.NewGuid(),
                    AutoDownloadPictures = true,
                    PageCount = 20,
                    UserId = _cred.UserId
                };
                await _repoProvider.InsertOrUpdate(settings);
            }

            // The device id is passed without hyphens, so "ab-cd" becomes "abcd".
            MessageBrokerImplementation.Start(_cred.UserId.ToString(), _cred.DeviceId.Replace("-", ""), Config.AppName, Config.ProjectId, true, Config.FirebaseServerKey, true); 

            GettingThingsReady = false;
            // The consultation flag is set before InitShell. ExternalNavigateTo runs last, after
            // the main container has become the root.
            _shell.ConsultationNavigationActive = true;
            _shell.InitShell();
            CoreMethods.SwitchOutRootNavigation(NavContainers.MainNavContainer);
            _shell.ExternalNavigateTo("Tutorial");
        }

        /// <summary>
        /// Requests a resource-owner password token; a null or error response hides loading and
        /// shows an alert. Credentials are saved only when none are stored yet, so an existing
        /// stored set is left as it is. Every success returns LoginResult(true, true).
        /// </summary>
        public async Task<LoginResult> LoginAsync(string Username, string Password)
        {
            if (CrossConnectivity.Current.IsConnected == false)
            {
                UserDialogs.Instance.Alert(new AlertConfig() { Title = "No connectivity", Message = "Could not connect to the server. There might be something wrong with your internet connection" });
                return new LoginResult(false, false);
            }

            TokenResponse _tokenResponse = await TokenClientService.RequestResourceOwnerPasswordTokenAsync(Username, Password);
            if (_tokenResponse == null || _tokenResponse.IsError)
            {

                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert("Could not log you in, check your username and password");
                return new LoginResult(false, false);
            }

            // Resolved from the FreshIOC container at call time instead of using the injected
            // _cred.
            ICredentialService CredentialsService = FreshIOC.Container.Resolve<ICredentialService>();

            bool doCredentialsExist = await CredentialsService.DoCredentialsExist();

            if (!doCredentialsExist)
            {
                await CredentialsService.SaveCredentials(Username, Password, _tokenResponse.AccessToken, _tokenResponse.RefreshToken); 
            }
            LoginResult result = new LoginResult(true, true);
            return result;
        }

        /// <summary>
        /// A new Command instance is built on every read. It validates the new and confirm
        /// passwords and posts them, along with the held old password and token. On failure it
        /// shows the server error; on success it calls Login, which signs in with the new password
        /// now in the form.
        /// </summary>
        public ICommand ChangePasswordCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    var valid = RegisterValidateDTO.ValidateUpdatePassword();
                    if (!valid)
                        return;

                    this.GettingThingsReady = true;

                    this.ProgressText = "Updating Password...";

                    var changePasswordModel = new ChangePasswordModel()
                    {
                        OldPassword = this.tempOldPassword,
                        NewPassword = RegisterValidateDTO.Password.Value,
                        ConfirmPassword = RegisterValidateDTO.ConfirmPassword.Value
                    };

                    var changePasswordRequest = await this._api.PostAsync<object>("api/user/changePassword", changePasswordModel, this.tempAccessToken);
                    UserDialogs.Instance.HideLoading();
                    if (!changePasswordRequest.Success)
                    {
                        GettingThingsReady = false;
                        UserDialogs.Instance.Toast(changePasswordRequest.Error);
                    }
                    else
                    {
                        await this.Login();
                    }
                });
            }
        }

        /// <summary>
        /// Prompts for an email and posts it to the reset endpoint, then reports success or
        /// failure. Any exception only hides the loading indicator.
        /// </summary>
        public Command ForgotPasswordCommand
        {
            get => new Command(async () => {

                var resu = await UserDialogs.Instance.PromptAsync("Temporary password will be sent", "Reset Password", "Reset", "Cancel", "Email", InputType.Email);

                if (resu.Ok)
                {
                    UserDialogs.Instance.ShowLoading();
                    try
                    {
                        var test = await _api.PostAsync<object>("api/user/forgotPasswordPost", new { Email = resu.Value }, " ");
                        UserDialogs.Instance.HideLoading();
                        if (test.Success)
                        {
                            UserDialogs.Instance.Alert("Your password has been reset and a temporary password has been sent to you.", null, null);
                        } else
                        {
                            UserDialogs.Instance.Toast("Password reset failed.");
                        }
                        
                    } catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                    }
                }
            });
        }

        public class LoginResult
        {
            /// <summary>
            /// FirstTimeLogin defaults to false; LoginAsync passes true on every success and false
            /// on every failure.
            /// </summary>
            public LoginResult(bool loginSuccess, bool firstTimeLogin = false)
            {
                LoginSuccess = loginSuccess;
                FirstTimeLogin = firstTimeLogin;
            }

            public bool LoginSuccess { get; set; }
            public bool FirstTimeLogin { get; set; }
        }

        /// <summary>
        /// Request body posted to api/user/changePassword by ChangePasswordCommand.
        /// </summary>
        public class ChangePasswordModel
        {
            public string OldPassword { get; set; }
            public string NewPassword { get; set; }
            public string ConfirmPassword { get; set; }
        }
    }
}
