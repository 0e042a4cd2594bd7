/*
 * Shows linked accounts in a dialog. The ListView from the activity layout is bound to a
 * SubAccountsAdapter and moved into an alert dialog. Tapping an entry shows a toast naming the
 * adapter item at that position.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Graphics;

namespace NorraNix
{
    [Activity(Label = "ActSubAccounts")]
    public class ActSubAccounts : Activity
    {
        public List<cSubAccountItem> items;
        /// <summary>
        /// Built in OnCreate; the click handler reads items from it by position.
        /// </summary>
        SubAccountsAdapter listAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActSubAccounts);

            try
            {
                // If building the dialog fails, the message is shown in a plain OK alert instead.
                AlertDialog.Builder alert = new AlertDialog.Builder(this);

                alert.SetTitle("Linked Accounts");

                listAdapter = new SubAccountsAdapter(this);
                ListView listAccountsView = FindViewById<ListView>(Resource.Id.listSubAccountView);
                listAccountsView.Adapter = listAdapter;
                // Android refuses a view that already has a parent, so the ListView is taken out
                // of the activity layout before it is passed to the dialog.
                ((ViewGroup)listAccountsView.Parent).RemoveView(listAccountsView);
                alert.SetView(listAccountsView);

                alert.Show();

                // Attached after Show, so it is skipped if Show throws.
                listAccountsView.ItemClick += new System.EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>(listAccountsView_ItemClick);


            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage(ex.Message);
                builder.SetPositiveButton("OK", delegate
                {

                });
                Dialog dialog = builder.Create();
                dialog.Show();
            }

        }

        public void listAccountsView_ItemClick(Object sender, AdapterView.ItemClickEventArgs e)
        {

            // The toast text is the adapter item followed by " Clicked!".
            var t = listAdapter.GetItem(e.Position);

            Toast.MakeText(this, t + " Clicked!", ToastLength.Short).Show();

        }
    }
}
