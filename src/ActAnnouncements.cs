/*
 * Shows the announcements screen for the customer whose code is kept in the default shared
 * preferences, and serves as a hub to the other screens. OnCreate reads the customer details from
 * preferences and marks announcements as read. It then fills the header, binds the announcement
 * and linked-account adapters, and hands the message button to cMessageHelper. Picking a linked
 * account rewrites the stored customer code, name and order flag, then opens this same activity
 * again, whose OnCreate picks up the new values. OnResume repeats the announcement query and
 * returns to the main activity when the service answers "Session Expired".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using Android.OS;
using Android.Preferences;
using System.Threading;
using System.Data;

namespace NorraNix
{
    [Activity(Label = "Announcements")]
    public class ActAnnouncements : Activity
    {
        public List<cAnnouncementsItem> items;
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// OnCreate builds this adapter and reads its Count straight away, so it must hold its rows
        /// as soon as it is constructed.
        /// </summary>
        private AnnouncementsAdapter listAdapter;
        /// <summary>
        /// Shared by every linked-accounts dialog and by listView2_ItemClick, which indexes its
        /// SubAccountitems by the clicked list position, so the list shown and that collection must
        /// keep the same order.
        /// </summary>
        private SubAccountsAdapter listSubAccountAdapter;
        /// <summary>
        /// Read from preferences in OnCreate and sent by every request builder below and by each
        /// error log.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// Last-read row marker from preferences, defaulting to "0"; this class only passes it on
        /// to cMessageHelper.
        /// </summary>
        private string sReadRow = "";
        /// <summary>
        /// Never changed in this class, so the message helper is always told the announcements were
        /// read, matching the AnnouncementRead flag that OnCreate saves.
        /// </summary>
        private bool bAnnouncementRead = true;
        /// <summary>
        /// Screen name reported with each error log.
        /// </summary>
        private string sScreenName = "Announcements";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Announcements);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();
                sCustomerCode = prefs.GetString("CustomerCode", "");
                string sCellNumber = prefs.GetString("CellNumber", "");
                string sCustomerName = prefs.GetString("CustomerName", "");
                string sStarRating = prefs.GetString("StarRating", "");
                sReadRow = prefs.GetString("ReadRow", "0");

                // Opening this screen counts as reading the announcements. Apply updates the
                // in-memory preferences at once and writes to disk in the background.
                editor.PutBoolean("AnnouncementRead", true);
                editor.Apply();

                TextView txtCellNr = FindViewById<TextView>(Resource.Id.txtCellNr);
                txtCellNr.Text = sCellNumber;

                TextView txtContactName = FindViewById<TextView>(Resource.Id.txtContactName);
                txtContactName.Text = sCustomerName;

                TextView txtCustCode = FindViewById<TextView>(Resource.Id.txtCustCode);
                txtCustCode.Text = sCustomerCode;

                ImageView imgStarRating = FindViewById<ImageView>(Resource.Id.imgStarRating);
                // A rating made only of asterisks, or an empty one, is counted by its length;
                // otherwise the asterisks are stripped and the rest is used as the digit. For
                // example, "***" gives "3", "4" stays "4", "2*" gives "2" and "" gives "0". A
                // value of "******" gives "6", which falls to the default empty-star image.
                switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                {
                    case "":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_0);
                        break;
                    case "0":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_0);
                        break;
                    case "1":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_1);
                        break;
                    case "2":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_2);
                        break;
                    case "3":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_3);
                        break;
                    case "4":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_4);
                        break;
                    case "5":
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_5);
                        break;
                    default:
                        imgStarRating.SetImageResource(Resource.Drawable.quantitystar_0);
                        break;
                }

                ImageButton imgbtnContactGroup = FindViewById<ImageButton>(Resource.Id.imgbtnCotactGroup);

                listSubAccountAdapter = new SubAccountsAdapter(this);
                // With zero or one linked account the button is set to Gone, which also frees its
                // layout space, and no click handler is attached.
                if (listSubAccountAdapter.Count < 2)
                {
                    imgbtnContactGroup.Visibility = ViewStates.Gone;
                }
                else
                {
                    imgbtnContactGroup.Click += delegate
                    {
                        var dialoglist = new Android.App.AlertDialog.Builder(this);

                        // A fresh view is inflated on each click, so the ItemClick handler below
                        // is attached once to each new list and handlers never pile up.
                        View view = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.SubAccountItemListDialog, null);
                        dialoglist.SetView(view);
                        dialoglist.SetIcon(Resource.Drawable.checkon);

                        dialoglist.SetTitle("Linked Accounts");

                        ListView listview = view.FindViewById<ListView>(Resource.Id.listView_SubAccount);

                        // The same adapter instance serves every dialog, so listView2_ItemClick
                        // resolves positions against the very list the user saw.
                        listview.Adapter = listSubAccountAdapter;

                        listview.ItemClick += listView2_ItemClick;

                        // The empty handler only lets the button close the dialog.
                        dialoglist.SetPositiveButton("close", delegate
                        {
                        });

                        dialoglist.Show();

                    };
                }

                var showPopupMenu = FindViewById<ImageButton>(Resource.Id.imgbtnShowPopupMenu);
                showPopupMenu.Click += delegate
                {
                    // The popup is anchored to the menu button and rebuilt on every click.
                    var popupMenu = new PopupMenu(this, showPopupMenu);
                    popupMenu.Inflate(Resource.Menu.HomeMenu);
                    popupMenu.MenuItemClick += (s1, arg1) =>
                    {
                        onMenuItemClick(arg1.Item);
                    };
                    popupMenu.Show();
                };

                // The no-records label below is chosen from this adapter's Count right after
                // construction.
                listAdapter = new AnnouncementsAdapter(this);

                ListView announcements = FindViewById<ListView>(Resource.Id.listViewAnnouncements);
                announcements.Adapter = listAdapter;

                //Check if have Announcements
                TextView txtNoRecords = FindViewById<TextView>(Resource.Id.txtNoRecords);
                if (listAdapter.Count < 1)
                {
                    txtNoRecords.Visibility = ViewStates.Visible;
                }
                else
                {
                    txtNoRecords.Visibility = ViewStates.Gone;
                }

                // Runs last, after the views are bound, to set up the message button.
                CheckMessages();

            }
            catch (Exception ex)
            {
                // Any failure while building the screen is only sent to the error log, and the
                // views set before the failure stay as they are.
                SendErrorLog(ex.Message);
            }

        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sendErrorLogHelper = new cErrorSender();
            sendErrorLogHelper.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        protected override void OnResume()
        {
            // Every resume, including the first one after OnCreate, sends the announcement query
            // only to test the session; the returned rows are not used here.
            base.OnResume();

            WebService webservice = new WebService();
            // Only cell 0,0 is read, and the test matches the exact text "Session Expired". The
            // main activity is started without finishing this one.
            string result = webservice.CallService(GetDTO()).getRowValue(0, 0);

            if (result == "Session Expired")
            {
                Intent nextActivity = new Intent(this, typeof(ActMainActivity));
                this.StartActivity(nextActivity);
            }
        }

        /// <summary>
        /// Builds the same request as GetAnnouncementsDTO: the announcement query filtered by the
        /// stored customer code.
        /// </summary>
        private string GetDTO()
        {
            DTO dto = new DTO();

            dto.Query = "Announcement";
            dto.AddQueryValue("Customer", sCustomerCode);

            return dto.getDTO();
        }

        public void CheckMessages()
        {
            ImageButton imgbtnShowMsgActivity = FindViewById<ImageButton>(Resource.Id.imgbtnShowMsgActivity);
            cMessageHelper messageHelper = new cMessageHelper();
            messageHelper.DisplayMessages(imgbtnShowMsgActivity, this.ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);
        }

        private string GetReadAnnouncementsDTO()
        {
            DTO dto = new DTO();

            // The same query name is sent with form values by SendAnnouncementsCountDTO to store a
            // count, and without them here to read one.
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

        private string GetMessageDTO()
        {
            DTO dto = new DTO();

            dto.Query = "Customer Message";
            dto.AddQueryValue("Customer", sCustomerCode);

            return dto.getDTO();
        }

        private string SendAnnouncementsCountDTO(int intAnnouncementsCount)
        {
            DTO dto = new DTO();

            dto.Query = "Announcements Count";
            dto.AddQueryValue("Customer", sCustomerCode);
            // The "u" format gives "yyyy-MM-dd HH:mm:ssZ" without converting the local time, so
            // cutting the last character drops the Z and leaves local time as "yyyy-MM-dd
            // HH:mm:ss".
            dto.AddFormValue("DateCreated", String.Format("{0:u}", System.DateTime.Now).Substring(0, String.Format("{0:u}", System.DateTime.Now).Length - 1));
            dto.AddFormValue("AnnouncementsCount", intAnnouncementsCount.ToString());

            return dto.getDTO();
        }

        private string GetMsgStatusDTO(int intRow)
        {
            DTO dto = new DTO();

            // Asks for the status of one message, identified by its row number.
            dto.Query = "Message Status";
            dto.AddQueryValue("ROW", intRow.ToString());

            return dto.getDTO();
        }

        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();
                // The clicked position indexes straight into the adapter's list. An out-of-range
                // position throws here and lands in the alert below.
                cSubAccountItem item = listSubAccountAdapter.SubAccountitems[e.Position];

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                // The dialog can be cancelled, but that only hides it; the worker still switches
                // the account.
                mDialog.SetCancelable(true);
                mDialog.Show();

                new Thread(new ThreadStart(delegate
                {
                    // Waits one second on the worker thread, so the progress dialog stays up at
                    // least that long.
                    Thread.Sleep(1000);
                    Intent ActAnnouncementsIntent = new Intent(this, typeof(ActAnnouncements));

                    // The preferences must change before the new activity starts, because its
                    // OnCreate reads the customer code, name and header from them. Apply updates
                    // the in-memory values at once, so the order on this thread is enough.
                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerName", item.SubCustomerName);
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
                    editor.Apply();

                    RunOnUiThread(() =>
                    {
                        // Starts a new instance of this screen for the chosen account. Finish is
                        // not called, so the current instance stays open beneath it.
                        this.StartActivity(ActAnnouncementsIntent);
                    });

                    RunOnUiThread(() =>
                    {
                        mDialog.Dismiss();
                    });
                })).Start();
            }
            catch (Exception ex)
            {
                // Only exceptions raised before the worker thread starts reach this alert;
                // failures inside the thread are not caught here.
                var alert = new Android.App.AlertDialog.Builder(this);
                alert.SetMessage(ex.Message);
                alert.SetPositiveButton("OK", delegate
                {

                });
                alert.Create().Show();
            }
        }

        /// <summary>
        /// Maps each popup menu item to the screen it opens and returns true once it is handled.
        /// Choosing Announcements opens another instance of this screen.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.menu_PerformanceStatistics:
                    Intent nextActivity_PerformanceResultsActivity = new Intent(this, typeof(ActPerformanceResults));
                    this.StartActivity(nextActivity_PerformanceResultsActivity);
                    return true;

                case Resource.Id.menu_DetailedPerformanceStats:
                    Intent nextActivity_DetailedPerformanceStatsActivity = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    this.StartActivity(nextActivity_DetailedPerformanceStatsActivity);
                    return true;

                case Resource.Id.menu_DailyStats:
                    Intent nextActivity_DailyStatsActivity = new Intent(this, typeof(ActDailyStats));
                    this.StartActivity(nextActivity_DailyStatsActivity);
                    return true;

                case Resource.Id.menu_Order:
                    Intent nextActivity_OrderActivity = new Intent(this, typeof(ActOrder_New));
                    this.StartActivity(nextActivity_OrderActivity);
                    return true;

                case Resource.Id.menu_TopUpOrder:
                    Intent nextActivity_TopUpOrderActivity = new Intent(this, typeof(ActTopUpOrder));
                    this.StartActivity(nextActivity_TopUpOrderActivity);
                    return true;

                case Resource.Id.menu_OrderStatuses:
                    Intent nextActivity_OrderStatusesActivity = new Intent(this, typeof(ActOrderStatuses));
                    this.StartActivity(nextActivity_OrderStatusesActivity);
                    return true;

                case Resource.Id.menu_RAM_Tracking:
                    Intent nextActivity_RAM_TrackingActivity = new Intent(this, typeof(ActRAM_Tracking));
                    this.StartActivity(nextActivity_RAM_TrackingActivity);
                    return true;

                case Resource.Id.menu_Account:
                    Intent nextActivity_AccountActivity = new Intent(this, typeof(ActAccount));
                    this.StartActivity(nextActivity_AccountActivity);
                    return true;

                case Resource.Id.menu_Messages:
                    Intent nextActivity_MeassageActivity = new Intent(this, typeof(ActMessageResponse));
                    this.StartActivity(nextActivity_MeassageActivity);
                    return true;

                case Resource.Id.menu_Announcements:
                    Intent nextActivity_AnnouncementActivity = new Intent(this, typeof(ActAnnouncements));
                    this.StartActivity(nextActivity_AnnouncementActivity);
                    return true;

                case Resource.Id.menu_Training:
                    Intent nextActivity_TrainingActivity = new Intent(this, typeof(ActTraining));
                    this.StartActivity(nextActivity_TrainingActivity);
                    return true;

                case Resource.Id.menu_ContactsUs:
                    Intent nextActivity_ContactUsActivity = new Intent(this, typeof(ActContact_Us));
                    this.StartActivity(nextActivity_ContactUsActivity);
                    return true;

                case Resource.Id.menu_About:
                    Intent nextActivity_AboutActivity = new Intent(this, typeof(ActAbout));
                    this.StartActivity(nextActivity_AboutActivity);
                    return true;

                case Resource.Id.menu_Logout:
                    // Logout clears the LoggedIn flag, closes this activity and sends the user to
                    // the main activity.
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                    ISharedPreferencesEditor editor = prefs.Edit();

                    editor.PutBoolean("LoggedIn", false);
                    editor.Apply();
                    prefs.Dispose();

                    Finish();

                    Intent mainActivity = new Intent(this, typeof(ActMainActivity));
                    this.StartActivity(mainActivity);
                    return true;

                default:
                    // Ids not listed here fall back to the base options handler.
                    return base.OnOptionsItemSelected(item);

            }
        }
    }

}
