/*
 * Builds an Android list adapter showing the logged-in customer's sub-accounts, fetched once when
 * it is constructed. The constructor reads the customer code and cell number from default shared
 * preferences and builds a "Customer SubAccounts" request through GetDTO. It sends that request
 * with WebService and fills SubAccountitems from the returned table. GetView then binds each
 * item's name and code into a SubAccountEntry row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Preferences;

namespace NorraNix
{
    public class SubAccountsAdapter : BaseAdapter<cSubAccountItem>
    {
        public List<cSubAccountItem> SubAccountitems;
        private Android.App.Activity context;
        private string sUserName = "";
        private string sCustomerCode = "";

        public SubAccountsAdapter(Android.App.Activity context) : base()
        {
            this.context = context;

            var prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            sCustomerCode = prefs.GetString("LoggedInCustomerCode", "");
            sUserName = prefs.GetString("CellNumber", "");
           
            // The list is created before the service call, so Count is 0 rather than failing when
            // no rows are loaded.
            SubAccountitems = new List<cSubAccountItem>();

            WebService ws = new WebService();
            DataTable dtData = ws.CallService(GetDTO());
            // Rows are copied only when the raw XML reply contains "Customer"; any other reply
            // leaves the list empty.
            if (ws.getXMLResponse().Contains("Customer"))
            {
                for (int i = 0; i < dtData.getRowCount(); i++)
                {
                    SubAccountitems.Add(new cSubAccountItem
                    {
                        SubCustomerCode = dtData.getRowValue(i, "Customer"),
                        SubCustomerName = dtData.getRowValue(i, "Name"),
                        AllowOrderFunction = dtData.getRowValue(i, "AllowOrderFunction"),
                    }
                     );
                }
            }
        }

        /// <summary>
        /// Sets the shared Common.Username from sUserName before building the request, so the
        /// constructor must read preferences first, as it does.
        /// </summary>
        private string GetDTO()
        {
            Common.Username = sUserName;
            DTO obj = new DTO();
            obj.Query = "Customer SubAccounts";
            obj.AddQueryValue("MasterAccount", sCustomerCode);
            return obj.getDTO();

        }


        /// <summary>
        /// The id is simply the list position, so it changes whenever items shift.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

       

        public override cSubAccountItem this[int position]
        {
            get { return SubAccountitems[position]; }
        }

        public override int Count
        {
            get { return SubAccountitems.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            cSubAccountItem item = SubAccountitems[position];
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.SubAccountEntry, parent, false);
            // The view is reused from convertView when given, so both fields are overwritten each
            // time to avoid showing a previous row's text.
            view.FindViewById<TextView>(Resource.Id.SubAccontName).Text = item.SubCustomerName;
            view.FindViewById<TextView>(Resource.Id.SubAccontCode).Text = item.SubCustomerCode;



            return view;
        }



    }

    /// <summary>
    /// Holds one linked account of the customer.
    /// </summary>
    public class cSubAccountItem
    {
        public string SubCustomerCode { get; set; }
        public string SubCustomerName { get; set; }
        /// <summary>
        /// Kept as the raw string from the "AllowOrderFunction" column, not converted to a bool.
        /// </summary>
        public string AllowOrderFunction { get; set; }
        public bool AllowTopUpOrderFunction { get; set; }
    }
}
