/*
 * Screen where a signed-in customer writes a message, picks a recipient from a spinner and sends
 * it to the web service on a background thread. OnCreate reads account details from the default
 * shared preferences, fills the header labels and star image, and wires the spinner, popup menu,
 * linked-account switcher and send button before handing the messages button to cMessageHelper.
 * Sending runs through HandleClick, which escapes the text with getXMLString, wraps it with GetDTO
 * and checks the first cell of the reply. The recipient chosen in spnRecipient_ItemSelected waits
 * in sRecipient until a send reads it. Switching account rewrites the preferences and reopens this
 * screen.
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

namespace NorraNix
{
    [Activity(Label = "Compose Message", Icon = "@drawable/icon")]
    public class ActCompose_Message : Activity
    {
        /// <summary>
        /// Recipient label sent with the message. It stays empty until the spinner's selection
        /// handler runs, and the placeholder entry is stored as "Call Centre".
        /// </summary>
        private string sRecipient = "";

        /// <summary>
        /// Customer code read from preferences in OnCreate. Error reports are tagged with it too,
        /// so a failure before it is read is reported with an empty code.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// Kept as the raw preference text, default "0". It is only passed on to cMessageHelper in
        /// CheckMessages.
        /// </summary>
        private string sReadRow = "";

        /// <summary>
        /// Screen name attached to every error report from this activity.
        /// </summary>
        private string sScreenName = "Compose Message";

        /// <summary>
        /// Public list that the shown code never fills. The switcher dialog reads rows through
        /// listSubAccountAdapter.SubAccountitems instead.
        /// </summary>
        public List<cSubAccountItem> SubAccountitems;
        private SubAccountsAdapter listSubAccountAdapter;

        /// <summary>
        /// Read from preferences in OnCreate and passed to cMessageHelper along with sReadRow.
        /// </summary>
        private bool bAnnouncementRead = false;
        
        /// <summary>
        /// Everything after base.OnCreate sits in one try. An exception at any step is sent through
        /// SendErrorLog and the remaining wiring is skipped, so a failure early on leaves, for
        /// example, the send button without a handler.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);

            try
            {
                SetContentView(Resource.Layout.ComposeMessage);

                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);


                sCustomerCode = prefs.GetString("CustomerCode", "");
                String sUserName = prefs.GetString("CellNumber", "");
                String sCustomerName = prefs.GetString("CustomerName", "");
                String sStarRating = prefs.GetString("StarRating", "");

                sReadRow = prefs.GetString("ReadRow", "0");
                bAnnouncementRead = prefs.GetBoolean("AnnouncementRead", false);

                TextView txtUserName = FindViewById<TextView>(Resource.Id.lblUserName);
                TextView txtCustomerName = FindViewById<TextView>(Resource.Id.lblCustomerName);
                TextView txtCustomerNumber = FindViewById<TextView>(Resource.Id.lblCustomerNumber);

                txtUserName.Text = sUserName;
                txtCustomerName.Text = sCustomerName;
                txtCustomerNumber.Text = sCustomerCode;

                ImageView imgStars = FindViewById<ImageView>(Resource.Id.imgStars);

                // Two rating forms are accepted. A run of asterisks is counted, so "***" gives "3"
                // and an empty string gives "0". Any other text has its asterisks stripped, so "4"
                // or "4*" gives "4". Results outside "0" to "5", such as "******" giving "6" or a
                // word, fall to the default and show sf0.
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

                Spinner spnMessageType = FindViewById<Spinner>(Resource.Id.spnMessageType);
                // The entries feed the spinner in this order. Position 0 is the prompt that
                // spnRecipient_ItemSelected turns into "Call Centre".
                string[] arr = Get_Recipient_Data();

                spnMessageType.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnRecipient_ItemSelected);
                var adapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, Resource.Id.txtMsgTypeTitle, arr);
                spnMessageType.Adapter = adapter;


                ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.menu);
                // A new PopupMenu is inflated on every tap, and each item is routed to
                // onMenuItemClick. Its bool result is discarded here.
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

                ImageButton imgAccounts2 = FindViewById<ImageButton>(Resource.Id.imgAccounts);
                listSubAccountAdapter = new SubAccountsAdapter(this);

                // Zero or one linked account leaves nothing to switch to, so the button is set to
                // Gone and takes no space in the layout.
                if (listSubAccountAdapter.Count < 2)
                {
                    imgAccounts2.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Each tap builds a fresh dialog but reuses the one adapter created above, so
                    // the list shows the accounts loaded in OnCreate.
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


                        // The handler does nothing itself, because an AlertDialog closes when any
                        // of its buttons is pressed.
                        builder.SetPositiveButton("close", (s2, e1) =>
                        {
                            return;
                        });

                        builder.Show();
                    };

                }

                // Called after the header is filled, with the announcement state read above.
                CheckMessages();

                Button btnSendMessage = FindViewById<Button>(Resource.Id.btnSendMessage);
                btnSendMessage.Click += HandleClick;

            }
            catch (Exception exc)
            {
                SendErrorLog(exc.Message);
            }

            return;
        }

        /// <summary>
        /// Passes the message to cErrorSender together with the current sCustomerCode field and the
        /// screen name. Only the exception's Message text is sent, not its stack trace.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {

            cErrorSender oErrorSender = new cErrorSender();
            oErrorSender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        /// <summary>
        /// Builds an ADD request for the "Customer Message" query, with the customer code as both
        /// query value and form value. The message should already be XML-escaped, since HandleClick
        /// runs it through getXMLString first.
        /// </summary>
        private string GetDTO (string sMessage, string sRecipientType, string sFrom)
		{ 
            DTO oDTO = new DTO();
			 oDTO.Query = "Customer Message";

            oDTO.AddQueryValue("Customer", sCustomerCode);
            oDTO.Operation = "ADD";

            oDTO.AddFormValue("Customer", sCustomerCode);
            // The "u" pattern ends in a literal 'Z', and cutting the last character leaves
            // "yyyy-MM-dd HH:mm:ss". The value comes from the local clock with no conversion to
            // UTC.
            oDTO.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length-1));
            oDTO.AddFormValue("Message", sMessage);
            oDTO.AddFormValue("RecipientType", sRecipientType);
            oDTO.AddFormValue("From", sFrom);

            return oDTO.getDTO();
        }
        
        /// <summary>
        /// Static counterpart of GetDTO that targets an existing row through the "AppendRow" query
        /// value instead of a customer. It sets no Operation and no Customer form value, and it
        /// uses the row number as given.
        /// </summary>
        internal static string GetDTOAppend(string sMessage, string sRecipientType, string sFrom, int RowNumber)
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Customer Message";

            oDTO.AddQueryValue("AppendRow", RowNumber.ToString());

            oDTO.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            oDTO.AddFormValue("Message", sMessage);
            oDTO.AddFormValue("RecipientType", sRecipientType);
            oDTO.AddFormValue("From", sFrom);

            return oDTO.getDTO();
        }

        /// <summary>
        /// Shows a progress dialog, then does the send on a new thread so the web call does not
        /// block the UI. Every outcome posts back through RunOnUiThread to show feedback and
        /// dismiss the dialog.
        /// </summary>
        public void HandleClick(object sender, EventArgs e)
		{
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

                // This local copy is re-read from preferences and hides the field of the same
                // name. The From value is therefore whatever preferences hold at tap time.
                string sCustomerCode = prefs.GetString("CustomerCode", "");

                EditText txtComposeMessage = FindViewById<EditText>(Resource.Id.txtComposeMessage);

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("sending message");
                // The user may cancel the dialog. The background work still runs, and the later
                // Dismiss calls still post.
                mDialog.SetCancelable(true);
                mDialog.Show();

                Thread thread = new System.Threading.Thread(() =>
                { //Do stuff on a background thread, like make a web service call.  
                    // The one-second pause comes before the blank check, so even an empty message
                    // keeps the dialog up for about that long.
                    Thread.Sleep(1000);

                    // Only an exactly empty string is rejected. Text made of spaces alone is sent.
                    if (txtComposeMessage.Text != "")
                    {
                        WebService oWebservice = new WebService();
                        // The message text is escaped before it goes into the request. The first
                        // cell of the first row carries the status, and only the exact string
                        // "Successful" counts as sent. A failed call, or a reply without a status
                        // row, leaves the status empty, so the error toast shows.
                        var dataset_Status = "";
                        try
                        {
                            // sRecipient is read here, when the thread runs, so the spinner choice
                            // at that moment is what goes out.
                            dataset_Status = oWebservice.CallService(GetDTO(getXMLString(txtComposeMessage.Text), sRecipient, sCustomerCode)).getRowValue(0, 0);
                        }
                        catch (Exception exc)
                        {
                            SendErrorLog(exc.Message);
                        }

                        if (dataset_Status.ToString() == "Successful")
                        {
                            // Posted before the dismiss, so the confirmation comes first. Tapping
                            // OK opens ActMessageResponse, and this screen stays on the back stack
                            // beneath it.
                            RunOnUiThread(() =>
                            {

                                var intent = new Intent(this, typeof(ActMessageResponse));
                                AlertDialog.Builder build = new AlertDialog.Builder(this);
                                build
                                    .SetMessage("Your message has successfully been send.")
                                    .SetPositiveButton("OK", (s, e1) =>
                                    {
                                        this.StartActivity(intent);
                                    }).Create().Show();

                            });

                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });
                            
                        }
                        else
                        {
                            // The text box is not cleared, so the user can retry with the same
                            // text.
                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Sorry, an error occured while sending your message. Please try again.", ToastLength.Long).Show();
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
                            Toast.MakeText(this, "You cannot send a blank message.", ToastLength.Long).Show();
                        });

                        RunOnUiThread(() =>
                        {
                            mDialog.Dismiss();
                        });

                        
                    }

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
		/// Fixed list of three labels. The first is a prompt, not a real recipient.
		/// </summary>
		protected string[] Get_Recipient_Data()
		{
            return new string[] 
            {
                "Select Recipient",
                "Call Centre",
                "Sales",
                
            };
		}

        /// <summary>
        /// Escapes the five XML special characters. The ampersand must go first: if "&lt;" were
        /// replaced before it, "a&lt;b" would become "a&amp;lt;b" and then "a&amp;amp;lt;b". A null
        /// argument throws at the first Contains.
        /// </summary>
        public String getXMLString(String content)
        {
            if (content.Contains("&"))
            {
                content = content.Replace("&", "&amp;");
            }
            if (content.Contains("<"))
            {
                content = content.Replace("<", "&lt;");
            }

            if (content.Contains(">"))
            {
                content = content.Replace(">", "&gt;");
            }

            if (content.Contains("'"))
            {
                content = content.Replace("'", "&apos;");
            }

            if (content.Contains("\""))
            {
                content = content.Replace("\"", "&quot;");
            }

            return content;
        }

        /// <summary>
        /// Switches the active account. The tapped row's code, name and order flag overwrite the
        /// preference keys that OnCreate reads, and a new instance of this activity is then started
        /// so it picks up the switched values.
        /// </summary>
        public void listView2_ItemClick(object sender,
        Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                var editor = prefs.Edit();

                // e.Position indexes the adapter's list directly, so the rows must be shown in the
                // adapter's own order.
                cSubAccountItem oSubAccountItem = listSubAccountAdapter.SubAccountitems[e.Position];

                ProgressDialog mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + oSubAccountItem.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();

                Thread thread = new System.Threading.Thread(() =>
                { //Do stuff on a background thread, like make a web service call.  

                    Intent Compose_MessageIntent = new Intent(this, typeof(ActCompose_Message));
                    editor.PutString("CustomerCode", oSubAccountItem.SubCustomerCode);
                    editor.PutString("CustomerName", oSubAccountItem.SubCustomerName);
                    editor.PutString("AllowOrderFunction", oSubAccountItem.AllowOrderFunction);
                    // Apply updates the in-memory preferences at once and writes to disk later.
                    // The activity started below therefore already sees the switched account.
                    editor.Apply();

                    RunOnUiThread(() =>
                    {
                        // This screen is not finished, so the copy for the previous account stays
                        // under the new one on the back stack.
                        StartActivity(Compose_MessageIntent);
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
        /// Stores the chosen label as shown. The prompt falls back to "Call Centre", so once this
        /// handler has run a send always carries one of the two real labels.
        /// </summary>
        private void spnRecipient_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            sRecipient = String.Format("{0}", spinner.GetItemAtPosition(e.Position));

            if (sRecipient == "Select Recipient")
            {
                sRecipient = "Call Centre";
            }
        }

        /// <summary>
        /// Looks up the messages button and passes it to cMessageHelper.DisplayMessages. It goes
        /// along with the application context and the announcement and read-row values read in
        /// OnCreate.
        /// </summary>
        public void CheckMessages()
        {

            ImageButton imgMessages = FindViewById<ImageButton>(Resource.Id.imgMessages);
            cMessageHelper oMessageHelper = new cMessageHelper();


            oMessageHelper.DisplayMessages(imgMessages, this.ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);

        }

        /// <summary>
        /// Builds an "Announcements Count" request for the current customer. Like the next three
        /// builders, it only formats a request string and sends nothing.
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
        /// Keys the "Message Status" query by row number alone, with no customer code.
        /// </summary>
        private string GetMsgStatusDTO(int intRow)
        {
            DTO oDTO = new DTO();
            oDTO.Query = "Message Status";

            oDTO.AddQueryValue("ROW", intRow.ToString());

            return oDTO.getDTO();
        }

        /// <summary>
        /// Opens the screen that matches each popup item and returns true once handled. Any other
        /// id goes to the base options-menu handler.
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
                case Resource.Id.menu_contactus:
                    Intent ContactUsIntent = new Intent(this, typeof(ActContact_Us));
                    this.StartActivity(ContactUsIntent);
                    return true;
                // Clears the LoggedIn flag and finishes this screen before opening
                // ActMainActivity, so Back does not return here. The other stored keys, such as
                // CustomerCode, are left as they are.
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
