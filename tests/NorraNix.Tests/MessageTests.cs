/*
 * Exercises the message screens: the thread list and replies, composing new threads,
 * announcements, and the new-message indicator on every screen's message button. Tests log in,
 * wait for loading and open screens through ScreenTest helpers. They then compare list rows with
 * the back-end threads, message statuses and announcements. Whether a thread shows as unread
 * follows its MessageStatus send count and the ReadRow preference, so some tests change these
 * before or after login to steer the badge and the indicator. Back-end collections touched while
 * the app runs are guarded with BackEnd.Sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    public class MessageTests : ScreenTest
    {
        /// <summary>
        /// Collects the text of one view id from every row of a list, giving that column in display
        /// order for comparison with back-end data.
        /// </summary>
        private List<string> Column(string list, int textId)
        {
            return Enumerable.Range(0, RowCount(list)).Select(i => TextOf(Row(list, i), textId)).ToList();
        }

        private MessageThread Thread(int row)
        {
            // Holding BackEnd.Sync serialises this read with other code holding the same lock;
            // Single fails the test when the row is absent.
            lock (BackEnd.Sync) return BackEnd.Threads.Single(t => t.Row == row);
        }

        private void Incoming(int row, string from, string text)
        {
            lock (BackEnd.Sync)
            {
                // Adds a message as if it came from the other side, dated now in the back end's
                // format. Thread takes BackEnd.Sync again, which a C# lock allows on the same
                // thread.
                Thread(row).Messages.Add(new ThreadMessage { DateCreated = BackEnd.FormatDateTime(DateTime.Now), From = from, Message = text });
            }
        }

        [Fact]
        public void J13_OpeningAThreadMarksItReadAndAReplyIsAppendedToIt()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActMessageResponse));

            // Newest thread first; 131 (no status yet) and 129 (two replies, one seen) are unread.
            Assert.Equal(new[] { "131", "130", "129" }, Column("MessageList", Resource.Id.messageID));
            // The three rows are kept so the recycled-row check below can hand the first one back
            // in.
            View[] threads = Enumerable.Range(0, 3).Select(i => Row("MessageList", i)).ToArray();
            // textView52 is the unread badge, and its text is the number of unseen replies.
            Assert.True(Shown(threads[0], Resource.Id.textView52));
            Assert.Equal("1", TextOf(threads[0], Resource.Id.textView52));
            Assert.False(Shown(threads[1], Resource.Id.textView52));
            Assert.Equal("1", TextOf(threads[2], Resource.Id.textView52));
            // A row recycled from a badged thread shows no badge for a read one.
            Assert.False(Shown(Row("MessageList", 1, threads[0]), Resource.Id.textView52));

            // Opening thread 129 records it as ReadRow and raises its stored send count to 2,
            // which clears its badge.
            Dev.ClickItem("MessageList", 2);
            Assert.Equal("129", Pref("ReadRow"));
            Assert.Equal("2", BackEnd.MessageStatuses.Single(s => s.Row == 129).MessageSendCount);
            Assert.False(Shown(Row("MessageList", 2), Resource.Id.textView52));
            // The sender column alternates between the customer, shown as "Me", and the call
            // centre, four messages in all.
            Assert.Equal(new[] { "Me", "Call Centre", "Me", "Call Centre" }, Column("MessageResponseList", Resource.Id.textView99));
            Assert.Equal(Thread(129).Messages.Select(m => m.Message), Column("MessageResponseList", Resource.Id.textView101));

            Dev.Type("txtResponse", "Thanks, the parcel arrived.");
            Dev.Click("btnSendMessage");
            WaitForToast("Your message has been sent.");
            ThreadMessage reply = Thread(129).Messages.Last();
            // The reply becomes the fifth message, stored with the customer code as sender. It is
            // shown as "Me" in row 4, and the input box is cleared.
            Assert.Equal(5, Thread(129).Messages.Count);
            Assert.Equal("TT1001", reply.From);
            Assert.Equal("Thanks, the parcel arrived.", reply.Message);
            Assert.Equal("Me", TextOf(Row("MessageResponseList", 4), Resource.Id.textView99));
            Assert.Equal("Thanks, the parcel arrived.", TextOf(Row("MessageResponseList", 4), Resource.Id.textView101));
            Assert.Equal("", Text("txtResponse"));

            Dev.Click("BtnComposeMessage");
            WaitFor<ActCompose_Message>();
            AssertNoErrors();
        }

        [Fact]
        public void Reply_NeedsAnOpenThreadAndSomeText()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActMessageResponse));
            // Total messages across all threads, kept to prove that neither refused send stored
            // anything.
            int messages = BackEnd.Threads.Sum(t => t.Messages.Count);

            // A reply with no thread chosen is refused first.
            Dev.Type("txtResponse", "Hello");
            Dev.Click("btnSendMessage");
            WaitForToast("Please select a message to reply to.");

            Dev.ClickItem("MessageList", 1);
            // Text of only spaces counts as blank.
            Dev.Type("txtResponse", "   ");
            Dev.Click("btnSendMessage");
            WaitForToast("You cannot send a blank message.");

            Assert.Equal(messages, BackEnd.Threads.Sum(t => t.Messages.Count));
            AssertNoErrors();
        }

        [Fact]
        public void J14_ComposedMessageIsStoredAsANewThread()
        {
            LogIn();
            WaitLoaded();
            Activity compose = OpenCompose();
            Assert.Equal("TT1001", Text("lblCustomerNumber"));

            // Spinner index 2 is stored as the "Sales" recipient type.
            Dev.Select("spnMessageType", 2);
            Dev.Type("txtComposeMessage", "Please send me the new price list.");
            Dev.Click("btnSendMessage");
            WaitForDialog();
            Assert.Contains("Your message has successfully been send.", Dev.Screen());

            MessageThread thread = BackEnd.Threads.Last();
            Assert.Equal(133, thread.Row);
            Assert.Equal("TT1001", thread.Customer);
            Assert.Equal("Sales", thread.RecipientType);
            ThreadMessage message = Assert.Single(thread.Messages);
            Assert.Equal("TT1001", message.From);
            Assert.Equal("Please send me the new price list.", message.Message);

            // Confirming the dialog moves to the thread list, where the new thread is row 0 with
            // its recipient type shown.
            Dev.Button(true);
            Wait(() => Dev.Top is ActMessageResponse);
            Assert.Equal("133", TextOf(Row("MessageList", 0), Resource.Id.messageID));
            Assert.Equal("Sales", TextOf(Row("MessageList", 0), Resource.Id.textView99));
            AssertNoErrors();
        }

        [Fact]
        public void Compose_BlankIsRefusedAndNoRecipientChoiceGoesToTheCallCentre()
        {
            LogIn();
            WaitLoaded();
            OpenCompose();
            int threads = BackEnd.Threads.Count;

            // Sending with empty text is refused, and no thread is added.
            Dev.Click("btnSendMessage");
            WaitForToast("You cannot send a blank message.");
            WaitLoaded();
            Assert.Equal(threads, BackEnd.Threads.Count);

            // No network: the error toast, and the dialog closes.
            BackEnd.Unreachable = true;
            Dev.Type("txtComposeMessage", "Who is my sales rep?");
            Dev.Click("btnSendMessage");
            WaitForToast("Sorry, an error occured while sending your message. Please try again.");
            WaitLoaded();
            BackEnd.Unreachable = false;

            // After the failures the recipient spinner is still at its prompt, and a send from
            // there is filed for the call centre.
            Assert.Equal("Select Recipient", Selected("spnMessageType"));
            Dev.Type("txtComposeMessage", "Who is my sales rep?");
            Dev.Click("btnSendMessage");
            WaitForDialog();
            // The failed network attempt stored nothing, so this thread still gets row 133.
            Assert.Equal(133, BackEnd.Threads.Last().Row);
            Assert.Equal("Call Centre", BackEnd.Threads.Last().RecipientType);
            AssertNoErrors();
        }

        [Fact]
        public void J15_AnnouncementsAreListedNewestFirst()
        {
            LogIn();
            WaitLoaded();
            Open(typeof(ActAnnouncements));
            // The expectation combines announcements with an empty Customer and those for TT1001,
            // newest first; there must be exactly two of them.
            List<Announcement> expected = BackEnd.Announcements.Where(a => a.Customer == "" || a.Customer == "TT1001").OrderByDescending(a => a.DateCreated).ToList();
            Assert.Equal(2, expected.Count);
            Assert.Equal(expected.Select(a => a.From), Column("listViewAnnouncements", Resource.Id.txtMessageSender));
            Assert.Equal(expected.Select(a => a.Message), Column("listViewAnnouncements", Resource.Id.txtMessageText));
            // Dates are shown in yyyy/MM/dd form, so the stored date is parsed and reformatted
            // before comparing.
            Assert.Equal(expected.Select(a => DateTime.Parse(a.DateCreated).ToString("yyyy/MM/dd")), Column("listViewAnnouncements", Resource.Id.txtMessageDate));
            Assert.False(Visible("txtNoRecords"));
            AssertNoErrors();
        }

        [Fact]
        public void J15_CustomerWithoutAnnouncementsSeesTheNoRecordsText()
        {
            LogIn("27844445555", "NoTopUp123");
            WaitLoaded();
            Open(typeof(ActAnnouncements));
            // No rows are listed, and the no-records text shows in their place.
            Assert.Equal(0, RowCount("listViewAnnouncements"));
            Assert.True(Visible("txtNoRecords"));
            AssertNoErrors();
        }

        [Fact]
        public void J16_EveryScreensMessageButtonShowsNewMessagesAndOpensThem()
        {
            // Maps each screen type to the id of its message button, because those ids differ from
            // screen to screen.
            var buttons = new Dictionary<Type, string>
            {
                { typeof(ActPerformanceResults), "btnMessageResponse" },
                { typeof(ActOrder_New), "imgMessages1" },
                { typeof(ActAccount), "btnOverviewAnnouncement" },
                { typeof(ActAnnouncements), "imgbtnShowMsgActivity" },
                { typeof(ActCompose_Message), "imgMessages" },
                { typeof(ActContact_Us), "imgMessages" },
                { typeof(ActRAM_Tracking), "imgMsgBtn" },
                { typeof(ActAbout), "btnMessages" },
            };
            LogIn();
            WaitLoaded();
            Activity results = Dev.Top;
            foreach (var button in buttons)
            {
                // The results screen is already open after login, the compose screen opens through
                // its own helper, and the rest open through Open.
                Activity screen = button.Key == typeof(ActPerformanceResults) ? results
                    : button.Key == typeof(ActCompose_Message) ? OpenCompose() : Open(button.Key);
                // New_Msg is the drawable shown while something is unread; the failure message
                // names the screen and dumps it.
                Assert.True(Drawable(button.Value) == "New_Msg", button.Key.Name + ":\n" + Dev.Screen());
                Dev.Click(button.Value);
                Wait(() => Dev.Top is ActMessageResponse);
                // Going back to the screen and then to the results screen makes every loop pass
                // start from the same place.
                BackTo(screen);
                BackTo(results);
            }
            AssertNoErrors();
        }

        [Fact]
        public void MessageIndicator_NewWhileAnnouncementsAreUnreadOrAThreadOtherThanTheReadOneHasUnseenReplies()
        {
            // Every thread seen: only the announcements are new.
            lock (BackEnd.Sync)
            {
                // Marks thread 129's two replies as seen and gives 131 a status with count 1, so
                // no thread has unseen replies at login.
                BackEnd.MessageStatuses.Single(s => s.Row == 129).MessageSendCount = "2";
                BackEnd.MessageStatuses.Add(new MessageStatus { Row = 131, Customer = "TT1001", Sender = "TT1001", MessageSendCount = "1", DateCreated = BackEnd.FormatDateTime(DateTime.Now) });
            }
            LogIn();
            WaitLoaded();
            Assert.Equal("New_Msg", Drawable("btnMessageResponse"));

            Activity announcements = Open(typeof(ActAnnouncements));
            // Once the announcements are shown, this screen's button uses the plain Message
            // drawable.
            Assert.Equal("Message", Drawable("imgbtnShowMsgActivity"));

            // A second reply in thread 130, of which one was seen.
            Incoming(130, "Sales", "The visit is booked for Friday.");
            // Another screen is opened through the menu, so its indicator is read after the new
            // reply.
            Choose(typeof(ActContact_Us), "menu_ContactsUs");
            Assert.Equal("New_Msg", Drawable("imgMessages"));

            // Opening it makes it the read thread.
            Activity contact = Dev.Top;
            Dev.Click("imgMessages");
            Wait(() => Dev.Top is ActMessageResponse);
            // Row 1 of the newest-first list is thread 130.
            Dev.ClickItem("MessageList", 1);
            Assert.Equal("130", Pref("ReadRow"));
            BackTo(contact);
            Choose(typeof(ActAbout), "menu_About");
            // With 130 as ReadRow, nothing else is unseen, so the indicator is off.
            Assert.Equal("Message", Drawable("btnMessages"));

            // The read thread is not counted, another thread is.
            Incoming(130, "Sales", "Please confirm Friday.");
            Choose(typeof(ActRAM_Tracking), "nav_RAM_Tracking");
            // A further reply in the read thread 130 leaves the indicator off.
            Assert.Equal("Message", Drawable("imgMsgBtn"));
            Incoming(131, "Call Centre", "Your address is confirmed.");
            Choose(typeof(ActAbout), "aboutMenuItem");
            // A reply in thread 131, which is not the read thread, turns the indicator on.
            Assert.Equal("New_Msg", Drawable("btnMessages"));
            AssertNoErrors();
        }
    }
}
