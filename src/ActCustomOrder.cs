/*
 * Shows the signed-in customer's cell number, name and code in the custom-order layout's header,
 * reading them from the default shared preferences in OnCreate.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    [Activity(Label = "Custom Order")]
    public class ActCustomOrder : Activity
    {
        /// <summary>
        /// Both fields keep the values read in OnCreate. A missing preference key leaves a field
        /// empty, so its label shows blank text.
        /// </summary>
        private string sCustomerCode = "";
        private string sUserName = "";

        protected override void OnCreate(Bundle bundle)
		{
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.CustomOrder);

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);

            // The three keys read here match those the other screens read, so switching account
            // elsewhere changes what this header shows.
            sCustomerCode = prefs.GetString("CustomerCode", "");
            sUserName = prefs.GetString("CellNumber", "");
            String sCustomerName = prefs.GetString("CustomerName", "");

            TextView txtUserName = FindViewById<TextView>(Resource.Id.lblUserName);
            TextView txtCustomerName = FindViewById<TextView>(Resource.Id.lblCustomerName);
            TextView txtCustomerNumber = FindViewById<TextView>(Resource.Id.lblCustomerNumber);

            txtUserName.Text = sUserName;
            txtCustomerName.Text = sCustomerName;
            txtCustomerNumber.Text = sCustomerCode;

        }

    }
}
