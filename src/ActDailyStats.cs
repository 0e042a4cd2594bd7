/*
 * Shows one customer's per-day connection figures for a chosen network. OnCreate reads the
 * customer code from default shared preferences and wires the network spinner. Each selection
 * passes the chosen name to Populate_Data, which queries the web service for that customer and
 * network. It turns each returned row into a cMonthlySummaryItem and binds a new list adapter.
 * Errors from setup or selection are reported through SendErrorLog, tagged with the customer code
 * and screen name, and the screen stays open.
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
    /// Daily stats of the current month for the network chosen in the spinner.
    /// </summary>
    [Activity(Label = "Daily Stats")]
    public class ActDailyStats : Activity
    {
        /// <summary>
        /// A new adapter replaces this one on every completed load; it is never updated in place.
        /// </summary>
        private MonthlySummariesAdapter listAdapter;
        private string sCustomerCode = "";
        private string sScreenName = "Daily Stats";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DailyStats);

            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                // With no stored CustomerCode the default "" is kept, and that is what GetDTO and
                // SendErrorLog then send.
                sCustomerCode = prefs.GetString("CustomerCode", "");

                // Setting the adapter raises ItemSelected for the first network, which loads the
                // first list.
                Spinner spnNetwork = FindViewById<Spinner>(Resource.Id.spnNetwork);
                // The handler is attached before the adapter is set, so the selection raised by
                // setting it is not missed.
                spnNetwork.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnNetwork_ItemSelected);
                // These strings are also the network names sent to the service and compared in
                // Populate_Data, so renaming "CellC" here changes which branch its rows take.
                var networkAdapter = new ArrayAdapter(this, Resource.Layout.Spinner, Resource.Id.txtSpinnerText, new string[] { "CellC", "Vodacom" });
                spnNetwork.Adapter = networkAdapter;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the activity keeps whatever view state
                // it had reached.
                SendErrorLog(ex.Message);
            }
        }

        private void SendErrorLog(string sErrorMsg)
        {
            cErrorSender sender = new cErrorSender();
            sender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }

        private void spnNetwork_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                Spinner spinner = (Spinner)sender;
                // The item's text, not its position, is passed, so Populate_Data can both query
                // and branch on it.
                Populate_Data(spinner.GetItemAtPosition(e.Position).ToString());
            }
            catch (Exception ex)
            {
                SendErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// CellC rows fill the connections, ports and recharged members of CellC; Vodacom rows fill
        /// its connected and recharged members.
        /// </summary>
        private void Populate_Data(string sNetwork)
        {
            List<cMonthlySummaryItem> items = new List<cMonthlySummaryItem>();

            WebService ws = new WebService();
            // A synchronous call made from the selection handler, so the screen waits until the
            // service answers.
            DataTable dt = ws.CallService(GetDTO(sNetwork));

            // A response without a StatsDate column name leaves items empty, so the list below is
            // cleared rather than keeping the previous network's rows.
            if (ws.getXMLResponse().Contains("StatsDate"))
            {
                for (int i = 0; i < dt.getRowCount(); i++)
                {
                    // An exact, case-sensitive match; any other name takes the Vodacom branch.
                    // Both branches read the same Connections and RechargedConnections columns.
                    if (sNetwork == "CellC")
                    {
                        items.Add(new cMonthlySummaryItem
                        {
                            MS_StatsDate = dt.getRowValue(i, "StatsDate"),
                            MS_IsCellC = true,
                            MS_CellCConnectionsQty = dt.getRowValue(i, "Connections"),
                            MS_CellCPortsQty = dt.getRowValue(i, "Ports"),
                            MS_CellCRechargedConnectionsPorts = dt.getRowValue(i, "RechargedConnections")
                        });
                    }
                    else
                    {
                        items.Add(new cMonthlySummaryItem
                        {
                            MS_StatsDate = dt.getRowValue(i, "StatsDate"),
                            MS_IsCellC = false,
                            MS_VodacomConnectedQty = dt.getRowValue(i, "Connections"),
                            MS_VodacomRechargedConnections = dt.getRowValue(i, "RechargedConnections")
                        });
                    }
                }
            }

            // Built even when items is empty, so every load that gets this far shows only the
            // newly selected network.
            listAdapter = new MonthlySummariesAdapter(this, items);
            FindViewById<ListView>(Resource.Id.DailyStatsList).Adapter = listAdapter;
        }

        /// <summary>
        /// sCustomerCode must already be read, which OnCreate does before the spinner can raise a
        /// selection.
        /// </summary>
        private string GetDTO(string sNetwork)
        {
            DTO dto = new DTO { Query = "Daily Stats" };
            dto.AddQueryValue("Customer", sCustomerCode);
            dto.AddQueryValue("Network", sNetwork);
            return dto.getDTO();
        }
    }
}
