/*
 * Shows one cMonthlySummaryItem per list row, from a list the caller passes in. GetView writes the
 * date, then either the CellC fields or the Vodacom fields, as MS_IsCellC selects. It alternates
 * the row background by position.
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
    public class MonthlySummariesAdapter : BaseAdapter<cMonthlySummaryItem>
    {
        /// <summary>
        /// The caller's list itself, not a copy.
        /// </summary>
        List<cMonthlySummaryItem> items;
        Activity context;
        public MonthlySummariesAdapter(Activity context, List<cMonthlySummaryItem> items)
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override cMonthlySummaryItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var msItem = items[position];

            // A recycled convertView is reused, so each branch below sets the state that the other
            // branch may have changed.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.monthlyStats, parent, false)) as LinearLayout;

            view.FindViewById<TextView>(Resource.Id.textView104).Text = msItem.MS_StatsDate;

            // CellC rows show the ports value in textView109 and use textView110 and textView108
            // for the recharged and connection figures.
            if (msItem.MS_IsCellC == true)
            {
                view.FindViewById<TextView>( Resource.Id.textView109 ).Visibility = ViewStates.Visible;
                view.FindViewById<TextView>(Resource.Id.textView109).Text = msItem.MS_CellCPortsQty;
                view.FindViewById<TextView>(Resource.Id.textView110).Text = msItem.MS_CellCRechargedConnectionsPorts;
                view.FindViewById<TextView>(Resource.Id.textView108).Text = msItem.MS_CellCConnectionsQty;
            }
            else
            {
                // Hides textView109 so a view recycled from a CellC row does not keep showing a
                // ports value. It shows textView108 and fills it with the Vodacom connected count.
                view.FindViewById<TextView>(Resource.Id.textView109).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.textView108).Visibility = ViewStates.Visible;
                view.FindViewById<TextView>(Resource.Id.textView110).Text = msItem.MS_VodacomRechargedConnections;
                view.FindViewById<TextView>(Resource.Id.textView108).Text = msItem.MS_VodacomConnectedQty;
            }

            // Odd positions get a white background and even ones the tableBorder drawable, so
            // position 0 is bordered and position 1 is white. Setting either one replaces the
            // other on a recycled view.
            if (position % 2 != 0)
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow6).SetBackgroundColor(Color.White);
            }
            else
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow6).SetBackgroundResource(Resource.Drawable.tableBorder);
            }

            return view;
        }
    }

    /// <summary>
    /// Holds one day of stats; the CellC or Vodacom members are filled as MS_IsCellC says.
    /// </summary>
    public class cMonthlySummaryItem
    {
        public string MS_StatsDate { get; set; }
        public bool MS_IsCellC { get; set; }
        public string MS_CellCConnectionsQty { get; set; }
        public string MS_CellCPortsQty { get; set; }
        public string MS_CellCRechargedConnectionsPorts { get; set; }
        public string MS_VodacomConnectedQty { get; set; }
        public string MS_VodacomRechargedConnections { get; set; }
    }
}
