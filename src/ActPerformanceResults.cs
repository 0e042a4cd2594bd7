/*
 * Shows a logged-in customer's per-network performance figures for a chosen month or the year to
 * date, along with a star rating, a way to switch between linked accounts, a service-rating dialog
 * and a navigation menu. OnCreate reads the session and customer details from the default shared
 * preferences and sends the user to the login screen when there is no session. Otherwise it wires
 * up the views and the month spinner, whose selection handler turns the chosen name into a period
 * string and calls Populate_Data. Populate_Data sends a request to the web service on a background
 * thread, folds the returned rows into one cResultItem per network, and hands the list to a
 * ResultsAdapter on the UI thread. Each request is built as a DTO string by a small helper method
 * and sent through WebService.CallService, and exceptions are reported through cErrorSender.
 */
using System;
using System.Collections.Generic;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using System.Threading;
 
namespace NorraNix
{

    /// <summary>
    /// Screen state is kept in instance fields. The customer details are read once from preferences
    /// in OnCreate, while sPeriod and bIsCurrentMonth are set by the month spinner before each load
    /// and read later by the background thread in Populate_Data.
    /// </summary>
    [Activity(Label = "Performance Results", Icon = "@drawable/icon")]
    public class ActPerformanceResults : Activity
    {

        /// <summary>
        /// Replaced on the UI thread after each finished load with the list that the results
        /// adapter shows.
        /// </summary>
        public List<cResultItem> items;
        public List<cSubAccountItem> SubAccountitems;
        ResultsAdapter listAdapter;
        /// <summary>
        /// Built in OnCreate. Its count decides whether the linked-accounts button is shown.
        /// listView2_ItemClick reads this adapter's SubAccountitems by the clicked position, so the
        /// dialog's ListView must be bound to this same instance.
        /// </summary>
        SubAccountsAdapter  listSubAccountAdapter;

        public List<cRateOurServiceItem> RateOurServiceItems;
 
        RateOurServiceAdapter  listRateOurServiceAdapter;

        /// <summary>
        /// Holds the text of the network spinner's selection, as written by
        /// spinnerNetwork_ItemSelected.
        /// </summary>
        string sNetwork = "";
        /// <summary>
        /// Sent with every error report from SendErrorLog as the screen the error came from.
        /// </summary>
        string sScreenName = "Performance Results";
        /// <summary>
        /// Set by spnMonths_ItemSelected to a four-digit year, a dash and a two-digit month, or to
        /// the text "Year to date", and passed to GetDTO as the period.
        /// </summary>
        string sPeriod = "";

        string sCustomerCode = "";
        string sCellNumber = "";
        string sPassword = "";
        /// <summary>
        /// Read from preferences either as a run of asterisks or as text holding a digit. The
        /// switch in OnCreate accepts both forms.
        /// </summary>
        string sStarRating = "";
        /// <summary>
        /// Passed unchanged to the message helper in CheckMessages. It defaults to "0" when the
        /// preference is missing.
        /// </summary>
        string sReadRow = "";

        /// <summary>
        /// The value 1 marks the first session after registering or resetting the password.
        /// CheckLoginStaus writes 0 back to preferences once it has shown the prompt.
        /// </summary>
        int IsFirstTimeLogin;
        bool bIsCustomerRated;
        /// <summary>
        /// Written by the month spinner handler on the UI thread and read by the background load.
        /// It turns zero counts into "-" and is copied into each cResultItem.
        /// </summary>
        bool bIsCurrentMonth;
        bool bLoggedIn;
        bool bAnnouncementRead;

        /// <summary>
        /// Setup runs in a fixed order: the layout, then the session check, then the preference
        /// reads, then the views and handlers. The whole body sits inside one try, so any exception
        /// stops the remaining setup and is sent to SendErrorLog.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout has to be set before any FindViewById call below, or those calls would
            // find no views.
            SetContentView(Resource.Layout.PerformanceResults);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();

                // Clears the first-installation flag. It only writes to preferences when the flag
                // is still set.
                if (prefs.GetBoolean("FirstTimeInstallation", false) == true)
                {
                    editor.PutBoolean("FirstTimeInstallation", false);
                    editor.Apply();
                }
             
                bLoggedIn = prefs.GetBoolean("LoggedIn", false);
                 
