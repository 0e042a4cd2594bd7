/*
 * Covers the SIM order, top-up order and order status screens. Tests type quantities, place
 * orders, then check what the back end recorded and what the screen shows next. Order screens are
 * opened from the performance results menu through OpenFromPerformance. NewRequest finds the
 * customer's single open stock request, which also decides whether the order table or a status
 * note is shown. Validation tests step through the checks in their order, setting
 * BackEnd.Unreachable to force the network failure toast and clearing it before a final successful
 * order.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    /// <summary>
    /// J9 new SIM order, J10 top-up order, J11 order statuses.
    /// SIM order rows for TT1001 (ids 0..6): CELLC Prepaid 60, CELLC Data SIM 20, VODACOM Prepaid 50,
    /// VODACOM Data SIM 20, MTN Prepaid 40, VIRGIN Prepaid 15, TELKOM Prepaid 15.
    /// </summary>
    public class OrderTests : AppTest
    {
        /// <summary>
        /// Waits for dialogs to close, picks the menu item, then waits for screen T with no
        /// progress dialog showing.
        /// </summary>
        private void OpenFromPerformance<T>(string menuItem) where T : Activity
        {
            Wait(() => Dev.OpenDialog == null);
            Dev.Click("imgMenu");
            Dev.Menu(menuItem);
            WaitFor<T>();
        }

        /// <summary>
        /// Searches the whole screen dump, so it also matches dialog text.
        /// </summary>
        private bool Shows(string text)
        {
            return Dev.Screen().Contains(text);
        }

        /// <summary>
        /// Only Visible counts; Invisible and Gone both give false.
        /// </summary>
        private bool Visible(string idName)
        {
            return Dev.Find(idName).Visibility == ViewStates.Visible;
        }

        /// <summary>
        /// Types quantity i into the view named by row index i, then taps Process Order; rows past
        /// the given list are left as they are. For example, Order("20", "", "15") fills CELLC
        /// Prepaid with 20, blanks CELLC Data SIM and fills VODACOM Prepaid with 15.
        /// </summary>
        private void Order(params string[] quantities)
        {
            for (int row = 0; row < quantities.Length; row++) Dev.Type(row.ToString(), quantities[row]);
            Dev.Click("Process Order");
        }

        private StockRequest NewRequest(string customer)
        {
            // SingleOrDefault gives null when no request is open and throws when two are, so a
            // duplicate open order fails the test here.
            return BackEnd.Requests.SingleOrDefault(r => r.Customer == customer && !r.Closed);
        }

        [Fact]
        public void J9_NewSimOrderConfirmedIsRecordedShownInStatusesAndBlocksASecondOrder()
        {
            // A star given as a digit is not taken for the row's maximum (60).
            BackEnd.Allowances.Single(a => a.Customer == "TT1001" && a.StockCat == "CELLC Prepaid").Star = "3";
            LogIn();
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");
            // relt_Layout holds the order table, shown while no request is open.
            Assert.True(Visible("relt_Layout"));
            Assert.Contains("CELLC Prepaid", Dev.Screen());

            Order("20", "", "15");
            Wait(() => Shows("Address Confirmation"));
            Assert.Contains("12 Market Street", Dev.Screen());
            Dev.Button(true);
            Wait(() => Visible("txtStatus"));

            Assert.Contains("Thank you for your order request", Text("txtStatus"));
            Assert.False(Visible("relt_Layout"));
            StockRequest request = NewRequest("TT1001");
            Assert.NotNull(request);
            Assert.Equal("TT1001", request.OrderedByCustomer);
            // The blank row is not sent: only the two filled rows become items, in row order.
            Assert.Equal(new[] { "CELLC Prepaid:20", "VODACOM Prepaid:15" }, request.Items.Select(i => i.StockCat + ":" + i.Qty));

            Dev.Click("imgMenubutton1");
            Dev.Menu("Menu_Order_Status");
            WaitFor<ActOrderStatuses>();
            string statuses = Dev.Screen();
            Assert.Contains("NEW ORDER CREATED", statuses);
            Assert.Contains("\"" + request.RequestNo + "\"", statuses);
            Assert.Contains("Order Received", statuses);
            // 5001 is a request already held by the back end, listed alongside the new one.
            Assert.Contains("\"5001\"", statuses);

            // A new order screen while the request is open: no table, the status note and its button.
            Dev.Back();
            Dev.Click("imgMenubutton1");
            Dev.Menu("Menu_SIM_Order");
            WaitFor<ActOrder_New>();
            Assert.False(Visible("relt_Layout"));
            Assert.True(Visible("txtStatus"));
            Assert.True(Visible("btnViewStatus"));
            // The second visit created no further open request.
            Assert.Single(BackEnd.Requests, r => r.Customer == "TT1001" && !r.Closed);
            AssertNoErrors();
        }

        [Fact]
        public void J9_OrderChecksRunInOrder_EmptyThenAllowanceThenRamMinimum()
        {
            LogIn();
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");

            // A blank row and a zero both count as no quantity.
            Order("", "0");
            WaitForToast("You cannot send an empty order. All your quantities are zero.");

            // Virgin 20 is over its 15 and the total is under 30: the allowance message comes first.
            Order("", "", "", "", "", "20");
            WaitForToast("You cannot order more than your allowed quantity.");
            Assert.DoesNotContain("RAM delivery", Dev.Screen());

            // Within the allowances: the RAM minimum is on the total, 10 + 15 = 25 is refused.
            Wait(() => !(Dev.OpenDialog is ProgressDialog));
            Order("10", "", "15", "", "", "0");
            Wait(() => Shows("Customers using RAM delivery method cannot order less than 30 sims."));
            Dev.Button(true);
            Wait(() => Dev.OpenDialog == null);
            // The refused order stored nothing.
            Assert.Null(NewRequest("TT1001"));

            // No network: the order fails with the error toast.
            BackEnd.Unreachable = true;
            Order("10", "", "20");
            WaitForToast("Sorry, an error occured while processing your order. Please try again.");
            Wait(() => !(Dev.OpenDialog is ProgressDialog));
            BackEnd.Unreachable = false;

            // 10 + 20 = 30 passes to the address confirmation.
            Order("10", "", "20");
            Wait(() => Shows("Address Confirmation"));
            // The address is not yet confirmed, so there is still no request.
            Assert.Null(NewRequest("TT1001"));
            AssertNoErrors();
        }

        [Fact]
        public void J9_AddressNoLeadsToAccountThenRecaptureOrdersWithoutConfirmation()
        {
            LogIn();
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");
            Order("", "", "", "", "30");
            Wait(() => Shows("Address Confirmation"));
            // Declining the address leads to the account screen.
            Dev.Button(false);
            WaitFor<ActAccount>();
            Wait(() => Text("txtAccountCustomerName") == "Mzansi Connect Traders");

            Dev.Type("txtAccountAddress1", "14 Market Street");
            Dev.Click("btnUpdateAccount");
            // After the account update the app offers to re-capture the order; the new address is
            // already stored.
            Wait(() => Shows("Re-capture your order"));
            Assert.Equal("14 Market Street", BackEnd.Customers.Single(c => c.Code == "TT1001").Address1);
            Dev.Button(true);
            WaitFor<ActOrder_New>();

            // The repeat order skips the address dialog and holds only MTN Prepaid 30 from row 4.
            Order("", "", "", "", "30");
            Wait(() => Visible("txtStatus"));
            Assert.DoesNotContain("Address Confirmation", Dev.Screen());
            Assert.Equal(new[] { "MTN Prepaid:30" }, NewRequest("TT1001").Items.Select(i => i.StockCat + ":" + i.Qty));
            AssertNoErrors();
        }

        [Fact]
        public void J9_OrderScreenFollowsOpenRequests()
        {
            // A request still open at the back end (placed elsewhere) blocks ordering on a fresh device.
            BackEnd.Requests.Add(new StockRequest
            {
                RequestNo = 6001, Customer = "TT1001", OrderedByCustomer = "TT1001", Status = "Order Received",
                SubStatus = "Waiting", DateAdded = DateTime.Now.AddDays(-3), ChangeDate = DateTime.Now.AddDays(-3),
                Closed = false, Items = new System.Collections.Generic.List<RequestItem>()
            });
            LogIn();
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");
            Assert.False(Visible("relt_Layout"));
            Dev.Click("btnViewStatus");
            WaitFor<ActOrderStatuses>();
            Assert.Contains("\"6001\"", Dev.Screen());

            // Once it is closed, the next order screen opens the table.
            BackEnd.Requests.Single(r => r.RequestNo == 6001).Closed = true;
            // Two backs leave the status and order screens and return to the results screen.
            Dev.Back();
            Dev.Back();
            WaitFor<ActPerformanceResults>();
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");
            Assert.True(Visible("relt_Layout"));
            Assert.False(Visible("txtStatus"));
            AssertNoErrors();
        }

        [Fact]
        public void J9_CustomerThatMayNotOrderSendsContactRequestSeesStatusAndMessages()
        {
            LogIn("27843334444", "NoOrder123");
            OpenFromPerformance<ActOrder_New>("mnuNewOrder");
            Assert.False(Visible("relt_Layout"));
            // This customer gets the status note instead of the table.
            Assert.Equal("We see that you do not qualify for stock, please select an option for us to assist you:", Text("txtStatus"));

            Dev.Click("btnSendReq");
            Assert.Contains("Thank you for sending your request. We will be in touch with you.", Dev.Screen());
            Dev.Button(true);
            // Single also proves that the tap sent exactly one contact request.
            ContactRequest contact = BackEnd.ContactRequests.Single();
            Assert.Equal("TT3001", contact.Customer);
            Assert.Equal("Client requested to be contacted.", contact.Message);

            Dev.Click("btnViewStatus");
            WaitFor<ActOrderStatuses>();
            // 5002 is this customer's declined request.
            Assert.Contains("\"5002\"", Dev.Screen());
            Assert.Contains("Order declined: no stock allowance", Dev.Screen());
            Dev.Back();
            WaitFor<ActOrder_New>();

            Dev.Click("btnMsgResponse");
            WaitFor<ActMessageResponse>();
            Assert.Contains("Why can I not order stock?", Dev.Screen());
            // Nothing in this flow opened a stock request for TT3001.
            Assert.DoesNotContain(BackEnd.Requests, r => r.Customer == "TT3001" && !r.Closed);
            AssertNoErrors();
        }

        // ----- J10 top-up order (packages: Airtime Starter Pack 2 x 10 of 20, Data Bundle Pack 3 x 5 of 15) -----

        [Fact]
        public void J10_TopUpOrderWithExactTotalIsRecordedThenBlockedFor30Days()
        {
            LogIn();
            OpenFromPerformance<ActTopUpOrder>("mnuRewardsOrder");
            Assert.Contains("R5 Airtime Voucher", Dev.Screen());

            // Index 1 switches the package to Data Bundle Pack; Idle is called before the screen
            // is read so the rebuilt list is on it.
            Dev.Select("spnPackages", 1);
            Dev.Idle();
            string screen = Dev.Screen();
            Assert.Contains("1GB Data Voucher", screen);
            Assert.DoesNotContain("R5 Airtime Voucher", screen);

            // Payment method index 1 is stored as EFT.
            Dev.Select("spnPaymentMethods", 1);
            // 7 + 8 = 15 matches the Data Bundle Pack total of 3 x 5, and the blank third row is
            // left out of the items.
            Dev.Type("0", "7");
            Dev.Type("1", "8");
            Dev.Type("2", "");
            Dev.Click("Place Order");
            Wait(() => Visible("Lbl_Confirm"));
            Assert.Contains("Thank you for your Top Up order request", Text("Lbl_Confirm"));

            TopUpOrder order = BackEnd.TopUpOrders.Single();
            Assert.Equal("TT1001", order.Customer);
            Assert.Equal("Data Bundle Pack", order.Product);
            Assert.Equal("EFT", order.PaymentMethod);
            Assert.Equal(new[] { "100MB Data Voucher:7", "500MB Data Voucher:8" }, order.Items.Select(i => i.StockCat + ":" + i.Qty));
            // Waits for the last-order record; the top-up screen reopened afterwards shows
            // TxtTopUp instead of the order layout.
            Wait(() => BackEnd.TopUpLastOrders.Any(t => t.Customer == "TT1001"));

            Dev.Click("imgbtnMenu");
            Dev.Menu("menu_item_TopUpStock");
            WaitFor<ActTopUpOrder>();
            Assert.True(Visible("TxtTopUp"));
            Assert.False(Visible("Layout_TopUp"));
            AssertNoErrors();
        }

        [Fact]
        public void J10_TopUpChecks_PaymentMethodThenEmptyThenExactTotal()
        {
            LogIn();
            OpenFromPerformance<ActTopUpOrder>("mnuRewardsOrder");

            // The defaults (10 + 10 = 20) are right, but the payment method is still the prompt.
            Dev.Click("Place Order");
            WaitForToast("Please payment method.");

            Dev.Select("spnPaymentMethods", 2);
            // Zero and blank together make an empty order.
            Dev.Type("0", "0");
            Dev.Type("1", "");
            Dev.Click("Place Order");
            WaitForToast("You cannot send an Empty order. All your quantities are zero.");

            // 12 + 7 = 19 is one under the Airtime Starter Pack total of 20.
            Dev.Type("0", "12");
            Dev.Type("1", "7");
            Dev.Click("Place Order");
            WaitForToast("You cannot order less than 20 for the package you chose. You must order excactly 20 quantities.");

            // 12 + 9 = 21 is one over, and none of the refusals stored an order.
            Dev.Type("1", "9");
            Dev.Click("Place Order");
            WaitForToast("You cannot order more than 20 for the package you chose. You must order excactly 20 quantities.");
            Assert.Empty(BackEnd.TopUpOrders);

            // No network: the order fails with the error toast.
            Dev.Type("1", "8");
            BackEnd.Unreachable = true;
            Dev.Click("Place Order");
            WaitForToast("Sorry, an error occured while processing your order. Please try again.");
            Wait(() => !(Dev.OpenDialog is ProgressDialog));
            BackEnd.Unreachable = false;

            Dev.Click("Place Order");
            Wait(() => BackEnd.TopUpOrders.Count == 1);
            // Payment index 2 is stored as Cash Deposit, and with no package chosen the first one,
            // Airtime Starter Pack, is ordered.
            Assert.Equal("Cash Deposit", BackEnd.TopUpOrders[0].PaymentMethod);
            Assert.Equal("Airtime Starter Pack", BackEnd.TopUpOrders[0].Product);
            AssertNoErrors();
        }

        [Fact]
        public void J10_CustomerThatMayNotOrderTopUpsSeesTheMessage()
        {
            LogIn("27844445555", "NoTopUp123");
            OpenFromPerformance<ActTopUpOrder>("mnuRewardsOrder");
            Assert.True(Visible("Lbl_Confirm_TopUp"));
            Assert.Equal("Sorry unfortunately you cannot order Top Up stock.", Text("Lbl_Confirm_TopUp"));
            Assert.False(Visible("Layout_TopUp"));
            AssertNoErrors();
        }

        [Fact]
        public void J10_WithoutPackagesOrPaymentMethodsTheSpinnersAreEmpty()
        {
            BackEnd.Packages.Clear();
            BackEnd.PaymentMethods.Clear();
            LogIn();
            OpenFromPerformance<ActTopUpOrder>("mnuRewardsOrder");
            // An empty list leaves each spinner with no selected value in the screen dump.
            Assert.DoesNotContain("spnPackages Spinner [", Dev.Screen());
            Assert.DoesNotContain("spnPaymentMethods Spinner [", Dev.Screen());
            Dev.Click("imgbtnMenu");
            Dev.Menu("menu_item_Account");
            WaitFor<ActAccount>();
            Wait(() => Text("txtAccountCustomerName") != "");
            // The account screen likewise shows no payment method selection.
            Assert.DoesNotContain("spnPaymentMethods Spinner [", Dev.Screen());
            AssertNoErrors();
        }

        // ----- J11 order statuses -----

        [Fact]
        public void J11_OrderStatusesListTheDeliveredRequest()
        {
            LogIn();
            OpenFromPerformance<ActOrderStatuses>("mnuOrderHistory");
            string screen = Dev.Screen();
            // Exactly one row, the delivered request 5001 with its RAM courier note.
            Assert.Contains("StatusList ListView (1 rows)", screen);
            Assert.Contains("\"5001\"", screen);
            Assert.Contains("\"Delivered\"", screen);
            Assert.Contains("Delivered by RAM courier", screen);
            Assert.False(Visible("txtNoResults"));
            AssertNoErrors();
        }

        [Fact]
        public void J11_OrderStatusesShowNoDataTextWithoutRequests()
        {
            LogIn("27844445555", "NoTopUp123");
            OpenFromPerformance<ActOrderStatuses>("mnuOrderHistory");
            // This customer has no requests, so the no-data text shows over an empty list.
            Assert.True(Visible("txtNoResults"));
            Assert.Contains("StatusList ListView (0 rows)", Dev.Screen());
            AssertNoErrors();
        }
    }
}
