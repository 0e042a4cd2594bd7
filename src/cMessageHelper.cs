using System;
using System.Xml;
using Android.Content;
using Android.Widget;

namespace NorraNix
{
    /// <summary>
    /// Sets a screen's message button: the new-message image when a thread has unread incoming
    /// messages or unread announcements exist, else the plain one. A click opens the messages.
    /// </summary>
    public class cMessageHelper
    {
        /// <summary>
        /// A thread is unread when it is not the ReadRow, has incoming messages, and has more of
        /// them than its stored MessageSendCount or no status at all (MessageAdapter's rule).
        /// </summary>
        public void DisplayMessages(ImageButton btnMessages, Context context, bool bAnnouncementRead, string sReadRow, string sCustomerCode)
        {
            bool bNewMessages = false;
            WebService ws = new WebService();

            if (bAnnouncementRead == false)
            {
                ws.CallService(GetAnnouncementsDTO(sCustomerCode));
                if (ws.getXMLResponse().Contains("Customer"))
                {
                    bNewMessages = true;
                }
            }

            if (bNewMessages == false)
            {
                DataTable dtMessages = ws.CallService(GetMessageDTO(sCustomerCode));
                if (ws.getXMLResponse().Contains("Customer"))
                {
                    for (int i = 0; i < dtMessages.getRowCount() && bNewMessages == false; i++)
                    {
                        string sRow = dtMessages.getRowValue(i, "ROW");
                        int iIncoming = GetFrom(dtMessages.getRowValue(i, "XMLRow"), sCustomerCode);
                        if (sRow != sReadRow && iIncoming > 0)
                        {
                            DataTable dtStatus = ws.CallService(GetMsgStatusDTO(sRow));
                            if (dtStatus.getRowValue(0, 0) == "NO DATA" || iIncoming > int.Parse(dtStatus.getRowValue(0, "MessageSendCount")))
                            {
                                bNewMessages = true;
                            }
                        }
                    }
                }
            }

            if (bNewMessages == true)
            {
                btnMessages.SetImageResource(Resource.Drawable.New_Msg);
            }
            else
            {
                btnMessages.SetImageResource(Resource.Drawable.Message);
            }

            // The context is the application context, so the activity needs a new task.
            btnMessages.Click += delegate
            {
                Intent intent = new Intent(context, typeof(ActMessageResponse));
                intent.AddFlags(ActivityFlags.NewTask);
                context.StartActivity(intent);
            };
        }

        /// <summary>
        /// Counts a thread's messages whose From is not this customer, parsed as
        /// MessageAdapter.GetFrom does.
        /// </summary>
        private int GetFrom(string xmlMessage, string sCustomerCode)
        {
            if (!xmlMessage.Contains("<XML>"))
            {
                xmlMessage = xmlMessage.Replace("<DateCreated>", "<Table><DateCreated>").Replace("</From>", "</From></Table>");
                xmlMessage = xmlMessage.Substring(xmlMessage.IndexOf("<Table>"), (xmlMessage.Length - xmlMessage.IndexOf("<Table>")));
                xmlMessage = "<XML>" + xmlMessage + "</XML>";
            }

            int iMessageNotFromUs = 0;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlMessage);

            foreach (XmlNode message in xmlDoc.DocumentElement.SelectNodes("//Table"))
            {
                if (sCustomerCode != message.SelectSingleNode("From").InnerText)
                    iMessageNotFromUs++;
            }

            return iMessageNotFromUs;
        }

        private string GetAnnouncementsDTO(string sCustomerCode)
        {
            DTO dto = new DTO { Query = "Announcement" };
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetMessageDTO(string sCustomerCode)
        {
            DTO dto = new DTO { Query = "Customer Message" };
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }

        private string GetMsgStatusDTO(string sRow)
        {
            DTO dto = new DTO { Query = "Message Status" };
            dto.AddQueryValue("ROW", sRow);
            return dto.getDTO();
        }
    }
}