                // The session counts as missing when the LoggedIn preference is false or the
                // shared session key is null or empty. In that case the login screen is started
                // and none of the views below are set up. Finish is not called here.
                if (bLoggedIn == false || Common.SessionKey == "" || Common.SessionKey == null)
                {
                    Intent LogInIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(LogInIntent);
                }
                else
                {
                    sCustomerCode = prefs.GetString("CustomerCode", "");
                    IsFirstTimeLogin = prefs.GetInt("IsFirstTimeLogin", 0);
                    sCellNumber = prefs.GetString("CellNumber", "");
                    sStarRating = prefs.GetString("StarRating", "");
                    sReadRow = prefs.GetString("ReadRow", "0");
                    sPassword = prefs.GetString("Password", "");
                    bAnnouncementRead = prefs.GetBoolean("AnnouncementRead", false);
                    bIsCustomerRated = prefs.GetBoolean("CustomerRated", false);

                    string sCustomerName = prefs.GetString("CustomerName", "");

                    // Must come after IsFirstTimeLogin is read above, because CheckLoginStaus
                    // decides from that field whether to show the change-password prompt.
                    CheckLoginStaus();

                    FindViewById<TextView>(Resource.Id.txtUserName).Text = sCellNumber;
                    FindViewById<TextView>(Resource.Id.txtCustomerName).Text = sCustomerName.Trim();
                    FindViewById<TextView>(Resource.Id.txtCustomerCode).Text = sCustomerCode;

                    ImageView imgRating = FindViewById<ImageView>(Resource.Id.imgRating);

                    // When the rating holds only asterisks, Trim('*') leaves an empty string and
                    // the key becomes the count of asterisks, so "***" gives "3". Otherwise the
                    // asterisks are removed, so "4" and "4*" both give "4". An empty rating gives
                    // "0", and six asterisks give "6", which falls to the default Star0.
                    switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                    {
                        case "": { imgRating.SetImageResource(Resource.Drawable.Star0); break; }
                        case "0": { imgRating.SetImageResource(Resource.Drawable.Star0); break; }
                        case "1": { imgRating.SetImageResource(Resource.Drawable.Star1); break; }
                        case "2": { imgRating.SetImageResource(Resource.Drawable.Star2); break; }
                        case "3": { imgRating.SetImageResource(Resource.Drawable.Star3); break; }
                        case "4": { imgRating.SetImageResource(Resource.Drawable.Star4); break; }
                        case "5": { imgRating.SetImageResource(Resource.Drawable.Star5); break; }
                        default: { imgRating.SetImageResource(Resource.Drawable.Star0); break; }
                    }
               
                    Spinner spnMonthFilter = FindViewById<Spinner>(Resource.Id.spnMonthFilter);
                    string[] monthArray = Get_Month_Data();
                    // The handler is attached before the adapter is set, so the spinner's
                    // selection events reach spnMonths_ItemSelected, which starts each load.
                    spnMonthFilter.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnMonths_ItemSelected);
                    var monthAdapter = new ArrayAdapter(this, Resource.Layout.Spinner, Resource.Id.txtSpinnerText, monthArray);
                    spnMonthFilter.Adapter = monthAdapter;

                    ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.imgMenu);
 
                    // A new PopupMenu is inflated on every tap, and each of its item clicks is
                    // routed to onMenuItemClick.
                    showPopupMenu.Click += (object s, EventArgs arg) =>
                    {
                        PopupMenu popup = new PopupMenu(this, showPopupMenu);
                        popup.MenuInflater.Inflate(Resource.Menu.MainNavigationMenu, popup.Menu);
                        popup.MenuItemClick += (s1, arg1) =>
                        {
                            onMenuItemClick(arg1.Item);
                        };
                        popup.Show();
                    };

                    ImageButton btnSelectedAccount = FindViewById<ImageButton>(Resource.Id.btnSelectedAccount);
 
                    // With fewer than two linked accounts the button is hidden, so the account
                    // chooser only appears when there is more than one account to pick from.
                    listSubAccountAdapter = new SubAccountsAdapter(this);

