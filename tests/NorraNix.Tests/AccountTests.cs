/*
 * Drives the account screen on the simulated device and checks what the back end stored. The tests
 * cover a successful update, the validation messages in screen order, editing a linked
 * sub-account, and the restricted view a sub-account login gets. Every test logs in through
 * AppTest.LogIn, opens the screen with OpenAccount and reads the stored customer back with Stored.
 * Each ends with AssertNoErrors, so a back-end error log entry or a UI-thread crash fails it.
 */
using System.Linq;
using Android.Views;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    /// <summary>J12 account details.</summary>
    public class AccountTests : AppTest
    {
        /// <summary>
        /// Opens the account screen from the menu. It first waits until no dialog is open, and
        /// afterwards until ActAccount is on top with no progress dialog showing.
        /// </summary>
        private void OpenAccount()
        {
            Wait(() => Dev.OpenDialog == null);
            Dev.Click("imgMenu");
            Dev.Menu("mnuAccount");
            WaitFor<ActAccount>();
        }

        /// <summary>
        /// Single throws when the code is missing or duplicated, so a test fails rather than
        /// checking some other record.
        /// </summary>
        private Customer Stored(string code)
        {
            return BackEnd.Customers.Single(c => c.Code == code);
        }

        [Fact]
        public void J12_AccountLoadsTheCustomerAndStoresTheUpdate()
        {
            LogIn();
            OpenAccount();
            // The fields fill after the screen appears, so the test waits for a non-empty name
            // before reading any of them.
            Wait(() => Text("txtAccountCustomerName") != "");
            Assert.Equal("Mzansi Connect Traders", Text("txtAccountCustomerName"));
            Assert.Equal("12 Market Street", Text("txtAccountAddress1"));
            Assert.Equal("27821234567", Text("txtCellNumber"));
            Assert.Equal("TT1001", Text("txtCustomerCode"));
            string screen = Dev.Screen();
            Assert.Contains("spnProvinces Spinner [Gauteng]", screen);
            Assert.Contains("spnLanguages Spinner [English]", screen);

            Dev.Type("txtAccountCity", "Randburg");
            // Index 11 of the language spinner is stored as "Zulu", as checked below; province is
            // left alone and must keep its loaded value.
            Dev.Select("spnLanguages", 11);
            Dev.Click("btnUpdateAccount");
            Assert.Contains("Your changes have successfully been made.", Dev.Screen());
            Dev.Button(true);
            // The reloaded screen opens one linked-accounts dialog a tap.
            Dev.Click("btnUsers");
            // Dismisses the linked-accounts dialog; after it no dialog may remain open.
            Dev.Button(true);
            Assert.Null(Dev.OpenDialog);

            // Checks both the changed fields and fields left alone, so an update that blanked
            // untouched fields would fail here.
            Customer customer = Stored("TT1001");
            Assert.Equal("Randburg", customer.City);
            Assert.Equal("Zulu", customer.Language);
            Assert.Equal("Gauteng", customer.Province);
            Assert.Equal("12 Market Street", customer.Address1);
            AssertNoErrors();
        }

        [Fact]
        public void J12_AccountChecksRunInScreenOrderAndStoreNothing()
        {
            LogIn();
            OpenAccount();
            Wait(() => Text("txtAccountCustomerName") != "");

            // Index 0 of each spinner counts as no selection, which the province and language
            // checks below reject.
            Dev.Type("txtAccountCustomerName", "");
            Dev.Type("txtAccountAddress1", "");
            Dev.Type("txtAccountArea", "");
            Dev.Type("txtAccountCity", "");
            Dev.Type("txtAccountPostalCode", "");
            Dev.Select("spnProvinces", 0);
            Dev.Select("spnLanguages", 0);

            // Postal code is reported last, after both spinners, even though it is cleared before
            // them.
            string[] expected =
            {
                "Customer name is a required field", "Address 1 is a required field", "Area is a required field",
                "City is a required field", "Please select province", "Please select language",
                "Postal code is a required field"
            };
            System.Action[] fixes =
            {
                () => Dev.Type("txtAccountCustomerName", "New Name"), () => Dev.Type("txtAccountAddress1", "1 Road"),
                () => Dev.Type("txtAccountArea", "Area"), () => Dev.Type("txtAccountCity", "City"),
                () => Dev.Select("spnProvinces", 9), () => Dev.Select("spnLanguages", 1),
                () => Dev.Type("txtAccountPostalCode", "8001")
            };
            // Each click must raise the next message, and only the field just reported is then
            // fixed, so every check is proven to fire in turn while the earlier ones pass.
            for (int i = 0; i < expected.Length; i++)
            {
                Dev.Click("btnUpdateAccount");
                Assert.Equal(expected[i], Dev.Toasts.Last());
                fixes[i]();
            }
            // After the seven refused clicks the stored name is unchanged, so no partial update
            // reached the back end.
            Assert.Equal("Mzansi Connect Traders", Stored("TT1001").Name);

            Dev.Click("btnUpdateAccount");
            Assert.Contains("Updated Successfully", Dev.Screen());
            // Province index 9 is stored as "Western Cape".
            Assert.Equal("Western Cape", Stored("TT1001").Province);
            // The toast count still equals the seven validation messages, so the successful update
            // raised no toast of its own.
            Assert.Equal(expected.Length, Dev.Toasts.Count);
            AssertNoErrors();
        }

        [Fact]
        public void J12_SwitchedToASubAccountTheScreenShowsAndUpdatesIt()
        {
            LogIn();
            OpenAccount();
            Dev.Click("btnUsers");
            // The second entry of the linked-accounts list switches to TT1002 and the screen
            // reloads, so the test waits for the code and then again for ActAccount.
            Dev.ClickItem("listView2", 1);
            Wait(() => Text("txtCustomerCode") == "TT1002");
            WaitFor<ActAccount>();
            Wait(() => Text("txtAccountCustomerName") == "Mzansi Connect Soweto");
            Assert.Equal("Mzansi Connect Soweto", Text("txtOverviewName"));

            Dev.Type("txtAccountAddress2", "Stall 9");
            Dev.Click("btnUpdateAccount");
            Assert.Contains("Updated Successfully", Dev.Screen());
            Assert.Equal("Stall 9", Stored("TT1002").Address2);
            // The master account's Address2 is still "Shop 4", so the update reached only the
            // sub-account.
            Assert.Equal("Shop 4", Stored("TT1001").Address2);
            AssertNoErrors();
        }

        [Fact]
        public void J12_SubAccountLoginSeesTheNameOnlyView()
        {
            // TT1002's own telephone registers a login; its password comes by SMS.
            Dev.Type("txtCell_New", "27821234568");
            Dev.Click("btnCreateAccount");
            // The password is read from the back end's login record once an SMS to that number is
            // in the outbox.
            Wait(() => BackEnd.Outbox.Any(s => s.Cell == "27821234568"));
            string password = BackEnd.Logins.Single(l => l.Cell == "27821234568").Password;
            // Waits past the progress dialog for the dialog that follows it, then confirms that
            // dialog.
            Wait(() => Dev.OpenDialog != null && !(Dev.OpenDialog is Android.App.ProgressDialog));
            Dev.Button(true);
            LogIn("27821234568", password);
            // A dialog opens after this login; it is dismissed with the negative button.
            Wait(() => Dev.OpenDialog != null);
            Dev.Button(false);

            OpenAccount();
            // The sub-account sees txtName and no top banner, and its name field stays empty even
            // though its code is filled.
            Assert.Equal(ViewStates.Visible, Dev.Find("txtName").Visibility);
            Assert.Equal(ViewStates.Gone, Dev.Find("topBannerBackground").Visibility);
            Assert.Equal("TT1002", Text("txtCustomerCode"));
            Assert.Equal("", Text("txtAccountCustomerName"));
            AssertNoErrors();
        }
    }
}
