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
    /// <summary>
    /// Displays detailed performance stats per stock category from a list the caller supplies.
    /// </summary>
    public class DetailedStatsAdapter : BaseAdapter<cDetailedPerformanceStatsItem>
    {
        List<cDetailedPerformanceStatsItem> items;
        Activity context;
        public DetailedStatsAdapter(Activity context, List<cDetailedPerformanceStatsItem> items)
        {
            this.context = context;
            this.items = items;
            ISharedPreferences m_sp = PreferenceManager.GetDefaultSharedPreferences(context);
        }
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
        /// <summary>
        /// Each call rewrites every field of a reused row view, so no value from a previous
        /// position is left behind.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var sraitem = items[position];

            var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.detailedStats, parent, false)) as LinearLayout;

            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView100 ) ).Text = Convert.ToString( sraitem.StockCategory );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView102 ) ).Text = Convert.ToString( sraitem.StarRating );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView112 ) ).Text = Convert.ToString( sraitem.Shipped );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView124 ) ).Text = Convert.ToString( sraitem.Connected );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView116 ) ).Text = Convert.ToString( sraitem.CellC_Rica );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView120 ) ).Text = Convert.ToString( sraitem.SmartRica);

            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView136 ) ).Text = Convert.ToString( sraitem.Activated );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView128 ) ).Text = Convert.ToString( sraitem.Ported );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView132 ) ).Text = Convert.ToString( sraitem.Ported_Recharged );

            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView113 ) ).Text = Convert.ToString( sraitem.ShippedDateUpdated );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView117 ) ).Text = Convert.ToString( sraitem.RicaDateUpdated );
            ( (TextView)view.FindViewById<TextView>(Resource.Id.textView121) ).Text = Convert.ToString(sraitem.SmartRicaDateUpdated);
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView125 ) ).Text = Convert.ToString( sraitem.ConnectedDateUpdated );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView129 ) ).Text = Convert.ToString( sraitem.PortedDateUpdated );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView133 ) ).Text = Convert.ToString( sraitem.Ported_RechargedPortedDateUpdated );
            ( (TextView)view.FindViewById<TextView>( Resource.Id.textView137 ) ).Text = Convert.ToString( sraitem.ActivatedDateUpdated );

            // Only CELLC categories show tableRow13. Visibility is set in both branches because
            // the row view may be recycled from another category.
            if( !sraitem.StockCategory.ToString().ToUpper().Contains("CELLC") )
            {
                view.FindViewById<TableRow>(Resource.Id.tableRow13).Visibility = ViewStates.Gone;
            }
            else
            {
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
