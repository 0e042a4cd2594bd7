/*
 * Drives the app through the simulated device Dev and checks two things after each step: what the
 * screen shows and what the fake BackEnd recorded (logins, sent SMS messages, sessions). The J2
 * tests start with Registration on top. The other tests mostly use Dev.Back to reach the login
 * screen. BackEnd switches (Unreachable, MinimumVersion, LatestVersion) are set before a step and
 * cleared after it within the test. The private helpers wrap the recurring pattern of acting,
 * waiting for a toast or alert dialog, and reading the password from the newest SMS.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    /// <summary>
    /// J2 register, J3 log in (remember me, refusals, version status), J4 forgot password, J5 change password.
    /// </summary>
    public class AccessTests : AppTest
    {
        /// <summary>
        /// Expected sole entry of Dev.Links whenever an upgrade button opens the store; the J3
        /// version tests compare against it.
        /// </summary>
        private const string StoreLink = "https://play.google.com/store/apps/details?id=com.companyname.norranix";

        // ----- J2 register -----

        [Fact]
        public void J2_RegisterSendsAGeneratedPasswordThatLogsIn()
        {
            Assert.IsType<ActRegistration>(Dev.Top);
            Dev.Type("txtCell_New", "0831112222");
            Dev.Click("btnCreateAccount");
            WaitForDialog("Your account has successfully been created");

            // The number was typed in local form, but the login is stored with the leading 0
            // replaced by 27. Single also fails if registration created more than one login for
            // the cell.
            Login login = BackEnd.Logins.Single(l => l.Cell == "27831112222");
            Assert.Equal("TT2001", login.Customer);
            Assert.True(login.IsFirstTimeLogin);
            string password = SmsPassword("27831112222");
            // The SMS carries exactly the password the back end stored, so the later LogIn proves
            // the generated password works.
            Assert.Equal(login.Password, password);

            // Button(true) presses the alert's positive button; after registration it leads to the
            // login screen.
            Dev.Button(true);
            Assert.IsType<ActMainActivity>(Dev.Top);
            LogIn("27831112222", password);
            Assert.Contains("Would you like to change your password?", Dev.Screen());
            Assert.Equal("TT2001", Text("txtCustomerCode"));
            AssertNoErrors();
        }

        [Fact]
        public void J2_RegistrationAnswers_EmptyNumber_UsedLogin_UnusedLogin_UnknownCell()
        {
            // An empty number is refused locally with a toast, before any request, so no dialog
            // opens.
            Assert.Equal("Cell number is required.", ToastAfter(() => Dev.Click("btnCreateAccount")));
            Assert.Null(Dev.OpenDialog);

            // A login already used: the service's "App user" text, and OK stays on Registration.
            Dev.Type("txtCell_New", MasterCell);
            Dev.Click("btnCreateAccount");
            WaitForDialog("App user already registered");
            Dev.Button(true);
            Assert.IsType<ActRegistration>(Dev.Top);

            // Unknown cell: the app's own error text, and it stays on Registration.
            Dev.Type("txtCell_New", "27800000000");
            Dev.Click("btnCreateAccount");
            WaitForDialog("Sorry, an error occured while creating your account");
            Dev.Button(true);
            Assert.IsType<ActRegistration>(Dev.Top);
            // None of the three refusals so far sent an SMS.
            Assert.Empty(BackEnd.Outbox);

            // No network: the same error text, and it stays on Registration.
            BackEnd.Unreachable = true;
            Dev.Type("txtCell_New", "27831112222");
            Dev.Click("btnCreateAccount");
            WaitForDialog("Sorry, an error occured while creating your account");
            Dev.Button(true);
            Assert.IsType<ActRegistration>(Dev.Top);
            BackEnd.Unreachable = false;

            // An unused login: its details are sent again, and OK goes to the login screen.
            Dev.Type("txtCell_New", "27832223333");
            Dev.Click("btnCreateAccount");
            WaitForDialog("Login details already exist");
            // Details for an existing but never-used login are resent; SmsPassword reads its
            // current password again.
            Assert.Equal("Temp5678", SmsPassword("27832223333"));
            Dev.Button(true);
            Assert.IsType<ActMainActivity>(Dev.Top);

            // Four logins means none of the attempts in this test added one to the back end.
            Assert.Equal(4, BackEnd.Logins.Count);
            AssertNoErrors();
        }

        // ----- J3 log in -----

        [Fact]
        public void J3_RememberMeFillsTheLoginScreenAfterLogoutAndUncheckedForgets()
        {
            // Back leaves Registration for the login screen.
            Dev.Back();
            Dev.Type("txtUsername", "0821234567");
            Dev.Type("txtPassword", MasterPassword);
            Dev.Check("chkRemember");
            Dev.Click("btnLogin");
            WaitFor<ActPerformanceResults>();

            LogOut();
            // The remembered username is the stored 27-prefixed form, not the 0-prefixed text
            // typed in.
            Assert.Equal(MasterCell, Text("txtUsername"));
            Assert.Equal(MasterPassword, Text("txtPassword"));

            // The filled screen logs in as it is; the box is unchecked now, so the password is forgotten.
            Dev.Click("btnLogin");
            WaitFor<ActPerformanceResults>();
            LogOut();
            // Both fields are cleared because the box was no longer checked on the second login.
            Assert.Equal("", Text("txtUsername"));
            Assert.Equal("", Text("txtPassword"));
            AssertNoErrors();
        }

        [Fact]
        public void J3_LoginRefusals_WrongPassword_UnknownCell_EmptyFieldsCheckedPasswordLast()
        {
            Dev.Back();
            // Wrong password and unknown cell give the same refusal, so the message does not
            // reveal which one failed.
            const string refused = "We can't log you in, please check your login details and try again or contact Talratra for further assistance.";
            Assert.Equal(refused, LoginToast(MasterCell, "Wrong999"));
            Assert.Equal(refused, LoginToast("0800000000", MasterPassword));

            // Both checks run and the password check comes last, so it wins when both are empty.
            Assert.Equal("Password number is a required field", LoginToast("", ""));
            Assert.Equal("Password number is a required field", LoginToast(MasterCell, ""));
            Assert.Equal("Cellphone number is a required field", LoginToast("", MasterPassword));

            // No network: the progress dialog closes and the login screen stays.
            BackEnd.Unreachable = true;
            Dev.Type("txtUsername", MasterCell);
            Dev.Type("txtPassword", MasterPassword);
            Dev.Click("btnLogin");
            // Without a network, only the progress dialog closing marks the end of the attempt; no
            // toast is awaited.
            Wait(() => Dev.OpenDialog == null);
            BackEnd.Unreachable = false;

            Assert.IsType<ActMainActivity>(Dev.Top);
            // No session was created by any refused or failed attempt.
            Assert.Empty(BackEnd.Sessions);
            AssertNoErrors();
        }

        [Fact]
        public void J3_OldVersion_UpgradeNowOpensTheStore_UpgradeLaterLogsIn()
        {
            // The app reports version 1.0, so a newer latest version with no raised minimum gives
            // the optional upgrade prompt.
            BackEnd.LatestVersion = "1.1";
            Dev.Back();
            Dev.Type("txtUsername", MasterCell);
            Dev.Type("txtPassword", MasterPassword);
            Dev.Click("btnLogin");
            WaitForDialog("A new version 1.1 of the app is available");
            string screen = Dev.Screen();
            Assert.Contains("[positive] UPGRADE NOW", screen);
            Assert.Contains("[negative] UPGRADE LATER", screen);

            Dev.Button(true);
            // Upgrade now opens the store link once and returns to the login screen without
            // logging in.
            Assert.Equal(new[] { StoreLink }, Dev.Links);
            Assert.IsType<ActMainActivity>(Dev.Top);

            Dev.Click("btnLogin");
            WaitForDialog("A new version 1.1 of the app is available");
            // The negative button continues the login that the prompt interrupted.
            Dev.Button(false);
            WaitFor<ActPerformanceResults>();
            Assert.Equal("TT1001", Text("txtCustomerCode"));
            AssertNoErrors();
        }

        [Fact]
        public void J3_ExpiredVersionOnlyUpgrades_TestVersionDownloadLaterLogsIn()
        {
            // A minimum of 1.1 above the app's 1.0 makes the version unsupported: one positive
            // button and no session.
            BackEnd.MinimumVersion = "1.1";
            BackEnd.LatestVersion = "1.2";
            Dev.Back();
            Dev.Type("txtUsername", MasterCell);
            Dev.Type("txtPassword", MasterPassword);
            Dev.Click("btnLogin");
            WaitForDialog("Your app version 1.0 is no longer supported");
            string screen = Dev.Screen();
            Assert.Contains("[positive] UPGRADE", screen);
            Assert.DoesNotContain("[negative]", screen);
            Assert.Empty(BackEnd.Sessions);
            Dev.Button(true);
            Assert.Equal(new[] { StoreLink }, Dev.Links);
            Assert.IsType<ActMainActivity>(Dev.Top);

            // With latest 0.9 below the app's 1.0, the app counts as a test version and is still
            // allowed to log in.
            BackEnd.MinimumVersion = "0.5";
            BackEnd.LatestVersion = "0.9";
            Dev.Click("btnLogin");
            WaitForDialog("You are using test version 1.0");
            screen = Dev.Screen();
            Assert.Contains("[positive] DOWNLOAD LATEST VERSION", screen);
            Assert.Contains("[negative] DOWNLOAD LATER", screen);
            Dev.Button(false);
            WaitFor<ActPerformanceResults>();
            // Still only the earlier store link, so "download later" opened nothing.
            Assert.Single(Dev.Links);
            AssertNoErrors();
        }

        // ----- J4 forgot password -----

        [Fact]
        public void J4_ForgotPasswordSendsANewPasswordThatLogsIn()
        {
            Dev.Back();
            Dev.Click("btnForgotPassword");
            WaitFor<ActForgotPassword>();
            Dev.Type("txtCellNumber", "0821234567");
            Dev.Click("btnRequestPassword");
            WaitForDialog("A new password will now be SMS'ed to you.");
            string password = SmsPassword(MasterCell);
            // The reset issues a different password and marks the login first-time again, so the
            // next login asks to change it.
            Assert.NotEqual(MasterPassword, password);
            Assert.True(BackEnd.Logins.Single(l => l.Cell == MasterCell).IsFirstTimeLogin);

            Dev.Button(true);
            WaitFor<ActMainActivity>();
            // The old password stops working once the reset has stored the new one.
            Assert.StartsWith("We can't log you in", LoginToast(MasterCell, MasterPassword));
            LogIn(MasterCell, password);
            Assert.Contains("Would you like to change your password?", Dev.Screen());
            AssertNoErrors();
        }

        [Fact]
        public void J4_ForgotPasswordAnswers_EmptyNumberToast_UnknownCellText()
        {
            Dev.Back();
            Dev.Click("btnForgotPassword");
            WaitFor<ActForgotPassword>();
            // As on Registration, an empty number is a local toast with no request.
            Assert.Equal("Cell number is required.", ToastAfter(() => Dev.Click("btnRequestPassword")));

            Dev.Type("txtCellNumber", "0800000000");
            Dev.Click("btnRequestPassword");
            WaitForDialog("No app user was found for this number");
            Dev.Button(true);
            Assert.IsType<ActForgotPassword>(Dev.Top);
            // An unknown number sends no SMS.
            Assert.Empty(BackEnd.Outbox);

            Dev.Click("btnBackLogin");
            Assert.IsType<ActMainActivity>(Dev.Top);
            AssertNoErrors();
        }

        // ----- J5 change password -----

        [Fact]
        public void J5_FirstLoginYesChangesThePasswordWhichThenLogsIn()
        {
            Dev.Back();
            Dev.Check("chkRemember");
            LogIn("27832223333", "Temp5678");
            Assert.Contains("Would you like to change your password?", Dev.Screen());
            Dev.Button(true);
            WaitFor<ActChangePassword>();

            Dev.Type("txtPassword", "Fresh4321");
            Dev.Type("txtConfirmPassword", "Fresh4322");
            // Mismatched entries are refused locally and the stored password stays unchanged.
            Assert.Equal("Passwords do not match.", ToastAfter(() => Dev.Click("btnConfirm")));
            Assert.Equal("Temp5678", BackEnd.Logins.Single(l => l.Cell == "27832223333").Password);

            Dev.Type("txtConfirmPassword", "Fresh4321");
            Dev.Click("btnConfirm");
            WaitForDialog("Your password has successfully been changed.");
            Login login = BackEnd.Logins.Single(l => l.Cell == "27832223333");
            Assert.Equal("Fresh4321", login.Password);
            // A successful change clears the first-time flag, so the prompt does not return.
            Assert.False(login.IsFirstTimeLogin);

            Dev.Button(true);
            WaitFor<ActPerformanceResults>();
            Assert.Null(Dev.OpenDialog);
            // The remembered password is the new one.
            LogOut();
            // Remember me was checked at the start, so the saved password is updated to the new
            // one.
            Assert.Equal("Fresh4321", Text("txtPassword"));
            Dev.Click("btnLogin");
            WaitFor<ActPerformanceResults>();
            // No dialog after this login confirms the cleared flag stops the change prompt.
            Assert.Null(Dev.OpenDialog);
            AssertNoErrors();
        }

        [Fact]
        public void J5_FirstLoginNoKeepsThePasswordAndAsksAgainNextLogin()
        {
            LogIn("27832223333", "Temp5678");
            // Declining the prompt goes straight to results and leaves the password and first-time
            // flag as they were.
            Dev.Button(false);
            Assert.IsType<ActPerformanceResults>(Dev.Top);
            Assert.Null(Dev.OpenDialog);
            Login login = BackEnd.Logins.Single(l => l.Cell == "27832223333");
            Assert.Equal("Temp5678", login.Password);
            Assert.True(login.IsFirstTimeLogin);

            LogOut();
            LogIn("27832223333", "Temp5678");
            // Because the flag is still set, the next login asks again.
            Assert.Contains("Would you like to change your password?", Dev.Screen());
            AssertNoErrors();
        }

        // ----- helpers of these tests -----

        private void WaitForDialog(string text)
        {
            // Requires an AlertDialog so a progress dialog showing at the same moment does not
            // satisfy the wait; the text only has to be contained in the screen.
            Wait(() => Dev.OpenDialog is AlertDialog && Dev.Screen().Contains(text));
        }

        /// <summary>The toast that the action brings up.</summary>
        private string ToastAfter(Action action)
        {
            // Counting before the action makes the returned toast the first new one. With 2 toasts
            // already shown, it waits for a third and returns Toasts[2]; further toasts raised by
            // the action are ignored.
            int count = Dev.Toasts.Count;
            action();
            Wait(() => Dev.Toasts.Count > count);
            return Dev.Toasts[count];
        }

        private string LoginToast(string cell, string password)
        {
            Dev.Type("txtUsername", cell);
            Dev.Type("txtPassword", password);
            string toast = ToastAfter(() => Dev.Click("btnLogin"));
            // Waiting for the progress dialog to close leaves the login screen idle before the
            // next call types into it.
            Wait(() => Dev.OpenDialog == null);
            return toast;
        }

        /// <summary>The password in the last SMS the back end sent to the cell.</summary>
        private static string SmsPassword(string cell)
        {
            // Last throws if no SMS was ever sent to this cell, so callers must expect one.
            Sms sms = BackEnd.Outbox.Last(s => s.Cell == cell);
            // Takes the run of non-space characters after "password " at the end of the text, e.g.
            // "... password Abc123" gives "Abc123". With no match the group value is an empty
            // string.
            return Regex.Match(sms.Text, @"password (\S+)$").Groups[1].Value;
        }

        private void LogOut()
        {
            // Logout sits in the menu behind the image button; the wait confirms the login screen
            // is back on top.
            Dev.Click("imgMenu");
            Dev.Menu("mnuLogout");
            WaitFor<ActMainActivity>();
        }
    }
}
