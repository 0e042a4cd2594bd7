/*
 * Contact screen that shows the signed-in customer's details. It has the same popup menu,
 * linked-account switcher and messages button as the compose screen, but no form of its own.
 * OnCreate reads name, code, rating and announcement state from the default shared preferences,
 * fills the header, sets the star image and wires the buttons, then calls CheckMessages. Choosing
 * a linked account rewrites the account preferences on a background thread and reopens this screen
 * so it reads the new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Preferences;

using Android.Content.PM;



namespace NorraNix
{
    [Activity(Label = "Contact Us", Icon = "@drawable/icon")]
    public class ActContact_Us : Activity
    {
        /// <summary>
        /// Customer code from preferences. It also tags every error report, so a failure before it
        /// is read is reported with an empty code.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// Kept as a field here, but only read inside OnCreate.
        /// </summary>
        private string sStarRating = "";
        /// <summary>
        /// Raw preference text, default "0", passed only to cMessageHelper.
        /// </summary>
        private string sReadRow = "";

        /// <summary>
        /// Screen name attached to every error report from this activity.
        /// </summary>
        private string sScreenName = "Contact Us";

        /// <summary>
        /// Public list that the shown code never fills. The switcher reads rows through
        /// listSubAccountAdapter.SubAccountitems.
        /// </summary>
        public List<cSubAccountItem> SubAccountitems;
        private bool bAnnouncementRead = false;
        private SubAccountsAdapter listSubAccountAdapter;

        /// <summary>
        /// SetContentView runs outside the try, so a layout failure is not reported through
        /// SendErrorLog. Any later exception is reported, and it stops the remaining wiring,
        /// including CheckMessages.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Contact_Us);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

                sCustomerCode = prefs.GetString("CustomerCode", "");
                String sUserName = prefs.GetString("CellNumber", "");
                String sCustomerName = prefs.GetString("CustomerName", "");
                sStarRating = prefs.GetString("StarRating", "");
                sReadRow = prefs.GetString("ReadRow", "0");
                bAnnouncementRead = prefs.GetBoolean("AnnouncementRead", false);

                TextView txtUserName = FindViewById<TextView>(Resource.Id.lblUserName);
                TextView txtCustomerName = FindViewById<TextView>(Resource.Id.lblCustomerName);
                TextView txtCustomerNumber = FindViewById<TextView>(Resource.Id.lblCustomerNumber);
                ImageButton imgAccounts2 = FindViewById<ImageButton>(Resource.Id.imgAccounts);

                txtUserName.Text = sUserName;
                txtCustomerName.Text = sCustomerName;
                txtCustomerNumber.Text = sCustomerCode;

                ImageView imgStars = FindViewById<ImageView>(Resource.Id.imgStars);

                // Same mapping as the compose screen. All-asterisk text is counted, so "**" gives
                // "2" and "" gives "0". Other text loses its asterisks, so "3*" gives "3".
                // Anything outside "0" to "5" shows sf0.
                switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                {
                    case "":
                        imgStars.SetImageResource(Resource.Drawable.sf0);
                        break;
                    case "0":
                        imgStars.SetImageResource(Resource.Drawable.sf0);
                        break;
                    case "1":
                        imgStars.SetImageResource(Resource.Drawable.sf1);
                        break;
                    case "2":
                        imgStars.SetImageResource(Resource.Drawable.sf2);
                        break;
                    case "3":
                        imgStars.SetImageResource(Resource.Drawable.sf3);
                        break;
                    case "4":
                        imgStars.SetImageResource(Resource.Drawable.sf4);
                        break;
                    case "5":
                        imgStars.SetImageResource(Resource.Drawable.sf5);
                        break;
                    default:
                        imgStars.SetImageResource(Resource.Drawable.sf0);
                        break;
                }

                listSubAccountAdapter = new SubAccountsAdapter(this);

                // Fewer than two linked accounts leaves nothing to switch to, so the button is
                // removed from the layout.
                if (listSubAccountAdapter.Count < 2)
                {
                    imgAccounts2.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Every tap builds a new dialog around the one adapter made above. The dialog
                    // closes on its close button without extra code.
                    imgAccounts2.Click += (s3, arg) =>
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        View alertView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.ListDropDown, null);

                        builder.SetView(alertView);

                        builder.SetIcon(Resource.Drawable.arrowdwonflattestsmall);
                        builder.SetTitle("Linked Accounts");
                        ListView listView2 = alertView.FindViewById<ListView>(Resource.Id.ListOfAccounts);
                        listView2.Adapter = listSubAccountAdapter;
                        listView2.ItemClick += listView2_ItemClick;

                        builder.SetPositiveButton("close", (s2, e1) =>
                        {
                            return;
                        });

                        builder.Show();
                    };
                }

                ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.menu);
                // A new PopupMenu is inflated on each tap. Items go to onMenuItemClick, whose
                // result is ignored here.
                showPopupMenu.Click += (s, arg) =>
                {
                    PopupMenu menu = new PopupMenu(this, showPopupMenu);
                    menu.Inflate(Resource.Menu.main_menu);

                    menu.MenuItemClick += (s1, arg1) =>
                    {
                        onMenuItemClick(arg1.Item);
                    };
                    menu.Show();
                };

                // Called last, once the header and buttons are set up.
                CheckMessages();
            }
            catch (Exception exc)
            {
                SendErrorLog(exc.Message);

            }

            return;
        }

        /// <summary>
        /// Reports the exception message with the current customer code and this screen's name. No
        /// stack trace is included.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {

            cErrorSender oErrorSender = new cErrorSender();
            oErrorSender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        /// <summary>
        /// Hands the messages button, the application context and the announcement and read-row
        /// values from OnCreate to cMessageHelper.DisplayMessages.
        /// </summary>
        public void CheckMessages()
        {

            ImageButton imgMessages = FindViewById<ImageButton>(Resource.Id.imgMessages);
            cMessageHelper oMessageHelper = new cMessageHelper();


            oMessageHelper.DisplayMessages(imgMessages, this.ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);

        }

        /// <summary>
        /// Request builders that only format a string and send nothing. This one asks for the
        /// announcement count for the current customer.
        /// </summary>
        private string GetReadAnnouncementsDTO()
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Announcements Count";

            oDTO.AddQueryValue("Customer", sCustomerCode);

            return oDTO.getDTO();
        }
        private string GetAnnouncementsDTO()
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Announcement";
            oDTO.AddQueryValue("Customer", sCustomerCode);

            return oDTO.getDTO();
        }
        private string GetMessageDTO()
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Customer Message";
            oDTO.AddQueryValue("Customer", sCustomerCode);

            return oDTO.getDTO();
        }

        /// <summary>
        /// The "Message Status" request is keyed by row number alone, with no customer code.
        /// </summary>
        private string GetMsgStatusDTO(int intRow)
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Message Status";

            oDTO.AddQueryValue("ROW", intRow.ToString());

            return oDTO.getDTO();
        }

        /// <summary>
        /// Switches the active account. The tapped row's code, name and order flag replace the
        /// preference keys that OnCreate reads, and a fresh copy of this screen is started to show
        /// them.
        /// </summary>
        public void listView2_ItemClick(object sender,
        Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                var editor = prefs.Edit();

                // e.Position indexes the adapter's list directly, so the list must show the rows
                // in the adapter's order.
                cSubAccountItem oSubAccountItem = listSubAccountAdapter.SubAccountitems[e.Position];

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + oSubAccountItem.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();

                Thread thread = new System.Threading.Thread(() =>
                { //Do stuff on a background thread, like make a web service call.  

                    // Waits a second before writing, so the progress dialog stays up at least that
                    // long.
                    Thread.Sleep(1000);

                    Intent ContactUsIntent = new Intent(this, typeof(ActContact_Us));
                    editor.PutString("CustomerCode", oSubAccountItem.SubCustomerCode);
                    editor.PutString("CustomerName", oSubAccountItem.SubCustomerName);
                    editor.PutString("AllowOrderFunction", oSubAccountItem.AllowOrderFunction);
                    // Apply updates the in-memory preferences immediately, so the screen started
                    // next already reads the new account.
                    editor.Apply();

                    RunOnUiThread(() =>
                    {
                        // This screen is not finished, so the previous account's copy remains
                        // beneath on the back stack.
                        StartActivity(ContactUsIntent);
                    });

                    RunOnUiThread(() =>
                    {
                        mDialog.Dismiss();
                    });
                });
                //start the thread
                thread.Start();
            }
            catch (Exception exc)
            {
                SendErrorLog(exc.Message);
            }

            return;

        }

        /// <summary>
        /// Opens the screen that matches each popup item and returns true once handled. Unknown ids
        /// fall to the base options-menu handler.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_performance:
                    Intent ResultsIntent = new Intent(this, typeof(ActPerformanceResults));
                    this.StartActivity(ResultsIntent);
                    return true;
                case Resource.Id.menu_new_order:
                    Intent NewOrderIntent = new Intent(this, typeof(ActOrder_New));
                    this.StartActivity(NewOrderIntent);
                    return true;
                case Resource.Id.menu_topup:
                    Intent TopUpIntent = new Intent(this, typeof(ActTopUpOrder));
                    this.StartActivity(TopUpIntent);
                    return true;
                case Resource.Id.menu_orderstatus:
                    Intent OrderStatusIntent = new Intent(this, typeof(ActOrderStatuses));
                    this.StartActivity(OrderStatusIntent);
                    return true;
                case Resource.Id.menu_account:
                    Intent AccountIntent = new Intent(this, typeof(ActAccount));
                    this.StartActivity(AccountIntent);
                    return true;
                case Resource.Id.menu_chat:
                    Intent ChatIntent = new Intent(this, typeof(ActMessageResponse));
                    this.StartActivity(ChatIntent);
                    return true;
                // Choosing Contact Us here starts another copy of this same screen on top of the
                // current one.
                case Resource.Id.menu_contactus:
                    Intent ContactUsIntent = new Intent(this, typeof(ActContact_Us));
                    this.StartActivity(ContactUsIntent);
                    return true;
                // Clears only the LoggedIn flag, then finishes this screen before opening
                // ActMainActivity, so Back does not return here.
                case Resource.Id.menu_sign_out:
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                    var editor_log_out = prefs.Edit();
                    editor_log_out.PutBoolean("LoggedIn", false);
                    editor_log_out.Apply();

                    prefs.Dispose();

                    this.Finish();

                    Intent MainAppIntent = new Intent(this, typeof(ActMainActivity));
                    this.StartActivity(MainAppIntent);
                    return true;
                case Resource.Id.menu_training_and_how_to:
                    Intent TrainingIntent = new Intent(this, typeof(ActTraining));
                    this.StartActivity(TrainingIntent);
                    return true;
                case Resource.Id.menu_Announcements:
                    Intent AnnouncementsIntent = new Intent(this, typeof(ActAnnouncements));
                    this.StartActivity(AnnouncementsIntent);
                    return true;
                case Resource.Id.menu_About:
                    Intent AboutIntent = new Intent(this, typeof(ActAbout));
                    this.StartActivity(AboutIntent);
                    return true;
                case Resource.Id.menu_ram_tracking:
                    Intent RAM_TrackingIntent = new Intent(this, typeof(ActRAM_Tracking));
                    this.StartActivity(RAM_TrackingIntent);
                    return true;
                case Resource.Id.menu_dailystats:
                    Intent DailyStatsIntent = new Intent(this, typeof(ActDailyStats));
                    this.StartActivity(DailyStatsIntent);
                    return true;
                case Resource.Id.detailed_performance_stats:
                    Intent Detailed_PerformanceStatsIntent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    this.StartActivity(Detailed_PerformanceStatsIntent);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
