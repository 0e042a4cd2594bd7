/*
 * Drives the app's screens on a device harness (Dev) and checks what they show against the test
 * back end (BackEnd). ScreenTest holds the shared moves: reading list rows through their adapters;
 * reading drawables, spinner choices and menu items off the text dump Dev.Screen returns; and
 * moving between screens by clicking a screen's popup-menu button and waiting for the new
 * activity. Navigation starts from the results screen: Open asserts that it is on top, OpenCompose
 * goes through Open, and BackTo returns to a given activity instance. Most tests log in, reach a
 * screen through these helpers, compare its rows or labels with BackEnd's data and end with
 * AssertNoErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    /// <summary>
    /// What the screen tests share: reading rows, drawables and menus off the device, and moving
    /// between screens through the popup menus.
    /// </summary>
    public abstract class ScreenTest : AppTest
    {
        /// <summary>Each screen with a popup menu, with its menu button.</summary>
        protected static readonly Dictionary<Type, string> MenuButtons = new Dictionary<Type, string>
        {
            { typeof(ActPerformanceResults), "imgMenu" },
            { typeof(ActOrder_New), "imgMenubutton1" },
            { typeof(ActTopUpOrder), "imgbtnMenu" },
            { typeof(ActAccount), "btnMenu" },
            { typeof(ActAnnouncements), "imgbtnShowPopupMenu" },
            { typeof(ActCompose_Message), "menu" },
            { typeof(ActContact_Us), "menu" },
            { typeof(ActRAM_Tracking), "mnuOptions" },
            { typeof(ActAbout), "imgbtnMenu" },
        };

        /// <summary>The results screen's menu item that opens each screen.</summary>
        protected static readonly Dictionary<Type, string> FromResults = new Dictionary<Type, string>
        {
            { typeof(ActOrder_New), "mnuNewOrder" },
            { typeof(ActTopUpOrder), "mnuRewardsOrder" },
            { typeof(ActAccount), "mnuAccount" },
            { typeof(ActAnnouncements), "mnuAnnouncements" },
            { typeof(ActContact_Us), "mnuContact_Us" },
            { typeof(ActRAM_Tracking), "mnuRAMTracking" },
            { typeof(ActAbout), "mnuAbout" },
            { typeof(ActMessageResponse), "mnuMessageResponse" },
            { typeof(ActDailyStats), "mnuDailyStats" },
            { typeof(ActDetailed_Performance_Stats), "mnuPerformanceStats" },
            { typeof(ActTraining), "mnuTraining" },
            { typeof(ActOrderStatuses), "mnuOrderHistory" },
        };

        /// <summary>
        /// Runs f as the condition of Wait, which is met as soon as f returns, and hands back the
        /// value f produced so callers can read views and return a result.
        /// </summary>
        protected T OnUi<T>(Func<T> f)
        {
            T result = default(T);
            Wait(() => { result = f(); return true; });
            return result;
        }

        protected void WaitLoaded()
        {
            // Waits only until no progress dialog is open, and does not wait for other dialogs to
            // close.
            Wait(() => !(Dev.OpenDialog is ProgressDialog));
        }

        /// <summary>Waits for a dialog with buttons (a progress dialog is an AlertDialog too).</summary>
        protected void WaitForDialog()
        {
            Wait(() => Dev.OpenDialog is AlertDialog && !(Dev.OpenDialog is ProgressDialog));
        }

        protected int RowCount(string list)
        {
            return OnUi(() =>
            {
                ListView view = (ListView)Dev.Find(list);
                // A list with no adapter yet counts as zero rows.
                return view.Adapter == null ? 0 : view.Adapter.Count;
            });
        }

        /// <summary>The row as its adapter renders it, into a new view or a recycled one.</summary>
        protected View Row(string list, int pos, View recycled = null)
        {
            return OnUi(() =>
            {
                ListView view = (ListView)Dev.Find(list);
                // Passing a recycled row as the convert view lets a test check that the adapter
                // resets fields a past row left set.
                return view.Adapter.GetView(pos, recycled, view);
            });
        }

        protected static string TextOf(View row, int id)
        {
            // A missing id gives null from FindViewById and so a NullReferenceException here.
            return row.FindViewById<TextView>(id).Text;
        }

        protected static bool Shown(View row, int id)
        {
            // Only Visible counts, so Invisible and Gone both read as not shown.
            return row.FindViewById<View>(id).Visibility == ViewStates.Visible;
        }

        protected bool Visible(string idName)
        {
            return OnUi(() => Dev.Find(idName).Visibility == ViewStates.Visible);
        }

        /// <summary>The drawable shown on a visible view, as the device prints it ("" for none).</summary>
        protected string Drawable(string idName)
        {
            // Matches the dump line that starts with the id name followed by a space, so an id
            // that is a prefix of another, such as imgTrainingGuide1 and imgTrainingGuide10, is
            // not confused; everything after @drawable/ to the line end is the name.
            string line = Dev.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(idName + " "));
            Assert.True(line != null, idName + " is not on the screen:\n" + Dev.Screen());
            int at = line.IndexOf("@drawable/");
            return at < 0 ? "" : line.Substring(at + "@drawable/".Length);
        }

        /// <summary>The item a spinner shows, as the device prints it.</summary>
        protected string Selected(string spinner)
        {
            string line = Dev.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(spinner + " Spinner ["));
            Assert.True(line != null, spinner + " shows nothing:\n" + Dev.Screen());
            // Returns the text after the first [ with trailing ] characters trimmed, so a line
            // ending in [Year to date] gives Year to date.
            return line.Substring(line.IndexOf('[') + 1).TrimEnd(']');
        }

        /// <summary>The open popup menu's items: id name and title.</summary>
        protected List<KeyValuePair<string, string>> MenuItems()
        {
            // Skips to the -- menu header, takes the indented lines under it and splits each at
            // its first ': ' into an id name and a title, so each item line must hold ': '.
            return Dev.Screen().Split('\n').SkipWhile(l => !l.StartsWith("-- menu")).Skip(1)
                .TakeWhile(l => l.StartsWith("   ")).Select(l => l.Trim().Split(new[] { ": " }, 2, StringSplitOptions.None))
                .Select(p => new KeyValuePair<string, string>(p[0], p[1])).ToList();
        }

        /// <summary>Opens the top screen's popup menu and chooses the item; waits for the new screen.</summary>
        protected Activity Choose(Type screen, string item)
        {
            // The old activity is kept so the wait below can tell a fresh instance of the same
            // screen type from the one already on top, as when the results screen reloads itself.
            Activity from = Dev.Top;
            // The top screen's type is looked up in MenuButtons, so calling this from a screen
            // with no entry throws KeyNotFoundException.
            Dev.Click(MenuButtons[from.GetType()]);
            Dev.Menu(item);
            // The new screen must be of the target type, a different activity object and past any
            // progress dialog before it is returned.
            Wait(() => screen.IsInstanceOfType(Dev.Top) && Dev.Top != from && !(Dev.OpenDialog is ProgressDialog));
            return Dev.Top;
        }

        /// <summary>From the results screen, opens a screen through its menu.</summary>
        protected Activity Open(Type screen)
        {
            // FromResults only holds items of the results screen's menu, so the caller must be on
            // that screen.
            Assert.IsType<ActPerformanceResults>(Dev.Top);
            return Choose(screen, FromResults[screen]);
        }

        /// <summary>From the results screen, opens Compose through the messages screen's button.</summary>
        protected Activity OpenCompose()
        {
            // Compose has no entry in FromResults, so it is reached through the messages screen's
            // compose button.
            Open(typeof(ActMessageResponse));
            Dev.Click("BtnComposeMessage");
            WaitFor<ActCompose_Message>();
            return Dev.Top;
        }

        protected string Pref(string key)
        {
            // Returns null when the key was never stored.
            return OnUi(() => PreferenceManager.GetDefaultSharedPreferences(Dev.Top).GetString(key, null));
        }

        /// <summary>Presses back (closing dialogs first) until the screen is on top again.</summary>
        protected void BackTo(Activity screen)
        {
            // Waits out any progress dialog before each press, and ten presses are the cap, after
            // which the Same assertion below fails instead of looping on.
            for (int i = 0; i < 10 && Dev.Top != screen; i++)
            {
                WaitLoaded();
                Dev.Back();
                Dev.Idle();
            }
            // Compares the activity instance rather than its type, so a newer copy of the same
            // screen does not count.
            Assert.Same(screen, Dev.Top);
            WaitLoaded();
        }
    }

    /// <summary>
    /// Each test logs in, with LogIn or by hand, and checks one screen or flow against BackEnd's
    /// seeded data.
    /// </summary>
    public class ScreenTests : ScreenTest
    {
        /// <summary>
        /// Types and ValueIds are parallel: index t pairs a result type name with the text view
        /// that shows it, so both must keep the same order.
        /// </summary>
        private static readonly string[] Types = { "Shipped", "Activated", "Connected", "RICA", "SMARTRICA", "Ported", "Ported & Recharged" };
        private static readonly int[] ValueIds =
        {
            Resource.Id.txtShippedValue, Resource.Id.txtActivatedValue, Resource.Id.txtConnectedValue, Resource.Id.txtRicaValue,
            Resource.Id.txtSmartRicaValue, Resource.Id.txtPortedValue, Resource.Id.txtPortedRechargedValue
        };

        private static int Sum(string customer, string network, string type, int fromMonthsAgo, int toMonthsAgo)
        {
            // Adds the quantities for one customer, network and type over MonthsAgo from
            // fromMonthsAgo to toMonthsAgo with both ends included, where MonthsAgo 0 is the
            // current month and no match sums to 0.
            return BackEnd.Results.Where(r => r.Customer == customer && r.Network == network && r.Type == type
                && r.MonthsAgo >= fromMonthsAgo && r.MonthsAgo <= toMonthsAgo).Sum(r => r.Quantity);
        }

        /// <summary>Every network row shows the back end's figures for those months, in the fixed network order.</summary>
        private void AssertResults(string customer, int fromMonthsAgo, int toMonthsAgo, bool current)
        {
            // Keeps the fixed order of talratra.ResultNetworks but only the networks with at least
            // one result in the window, since the screen lists no row for the others.
            string[] networks = talratra.ResultNetworks.Where(n => BackEnd.Results.Any(r => r.Customer == customer && r.Network == n
                && r.MonthsAgo >= fromMonthsAgo && r.MonthsAgo <= toMonthsAgo)).ToArray();
            Assert.Equal(networks.Length, RowCount("lstResults"));
            for (int i = 0; i < networks.Length; i++)
            {
                View row = Row("lstResults", i);
                for (int t = 0; t < Types.Length; t++)
                {
                    int sum = Sum(customer, networks[i], Types[t], fromMonthsAgo, toMonthsAgo);
                    // With current set, a zero total shows as a dash; otherwise it shows as 0. For
                    // example, a type with no results this month reads -, while under Year to date
                    // it reads 0.
                    Assert.Equal(sum == 0 && current ? "-" : sum.ToString(), TextOf(row, ValueIds[t]));
                }
                // The ported-and-recharged heading is visible on exactly one network's row and
                // hidden on the rest.
                Assert.Equal(networks[i] == "CellC", Shown(row, Resource.Id.RowPortedRechargedHeading));
            }
        }

        private void SelectMonth(int pos)
        {
            Dev.Select("spnMonthFilter", pos);
            // After the selection the results screen must be on top again before rows are read.
            WaitFor<ActPerformanceResults>();
        }

        [Fact]
        public void J6_ResultsOfTheCurrentMonthAndYearToDateMatchTheBackEnd()
        {
            LogIn();
            WaitLoaded();
            // The month spinner starts on the current month's full name.
            Assert.Equal(DateTime.Now.ToString("MMMM"), Selected("spnMonthFilter"));
            AssertResults("TT1001", 0, 0, true);
            Assert.False(Visible("txtNoDatafound"));

            SelectMonth(5);
            Assert.Equal("Year to date", Selected("spnMonthFilter"));
            // Position 5, the last spinner item, is Year to date, which sums MonthsAgo 0 to
            // Month-1: in March that is 0 to 2, so January through March.
            AssertResults("TT1001", 0, DateTime.Now.Month - 1, false);

            // A code with a bracketed suffix is sent without it.
            OnUi(() => PreferenceManager.GetDefaultSharedPreferences(Dev.Top).Edit().PutString("CustomerCode", "TT1001 (Main)").Commit());
            // Choosing the results screen from its own menu reloads it with the new preference,
            // and figures that still match TT1001 show the suffix was stripped.
            Choose(typeof(ActPerformanceResults), "mnuPerformanceResults");
            AssertResults("TT1001", 0, 0, true);
            AssertNoErrors();
        }

        [Fact]
        public void J6_MonthWithoutResultsShowsTheNoDataLabel()
        {
            // TT3001 has results for this month and the one before only.
            LogIn("27843334444", "NoOrder123");
            WaitLoaded();
            AssertResults("TT3001", 0, 0, true);

            // Position 2 is two months ago, where TT3001 has no results, so the list is empty and
            // the no-data label shows.
            SelectMonth(2);
            Assert.Equal(0, RowCount("lstResults"));
            Assert.True(Visible("txtNoDatafound"));

            // Position 1 is last month, so only MonthsAgo 1 is summed, and zeros still show as
            // dashes.
            SelectMonth(1);
            AssertResults("TT3001", 1, 1, true);
            Assert.False(Visible("txtNoDatafound"));

            // No network: the progress dialog closes and the screen stays.
            BackEnd.Unreachable = true;
            SelectMonth(0);
            BackEnd.Unreachable = false;
            AssertNoErrors();
        }

        [Fact]
        public void MonthFilter_EachMonthNameMapsToItsOwnPeriod()
        {
            LogIn();
            WaitLoaded();
            // Reads every spinner item's text on the device.
            string[] months = OnUi(() =>
            {
                Spinner spinner = (Spinner)Dev.Find("spnMonthFilter");
                return Enumerable.Range(0, spinner.Adapter.Count).Select(i => spinner.GetItemAtPosition(i).ToString()).ToArray();
            });
            // Five month names count back from the current month, followed by Year to date; in
            // February, for example, the first two are February and January and the next three
            // fall in last year.
            Assert.Equal(Enumerable.Range(0, 5).Select(n => DateTime.Now.AddMonths(-n).ToString("MMMM")).Concat(new[] { "Year to date" }), months);

            // Months before January fall in last year; each month shows that month's own figures.
            View cellC = null;
            // Row 0 is the first network in the fixed order, and after the loop cellC holds the
            // row drawn for four months ago, which is kept for the recycle check below.
            for (int n = 1; n <= 4; n++)
            {
                SelectMonth(n);
                cellC = Row("lstResults", 0);
                // Each of positions 1 to 4 is compared with that single month's totals, not a
                // running sum.
                Assert.Equal(Sum("TT1001", "CellC", "Shipped", n, n).ToString(), TextOf(cellC, Resource.Id.txtShippedValue));
                Assert.Equal(Sum("TT1001", "CellC", "Activated", n, n).ToString(), TextOf(cellC, Resource.Id.txtActivatedValue));
                // The update dates show for the current month (and the one before) only.
                if (n >= 2) Assert.False(Shown(cellC, Resource.Id.txtShippedUpdated));
            }
            // Back on the current month, a freshly drawn row shows the update date.
            SelectMonth(0);
            Assert.True(Shown(Row("lstResults", 0), Resource.Id.txtShippedUpdated));
            // A row recycled from a past month shows the dates again.
            Assert.True(Shown(Row("lstResults", 0, cellC), Resource.Id.txtShippedUpdated));
            // The update date shows as today in yyyy-MM-dd form.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), TextOf(Row("lstResults", 0), Resource.Id.txtShippedUpdated));
            AssertNoErrors();
        }

        [Fact]
        public void J7_RatingOurServiceIsStoredAndTheButtonIsGoneAtTheNextLogin()
        {
            LogIn();
            WaitLoaded();
            Dev.Click("btnRateOurService");
            Assert.Contains("-- dialog: Rate Our Service", Dev.Screen());
            Dev.Rate("ratingBar", 4);
            Dev.Type("txtComment", "Quick delivery");
            // The dialog's true button submits the rating, and the toast confirms that it went
            // through.
            Dev.Button(true);
            WaitForToast("Thank you for your Rating.");

            // Exactly one rating is stored, with the customer, stars and comment as entered.
            CustomerRating rating = Assert.Single(BackEnd.Ratings);
            Assert.Equal("TT1001", rating.Customer);
            Assert.Equal("4", rating.Rating);
            Assert.Equal("Quick delivery", rating.Comment);
            // The rating also goes to the call centre thread.
            Assert.Equal("Comment:Quick delivery. Rating:4", BackEnd.Threads.Single(t => t.Row == 129).Messages.Last().Message);

            // Logging out through the results menu and in again reloads the results screen, which
            // must then hide the rate button.
            Dev.Click("imgMenu");
            Dev.Menu("mnuLogout");
            LogIn();
            WaitLoaded();
            Assert.False(Visible("btnRateOurService"));
            AssertNoErrors();
        }

        [Fact]
        public void J8_PickingALinkedAccountShowsThatAccountAndItsResults()
        {
            LogIn();
            WaitLoaded();
            Activity master = Dev.Top;
            Dev.Click("btnSelectedAccount");
            Assert.Contains("-- dialog: Linked Accounts", Dev.Screen());
            // The linked-accounts dialog lists the master and both sub-accounts, and row 1 is the
            // first sub-account.
            Assert.Equal(3, RowCount("lstViewVerification"));
            Assert.Equal("TT1002", TextOf(Row("lstViewVerification", 1), Resource.Id.SubAccontCode));

            Dev.ClickItem("lstViewVerification", 1);
            // Picking a row reloads the results screen as a new activity, so the wait checks for a
            // different instance with loading done.
            Wait(() => Dev.Top != master && Dev.Top is ActPerformanceResults && !(Dev.OpenDialog is ProgressDialog));
            Assert.Equal("TT1002", Text("txtCustomerCode"));
            Assert.Equal("Mzansi Connect Soweto", Text("txtCustomerName"));
            AssertResults("TT1002", 0, 0, true);

            // The other screens now use the sub-account too.
            Open(typeof(ActContact_Us));
            Assert.Equal("TT1002", Text("lblCustomerNumber"));
            AssertNoErrors();
        }

        [Fact]
        public void J8_EveryScreensLinkedAccountsButtonOpensTheAccountsDialog()
        {
            // Each screen maps to its linked-accounts button and to the list view inside the
            // dialog that button opens, since the names differ per screen.
            var buttons = new Dictionary<Type, string[]>
            {
                { typeof(ActOrder_New), new[] { "btnSub", "dlglstSubAccounts" } },
                { typeof(ActTopUpOrder), new[] { "imgbtnLinkedAccounts", "LinkedAccountListView" } },
                { typeof(ActAccount), new[] { "btnUsers", "listView2" } },
                { typeof(ActAnnouncements), new[] { "imgbtnCotactGroup", "listView_SubAccount" } },
                { typeof(ActContact_Us), new[] { "imgAccounts", "ListOfAccounts" } },
                { typeof(ActRAM_Tracking), new[] { "mnuSubAccounts", "listViewAccount" } },
                { typeof(ActAbout), new[] { "imgbtnSwitchAccount", "list_Sub_Account_Items" } },
            };
            LogIn();
            WaitLoaded();
            Activity results = Dev.Top;
            foreach (var screen in buttons)
            {
                Open(screen.Key);
                Dev.Click(screen.Value[0]);
                Assert.True(Dev.Screen().Contains("-- dialog: Linked Accounts"), screen.Key.Name + ":\n" + Dev.Screen());
                // Every dialog must list the same three account codes in this order.
                Assert.Equal(new[] { "TT1001", "TT1002", "TT1003" },
                    Enumerable.Range(0, RowCount(screen.Value[1])).Select(i => TextOf(Row(screen.Value[1], i), Resource.Id.SubAccontCode)));
                // Closing the dialog must leave none open before going back to the results screen
                // for the next entry.
                Dev.Button(true);
                Assert.Null(Dev.OpenDialog);
                BackTo(results);
            }
            AssertNoErrors();
        }

        [Fact]
        public void J17_RamTrackingListsTheParcelsEventsNewestFirstUnderTheStarHeader()
        {
            // The star rating is set before login, and 4 must show the fourStar drawable in the
            // tracking header.
            BackEnd.Customers.Single(c => c.Code == "TT1001").StarRating = "4";
            LogIn();
            WaitLoaded();
            Open(typeof(ActRAM_Tracking));

            Assert.Equal("fourStar", Drawable("img_Star_Rating"));
            Assert.True(Visible("tblMain"));
            Assert.False(Visible("txtNoRAMLogic"));
            // Event status texts run newest first.
            Assert.Equal(new[] { "Delivered", "Out For Delivery", "In Transit", "Collected" },
                Enumerable.Range(0, RowCount("ramList")).Select(i => TextOf(Row("ramList", i), Resource.Id.textView113)));
            View newest = Row("ramList", 0);
            Assert.Equal("TT5001", TextOf(newest, Resource.Id.textView112));
            Assert.Equal("Delivered to the customer, signed by the store manager", TextOf(newest, Resource.Id.textView116));
            // The newest row's date text must sort after the oldest's by ordinal comparison, which
            // holds only when dates are written with the most significant part first.
            Assert.True(string.CompareOrdinal(TextOf(newest, Resource.Id.textView114), TextOf(Row("ramList", 3), Resource.Id.textView114)) > 0);
            AssertNoErrors();
        }

        [Fact]
        public void J17_CustomerWithoutAParcelSeesTheNoDataText()
        {
            LogIn("27843334444", "NoOrder123");
            WaitLoaded();
            Open(typeof(ActRAM_Tracking));
            // With no parcel, the list is empty, the no-data text shows and the main table is
            // hidden.
            Assert.Equal(0, RowCount("ramList"));
            Assert.True(Visible("txtNoRAMLogic"));
            Assert.False(Visible("tblMain"));
            AssertNoErrors();
        }

        [Fact]
        public void J18_DailyStatsShowTheChosenNetworksDays()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActDailyStats));
            // Expected rows are the back end's entries for the default network up to today's day
            // of the month, in ascending order by day, since later days of the month are not
            // shown.
            List<DailyStat> cellC = BackEnd.DailyStats.Where(s => s.Customer == "TT1001" && s.Network == "CellC" && s.Day <= DateTime.Now.Day).OrderBy(s => s.Day).ToList();
            Assert.Equal(cellC.Count, RowCount("DailyStatsList"));
            for (int i = 0; i < cellC.Count; i++)
            {
                View row = Row("DailyStatsList", i);
                // Each row's date is built from the current year and month plus the entry's Day,
                // in yyyy-MM-dd form.
                Assert.Equal(new DateTime(DateTime.Now.Year, DateTime.Now.Month, cellC[i].Day).ToString("yyyy-MM-dd"), TextOf(row, Resource.Id.textView104));
                Assert.Equal(cellC[i].Connections.ToString(), TextOf(row, Resource.Id.textView108));
                Assert.Equal(cellC[i].Ports.ToString(), TextOf(row, Resource.Id.textView109));
                Assert.Equal(cellC[i].RechargedConnections.ToString(), TextOf(row, Resource.Id.textView110));
            }

            // Switching to the second network reloads the list, and its last row is today.
            Dev.Select("spnNetwork", 1);
            Assert.Equal("Vodacom", Selected("spnNetwork"));
            DailyStat vodacom = BackEnd.DailyStats.Single(s => s.Customer == "TT1001" && s.Network == "Vodacom" && s.Day == DateTime.Now.Day);
            View today = Row("DailyStatsList", RowCount("DailyStatsList") - 1);
            Assert.Equal(vodacom.Connections.ToString(), TextOf(today, Resource.Id.textView108));
            Assert.Equal(vodacom.RechargedConnections.ToString(), TextOf(today, Resource.Id.textView110));
            // That network's rows hide the ports field.
            Assert.False(Shown(today, Resource.Id.textView109));
            AssertNoErrors();
        }

        [Fact]
        public void J19_DetailedPerformanceStatsShowOneRowPerStockCategory()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActDetailed_Performance_Stats));
            // Rows follow the back end's order of TT1001's categories, one row each.
            List<DetailedStat> stats = BackEnd.DetailedStats.Where(s => s.Customer == "TT1001").ToList();
            Assert.Equal(stats.Count, RowCount("DetailedResultsList"));
            for (int i = 0; i < stats.Count; i++)
            {
                View row = Row("DetailedResultsList", i);
                Assert.Equal(stats[i].StockCategory, TextOf(row, Resource.Id.textView100));
                Assert.Equal(stats[i].StarRating, TextOf(row, Resource.Id.textView102));
                Assert.Equal(stats[i].Shipped.ToString(), TextOf(row, Resource.Id.textView112));
                Assert.Equal(stats[i].Connected.ToString(), TextOf(row, Resource.Id.textView124));
                Assert.Equal(stats[i].CellC_Rica.ToString(), TextOf(row, Resource.Id.textView116));
                Assert.Equal(stats[i].SmartRica.ToString(), TextOf(row, Resource.Id.textView120));
                Assert.Equal(stats[i].Activated.ToString(), TextOf(row, Resource.Id.textView136));
                Assert.Equal(stats[i].Ported.ToString(), TextOf(row, Resource.Id.textView128));
                Assert.Equal(stats[i].Ported_Recharged.ToString(), TextOf(row, Resource.Id.textView132));
                // The update date is today minus DaysAgoUpdated days.
                Assert.Equal(DateTime.Now.AddDays(-stats[i].DaysAgoUpdated).ToString("yyyy-MM-dd"), TextOf(row, Resource.Id.textView113));
                // The ported-and-recharged row is for Cell C categories only.
                Assert.Equal(stats[i].StockCategory.StartsWith("CELLC"), Shown(row, Resource.Id.tableRow13));
            }
            AssertNoErrors();
        }

        [Fact]
        public void J20_TrainingGuideShowsItsFifteenPages()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActTraining));
            // Fifteen image views, numbered 1 to 15, each show the page drawable with the same
            // number.
            for (int page = 1; page <= 15; page++)
            {
                Assert.Equal("Page_" + page, Drawable("imgTrainingGuide" + page));
            }
            AssertNoErrors();
        }

        [Fact]
        public void J21_ContactUsShowsTheAccountHeaderAndTheContactDetails()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActContact_Us));
            // The header shows the logged-in number, the customer name and the customer code.
            Assert.Equal(MasterCell, Text("lblUserName"));
            Assert.Equal("Mzansi Connect Traders", Text("lblCustomerName"));
            Assert.Equal("TT1001", Text("lblCustomerNumber"));
            string screen = Dev.Screen();
            Assert.Contains("Call centre:", screen);
            Assert.Contains("Email:", screen);
            AssertNoErrors();
        }

        [Fact]
        public void J22_AboutShowsTheInstalledVersionAndOpensThePrivacyPolicy()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActAbout));
            // When the installed and latest versions match, the label reads Version 1.0, and the
            // upgrade button and the latest-version label stay hidden.
            Assert.Equal("Version 1.0", Text("AboutVersion"));
            Assert.False(Visible("btnUpgrade"));
            Assert.False(Visible("AboutActive"));

            // The privacy link is recorded as exactly one opened link, and the About screen stays
            // on top.
            Dev.Click("AboutPop");
            Assert.Equal("http://www.customerportal.example/app_privacy_policy.aspx", Assert.Single(Dev.Links));
            Assert.IsType<ActAbout>(Dev.Top);
            AssertNoErrors();
        }

        [Fact]
        public void J22_OnAnOldVersionAboutOffersTheUpgrade()
        {
            // The newer latest version must be set before login, because the login answer carries
            // a Version column.
            BackEnd.LatestVersion = "1.1";
            // The login here is done by hand rather than through LogIn, so the test first leaves
            // the registration screen if the app opened on it.
            if (Dev.Top is ActRegistration) Dev.Back();
            WaitFor<ActMainActivity>();
            Dev.Type("txtUsername", MasterCell);
            Dev.Type("txtPassword", MasterPassword);
            Dev.Click("btnLogin");
            // Logging in on an old version raises a dialog, and the false button dismisses it so
            // the results screen follows.
            WaitForDialog();
            Dev.Button(false);
            WaitFor<ActPerformanceResults>();
            Open(typeof(ActAbout));

            // The About texts now give both versions, and the upgrade button opens the store link
            // as the single recorded link.
            Assert.Equal("Your Version : 1.0", Text("AboutVersion"));
            Assert.Equal("The latest NorraNix Version : 1.1", Text("AboutActive"));
            Dev.Click("btnUpgrade");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.companyname.norranix", Assert.Single(Dev.Links));
            AssertNoErrors();
        }

        [Fact]
        public void J23_EveryPopupMenuItemOpensItsScreenAndLogoutReturnsToLogin()
        {
            // Maps each menu title to the screen it opens, and all fourteen titles must appear in
            // every popup menu, with Logout returning to the login screen.
            var screens = new Dictionary<string, Type>
            {
                { "Performance Results", typeof(ActPerformanceResults) },
                { "SIM Order", typeof(ActOrder_New) },
                { "Top Up Order", typeof(ActTopUpOrder) },
                { "Order Statuses", typeof(ActOrderStatuses) },
                { "Account", typeof(ActAccount) },
                { "Messages", typeof(ActMessageResponse) },
                { "Contact Us", typeof(ActContact_Us) },
                { "Training", typeof(ActTraining) },
                { "Announcements", typeof(ActAnnouncements) },
                { "About", typeof(ActAbout) },
                { "RAM Tracking", typeof(ActRAM_Tracking) },
                { "Daily Stats", typeof(ActDailyStats) },
                { "Detailed Performance Stats", typeof(ActDetailed_Performance_Stats) },
                { "Logout", typeof(ActMainActivity) },
            };
            LogIn();
            // For each screen with a popup menu, the loop reaches that screen, checks its menu,
            // opens every item and comes back, then logs out from it and logs in again for the
            // next one.
            foreach (Type owner in MenuButtons.Keys)
            {
                WaitLoaded();
                Activity screen = Dev.Top;
                // Compose is reached through the messages screen, the results screen is already on
                // top after login, and every other screen is reached through Open.
                if (owner == typeof(ActCompose_Message))
                {
                    screen = OpenCompose();
                }
                else if (owner != typeof(ActPerformanceResults))
                {
                    screen = Open(owner);
                }

                Dev.Click(MenuButtons[owner]);
                List<KeyValuePair<string, string>> items = MenuItems();
                // The sorted titles must equal the sorted keys, so every menu holds each title
                // once, with none missing or extra.
                Assert.Equal(screens.Keys.OrderBy(k => k), items.Select(i => i.Value).OrderBy(k => k));
                // Back closes the menu that was opened only to read it.
                Dev.Back();
                foreach (KeyValuePair<string, string> item in items.Where(i => i.Value != "Logout"))
                {
                    // Each item must open a new instance of its mapped screen, and BackTo then
                    // returns to the owner's own instance.
                    Choose(screens[item.Value], item.Key);
                    BackTo(screen);
                }

                Dev.Click(MenuButtons[owner]);
                Dev.Menu(items.Single(i => i.Value == "Logout").Key);
                WaitFor<ActMainActivity>();
                // LoggedIn defaults to true here, so a missing key fails as well as a stored true.
                Assert.False(OnUi(() => PreferenceManager.GetDefaultSharedPreferences(Dev.Top).GetBoolean("LoggedIn", true)));
                // Logging in again puts the results screen back on top for the next owner.
                LogIn();
            }
            AssertNoErrors();
        }

        [Fact]
        public void J24_AnAnswerAScreenCannotReadReachesTheErrorLog()
        {
            LogIn();
            WaitLoaded();
            // An announcement date the screen cannot parse.
            BackEnd.Announcements[0].DateCreated = "next week";
            // The unparseable date is planted after login, so it is only read when the
            // announcements screen loads.
            Open(typeof(ActAnnouncements));

            // The screen must report exactly one error that names the screen, the customer and the
            // bad value, and the app must not crash.
            ErrorLog log = Assert.Single(BackEnd.ErrorLogs);
            Assert.Equal("Announcements", log.Screen);
            Assert.Equal("TT1001", log.Customer);
            Assert.Contains("next week", log.Message);
            Assert.Empty(Dev.Crashes);
        }
    }
}
