/*
 * Shows the login screen, pre-fills saved credentials and sends first-time users with no saved
 * password to registration. A login click starts a web-service call on a background thread, and
 * each dialog and toast goes back through RunOnUiThread. The status in the login answer decides
 * whether to sign in, offer an upgrade link or show a toast. Signing in goes through RunLogin,
 * which fetches the customer profile and rating, writes them to the default shared preferences and
 * opens ActPerformanceResults. GetCustomerName fills instance fields that RunLogin then saves, so
 * it must run before those preference writes. The GetDTO helpers build the request strings and
 * also set static values on Common.
 */
namespace NorraNix
{
    #region Using Directives
    using Android.App;
    using Android.Content;
    using Android.OS;
    using System;
    using System.Threading;
    using Android.Views;
    using Android.Widget;
    using Android.Content.PM;
    using Android.Net;
    using Android.Preferences;
    #endregion

    /// <summary>
    /// MainLauncher = true makes this the activity started from the launcher icon.
    /// </summary>
    [Activity(Label = "Talratra Telecoms", MainLauncher = true, Icon = "@drawable/icon")]
    public class ActMainActivity : Activity
    {
        /// <summary>
        /// Customer code from the login answer. It is blanked when no session key comes back or an
        /// upgrade link is chosen, and it is sent with every error log.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// This field and the star rating, order, sub-account and top-up fields below are set by
        /// GetCustomerName and saved by RunLogin. Before that call they keep their initial empty or
        /// false values.
        /// </summary>
        private string sDeliveryMethod = "";
        private string sStarRating = "";
        /// <summary>
        /// Version text from the login answer, saved by RunLogin as AppVersion.
        /// </summary>
        private string _strAppVersion = "";
        private string strAllowOrderFunction = "";
        /// <summary>
        /// Static so the background login thread and RunLogin read the same values. The user name
        /// is already rewritten here when it starts with 0.
        /// </summary>
        public static string sUserName = "";
        public static string sPassword = "";
        public static ProgressDialog progressDialog;
        /// <summary>
        /// Sent as the screen name with every error log.
        /// </summary>
        private string sScreenName = "Main Screen";
        private bool bIsSubAccount;
        private bool _AllowTopUpOrder;

        //... ***** PAGE FUNCTIONS ***** ...
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor edit = prefs.Edit ();

                SetContentView(Resource.Layout.MainActivity);

                
                // Registration opens only on a first launch with no saved password. The flag is
                // then cleared so later launches skip it, and this activity still goes on to set
                // up its own views underneath.
                if (prefs.GetBoolean("FirstTimeInstallation" ,true) == true  && prefs.GetString ("Password","") =="")
                {
                    var intent = new Intent(this, typeof(ActRegistration));
                    StartActivity(intent);
                    edit.PutBoolean("FirstTimeInstallation", false);
                    edit.Apply();
                }

                // A saved password exists only when Remember was ticked at the last sign-in, so
                // both fields are pre-filled.
                if (prefs.GetString("Password", "") != "")
                {
                    EditText UserName = FindViewById<EditText>(Resource.Id.txtUsername);
                    EditText Password = FindViewById<EditText>(Resource.Id.txtPassword);

                    // CellNumber is stored in its rewritten form, so the field shows that form,
                    // e.g. 27821234567 rather than 0821234567.
                    UserName.Text = prefs.GetString("CellNumber", "").ToString();
                    Password.Text = prefs.GetString("Password", "").ToString();
                }

                
                Button btnRegister = FindViewById<Button>(Resource.Id.btnRegister);
                btnRegister.Click += (object s, EventArgs e) =>
                {
                    var intent = new Intent(this, typeof(ActRegistration));
                    StartActivity(intent);
                };

                Button btnForgotPass = FindViewById<Button>(Resource.Id.btnForgotPassword);
                btnForgotPass.Click += (object s, EventArgs e) =>
                {
                    var intent = new Intent(this, typeof(ActForgotPassword));
                    StartActivity(intent);
                };

