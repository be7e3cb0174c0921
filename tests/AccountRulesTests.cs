/*
 * Checks the failure paths of the sign-in page's account flows: invalid or taken registration
 * details, a cancelled or unknown forgot-password request, mismatched new passwords and sign-in or
 * register while offline. Each test builds its own AppHarness in a using block and drives the UI
 * through Screen. It reaches the form the carousel shows with AccountTests.Partial and types by
 * placeholder with Fill, both imported by using static. Assertions check what the screen shows
 * (toasts, visible labels, alerts answered through AppHarness.Answer) and that the store and the
 * saved credentials stay unchanged.
 */
using System.Linq;
using FreshMvvm;
using OBRETOR.Pages;
using OBRETOR.PageModels;
using Plugin.Connectivity;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;
using static OBRETOR.Tests.AccountTests;

namespace OBRETOR.Tests
{
    public class AccountRulesTests
    {
        /// <summary>
        /// True when a Label under the given partial has exactly this text and is visible. A
        /// matching label that exists but is hidden does not count, so a validation message counts
        /// only once it is shown. FindAll searches depth-first from the partial, not the whole
        /// page.
        /// </summary>
        static bool Shown(View partial, string message)
        {
            return Screen.FindAll<Label>(partial, l => l.Text == message && l.IsVisible).Any();
        }

        [Fact]
        public void RegisterRejectsInvalidInputThenATakenEmail()
        {
            using (var app = new AppHarness())
            {
                // This first Register tap only moves the carousel to the register form. That form
                // is read once into register, and every later step reuses it.
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Register"));
                var register = Partial(app);
                // Three faults at once: an email without mail form, a weak password and a
                // confirmation that differs. The validation toast and both field messages must
                // appear.
                Fill(register, "Email", "not-a-mail", "Password", "weak", "Confirm Password", "other");
                Screen.Tap(Screen.Find<Button>(register, b => b.Text == "Register"));
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Validation Errors"));
                Assert.True(Shown(register, "Username must be a valid mail"));
                Assert.True(Shown(register, "Minimum length of 8 with at least one uppercase and one number"));
                // Only Email changes here, so its message must switch from the format rule to the
                // required rule. Password is still "weak".
                Fill(register, "Email", "");
                Screen.Tap(Screen.Find<Button>(register, b => b.Text == "Register"));
                AppHarness.WaitUntil(() => Shown(register, "A username is required."));
                // Password is still "weak" from the first Fill, so pairing it with Other1234 as
                // confirmation must bring up the mismatch message.
                Fill(register, "Confirm Password", "Other1234");
                Screen.Tap(Screen.Find<Button>(register, b => b.Text == "Register"));
                AppHarness.WaitUntil(() => Shown(register, "Passwords do not match"));

                // A fully valid form whose email belongs to the harness's existing user, so
                // registration must fail on the taken name.
                Fill(register, "Email", AppHarness.UserName, "First Name", "Dee", "Last Name", "Ler", "Whatsapp Number", "0821234567",
                    "Password", "Another123", "Confirm Password", "Another123");
                Screen.Tap(Screen.Find<Button>(register, b => b.Text == "Register"));
                // The error alert is answered with Ok. After that, the existing user's password
                // must still be the harness one, the carousel must still be at index 1 and no
                // credentials may be saved.
                Assert.StartsWith("An error occured", AppHarness.Answer("Ok").Message);
                Assert.Equal(AppHarness.Password, app.Store.FindUser(AppHarness.UserName).Password);
                Assert.Equal(1, ((SignInPageModel)app.Page.BindingContext).SelectedIndex);
                Assert.False(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);
            }
        }

        [Fact]
        public void ForgotPasswordCancelledOrForAnUnknownAddressSendsNothing()
        {
            using (var app = new AppHarness())
            {
                // The Forgot button is found once and tapped twice. The first prompt is cancelled,
                // and the second is submitted with an address that has no account, which must end
                // in the failure toast.
                var forgot = Screen.Find<Button>(Partial(app), b => b.Text == "Forgot");
                Screen.Tap(forgot);
                AppHarness.Answer("Cancel");
                Screen.Tap(forgot);
                AppHarness.Answer("Reset", "nobody@example.com");
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Password reset failed."));
                // Neither attempt may queue a mail, and the harness user's PasswordChangeRequired
                // flag must stay false.
                Assert.Empty(app.Store.Outbox);
                Assert.False(app.Store.FindUser(AppHarness.UserName).PasswordChangeRequired);
            }
        }

        [Fact]
        public void ChangePasswordRefusesPasswordsThatDoNotMatch()
        {
            using (var app = new AppHarness())
            {
                // With the flag set before sign-in, the carousel must move to index 2, the
                // change-password form. The test waits for that index before reading the partial.
                app.User.PasswordChangeRequired = true;
                SignInTests.SignIn(app);
                AppHarness.WaitUntil(() => ((SignInPageModel)app.Page.BindingContext).SelectedIndex == 2);
                var change = Partial(app);
                Fill(change, "New Password", "Changed123", "Confirm New Password", "Changed124");
                Screen.Tap(Screen.Find<Button>(change, b => b.Text == "Update password"));
                // Exactly one Label in the form may be visible, and it must be the mismatch
                // message. The stored password and the page must stay unchanged.
                Assert.Single(Screen.FindAll<Label>(change, l => l.IsVisible));
                Assert.True(Shown(change, "Passwords do not match"));
                Assert.Equal(AppHarness.Password, app.Store.FindUser(AppHarness.UserName).Password);
                Assert.IsType<SignInPage>(app.Page);
            }
        }

        [Fact]
        public void OfflineSignInAndRegisterStayOnTheSignInPage()
        {
            using (var app = new AppHarness())
            {
                // Connectivity is switched off through a static call. The finally block switches
                // it back even when an assertion throws, before the harness is disposed.
                CrossConnectivity.SetConnected(false);
                try
                {
                    SignInTests.SignIn(app);
                    // The first Register tap moves to the register form, and the second submits it
                    // without filling any field. The alert answered afterwards must be the offline
                    // one.
                    Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Register"));
                    Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Register"));
                    Assert.StartsWith("No internet connection", AppHarness.Answer("Ok").Message);
                    Assert.IsType<SignInPage>(app.Page);
                    Assert.False(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);
                }
                finally
                {
                    CrossConnectivity.SetConnected(true);
                }
            }
        }
    }
}
