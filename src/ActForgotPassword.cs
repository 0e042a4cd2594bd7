/*
 * Lets a user request a new password by cell number. The request button checks the field and
 * rewrites a leading 0 as 27. It shows a cancelable progress dialog and calls the web service on a
 * background thread. The outcome comes back on the UI thread as an alert: success closes the
 * screen after OK, and any other text is shown as an error. GetDTO sets the static Common.Username
 * as a side effect.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;

namespace NorraNix
{
    /// <summary>
    /// Forgot password screen. It submits a cell number, and a new password is then sent to that
    /// number by SMS.
    /// </summary>
    [Activity (Label = "Forgot Password")]
    public class ActForgotPassword : Activity
    {
        private string sScreenName = "Forgot Password";

        /// <summary>
        /// Runs on the worker thread, so the write to the static Common.Username happens off the UI
        /// thread.
        /// </summary>
        private string GetDTO(string UserName)
        {
            // As in registration, the cell number travels through Common.Username.
            Common.Username = UserName;
            // The DTO itself gets no query or form values; only the query name is set here.
            DTO dto = new DTO();
            dto.Query = "FORGOTLOGIN";
            return dto.getDTO();
        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            // No one is logged in here, so errors are tagged with a fixed label.
            sender.SendErrorLog(sErrorMsg, "Password Request", sScreenName);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Request_Password);

            try
            {
                // FindViewById gives null when an id is missing from Request_Password; the handler
                // assignment then throws, and the outer catch logs it.
                Button btnBackLogin = FindViewById<Button>(Resource.Id.btnBackLogin);
                Button btnRequestPassword = FindViewById<Button>(Resource.Id.btnRequestPassword);

                // The login screen is below this one, so finishing returns to it.
                btnBackLogin.Click += (sender, e) =>
                {
                    Finish();
                };

                btnRequestPassword.Click += (sender, e) =>
                {
                    EditText txtCellNumber = FindViewById<EditText>(Resource.Id.txtCellNumber);

                    // Only an empty field is rejected; spaces, letters or short numbers still go
                    // to the service.
                    if (txtCellNumber.Text == "")
                    {
                        Toast.MakeText(this, "Cell number is required.", ToastLength.Long).Show();
                        return;
                    }

                    ProgressDialog mDialog = new ProgressDialog(this);
                    mDialog.SetMessage("Requesting password...");
                    // Because it is cancelable, the back key can dismiss it while the request
                    // runs, and the result alert still appears later.
                    mDialog.SetCancelable(true);
                    mDialog.Show();

                    string cellNumber = txtCellNumber.Text;

                    // A leading trunk zero is swapped for the 27 country prefix, as in registration.
                    if (cellNumber.StartsWith("0"))
                    {
                        // Example: 0123456789 becomes 27123456789. A number already starting with
                        // 27 or + is sent as typed.
                        cellNumber = "27" + cellNumber.Substring(1, cellNumber.Length - 1);
                    }

                    // A plain thread keeps the blocking service call off the UI thread; every view
                    // and dialog change is passed back through RunOnUiThread.
                    new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                    {
                        try
                        {
                            WebService serv = new WebService();
                            // The outcome is the text of the first cell of the first row, which is
                            // compared exactly below.
                            string strResult = serv.CallService(GetDTO(cellNumber)).getRowValue(0, 0).ToString();

                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();

                                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                                alert.SetTitle("Message");
                                if (strResult == "Success")
                                {
                                    alert.SetIcon(Resource.Drawable.message);
                                    alert.SetMessage("A new password will now be SMS'ed to you.");
                                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                                    {
                                        // Closing only after OK lets the user read the
                                        // confirmation before returning to login.
                                        Finish();
                                    });
                                }
                                else
                                {
                                    // The service's own text is shown, and the user stays here.
                                    alert.SetIcon(Resource.Drawable.error);
                                    alert.SetMessage(strResult);
                                    alert.SetPositiveButton("OK", (senderAlert, args) => { });
                                }
                                Dialog dialog = alert.Create();
                                dialog.Show();
                            });
                        }
                        catch (Exception ex)
                        {
                            // The progress dialog closes but the user is shown no message; the
                            // error is only logged.
                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });
                            // Called on the worker thread, so the error-log web call does not
                            // block the UI.
                            SendErrorLog(ex.Message);
                        }
                    })).Start();
                };
            }
            catch (Exception ex)
            {
                // Catches only setup failures: the click handlers run later, outside this try, and
                // only the thread body has its own catch.
                SendErrorLog(ex.Message);
            }
        }
    }
}
