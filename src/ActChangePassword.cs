/*
 * Lets a signed-in user replace their password and, on success, moves on to the performance
 * results screen. OnCreate only wires the confirm button. HandleClick reads the customer code and
 * cell number from preferences and compares the two entry fields. When they match, it sends a
 * RESETLOGIN request on a worker thread, with the stored password as the old one. The result is
 * handed back to the UI thread, which saves the first-login flag and any remembered password
 * before it shows the success dialog. SignIn and GetCustomerName wrap the Login and Customer
 * queries.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Preferences;
using System.Threading;
using System.Data;

namespace NorraNix
{
    [Activity(Label = "Change Password", Icon = "@drawable/icon")]
    public class ActChangePassword : Activity
    {
        /// <summary>
        /// Loaded from preferences on each confirm click, so error logs raised in OnCreate go out
        /// before it is read.
        /// </summary>
        private string sCustomerCode = "";
        /// <summary>
        /// Holds the cell number, which GetCustomerNameDTO copies into Common.Username; only
        /// HandleClick fills it.
        /// </summary>
        private string sUserName = "";
        private string sScreenName = "";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ChangePassword);

            try
            {
                //Handle Reset Password Button click
                Button btnConfirm = FindViewById<Button>(Resource.Id.btnConfirm);
                btnConfirm.Click += HandleClick;
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sendErrorLogHelper = new cErrorSender();
            sendErrorLogHelper.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }
        /// <summary>
        /// Builds the reset request. The old password is whatever is stored under the Password
        /// preference, and the new one is passed in.
        /// </summary>
        private string GetDTO(string NewPassword)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

            DTO dto = new DTO();

            dto.Query = "RESETLOGIN";
            dto.AddFormValue("OldPassword", prefs.GetString("Password", ""));
            dto.AddFormValue("NewPassword", NewPassword);

            return dto.getDTO();
        }

        private string GetCustomerNameDTO(string sCustomerCode)
        {
            // Sets the shared Common.Username from sUserName before the Customer query is built,
            // so HandleClick must have run first for it to hold the cell number.
            Common.Username = sUserName;

            DTO dto = new DTO();

            dto.Query = "Customer";
            dto.AddQueryValue("Customer", sCustomerCode);

            return dto.getDTO();
        }

        /// <summary>
        /// Returns an empty string when the response has no session key. Otherwise it stores the
        /// key in Common.SessionKey and returns the description and first-login flag joined by a
        /// pipe, so a description "Welcome" with flag "1" gives "Welcome|1".
        /// </summary>
        public string SignIn(string UserName, string Password)
        {
            string sResult = "";

            WebService webservice = new WebService();
            // A Login request with the given user name and password, as the login screen sends.
            Common.Username = UserName;
            DTO dtoLogin = new DTO();
            dtoLogin.Query = "Login";
            dtoLogin.AddFormValue("Password", Password);
            DataTable dt = webservice.CallService(dtoLogin.getDTO());
            string sSessionKey = dt.getRowValue(0, "SessionKey");
            string sDescription = dt.getRowValue(0, "Description");
            string sIsFirstTimeLogin = dt.getRowValue(0, "IsFirstTimeLogin");

            if (sSessionKey == null || sSessionKey == "")
            {
                sResult = "";
            }
            else
            {
                Common.SessionKey = sSessionKey;
                sResult = sDescription + "|" + sIsFirstTimeLogin;

            }

            // you must have an internet permission to use this
            return sResult;

        }

        /// <summary>
        /// Reads the Name column of the first row and trims it; the query uses sCustomerCode, which
        /// only HandleClick loads.
        /// </summary>
        public string GetCustomerName()
        {
            WebService webservice = new WebService();

            // you must have an internet permission to use this
            return webservice.CallService(GetCustomerNameDTO(sCustomerCode)).getRowValue(0, "Name").Trim();
        }

        protected void HandleClick(object sender, EventArgs e)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();

                sCustomerCode = prefs.GetString("CustomerCode", "");
                sUserName = prefs.GetString("CellNumber", "");
                TextView txtPassword = FindViewById<TextView>(Resource.Id.txtPassword);
                TextView txtConfirmPassword = FindViewById<TextView>(Resource.Id.txtConfirmPassword);
                // The two fields are compared exactly, so case and trailing spaces count.
                if (txtPassword.Text != txtConfirmPassword.Text)
                {
                    Toast.MakeText(this, "Passwords do not match.", ToastLength.Long).Show();
                }
                else
                {

                    ProgressDialog mDialog = new ProgressDialog(this);
                    mDialog.SetMessage("Processing data...");
                    // The dialog can be cancelled, but that only hides it; the request keeps
                    // running and its result is still handled.
                    mDialog.SetCancelable(true);
                    mDialog.Show();

                    new Thread(new ThreadStart(delegate
                    {
                        string sResults = "";
                        WebService webservice = new WebService();

                        // The text view is read from the worker thread. This works only because
                        // the control is not changed while the call runs. A failed call leaves the
                        // result empty, so the error toast shows.
                        try
                        {
                            DataTable dt = webservice.CallService(GetDTO(txtPassword.Text));

                            sResults = dt.getRowValue(0, 0).ToString();
                        }
                        catch (Exception ex)
                        {
                            SendErrorLog(ex.Message);
                        }

                        // A null cell is treated like an empty one, so both take the error branch.
                        if (sResults == null)
                        {
                            sResults = "";
                        }

                        // Any non-empty first cell counts as success, whatever its text.
                        if (sResults != "")
                        {

                            RunOnUiThread(() =>
                            {
                                Intent ResultIntent = new Intent(this, typeof(ActPerformanceResults));
                                // Both the intent extra and the stored IsFirstTimeLogin are set to
                                // 0 before the next screen opens.
                                ResultIntent.PutExtra("IsFirstTimeLogin", 0);
                                editor.PutInt("IsFirstTimeLogin", 0);
                                // A remembered password becomes the new one: it is the old
                                // password of the next change and what the login screen fills in.
                                if (prefs.GetString("Password", "") != "")
                                {
                                    editor.PutString("Password", txtPassword.Text);
                                }
                                editor.Apply();

                                var alert = new Android.App.AlertDialog.Builder(this);

                                alert.SetMessage("Your password has successfully been changed.");
                                alert.SetIcon(Resource.Drawable.tick);
                                alert.SetTitle("Successful");

                                // The results screen opens only when the user presses Continue;
                                // this activity is not finished.
                                alert.SetPositiveButton("Continue", delegate
                                {
                                    this.StartActivity(ResultIntent);
                                });

                                alert.Create().Show();
                            });

                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });

                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "An error occured while changing your password. Please try again.", ToastLength.Long).Show();
                            });
                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });
                        }

                    })).Start();
                }

            }
            catch (Exception ex)
            {
                // Only errors raised on the UI thread before the worker starts are logged here;
                // the worker logs its own failures.
                SendErrorLog(ex.Message);
            }

        }

    }
}
