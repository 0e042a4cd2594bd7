/*
 * Builds a list adapter of the customer's address rows, in the same way as DeliveryAdrsAdapter.
 * The constructor reads CustomerCode and CellNumber from the default shared preferences and sends
 * a "Customer" query through WebService. It makes one cRateOurServiceItem from each returned row
 * and does not return until CallService does. GetView copies the six fields of an item into the
 * srnDetailedStats layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    public class RateOurServiceAdapter : BaseAdapter<cRateOurServiceItem>
    {
        /// <summary>
        /// Filled once in the constructor; Count and the indexer read from it.
        /// </summary>
        public List<cRateOurServiceItem> RateOurServiceItems;
        Activity context;

        private string sUserName = "";
        private string sCustomerCode = "";

        public RateOurServiceAdapter(Activity context)
        {
            this.context = context;

            ISharedPreferences m_SP = PreferenceManager.GetDefaultSharedPreferences(context);
            // Both preferences default to "", so an unset customer code is sent as an empty query
            // value.
            sCustomerCode = m_SP.GetString("CustomerCode", "");
            sUserName = m_SP.GetString("CellNumber", "");

            RateOurServiceItems = new List<cRateOurServiceItem>();

            WebService m_ws = new WebService();
            DataTable resultTable = m_ws.CallService(GetDTO());

            // Rows are read only when the raw response text contains "Customer" somewhere;
            // otherwise Count is 0.
            if (m_ws.getXMLResponse().Contains("Customer"))
            {
                for (int intCount = 0; intCount < resultTable.getRowCount(); intCount++)
                {
                    // A column missing from a row reads as "" through getRowValue, so such a field
                    // shows blank rather than failing.
                    RateOurServiceItems.Add(new cRateOurServiceItem
                    {
                        Address1 = resultTable.getRowValue(intCount, "Address1"),
                        Address2 = resultTable.getRowValue(intCount, "Address2"),
                        Area = resultTable.getRowValue(intCount, "Area"),
                        City = resultTable.getRowValue(intCount, "City"),
                        Province = resultTable.getRowValue(intCount, "Province"),
                        PostalCode = resultTable.getRowValue(intCount, "PostalCode")
                    });
                }//for
            }//if
        }

        private string GetDTO()
        {
            // Overwrites the shared Common.Username with the stored cell number before each
            // request is built.
            Common.Username = sUserName;
            DTO m_dto = new DTO { Query = "Customer" };
            m_dto.AddQueryValue("Customer", sCustomerCode);
            return m_dto.getDTO();
        }

        /// <summary>
        /// The id is the position, so it changes if the list order changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override cRateOurServiceItem this[int position]
        {
            get { return RateOurServiceItems[position]; }
        }
        public override int Count
        {
            get { return RateOurServiceItems.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = RateOurServiceItems[position];

            // A recycled convertView is reused, and all six fields are overwritten below. The
            // layout root must be a LinearLayout, because the cast with "as" gives null otherwise.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.srnDetailedStats, parent, false)) as LinearLayout;

            view.FindViewById<TextView>(Resource.Id.textView99).Text = item.Address1;
            view.FindViewById<TextView>(Resource.Id.textView100).Text = item.Address2;
            view.FindViewById<TextView>(Resource.Id.textView101).Text = item.Area;
            view.FindViewById<TextView>(Resource.Id.textView102).Text = item.City;
            view.FindViewById<TextView>(Resource.Id.textView103).Text = item.Province;
            view.FindViewById<TextView>(Resource.Id.textView104).Text = item.PostalCode;

            return view;

            
        }
    }

    /// <summary>
    /// Holds the address fields of the customer.
    /// </summary>
    public class cRateOurServiceItem
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string PostalCode { get; set; }
    }
}
