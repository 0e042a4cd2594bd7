/*
 * Supplies announcement rows to a list view. The constructor reads the customer code from default
 * shared preferences and asks the web service for that customer's announcements. It fills items
 * from the result table before returning. GetView then writes the sender, date and text of the
 * item at each position into a reused or newly inflated Custom_Announcements row.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    /// <summary>
    /// Lists the customer's announcements, fetched synchronously when the adapter is constructed.
    /// </summary>
    public class AnnouncementsAdapter : BaseAdapter<cAnnouncementsItem>
    {
        /// <summary>
        /// Count, the indexer and GetView all read this list directly.
        /// </summary>
        public List<cAnnouncementsItem> items;
        Activity context;

        private string sCustomerCode = "";

        /// <summary>
        /// The web call runs inline, so the thread that creates the adapter waits for the answer.
        /// </summary>
        public AnnouncementsAdapter(Activity context)
        {
            this.context = context;

            ISharedPreferences m_SP = PreferenceManager.GetDefaultSharedPreferences(context);
            sCustomerCode = m_SP.GetString("CustomerCode", "");

            items = new List<cAnnouncementsItem>();

            WebService m_ws = new WebService();
            DataTable resultTable = m_ws.CallService(GetDTO());

            // Rows are read only when the raw response contains "Customer"; "NO DATA" leaves the
            // list empty.
            if (m_ws.getXMLResponse().Contains("Customer"))
            {
                for (int intCount = 0; intCount < resultTable.getRowCount(); intCount++)
                {
                    // DateTime.Parse uses the device culture; a DateCreated it cannot read throws
                    // out of the constructor, and no adapter is created.
                    items.Add(new cAnnouncementsItem
                    {
                        From = resultTable.getRowValue(intCount, "From"),
                        AnnouncementDate = DateTime.Parse(resultTable.getRowValue(intCount, "DateCreated")),
                        AnnouncementText = resultTable.getRowValue(intCount, "Message")
                    });
                }//for
            }//if
        }

        private string GetDTO()
        {
            DTO m_dto = new DTO { Query = "Announcement" };
            m_dto.AddQueryValue("Customer", sCustomerCode);
            return m_dto.getDTO();
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, so an item's id changes if items is reordered.
            return position;
        }
        public override cAnnouncementsItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var adapterItem = items[position];

            // convertView is reused when the list offers one. The "as" cast yields null if the
            // layout's root is not a LinearLayout, and the next line then throws.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.Custom_Announcements, parent, false)) as LinearLayout;

            view.FindViewById<TextView>(Resource.Id.txtMessageSender).Text = adapterItem.From;
            // Shows year, month and day with the time dropped; "/" in a custom format is the
            // culture's date separator.
            view.FindViewById<TextView>(Resource.Id.txtMessageDate).Text = string.Format("{0:yyyy/MM/dd}", adapterItem.AnnouncementDate);
            view.FindViewById<TextView>(Resource.Id.txtMessageText).Text = adapterItem.AnnouncementText;

            return view;
        }
    }

    /// <summary>
    /// Holds one announcement.
    /// </summary>
    public class cAnnouncementsItem
    {
        public string From { get; set; }
        public DateTime AnnouncementDate { get; set; }
        public string AnnouncementText { get; set; }
    }
}
