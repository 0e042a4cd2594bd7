/*
 * Loads the customer's message threads in the constructor with a "Customer Message" query and
 * turns each returned row into a cMessageItem. GetFrom sets IncomingMessages by parsing the row's
 * raw XMLRow and counting the messages whose From differs from the customer code. GetView draws
 * each thread and may show an unread badge. For a thread with incoming messages that is not the
 * one stored as ReadRow, it calls a "Message Status" query and shows how many incoming messages
 * exceed MessageSendCount. It shows 1 when that query answers "NO DATA". So drawing such a row
 * makes a web request each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Android.Graphics;

namespace NorraNix
{
    public class MessageAdapter : BaseAdapter<cMessageItem>
    {
        public List<cMessageItem> items;
        Activity context;

        private string sCustomerCode = "";
        /// <summary>
        /// The row id read from the ReadRow preference, "0" when unset. GetView compares it as text
        /// with each thread's RowID and shows no badge for the matching thread.
        /// </summary>
        private string sReadRow = "";

        public MessageAdapter(Activity context)
        {
            this.context = context;

            ISharedPreferences m_SP = PreferenceManager.GetDefaultSharedPreferences(context);
            sCustomerCode = m_SP.GetString("CustomerCode", "");
            sReadRow = m_SP.GetString("ReadRow", "0");

            items = new List<cMessageItem>();

            WebService m_ws = new WebService();
            DataTable resultTable = m_ws.CallService(GetDTO());

            // Rows are read only when the raw response contains "Customer"; otherwise the adapter
            // has no items.
            if (m_ws.getXMLResponse().Contains("Customer"))
            {
                for (int intCount = 0; intCount < resultTable.getRowCount(); intCount++)
                {
                      // Each row must carry DateCreated and ROW. A missing one reads as "" through
                      // getRowValue, and DateTime.Parse or int.Parse then throws FormatException,
                      // ending the constructor. DateCreated is parsed with the current culture.
                      items.Add(new cMessageItem
                      {
                        IncomingMessages = GetFrom( resultTable.getRowValue( intCount, "XMLRow" ) ),
                        RecipientType = resultTable.getRowValue(intCount, "RecipientType"),
                        MessageDate = DateTime.Parse(resultTable.getRowValue(intCount, "DateCreated")),
                        RowID = int.Parse(resultTable.getRowValue(intCount, "ROW")),
                        MessageText = resultTable.getRowValue(intCount, "Message"),
                        XMLResponse = resultTable.getRowValue(intCount, "XMLRow")
                      });
                }//for
            }//if
        }


        /// <summary>
        /// Counts the messages in a thread's XML whose From text differs from the customer code.
        /// Each Table element must have a From child, or SelectSingleNode gives null and the read
        /// throws. With the code C1, messages From C1 and From X give 1.
        /// </summary>
        public int GetFrom( string xmlMessage ) 
        {
            // Raw XMLRow text has no single root. Each span from <DateCreated> to </From> is
            // wrapped in a Table element, the text before the first one is cut, and the rest is
            // wrapped in <XML>. "<ROW>7</ROW><DateCreated>d</DateCreated><From>X</From>" becomes
            // "<XML><Table><DateCreated>d</DateCreated><From>X</From></Table></XML>". Text with no
            // <DateCreated> makes IndexOf return -1 and Substring throw.
            if ( !xmlMessage.Contains( "<XML>" ) )
            {
                xmlMessage = xmlMessage.Replace( "<DateCreated>", "<Table><DateCreated>" ).Replace( "</From>", "</From></Table>" );
                xmlMessage = xmlMessage.Substring( xmlMessage.IndexOf( "<Table>" ), ( xmlMessage.Length - xmlMessage.IndexOf( "<Table>" ) ) );
                xmlMessage = "<XML>" + xmlMessage + "</XML>";
            }

            int iMessageNotFromUs = 0;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml( xmlMessage );

            // The XPath match is case-sensitive, so input that already contains <XML> is counted
            // only if its messages are Table elements.
            foreach( XmlNode message in xmlDoc.DocumentElement.SelectNodes( "//Table" ) )
            {
                // An exact, case-sensitive string comparison with the customer code read at
                // construction.
                if (sCustomerCode != message.SelectSingleNode("From").InnerText)
                    iMessageNotFromUs++;
            }

            return iMessageNotFromUs;
        }

        private string GetDTO()
        {
            DTO m_dto = new DTO { Query = "Customer Message" };
            m_dto.AddQueryValue("Customer", sCustomerCode);
            return m_dto.getDTO();
        }

        public override long GetItemId( int position)
        {
            return position;
        }

        public override cMessageItem this[int position]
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

            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.messagefolder, parent, false)) as LinearLayout;
            // A recycled row may still show another thread's badge; it shows again below only for
            // this thread's own unread messages.
            view.FindViewById<TextView>(Resource.Id.textView52).Visibility = ViewStates.Gone;

            // The && stops before the web call unless the thread is not the ReadRow thread and has
            // at least one message from someone else.
            if (sReadRow != adapterItem.RowID.ToString() && adapterItem.IncomingMessages > 0)
            {
                WebService m_ws = new WebService();
                DataTable resultTable = m_ws.CallService(GetMsgStatusDTO(adapterItem.RowID));

                // The first value of the first row reads "NO DATA" when the service has no status
                // for this ROW. In that case the badge shows 1, whatever the incoming count.
                if (resultTable.getRowValue(0, 0) != "NO DATA")
                {
                    // Shows the difference when more messages came in than MessageSendCount. For
                    // example, 5 incoming and a count of 3 show 2, while a count of 5 or more
                    // leaves the badge hidden. A missing MessageSendCount reads as "" and makes
                    // int.Parse throw.
                    if (adapterItem.IncomingMessages > int.Parse(resultTable.getRowValue(0, "MessageSendCount")))
                    {
                        var iMSCount = adapterItem.IncomingMessages - int.Parse(resultTable.getRowValue(0, "MessageSendCount"));
                        view.FindViewById<TextView>(Resource.Id.textView52).Text = iMSCount.ToString();
                        view.FindViewById<TextView>(Resource.Id.textView52).Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    view.FindViewById<TextView>(Resource.Id.textView52).Text = "1";
                    view.FindViewById<TextView>(Resource.Id.textView52).Visibility = ViewStates.Visible;
                }
            }

            view.FindViewById<TextView>(Resource.Id.textView99).Text = adapterItem.RecipientType;
            // The "/" in a custom .NET date format is the current culture's date separator, so it
            // is not always a slash.
            view.FindViewById<TextView>(Resource.Id.textView100).Text = string.Format("{0:yyyy/MM/dd}", adapterItem.MessageDate);
            view.FindViewById<TextView>(Resource.Id.textView101).Text = adapterItem.MessageText;
            view.FindViewById<TextView>(Resource.Id.messageID).Text = System.Convert.ToString(adapterItem.RowID);
            return view;



        }

        /// <summary>
        /// Asks for the status of a single thread, keyed by its ROW id as text.
        /// </summary>
        private string GetMsgStatusDTO(int intRow)
        {
            DTO m_dto = new DTO { Query = "Message Status" };
            m_dto.AddQueryValue("ROW", intRow.ToString());
            return m_dto.getDTO();
        }
    }

    /// <summary>
    /// Holds one message thread; XMLResponse is the raw row with all of the thread's messages.
    /// </summary>
    public class cMessageItem
    {
        public int RowID { get; set; }
        public string RecipientType { get; set; }
        public DateTime MessageDate { get; set; }
        public string MessageText { get; set; }
        public int IncomingMessages { get; set; }
        public string XMLResponse { get; set; }
    }
}
