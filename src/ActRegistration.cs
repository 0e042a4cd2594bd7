/*
 * Registers a new app login from a cell number. The create-account button shows a progress dialog
 * and checks that the number is not empty. On a worker thread it then replaces a leading 0 with
 * 27, sends an ADDLOGIN query and picks an alert by the reply text; the other button just opens
 * the main activity. Alerts and dismissals are posted to the UI thread, and a successful creation
 * clears the FirstTimeInstallation preference.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace NorraNix
{
	[Activity (Label = "Registration", Icon = "@drawable/icon")]			
	public class ActRegistration : Activity
	{
        /// <summary>
        /// The number is passed through the static Common.Username, set before the DTO is built;
        /// only the query name is placed on the DTO itself.
        /// </summary>
        private string GetDTO(string UserName)
        {
            Common.Username = UserName;
            DTO dto = new DTO();
            dto.Query = "ADDLOGIN";
            return dto.getDTO();
        }

        private string sScreenName = "Registration";

        /// <summary>
        /// This screen has no customer code yet, so every report uses the fixed label "New
        /// Registrant".
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            sender.SendErrorLog(sErrorMsg, "New Registrant", sScreenName);
        }

        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
	
            SetContentView(Resource.Layout.registration);

            try
            {
                ISharedPreferences pref = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = pref.Edit();

                // Declared outside the click handler, so all presses share it; each worker run
                // resets it before calling.
                string strCreateResult = "";

                Button button = FindViewById<Button>(Resource.Id.buttonSubmit);
                Button btnCreateAccount = FindViewById<Button>(Resource.Id.btnCreateAccount);

                button.Click += (sender, e) =>
                {
                    var Main_Intent = new Intent(this, typeof(ActMainActivity));
                    StartActivity(Main_Intent);
                };

                btnCreateAccount.Click += (sender, e) =>
                {
                    ProgressDialog mDialog = new ProgressDialog(this);
                    mDialog.SetMessage("Processing registration...");
                    mDialog.SetCancelable(true);
                    mDialog.Show();


                    EditText txtCellnumber = FindViewById<EditText>(Resource.Id.txtCell_New);

                    // Only an empty field is rejected here; anything else typed goes to the
                    // service.
                    if (txtCellnumber.Text != "")
                    {
                        new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                        {
                            // Waits one second before the call, so the progress dialog stays up at
                            // least that long.
                            System.Threading.Thread.Sleep(1000);

                            string cellNumber = txtCellnumber.Text;

                            // Example: 0821234567 loses its leading 0 and becomes 27821234567;
                            // numbers not starting with 0 are sent as typed.
                            if (cellNumber.StartsWith("0"))
                            {
                                cellNumber = "27" + cellNumber.Substring(1, cellNumber.Length - 1);
                            }

                            WebService serv = new WebService();
                            // The service's outcome is the text in the first cell of the first
                            // row. A failed call, or a reply without rows, leaves it empty, so
                            // the error message shows.
                            strCreateResult = "";
                            try
                            {
                                DataTable dt = serv.CallService(GetDTO(cellNumber));
                                strCreateResult = dt.getRowValue(0, 0).ToString();
                            }
                            catch (Exception ex)
                            {
                                SendErrorLog(ex.Message);
                            }

                            // "Success" must match exactly. The other two tests are substring
                            // matches tried in this order, so a reply containing both "App user"
                            // and "Login" takes the "App user" branch and stays on this screen.
                            if (strCreateResult == "Success")
                            {
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                                    alert.SetTitle("Message");
                                    alert.SetIcon(Resource.Drawable.message);
                                    alert.SetMessage(@"Your account has successfully been created. Your login details will now be SMS'ed to you.");
                                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                                    {
                                        var Main_Intent = new Intent(this, typeof(ActMainActivity));
                                        StartActivity(Main_Intent);
                                    });

                                    Dialog dialog = alert.Create();
                                    dialog.Show();

                                    // Written only on success, inside the UI-thread block.
                                    editor.PutBoolean("FirstTimeInstallation", false);
                                    editor.Apply();
                                });
                            }
                            else if (strCreateResult.Contains("App user"))
                            {
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                                    alert.SetMessage(strCreateResult);
                                    alert.SetTitle("Message");
                                    alert.SetIcon(Resource.Drawable.error);
                                    alert.SetPositiveButton("OK", (senderAlert, args) => { });
                                    Dialog dialog = alert.Create();
                                    dialog.Show();
                                });
                            }
                            else if (strCreateResult.Contains("Login"))
                            {
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                                    alert.SetMessage(strCreateResult);
                                    alert.SetTitle("Message");
                                    alert.SetIcon(Resource.Drawable.message);
                                    alert.SetPositiveButton("OK", (senderAlert, args) =>
                                    {
                                        var Main_Intent = new Intent(this, typeof(ActMainActivity));
                                        StartActivity(Main_Intent);
                                    });

                                    Dialog dialog = alert.Create();
                                    dialog.Show();
                                });
                            }
                            else
                            {
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder alert = new AlertDialog.Builder(this);

                                    alert.SetMessage(@"Sorry, an error occured while creating your account. Please try again.");
                                    alert.SetPositiveButton("OK", (senderAlert, args) => { });
                                    alert.SetTitle("Message");
                                    alert.SetIcon(Resource.Drawable.error);
                                    Dialog dialog = alert.Create();
                                    dialog.Show();
                                });
                            }

                            // Posted after whichever alert was posted, so the dialog is dismissed
                            // in every branch.
                            RunOnUiThread(() =>
                            {
                                mDialog.Dismiss();
                            });

                        })).Start();
                    }
                    else
                    {
                        // The click handler already runs on the UI thread; the toast and the
                        // dismissal are still posted, in that order.
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Cell number is required.", ToastLength.Long).Show();
                        });

                        RunOnUiThread(() =>
                        {
                            mDialog.Dismiss();
                        });
                    }
                };
            }
            catch (Exception ex)
            {
                // Catches failures while wiring up the screen only; errors inside the click
                // handlers happen later and are not caught here.
                SendErrorLog(ex.Message.ToString());
            }
		}

        
	}
}
