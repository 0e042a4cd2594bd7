/*
 * Builds a list adapter of the customer's addresses. The constructor reads CustomerCode and
 * CellNumber from the default shared preferences and sends a "Customer" query through WebService.
 * It turns each row of the returned DataTable into a cDeliveryAdrsItem. The constructor does not
 * return until CallService does. GetView then copies the six address fields of an item into a row
 * of the srnDetailedStats layout.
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
    public class DeliveryAdrsAdapter : BaseAdapter<cDeliveryAdrsItem>
    {
        /// <summary>
        /// Filled once in the constructor; Count and the indexer read from it.
        /// </summary>
        public List<cDeliveryAdrsItem> DeliveryAdrsItemitems;
        Activity context;

        private string sUserName = "";
        private string sCustomerCode = "";

        public DeliveryAdrsAdapter(Activity context)
        {
            this.context = context;

            // Both preferences default to "", so an unset customer code is sent as an empty query
            // value.
            ISharedPreferences m_SP = PreferenceManager.GetDefaultSharedPreferences(context);
            sCustomerCode = m_SP.GetString("CustomerCode", "");
            sUserName = m_SP.GetString("CellNumber", "");

            DeliveryAdrsItemitems = new List<cDeliveryAdrsItem>();

            WebService m_ws = new WebService();
            DataTable resultTable = m_ws.CallService(GetDTO());

            // Rows are read only when the raw response text contains "Customer" somewhere.
            // Otherwise the list stays empty and Count is 0.
            if (m_ws.getXMLResponse().Contains("Customer"))
            {
                for (int intCount = 0; intCount < resultTable.getRowCount(); intCount++)
                {
                    // A column missing from the response reads as "" through getRowValue, so such
                    // a field shows blank rather than failing.
                    DeliveryAdrsItemitems.Add(new cDeliveryAdrsItem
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
            // Overwrites the shared Common.Username with the stored cell number each time a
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
        public override cDeliveryAdrsItem this[int position]
        {
            get { return DeliveryAdrsItemitems[position]; }
        }
        public override int Count
        {
            get { return DeliveryAdrsItemitems.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = DeliveryAdrsItemitems[position];

            // A recycled convertView is reused, and all six fields are overwritten below, so no
            // text from an earlier address remains. The layout root must be a LinearLayout,
            // because the cast with "as" gives null otherwise.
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
    /// Holds one delivery address.
    /// </summary>
    public class cDeliveryAdrsItem
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string PostalCode { get; set; }
    }
}