                // The login click runs HandleClick.
                Button btnLogin = FindViewById<Button>(Resource.Id.btnLogin);
                btnLogin.Click += HandleClick;
            }
            catch (Exception e)
            {
                // Setup failures are only logged, and the customer code sent with them is still
                // empty at this point.
                SendErrorLog(e.Message);
            }

        }

        /// <summary>
        /// Reads the version name of the installed package by a fixed package id, and returns an
        /// empty string if that package is not found.
        /// </summary>
        private String GetVersion()
        {


            PackageManager manager = this.PackageManager;
            string appVersion = "";
            try
            {
                appVersion = manager.GetPackageInfo("com.companyname.norranix", PackageInfoFlags.Activities).VersionName;


            }
            catch (PackageManager.NameNotFoundException)
            {
                return "";
            }

            return appVersion;
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        //.. Triggered when clicking on the login button
        public void HandleClick(object sender, EventArgs e)
        {
            // Reads and checks input on the UI thread, then does the network work on a new thread
            // that returns to the UI thread for every dialog and toast.
            try
            {
                EditText UserName = FindViewById<EditText>(Resource.Id.txtUsername);
                EditText Password = FindViewById<EditText>(Resource.Id.txtPassword);

                sUserName = UserName.Text.ToString();

                if (sUserName.StartsWith("0"))
                {
                    // A leading 0 is replaced by 27, so 0821234567 becomes 27821234567 before it
                    // is sent and saved.
                    sUserName = "27" + sUserName.Substring(1, sUserName.Length - 1);
                }

                sPassword = Password.Text.ToString();

                string sEmptyField = "";

                // Checks run in order, so with both fields empty the password message replaces the
                // cellphone one. An empty message means the input passed.
                if (sUserName == "")
                {
                    sEmptyField = "Cellphone number is a required field";
                }
                else
                {
                    sEmptyField = "";

                }

                if (sPassword == "")
                {
                    sEmptyField = "Password number is a required field";
                }

                // The dialog is shown even when the check failed, and the worker thread dismisses
                // it in every branch.
                ProgressDialog mDialog = new ProgressDialog(this);

                mDialog.SetMessage("Loading data...");
                mDialog.SetCancelable(true);
                mDialog.Show();

                new Thread(new ThreadStart(delegate
                {

                    try
                    {
                        if (sEmptyField == "")
                        {
                            string sSessionKey = "";
                            string IsFirstTimeLogin = "";
                            WebService LoginWebService = new WebService();

                            string _strAppStatus = "";
                            string _strAppStatusDesc = "";

                            // One blocking call whose first row carries the status, version,
                            // session key and customer code.
                            DataTable LoginData = LoginWebService.CallService(GetDTO(sUserName, sPassword));

                            // Column 0 of row 0 holds "Login Failed" when the credentials are
                            // rejected.
                            if (LoginData.getRowValue(0, 0).ToString() != "Login Failed")
                            {
                                _strAppStatusDesc = LoginData.getRowValue(0, "ApplicationStatus").ToString();
                                _strAppStatus = LoginData.getRowValue(0, "Status").ToString();
                                _strAppVersion = LoginData.getRowValue(0, "Version").ToString();

                                sSessionKey = LoginData.getRowValue(0, "SessionKey").ToString();
                                sCustomerCode = LoginData.getRowValue(0, "Description").ToString();
                                IsFirstTimeLogin = LoginData.getRowValue(0, "IsFirstTimeLogin").ToString();



                                // A first-column text longer than 20 characters overrides the
                                // status: the answer is treated as Expired, and that text becomes
                                // the message shown.
                                if (LoginData.getRowValue(0, 0).ToString().Length > 20)
                                {
                                    _strAppStatus = "Expired";
                                    _strAppStatusDesc = LoginData.getRowValue(0, 0).ToString();
                                }

                                // Without a session key the customer code is blanked, so RunLogin
                                // shows "Incorrect login details." instead of signing in.
                                if (sSessionKey == null || sSessionKey == "")
                                {
                                    sCustomerCode = "";
                                }
                                else
                                {
                                    Common.SessionKey = sSessionKey;
                                }

                                // Status is compared case-insensitively. Active signs in at once,
                                // and Expired only offers the store link. Old Version and Test
                                // Version let the user upgrade or carry on through RunLogin, and
                                // any other status shows a toast.
                                if (_strAppStatus.ToLower().Equals("Active".ToLower()))
                                {
                                    // On this path RunLogin runs on the worker thread, so its own
                                    // web calls block this thread rather than the UI.
                                    RunLogin(_strAppStatus, sCustomerCode, IsFirstTimeLogin);

                                    RunOnUiThread(() => mDialog.Dismiss());



                                }
                                else if (_strAppStatus.ToLower().Equals("Expired".ToLower()))
                                {

                                    RunOnUiThread(delegate
                                    {
                                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                        alert.SetMessage(_strAppStatusDesc);
                                        alert.SetTitle("Notification");
                                        alert.SetIcon(Resource.Drawable.app_icon1);
                                        // Upgrade blanks the customer code and opens the store
                                        // page, and this dialog offers no way to continue signing
                                        // in.
                                        alert.SetPositiveButton("UPGRADE", (s, e1) =>
                                        {
                                            sCustomerCode = "";
                                            OpenLink();
                                        });


                                        RunOnUiThread(() => mDialog.Dismiss());
                                        alert.Create().Show();
                                    });

                                }
                                else if (_strAppStatus.ToLower().Equals("Old Version".ToLower()))
                                {
                                    RunOnUiThread(delegate
                                    {
                                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                        alert.SetMessage(_strAppStatusDesc);
                                        alert.SetTitle("Notification");
                                        alert.SetIcon(Resource.Drawable.app_icon1);
                                        alert.SetPositiveButton("UPGRADE NOW", (s, e1) =>
                                        {
                                            sCustomerCode = "";
                                            OpenLink();
                                        });

                                        // Later runs RunLogin from the UI thread with the status,
                                        // customer code and first-login flag captured above.
                                        alert.SetNegativeButton("UPGRADE LATER", (s, e1) =>
                                        {
                                            RunLogin(_strAppStatus, sCustomerCode, IsFirstTimeLogin);
                                        });

                                        RunOnUiThread(() => mDialog.Dismiss());
                                        alert.Create().Show();
                                    });
                                }
                                else if (_strAppStatus.ToLower().Equals("Test Version".ToLower()))
                                {
                                    RunOnUiThread(delegate
                                    {
                                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                        alert.SetMessage(_strAppStatusDesc);
                                        alert.SetTitle("Notification");
                                        alert.SetIcon(Resource.Drawable.app_icon1);
                                        alert.SetPositiveButton("DOWNLOAD LATEST VERSION", (s, e1) =>
                                        {
                                            sCustomerCode = "";
                                            OpenLink();
                                        });

                                        alert.SetNegativeButton("DOWNLOAD LATER", (s, e1) =>
                                        {
                                            RunLogin(_strAppStatus, sCustomerCode, IsFirstTimeLogin);
                                        });

                                        RunOnUiThread(() => mDialog.Dismiss());
                                        alert.Create().Show();
                                    });

                                }
                                else
                                {
                                    // Reached for any status text other than the four handled
                                    // above.
                                    RunOnUiThread(() => Toast.MakeText(this, "We can't log you in, please contact Talratra for assistance", ToastLength.Long).Show());

                                    RunOnUiThread(() => mDialog.Dismiss());
                                }
                            }
                            else
                            {
                                // Rejected credentials only show a toast and leave the entered
                                // values in place.
                                RunOnUiThread(() => Toast.MakeText(this, "We can't log you in, please check your login details and try again or contact Talratra for further assistance.", ToastLength.Long).Show());
                                RunOnUiThread(() => mDialog.Dismiss());

                            }
                        }
                        else
                        {
                            RunOnUiThread(() => Toast.MakeText(this, sEmptyField, ToastLength.Long).Show());
                            RunOnUiThread(() => mDialog.Dismiss());

                        }
                    }
                    catch (Exception v)
                    {
                        // A failed call (no network, or an answer that cannot be read) is logged
                        // and the progress dialog closed, so the login screen stays usable.
                        SendErrorLog(v.Message);
                        RunOnUiThread(() => mDialog.Dismiss());
                    }
                })).Start();
            }
            catch (Exception v)
            {
                // Failures before the thread starts, such as a missing view, are only logged.
                SendErrorLog(v.Message);
            }

        }

        /// <summary>
        /// Opens the app's store page in whatever app handles the view intent.
        /// </summary>
        public void OpenLink()
        {
            var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.companyname.norranix");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }



        /// <summary>
        /// Signs in for the three accepted statuses when a customer code is present: it makes two
        /// more web calls, saves the profile to preferences and replaces this screen with
        /// ActPerformanceResults.
        /// </summary>
        public void RunLogin(string _strAppStatus, string sCustomerCode, string _iFirstTimeLogin)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
            ISharedPreferencesEditor edit = prefs.Edit();


            if (sCustomerCode == null)
            {
                sCustomerCode = "";

            }

            // Any other status makes this method do nothing.
            if (_strAppStatus.ToLower().Equals("Active".ToLower()) || _strAppStatus.ToLower().Equals("Old Version".ToLower()) || _strAppStatus.ToLower().Equals("Test Version".ToLower()))
            {

                if (sCustomerCode != "")
                {
                    var intent = new Intent(this, typeof(ActPerformanceResults));

                    // IsFirstTimeLogin must be integer text, because int.Parse throws on anything
                    // else.
                    int iFirstTimeLogin = int.Parse(_iFirstTimeLogin);
                    // Must run before the writes below, because it fills the star rating, order,
                    // delivery, sub-account and top-up fields they save.
                    string sCustomerName = GetCustomerName();

                    edit.PutString("CustomerCode", sCustomerCode);
                    edit.PutString("LoggedInCustomerCode", sCustomerCode);

                    // Saves the rewritten user name, which OnCreate later shows in the user name
                    // field.
                    edit.PutString("CellNumber", sUserName.ToString());
                    edit.PutString("CustomerName", sCustomerName.ToString());
                    edit.PutInt("IsFirstTimeLogin", iFirstTimeLogin);
                    edit.PutString("StarRating", sStarRating);
                    edit.PutString("AllowOrderFunction", strAllowOrderFunction);
                    edit.PutString("AppStatus", _strAppStatus);
                    edit.PutString("AppVersion", _strAppVersion);
                    edit.PutString("DeliveryMethod", sDeliveryMethod);

                    edit.PutBoolean("IsSubAccount", bIsSubAccount);
                    edit.PutBoolean("AllowTopUpOrder", _AllowTopUpOrder);
                    


                    //..Update whether the customer as a star rating
                    if (GetCustomerRating() != "")
                    {
                        edit.PutBoolean("CustomerRated", true);
                    }
                    else
                    {
                        edit.PutBoolean("CustomerRated", false);

                    }

                    CheckBox checkbox = FindViewById<CheckBox>(Resource.Id.chkRemember);

                    // The password is kept only when Remember is ticked. Otherwise it is cleared,
                    // so OnCreate will not pre-fill the fields next time.
                    if (checkbox.Checked)
                    {
                        edit.PutString("Password", sPassword);
                    }
                    else
                    {
                        edit.PutString("Password", "");
                    }

                    
                    edit.PutBoolean("LoggedIn", true);
                    // Apply updates the in-memory preferences at once and writes to disk in the
                    // background, so the next activity already sees these values.
                    edit.Apply();
                    //...Launch the first page... 
                    StartActivity(intent);
                    // Finishing removes the login screen, so Back from the results screen does not
                    // return here.
                    Finish();
                }
                else
                {

                    RunOnUiThread(() => Toast.MakeText(this, "Incorrect login details.", ToastLength.Long).Show());
                }
            }
        }


        /// <summary>
        /// Queries the Customer service for the sCustomerCode field and returns the trimmed name.
        /// As side effects it stores other columns of row 0 in the instance fields that RunLogin
        /// saves.
        /// </summary>
        public string GetCustomerName()
        {
            WebService LoginWebService = new WebService();
            DataTable LoginData = LoginWebService.CallService(GetCustomerNameDTO(sCustomerCode));
            string value = LoginData.getRowValue(0, "Name");

            sStarRating = LoginData.getRowValue(0, "StarRating");
            
            // Convert.ToBoolean gives false for null, accepts true or false in any case, and
            // throws FormatException for any other text.
            bIsSubAccount = Convert.ToBoolean(LoginData.getRowValue(0, "IsSubAccount"));
            strAllowOrderFunction = LoginData.getRowValue(0, "AllowOrder");
            sDeliveryMethod = LoginData.getRowValue(0, "DeliveryMethod");
            _AllowTopUpOrder = Convert.ToBoolean(LoginData.getRowValue(0, "AllowTopUpOrder"));
            

            return value.Trim();
        }

        /// <summary>
        /// A "NO DATA" first cell means the customer has no rating, and the method returns an empty
        /// string.
        /// </summary>
        private String GetCustomerRating()
        {
            string sCustomerRating = "";

            WebService LoginWebService = new WebService();
            DataTable LoginData = LoginWebService.CallService(GetRatingDTO());
            if (LoginData.getRowValue(0, 0) != "NO DATA")
            {
                sCustomerRating = LoginData.getRowValue(0, "Rating");
            }

            return sCustomerRating.Trim();
        }

        /// <summary>
        /// Sends the message with the current customer code and screen name, so errors before
        /// sign-in carry an empty code.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {

            cErrorSender sendLog = new cErrorSender();
            sendLog.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);

        }

        #region GetDTO Statements
        /// <summary>
        /// Sets the user name and installed version on Common before building the Login request,
        /// and adds only the password as a form value here.
        /// </summary>
        private string GetDTO(string UserName, string Password)
        {
            Common.Username = UserName;
            Common.VersionNumber = GetVersion();

            DTO dtoLogin = new DTO();
            dtoLogin.Query = "Login";

            dtoLogin.AddFormValue("Password", Password);


            return dtoLogin.getDTO();
        }

        /// <summary>
        /// The parameter shadows the sCustomerCode field, and the user name set on Common comes
        /// from the static sUserName.
        /// </summary>
        private string GetCustomerNameDTO(string sCustomerCode)
        {
            Common.Username = sUserName;
            DTO dtoLogin = new DTO();
            dtoLogin.Query = "Customer";
            dtoLogin.AddQueryValue("Customer", sCustomerCode);

            return dtoLogin.getDTO();
        }

        /// <summary>
        /// Reads the sCustomerCode field directly, so it must be called after the login answer has
        /// set it.
        /// </summary>
        private string GetRatingDTO()
        {
            DTO dtoLogin = new DTO();
            dtoLogin.Query = "Customer Ratings";
            dtoLogin.AddQueryValue("Customer", sCustomerCode);

            return dtoLogin.getDTO();
        }
        #endregion


    }
}
