/*
 * Shows the customer's message threads in one list and the messages of a chosen thread in a second
 * list, with a reply box. Opening a thread records it as ReadRow in default shared preferences and
 * reports its incoming message count to the service. ShowThread then rebuilds the message list
 * from that thread's raw XML. A reply is sent through ActCompose_Message.GetDTOAppend; on success
 * a fresh MessageAdapter is bound and the same thread is found again by RowID and redisplayed. The
 * handlers share openThread, which stays null until a thread is tapped.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    /// <summary>
    /// The customer's message threads. Tapping a thread marks it read and shows its messages; a
    /// reply is appended to the open thread.
    /// </summary>
    [Activity(Label = "Messages")]
    public class ActMessageResponse : Activity
    {
        /// <summary>
        /// Replaced after each successful reply; the item click handler indexes whichever adapter
        /// is current.
        /// </summary>
        private MessageAdapter listAdapter;
        /// <summary>
        /// Null until a thread is tapped, and again if the thread is not found after a reply;
        /// btnSendMessage_Click refuses to send while it is null.
        /// </summary>
        private cMessageItem openThread;
        private string sCustomerCode = "";
        private string sScreenName = "Message Response";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.MessageResponse);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                sCustomerCode = prefs.GetString("CustomerCode", "");

                // No items are passed in; the adapter fills its own items list, which the click
                // handler indexes by position.
                listAdapter = new MessageAdapter(this);
                ListView MessageList = FindViewById<ListView>(Resource.Id.MessageList);
                MessageList.Adapter = listAdapter;
                MessageList.ItemClick += MessageList_ItemClick;

                Button btnSendMessage = FindViewById<Button>(Resource.Id.btnSendMessage);
                btnSendMessage.Click += btnSendMessage_Click;

                Button BtnComposeMessage = FindViewById<Button>(Resource.Id.BtnComposeMessage);
                BtnComposeMessage.Click += (sender, e) =>
                {
                    // Compose opens on top of this screen. No OnResume override is shown, so
                    // nothing here reloads the threads when it returns.
                    var intent = new Intent(this, typeof(ActCompose_Message));
                    StartActivity(intent);
                };
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            sender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        /// <summary>
        /// Stores the thread as the ReadRow and its incoming count as sent, so its badge and the
        /// new-message indicator clear, then lists its messages.
        /// </summary>
        void MessageList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // The clicked position indexes items directly, so the list must show rows in the
                // same order as that list.
                openThread = listAdapter.items[e.Position];

                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutString("ReadRow", openThread.RowID.ToString());
                // Apply updates the in-memory preferences at once and writes them to disk in the
                // background.
                editor.Apply();

                WebService ws = new WebService();
                // The reply is ignored. If the call throws, ShowThread is skipped and the error is
                // logged.
                ws.CallService(SendMsgStatusDTO(openThread.RowID, openThread.IncomingMessages));

                ShowThread();
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        void btnSendMessage_Click(object sender, EventArgs e)
        {
            try
            {
                EditText txtResponse = FindViewById<EditText>(Resource.Id.txtResponse);

                if (openThread == null)
                {
                    Toast.MakeText(this, "Please select a message to reply to.", ToastLength.Long).Show();
                    return;
                }
                // The trim is used only for this check; the untrimmed text is what gets sent.
                if (txtResponse.Text.Trim() == "")
                {
                    Toast.MakeText(this, "You cannot send a blank message.", ToastLength.Long).Show();
                    return;
                }

                WebService ws = new WebService();
                // The open thread's RecipientType and RowID are sent so the reply is appended to
                // that thread; only the exact status "Successful" counts as sent.
                string sStatus = ws.CallService(ActCompose_Message.GetDTOAppend(txtResponse.Text, openThread.RecipientType, sCustomerCode, openThread.RowID)).getRowValue(0, 0);

                if (sStatus == "Successful")
                {
                    txtResponse.Text = "";
                    Toast.MakeText(this, "Your message has been sent.", ToastLength.Long).Show();

                    // The thread is read again so the reply shows in it.
                    int iRowID = openThread.RowID;
                    // The old openThread object is not updated here, so a new adapter is bound and
                    // the thread is looked up again from its items.
                    listAdapter = new MessageAdapter(this);
                    FindViewById<ListView>(Resource.Id.MessageList).Adapter = listAdapter;
                    // Find gives null when no item has that RowID; ShowThread then clears the
                    // message list, and replies are refused until another thread is tapped.
                    openThread = listAdapter.items.Find(m => m.RowID == iRowID);
                    ShowThread();
                }
                else
                {
                    Toast.MakeText(this, "Sorry, an error occured while sending your message. Please try again.", ToastLength.Long).Show();
                }
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// Lists the open thread's messages, read from its raw row as MessageAdapter.GetFrom reads
        /// them: each DateCreated through From run is one message.
        /// </summary>
        private void ShowThread()
        {
            List<cMessageResponseItem> messages = new List<cMessageResponseItem>();

            if (openThread != null)
            {
                // Example: a raw row
                // "<ROW>5</ROW><DateCreated>d</DateCreated><Message>m</Message><From>f</From>"
                // becomes
                // "<XML><Table><DateCreated>d</DateCreated><Message>m</Message><From>f</From></Table></XML>",
                // and the text before the first DateCreated is dropped. A row with no DateCreated
                // makes IndexOf return -1, Substring throws, and the caller's catch logs it.
                string xmlMessage = openThread.XMLResponse;
                if (!xmlMessage.Contains("<XML>"))
                {
                    xmlMessage = xmlMessage.Replace("<DateCreated>", "<Table><DateCreated>").Replace("</From>", "</From></Table>");
                    xmlMessage = xmlMessage.Substring(xmlMessage.IndexOf("<Table>"), (xmlMessage.Length - xmlMessage.IndexOf("<Table>")));
                    xmlMessage = "<XML>" + xmlMessage + "</XML>";
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs or external entities named in the row are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlMessage);

                // "//Table" matches at any depth. Each match needs From, DateCreated and Message
                // children; otherwise SelectSingleNode returns null and reading InnerText throws.
                foreach (XmlNode message in xmlDoc.DocumentElement.SelectNodes("//Table"))
                {
                    // DateTime.Parse uses the device culture, so a date it cannot read throws and
                    // none of the thread's messages is shown.
                    messages.Add(new cMessageResponseItem
                    {
                        RowID = openThread.RowID,
                        From = message.SelectSingleNode("From").InnerText,
                        MessageDate = DateTime.Parse(message.SelectSingleNode("DateCreated").InnerText),
                        MessageText = message.SelectSingleNode("Message").InnerText
                    });
                }
            }

            // When openThread is null this runs with an empty list, which clears the message view.
            FindViewById<ListView>(Resource.Id.MessageResponseList).Adapter = new MessageResponseAdapter(this, messages);
        }

        private string SendMsgStatusDTO(int RowNumber, int MsgCount)
        {
            DTO oDTO = new DTO { Query = "Message Status" };
            oDTO.AddQueryValue("ROW", RowNumber.ToString());
            // DateTime.Now is read twice, once for the text and once for its length; "u" always
            // gives the same length, so only the trailing Z is removed.
            oDTO.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            oDTO.AddFormValue("Sender", sCustomerCode);
            oDTO.AddFormValue("Customer", sCustomerCode);
            // The thread's incoming message count when it was opened, stored as the baseline that
            // later counts of incoming messages are compared with.
            oDTO.AddFormValue("MessageSendCount", MsgCount.ToString());
            return oDTO.getDTO();
        }
    }
}
