/*
 * Shows the messages of one thread from a list the caller passes in. The customer code is read
 * from shared preferences once, in the constructor. GetView compares each message's From with that
 * code. A match is drawn with the messageout background and the sender "Me"; any other sender is
 * drawn with the messagein background and its own From text.
 */
using System;
using System.Collections.Generic;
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
    public class MessageResponseAdapter : BaseAdapter<cMessageResponseItem>
    {
        public List<cMessageResponseItem> items;
        Activity context;

        /// <summary>
        /// Read once, so a later change to the CustomerCode preference is not seen by this adapter.
        /// </summary>
        private string sCustomerCode = "";

        public MessageResponseAdapter(Activity context, List<cMessageResponseItem> items)
        {
            this.context = context;
            // The caller's list itself; changes to it show up in Count and GetView.
            this.items = items;

            ISharedPreferences m_SP = PreferenceManager.GetDefaultSharedPreferences(context);
            sCustomerCode = m_SP.GetString("CustomerCode", "");
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override cMessageResponseItem this[int position]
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

            // A recycled convertView is reused. The background and all four texts are set below,
            // so nothing stays from an earlier message.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.messageresponse, parent, false)) as LinearLayout;

            string sFrom = "";

            // An exact, case-sensitive match. Both branches set the background because a recycled
            // view may carry the other style.
            if (adapterItem.From == sCustomerCode)
            {
                view.FindViewById<TableLayout>(Resource.Id.tableLayout1551321683361475).SetBackgroundResource(Resource.Drawable.messageout);
                sFrom = "Me";
            }
            else
            {
                sFrom = adapterItem.From;
                view.FindViewById<TableLayout>(Resource.Id.tableLayout1551321683361475).SetBackgroundResource(Resource.Drawable.messagein);
            }

            view.FindViewById<TextView>(Resource.Id.textView99).Text = sFrom;
            // The "/" stands for the current culture's date separator.
            view.FindViewById<TextView>(Resource.Id.textView100).Text = string.Format("{0:yyyy/MM/dd}", adapterItem.MessageDate);
            view.FindViewById<TextView>(Resource.Id.textView101).Text = adapterItem.MessageText;
            view.FindViewById<TextView>(Resource.Id.messageID).Text = System.Convert.ToString(adapterItem.RowID);
            return view;


        }
    }

    /// <summary>
    /// Holds one message of a thread.
    /// </summary>
    public class cMessageResponseItem
    {
        public int RowID { get; set; }
        public string From { get; set; }
        public DateTime MessageDate { get; set; }
        public string MessageText { get; set; }
    }
}
