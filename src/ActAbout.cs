/*
 * Shows the signed-in customer's details, star rating and app version, all read from shared
 * preferences, and acts as a hub for the rest of the app. A popup menu opens the other screens, a
 * dialog lets the user switch among linked accounts, and buttons open the store page and the
 * privacy policy. OnCreate reads every value from the default shared preferences, so the screen
 * shows whichever account those preferences hold when it is created. Switching accounts writes the
 * chosen account's code, name and order flag back to preferences, then starts a fresh instance of
 * this activity so it re-reads them. Errors in OnCreate go to the error sender with the customer
 * code and screen name, and the DTO builders produce XML request strings keyed by the same
 * customer code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

using System.Threading;

using System.IO;
using Android.Preferences;



namespace NorraNix
{
    [Activity(Label = "About", Icon = "@drawable/icon")]
    public class ActAbout : Activity
    {
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// Built once in OnCreate and shared by every Linked Accounts dialog; listView2_ItemClick
        /// reads the tapped entry from its SubAccountitems list by position.
        /// </summary>
        SubAccountsAdapter listSubAccountAdapter;
        
        /// <summary>
        /// Raw rating text from preferences, either a number possibly wrapped in asterisks or a run
        /// of asterisks; OnCreate turns it into a star image.
        /// </summary>
        String sStarRating = "";
        /// <summary>
        /// Kept as text with a default of "0" and passed unchanged to the message helper together
        /// with bAnnouncementRead.
        /// </summary>
        String sReadRow;
        bool bAnnouncementRead = false;

        /// <summary>
        /// Stays empty until the logged-in branch of OnCreate reads it; the error log and every DTO
        /// builder use it.
        /// </summary>
        String sCustomerCode = "";
        String _strCurrentVersion ="";
        String _strAppStatus = "";
        /// <summary>
        /// Identifies this screen in error reports.
        /// </summary>
        String sScreenName = "About";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.About);
            try
            {


                var Preferences = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);


                // A flag that was never stored reads as false and sends the user to the login
                // activity; the rest of the setup is skipped, but CheckMessages still runs
                // afterwards.
                bool LoggedIn = Preferences.GetBoolean("LoggedIn", false);
                sStarRating = Preferences.GetString("StarRating", "");
                sReadRow = Preferences.GetString("ReadRow", "0");
                bAnnouncementRead = Preferences.GetBoolean("AnnouncementRead", false);
                
               

                //LOGIN / LOGOUT
                if (!LoggedIn)
                {
                    Intent LoginIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(LoginIntent);
                }
                else
                {
                    //CUSTOMER DETAILS

                    sCustomerCode = Preferences.GetString("CustomerCode", "");
                    String sCell = Preferences.GetString("CellNumber", "");
                    String sCustomerName = Preferences.GetString("CustomerName", "");

                    bAnnouncementRead = Preferences.GetBoolean("AnnouncementRead", false);


                    TextView AboutCellphone = FindViewById<TextView>(Resource.Id.AboutCellphone);
                    AboutCellphone.Text = sCell;

                    TextView AboutName = FindViewById<TextView>(Resource.Id.AboutName);
                    AboutName.Text = sCustomerName;

                    TextView AboutCustomerCode = FindViewById<TextView>(Resource.Id.CustomerCode);
                    AboutCustomerCode.Text = sCustomerCode;

                    ImageView _imgStars = FindViewById<ImageView>(Resource.Id.imageStars);
                    
                        // Two encodings map to one key. If the text is only asterisks or empty,
                        // the star count is its length, so "***" gives "3" and "" gives "0".
                        // Otherwise the asterisks are stripped, so "*4*" gives "4". Anything
                        // outside 0 to 5, such as "******" giving "6" or non-numeric text, falls
                        // to the default zero-star image.
                        switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                        {
                            case "":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star0);
                                break;
                            case "0":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star0);
                                break;
                            case "1":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star1);
                                break;
                            case "2":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star2);
                                break;
                            case "3":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star3);
                                break;
                            case "4":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star4);
                                break;
                            case "5":
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star5);
                                break;
                            default:
                                _imgStars.SetImageResource(Resource.Drawable.AwCust_Star0);
                                break;
                        }


                    //MENU
                    ImageButton imgbtnMenu = FindViewById<ImageButton>(Resource.Id.imgbtnMenu);
                    // A new popup menu is built on every tap, so no menu state carries over
                    // between taps; choices go to onMenuItemClick, and this handler ignores its
                    // boolean result.
                    imgbtnMenu.Click += (s, arg) =>
                    {
                        PopupMenu menu = new PopupMenu(this, imgbtnMenu);
                        menu.Inflate(Resource.Menu.navigation_menu);

                        menu.MenuItemClick += (s1, arg1) =>
                        {

                            onMenuItemClick(arg1.Item);

                            return;
                        };
                        menu.Show();
                        return;
                    };
                    


                    //CUSTOMERS LINKED TO CELLPHONE
                    ImageButton imgbtnSwitchAccount = FindViewById<ImageButton>(Resource.Id.imgbtnSwitchAccount);
                    // The adapter is created here and its count decides whether switching is
                    // offered; with fewer than two linked accounts there is nothing to switch to,
                    // so the button is removed from the layout.
                    listSubAccountAdapter = new SubAccountsAdapter(this);
                    //show if linked accounts > 1

                    if (listSubAccountAdapter.Count < 2)
                    {
                        imgbtnSwitchAccount.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // Each tap inflates a fresh dialog view and attaches listView2_ItemClick
                        // to its new list, reusing the single adapter built above.
                        imgbtnSwitchAccount.Click += (s3, arg) =>
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            View view = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.ActCustomers_Popup, null);
                            builder.SetView(view);
                            builder.SetIcon(Resource.Drawable.AwCust_Key);
                            builder.SetTitle("Linked Accounts");

                            ListView list_Sub_Account_Items = view.FindViewById<ListView>(Resource.Id.list_Sub_Account_Items);
                            list_Sub_Account_Items.Adapter = listSubAccountAdapter;
                            list_Sub_Account_Items.ItemClick += listView2_ItemClick;
                            // The empty handler still closes the dialog, because an AlertDialog
                            // button dismisses it by default.
                            builder.SetPositiveButton("close", (s, e) =>
                            {

                            });

                            builder.Show();

                            return;

                        };
                    }

                    //APP VERSION


                    _strAppStatus = Preferences.GetString("AppStatus", "");
                    // AppVersion is the latest version text stored in preferences; the installed
                    // version comes separately from GetVersion.
                    _strCurrentVersion = Preferences.GetString("AppVersion", "");


                    TextView AboutVersion = FindViewById<TextView>(Resource.Id.AboutVersion);
                    TextView AboutActive = FindViewById<TextView>(Resource.Id.AboutActive);
                    AboutActive.Text = "The latest NorraNix Version : " + _strCurrentVersion;

                    // Any status other than exactly "Active", including the empty default, counts
                    // as needing an upgrade: the upgrade button stays visible and opens the store
                    // listing, and both the latest and the installed versions are shown. When the
                    // status is active, the button and the latest-version line are hidden.
                    if(_strAppStatus != "Active")
                    {

                        Button btnUpgrade = FindViewById<Button>(Resource.Id.btnUpgrade);
                        btnUpgrade.Click += (s, e) =>
                        {
                            var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.companyname.norranix");
                            var intent = new Intent(Intent.ActionView, uri);
                            StartActivity(intent); 

                            return;
                        };
                        AboutVersion.Text = "Your Version : " + GetVersion();
                    }
                    else{
                          FindViewById<Button>(Resource.Id.btnUpgrade).Visibility = ViewStates.Gone;
                          AboutActive.Visibility = ViewStates.Gone;
                          AboutVersion.Text = "Version " + GetVersion();
                    }

                    TextView AboutPop = FindViewById<TextView>(Resource.Id.AboutPop);
                    AboutPop.Click += (s, e) =>
                    {
                        var uri = Android.Net.Uri.Parse("http://www.customerportal.example/app_privacy_policy.aspx");
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent); 

                        return;
                    };

                }

                // Runs for logged-in and logged-out users alike because it sits after the branch;
                // with no login, sCustomerCode is still empty here.
                CheckMessages();
            }
            catch (System.Exception ex)
            {
                
                // Only the message is reported, and sCustomerCode may still be empty if the
                // failure came before it was read.
                SendErrorLog(ex.Message);

            }

        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender errSender = new cErrorSender();
            errSender.SendErrorLog(sErrorMsg, sCustomerCode, this.sScreenName);

        }

        /// <summary>
        /// Reads the installed package's version name from the package manager using the fixed
        /// package id. It returns an empty string if that package is not found; other exceptions
        /// propagate to the caller's try block.
        /// </summary>
        private String GetVersion()
        {
            
                Android.Content.PM.PackageManager manager = this.PackageManager;
                String sCurVersion = "";
                try
                {
                    Android.Content.PM.PackageInfo info = manager.GetPackageInfo("com.companyname.norranix", Android.Content.PM.PackageInfoFlags.Activities);
                    sCurVersion = info.VersionName;
                }
                catch (Android.Content.PM.PackageManager.NameNotFoundException)
                {
                    sCurVersion = "";
                }
            
            return sCurVersion;
        }


        /// <summary>
        /// Hands the messages button, application context, announcement flag, read row and customer
        /// code to the message helper, so OnCreate must have loaded those fields first.
        /// </summary>
        public void CheckMessages()
        {
            ImageButton btnMessages = FindViewById<ImageButton>(Resource.Id.btnMessages);
            cMessageHelper messageHelper = new cMessageHelper();
            messageHelper.DisplayMessages(btnMessages, this.ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);
        }

        /// <summary>
        /// Each builder below returns an XML request string from DTO keyed by the current customer
        /// code, so it must be called after sCustomerCode is loaded.
        /// </summary>
        private String GetReadAnnouncementsDTO()
        {
            DTO reqDTO = new DTO { Query = "Announcements Count" };
            reqDTO.AddQueryValue("Customer", sCustomerCode);
            return reqDTO.getDTO();
        }

        private String GetAnnouncementsDTO()
        {
            DTO reqDTO = new DTO { Query = "Announcement" };
            reqDTO.AddQueryValue("Customer", sCustomerCode);
            return reqDTO.getDTO();
        }

        private String GetMessageDTO()
        {
            DTO reqDTO = new DTO { Query = "Customer Message" };
            reqDTO.AddQueryValue("Customer", sCustomerCode);
            return reqDTO.getDTO();

        }

        private String SendMsgStatusDTO(int RowNumber, int MsgCount)
        {
            DTO reqDTO = new DTO { Query = "Message Status" };
            reqDTO.AddQueryValue("ROW", RowNumber.ToString());
            // The "u" pattern ends with a literal "Z", as in "yyyy-MM-dd HH:mm:ssZ"; cutting the
            // last character leaves "yyyy-MM-dd HH:mm:ss". The local time is formatted as is, with
            // no conversion.
            reqDTO.AddFormValue("DateCreated", string.Format("{0:u}", DateTime.Now).Substring(0, string.Format("{0:u}", DateTime.Now).Length - 1));
            reqDTO.AddFormValue("Sender", sCustomerCode);
            reqDTO.AddFormValue("Customer", sCustomerCode);
            reqDTO.AddFormValue("MessageSendCount", MsgCount.ToString());
            return reqDTO.getDTO();

        }
        /// <summary>
        /// Uses the same query name as SendMsgStatusDTO but sends only the row, with no form
        /// values.
        /// </summary>
        private String GetMsgStatusDTO(int intRow)
        {
            DTO reqDTO = new DTO { Query = "Message Status" };
            reqDTO.AddQueryValue("ROW", intRow.ToString());
            return reqDTO.getDTO();
        }

        
        /// <summary>
        /// Switches the active account to the tapped linked account by rewriting the customer
        /// preferences and restarting this screen.
        /// </summary>
        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {

            

                var Preferences = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                var editor = Preferences.Edit();
                
                // The position indexes the adapter's own list, so that list must match what the
                // ListView displays.
                var item = listSubAccountAdapter.SubAccountitems[e.Position];

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();

                // The preference writes and the activity start happen off the UI thread.
                // Exceptions thrown inside this thread are not caught by the surrounding catch,
                // which covers only the setup above.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    
                    Intent AboutIntent = new Intent(this, typeof(ActAbout));

                    
                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerName", item.SubCustomerName);
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
            
                    // Apply updates the in-memory preferences at once, so the new ActAbout started
                    // next already reads the switched account in its OnCreate.
                    editor.Apply(); 
                    
                    // The activity start and the dialog dismissal are posted to the UI thread in
                    // that order.
                    this.RunOnUiThread(() => { StartActivity(AboutIntent); });
                    this.RunOnUiThread(() => { mDialog.Dismiss(); });





                })).Start();

                }catch(System.Exception ex)
                {
                    
                        // Shows the exception message in a plain alert with an OK button.
                        var builer = new AlertDialog.Builder(this);
                        builer.SetMessage(ex.Message);
                        builer.SetTitle("Error Message");
                        builer.SetIcon(Resource.Drawable.AwCust_Warning);
                        builer.SetPositiveButton("OK", (s, e1) =>
                        {

                        });
                        builer.Create().Show();


                    }

            return;
        }

        /// <summary>
        /// Maps each navigation item id to the activity it opens and returns true to report it
        /// handled. The About entry starts another instance of this activity on top of the current
        /// one.
        /// </summary>
        public bool onMenuItemClick(Android.Views.IMenuItem item)
        {
            int id = item.ItemId;

            switch (id)
            {

                case Resource.Id.nav_Performance:
                    Intent PerformanceResultsIntent = new Intent(this, typeof(ActPerformanceResults));
                    StartActivity(PerformanceResultsIntent);
                    return true;

                case Resource.Id.nav_Order:
                    Intent OrderIntent = new Intent(this, typeof(ActOrder_New));
                    StartActivity(OrderIntent);
                    return true;

                case Resource.Id.nav_TopUps:
                    Intent TopUpIntent = new Intent(this, typeof(ActTopUpOrder));
                    StartActivity(TopUpIntent);
                    return true;

                case Resource.Id.nav_OrderStatuses:
                    Intent OrderStatusIntent = new Intent(this, typeof(ActOrderStatuses));
                    StartActivity(OrderStatusIntent);
                    return true;

                case Resource.Id.nav_Account:
                    Intent AccountIntent = new Intent(this, typeof(ActAccount));
                    StartActivity(AccountIntent);
                    return true;

                case Resource.Id.nav_Messages:
                    Intent MessageReplyIntent = new Intent(this, typeof(ActMessageResponse));
                    StartActivity(MessageReplyIntent);
                    return true;

                

                case Resource.Id.nav_Contact_Us:
                    Intent ContactUsIntent = new Intent(this, typeof(ActContact_Us));
                    StartActivity(ContactUsIntent);
                    return true;

                // Logout clears only the LoggedIn flag and keeps the stored customer details; any
                // screen that checks the flag, such as this one's OnCreate, then sends the user to
                // the main activity.
                case Resource.Id.nav_Logout:
                    var Preferences = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                    var editor = Preferences.Edit();
                    editor.PutBoolean("LoggedIn", false);
                    editor.Apply();
                    Preferences.Dispose();

                    // Finishing before the main activity starts removes this screen from the back
                    // stack.
                    this.Finish();

                    Intent LogoutIntent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(LogoutIntent);
                    return true;

                case Resource.Id.nav_Training:
                    Intent TrainingIntent = new Intent(this, typeof(ActTraining));
                    StartActivity(TrainingIntent);
                    return true;

                case Resource.Id.nav_Announcements:
                    Intent AnnouncementsIntent = new Intent(this, typeof(ActAnnouncements));
                    StartActivity(AnnouncementsIntent);
                    return true;

                case Resource.Id.nav_About:
                    Intent AboutIntent = new Intent(this, typeof(ActAbout));
                    StartActivity(AboutIntent);
                    return true;

                case Resource.Id.nav_RAM_Tracking:
                    Intent navRAMTrackingIntent = new Intent(this, typeof(ActRAM_Tracking));
                    StartActivity(navRAMTrackingIntent);
                    return true;


                case Resource.Id.nav_Daily_Consolidated_Performance_Stats:
                    Intent navDailyStatsIntent = new Intent(this, typeof(ActDailyStats));
                    StartActivity(navDailyStatsIntent);
                    return true;


                case Resource.Id.nav_Detailed_Performance_Stats:
                    Intent navDetailedPerformanceStatsIntent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    StartActivity(navDetailedPerformanceStatsIntent);
                    return true;

                // Unknown ids fall back to the base options-item handling.
                default:
                    return base.OnOptionsItemSelected(item);
            }

        }
    }
}
