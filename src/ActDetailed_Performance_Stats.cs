/*
 * Shows the customer's performance figures, one list row per stock category. OnCreate reads the
 * customer code from default shared preferences and requests the figures through GetDTO. It copies
 * each returned row's columns into a cDetailedPerformanceStatsItem and binds the list to a
 * DetailedStatsAdapter. Any exception in that sequence goes to SendErrorLog, and the list is then
 * left without an adapter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Preferences;

namespace NorraNix
{
    /// <summary>
    /// Detailed performance stats, one row per stock category.
    /// </summary>
    [Activity(Label = "Detailed Performance Stats")]
    public class ActDetailed_Performance_Stats : Activity
    {
        /// <summary>
        /// Set once in OnCreate; nothing reloads it, so the figures are those fetched when the
        /// screen opened.
        /// </summary>
        private DetailedStatsAdapter listAdapter;
        private string sCustomerCode = "";
        private string sScreenName = "Detailed Performance Stats";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Detailed_Performance_Stats);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                // Must come before GetDTO, which puts sCustomerCode into the query.
                sCustomerCode = prefs.GetString("CustomerCode", "");

                List<cDetailedPerformanceStatsItem> items = new List<cDetailedPerformanceStatsItem>();

                WebService ws = new WebService();
                // A blocking call on the UI thread, so OnCreate does not return until the service
                // answers.
                DataTable dt = ws.CallService(GetDTO());

                // Rows are read only when the raw response names a StockCategory column; otherwise
                // the list is bound with no items.
                if (ws.getXMLResponse().Contains("StockCategory"))
                {
                    for (int i = 0; i < dt.getRowCount(); i++)
                    {
                        // Each column, the update dates included, is copied as the text
                        // getRowValue returns, so any parsing or formatting is left to the
                        // adapter.
                        items.Add(new cDetailedPerformanceStatsItem
                        {
                            StockCategory = dt.getRowValue(i, "StockCategory"),
                            StarRating = dt.getRowValue(i, "StarRating"),
                            Shipped = dt.getRowValue(i, "Shipped"),
                            Connected = dt.getRowValue(i, "Connected"),
                            CellC_Rica = dt.getRowValue(i, "CellC_Rica"),
                            SmartRica = dt.getRowValue(i, "SmartRica"),
                            Activated = dt.getRowValue(i, "Activated"),
                            Ported = dt.getRowValue(i, "Ported"),
                            Ported_Recharged = dt.getRowValue(i, "Ported_Recharged"),
                            ShippedDateUpdated = dt.getRowValue(i, "ShippedDateUpdated"),
                            RicaDateUpdated = dt.getRowValue(i, "RicaDateUpdated"),
                            SmartRicaDateUpdated = dt.getRowValue(i, "SmartRicaDateUpdated"),
                            ConnectedDateUpdated = dt.getRowValue(i, "ConnectedDateUpdated"),
                            PortedDateUpdated = dt.getRowValue(i, "PortedDateUpdated"),
                            Ported_RechargedPortedDateUpdated = dt.getRowValue(i, "Ported_RechargedPortedDateUpdated"),
                            ActivatedDateUpdated = dt.getRowValue(i, "ActivatedDateUpdated")
                        });
                    }
                }

                listAdapter = new DetailedStatsAdapter(this, items);
                FindViewById<ListView>(Resource.Id.DetailedResultsList).Adapter = listAdapter;
            }
            catch (Exception ex)
            {
                // This also catches failures in the web call and the row copying, so a failed load
                // leaves the screen open with an unbound list.
                SendErrorLog(ex.Message);
            }
        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            // sCustomerCode is still "" if the failure came before it was read from preferences.
            sender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        private string GetDTO()
        {
            // Only the customer is sent; no network or date filter is applied.
            DTO dto = new DTO { Query = "Detailed Performance Stats" };
            dto.AddQueryValue("Customer", sCustomerCode);
            return dto.getDTO();
        }
    }
}
