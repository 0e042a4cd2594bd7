/*
 * Shows the customer's order requests. StatusAdapter builds its whole list in its constructor. It
 * reads CustomerCode and LastOrderDate from the default shared preferences and adds a "NEW ORDER
 * CREATED" row when the last order is less than a day old. It then calls the web service on the
 * constructing thread and appends one row per returned record, saving the last RequestNo back to
 * preferences. ActOrderStatuses builds and binds the adapter in OnCreate, shows the no-results
 * text when the list is empty, and sends any exception to cErrorSender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Android.Content.PM;
using Android.Graphics;

namespace NorraNix
{
	public class StatusItems
	{
		
		public string Request { get; set; } 
		public string Status { get; set; }
		public string DateAdded { get; set; }
		public string StatusDescription { get;set;}
	}
	public class StatusAdapter : BaseAdapter<StatusItems>
	{
		public List<StatusItems> items;
		Activity context;
		string sCustomerCode = "";
		string _sLastOrderDate = "";
		public StatusAdapter(Activity context)
			: base()
		{
			this.context = context;
			ISharedPreferences _settings = PreferenceManager.GetDefaultSharedPreferences(context);
			ISharedPreferencesEditor spEditor = _settings.Edit();
			if (_settings != null)
			{
				sCustomerCode = _settings.GetString("CustomerCode", "");
				_sLastOrderDate = _settings.GetString("LastOrderDate", "");
			}

			items = new List<StatusItems>();

			// An empty string means no order date is stored, so no synthetic row is added.
			if(_sLastOrderDate != "")
			{
				DateTime dtCurr = DateTime.Now;
				// Parsing uses the current culture. An unparseable value throws FormatException,
				// which ActOrderStatuses catches, leaving the list unbound.
				DateTime dtLast = DateTime.Parse(_sLastOrderDate);
				TimeSpan ts = dtCurr - dtLast;
				// Days truncates toward zero. A gap of 23h59m gives 0, so the row is added; 25h
				// gives 1, so it is not. A future date gives a negative value, which also adds the
				// row.
				int iDays = ts.Days;
				if (iDays < 1)
				{
					// The "u" format is "yyyy-MM-dd HH:mm:ssZ". Substring(0, 16) keeps it up to
					// the minutes and drops ":ssZ".
					items.Add(new StatusItems()
					{
						Request = "#",
						Status = "NEW ORDER CREATED",
						DateAdded = DateTime.Now.ToString("u").Substring(0, 16),
						StatusDescription = "Your new order has been generated"
					});
				}
			}			

			WebService ws = new WebService();
			DataTable DT = ws.CallService(GetDTO());
			// Rows are read only when the raw XML contains "Customer". Otherwise the list holds at
			// most the synthetic new-order row.
			if (ws.getXMLResponse().Contains("Customer"))
			{
				for (int i = 0; i < DT.getRowCount(); i++)
				{
					items.Add(new StatusItems()
					{
						Request = DT.getRowValue(i, "RequestNo"),
						Status = DT.getRowValue(i, "UserGroup"),
						DateAdded = DT.getRowValue(i, "ChangeDate"),
						StatusDescription = DT.getRowValue(i, "SubStatus")

					});
					
					// This is true only on the final iteration, so the stored RequestNo is the
					// last row's. Apply writes the change asynchronously.
					if(DT.getRowCount() == i + 1)
					{
						spEditor.PutString("RequestNo", DT.getRowValue(i, "RequestNo"));
						spEditor.Apply();
					}
				}
			}
		}
		private string GetDTO()
		{
			// sCustomerCode is set earlier in the constructor, so this must run after the
			// preferences are read.
			DTO Req = new DTO { Query = "Request Status V2" };
			Req.AddQueryValue("Customer", sCustomerCode);
			return Req.getDTO();
		}
		public override int Count
		{
			get { return items.Count; }
		}
		public override long GetItemId(int position)
		{
			return position;
		}
		public override StatusItems this[int position]
		{
			get { return items[position]; }
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			StatusItems item = items[position];
			LinearLayout view = (convertView ??
				context.LayoutInflater.Inflate(Resource.Layout.Request_Status,
					parent, false)) as LinearLayout;
			// An empty Status or StatusDescription gets placeholder text. A null value is not
			// equal to "", so it is assigned unchanged.
			string sStatus = "NO DATA";
			if (item.Status != "")
			{
				sStatus = item.Status;
			}
			string sStatusDesc = "No data for status description";
			if (item.StatusDescription != "")
			{
				sStatusDesc = item.StatusDescription;
			}
			view.FindViewById<TextView>(Resource.Id.txtRequest).Text = item.Request;
			view.FindViewById<TextView>(Resource.Id.txtStatus).Text = sStatus;
			view.FindViewById<TextView>(Resource.Id.txtDateAdded).Text = item.DateAdded;
			view.FindViewById<TextView>(Resource.Id.txtStatusDescription).Text =  sStatusDesc;
			// Odd positions are white and even ones use AlternateBG; for example, positions 0 and
			// 2 are shaded. Both branches set the background, so a recycled row does not keep its
			// old shading.
			if(position % 2 != 0)
			{
				view.FindViewById<TableRow>(Resource.Id.tblRow_Status).SetBackgroundColor(Color.White);
				view.FindViewById<TableRow>(Resource.Id.tblRow_Status_Desc).SetBackgroundColor(Color.White);
			}
			else
			{
				view.FindViewById<TableRow>(Resource.Id.tblRow_Status).SetBackgroundResource(Resource.Drawable.AlternateBG);
				view.FindViewById<TableRow>(Resource.Id.tblRow_Status_Desc).SetBackgroundResource(Resource.Drawable.AlternateBG);
			}
		
			return view;
		}
		public StatusItems GetItemAtPosition(int position) { return items[position]; }
		/// <summary>
		/// Returns the adapter's own list, not a copy.
		/// </summary>
		public List<StatusItems> getData()
		{
			return items;
		}
	}

	/// <summary>
	/// Lists the customer's order requests through StatusAdapter, or a no-results text when
	/// there are none.
	/// </summary>
	[Activity(Label = "Order Statuses")]
	public class ActOrderStatuses : Activity
	{
		private StatusAdapter listAdapter;
		private string sCustomerCode = "";
		private string sScreenName = "Order Statuses";

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.Order_Statuses);

			try
			{
				ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
				sCustomerCode = prefs.GetString("CustomerCode", "");

				// The constructor does the service call, so any failure there skips the binding
				// below and goes to SendErrorLog.
				listAdapter = new StatusAdapter(this);
				FindViewById<ListView>(Resource.Id.StatusList).Adapter = listAdapter;

				TextView txtNoResults = FindViewById<TextView>(Resource.Id.txtNoResults);
				if (listAdapter.Count < 1)
				{
					txtNoResults.Visibility = ViewStates.Visible;
				}
				else
				{
					txtNoResults.Visibility = ViewStates.Gone;
				}
			}
			catch (Exception ex)
			{
				SendErrorLog(ex.Message);
			}
		}

		private void SendErrorLog(string sErrorMsg)
		{
			cErrorSender sender = new cErrorSender();
			// If the exception happened before the preferences were read, the customer code sent
			// is still "".
			sender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
		}
	}
}