                    if (listSubAccountAdapter.Count < 2)
                    {
                        btnSelectedAccount.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // Each tap inflates a fresh Verification layout and binds it to the shared
                        // sub-account adapter. The close button has an empty handler, so tapping
                        // it only dismisses the dialog.
                        btnSelectedAccount.Click += (object s3, EventArgs arg) =>
                        {
                            AlertDialog.Builder alert = new AlertDialog.Builder(this);

                            var inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
                            var dialogView = inflater.Inflate(Resource.Layout.Verification, null);

                            alert.SetView(dialogView);
                            alert.SetIcon(Resource.Drawable.view_information_Grey_48);
                            alert.SetTitle("Linked Accounts");

                            ListView listView = dialogView.FindViewById<ListView>(Resource.Id.lstViewVerification);
                            listView.Adapter = listSubAccountAdapter;
                            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(listView2_ItemClick);

                            alert.SetPositiveButton("close", (s2, e1) =>
                            {

                            });

                            alert.Show();

                        };
                    }

                    Button btnRateOurService = FindViewById<Button>(Resource.Id.btnRateOurService);

                    // The rating button is hidden once the CustomerRated preference is true. It is
                    // still given a click handler below.
                    if (bIsCustomerRated == true)
                    {
                        btnRateOurService.Visibility = ViewStates.Gone;
                    }

                    listRateOurServiceAdapter = new RateOurServiceAdapter(this);

