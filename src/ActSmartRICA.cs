/*
 * Drives the main menu screen after login. OnCreate checks a stored LoggedIn flag and the session
 * key, and sends the user to ActMainActivity when either is missing. Otherwise it loads the
 * customer details saved in default shared preferences into the header views, spinners and a
 * star-rating image. A popup menu routes each item to another activity. A linked-accounts dialog
 * switches customer by rewriting those preferences and restarting this same activity, whose
 * OnCreate then reads the new values, so shared preferences are the state that ties these steps
 * together.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace NorraNix
{
	/// <summary>
	/// Main menu activity; its string fields start as empty strings, so the Trim, Length and text
	/// assignments below see "" rather than null until preferences are loaded.
	/// </summary>
	[Activity (Label = "Smart RICA", Icon = "@drawable/icon")]			
	public class ActSmartRICA : Activity
    {
		/// <summary>
		/// Customer code from preferences; SendErrorLog passes it with every error, so an error
		/// raised before it is loaded is logged with an empty code.
		/// </summary>
		private string sCustomerCode = "";
		private string sCellNumber = "";
		private string sPassword="";
		/// <summary>
		/// Star rating as stored text, either digits or a run of asterisks; the switch in OnCreate
		/// turns it into an image.
		/// </summary>
		private string sStarRating = "";
		/// <summary>
		/// Read position handed to the message helper; defaults to "0" when the preference is
		/// absent.
		/// </summary>
		private string sReadRow = "";
        /// <summary>
        /// Screen name attached to each error log.
        /// </summary>
        private string sScreenName = "Smart RICA";

        public List<cResultItem> items;
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// Built once in OnCreate and shared by the linked-accounts dialog list and
        /// listView2_ItemClick, which indexes its SubAccountitems by the clicked position.
        /// </summary>
        SubAccountsAdapter listSubAccountAdapter;
		/// <summary>
		/// 1 marks the first session after registration or a password reset; CheckLoginStaus tests
		/// for exactly 1 and writes back 0.
		/// </summary>
		int IsFirstTimeLogin=0;
        bool bLoggedIn;
        bool bAnnouncementRead;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate (bundle);
            SetContentView(Resource.Layout.Layout_Main_Menu);

            try
            {
                // Every value shown on this screen comes from default shared preferences written
                // elsewhere, so a missing key yields the defaults given in these calls.
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                bLoggedIn = prefs.GetBoolean("LoggedIn", false);
                // Both a true stored flag and a non-empty Common.SessionKey are required; the flag
                // alone does not keep the user on this screen.
                if (bLoggedIn == false || Common.SessionKey == "" || Common.SessionKey == null)
                {
                    // The login screen is started on top of this activity, and none of the views
                    // below are filled in on this path.
                    Intent LoginIntent = new Intent(this, typeof(ActMainActivity));
                    this.StartActivity (LoginIntent);  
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
                        string customerName = prefs.GetString("CustomerName", "");
                        // Runs before the header is filled and may put a dialog over this screen;
                        // its No handler uses sCellNumber and sCustomerCode, which must already be
                        // set above.
                        CheckLoginStaus();


                    TextView txtCellHeader = FindViewById<TextView>(Resource.Id.txtHeaderCell);
                    txtCellHeader.Text = sCellNumber;

                    TextView txtCustomer = FindViewById<TextView>(Resource.Id.txtHeaderCustomer);
                    txtCustomer.Text = customerName.Trim();

                    TextView txtCustomerCode = FindViewById<TextView>(Resource.Id.txtHeaderCustomerCode);
                    txtCustomerCode.Text = sCustomerCode;

                    ImageView imgStarRating = FindViewById<ImageView>(Resource.Id.imgStarRating);
                    // If the rating is only asterisks or empty, its length becomes the key;
                    // otherwise the asterisks are stripped. Example: "***" trims to "", so the key
                    // is "3" and star3 is shown; "4" stays "4"; "" gives "0"; "******" gives "6"
                    // and falls to the default star0.
                    switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                    {
                        case "":
                            imgStarRating.SetImageResource(Resource.Drawable.star0);
                            break;
                        case "0":
                            imgStarRating.SetImageResource(Resource.Drawable.star0);
                            break;
                        case "1":
                            imgStarRating.SetImageResource(Resource.Drawable.star1);
                            break;
                        case "2":
                            imgStarRating.SetImageResource(Resource.Drawable.star2);
                            break;
                        case "3":
                            imgStarRating.SetImageResource(Resource.Drawable.star3);
                            break;
                        case "4":
                            imgStarRating.SetImageResource(Resource.Drawable.star4);
                            break;
                        case "5":
                            imgStarRating.SetImageResource(Resource.Drawable.star5);
                            break;
                        default:
                            imgStarRating.SetImageResource(Resource.Drawable.star0);
                            break;
                    }

                    // Each spinner gets a fixed list from one of the Get_*_Data methods, shown
                    // through a row layout whose Resource.Id.Name view holds the text.
                    Spinner spnNetwork = FindViewById<Spinner>(Resource.Id.entNetwork);
                    var spnNetworkData = Get_Network_Data();
                    spnNetwork.ItemSelected += new System.EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnNetwork_ItemSelected);
                    ArrayAdapter spnNetworkAdapter = new ArrayAdapter(this, Resource.Layout.support_simple_spinner_dropdown_item, Resource.Id.Name, spnNetworkData);
                    spnNetwork.Adapter = spnNetworkAdapter;

                    Spinner spnSIMId = FindViewById<Spinner>(Resource.Id.entSIM_ICCID);
                    var spnSIMIdData = Get_SIMid_Data();
                    spnSIMId.ItemSelected += new System.EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnSIMId_ItemSelected);
                    ArrayAdapter spnSIMIdAdapter = new ArrayAdapter(this, Resource.Layout.Layout_Spinner_Item, Resource.Id.Name, spnSIMIdData);
                    spnSIMId.Adapter = spnSIMIdAdapter;

                    Spinner spnOwnerNationality = FindViewById<Spinner>(Resource.Id.entOwnerNationality);
                    var spnOwnerNationalityData = Get_Few_Nationality_Data();
                    spnOwnerNationality.ItemSelected += new System.EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnOwnerNationality_ItemSelected);
                    ArrayAdapter spnOwnerNationalityAdapter = new ArrayAdapter(this, Resource.Layout.Layout_Spinner_Item_Transparent, Resource.Id.Name, spnOwnerNationalityData);
                    spnOwnerNationality.Adapter = spnOwnerNationalityAdapter;

                    Spinner spnAddressNationality = FindViewById<Spinner>(Resource.Id.entAddressNationality);
                    spnAddressNationality.ItemSelected += new System.EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnAddressNationality_ItemSelected);
                    // Reuses the owner nationality adapter instance, so both spinners list the
                    // same six countries.
                    spnAddressNationality.Adapter = spnOwnerNationalityAdapter;

                    Spinner spnIDTypeIdentifier = FindViewById<Spinner>(Resource.Id.entIDTypeIdentifier);
                    var spnIDTypeIdentifierData = Get_IDTypeId_Data();
                    spnIDTypeIdentifier.ItemSelected += new System.EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnIDTypeIdentifier_ItemSelected);
                    ArrayAdapter spnIDTypeIdentifierAdapter = new ArrayAdapter(this, Resource.Layout.Layout_Spinner_Item, Resource.Id.Name, spnIDTypeIdentifierData);
                    spnIDTypeIdentifier.Adapter = spnIDTypeIdentifierAdapter;


                    ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.showPopup);
                    // A new PopupMenu is inflated on every tap, and the chosen item goes to
                    // onMenuItemClick, whose return value is discarded here.
                    showPopupMenu.Click += (s, arg) => 
                    {
                        
                        PopupMenu menu = new PopupMenu(this, showPopupMenu);
                        menu.MenuInflater.Inflate(Resource.Menu.main_menu, menu.Menu);
                        menu.MenuItemClick += (s1, arg1) =>
                        {
	                        onMenuItemClick(arg1.Item);
	    
                        };
                    menu.Show();

                    };


                    ImageButton btnSubAccountsNV = FindViewById<ImageButton>(Resource.Id.btnSubAccountsNV);
                    listSubAccountAdapter = new SubAccountsAdapter(this);
                    // With zero or one linked account the button is hidden and never gets a click
                    // handler.
                    if(listSubAccountAdapter.Count < 2)
                    {
                        btnSubAccountsNV.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        btnSubAccountsNV.Click += (s3, arg) =>
                        {
                            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                            // The dialog layout is inflated fresh on each click, but the same
                            // adapter and item-click handler are attached each time.
                            View layout = ((LayoutInflater)GetSystemService (Context.LayoutInflaterService)).Inflate(Resource.Layout.ActSubAccounts, null);
                            alert.SetView(layout);
                            alert.SetIcon(Resource.Drawable.account);
                            alert.SetTitle("Linked Accounts");

                            ListView listSubAccountView = layout.FindViewById<ListView>(Resource.Id.listSubAccountView);
                            listSubAccountView.Adapter = listSubAccountAdapter;
                            listSubAccountView.ItemClick += listView2_ItemClick;

                            alert.SetPositiveButton("close", (dialog, e) =>
                                                              {
                                                              });
                            alert.Show();
                        };
                    }

                    // Runs only on the logged-in path, after the header views are set.
                    CheckMessages();
                }
            }
            catch (System.Exception ex)
            {
                // Any setup failure is sent to the error log rather than shown; views filled
                // before the failure keep their values.
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the message, together with the current customer code and screen name, to
        /// cErrorSender.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender senderr = new cErrorSender();
            senderr.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        private void spnNetwork_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }
        private void spnSIMId_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }
                
        private void spnOwnerNationality_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }
        private void spnAddressNationality_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }
        private void spnIDTypeIdentifier_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }

        /// <summary>
        /// Fixed option lists; a spinner position is an index into the array its adapter was built
        /// from.
        /// </summary>
        protected string[] Get_Network_Data ()
		{
			return new string[] {"CellC","MTN","Telkom Mobile","Virgin Mobile","Vodacom"};
		}
		
		protected string[] Get_SIMid_Data ()
		{
			return new string[] {"Cellphone Number","SIM Card No (ICCID)","RICA Serial No"};
		}
		
		protected string[] Get_IDTypeId_Data ()
		{
			return new string[] {"South African ID No","Passport No","Business Reg No"};
		}
		
		protected string[] Get_Few_Nationality_Data ()
		{
			return new string[] {"South Africa","Lesotho","Swaziland","Zimbabwe","Mozambique","Nigeria"};
		}
		
		/// <summary>
		/// Returns the same six entries as Get_Few_Nationality_Data.
		/// </summary>
		protected string[] Get_Nationality_Data ()
		{
			return new string[] {"South Africa","Lesotho","Swaziland","Zimbabwe","Mozambique","Nigeria"};
		}

		/// <summary>
		/// Shows a one-time change-password prompt when IsFirstTimeLogin is 1. The flag is reset to
		/// 0 and applied before the dialog opens, so the prompt does not return whichever button is
		/// pressed, or if the dialog is dismissed.
		/// </summary>
		protected void CheckLoginStaus()
		{
			if (IsFirstTimeLogin == 1) 
			{
				ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
				ISharedPreferencesEditor editor = prefs.Edit();
				
				editor.PutInt("IsFirstTimeLogin", 0);
				editor.Apply();

				AlertDialog.Builder builder = new AlertDialog.Builder(this);
				builder.SetMessage("This is your first login session since you registered or reset your password. Would you like to change your password ?");
				builder.SetTitle("Message");
				builder.SetIcon(Resource.Drawable.questionmark);
				// Yes opens ActChangePassword over this screen.
				builder.SetPositiveButton("Yes",delegate {
					Intent myIntent = new Intent (this, typeof(ActChangePassword));
					this.StartActivity (myIntent);
				});

				// No sends the RESETLOGIN request from Get_No_DTO and reads the first cell of the
				// reply; the call runs inside the click handler.
				builder.SetNegativeButton("No",delegate {
					
					WebService _webservice = new WebService();

					string dto_ResetCPassword = Get_No_DTO(sCellNumber,sCustomerCode);

					var returned_ResetCPassword = _webservice.CallService(dto_ResetCPassword);

					var results_ResetCPassword = returned_ResetCPassword.getRowValue(0, 0);

				});
                Dialog dialog = builder.Create();
                dialog.Show();
			}
		}

        /// <summary>
        /// Looks up the message button and hands it to cMessageHelper with the announcement-read
        /// flag, read row and customer code loaded in OnCreate.
        /// </summary>
        public void CheckMessages()
        {
            ImageButton btnMessageNV = FindViewById<ImageButton>(Resource.Id.btnMessageNV);
            cMessageHelper messages = new cMessageHelper();
            messages.DisplayMessages(btnMessageNV, Application.Context, bAnnouncementRead, sReadRow, sCustomerCode);
        }


		
		/// <summary>
		/// Builds a RESETLOGIN request that sends the stored password as both the old and the new
		/// value, read from preferences rather than from sPassword.
		/// </summary>
		private string Get_No_DTO (string UserName,string Customer)
		{
			
			ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
			DTO dto_ResetPassword = new DTO ();
			dto_ResetPassword.Query = "RESETLOGIN";
			
			dto_ResetPassword.AddFormValue ("OldPassword", prefs.GetString ("Password", ""));
			dto_ResetPassword.AddFormValue ("NewPassword", prefs.GetString ("Password", ""));


			return dto_ResetPassword.getDTO ();
		}
		
		
		

		/// <summary>
		/// Builds a Message Status request for one row, carrying the current time, the customer
		/// code as both sender and customer, and a send count.
		/// </summary>
		private string SendMsgStatusDTO (int RowNumber, int MsgCount)
		{
			DTO dto_GetMsgStatus = new DTO ();
			dto_GetMsgStatus.Query = "Message Status";
			
			dto_GetMsgStatus.AddQueryValue ("ROW", RowNumber.ToString ());
			// The "u" pattern gives "yyyy-MM-dd HH:mm:ssZ"; cutting one character from the end
			// drops the trailing Z and leaves 19 characters.
			dto_GetMsgStatus.AddFormValue ("DateCreated", string.Format ("{0:u}", DateTime.Now).Substring (0, string.Format ("{0:u}", DateTime.Now).Length - 1));
			dto_GetMsgStatus.AddFormValue ("Sender", sCustomerCode);
			dto_GetMsgStatus.AddFormValue ("Customer", sCustomerCode);
			dto_GetMsgStatus.AddFormValue ("MessageSendCount", MsgCount.ToString ());

			return dto_GetMsgStatus.getDTO ();
		}


		/// <summary>
		/// Same query name as SendMsgStatusDTO, but it carries only the row number as a query
		/// value.
		/// </summary>
		private string GetMsgStatusDTO (int intRow)
		{
			DTO dto_GetMsgStatus = new DTO ();
			dto_GetMsgStatus.Query = "Message Status";
			
			dto_GetMsgStatus.AddQueryValue ("ROW", intRow.ToString ());
			
			return dto_GetMsgStatus.getDTO ();
		}

        /// <summary>
        /// Switches to the tapped linked account. A worker thread waits one second while a progress
        /// dialog shows, writes the sub-account's code, name and AllowOrderFunction to preferences,
        /// then starts a new ActSmartRICA, whose OnCreate reads those keys.
        /// </summary>
        public void listView2_ItemClick(Object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences (Application.Context);
                ISharedPreferencesEditor editor = prefs.Edit();

                // e.Position indexes the adapter's SubAccountitems, so the list order must match
                // the order the adapter displays.
                cSubAccountItem item = listSubAccountAdapter.SubAccountitems[e.Position];
                ProgressDialog mDialog = new ProgressDialog (this);
                mDialog.SetMessage("loading data for account "+item.SubCustomerCode);
                mDialog.SetCancelable (true);
                mDialog.Show ();
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    // The sleep runs on the worker thread, so the progress dialog can still draw.
                    System.Threading.Thread.Sleep (1000);
                    Intent SmartRICAIntent = new Intent (this, typeof(ActSmartRICA));
                    editor.PutString ("CustomerCode", item.SubCustomerCode);
                    editor.PutString ("CustomerName", item.SubCustomerName);
                    editor.PutString ("AllowOrderFunction", item.AllowOrderFunction);
                    // Apply runs before StartActivity is posted, so the new instance reads the new
                    // customer from the preferences.
                    editor.Apply();
                    // Starting the activity and dismissing the dialog are UI operations, so both
                    // are posted back to the UI thread.
                    RunOnUiThread(() => 
                    { 
                        this.StartActivity (SmartRICAIntent); 
                    });
                    RunOnUiThread(()=>mDialog.Dismiss());
                })).Start ();
            }
            catch (Exception ex) {
                // Covers only the steps up to Start; code on the worker thread runs outside this
                // try.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage(ex.Message);
                builder.SetTitle("Error Message");
                builder.SetIcon(Resource.Drawable.erroroccured);
                builder.SetPositiveButton("OK",delegate
			    {

			    });
                Dialog dialog = builder.Create();
                dialog.Show();
            }
        }
		
		/// <summary>
		/// Maps each popup menu id to the activity it opens and returns true; any other id falls
		/// through to base.OnOptionsItemSelected.
		/// </summary>
		public bool onMenuItemClick(IMenuItem item)
		{
			switch (item.ItemId)
			{
			case Resource.Id.menu_Results:
				Intent ViewPerformanceResultsIntent = new Intent (this, typeof(ActPerformanceResults));
				this.StartActivity (ViewPerformanceResultsIntent);
				return true;
				
			case Resource.Id.mi_OrderStock:
				Intent OrderStocklIntent = new Intent (this, typeof(ActOrder_New));
				this.StartActivity (OrderStocklIntent);

				return true;
			case Resource.Id.menu_OrderStatus:
				Intent OrderStatusesIntent = new Intent (this, typeof(ActOrderStatuses));
				this.StartActivity (OrderStatusesIntent);
				
				return true;
			case Resource.Id.menu_Account:
				Intent AccountIntent = new Intent (this, typeof(ActAccount));
				this.StartActivity (AccountIntent);
				
				return true;

			case Resource.Id.menu_MsgResponse:
				Intent MessageResponseIntent = new Intent (this, typeof(ActMessageResponse));
				this.StartActivity (MessageResponseIntent);
				
				return true;
			case Resource.Id.menu_ContactUs:
				Intent intentContactUs = new Intent (this, typeof(ActContact_Us));
				this.StartActivity (intentContactUs);
				
				return true;
			case Resource.Id.menu_Logout:
				// Logout writes only LoggedIn = false, so the next OnCreate of this activity
				// redirects to login; it then finishes this screen and opens ActMainActivity.
				ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutBoolean("LoggedIn", false);
                editor.Apply();
                prefs.Dispose();
                Finish();
                Intent LoginIntent = new Intent(this, typeof(ActMainActivity));
                this.StartActivity (LoginIntent);

				return true;
				
			case Resource.Id.menu_Training:
				Intent TrainingIntent = new Intent (this, typeof(ActTraining));
				this.StartActivity (TrainingIntent);
				
				return true;
			case Resource.Id.menu_Announcements:
				Intent AnnouncementIntent = new Intent (this, typeof(ActAnnouncements));
				this.StartActivity (AnnouncementIntent);
				
				return true;
			case Resource.Id.menu_About:
				Intent AboutIntent = new Intent (this, typeof(ActAbout));
				this.StartActivity (AboutIntent);
				
				return true;
			case Resource.Id.menu_Tracking:
				Intent TrackingIntent = new Intent (this, typeof(ActRAM_Tracking));
				this.StartActivity (TrackingIntent);
				
				return true;
			case Resource.Id.menu_Detailed_Stats:
				Intent DetailIntent = new Intent (this, typeof(ActDetailed_Performance_Stats));
				this.StartActivity (DetailIntent);
				
				return true;
				
			default:
				return base.OnOptionsItemSelected(item);
			}
		}
	}
}
