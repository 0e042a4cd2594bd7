/*
 * Binds cResultItem records to rows of the Custom_Results layout for a ListView. The adapter holds
 * the caller's list by reference, so Count and the indexer follow whatever that list holds.
 * GetView reuses a recycled row when one is given, picks a network logo, copies the count and
 * updated-date strings into the row, and then sets visibility on the ported-and-recharged row and
 * the date fields. cResultItem carries every value as a display string plus a current-month flag.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace NorraNix
{
	public class ResultsAdapter : BaseAdapter<cResultItem> 
	{
		List<cResultItem> items;
		Activity context;
		public ResultsAdapter(Activity context, List<cResultItem> items)
			: base()
		{
			this.context = context;
			this.items = items;

		}
		/// <summary>
		/// The position doubles as the item ID, so IDs are not stable if the list is reordered or
		/// changed.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override cResultItem this[int position]
		{
			get { return items[position]; }
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			cResultItem item = items[position];
			// The row is inflated with attachToRoot false so that the ListView adds it itself. The
			// `as` cast expects the root of Custom_Results to be a LinearLayout; any other root
			// yields null.
			LinearLayout view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.Custom_Results,
					parent, false)) as LinearLayout;
			// The match is exact and case-sensitive. A name outside these five, such as "cellc",
			// sets no image, so a recycled row keeps the logo it already shows.
			switch(item.Network)
			{
			case "CellC":
				view.FindViewById<ImageView>(Resource.Id.imgNetwork).SetImageResource(Resource.Drawable.CellC);
				break;
			case "Vodacom":
				view.FindViewById<ImageView>(Resource.Id.imgNetwork).SetImageResource(Resource.Drawable.vodacom);
				break;
			case "MTN":
				view.FindViewById<ImageView>(Resource.Id.imgNetwork).SetImageResource(Resource.Drawable.MTN);
				break;
			case "Virgin":
				view.FindViewById<ImageView>(Resource.Id.imgNetwork).SetImageResource(Resource.Drawable.Virgin);
				break;
			case "Telkom":
				view.FindViewById<ImageView>(Resource.Id.imgNetwork).SetImageResource(Resource.Drawable.Telkom);
				break;
				default:
				break;
			}
			// Each value is shown exactly as stored, with no formatting or parsing.
			view.FindViewById<TextView>(Resource.Id.txtShippedValue).Text = item.Shipped;
			view.FindViewById<TextView>(Resource.Id.txtConnectedValue).Text = item.Connected;
			view.FindViewById<TextView>(Resource.Id.txtRicaValue).Text = item.Rica;
			view.FindViewById<TextView>(Resource.Id.txtSmartRicaValue).Text = item.SmartRica;
			view.FindViewById<TextView>(Resource.Id.txtActivatedValue).Text = item.Activated;
			view.FindViewById<TextView>(Resource.Id.txtPortedValue).Text = item.Ported;
			view.FindViewById<TextView>(Resource.Id.txtPortedRechargedValue).Text = item.Ported_Recharged;
			view.FindViewById<TextView>(Resource.Id.txtShippedUpdated).Text = item.ShippedDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtRicaUpdated).Text = item.RicaDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtSmartRicaUpdated).Text = item.SmartRicaDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtConnectedUpdated).Text = item.ConnectedDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtPortedUpdated).Text = item.PortedDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtPortedANDRachargedUpdated).Text = item.Ported_RechargedPortedDateUpdated;
			view.FindViewById<TextView>(Resource.Id.txtActivatedUpdated).Text = item.ActivatedDateUpdated;

			// Only "CellC" rows show the ported-and-recharged row. Both branches set visibility,
			// so a recycled CellC row is hidden again when it is reused for another network.
			if(item.Network != "CellC")
			{
				view.FindViewById<TableRow>(Resource.Id.RowPortedRechargedHeading).Visibility = ViewStates.Gone;
			}
			else
			{
				view.FindViewById<TableRow>(Resource.Id.RowPortedRechargedHeading).Visibility = ViewStates.Visible;
			}
			// Update dates show only for the current month. Both branches set visibility because a
			// recycled row may come from another month.
			if(item.IsCurrentMonth == false)
			{
				// txtTypeUpdated is toggled along with the others, although this method never sets
				// its text.
				view.FindViewById<TextView>(Resource.Id.txtTypeUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtShippedUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtRicaUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtSmartRicaUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtConnectedUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtPortedUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtPortedANDRachargedUpdated).Visibility = ViewStates.Gone;
				view.FindViewById<TextView>(Resource.Id.txtActivatedUpdated).Visibility = ViewStates.Gone;


			}
			else
			{
				view.FindViewById<TextView>(Resource.Id.txtTypeUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtShippedUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtRicaUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtSmartRicaUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtConnectedUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtPortedUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtPortedANDRachargedUpdated).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.txtActivatedUpdated).Visibility = ViewStates.Visible;
			}
			return view;
		}
	}

	/// <summary>
	/// Holds one network's results for a month; counts and dates are kept as shown.
	/// </summary>
	public class cResultItem
	{
		/// <summary>
		/// This must equal one of the five literal names in GetView to get a logo, and "CellC" to
		/// show the ported-and-recharged row.
		/// </summary>
		public string Network { get; set; }
		public string Shipped { get; set; }
		public string Connected { get; set; }
		public string Rica { get; set; }
		public string SmartRica { get; set; }
		public string Activated { get; set; }
		public string Ported { get; set; }
		public string Ported_Recharged { get; set; }
		public string ShippedDateUpdated { get; set; }
		public string ConnectedDateUpdated { get; set; }
		public string RicaDateUpdated { get; set; }
		public string SmartRicaDateUpdated { get; set; }
		public string ActivatedDateUpdated { get; set; }
		public string PortedDateUpdated { get; set; }
		public string Ported_RechargedPortedDateUpdated { get; set; }
		/// <summary>
		/// When false, every updated-date field in the row is hidden.
		/// </summary>
		public bool IsCurrentMonth { get; set; }
	}
}
