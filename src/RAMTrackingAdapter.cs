/*
 * Shows one cRAMTrackingItems entry per list row, from a list the caller passes in. It shows
 * placeholder text for the status and description when an item's Status is empty.
 * GetItemAtPosition and getData give callers the items and the same list object the adapter draws.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace NorraNix
{
    public class RAMTrackingAdapter: BaseAdapter<cRAMTrackingItems>
    {
        /// <summary>
        /// Public and shared with the caller, so any change to it changes what Count and GetView
        /// see.
        /// </summary>
        public List<cRAMTrackingItems> items;
        Activity context;

        public RAMTrackingAdapter(Activity context, List<cRAMTrackingItems> items)
        {
            this.context = context;
            this.items = items;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override cRAMTrackingItems this[int position]
        {
            get { return items[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            
            var item = items[position];
            // A recycled convertView is reused, and all four texts and both row backgrounds are
            // set below.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ramTrackingItem, parent, false)) as LinearLayout;
            
            var sStatus = "NO DATA";
            // Only an empty string counts as missing. A null Status is not equal to "", so it
            // passes through and is shown as is.
            if (item.Status != "") { sStatus = item.Status; }
            var sStatusDescr = "No data for status description";
            // The description also depends on Status, not on Description. An item with an empty
            // Status shows the placeholder even if it has a Description.
            if (item.Status != "") { sStatusDescr = item.Description; }

            view.FindViewById<TextView>(Resource.Id.textView112).Text = item.Ref;
            view.FindViewById<TextView>(Resource.Id.textView113).Text = sStatus;
            view.FindViewById<TextView>(Resource.Id.textView114).Text = item.DateAdded;
            view.FindViewById<TextView>(Resource.Id.textView116).Text = sStatusDescr;

            // Odd positions paint both rows white and even positions give both the tableBorder
            // drawable, so the two rows of one item always match.
            if (position % 2 != 0)
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow18).SetBackgroundColor(Color.White);
                view.FindViewById<TableRow>(Resource.Id.tableRow21).SetBackgroundColor(Color.White);
            }
            else
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow18).SetBackgroundResource(Resource.Drawable.tableBorder);
                view.FindViewById<TableRow>(Resource.Id.tableRow21).SetBackgroundResource(Resource.Drawable.tableBorder);
            }
            
            return view;

        }

        /// <summary>
        /// Returns the same item as the indexer.
        /// </summary>
        public cRAMTrackingItems GetItemAtPosition(int position)
        {
            return items[position];
        }

        /// <summary>
        /// Returns the adapter's own list object, not a copy.
        /// </summary>
        public List<cRAMTrackingItems> getData() { return this.items; }
    }

    /// <summary>
    /// Holds the four text fields of one tracking row. GetView shows Ref and DateAdded as given and
    /// replaces Status and Description with placeholders when Status is empty.
    /// </summary>
    public class cRAMTrackingItems
    {
        public string Ref { get; set; }
        public string Status { get; set; }
        public string DateAdded { get; set; }
        public string Description { get; set; }
    }

}
