/*
 * Shows consignment tracking events for the customer saved in shared preferences, along with a
 * header (cell number, name, code, star-rating image), a popup navigation menu, a linked-account
 * picker and a message button. OnCreate copies the saved preferences into fields, then
 * AddTrackingItems, LoadHeaderDetails and CheckMessages read those fields. AddTrackingItems works
 * on its own thread: it fetches the parcel reference through the app's web service, queries the
 * tracking service with it, parses the XML events and posts the list back to the UI thread.
 * Choosing a linked account rewrites the preferences and starts this activity again, so it reloads
 * for that account.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using System.Xml;

namespace NorraNix
{
    [Activity(Label = "RAM Tracking", Icon = "@drawable/icon")]
    public class ActRAM_Tracking : Activity
    {
        /// <summary>
        /// Rebuilt on the worker thread each time AddTrackingItems runs and then handed to the
        /// adapter, so it holds only the latest load's events, in reverse of the reply order.
        /// </summary>
        public List<cRAMTrackingItems> items;
        private RAMTrackingAdapter listAdapter;
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// Created in LoadHeaderDetails. Its Count decides whether the linked-accounts button
        /// shows, and listView2_ItemClick indexes its SubAccountitems by the tapped row position.
        /// </summary>
        private SubAccountsAdapter listSubAccountAdapter;

        /// <summary>
        /// Filled from preferences in OnCreate. It is the Customer value in every DTO query built
        /// below and is sent with each error log.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// Raw preference text; LoadHeaderDetails accepts either a run of asterisks or a digit, as
        /// its switch shows.
        /// </summary>
        private string sStarRating = "";
        private string sReadRow = "";
        private bool bAnnouncementRead = false;
        private string sScreenName = "RAM Tracking";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ram_tracking);

            try
            {
                ISharedPreferences pref = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                sCustomerCode = pref.GetString("CustomerCode", "");
                string sCellnumber = pref.GetString("CellNumber", "");
                string sCustomerName = pref.GetString("CustomerName", "");
                sStarRating = pref.GetString("StarRating", "");
                // ReadRow defaults to "0" and AnnouncementRead to false when never saved; both go
                // unchanged to the message helper in CheckMessages.
                sReadRow = pref.GetString("ReadRow", "0");
                bAnnouncementRead = pref.GetBoolean("AnnouncementRead", false);
                

                FindViewById<TextView>(Resource.Id.txtCellNumber).Text = sCellnumber;
                FindViewById<TextView>(Resource.Id.txtCustomerName).Text = sCustomerName;
                FindViewById<TextView>(Resource.Id.txtCustomercode).Text = sCustomerCode;
                
                // All three calls read fields set above. AddTrackingItems returns at once because
                // its work runs on its own thread. An exception in LoadHeaderDetails skips
                // CheckMessages, since the one catch below covers the whole sequence.
                AddTrackingItems();
                LoadHeaderDetails();
                CheckMessages();
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Reports with the current customer code, so an error raised before the preferences are
        /// read carries an empty code.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            sender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        public void LoadHeaderDetails()
        {
            ImageView imgStarRating = FindViewById<ImageView>(Resource.Id.img_Star_Rating);
            // Two forms of rating map to one key. If the text is only asterisks, its length is
            // used: "***" trims to "", so the key is "3". Otherwise asterisks are stripped: "*4"
            // gives "4". An empty preference has length 0 and lands on "0". Both "******" (key
            // "6") and any non-digit text fall to the default and show zero stars.
            switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
            {
                case "":
                    imgStarRating.SetImageResource(Resource.Drawable.zeroStar);
                    break;
                case "0":
                    imgStarRating.SetImageResource(Resource.Drawable.zeroStar);
                    break;
                case "1":
                    imgStarRating.SetImageResource(Resource.Drawable.oneStar);
                    break;
                case "2":
                    imgStarRating.SetImageResource(Resource.Drawable.twoStar);
                    break;
                case "3":
                    imgStarRating.SetImageResource(Resource.Drawable.threeStar);
                    break;
                case "4":
                    imgStarRating.SetImageResource(Resource.Drawable.fourStar);
                    break;
                case "5":
                    imgStarRating.SetImageResource(Resource.Drawable.fiveStar);
                    break;
                default:
                    imgStarRating.SetImageResource(Resource.Drawable.zeroStar);
                    break;
            }

            var showPopupMenu = FindViewById<ImageButton>(Resource.Id.mnuOptions);
            // A new PopupMenu is built on every tap, so each shown menu has exactly one
            // MenuItemClick handler, which routes to onMenuItemClick.
            showPopupMenu.Click += (s, arg) =>
            {
                var popupMenu = new PopupMenu(this, showPopupMenu);
                popupMenu.Inflate(Resource.Menu.menu);

                popupMenu.MenuItemClick += (s1, arg1) =>
                {
                    onMenuItemClick(arg1.Item);
                };

                popupMenu.Show();
            };

            var btnSubAccounts = FindViewById<ImageButton>(Resource.Id.mnuSubAccounts);
            listSubAccountAdapter = new SubAccountsAdapter(this);

            // The picker is offered only for two or more accounts. With zero or one, the button is
            // removed from the layout and no click handler is attached.
            if (listSubAccountAdapter.Count < 2)
            {
                btnSubAccounts.Visibility = ViewStates.Gone;
            }
            else
            {
                // Each tap inflates a fresh list view and dialog but reuses the same adapter, so
                // the rows shown match the SubAccountitems that the item-click handler indexes.
                btnSubAccounts.Click += (s3, arg) =>
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                    View view = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.AccountListView, null);
                    alert.SetView(view);
                    alert.SetIcon(Resource.Drawable.icon3);
                    alert.SetTitle("Linked Accounts");

                    ListView listView2 = view.FindViewById<ListView>(Resource.Id.listViewAccount);
                    listView2.Adapter = listSubAccountAdapter;
                    listView2.ItemClick += listView2_ItemClick;

                    // The close button only dismisses the dialog; picking a row is what switches
                    // account.
                    alert.SetPositiveButton("close", (s2, e1) => { });
                    Dialog dialog = alert.Show();

                };

            }
        }

        public void AddTrackingItems()
        {
            try
            {
                // Cancelable, so the user can back out of the wait while the worker keeps running.
                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("Loading RAM information...");
                mDialog.SetCancelable(true);
                mDialog.Show();
                // The worker thread makes the tracking calls and hands the views to the UI
                // thread. The list fill and the dialog dismissal are posted in that order, so the
                // dialog closes after the list has been set; a failed call is logged.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    try
                    {
                        items = new List<cRAMTrackingItems>();

                        RAM_WS.TrackingWS RAMws = new RAM_WS.TrackingWS();

                        //logon
                        string LogonResult = RAMws.Logon("YOUR_RAM_ACCOUNT", "YOUR_RAM_PASSWORD");

                        // This is a second, separate web service call. It returns an empty string
                        // when no parcel reference exists, and that empty string is still sent to
                        // the tracking call.
                        string sRamRef = GetRamRef();

                        //call tracking ws
                        XmlNode WSCallResult = RAMws.ConsignmentTrackingByShipperReference("YOUR_RAM_ACCOUNT", LogonResult, sRamRef);


                        //get data
                        if (WSCallResult != null)
                        {
                            // Only direct children named TrackEvents are searched, and within them
                            // only TrackEvent nodes. Each event needs ConsignmentStatus, DateTime
                            // and Description children: if one is missing, the indexer yields
                            // null, InnerText throws, the catch below logs it and no list is
                            // shown.
                            foreach (XmlNode parent in WSCallResult.ChildNodes)
                            {
                                if (parent.Name == "TrackEvents" && parent.HasChildNodes)
                                {
                                    foreach (XmlNode node in parent.ChildNodes)
                                    {
                                        if (node.Name == "TrackEvent")
                                        {
                                            // Every row gets the same reference, since one call
                                            // tracks one parcel.
                                            items.Add(new cRAMTrackingItems()
                                            {
                                                Ref = sRamRef,
                                                Status = node["ConsignmentStatus"].InnerText,
                                                DateAdded = node["DateTime"].InnerText,
                                                Description = node["Description"].InnerText
                                            });

                                        }
                                    }
                                }
                            }
                        }

                        // Reverses the reply order: events received A, B, C display as C, B, A.
                        items.Reverse();

                        // Views may only be touched on the UI thread, so the adapter is bound
                        // here.
                        RunOnUiThread(() =>
                        {
                            TableLayout table = FindViewById<TableLayout>(Resource.Id.tblMain);

                            // Get our listview
                            var listView = FindViewById<ListView>(Resource.Id.ramList);
                            listAdapter = new RAMTrackingAdapter(this, items);
                            listView.Adapter = listAdapter;

                            // The table and the no-data text are toggled opposite each other: zero
                            // events hides the table and shows txtNoRAMLogic, one or more does the
                            // reverse.
                            if (listAdapter.Count < 1)
                            {
                                table.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                table.Visibility = ViewStates.Visible;
                            }

                            TextView txtNoRAMLogic = FindViewById<TextView>(Resource.Id.txtNoRAMLogic);
                        
                            if (listAdapter.Count < 1)
                            {
                                txtNoRAMLogic.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                txtNoRAMLogic.Visibility = ViewStates.Gone;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        SendErrorLog(ex.Message);
                    }

                    // Posted outside the try, so the dialog is dismissed whether or not the load
                    // failed.
                    RunOnUiThread(() =>
                    {
                        mDialog.Dismiss();
                    });

                })).Start();
            }
            catch (Exception ex)
            {
                // Catches failures while showing the dialog or starting the thread, not those
                // raised inside the thread.
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Switches the app to the tapped linked account.
        /// </summary>
        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences pref = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = pref.Edit();

                // The position indexes the adapter's own list, the same list the dialog rows were
                // drawn from.
                cSubAccountItem item = listSubAccountAdapter.SubAccountitems[e.Position];

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    // Waits one second before switching, keeping the progress message on screen at
                    // least that long.
                    System.Threading.Thread.Sleep(1000);

                    var RAMTracking_Intent = new Intent(this, typeof(ActRAM_Tracking));
                    RAMTracking_Intent.PutExtra("CustomerCode", item.SubCustomerCode);
                    // The new activity's OnCreate reads CustomerCode from preferences, not from
                    // the intent extra, so these writes are what switch the account. Apply updates
                    // the in-memory preferences at once, so the values are visible before
                    // StartActivity runs below.
                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerName", item.SubCustomerName);
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
                    editor.Apply();

                    RunOnUiThread(() =>
                    {
                        StartActivity(RAMTracking_Intent);
                    });

                    // Posted after StartActivity, so the dialog closes once the new screen has
                    // been requested.
                    RunOnUiThread(() =>
                    {
                        mDialog.Dismiss();
                    });

                })).Start();
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Passes display of the message button to cMessageHelper, using the values loaded in
        /// OnCreate.
        /// </summary>
        public void CheckMessages()
        {
            ImageButton imgMsgBtn = FindViewById<ImageButton>(Resource.Id.imgMsgBtn);

            cMessageHelper msgHelper = new cMessageHelper();
            msgHelper.DisplayMessages(imgMsgBtn, ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);
        }

        /// <summary>
        /// Each builder below names a server query and adds the customer code as its Customer
        /// value. The returned string is what WebService.CallService takes, as GetRamRef shows.
        /// </summary>
        private string GetReadAnnouncementsDTO()
        {
            DTO dto = new DTO();
            dto.Query = "Announcements Count";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetAnnouncementsDTO()
        {
            DTO dto = new DTO();
            dto.Query = "Announcement";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetRAMParcelDTO()
        {
            DTO dto = new DTO();
            dto.Query = "RAM Parcel References";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        /// <summary>
        /// Returns the CustomerRequestID of the first row. No rows, or a first cell of "NO DATA",
        /// gives an empty string. Only row 0 is read, even if several references come back.
        /// </summary>
        private string GetRamRef()
        {
            string sRef = "";

            WebService ws = new WebService();
            DataTable dt = ws.CallService(GetRAMParcelDTO());

            if (dt.getRowCount() > 0)
            {
                if (dt.getRowValue(0, 0) != "NO DATA")
                {
                    sRef = dt.getRowValue(0, "CustomerRequestID");
                }
            }

            return sRef;
        }

        private string GetMessageDTO()
        {
            DTO dto = new DTO();
            dto.Query = "Customer Message";
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        /// <summary>
        /// Keyed by row number rather than customer: row 12 is sent as "12".
        /// </summary>
        private string GetMsgStatusDTO(Int32 intRow)
        {
            DTO dto = new DTO();

            dto.Query = "Message Status";
            dto.AddQueryValue("ROW", intRow.ToString());

            return dto.getDTO();
        }

        /// <summary>
        /// Maps each popup item to its screen, started on top of this one. Logout also clears
        /// LoggedIn, finishes this screen and opens the main activity. Unknown ids go to the base
        /// options handler.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.performanceResultsMenuItem:

                    var PerformanceResults_Intent = new Intent(this, typeof(ActPerformanceResults));
                    StartActivity(PerformanceResults_Intent);

                    return true;
//Capture Order
                case Resource.Id.orderCapturedMenuItem:

                    var OrderCaptured_Intent = new Intent(this, typeof(ActOrder_New));
                    StartActivity(OrderCaptured_Intent);
                    return true;

                case Resource.Id.orderTopUptMenuItem:

                    var OrderTopUp_Intent = new Intent(this, typeof(ActTopUpOrder));
                    StartActivity(OrderTopUp_Intent);
                    return true;
                    
                case Resource.Id.orderStatusMenuItem:

                    var OrderStatus_Intent = new Intent(this, typeof(ActOrderStatuses));
                    StartActivity(OrderStatus_Intent);
                    return true; 

                case Resource.Id.accountMenuItem:

                    var Account_Intent = new Intent(this, typeof(ActAccount));
                    StartActivity(Account_Intent);
                    return true;

                case Resource.Id.messageResponseMenuItem:

                    var Message_Response_Intent = new Intent(this, typeof(ActMessageResponse));
                    StartActivity(Message_Response_Intent);
                    return true;

                case Resource.Id.contactUsMenuItem:

                    var ContactUs_Intent = new Intent(this, typeof(ActContact_Us));
                    StartActivity(ContactUs_Intent);
                    return true;

                case Resource.Id.logoutMenuItem:

                    ISharedPreferences pref = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                    ISharedPreferencesEditor editor = pref.Edit();
                    // Apply sets the flag in memory at once, so the main activity sees LoggedIn as
                    // false; Finish removes this screen so Back does not return to it.
                    editor.PutBoolean("LoggedIn", false);
                    editor.Apply();
                    pref.Dispose();

                    Finish();

                    var MainActivity_Intent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(MainActivity_Intent);

                    return true;
                    
                case Resource.Id.trainingMenuItem:

                    var Training_Intent = new Intent(this, typeof(ActTraining));
                    StartActivity(Training_Intent);

                    return true;
                    
                case Resource.Id.announcementsMenuItem:

                    var Announcements_Intent = new Intent(this, typeof(ActAnnouncements));
                    StartActivity(Announcements_Intent);

                    return true;

                case Resource.Id.aboutMenuItem:

                    var About_Intent = new Intent(this, typeof(ActAbout));
                    StartActivity(About_Intent);

                    return true;

                case Resource.Id.ram_tracking_MenuItem:

                    // Opens another instance of this screen, which reloads tracking from the
                    // current preferences.
                    var ramTracking_Intent = new Intent(this, typeof(ActRAM_Tracking));
                    StartActivity(ramTracking_Intent);
                    return true;

                case Resource.Id.detailedStatsMenuItem:

                    var DailyStats_Intent = new Intent(this, typeof(ActDailyStats));
                    StartActivity(DailyStats_Intent);

                    return true;

                case Resource.Id.incentiveStatsMenuItem:

                    var DetailedPer_Intent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    StartActivity(DetailedPer_Intent);

                    return true;

                default:
                    return base.OnOptionsItemSelected(item);

            }
        }

    }
}
