/*
 * Shows the signed-in customer's details and lets a main account edit and save them through the
 * web service. OnCreate reads the login flag, account type, star rating and announcement state
 * from the default shared preferences. LoadTopData then fills the header from preferences and sets
 * sCustomerCode and sUserName, which every DTO builder reads. For a main account, LoadScreenData
 * fetches the record, fills the form and three spinners, and wires the menu and the update button.
 * The spinner handlers keep the chosen texts in fields that the update button checks and sends;
 * choosing a linked account rewrites preferences and opens a fresh copy of this screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;

namespace NorraNix
{
    [Activity (Label = "Customer Details", Icon = "@drawable/icon")]			
    public class ActAccount : Activity
    {
        /// <summary>
        /// These three hold the displayed text of the item last chosen in the province, language
        /// and payment spinners. They are set only by the ItemSelected handlers and are read by the
        /// update button's checks and its DTO.
        /// </summary>
        string sProvinceName = "";
		string sLanguageName = "";
		string sPaymentMethod = "";
		/// <summary>
		/// Read from preferences by LoadTopData. It is the query key in every DTO and is passed to
		/// the error log, so it stays empty until LoadTopData has run.
		/// </summary>
		string sCustomerCode = "";
        string sUserName = "";
        /// <summary>
        /// Read as a string that defaults to "0" and handed unchanged, together with
        /// bAnnouncementRead, to the message helper in CheckMessages.
        /// </summary>
        string sReadRow = "";
        string sCustomerName = "";
		/// <summary>
		/// Holds the first validation message found by the update button. It is reset to empty
		/// after the toast, so each click checks the form again from the start.
		/// </summary>
		string sEmptyField = "";
        /// <summary>
        /// Raw rating text from preferences. LoadTopData turns it into a star image.
        /// </summary>
        string sStarRating = "";
        /// <summary>
        /// Sent with every error log so that reports from this screen can be told apart.
        /// </summary>
        string sScreenName = "Customer Details";
        public List<cSubAccountItem> SubAccountitems;
        /// <summary>
        /// Rebuilt on every LoadTopData call. The linked-accounts popup binds this instance, and
        /// listView2_ItemClick indexes its SubAccountitems with the clicked position.
        /// </summary>
        SubAccountsAdapter listSubAccountAdapter;
        // LoadTopData runs again after each update, so this keeps the linked-accounts button to
        // one click handler.
        bool bUsersClickAttached;
        bool bAnnouncementRead;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
			SetContentView (Resource.Layout.ActAccount);

			try
			{
				// Every value read here has a default, so a missing key gives a not-logged-in main
				// account with no rating, read row "0" and the announcement not marked as read.
				ISharedPreferences mPrefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
				bool LoggedIn = mPrefs.GetBoolean("LoggedIn",false);
                bool IsSubAccount = mPrefs.GetBoolean("IsSubAccount",false);
                sStarRating = mPrefs.GetString("StarRating","");
                sReadRow = mPrefs.GetString("ReadRow", "0");
                bAnnouncementRead = mPrefs.GetBoolean("AnnouncementRead", false);

				// When not logged in, this starts the login screen and skips the header and form.
				// CheckMessages below still runs, with sCustomerCode still empty.
				if (LoggedIn == false) {
					Intent activity = new Intent (this, typeof(ActMainActivity));
					StartActivity (activity);
				} else {
                    // Must come before LoadScreenData, because that method's GetDTO reads
                    // sCustomerCode and sUserName, which only LoadTopData sets.
                    LoadTopData();
					// Only a main account gets the banner and the editable form. A sub-account
					// sees just the name text, so its spinners, menu button and update button are
					// never wired here.
					if (IsSubAccount == false) {
                        FindViewById<TextView>(Resource.Id.txtName).Visibility = ViewStates.Gone;
                        FindViewById<LinearLayout>(Resource.Id.topBannerBackground).Visibility = ViewStates.Visible;
						LoadScreenData();
					} else {
                        FindViewById<TextView>(Resource.Id.txtName).Visibility = ViewStates.Visible;
                        FindViewById<LinearLayout>(Resource.Id.topBannerBackground).Visibility = ViewStates.Gone;
					}
				}

                CheckMessages();
            }catch(Exception ex)
            {
                // Any failure in the setup above is reported by message text only, and the screen
                // stays as far as it got.
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the customer record and builds the whole edit form. The locals start empty, so a
        /// record with an empty Name leaves every field blank and every spinner on its fallback
        /// entry.
        /// </summary>
        void LoadScreenData()
        {
            string Name = "";
            string Address1 = "";
            string Address2 = "";
            string Email = "";
            string Area = "";
            string City = "";
            string Province = "";
            string PostalCode = "";
            string Language = "";
            string PaymentMethod = "";
            string AlternateNumber = "";
            string CellPhone = "";
            string IDNumber = "";

            ISharedPreferences mPrefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            // This editor is captured by the update button's handler, which stores the new
            // customer name after a successful save.
            ISharedPreferencesEditor editor = mPrefs.Edit();

            // The dialog is cancelable and is dismissed at the end of the UI-thread block below,
            // once the form is wired.
            var mDialog = new ProgressDialog(this);
            mDialog.SetMessage("loading customer detail information");
            mDialog.SetCancelable(true);
            mDialog.Show();

            // The worker thread only waits one second. The service call, the payment-method call
            // and every view change are posted back with RunOnUiThread, so they all run on the UI
            // thread.
            System.Threading.Thread t = new System.Threading.Thread(delegate () {
                System.Threading.Thread.Sleep(1000);

                RunOnUiThread(() => {
                    WebService wCust = new WebService();
                    DataTable CustomerDS;

                    CustomerDS = wCust.CallService(GetDTO());

                    // A first cell of "Session Expired" starts the login screen. The rest of this
                    // block still runs on the same table.
                    if (CustomerDS.getRowValue(0, 0).ToString() == "Session Expired")
                    {
                        Intent activity = new Intent(this, typeof(ActMainActivity));
                        StartActivity(activity);
                    }

                    // The record's fields are copied only when Name is non-empty. Otherwise the
                    // locals keep their empty defaults.
                    if (CustomerDS.getRowValue(0,"Name") != "")
                    {
                        Name = CustomerDS.getRowValue(0, "Name");
                        Address1 = CustomerDS.getRowValue(0, "Address1");
                        Address2 = CustomerDS.getRowValue(0, "Address2");
                        Email = CustomerDS.getRowValue(0, "Email");
                        Area = CustomerDS.getRowValue(0, "Area");
                        City = CustomerDS.getRowValue(0, "City");
                        Province = CustomerDS.getRowValue(0, "Province");
                        PostalCode = CustomerDS.getRowValue(0, "PostalCode");
                        Language = CustomerDS.getRowValue(0, "Language");
                        // The payment method is not read from the record. The empty string is then
                        // looked up in the service list below, so the spinner lands on that list's
                        // first entry unless the list holds an empty entry.
                        PaymentMethod = "";
                        AlternateNumber = CustomerDS.getRowValue(0, "AddTelephone");
                        CellPhone = CustomerDS.getRowValue(0, "Telephone");
                        IDNumber = CustomerDS.getRowValue(0, "IDNumber");
                    }

                    // Turns a two-letter province code into the spinner's display text. For
                    // example, "gp" becomes "GP" and then "Gauteng", which is index 3 in
                    // Get_Province_Data. A code not listed here, or a full name, passes through
                    // unchanged and is matched as it is.
                    switch (Province.ToUpper())
                    {
                        case "EC": { Province = "Eastern Cape"; break; }
                        case "FS": { Province = "Free State"; break; }
                        case "GP": { Province = "Gauteng"; break; }
                        case "KZ": { Province = "Kwazulu-Natal"; break; }
                        case "LP": { Province = "Limpopo"; break; }
                        case "MP": { Province = "Mpumalanga"; break; }
                        case "NW": { Province = "North West"; break; }
                        case "NC": { Province = "Northern Cape"; break; }
                        case "WC": { Province = "Western Cape"; break; }
                    }

                    var txtAccountCustomerName = FindViewById<EditText>(Resource.Id.txtAccountCustomerName);
                    txtAccountCustomerName.Text = Name;

                    var txtCellNumber = FindViewById<TextView>(Resource.Id.txtCellNumber);
                    txtCellNumber.Text = CellPhone;

                    var txtAlternateNumber = FindViewById<EditText>(Resource.Id.txtAlternateNumber);
                    txtAlternateNumber.Text = AlternateNumber;

                    var txtAccountAddress1 = FindViewById<EditText>(Resource.Id.txtAccountAddress1);
                    txtAccountAddress1.Text = Address1;

                    var txtAccountAddress2 = FindViewById<EditText>(Resource.Id.txtAccountAddress2);
                    txtAccountAddress2.Text = Address2;

                    var txtAccountEmail = FindViewById<EditText>(Resource.Id.txtAccountEmail);
                    txtAccountEmail.Text = Email;

                    var txtAccountArea = FindViewById<EditText>(Resource.Id.txtAccountArea);
                    txtAccountArea.Text = Area;

                    var txtAccountCity = FindViewById<EditText>(Resource.Id.txtAccountCity);
                    txtAccountCity.Text = City;

                    var txtAccountPostalCode = FindViewById<EditText>(Resource.Id.txtAccountPostalCode);
                    txtAccountPostalCode.Text = PostalCode;

                    var txtAccountIDNumber = FindViewById<EditText>(Resource.Id.txtAccountIDNumber);
                    txtAccountIDNumber.Text = IDNumber;

                    //Provinces Dropdown

                    Spinner spnProvinces = FindViewById<Spinner>(Resource.Id.spnProvinces);
                    // sProvinceName is set only by this handler, so the value the update sends is
                    // whatever the spinner last reported, including the selection made just below.
                    var Provinces = Get_Province_Data();
                    spnProvinces.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnProvinces_ItemSelected);

                    var adapterProvinces = new ArrayAdapter(this, Resource.Layout.SpinnerLayout, Resource.Id.spinnerItemText, Provinces);
                    spnProvinces.Adapter = adapterProvinces;
                    // Matching is by exact text. For example, "Free State" selects position 2. Any
                    // other text selects index 0, "Select Province", which the update button
                    // rejects.
                    if (Provinces.Contains(Province))
                    {
                        int spinnerPos = adapterProvinces.GetPosition(Province);
                        spnProvinces.SetSelection(spinnerPos);
                    }
                    else
                    {
                        spnProvinces.SetSelection(0);
                    }


                    //Languages Dropdown

                    Spinner spnLanguages = FindViewById<Spinner>(Resource.Id.spnLanguages);
                    var Languages = Get_Language_Data();
                    spnLanguages.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnLanguages_ItemSelected);

                    var adapterLanguages = new ArrayAdapter(this, Resource.Layout.SpinnerLayout, Resource.Id.spinnerItemText, Languages);
                    spnLanguages.Adapter = adapterLanguages;
                    // The same exact-text match applies here. "English" selects position 2, while
                    // a record value in different letter case falls back to "Select Language".
                    if (Languages.Contains(Language))
                    {
                        int spinnerPos = adapterLanguages.GetPosition(Language);
                        spnLanguages.SetSelection(spinnerPos);
                    }
                    else
                    {
                        spnLanguages.SetSelection(0);
                    }


                    //Payment method

                    Spinner spnPaymentMethods = FindViewById<Spinner>(Resource.Id.spnPaymentMethods);
                    // Unlike the fixed province and language arrays, these entries come from a
                    // second service call, so index 0 is whatever row the service returns first.
                    var PaymentMethods = Get_PaymentMethods_Data();
                    spnPaymentMethods.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnPaymentMethods_ItemSelected);

                    var adapterPaymentMethod = new ArrayAdapter(this, Resource.Layout.PaymentMethodsSpinnerLayout, Resource.Id.spinnerItemText2, PaymentMethods);
                    spnPaymentMethods.Adapter = adapterPaymentMethod;
                    if (PaymentMethods.Contains(PaymentMethod))
                    {
                        int spinnerPos = adapterPaymentMethod.GetPosition(PaymentMethod);
                        spnPaymentMethods.SetSelection(spinnerPos);
                    }
                    else
                    {
                        spnPaymentMethods.SetSelection(0);
                    }


                    // A new popup is built on every tap, and each chosen item is handed to
                    // onMenuItemClick.
                    ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.btnMenu);
                    showPopupMenu.Click += (s, arg) => {
                        PopupMenu menu = new PopupMenu(this, showPopupMenu);
                        menu.Inflate(Resource.Menu.mainmenu);

                        menu.MenuItemClick += (s1, arg1) => {
                            onMenuItemClick(arg1.Item);
                        };

                        menu.Show();
                    };

                    Button btnUpdateAccount = FindViewById<Button>(Resource.Id.btnUpdateAccount);
                    btnUpdateAccount.Click += delegate
                    {
                        // Each check runs only while no message is set yet. So only the first
                        // failure in the order name, address 1, area, city, province, language,
                        // payment method, postal code is shown. For example, an empty name and an
                        // empty city show "Customer name is a required field".
                        if (txtAccountCustomerName.Text == "" && sEmptyField == "")
						{
							sEmptyField = "Customer name is a required field";
						}
						if (txtAccountAddress1.Text == "" && sEmptyField == "") {
							sEmptyField = "Address 1 is a required field";
						} 
						if (txtAccountArea.Text == "" && sEmptyField == "") {
							sEmptyField = "Area is a required field";
						} 
						if (txtAccountCity.Text == "" && sEmptyField == "") {
							sEmptyField = "City is a required field";
						} 
						// The spinner checks compare against the placeholder texts at index 0 of
						// the fixed arrays. For payment, only an entry whose text is exactly
						// "Payment Method" is rejected.
						if(sProvinceName == "Select Province" && sEmptyField == "")
						{
							sEmptyField = "Please select province";
						}
						if(sLanguageName == "Select Language" && sEmptyField == "")
						{
							sEmptyField = "Please select language";
						}
						if (sPaymentMethod == "Payment Method" && sEmptyField == "") {
							sEmptyField = "Please select payment method";
						} 
						if (txtAccountPostalCode.Text == "" && sEmptyField == "") {
							sEmptyField = "Postal code is a required field";
						}

						if (sEmptyField == "") {
							WebService w = new WebService ();
                            DataTable dBeanResults;

							// A synchronous call on the UI thread. It sends the edit-box texts
							// together with the three spinner texts held in fields.
							dBeanResults = w.CallService (GetDTO_Update (txtAccountCustomerName.Text, txtAlternateNumber.Text, txtAccountAddress1.Text, txtAccountAddress2.Text, txtAccountEmail.Text, txtAccountArea.Text, txtAccountCity.Text, sProvinceName, txtAccountPostalCode.Text, txtAccountIDNumber.Text, sLanguageName, sPaymentMethod));

							// Only a first cell of exactly "Successful" counts as saved. Any other
							// reply shows the error alert.
							if ((dBeanResults.getRowValue (0, 0)).ToString () == "Successful") {
                                // Only a stored update changes the name that the header shows.
                                editor.PutString("CustomerName", txtAccountCustomerName.Text);
                                editor.Apply();

                                // OrderCaptured comes from the intent that opened this screen.
                                // When it is true, the positive button opens the new-order screen
                                // with DetailsUpdated set, instead of just refreshing the header.
                                bool OrderCaptured = Intent.GetBooleanExtra("OrderCaptured", false);

								var alert = new AlertDialog.Builder (this);
								alert.SetMessage ("Your changes have successfully been made.");
								alert.SetIcon (Resource.Drawable.success);
								alert.SetTitle ("Updated Successfully");
                                if (OrderCaptured)
                                {
                                     alert.SetPositiveButton("Re-capture your order", delegate {
                                                Intent OrderIntent = new Intent(this, typeof(ActOrder_New));
                                                OrderIntent.PutExtra("DetailsUpdated", true);

                                                RunOnUiThread(() => {
                                                    StartActivity(OrderIntent);
                                                    });
                                  });
                                }
                                else { alert.SetPositiveButton("OK", delegate { LoadTopData(); }); }
                                alert.Show();
							} else {
								var alert = new AlertDialog.Builder (this);
								alert.SetMessage ("Sorry, an error occured while updating your details. Please try again.");
								alert.SetIcon (Resource.Drawable.error);
								alert.SetTitle ("Error Message");
								alert.SetPositiveButton ("OK", delegate { LoadTopData(); });
								alert.Show ();
							}

                            // This runs after either alert is built, whether the update succeeded
                            // or failed. The header is then refreshed from preferences.
                            LoadTopData();
						}else{
							// Clearing the message matters: if it stayed set, every check on the
							// next click would be skipped and this branch would show the old
							// message again.
							Toast.MakeText (this, sEmptyField, ToastLength.Long).Show ();
						    sEmptyField = "";
						}
                    };
                    // Runs after all the views and handlers above are wired, still inside the
                    // UI-thread block.
                    mDialog.Dismiss();
                });
            });
            t.Start();
        }

		/// <summary>
		/// string.Format turns the spinner's item object into its text. The index 0 placeholder is
		/// stored the same way, which is what the update checks look for.
		/// </summary>
		void spnPaymentMethods_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			Spinner spinner = (Spinner)sender;
            sPaymentMethod = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
        }

        /// <summary>
        /// Escapes the five XML special characters, and the ampersand must go first. For example,
        /// "A&amp;B &lt;1&gt;" becomes "A&amp;amp;B &amp;lt;1&amp;gt;". Replacing "&amp;" last
        /// would turn "&amp;lt;" into "&amp;amp;lt;".
        /// </summary>
        public string getXMLString(string content)
        {
            content = content.Replace("&", "&amp;");
            content = content.Replace("<", "&lt;");
            content = content.Replace(">", "&gt;");
            content = content.Replace("'", "&apos;");
            content = content.Replace("\"", "&quot;");
            return content;
        }

        /// <summary>
        /// Builds the update request, a "Customer" query keyed on sCustomerCode. Only Address1,
        /// Address2 and Email pass through getXMLString, and every other value is sent as given.
        /// The parameters named like fields hide those fields here, and the caller passes the field
        /// values in. DateAdded uses the device's current culture format.
        /// </summary>
        string GetDTO_Update (string sAccountCustomerName, string sAlternateNumber, string sAccountAddress1, string sAccountAddress2, string sAccountEmail, string sAccountArea, string sAccountCity, string sProvinceName, string sAccountPostalCode, string sAccountIDNumber, string sLanguageName, string sPaymentMethod)
		{
            DTO w = new DTO();
            w.Query = "Customer";
            w.AddQueryValue("Customer", sCustomerCode);

            w.AddFormValue("Name", sAccountCustomerName);
            w.AddFormValue("AddTelephone", sAlternateNumber);

            w.AddFormValue("Address1", getXMLString(sAccountAddress1));
            w.AddFormValue("Address2", getXMLString(sAccountAddress2));

            w.AddFormValue("Email", getXMLString(sAccountEmail));
            w.AddFormValue("Area", sAccountArea);
            w.AddFormValue("City", sAccountCity);
            w.AddFormValue("Province", sProvinceName);
            w.AddFormValue("PostalCode", sAccountPostalCode);
            w.AddFormValue("IDNumber", sAccountIDNumber);
            w.AddFormValue("Language", sLanguageName);
            w.AddFormValue("PaymentMethod", sPaymentMethod);
            w.AddFormValue("Customer", sCustomerCode);
            w.AddFormValue("DateAdded", DateTime.Now.ToString());

            return w.getDTO();
        }

        /// <summary>
        /// Sets Common.Username to the cell number read from preferences, then builds a "Customer"
        /// read query keyed on sCustomerCode. That key is empty if LoadTopData has not run.
        /// </summary>
        string GetDTO()
        {
            Common.Username = sUserName;
            DTO w = new DTO();
            w.Query = "Customer";
            w.AddQueryValue("Customer", sCustomerCode);
            return w.getDTO();
        }

        /// <summary>
        /// Index 0 is the placeholder. LoadScreenData falls back to it, and the update button
        /// refuses it.
        /// </summary>
        protected string[] Get_Province_Data()
        {
            return new string[] { "Select Province", "Eastern Cape", "Free State", "Gauteng", "Kwazulu-Natal", "Limpopo", "Mpumalanga", "North West", "Northern Cape", "Western Cape" };
        }

        /// <summary>
        /// Returns one entry per row of the "Default Payment Method" query. With zero rows, or
        /// "NO DATA" in the first cell, the array is empty: a null entry would crash the spinner.
        /// </summary>
        protected string[] Get_PaymentMethods_Data()
        {
            // Makes one synchronous service call each time this method is called.
            WebService w = new WebService();
            DataTable dBeanResults;
            dBeanResults = w.CallService(GePaymentMethodDTO());


            int iDataRows = dBeanResults.getRowCount();
            // Sized by the row count before the first cell is checked. With zero rows the result
            // is already an empty array.
            string[] showPaymentArray = new string[iDataRows];

            if (iDataRows > 0)
            {
                if (dBeanResults.getRowValue(0, 0) != "NO DATA")
                {
                    for (int i = 0; i < iDataRows; i++)
                    {
                        // Reads the "PaymentMethod" column of each row in order. For example,
                        // three rows give three entries, and the first becomes the spinner's
                        // default.
                        showPaymentArray[i] = dBeanResults.getRowValue(i, "PaymentMethod");
                    }
                }
                else
                {
                    showPaymentArray = new string[0];
                }
            }

            return showPaymentArray;
        }

        protected string[] Get_DeliveryMethod_Data()
        {
            return new string[] { "Select Delivery Method", "COLLECT", "DIRECT", "HUB", "RAM", "REGIONAL", "RETAIL" };
        }

        /// <summary>
        /// This query is not tied to a customer. It always sends the fixed "General" key.
        /// </summary>
        string GePaymentMethodDTO()
        {
            DTO w = new DTO();
            w.Query = "Default Payment Method";
            w.AddQueryValue("General", "General");
            return w.getDTO();
        }

        /// <summary>
        /// The first entry is the placeholder that the update button rejects, and the rest must
        /// match the record's Language text exactly to be preselected.
        /// </summary>
        protected string[] Get_Language_Data()
        {
            return new string[] { "Select Language", "Afrikaans", "English", "Ndebele", "Northern Sotho", "Sotho", "Swati", "Tsonga", "Tswana", "Xhosa", "Venda", "Zulu" };
        }

        void spnLanguages_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
			Spinner spinner = (Spinner)sender;
            sLanguageName = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
        }

		void spnProvinces_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			Spinner spinnerProvince = (Spinner)sender;
			sProvinceName = string.Format("{0}", spinnerProvince.GetItemAtPosition (e.Position));
		}

        /// <summary>
        /// Reloads the customer code, cell number and name from preferences on every call. So after
        /// a saved update, the CustomerName written there shows in the header. Both alert buttons
        /// call this, and so does the update handler itself.
        /// </summary>
        void LoadTopData()
        {
            try
            {
                ISharedPreferences mPrefs2 = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                sCustomerCode = mPrefs2.GetString("CustomerCode", "");
                sUserName = mPrefs2.GetString("CellNumber", "");
                sCustomerName = mPrefs2.GetString("CustomerName", "");
                TextView OverviewCustomerCode = FindViewById<TextView>(Resource.Id.txtCustomerCode);
                TextView OverviewCustomerCode2 = FindViewById<TextView>(Resource.Id.txtCustomerCode2);
                TextView txtCellNumber = FindViewById<TextView>(Resource.Id.txtOverviewCellNumber);
                TextView txtName = FindViewById<TextView>(Resource.Id.txtOverviewName);

                txtCellNumber.Text = sUserName;
                txtName.Text = sCustomerName;
                OverviewCustomerCode.Text = sCustomerCode;
                OverviewCustomerCode2.Text = sCustomerCode;

                ImageView imgStarRating = FindViewById<ImageView>(Resource.Id.imgStarRating);
                // An empty rating, or one made only of '*', is scored by its length. Any other
                // text has its asterisks removed. For example, "***" gives "3" and star3, "2*"
                // gives "2", "" gives "0" and a blank image, and "******" gives "6", which falls
                // to the default blank image.
                switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                {
                    case "":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star_blank);
                            break;
                        }
                    case "0":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star_blank);
                            break;
                        }
                    case "1":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star1);
                            break;
                        }
                    case "2":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star2);
                            break;
                        }
                    case "3":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star3);
                            break;
                        }
                    case "4":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star4);
                            break;
                        }
                    case "5":
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star5);
                            break;
                        }
                    default:
                        {
                            imgStarRating.SetImageResource(Resource.Drawable.star_blank);
                            break;
                        }
                }

                ImageButton btnUsers = FindViewById<ImageButton>(Resource.Id.btnUsers);
                listSubAccountAdapter = new SubAccountsAdapter(this);
                // The adapter is built from this activity each time. With fewer than two linked
                // accounts the button is hidden.
                if (listSubAccountAdapter.Count < 2)
                {
                    btnUsers.Visibility = ViewStates.Gone;
                }
                else if (!bUsersClickAttached)
                {
                    bUsersClickAttached = true;
                    btnUsers.Click += delegate
                    {
                        //Linked Account Pop-up started
                        var builder = new AlertDialog.Builder(this);
                        // The layout, and so the list, is inflated fresh on each tap. ItemClick is
                        // therefore attached once to each new list, and it uses whichever adapter
                        // LoadTopData built last.
                        View view = (this).LayoutInflater.Inflate(Resource.Layout.LinkedAccountsPopup, null);
                        builder.SetView(view);
                        builder.SetIcon(Resource.Drawable.user);
                        builder.SetTitle("Linked Accounts");

                        var listView2 = view.FindViewById<ListView>(Resource.Id.listView2);
                        listView2.Adapter = listSubAccountAdapter;
                        listView2.ItemClick += listView2_ItemClick;

                        // The close button only dismisses the popup and changes nothing.
                        builder.SetPositiveButton("close", (s, e1) => {
                            return;
                        });
                        builder.Show();
                    };
                }
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Sends the message with the current customer code, which is empty before LoadTopData, and
        /// this screen's name.
        /// </summary>
        void SendErrorLog(string sErrorMsg)
        {
            cErrorSender eSender = new cErrorSender();
            eSender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        /// <summary>
        /// Hands the announcement button and the read state taken from preferences in OnCreate to
        /// cMessageHelper, which decides what the button shows.
        /// </summary>
        public void CheckMessages()
        {
            ImageButton btnOverviewAnnouncement = FindViewById<ImageButton>(Resource.Id.btnOverviewAnnouncement);
            cMessageHelper MsgHelper = new cMessageHelper();

            MsgHelper.DisplayMessages(btnOverviewAnnouncement, ApplicationContext, bAnnouncementRead, sReadRow, sCustomerCode);
        }

        /// <summary>
        /// A read query for the announcement count of the current customer.
        /// </summary>
        string GetReadAnnouncementsDTO()
        {
            DTO w = new DTO();
            w.Query = "Announcements Count";
            w.AddQueryValue("Customer", sCustomerCode);
            return w.getDTO();
        }

        /// <summary>
        /// A read query for the current customer's announcements.
        /// </summary>
        string GetAnnouncementsDTO()
        {
            DTO w = new DTO();
            w.Query = "Announcement";
            w.AddQueryValue("Customer", sCustomerCode);

            return w.getDTO();
        }

        /// <summary>
        /// A read query for the current customer's messages.
        /// </summary>
        string GetMessageDTO()
        {
            DTO w = new DTO();
            w.Query = "Customer Message";
            w.AddQueryValue("Customer", sCustomerCode);

            return w.getDTO();
        }

        /// <summary>
        /// Builds a "Message Status" update keyed by ROW, with the current customer as both the
        /// sender and the customer, and the given send count.
        /// </summary>
        string SendMsgStatusDTO(int RowNumber, int MsgCount)
        {
            DTO w = new DTO();
            w.Query = "Message Status";

            w.AddQueryValue("ROW", RowNumber.ToString());

            // The "u" format gives "yyyy-MM-dd HH:mm:ssZ". Cutting one character off the end drops
            // the trailing Z, leaving the local time with no zone marker.
            w.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            w.AddFormValue("Sender", sCustomerCode);
            w.AddFormValue("Customer", sCustomerCode);
            w.AddFormValue("MessageSendCount", MsgCount.ToString());

            return w.getDTO();
        }

        /// <summary>
        /// A read query for the message status of one row.
        /// </summary>
        string GetMsgStatusDTO(int intRow)
        {
            DTO w = new DTO();
            w.Query = "Message Status";
            w.AddQueryValue("ROW", intRow.ToString());

            return w.getDTO();
        }

        /// <summary>
        /// Switches to the tapped linked account. Its code, name and order permission are written
        /// to preferences on a worker thread, and then a new instance of this screen is started.
        /// That new screen's OnCreate reads them back. Apply updates the in-memory preferences
        /// right away, so the new screen sees the new account.
        /// </summary>
        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ISharedPreferences mPrefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                ISharedPreferencesEditor editor = mPrefs.Edit();

                var item = listSubAccountAdapter.SubAccountitems[e.Position];
                var mDialog = new ProgressDialog(this);
                mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
                mDialog.SetCancelable(true);
                mDialog.Show();

                System.Threading.Thread t = new System.Threading.Thread(delegate () {
                    Intent AccountIntent = new Intent(this, typeof(ActAccount));

                    editor.PutString("CustomerCode", item.SubCustomerCode);
                    editor.PutString("CustomerName", item.SubCustomerName);
                    editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
                    editor.Apply();

                    // These are posted in order, so the new screen is started before the dialog is
                    // dismissed.
                    RunOnUiThread(() => {
                        StartActivity(AccountIntent);
                    });
                    RunOnUiThread(() => {
                        mDialog.Dismiss();
                    });
                });
                t.Start();
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }

        }

        /// <summary>
        /// Maps each popup menu id to the screen it opens, and each handled id returns true.
        /// accountDetailsMenu opens a new copy of this same screen, which reloads everything from
        /// preferences.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case (Resource.Id.statisticsMenu):
                    {
                        Intent StatsIntentOverview = new Intent(this, typeof(ActPerformanceResults));
                        StartActivity(StatsIntentOverview);
                        return true;
                    }
                case (Resource.Id.placeOrderMenu):
                    {
                        Intent OrderIntent = new Intent(this, typeof(ActOrder_New));
                        StartActivity(OrderIntent);
                        return true;
                    }

                case (Resource.Id.topUpMenu):
                    {
                        Intent TopUpIntent = new Intent(this, typeof(ActTopUpOrder));
                        StartActivity(TopUpIntent);
                        return true;
                    }

                case (Resource.Id.orderStatusMenu):
                    {
                        Intent OrderStatusIntent = new Intent(this, typeof(ActOrderStatuses));
                        StartActivity(OrderStatusIntent);
                        return true;
                    }
                case (Resource.Id.accountDetailsMenu):
                    {
                        Intent AccountIntent = new Intent(this, typeof(ActAccount));
                        StartActivity(AccountIntent);
                        return true;
                    }
                case (Resource.Id.messageResponseMenu):
                    {
                        Intent MsgResponseIntent = new Intent(this, typeof(ActMessageResponse));
                        StartActivity(MsgResponseIntent);
                        return true;
                    }

                case (Resource.Id.contactUsMenu):
                    {
                        Intent ContactIntent = new Intent(this, typeof(ActContact_Us));
                        StartActivity(ContactIntent);
                        return true;
                    }
                // Clears LoggedIn so that any screen checking it sends the user to login. This
                // screen is finished before the login screen is started.
                case (Resource.Id.logoutMenu):
                    {
                        ISharedPreferences mPrefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
                        ISharedPreferencesEditor editor = mPrefs.Edit();
                        editor.PutBoolean("LoggedIn", false);
                        editor.Apply();
                        mPrefs.Dispose();

                        Finish();

                        Intent LoginIntent = new Intent(this, typeof(ActMainActivity));
                        StartActivity(LoginIntent);
                        return true;
                    }
                case (Resource.Id.trainingMenu):
                    {
                        Intent TrainingIntent = new Intent(this, typeof(ActTraining));
                        StartActivity(TrainingIntent);
                        return true;
                    }
                case (Resource.Id.announcementMenu):
                    {
                        Intent AnnouncementsIntent = new Intent(this, typeof(ActAnnouncements));
                        StartActivity(AnnouncementsIntent);
                        return true;
                    }
                case (Resource.Id.aboutMenu):
                    {
                        Intent AboutIntent = new Intent(this, typeof(ActAbout));
                        StartActivity(AboutIntent);
                        return true;
                    }
                case (Resource.Id.ramTracking):
                    {
                        Intent RAMTrackingIntent = new Intent(this, typeof(ActRAM_Tracking));
                        StartActivity(RAMTrackingIntent);
                        return true;
                    }

                case (Resource.Id.statisticsMenu1):
                    {
                        Intent DaliyIntent = new Intent(this, typeof(ActDailyStats));
                        StartActivity(DaliyIntent);
                        return true;
                    }

                case (Resource.Id.statisticsMenu2):
                    {
                        Intent DetailStatsIntent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                        StartActivity(DetailStatsIntent);
                        return true;
                    }

                // An unknown id falls back to the base options-menu handling, and its result is
                // returned.
                default:
                    {
                        return base.OnOptionsItemSelected(item);
                    }
            }
        }
    }
}
