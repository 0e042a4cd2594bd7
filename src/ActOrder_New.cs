/*
 * Runs the customer SIM stock order screen. OnCreate reads the login and order flags from shared
 * preferences and calls LoadTopData, which fills the header and the customer fields that every
 * request builder reads. It then asks the web service for the order status to choose between the
 * order table and a status message. Next it asks for the allowed quantities and builds one table
 * row per stock line, grouped in network order, with a Process Order button at the end. That
 * button runs ProcessOrder on a worker thread, which reads the quantities back from the rows by
 * view id, checks them and passes the order to CreateOrder. CreateOrder submits the order and
 * saves the order date, which OnCreate later uses to hide the table for a day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Preferences;
using Android.Text;
using System.Data;
using NorraNix;
using System.Threading;
using System.Net.NetworkInformation;

namespace NorraNix
{
    /// <summary>
    /// Activity for placing a stock order. Its state comes from shared preferences and from web
    /// service replies, and each reply's answer is read from the first row of the returned
    /// DataTable.
    /// </summary>
    [Activity(Label = "Customer Order", Icon = "@drawable/icon")]
    public class ActOrder_New : Activity
    {
        /// <summary>
        /// The order lines from the most recent ProcessOrder pass that were not zero. CreateOrder
        /// sends this list through DTO(List), so it must be assigned before CreateOrder runs.
        /// </summary>
        public List<OrderItems> orderitems;
        /// <summary>
        /// One entry per table row built in OnCreate, holding network, stock category, star and the
        /// maximum quantity (clamped at zero). ProcessOrder resets it to an empty list.
        /// </summary>
        public List<cOrderItem> items;
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// Built in LoadTopData. Its Count decides whether the linked-accounts button is shown, and
        /// listView2_ItemClick reads the chosen sub-account from its SubAccountitems.
        /// </summary>
        SubAccountsAdapter listSubAccountAdapter;
        public List<cDeliveryAdrsItem> Delivery_Adrsitems;
        DeliveryAdrsAdapter listDeliveryAdrsAdapter;
        /// <summary>
        /// Loaded from preferences by LoadTopData and sent as the customer value in every request
        /// DTO and error log. Until LoadTopData runs it is empty.
        /// </summary>
        string sCustomerCode = "";
        /// <summary>
        /// Read-row marker from preferences, kept as text with a default of "0", and passed on to
        /// the message helper in CheckMessages.
        /// </summary>
        string sReadRow = "";
        /// <summary>
        /// Delivery method from preferences. The value "RAM" makes ProcessOrder require a total of
        /// at least 30 units.
        /// </summary>
        string sDeliveryMethod = "";
        bool bAnnouncementRead = false;
        /// <summary>
        /// Loaded from the AllowTopUpOrder preference in OnCreate, defaulting to false.
        /// </summary>
        bool _allowTopUpOrder = false;
        /// <summary>
        /// One order line sent to the service. Qty stays as the text typed into the row, and
        /// StockCat is the row's description text.
        /// </summary>
        public class OrderItems
        {
            public string StockCat { get; set; }
            public string Qty { get; set; }
            
        }
        /// <summary>
        /// Screen name attached to every error log sent by SendErrorLog.
        /// </summary>
        string sScreenName = "Customer Order";
        /// <summary>
        /// The order table. OnCreate fills it with product rows and the Process Order row, and
        /// ProcessOrder walks its children to read the quantities back.
        /// </summary>
        TableLayout relt_Layout;

        /// <summary>
        /// Sets up the screen in a fixed order. Preferences and LoadTopData come first so the
        /// customer code is set before any request is built. Then the status request decides which
        /// views are visible. Then the quantity request fills the table. Any exception stops the
        /// setup at that point and is only logged.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Order);
            try
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

                // Starts the login screen when the user is not logged in. It does not return, so
                // the rest of the setup, including the service calls, still runs for this
                // instance.
                if (prefs.GetBoolean("LoggedIn", false) == false)
                {
                    var PopUpIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(PopUpIntent);
                }


                // Kept as text. Only the exact string "False" switches to the "do not qualify"
                // layout below, and a missing key counts as "True".
                var AllOrderFunc = prefs.GetString("AllowOrderFunction", "True");

                _allowTopUpOrder = prefs.GetBoolean("AllowTopUpOrder", false);

                // Must run before GetStatusDTO and GetDTO, because both read sCustomerCode, which
                // LoadTopData assigns.
                LoadTopData();

                ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.imgMenubutton1);
                // The popup menu is built anew on each tap and sends its item clicks to
                // onMenuItemClick.
                showPopupMenu.Click += delegate(object s, EventArgs arg)
                {

                    Android.Widget.PopupMenu popup = new Android.Widget.PopupMenu(this, showPopupMenu);
                    popup.Inflate(Resource.Menu.GenericMenu);
                    popup.MenuItemClick += (s1, arg1) =>
                    {
                        onMenuItemClick(arg1.Item);
                    };

                    popup.Show();

                };

                WebService _ws = new WebService();

                // The first cell of the first row is either a marker text ("Session Expired" or
                // "NO DATA") or the start of a status row with an AllowOrder column.
                DataTable dtStatus = _ws.CallService(GetStatusDTO());
                string sReturnValue = dtStatus.getRowValue(0, 0);
                // On an expired session the login screen is started, but the code falls through
                // and still builds the order table below.
                if (sReturnValue == "Session Expired")
                {
                    var sesIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(sesIntent);
                }
                else if ((sReturnValue != "NO DATA"))
                {
                    string sAllowOrder = dtStatus.getRowValue(0, "AllowOrder");
                    // The default of 1900-01-01 means no order has been saved yet, so the day
                    // difference below is very large and never blocks ordering.
                    string sLastOrderDate = prefs.GetString("LastOrderDate", "1900-01-01");

                    // Customer does not qualify: the order table is hidden and three buttons are
                    // shown instead, for a contact request, message responses and order statuses.
                    if (AllOrderFunc == "False")
                    {

                        FindViewById<TableLayout>(Resource.Id.relt_Layout).Visibility = ViewStates.Gone;
                        TextView txtStatus = FindViewById<TextView>(Resource.Id.txtStatus);

                        txtStatus.Text = "We see that you do not qualify for stock, please select an option for us to assist you:";
                        txtStatus.Visibility = ViewStates.Visible;

                        Button btnSendRequest = FindViewById<Button>(Resource.Id.btnSendReq);
                        btnSendRequest.Visibility = ViewStates.Visible;
                        // The contact request is sent only when the dialog's "close" button is
                        // pressed, not when the send button itself is tapped.
                        btnSendRequest.Click += delegate(object s, EventArgs arg)
                        {

                            var builder = new AlertDialog.Builder(this);
                            builder.SetMessage("Thank you for sending your request. We will be in touch with you.");
                            builder.SetIcon(Resource.Drawable.Ok);
                            builder.SetTitle("Message");
                            builder.SetPositiveButton("close", (s2, e1) =>
                            {
                                _ws.CallService(this.SendContactRequestDTO());
                            });
                            builder.Show();


                        };
                        Button btnMsgResponse = FindViewById<Button>(Resource.Id.btnMsgResponse);
                        btnMsgResponse.Visibility = ViewStates.Visible;
                        btnMsgResponse.Click += delegate(object s, EventArgs arg)
                        {
                            var rspIntent = new Intent(this, typeof(ActMessageResponse));
                            StartActivity(rspIntent);


                        };
                        Button btnViewStatus = FindViewById<Button>(Resource.Id.btnViewStatus);
                        btnViewStatus.Visibility = ViewStates.Visible;
                        btnViewStatus.Click += delegate(object s, EventArgs arg)
                        {
                            var statusIntent = new Intent(this, typeof(ActOrderStatuses));
                            StartActivity(statusIntent);


                        };


                    }
                    else
                    {
                        // Shows the table only when ordering is allowed and more than a full day
                        // has passed since the last saved order. For example, with AllowOrder "1"
                        // and a LastOrderDate 30 hours ago, TotalDays is 1.25 and the table shows.
                        // At 20 hours ago the next branch hides it. LastOrderDate must be text
                        // that DateTime.Parse accepts.
                        if (sAllowOrder == "1" && (DateTime.Now - DateTime.Parse(sLastOrderDate)).TotalDays > 1)
                        {
                            FindViewById<TableLayout>(Resource.Id.relt_Layout).Visibility = ViewStates.Visible;
                            FindViewById<TextView>(Resource.Id.txtStatus).Visibility = ViewStates.Gone;
                            FindViewById<Button>(Resource.Id.btnViewStatus).Visibility = ViewStates.Gone;
                        }
                        else if (sAllowOrder == "0" || (DateTime.Now - DateTime.Parse(sLastOrderDate)).TotalDays < 1)
                        {
                            FindViewById<TableLayout>(Resource.Id.relt_Layout).Visibility = ViewStates.Gone;
                            FindViewById<TextView>(Resource.Id.txtStatus).Visibility = ViewStates.Visible;

                            Button btnViewStatus = FindViewById<Button>(Resource.Id.btnViewStatus);
                            btnViewStatus.Visibility = ViewStates.Visible;
                            btnViewStatus.Click += delegate(object s, EventArgs arg)
                            {
                                var statusIntent = new Intent(this, typeof(ActOrderStatuses));
                                StartActivity(statusIntent);


                            };
                        } 
                  
                    }


                }

                // Runs from 0 upward across all networks and becomes the id of each row and of
                // every text and edit view in it. ProcessOrder looks rows up by these ids in the
                // same 0, 1, 2 order.
                int intRow = 0;
                WebService ws = new WebService();
                string strCountVal = "";
                string strNetVal = "";

                // Rows are added in this network order, so the table is grouped by network
                // whatever order the service returns.
                string[] netarray = { "Cell C", "Vodacom", "MTN", "Virgin Mobile", "Telkom" };

                items = new List<cOrderItem>();
 

                relt_Layout = FindViewById<TableLayout>(Resource.Id.relt_Layout);
                foreach (string netarryVal in netarray)
                {

                    // strNetVal only ever has the empty strCountVal appended, so it stays empty
                    // and this check passes for every name. The quantity service is therefore
                    // called once per name, five times in all.
                    if (!strNetVal.Contains(netarryVal))
                    {
                        // Each call returns all the customer's stock lines. Only those whose
                        // Network equals the current name are turned into rows in this pass.
                        DataTable dt = ws.CallService(this.GetDTO());
                        int rowCount;
                        string sNetValue = "";


                        rowCount = dt.getRowCount();
                        if (rowCount > 0)
                        {
                            for (var i = 0; i < rowCount; i++)
                            {
                                sNetValue = dt.getRowValue(i, "Network");
                          
                                // An empty Network value ends the scan of this reply, so any rows
                                // after it are ignored.
                                if (sNetValue == "")
                                {
                                    break;
                                }
                                string sNetwork = dt.getRowValue(i, "Network");
                                string sStockCat = dt.getRowValue(i, "StockCat");
                                string sStar = dt.getRowValue(i, "Star");
                                // A non-numeric Qty makes int.Parse throw. The outer catch then
                                // logs it, and neither the remaining rows nor the Process Order
                                // button get added. A negative quantity is shown and stored as 0.
                                int iMaxQty = int.Parse(dt.getRowValue(i, "Qty"));
                                if (iMaxQty < 0)
                                {
                                    iMaxQty = 0;
                                }

                                if (sNetValue == netarryVal)
                                {

                                    TableRow o_table_row = new TableRow(this);

                                    o_table_row.SetPadding(0, 5, 0, 5);
                                    o_table_row.Id = intRow;
                                    o_table_row.LayoutParameters = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                                    // Alternating backgrounds: rows 1, 3, 5 are white and rows 0,
                                    // 2, 4 use the cell drawable.
                                    if (intRow % 2 != 0)
                                    {

                                        o_table_row.SetBackgroundColor(Color.White);

                                    }
                                    else
                                    {

                                        o_table_row.SetBackgroundResource(Resource.Drawable.table_cell_layout);

                                    }


                                    ImageView o_view_product_image = new ImageView(this);
                                    o_view_product_image.SetPadding(0, 0, 0, 0);
                                    o_view_product_image.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                                    {
                                        Gravity = GravityFlags.Center

                                    };

                                    // Picks the network logo. A network name not listed here
                                    // leaves the image view empty.
                                    switch (sNetwork)
                                    {
                                        case "Cell C":
                                            o_view_product_image.SetImageResource(Resource.Drawable.Cellc);
                                            break;
                                        case "Vodacom":
                                            o_view_product_image.SetImageResource(Resource.Drawable.vodacom);
                                            break;
                                        case "MTN":
                                            o_view_product_image.SetImageResource(Resource.Drawable.MTN);
                                            break;
                                        case "Virgin":
                                            o_view_product_image.SetImageResource(Resource.Drawable.Virgin);
                                            break;
                                        case "Virgin Mobile":
                                            o_view_product_image.SetImageResource(Resource.Drawable.Virgin);
                                            break;

                                        case "Telkom":
                                            o_view_product_image.SetImageResource(Resource.Drawable.Telkom);
                                            break;

                                    }

                                    EditText o_EditText = new EditText(this);
                                    // The tag records the stock category on the quantity box,
                                    // while ProcessOrder reads the category from the description
                                    // TextView instead.
                                    o_EditText.Tag = "txt" + sStockCat;
                                    // Shares the row id with the row and its text views. That way,
                                    // calling FindViewById(intCount) on a child in ProcessOrder
                                    // finds the child itself.
                                    o_EditText.Id = intRow;
                                    o_EditText.SetCursorVisible(true);
                                    // At most five characters, entered as plain digits through the
                                    // number input class.
                                    o_EditText.SetFilters(new Android.Text.IInputFilter[] { new InputFilterLengthFilter(5) });
                                    o_EditText.SetTextColor(Color.Gray);
                                    o_EditText.SetBackgroundResource(Android.Resource.Drawable.EditText);
                                    o_EditText.InputType = Android.Text.InputTypes.ClassNumber;

                                    TextView o_view_productDesc = new TextView(this);
                                    o_view_productDesc.SetTextColor(Color.Gray);
                                    o_view_productDesc.Id = intRow;
                                    o_view_productDesc.SetPadding(5, 0, 0, 0);
                                    o_view_productDesc.Text = sStockCat;

                                    TextView o_view_product_MaxQty = new TextView(this);
                                    o_view_product_MaxQty.SetTextColor(Color.Gray);
                                    o_view_product_MaxQty.Id = intRow;
                                    o_view_product_MaxQty.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                                    {
                                        Gravity = GravityFlags.Center

                                    };
                                    o_view_product_MaxQty.Text = iMaxQty.ToString();

                                    TextView o_view_product_Star = new TextView(this);
                                    o_view_product_Star.SetTextColor(Color.Gray);
                                    o_view_product_Star.Id = intRow;
                                    o_view_product_Star.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                                    {
                                        Gravity = GravityFlags.Center

                                    };
                                    o_view_product_Star.SetPadding(5, 0, 0, 0);
                                    o_view_product_Star.Text = sStar;



                                    // This column order of image, description, star, quantity box
                                    // and maximum is what ProcessOrder depends on. It takes the
                                    // first TextView as the description and the first numeric
                                    // TextView after the box as the maximum.
                                    o_table_row.AddView(o_view_product_image);
                                    o_table_row.AddView(o_view_productDesc);
                                    o_table_row.AddView(o_view_product_Star);
                                    o_table_row.AddView(o_EditText);
                                    o_table_row.AddView(o_view_product_MaxQty);

                                    relt_Layout.AddView(o_table_row);
                                    intRow++;


                                    // Adds the row's data here as well, in the same order as the
                                    // table rows.
                                    items.Add(new cOrderItem { _Network = sNetwork, _StockCat = sStockCat, _Star = sStar, _MaxQty = iMaxQty });



                                }

                            }

                        }
                    }
                    strNetVal += strCountVal;
                }

                // The closing row gets no id, so it does not clash with the product row ids 0..n-1
                // used by ProcessOrder.
                TableRow ProcessRow = new TableRow(this);

                ProcessRow.SetPadding(0, 10, 0, 10);
                ProcessRow.SetBackgroundColor(Color.LightGray);
                ProcessRow.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                Button o_Btnprocess = new Button(this);
                o_Btnprocess.SetBackgroundResource(Resource.Drawable.submitbutton_layout);
                // Span 5 stretches the button across all five product columns.
                o_Btnprocess.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Center,
                    Span = 5

                };
                o_Btnprocess.Text = "Process Order";
                o_Btnprocess.SetTextColor(Color.White);




                ProcessRow.AddView(o_Btnprocess);
                relt_Layout.AddView(ProcessRow);
                // Only one click handler is attached. Each tap starts a new ProcessOrder pass.
                o_Btnprocess.Click += HandleClick;



                this.CheckMessages();

            }
            catch (System.Exception ex)
            {
                // Only the message is logged, and the screen stays in whatever state it reached
                // before the exception.
                this.SendErrorLog(ex.Message);
            }

        }
        /// <summary>
        /// Copies the customer details from preferences into the header views and into the fields
        /// that the request builders and message helper use. It then sets up the linked-accounts
        /// button.
        /// </summary>
        void LoadTopData()
        {
            try
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

                sCustomerCode = prefs.GetString("CustomerCode", "");

                string sMobileNumber = prefs.GetString("CellNumber", "");

                string sName = prefs.GetString("CustomerName", "");

                string sStarRating = prefs.GetString("StarRating", "");
                // Kept in a field so ProcessOrder can apply the RAM minimum.
                sDeliveryMethod = prefs.GetString("DeliveryMethod", "");

                sReadRow = prefs.GetString("ReadRow", "0");

                // Passed to CheckMessages along with sReadRow.
                bAnnouncementRead = prefs.GetBoolean("AnnouncementRead", false);



                FindViewById<TextView>(Resource.Id.fcontNameIDon1).Text = sMobileNumber;
                FindViewById<TextView>(Resource.Id.fcontName2ON1).Text = sName;
                FindViewById<TextView>(Resource.Id.FullName2).Text = sCustomerCode;

                ImageView imgView = FindViewById<ImageView>(Resource.Id.fcontNameStarIDN1);

                // A rating made only of asterisks is mapped to its length, and any other rating
                // has its asterisks removed. For example, "***" gives "3" (star3), "" gives "0"
                // (star0), "4" stays "4" and "2*" gives "2". Anything above "5", such as "******"
                // which becomes "6", falls to the default star0.
                switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                {
                    case "":
                        imgView.SetImageResource(Resource.Drawable.star0);
                        break;
                    case "0":
                        imgView.SetImageResource(Resource.Drawable.star0);
                        break;
                    case "1":
                        imgView.SetImageResource(Resource.Drawable.star);
                        break;
                    case "2":
                        imgView.SetImageResource(Resource.Drawable.star2);
                        break;
                    case "3":
                        imgView.SetImageResource(Resource.Drawable.star3);
                        break;
                    case "4":
                        imgView.SetImageResource(Resource.Drawable.star4);
                        break;
                    case "5":
                        imgView.SetImageResource(Resource.Drawable.star5);
                        break;

                    default:
                        imgView.SetImageResource(Resource.Drawable.star0);
                        break;

                }

                ImageButton btnSubAccounts = FindViewById<ImageButton>(Resource.Id.btnSub);


                listSubAccountAdapter = new SubAccountsAdapter(this);

                // With fewer than two accounts there is nothing to switch to, so the button is
                // hidden and gets no click handler.
                if (listSubAccountAdapter.Count < 2)
                {
                    btnSubAccounts.Visibility = ViewStates.Gone;
                }
                else
                {

                    // Each tap inflates a new dialog that shares the same adapter, and it attaches
                    // listView2_ItemClick to the new list view.
                    btnSubAccounts.Click += delegate(object s, EventArgs arg)
                    {
                        var querybuilder = new AlertDialog.Builder(this);
                        View view = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.SubAccounts_Header, null);
                        querybuilder.SetView(view);
                        querybuilder.SetIcon(Resource.Drawable.Ok);
                        querybuilder.SetTitle("Linked Accounts");
                        ListView lstSubAccounts = view.FindViewById<ListView>(Resource.Id.dlglstSubAccounts);

                        lstSubAccounts.Adapter = listSubAccountAdapter;
                        lstSubAccounts.ItemClick += listView2_ItemClick;
                        querybuilder.SetPositiveButton("close", (s2, e1) =>
                        {
                        });
                        querybuilder.Show();
                    };

                }


            }
            catch (System.Exception ex)
            {
                this.SendErrorLog(ex.Message);
            }

        }



        /// <summary>
        /// Builds the request sent from the contact dialog in OnCreate. The customer code goes in
        /// both as a query value and as a form value, together with a fixed message text.
        /// </summary>
        string SendContactRequestDTO()
        {
            DTO ANdto = new DTO { Query = "Send Contact Request" };
            ANdto.AddQueryValue("Customer", sCustomerCode.ToString());
            ANdto.AddFormValue("Message", "Client requested to be contacted.");
            ANdto.AddFormValue("Customer", sCustomerCode.ToString());
            return ANdto.getDTO();

        }
        /// <summary>
        /// Hands the messages button and the announcement state loaded by LoadTopData to
        /// cMessageHelper, which decides what to show. It must run after LoadTopData.
        /// </summary>
        public void CheckMessages()
        {
            ImageButton imag = FindViewById<ImageButton>(Resource.Id.imgMessages1);
            cMessageHelper msg = new cMessageHelper();

            msg.DisplayMessages(imag, this.ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);

        }
        /// <summary>
        /// Sends the error text together with the current customer code and this screen's name.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender error = new cErrorSender();
            error.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);

        }
        /// <summary>
        /// Request builders follow one pattern: a DTO with a query name, the customer code or a row
        /// number as a query value, and the serialized string returned by getDTO.
        /// </summary>
        string GetReadAnnouncementsDTO()
        {

            DTO Gdto = new DTO { Query = "Announcements Count" };

            Gdto.AddQueryValue("Customer", sCustomerCode.ToString());


            return Gdto.getDTO();

        }
        string GetAnnouncementsDTO()
        {

            DTO Gdto = new DTO { Query = "Announcement" };

            Gdto.AddQueryValue("Customer", sCustomerCode.ToString());


            return Gdto.getDTO();

        }
        string GetMessageDTO()
        {
            DTO Gdto = new DTO { Query = "Customer Message" };
            Gdto.AddQueryValue("Customer", sCustomerCode.ToString());
            return Gdto.getDTO();

        }
        /// <summary>
        /// Identifies the message by the given row number rather than by the customer.
        /// </summary>
        string GetMsgStatusDTO(int intRow)
        {

            DTO Gdto = new DTO { Query = "Message Status" };
            Gdto.AddQueryValue("ROW", intRow.ToString());
            return Gdto.getDTO();

        }

        protected override void OnResume()
        {
            base.OnResume();


        }

        /// <summary>
        /// Request for the allowed quantities. Each reply row carries Network, StockCat, Star and
        /// Qty, and OnCreate turns these into table rows.
        /// </summary>
        string GetDTO()
        {

            DTO Gdto = new DTO { Query = "Allowed Quantity" };
            Gdto.AddQueryValue("Customer", sCustomerCode.ToString());
            return Gdto.getDTO();

        }
        /// <summary>
        /// Status request whose reply decides, in OnCreate, which layout is visible. Its AllowOrder
        /// column holds "1" or "0".
        /// </summary>
        string GetStatusDTO()
        {

            DTO Gdto = new DTO { Query = "Request Status V2" };
            Gdto.AddQueryValue("Customer", sCustomerCode.ToString());
            return Gdto.getDTO();

        }
        /// <summary>
        /// Builds the order request. StockCat and Qty are added as repeated form pairs in list
        /// order, so the list's order is the order sent. An empty list still produces a request
        /// with only the customer and date fields.
        /// </summary>
        public string DTO(List<OrderItems> orderitems)
        {

            DTO Gdto = new DTO();
            Gdto.Query = "Customer Stock Order";
            Gdto.AddFormValue("OrderedByCustomer", sCustomerCode.ToString());
            Gdto.AddFormValue("Customer", sCustomerCode.ToString());
            foreach (OrderItems ord in orderitems)
            {
                Gdto.AddFormValue("StockCat", ord.StockCat);
                Gdto.AddFormValue("Qty", ord.Qty);

            }

            // The date text uses the current culture's default format from DateTime.ToString.
            Gdto.AddFormValue("DateAdded", DateTime.Now.ToString());
            return Gdto.getDTO();

        }
        /// <summary>
        /// Click handler of the Process Order button. All the work is done in ProcessOrder.
        /// </summary>
        public void HandleClick(object sender, EventArgs e)
        {
            ProcessOrder();
        }
        /// <summary>
        /// Submits the lines in the orderitems field. It can run on the ProcessOrder worker thread
        /// or inside a dialog button callback, so every view change is posted with RunOnUiThread.
        /// </summary>
        public void CreateOrder()
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
            // The editor is taken here but only committed in the success callback, so a failed
            // order leaves LastOrderDate unchanged.
            ISharedPreferencesEditor editor = prefs.Edit();

            WebService ws = new WebService();
            // Any result other than the exact text "Successful" is treated as a failure and the
            // user is asked to retry; so is a failed call, which is logged.
            string sResult = "";
            try
            {
                // A thrown exception leaves sResult empty, which leads to the failure toast below.
                sResult = ws.CallService((this.DTO(orderitems))).getRowValue(0, 0).ToString();
            }
            catch (System.Exception ex)
            {
                this.SendErrorLog(ex.Message.ToString());
            }
            if (sResult == "Successful")
            {
                RunOnUiThread(() =>
                {
                    FindViewById<TableLayout>(Resource.Id.relt_Layout).Visibility = ViewStates.Gone;
                    TextView txtStatus = FindViewById<TextView>(Resource.Id.txtStatus);
                    txtStatus.Text = "Thank you for your order request. Your order request been captured and attended to.";
                    txtStatus.Visibility = ViewStates.Visible;
                    FindViewById<Button>(Resource.Id.btnViewStatus).Visibility = ViewStates.Gone;
                    // Saved in the default DateTime format. OnCreate reads it back with
                    // DateTime.Parse, so for the next day the table is hidden on this device.
                    editor.PutString("LastOrderDate", DateTime.Now.ToString());
                    editor.Apply();
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(this, "Sorry, an error occured while processing your order. Please try again.", ToastLength.Long).Show();
                });
            }

        }
        /// <summary>
        /// Shows a progress dialog, then validates and submits the order on a background thread.
        /// The dialog is dismissed on each exit path: empty order, too much quantity, the RAM
        /// minimum, the address dialog buttons, direct submission and failure.
        /// </summary>
        public void ProcessOrder()
        {
            try
            {
                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("Processing order...");
                // The dialog can be cancelled by the user, but the worker thread keeps running
                // anyway.
                mDialog.SetCancelable(true);
                mDialog.Show();
                // These flags and the per-row values are captured by the thread delegate and reset
                // after each completed row.
                bool bMorethanAllowedQTY = false;
                bool bRowCompleted = false;
                bool bIsEmptyOrder = true;
                string v_StockCatVal = "";
                string v_QtyMaxVal = "";
                string v_QtyVal = "";
                int TotalQty = 0;

                // The loop below reads view text from this thread and only posts dialogs and
                // toasts back through RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        // Both lists are rebuilt from the on-screen rows on every attempt, so repeated
                        // presses never add duplicate items. Each attempt fills its own order list and
                        // hands it to the field only when it is complete, so a second press cannot mix
                        // its rows into this one.
                        List<OrderItems> orderitems = new List<OrderItems>();
                        items = new List<cOrderItem>();
                        int intCount = 0;
                        // Iterates over every child of the table, but reads the row found by the
                        // running id intCount rather than child i. This relies on the product rows
                        // having ids 0..n-1 in table order.
                        for (int i = 0; i < relt_Layout.ChildCount; i++)
                        {
                            if (relt_Layout.GetChildAt(i).GetType() == typeof(TableRow))
                            {
                                // Returns null once intCount passes the last product row, for
                                // example when reaching the Process Order row, which has no id.
                                // Nothing is read in that case.
                                TableRow tr = FindViewById<TableRow>(intCount);
                                if (tr != null)
                                {

                                    for (int x = 0; x < tr.ChildCount; x++)
                                    {
                                        Android.Views.View y = tr.GetChildAt(x);
                                        // The first TextView in the row is the description,
                                        // because the image comes first and is not a TextView.
                                        if (y.GetType() == typeof(TextView) && v_StockCatVal == "")
                                        {
                                            v_StockCatVal = y.FindViewById<TextView>(intCount).Text.ToString();

                                        }
                                        if (y.GetType() == typeof(EditText) && v_QtyVal == "")
                                        {
                                            v_QtyVal = y.FindViewById<EditText>(intCount).Text.ToString();
                                            if (v_QtyVal == "")
                                            {
                                                v_QtyVal = "0";
                                            }

                                            // Any entered text other than "0" marks the order as
                                            // non-empty, even if no row is later added for it.
                                            if (v_QtyVal != "0")
                                            {
                                                bIsEmptyOrder = false;
                                            }

                                        }
                                        // The max quantity is the numeric TextView after the
                                        // quantity box, so a numeric description or star before the
                                        // box is not taken for it. For a row with description
                                        // "Prepaid", star "3", input "" and max "10", v_QtyMaxVal is
                                        // the "10".
                                        if (y.GetType() == typeof(TextView))
                                        {

                                            int n;

                                            bool isNumeric = int.TryParse(y.FindViewById<TextView>(intCount).Text.ToString(), out n);

                                            // Only the first numeric TextView after the box is kept,
                                            // and it is what marks the row as complete. A row with no
                                            // such TextView never completes, so intCount stays put and
                                            // the next pass looks up the same row id again.
                                            if (v_QtyMaxVal == "" & isNumeric & v_QtyVal != "")
                                            {
                                                v_QtyMaxVal = y.FindViewById<TextView>(intCount).Text.ToString();
                                                bRowCompleted = true;
                                            }

                                        }



                                    }

                                }

                            }

                            if (bRowCompleted == true)
                            {
                                // An empty box or a lone "-" counts as zero so that int.Parse below
                                // does not throw. Any other non-numeric text still throws, and the
                                // catch of this worker thread reports the order as failed.
                                if ((v_QtyVal == "") || (v_QtyVal == "-"))
                                {
                                    v_QtyVal = "0";
                                }
                                // Exceeding the maximum on any row sets the flag, but the
                                // remaining rows are still read. For example, a quantity of 15
                                // against a maximum of 10 blocks the whole order.
                                if (int.Parse(v_QtyVal) > int.Parse(v_QtyMaxVal))
                                {
                                    bMorethanAllowedQTY = true;
                                }

                                // Moving to the next row id only happens here, once a row has been
                                // fully read.
                                intCount++;
                                bRowCompleted = false;
                                if (v_QtyVal != "0")
                                {
                                    // Zero lines are left out of the order. For example,
                                    // quantities 20, 0 and 15 give two lines and a TotalQty of 35.
                                    orderitems.Add(new OrderItems { StockCat = v_StockCatVal, Qty = v_QtyVal });

                                    TotalQty = int.Parse(v_QtyVal) + TotalQty;
                                
                                }
                          

                                v_StockCatVal = "";
                                v_QtyVal = "";
                                v_QtyMaxVal = "";
                            }
                        }

                        // The local list is published to the field before any check, so
                        // CreateOrder, whether called here or from the address dialog, sends
                        // exactly this pass's lines.
                        this.orderitems = orderitems;

                        // Checks run in this order: empty order, then over-maximum, then the RAM
                        // minimum, then address confirmation.
                        if (bIsEmptyOrder == false)
                        {

                            if (bMorethanAllowedQTY == false)
                            {

                                // For example, a RAM customer ordering a total of 25 gets this
                                // alert and nothing is sent, while a total of 30 goes through.
                                if ((sDeliveryMethod == "RAM") && (TotalQty < 30))
                                {

                                    AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);

                                    alertDialog.SetMessage("Customers using RAM delivery method cannot order less than 30 sims. Please contact Talratra for further assistance.");
                                    alertDialog.SetIcon(Resource.Drawable.alerticon);
                                    alertDialog.SetTitle("Message");
                                    alertDialog.SetPositiveButton("Ok", (s1, e1) =>
                                    {
                                        RunOnUiThread(() =>
                                        {
                                            mDialog.Dismiss();
                                        });

                                    });
                                    RunOnUiThread(() =>
                                    {
                                        alertDialog.Show();
                                    });

                                }
                                else
                                {

                           
                                // Unless the activity was started with DetailsUpdated set, the
                                // customer must first confirm a delivery address from the list
                                // shown by DeliveryAdrsAdapter.
                                if (Intent.GetBooleanExtra("DetailsUpdated", false) == false)
                                {


                                    // The adapter and the dialog builder are created on this
                                    // worker thread, and the dialog is only shown through
                                    // RunOnUiThread.
                                    listDeliveryAdrsAdapter = new DeliveryAdrsAdapter(this);
                                    AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);

                                    View view = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.ConfirmLocation, null);
                                    alertDialog.SetView(view);

                                    alertDialog.SetIcon(Resource.Drawable.Ok);

                                    alertDialog.SetTitle("Address Confirmation");

                                    ListView listDRGAdrs = view.FindViewById<ListView>(Resource.Id.lstAdrs);
                                    listDRGAdrs.Adapter = listDeliveryAdrsAdapter;

                                    alertDialog.SetPositiveButton("Yes, Continue", (s1, e1) =>
                                    {

                                        // Runs inside the dialog button callback, so the order
                                        // request is made from that callback rather than from the
                                        // worker thread.
                                        CreateOrder();
                                        RunOnUiThread(() =>
                                        {
                                            mDialog.Dismiss();
                                        });

                                    });
                                    // Opens the account screen with OrderCaptured set and sends
                                    // nothing. The order has to be placed again afterwards.
                                    alertDialog.SetNegativeButton("No, Update Details", (s2, e2) =>
                                    {
                                            var AccountIntent = new Intent(this, typeof(ActAccount));
                                            AccountIntent.PutExtra("OrderCaptured", true);
                                            RunOnUiThread(() =>
                                            {
                                                StartActivity(AccountIntent);
                                                mDialog.Dismiss();
                                        });


                                    });

                                    RunOnUiThread(() =>
                                    {
                                        alertDialog.Show();

                                    });

                                }
                                else
                                {

                                    // Details were already confirmed, so the order is sent
                                    // directly from the worker thread.
                                    CreateOrder();
                                    RunOnUiThread(() =>
                                    {
                                        mDialog.Dismiss();
                                    });
                                }
                                }
                            }
                            else
                            {
                                // The toast and the dismissal are posted as two separate UI
                                // actions, which run in the order posted.
                                RunOnUiThread(() =>
                                {
                                    Android.Widget.Toast.MakeText(this, "You cannot order more than your allowed quantity.", ToastLength.Long).Show();
                                });
                                RunOnUiThread(() =>
                                {
                                    mDialog.Dismiss();
                                });

                            }

                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                Android.Widget.Toast.MakeText(this, "You cannot send an empty order. All your quantities are zero.", ToastLength.Long).Show();
                            });

                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failed call (the delivery addresses, or the order itself) is logged
                        // and reported, and the progress dialog is closed.
                        this.SendErrorLog(ex.Message.ToString());
                        RunOnUiThread(() =>
                        {
                            Android.Widget.Toast.MakeText(this, "Sorry, an error occured while processing your order. Please try again.", ToastLength.Long).Show();
                        });
                        RunOnUiThread(() =>
                        {
                            mDialog.Dismiss();
                        });
                    }
                })).Start();
            }
            catch (System.Exception ex)
            {
                // Catches only failures while creating and showing the progress dialog or starting
                // the thread. Errors inside the thread are caught by its own handler.
                this.SendErrorLog(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Switches to a linked sub-account. The chosen account's code, name and order flag are
        /// written to preferences, and a new instance of this screen is opened, which reads them
        /// back in LoadTopData.
        /// </summary>
        public void listView2_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            try
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

                ISharedPreferencesEditor editor = prefs.Edit();

                // e.Position indexes the adapter's own list, the same list shown in the dialog.
                var item = listSubAccountAdapter.SubAccountitems[e.Position];


                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    var OrderIntent = new Intent(this, typeof(ActOrder_New));
                    OrderIntent.PutExtra("CustomerCode", item.SubCustomerCode);
                    // Top-up ordering is always turned off for the chosen sub-account.
                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerName", item.SubCustomerName);
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
                    editor.PutBoolean("AllowTopUpOrder", false);
                    // Apply updates the in-memory preferences at once, so the new instance started
                    // next already sees the new customer code.
                    editor.Apply();
                    RunOnUiThread(() =>
                    {
                        // This instance is not finished, so it stays below the new one.
                        StartActivity(OrderIntent);
                    });
                    RunOnUiThread(() =>
                    {
                        mDialog.Dismiss();
                    });
                })).Start();



            }
            catch (System.Exception ex)
            {
                this.SendErrorLog(ex.Message);
            }
        }
        /// <summary>
        /// Handles the popup menu from OnCreate. Each known item opens its screen and returns true.
        /// Any other item goes to the base options handling.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {


            var prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.Menu_Perf_Stats:
                    var PerfStatsIntent = new Intent(this, typeof(ActPerformanceResults));
                    StartActivity(PerfStatsIntent);
                    return true;

                case Resource.Id.Menu_SIM_Order:
                    // Opens a new instance of this same order screen, which repeats the status and
                    // quantity requests.
                    var OrderIntent = new Intent(this, typeof(ActOrder_New));
                    StartActivity(OrderIntent);
                    return true;
                case Resource.Id.Menu_Top_Order:
                    var TopupIntent = new Intent(this, typeof(ActTopUpOrder));
                    StartActivity(TopupIntent);
                    return true;
                case Resource.Id.Menu_Order_Status:
                    var StatusIntent = new Intent(this, typeof(ActOrderStatuses));
                    StartActivity(StatusIntent);
                    return true;
                case Resource.Id.Menu_My_Account:
                    var AccountIntent = new Intent(this, typeof(ActAccount));
                    StartActivity(AccountIntent);
                    return true;
                case Resource.Id.Menu_Customer_Msg:
                    var CustMsgIntent = new Intent(this, typeof(ActMessageResponse));
                    StartActivity(CustMsgIntent);
                    return true;

                case Resource.Id.Menu_Conn_Code:
                    var CusContactIntent = new Intent(this, typeof(ActContact_Us));
                    StartActivity(CusContactIntent);
                    return true;



                // Clears the login flag before finishing and going back to the login screen, so
                // any screen that checks LoggedIn afterwards sends the user to log in.
                case Resource.Id.Menu_Logout:

                    ISharedPreferencesEditor editor = prefs.Edit();
                    editor.PutBoolean("LoggedIn", false);
                    editor.Apply();
                    prefs.Dispose();
                    this.Finish();
                    var LogoutIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(LogoutIntent);

                    return true;
                case Resource.Id.Menu_Training:
                    var TrainingIntent = new Intent(this, typeof(ActTraining));
                    StartActivity(TrainingIntent);
                    return true;
                case Resource.Id.Menu_Announce:
                    var AnnouncIntent = new Intent(this, typeof(ActAnnouncements));
                    StartActivity(AnnouncIntent);
                    return true;
                case Resource.Id.Menu_About:
                    var AboutIntent = new Intent(this, typeof(ActAbout));
                    StartActivity(AboutIntent);
                    return true;

                case Resource.Id.Menu_RAM_Tracking:
                    var RamIntent = new Intent(this, typeof(ActRAM_Tracking));
                    StartActivity(RamIntent);
                    return true;

                case Resource.Id.Menu_Daily_Stats:
                    var StatsIntent = new Intent(this, typeof(ActDailyStats));
                    StartActivity(StatsIntent);
                    return true;

                case Resource.Id.Menu_Det_Perf_Stats:
                    var DetStatsIntent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    StartActivity(DetStatsIntent);
                    return true;


                // The base class gets to decide whether unknown items are consumed.
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
