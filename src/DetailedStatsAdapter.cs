/*
 * Shows one cDetailedPerformanceStatsItem per list row, taken from a list the caller builds and
 * passes in. The adapter keeps that same list object, so later changes by the caller show up in
 * Count and GetView. GetView writes each count and each update date into a fixed TextView of the
 * detailedStats layout. It shows or hides one table row depending on the stock category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    public class DetailedStatsAdapter : BaseAdapter<cDetailedPerformanceStatsItem>
    {
        /// <summary>
        /// The caller's list itself, not a copy.
        /// </summary>
        List<cDetailedPerformanceStatsItem> items;
        Activity context;
        public DetailedStatsAdapter(Activity context, List<cDetailedPerformanceStatsItem> items)
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// The id is the position, so it changes if the list order changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override cDetailedPerformanceStatsItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            // A recycled convertView is reused. Every text field and the visibility of tableRow13
            // are set below, so nothing stays from the item it showed before.
            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.detailedStats, parent, false)) as LinearLayout;

            // The StockCategory, StarRating and count fields are shown as the strings given, with
            // no formatting.
            view.FindViewById<TextView>( Resource.Id.textView100 ).Text = item.StockCategory;
            view.FindViewById<TextView>( Resource.Id.textView102 ).Text = item.StarRating;
            view.FindViewById<TextView>( Resource.Id.textView112 ).Text = item.Shipped;
            view.FindViewById<TextView>( Resource.Id.textView124 ).Text = item.Connected;
            view.FindViewById<TextView>( Resource.Id.textView116 ).Text = item.CellC_Rica;
            view.FindViewById<TextView>( Resource.Id.textView120 ).Text = item.SmartRica;

            view.FindViewById<TextView>( Resource.Id.textView136 ).Text = item.Activated;
            view.FindViewById<TextView>( Resource.Id.textView128 ).Text = item.Ported;
            view.FindViewById<TextView>( Resource.Id.textView132 ).Text = item.Ported_Recharged;

            // The update dates are strings as well and are shown without parsing or formatting.
            view.FindViewById<TextView>( Resource.Id.textView113 ).Text = item.ShippedDateUpdated;
            view.FindViewById<TextView>( Resource.Id.textView117 ).Text = item.RicaDateUpdated;
            view.FindViewById<TextView>(Resource.Id.textView121).Text = item.SmartRicaDateUpdated;
            view.FindViewById<TextView>( Resource.Id.textView125 ).Text = item.ConnectedDateUpdated;
            view.FindViewById<TextView>( Resource.Id.textView129 ).Text = item.PortedDateUpdated;
            view.FindViewById<TextView>( Resource.Id.textView133 ).Text = item.Ported_RechargedPortedDateUpdated;
            view.FindViewById<TextView>( Resource.Id.textView137 ).Text = item.ActivatedDateUpdated;

            // tableRow13 appears only when the upper-cased category contains "CELLC". For example,
            // "CellC Prepaid" becomes "CELLC PREPAID" and shows the row, while "Cell C" becomes
            // "CELL C" and hides it. A null StockCategory throws NullReferenceException here.
            if( !item.StockCategory.ToUpper().Contains("CELLC") )
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow13).Visibility = ViewStates.Gone;
            }
            else
            {
                // Set here as well as in the other branch, because a recycled view may have the
                // row hidden from an earlier non-CellC item.
                view.FindViewById<TableRow>(Resource.Id.tableRow13).Visibility = ViewStates.Visible;
            }

            return view;



        }
    }

    /// <summary>
    /// Holds the counts and update dates of one stock category.
    /// </summary>
    public class cDetailedPerformanceStatsItem
    {
        public string StockCategory { get; set; }
        public string StarRating { get; set; }
        public string Shipped { get; set; }
        public string Connected { get; set; }
        public string CellC_Rica { get; set; }
        public string SmartRica { get; set; }
        public string Activated { get; set; }
        public string Ported { get; set; }
        public string Ported_Recharged { get; set; }
        public string ShippedDateUpdated { get; set; }
        public string RicaDateUpdated { get; set; }
        public string SmartRicaDateUpdated { get; set; }
        public string ConnectedDateUpdated { get; set; }
        public string PortedDateUpdated { get; set; }
        public string Ported_RechargedPortedDateUpdated { get; set; }
        public string ActivatedDateUpdated { get; set; }
    }
}
