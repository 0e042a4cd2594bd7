/*
 * Shows one cOrderItem per list row, from a list the caller passes in. GetView picks a network
 * logo from the exact network name and writes the stock category, the maximum quantity, the
 * network name and the star text. It alternates the row background by position.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Android.Graphics;

namespace NorraNix
{
    public class OrderAdapter : BaseAdapter<cOrderItem>
    {
        /// <summary>
        /// The caller's list itself, not a copy.
        /// </summary>
        List<cOrderItem> items;
        Activity context;
        public OrderAdapter(Activity context, List<cOrderItem> items)
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override cOrderItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var orderItem = items[position];

            // A recycled convertView is reused. The image, the texts and the background are all
            // set below, so nothing stays from an earlier order.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ordersRow, parent, false)) as LinearLayout;

            // The match is exact and case-sensitive. An unlisted network clears the image, so a
            // recycled row does not keep the previous logo.
            switch (orderItem._Network)
            {
                case "Cell C":
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource( NorraNix.Resource.Drawable.cellc );
                    break;
                case "Vodacom":
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource( NorraNix.Resource.Drawable.vodacom);
                    break;
                case "MTN":
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource(NorraNix.Resource.Drawable.mtn);
                    break;
                case "Virgin":
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource(NorraNix.Resource.Drawable.virgin);
                    break;
                case "Telkom":
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource(NorraNix.Resource.Drawable.telkom);
                    break;
                default:
                    view.FindViewById<ImageView>(Resource.Id.imageView1).SetImageResource(0);
                    break;
            }
            view.FindViewById<TextView>(Resource.Id.textView100).Text = orderItem._StockCat;
            // The integer quantity is turned into text with the current culture's number format.
            view.FindViewById<TextView>(Resource.Id.textView102).Text = Convert.ToString(orderItem._MaxQty);
            view.FindViewById<TextView>(Resource.Id.textView100A).Text = orderItem._Network;
            view.FindViewById<TextView>(Resource.Id.textView101).Text = orderItem._Star;
            // Odd positions get white and even ones the tableBorder drawable, so rows 0, 2 and 4
            // are bordered. Either call replaces the other on a recycled view.
            if (position % 2 != 0)
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow3).SetBackgroundColor(Color.White);
            }
            else
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow3).SetBackgroundResource(Resource.Drawable.tableBorder);
            }
            return view;

        }
    }

    /// <summary>
    /// Holds one stock category that may be ordered and its allowed quantity.
    /// </summary>
    public class cOrderItem
    {
        public string _Network { get; set; }
        public string _StockCat { get; set; }
        public string _Star { get; set; }
        public int _MaxQty { get; set; }
    }
}