                    btnRateOurService.Click += (object s, EventArgs e) =>
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);

                        LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
                        var dialogView = inflater.Inflate(Resource.Layout.RateOurServices, null);

                        alert.SetView(dialogView);
                        alert.SetIcon(Resource.Drawable.view_information_Grey_48);
                        alert.SetTitle("Rate Our Service");

                        // On Submit, the bar's float value is turned into text with ToString and
                        // sent together with the comment. Only a reply whose first cell is
                        // "Successful" shows the thank-you toast and sends the follow-up message.
                        // Any other reply produces no feedback.
                        alert.SetPositiveButton("Submit", (s1, e1) =>
                        {

                            RatingBar Rating = dialogView.FindViewById<RatingBar>(Resource.Id.ratingBar);
                            TextView txtComment = dialogView.FindViewById<TextView>(Resource.Id.txtComment);
                            WebService ws = new WebService();

                            DataTable dtRating = ws.CallService(SendRatingDTO(Rating.Rating.ToString(), txtComment.Text));

                            if (dtRating.getRowValue(0, 0).ToString() == "Successful")
                            {
                                RunOnUiThread(() => { Toast.MakeText(this, "Thank you for your Rating.", ToastLength.Short).Show(); });
                                // A successful rating is also appended as a "Call Center" customer
                                // message with row number 129. The text is escaped first, e.g.
                                // "a<b" becomes "a&lt;b".
                                ws.CallService(GetDTOAppend(getXMLString("Comment:" + txtComment.Text + ". Rating:" + Rating.Rating.ToString()), "Call Center", sCustomerCode, 129));
                            }

                        });

                        alert.SetNegativeButton("Cancel", (s2, e2) =>
                        {

                        });

                        alert.Show();
                    };

                    // Runs last, after all views are in place, because it passes the message
                    // button to cMessageHelper.
                    CheckMessages();
                }
            }
            catch (Exception exp)
            {
                // Catches failures from both the preference reads and the view setup. After this,
                // the screen stays partly set up.
                SendErrorLog(exp.Message);
            }
        }

        /// <summary>
        /// Builds a "Customer Message" request that appends a message at the given row number. The
        /// caller passes the text already escaped.
        /// </summary>
        string GetDTOAppend(string sMessage, string sRecipientType, string sFrom, int RowNumber)
        {
            DTO d = new DTO();
            d.Query = "Customer Message";
            d.AddQueryValue("AppendRow", RowNumber.ToString());
            // The "u" pattern writes DateTime.Now as local time in a fixed 20-character form
            // ending in "Z". Dropping the last character keeps the first 19 characters and removes
            // that zone marker. The value is not converted to UTC.
            d.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            d.AddFormValue("Message", sMessage);
            d.AddFormValue("RecipientType", sRecipientType);
            d.AddFormValue("From", sFrom);
            return d.getDTO();
        }
    
        /// <summary>
        /// Escapes the five XML special characters so that user text, such as a rating comment, can
        /// be placed inside the request body.
        /// </summary>
        public string getXMLString(string content)
        {
            // The ampersand must be replaced first. Otherwise the '&' in entities added by the
            // later replacements would be escaped again, e.g. "<" would end up as "&amp;lt;".
            content = content.Replace("&", "&amp;");
            content = content.Replace("<", "&lt;");
            content = content.Replace(">", "&gt;");
            content = content.Replace("'", "&apos;");
            content = content.Replace("\"", "&quot;");
            
            return content;
        }

        protected override void OnResume()
        {
            base.OnResume();

             
        }

        /// <summary>
        /// Called from catch blocks on both the UI thread and background threads. Every report
        /// carries the current customer code and the screen name.
        /// </summary>
        private void SendErrorLog(string sErrorMsg )
        {
            cErrorSender oErrorSender = new cErrorSender();
            oErrorSender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }



        /// <summary>
        /// The two query keys are joined with a comma, and the values are joined the same way in
        /// the same order. For example, code "ABC1" with the year-to-date period gives "ABC1,Year
        /// to date". The sCustomerCode parameter hides the field of the same name.
        /// </summary>
        private string GetDTO(string Period, string sCustomerCode)
        {
            DTO dto = new DTO();
            dto.Query = "Performance Results";
            dto.AddQueryValue("Customer,Period", sCustomerCode + "," + Period);
            return dto.getDTO();
        }

        /// <summary>
        /// Create rating dto for Rate Our Service function
        /// </summary>
        private string SendRatingDTO(string sRating, string sComment)
        {
           // The customer code is sent both as the query value and as a form value. Device is sent
           // empty, and DateSent uses the same trimmed "u" format as GetDTOAppend.
           DTO dto = new DTO();
           dto.Query = "Customer Ratings";
           dto.AddQueryValue("Customer", sCustomerCode);
           dto.AddFormValue("DateSent", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
           dto.AddFormValue("Rating", sRating);
           dto.AddFormValue("Device", "");
           dto.AddFormValue("Customer", sCustomerCode);
           dto.AddFormValue("Comment", sComment);
           return dto.getDTO(); 
        }

        private string SendMsgStatusDTO(int RowNumber, int MsgCount)
        {
            // Builds a "Message Status" request for one row. The customer code fills both the
            // Sender and the Customer fields, and MsgCount is sent as MessageSendCount.
            DTO dto = new DTO();
            dto.Query = "Message Status";
            dto.AddQueryValue("ROW", RowNumber.ToString());
            dto.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            dto.AddFormValue("Sender", sCustomerCode);
            dto.AddFormValue("Customer", sCustomerCode);
            dto.AddFormValue("MessageSendCount", MsgCount.ToString());
            return dto.getDTO();
        }

        /// <summary>
        /// Function to restart the login
        /// </summary>
        private string Get_No_DTO(string UserName, string Customer)
        {
            // Sends the stored password as both OldPassword and NewPassword. The UserName and
            // Customer arguments do not appear in the request.
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            DTO dto = new DTO();
            dto.Query = "RESETLOGIN";
            dto.AddFormValue("OldPassword", prefs.GetString("Password", ""));
            dto.AddFormValue("NewPassword", prefs.GetString("Password", ""));
            return dto.getDTO();
        }

        /// <summary>
        /// Shows a progress dialog on the UI thread, then does the request and the parsing on a new
        /// thread. Every view change is posted back with RunOnUiThread. Callers pass the
        /// sCustomerCode field, and the period and current-month flag are read from the fields
        /// while the thread runs.
        /// </summary>
        protected void Populate_Data(string sCustomerCode = "")
        {
            try
            {
                var progressDialog = new ProgressDialog(this);
                progressDialog.SetMessage("Loading results...");
                progressDialog.SetCancelable(true);
                progressDialog.Show();

                ThreadStart threadStart = new ThreadStart(delegate
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);

                        // Cuts a suffix in parentheses together with the character just before it,
                        // so "ABC1 (Main)" becomes "ABC1". A code that starts with "(" gives
                        // Substring a length of -1, which throws, and the catch below logs the
                        // exception.
                        if (sCustomerCode.Contains("("))
                        {
                            sCustomerCode = sCustomerCode.Substring(0, sCustomerCode.IndexOf("(") - 1);
                        }

                        WebService ws = new WebService();
                        DataTable dtStats = ws.CallService(GetDTO(sPeriod, sCustomerCode));

                        // A "Session Expired" reply opens the login screen, and the reply is not
                        // parsed as results.
                        if (dtStats.getRowValue(0, 0) == "Session Expired")
                        {
                            RunOnUiThread(() => { progressDialog.SetMessage("Logging out..."); });
                            System.Threading.Thread.Sleep(800);
                            Intent LogInIntent = new Intent(this, typeof(ActMainActivity));
                            StartActivity(LogInIntent);
                            RunOnUiThread(() => { progressDialog.Dismiss(); });
                            return;
                        }

                        // Each network starts from the count "0" and the date "--". A type that
                        // has no row for that network is shown with these values.
                        string shipped = "0", connected = "0", rica = "0", smartrica = "0", ported = "0", activated = "0", recharged = "0";
                        string shippedDateUpdated = "--", connectedDateUpdated = "--", ricaDateUpdated = "--", smartricaDateUpdated = "--", portedDateUpdated = "--", activatedDateUpdated = "--", recharged_ported_DateUpdated = "--";
                        string strNetwork = "", PrevNetwork = "";

                        // The order of this array fixes the order of the rows in the results list.
                        string[] NetworkArray = new string[] { "CellC", "Vodacom", "MTN", "Virgin", "Telkom" };

                        // Each load fills its own list, so two overlapping loads do not write into
                        // one another's results.
                        List<cResultItem> items = new List<cResultItem>();

                        foreach (string Network in NetworkArray)
                        {
                            // A network is processed only when its name is not yet contained in
                            // PrevNetwork.
                            if (!PrevNetwork.Contains(Network))
                            {
                                shipped = "0";
                                connected = "0";
                                rica = "0";
                                smartrica = "0";
                                ported = "0";
                                activated = "0";
                                recharged = "0";
                                shippedDateUpdated = "--";
                                connectedDateUpdated = "--";
                                ricaDateUpdated = "--";
                                smartricaDateUpdated = "--";
                                portedDateUpdated = "--";
                                activatedDateUpdated = "--";
                                recharged_ported_DateUpdated = "--";
                                // A reply whose first cell is "NO DATA", or one with no rows, adds
                                // nothing for this network, and the empty-list message then shows.
                                int RowCount = dtStats.getRowCount();
                                string sRowNetwork = "";
                                string strPackageValue = dtStats.getRowValue(0, 0);

                                if (RowCount > 0 && strPackageValue != "NO DATA")
                                {
                                    bool bShowStat = false;
                                    // Every row is scanned once for each network. When two rows
                                    // share a network and type, the later row's quantity and date
                                    // overwrite the earlier ones.
                                    for (int I = 0; I < RowCount; I++)
                                    {
                                        sRowNetwork = dtStats.getRowValue(I, "Network");
                                        // The type text is decoded from "&amp;" so that a row type
                                        // of "Ported &amp; Recharged" matches the case "Ported &
                                        // Recharged".
                                        string sType = dtStats.getRowValue(I, "Type").Replace("&amp;", "&");

                                        if (sRowNetwork == Network)
                                        {
                                            bShowStat = true;
                                            switch (sType)
                                            {
                                                case "Activated": { activated = dtStats.getRowValue(I, "Quantity"); activatedDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "Connected": { connected = dtStats.getRowValue(I, "Quantity"); connectedDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "RICA": { rica = dtStats.getRowValue(I, "Quantity"); ricaDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "SMARTRICA": { smartrica = dtStats.getRowValue(I, "Quantity"); smartricaDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "Shipped": { shipped = dtStats.getRowValue(I, "Quantity"); shippedDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "Ported": { ported = dtStats.getRowValue(I, "Quantity"); portedDateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }
                                                case "Ported & Recharged": { recharged = dtStats.getRowValue(I, "Quantity"); recharged_ported_DateUpdated = dtStats.getRowValue(I, "DateUpdated"); break; }

                                            }
                                        }
                                    }

                                    // For the current or previous month, a count of exactly "0" is
                                    // shown as "-". The comparison is done on strings, so any
                                    // other text is left as it is.
                                    if (bIsCurrentMonth == true)
                                    {
                                        if (activated == "0") { activated = "-"; };
                                        if (connected == "0") { connected = "-"; };
                                        if (rica == "0") { rica = "-"; };
                                        if (smartrica == "0") { smartrica = "-"; };
                                        if (shipped == "0") { shipped = "-"; };
                                        if (ported == "0") { ported = "-"; };
                                        if (recharged == "0") { recharged = "-"; };
                                    }

                                    // A network is listed when at least one row names it, even if
                                    // none of its row types match a case above.
                                    if (bShowStat == true)
                                    {
                                        items.Add(new cResultItem
                                        {
                                            Network = Network,
                                            Shipped = shipped,
                                            Connected = connected,
                                            Rica = rica,
                                            SmartRica = smartrica,
                                            Ported = ported,
                                            Activated = activated,
                                            Ported_Recharged = recharged,
                                            ShippedDateUpdated = shippedDateUpdated,
                                            ConnectedDateUpdated = connectedDateUpdated,
                                            ActivatedDateUpdated = activatedDateUpdated,
                                            RicaDateUpdated = ricaDateUpdated,
                                            SmartRicaDateUpdated = smartricaDateUpdated,
                                            PortedDateUpdated = portedDateUpdated,
                                            Ported_RechargedPortedDateUpdated = recharged_ported_DateUpdated,
                                            IsCurrentMonth = bIsCurrentMonth
                                        });
                                    }
                                }
                            }
                            PrevNetwork = PrevNetwork + strNetwork;
                        }

                        // The new list and adapter are published on the UI thread. txtNoDatafound
                        // is shown only when the adapter holds no rows.
                        RunOnUiThread(() =>
                        {
                            this.items = items;
                            listAdapter = new ResultsAdapter(this, items);
                            FindViewById<ListView>(Resource.Id.lstResults).Adapter = listAdapter;

                            TextView txtNoDatafound = this.FindViewById<TextView>(Resource.Id.txtNoDatafound);

                            if (listAdapter.Count < 1)
                            {
                                txtNoDatafound.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                txtNoDatafound.Visibility = ViewStates.Gone;
                            }
                        });
                    }
                    catch (Exception exp)
                    {
                        // A failed call is logged, and the progress dialog below still closes.
                        SendErrorLog(exp.Message);
                    }

                    // Runs after both a successful load and a caught exception. The
                    // session-expired path closes the dialog itself before it returns.
                    RunOnUiThread(() => { progressDialog.Dismiss(); });
                });
                // The thread is not kept anywhere. Each spinner selection starts another load, and
                // whichever load finishes last sets the list.
                new Thread(threadStart).Start();
            }
            catch (Exception exp)
            {
                SendErrorLog(exp.Message);
            }
        }

        /// <summary>
        /// Check the login status
        /// </summary>
        protected void CheckLoginStaus()
        {

            // The flag is set back to 0 before the prompt is shown, so it appears only once. "Yes"
            // opens the change-password screen. "No" sends the reset-login request, and the reply
            // is read but not acted on.
            if (IsFirstTimeLogin == 1)
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutInt("IsFirstTimeLogin", 0);
                editor.Apply();

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("This is your first login session since you have registered or reset your password. Would you like to change your password?");
                alert.SetTitle("Message");
                alert.SetIcon(Resource.Drawable.HelpIcon);

                alert.SetPositiveButton("Yes", (s, e1) =>
                {
                    Intent ChangePasswordIntent = new Intent(this, typeof(ActChangePassword));
                    StartActivity(ChangePasswordIntent);
                });

                alert.SetNegativeButton("No", (s, e1) =>
                {
                    WebService ws = new WebService();
                    string reply = ws.CallService(Get_No_DTO(sCellNumber, sCustomerCode)).getRowValue(0, 0);
                });

                alert.Create().Show();
            }
        }

        /// <summary>
        /// Returns six spinner entries: the current month's name, the four months before it, then
        /// "Year to date". In March the entries are March, February, January, December, November
        /// and "Year to date". spnMonths_ItemSelected maps months later than the current one to the
        /// previous year.
        /// </summary>
        protected string[] Get_Month_Data()
        {

            string[] months = new string[6]; 

            for (int n = 0; n < months.Length; n++)
            {
                // Month names are English whatever the device culture, as the spinner handler
                // matches English names only.
                months[n] = n == (months.Length - 1) ? "Year to date" : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:MMMM}", DateTime.Now.AddMonths(-n)); 
           }

            return months;
        }

        /// <summary>
        /// Hands the message button, the application context, the announcement-read flag, the read
        /// row and the customer code to cMessageHelper, which decides what the button shows.
        /// </summary>
        public void CheckMessages()
          {
            ImageButton btnMessageResponse = FindViewById<ImageButton>(Resource.Id.btnMessageResponse);
            cMessageHelper oMessageHelper = new cMessageHelper();
            oMessageHelper.DisplayMessages(btnMessageResponse, ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);
          }

        private string GetReadAnnouncementsDTO()
        {
            // Builds an "Announcements Count" query for the current customer.
            DTO dto = new DTO();
            dto.Query = "Announcements Count";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetAnnouncementsDTO()
        {
            // Builds an "Announcement" query for the current customer.
            DTO dto = new DTO();
            dto.Query = "Announcement";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetMessageDTO()
        {
            // Builds a "Customer Message" query for the current customer. Unlike GetDTOAppend, it
            // sends no form values.
            DTO dto = new DTO();
            dto.Query = "Customer Message";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetMsgStatusDTO(int intRow)
        {
            // Builds a "Message Status" query for one row number. Unlike SendMsgStatusDTO, it
            // sends no form values.
            DTO dto = new DTO();
            dto.Query = "Message Status";
            dto.AddQueryValue("ROW", intRow.ToString());
            return dto.getDTO();
        }

        /// <summary>
        /// Switches to the clicked linked account. The account is stored in preferences as the
        /// current customer, and a new instance of this screen is started, which reads those
        /// preferences again in OnCreate. The code is also put on the intent as an extra. Any
        /// exception here is caught and dropped without logging.
        /// </summary>
        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();

                cSubAccountItem item = listSubAccountAdapter.SubAccountitems[e.Position];

                var mDialog = new ProgressDialog(this);

                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();


                ThreadStart thread = new ThreadStart(delegate
                {
                    System.Threading.Thread.Sleep(1000);

                    Intent ResultsIntent = new Intent(this, typeof(ActPerformanceResults));

                    ResultsIntent.PutExtra("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    // Appending "" turns a null name into an empty string, and turns the order
                    // flag into its text form before it is stored.
                    editor.PutString("CustomerName", item.SubCustomerName + "");
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction + "");
                    editor.PutBoolean("AllowTopUpOrder", item.AllowTopUpOrderFunction);
                    // Apply updates the in-memory preferences at once, so the new screen started
                    // below already reads the chosen account.
                    editor.Apply();
                  
                    RunOnUiThread(() => { StartActivity(ResultsIntent); });

                    RunOnUiThread(() => { mDialog.Dismiss(); });

                });
                new Thread(thread).Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load data based on month selected
        /// </summary>
        private void spnMonths_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The selected entry's text is the English month name from Get_Month_Data or "Year to
            // date". A month name is turned into its number and a current-year period, and "Year
            // to date" leaves iIndex at 0.
            Spinner spinner = (Spinner)sender;
            sPeriod = string.Format("{0}", spinner.GetItemAtPosition(e.Position));

            int iIndex = 0;

            switch(sPeriod)
            {
                case "January":  { iIndex = 1; sPeriod = DateTime.Now.Year + "-01"; break; }
                case "February":  { iIndex = 2; sPeriod = DateTime.Now.Year + "-02"; break; }
                case "March":  { iIndex = 3; sPeriod = DateTime.Now.Year + "-03"; break; }
                case "April":  { iIndex = 4; sPeriod = DateTime.Now.Year + "-04"; break; }
                case "May":  { iIndex = 5; sPeriod = DateTime.Now.Year + "-05"; break; }
                case "June":  { iIndex = 6; sPeriod = DateTime.Now.Year + "-06"; break; }
                case "July":  { iIndex = 7; sPeriod = DateTime.Now.Year + "-07"; break; }
                case "August":  { iIndex = 8; sPeriod = DateTime.Now.Year + "-08"; break; }
                case "September":  {  iIndex = 9; sPeriod = DateTime.Now.Year + "-09"; break; }
                case "October":  { iIndex = 10; sPeriod = DateTime.Now.Year + "-10"; break; }
                case "November":  { iIndex = 11; sPeriod = DateTime.Now.Year + "-11"; break; }
                case "December":  { iIndex = 12; sPeriod = DateTime.Now.Year + "-12"; break; }
                case "Year to date":  { sPeriod = "Year to date"; break; }              
            }

            // A month later than the current one must belong to last year. In March, "November"
            // gives iIndex 11, which is greater than 3, so the previous year is joined to
            // Substring(4), which is "-11".
            if (iIndex > DateTime.Now.Month)
            {
                sPeriod = (DateTime.Now.Year - 1) + sPeriod.Substring(4);
            }

            // Both the current month and the one before count as "current", so zeros show as "-".
            // In March, March and February are flagged; in January, January and December.
            // "Year to date" (iIndex 0) is never flagged.
            if (DateTime.Now.Month == iIndex)
            {
                bIsCurrentMonth = true;
            }
            else if(iIndex > 0 && (DateTime.Now.Month - iIndex + 12) % 12 == 1)
            {
                bIsCurrentMonth = true;
            }
            else
            {
                bIsCurrentMonth = false;
            }

            // Each selection reloads the data with the period and current-month flag set just
            // above.
            Populate_Data(sCustomerCode);
        }

        private void spinnerNetwork_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Stores the selected network text and reloads the data for the current customer.
            Spinner spinner = (Spinner)sender;
            sNetwork = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            Populate_Data(sCustomerCode);
        }

        /// <summary>
        /// Menu function
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            // Each known item starts its screen and returns true. "Performance Results" starts a
            // fresh instance of this screen. Only Logout clears the LoggedIn flag, finishes this
            // activity and opens the login screen. Any other item falls through to the base
            // OnOptionsItemSelected.
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);

            switch (item.ItemId)
            {
                case Resource.Id.mnuPerformanceResults:
                    {
                        Intent ActPerResults = new Intent(this, typeof(ActPerformanceResults));
                        StartActivity(ActPerResults);
                        return true;
                    }
                case Resource.Id.mnuNewOrder:
                    {
                        Intent ActOrder_New = new Intent(this, typeof(ActOrder_New));
                        StartActivity(ActOrder_New);
                        return true;
                    }
                case Resource.Id.mnuRewardsOrder:
                    {
                        Intent ActRewardsOrder = new Intent(this, typeof(ActTopUpOrder));
                        StartActivity(ActRewardsOrder);
                        return true;
                    }
                case Resource.Id.mnuOrderHistory:
                    {
                        Intent ActOrderHistory = new Intent(this, typeof(ActOrderStatuses));
                        StartActivity(ActOrderHistory);
                        return true;
                    }
                case Resource.Id.mnuRAMTracking:
                    {
                        Intent ActRAMTracking = new Intent(this, typeof(ActRAM_Tracking));
                        StartActivity(ActRAMTracking);
                        return true;
                    }
                case Resource.Id.mnuAccount:
                    {
                        Intent ActAccount = new Intent(this, typeof(ActAccount));
                        StartActivity(ActAccount);
                        return true;
                    }
                case Resource.Id.mnuMessageResponse:
                    {
                        Intent ActMessageResponses = new Intent(this, typeof(ActMessageResponse));
                        StartActivity(ActMessageResponses);
                        return true;
                    }

                case Resource.Id.mnuContact_Us:
                    {
                        Intent ActContactUs = new Intent(this, typeof(ActContact_Us));
                        StartActivity(ActContactUs);
                        return true;
                    }
                case Resource.Id.mnuLogout:
                    {
                        ISharedPreferencesEditor editor = prefs.Edit();
                        editor.PutBoolean("LoggedIn", false);
                        editor.Apply();
                        prefs.Dispose();
                        Finish();
                        Intent LogInIntent = new Intent(this, typeof(ActMainActivity));
                        StartActivity(LogInIntent);
                        return true;
                    }
                    
                case Resource.Id.mnuTraining:
                    {
                        Intent ActTraining = new Intent(this, typeof(ActTraining));
                        StartActivity(ActTraining);
                        return true;
                    }
               
                case Resource.Id.mnuAnnouncements:
                    {
                        Intent ActAnnouncements = new Intent(this, typeof(ActAnnouncements));
                        StartActivity(ActAnnouncements);
                        return true;
                    }

                case Resource.Id.mnuAbout:
                    {
                        Intent ActAbout = new Intent(this, typeof(ActAbout));
                        StartActivity(ActAbout);
                        return true;
                    }
                case Resource.Id.mnuDailyStats:
                    {
                        Intent DailyStats = new Intent(this, typeof(ActDailyStats));
                        StartActivity(DailyStats);
                        return true;
                    }
                case Resource.Id.mnuPerformanceStats:
                   {
                        Intent ActDetailed_Performance_Stats = new Intent(this, typeof(ActDetailed_Performance_Stats));
                        StartActivity(ActDetailed_Performance_Stats);
                        return true;
                    }

                default: { return base.OnOptionsItemSelected(item); }
            }
        }
    }
}
