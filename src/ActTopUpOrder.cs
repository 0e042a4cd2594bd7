/*
 * Shows a top-up stock order form for the customer code kept in shared preferences. OnCreate
 * checks the login flag and session key, fills the header labels and star image, asks the service
 * whether top-up ordering is allowed and when the last top-up was placed, then loads the package
 * and payment-method spinners. Choosing a package runs Populate_Data, which rebuilds one table row
 * per stock category plus a Place Order button. That button runs ProcessOrder on a worker thread,
 * which totals the quantities and, on an exact match with the package's allowed quantity, calls
 * CreateOrder to send the order and record the order date. The steps share state through fields:
 * sProduct and sPaymentMethod come from the spinner handlers, _iQuantityAllowed from
 * Populate_Data, and topuporderitems is handed from ProcessOrder to CreateOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;


namespace NorraNix
{
    /// <summary>
    /// The attribute sets no launch mode, so each start of this activity, including the one from
    /// its own menu entry, gets a new instance with fresh fields.
    /// </summary>
    [Activity(Label = "TopUp Order", Icon = "@drawable/icon")]
    public class ActTopUpOrder : Activity
    {
      /// <summary>
      /// Assigned only by ProcessOrder, and only after the total matches, just before CreateOrder
      /// reads it. ProcessOrder has a local of the same name, so it must use this.topuporderitems
      /// to set the field.
      /// </summary>
      public List<TopUpOrderItems> topuporderitems;
      /// <summary>
      /// This is not the local string array also named items in OnCreate and Get_Packages_Data.
      /// ProcessOrder replaces it with a new list on each run.
      /// </summary>
      public List<cTopUpOrderItem> items ;
      public List<cSubAccountItem> SubAccountitems;
      /// <summary>
      /// Built once in OnCreate. Its Count decides whether the linked-accounts button is shown. The
      /// same instance backs the dialog's list and maps a click position to an item in
      /// listView2_ItemClick.
      /// </summary>
      private SubAccountsAdapter listSubAccountAdapter;
      /// <summary>
      /// Null until Populate_Data has run. ProcessOrder can only be reached through the button that
      /// Populate_Data adds to this table, so the table is set by then.
      /// </summary>
      private TableLayout tblLayout_TopUp;
      /// <summary>
      /// Set by spnPaymentMethods_ItemSelected. ProcessOrder refuses to order while it is empty or
      /// equals "Select Payment Method".
      /// </summary>
      private string sPaymentMethod = "";
      /// <summary>
      /// The package name last chosen in the spinner. It is sent with the stock-category query and
      /// again with the order.
      /// </summary>
      private string sProduct = "";
      /// <summary>
      /// Empty until OnCreate reads it from preferences. It is sent with every customer query, with
      /// the order and with each error log.
      /// </summary>
      private string sCustomerCode = "";
      private string sCellNumber = "";
      private string sPassword = "";
      private string sStarRating = "";
      private string sReadRow = "";
      /// <summary>
      /// Passed with every error log to name the screen it came from.
      /// </summary>
      private string sScreenName = "TopUp Order";
      /// <summary>
      /// The exact total quantity that ProcessOrder requires. Populate_Data resets and refills it
      /// for each package that returns rows.
      /// </summary>
      private int _iQuantityAllowed;
      private int IsFirstTimeLogin;
      private bool bLoggedIn;
      private bool bAnnouncementRead;
      /// <summary>
      /// Filled by GetAllowTopUpOrder during OnCreate. While false, the order form is hidden.
      /// </summary>
      private bool _allowTopUpOrder = false;

        /// <summary>
        /// Each CallService here returns its table directly, so OnCreate waits for the allow check,
        /// the last-order date and both spinner lists, one after another, before it returns.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            // The layout is set first because every FindViewById below depends on it.
            SetContentView(Resource.Layout.TopUpOrder);
            try
            {
              
              ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
              ISharedPreferencesEditor Editor = prefs.Edit();
                
              // The first-install flag is cleared here. Once it has been seen true it is written
              // back as false.
              bool FirstInstall = prefs.GetBoolean("FirstTimeInstallation", false);
              if (FirstInstall == true)
              {
                Editor.PutBoolean("FirstTimeInstallation", false);  
                Editor.Apply();                  
              }
              bLoggedIn =  prefs.GetBoolean("LoggedIn", false);
              // A false login flag or an empty or null session key opens ActMainActivity. This
              // activity is not finished, and none of its views are filled.
              if(bLoggedIn != true || Common.SessionKey == "" || Common.SessionKey == null)
              {
                Intent LogInIntent = new Intent(this, typeof(ActMainActivity));
                this.StartActivity(LogInIntent);
              }
              else
              {
                // These values are read only on the logged-in branch. sCustomerCode then feeds
                // every query that follows.
                sCustomerCode = prefs.GetString("CustomerCode", "");
                IsFirstTimeLogin = prefs.GetInt("IsFirstTimeLogin", 0);
                sCellNumber = prefs.GetString("CellNumber", "");
                sStarRating = prefs.GetString("StarRating", "");
                sReadRow = prefs.GetString("ReadRow", "0");
                sPassword = prefs.GetString("Password", "");
                bAnnouncementRead = prefs.GetBoolean("AnnouncementRead", false);
                string sCustomerName = prefs.GetString("CustomerName", "");
                
                var lbl_SalesReps = FindViewById<TextView>(Resource.Id.lbl_SalesReps);
                lbl_SalesReps.Text = sCellNumber;

                var lbl_ContactPerson = FindViewById<TextView>(Resource.Id.lbl_ContactPerson);
                lbl_ContactPerson.Text = sCustomerName.Trim();

                var lbl_WorkingAddress = FindViewById<TextView>(Resource.Id.lbl_WorkingAddress);
                lbl_WorkingAddress.Text = sCustomerCode;

                var img = FindViewById<ImageView>(Resource.Id.imgStarRating);
                // A rating of stars only is counted, so "***" shows three stars; otherwise star
                // characters are removed first. Any value outside 0 to 5 shows zero stars.
                switch (sStarRating.Trim('*') == "" ? sStarRating.Length.ToString() : sStarRating.Replace("*", ""))
                {
                  case "":
                      img.SetImageResource(Resource.Drawable.zerostars);
                      break;
                  case "0":
                      img.SetImageResource(Resource.Drawable.zerostars);
                      break;
                  case "1":
                      img.SetImageResource(Resource.Drawable.onestar);
                      break;
                  case "2":
                      img.SetImageResource(Resource.Drawable.twostars);
                      break;
                  case "3":
                      img.SetImageResource(Resource.Drawable.threestars);
                      break;
                  case "4":
                      img.SetImageResource(Resource.Drawable.fourstars);
                      break;
                  case "5":
                      img.SetImageResource(Resource.Drawable.fivestars);
                      break;
                  default:
                      img.SetImageResource(Resource.Drawable.zerostars);
                      break;
                }
                
                //Check if customer is allowed to Order Top Up
                GetAllowTopUpOrder();
   
                // When ordering is not allowed, the form is hidden and a notice is shown. OnCreate
                // still goes on to load the spinners below.
                if (_allowTopUpOrder == false)
                {
                  var Layout_TopUp = FindViewById<LinearLayout>(Resource.Id.Layout_TopUp);
                  Layout_TopUp.Visibility = ViewStates.Gone;
                  
                  var Lbl_Confirm_TopUp = FindViewById<TextView>(Resource.Id.Lbl_Confirm_TopUp);
                  Lbl_Confirm_TopUp.Text = "Sorry unfortunately you cannot order Top Up stock.";
                  Lbl_Confirm_TopUp.Visibility = ViewStates.Visible;
                }
      
                WebService TopUpDates = new WebService();
                // Asks for the customer's last top-up date. CreateOrder writes this same query
                // name after a successful order.
                DataTable TopUpLastOrder = TopUpDates.CallService(GetTopLastOrderDateDTO());
                
                // The service marks an empty result with "NO DATA" in the first cell. In that case
                // no date check is made and the form stays as it is.
                if (TopUpLastOrder.getRowCount() > 0 && TopUpLastOrder.getRowValue(0 , 0).ToString() != "NO DATA")
                {
                    var sLastOrderDate = TopUpLastOrder.getRowValue(0, "LastOrderDate");
                    // DateTime.Parse uses the current culture. Text it cannot parse throws, and
                    // the outer catch then skips all remaining setup.
                    double result = ((DateTime.Now - DateTime.Parse(sLastOrderDate)).TotalDays);
                    
                    // Example: a last order 10.4 days ago gives 10.4, which is under 30, so the
                    // form is hidden and TxtTopUp is shown. After 30 or more days the form stays
                    // open.
                    if (result < 30)
                    {
                        var TxtTopUp = FindViewById<TextView>(Resource.Id.TxtTopUp);
                        TxtTopUp.Visibility = ViewStates.Visible;
                        
                        var Layout_TopUp = FindViewById<LinearLayout>(Resource.Id.Layout_TopUp);
                        Layout_TopUp.Visibility = ViewStates.Gone;
                    }
                }
               
                                                                     
                var spnPackages = FindViewById<Spinner>(Resource.Id.spnPackages);
                // Setting a non-empty adapter makes Android select the first entry and raise
                // ItemSelected once laid out. The handler is attached first, so Populate_Data runs
                // for the first package without a tap.
                string[] items = Get_Packages_Data(); 
                spnPackages.ItemSelected += new EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnPackages_ItemSelected);              
                var adapter = new ArrayAdapter(this, Resource.Layout.PackagesSpinner_Layout, Resource.Id.PackagesSpinnerTxtView, items);
                spnPackages.Adapter = adapter;    

                //Load Payment Methods
                var spnPaymentMethods = FindViewById<Spinner>(Resource.Id.spnPaymentMethods);
                // The same first-entry selection sets sPaymentMethod. If that entry is the text
                // "Select Payment Method", ProcessOrder treats it as no choice.
                string[] PaymentMethods = Get_PaymentMethods_Data(); 
                spnPaymentMethods.ItemSelected += new EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spnPaymentMethods_ItemSelected);              
                var adapter_PaymentMethods = new ArrayAdapter(this, Resource.Layout.TopupPaymentMethod_Layout, Resource.Id.TopupPaymentMethodTxtView, PaymentMethods);
                spnPaymentMethods.Adapter = adapter_PaymentMethods;                

                //Menu Options
                ImageButton showPopupMenu = FindViewById<ImageButton>(Resource.Id.imgbtnMenu);
                // A new popup is inflated on every tap. Its item clicks go to onMenuItemClick,
                // whose return value is not used here.
                showPopupMenu.Click += (s, arg) =>
                {
                    
                    var popup = new PopupMenu(this, showPopupMenu);
                    popup.MenuInflater.Inflate(Resource.Menu.options_menu, popup.Menu);
                    popup.MenuItemClick += (s1, arg1) =>
                    {
                        onMenuItemClick(arg1.Item);
                    };
                    popup.Show();
                };

                //Load Sub Accounts
                var imgbtnLinkedAccounts = FindViewById<ImageButton>(Resource.Id.imgbtnLinkedAccounts);
                //Populate Listview Details
                listSubAccountAdapter = new SubAccountsAdapter(this);
                // With zero or one account (Count 0 or 1), the linked-accounts button is hidden
                // and gets no click handler.
                if (listSubAccountAdapter.Count < 2)
                {
                    imgbtnLinkedAccounts.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Each tap inflates a new view and ListView but reuses the one adapter. The
                    // item-click handler is attached to that new ListView each time.
                    imgbtnLinkedAccounts.Click += (s3, arg) =>
                    {
                        //Show Linked Accounts Popup
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        View view = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.ActLinkedAccounts_Layout, null);
                        builder.SetView(view);
                        builder.SetIcon(Resource.Drawable.GreenButtonArrowIcon);
                        builder.SetTitle("Linked Accounts");

                        ListView listView2 = view.FindViewById<ListView>(Resource.Id.LinkedAccountListView);
                        listView2.Adapter = listSubAccountAdapter;
                        listView2.ItemClick += listView2_ItemClick;
                        // The handler does nothing. AlertDialog closes itself when one of its
                        // buttons is pressed.
                        builder.SetPositiveButton("close", (s2, e1) =>
                        {
                            return;
                        });
                        builder.Show();
                    };
                }
                
              }   
            }
            catch (Exception ex)
            {
               // Any exception stops setup at that point. The message is logged, and the screen
               // keeps whatever was already filled in.
               SendErrorLog(ex.Message);
            }
            
        }        
            
        /// <summary>
        /// Also called from ProcessOrder's worker thread. It sends the message together with the
        /// current customer code and screen name.
        /// </summary>
        private void SendErrorLog(string sErrorMsg)
        {
          cErrorSender cErrorSender = new cErrorSender();
          cErrorSender.SendErrorLog(sErrorMsg, sCustomerCode, sScreenName);
        }
        /// <summary>
        /// Runs on each package selection. Every child after the first is removed, which takes away
        /// the previous package's rows and button. The first child is left in place.
        /// </summary>
        protected void Populate_Data()
        {
            tblLayout_TopUp = FindViewById<TableLayout>(Resource.Id.TopUpStockTable);
            if (tblLayout_TopUp.ChildCount > 1)
            {
              tblLayout_TopUp.RemoveViewsInLayout(1,tblLayout_TopUp.ChildCount-1);
            }

            // Each data row's TableRow, TextView and EditText all get this same Id, counting up
            // from 0. ProcessOrder finds rows by these ids. Example: the third category gets Id 2
            // on all three views.
            int iLayoutID = 0;
            WebService TopUpStockCategories = new WebService();
            DataTable StockCategories = TopUpStockCategories.CallService(GetStockCategoriesDTO(sProduct));
            int iRecordCount = StockCategories.getRowCount();

            // With "NO DATA", no rows and no button are added, so no order can be placed.
            // _iQuantityAllowed keeps its earlier value.
            if (iRecordCount > 0 && StockCategories.getRowValue(0 , 0).ToString() != "NO DATA")
            {
              _iQuantityAllowed = 0;
              
              for (int i = 0; i < iRecordCount; i++) 
                {
                    var StockCat = StockCategories.getRowValue(i, "StockCategory");
                    int DefaultQuantity = int.Parse(StockCategories.getRowValue(i, "DefaultQuantity"));
                    // Takes QuantityAllowed from the first row where it is non-zero. Example: rows
                    // with 0, 12 and 20 give 12, and the later 20 is ignored.
                    if (_iQuantityAllowed == 0) { _iQuantityAllowed = int.Parse(StockCategories.getRowValue(i, "QuantityAllowed")); }
                     
                  
                    //Validation for negative -START
                    if (DefaultQuantity < 0) 
                    {
                      // Example: a default of -3 shows as 0, and ProcessOrder leaves zero rows out
                      // of the order.
                      DefaultQuantity = 0;
                    }
                    //Validation for negative -END
                  
                    TableRow TR = new TableRow(this);
                    TR.SetPadding(5, 5, 5, 5);
                    TR.Id = iLayoutID;
                    
                    // Rows alternate backgrounds: even ids, starting with row 0, use the drawable,
                    // and odd ids are white.
                    if (iLayoutID % 2 != 0)
                    {
                      TR.SetBackgroundColor(Android.Graphics.Color.White);                        
                    }
                    else
                    {
                        TR.SetBackgroundResource(Resource.Drawable.TxtBGNewOrder);
                    }

                    EditText editText = new EditText(this);
                    // The tag carries the category name. ProcessOrder finds fields by Id, not by
                    // this tag.
                    editText.Tag = "txt"+StockCat;
                    editText.Id = iLayoutID;
                    editText.SetCursorVisible(true);
                    editText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(5) });
                    editText.SetTextColor(Android.Graphics.Color.Gray);
                    editText.SetBackgroundResource(Android.Resource.Drawable.EditBox);
                    editText.InputType = Android.Text.InputTypes.ClassNumber;
                    // The box is prefilled with the default, so an untouched row orders the
                    // default quantity.
                    editText.Text = DefaultQuantity.ToString();
                  

                    TextView textView = new TextView(this);
                    textView.SetTextColor(Android.Graphics.Color.Gray);
                    textView.Id = iLayoutID;
                    textView.SetPadding(5, 0, 0, 0);
                    // The weight of 1 gives the spare width to the category name, while the edit
                    // box wraps its content.
                    textView.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 1f);
                    textView.Text = StockCat;

                    // Name first, then quantity. ProcessOrder tells them apart by exact type, not
                    // by position.
                    TR.AddView(textView);
                    TR.AddView(editText);
                    tblLayout_TopUp.AddView(TR);

                    iLayoutID = iLayoutID + 1;
                }

              // The button row gets no Id, so ProcessOrder's lookups by row number never return
              // it.
              TableRow BTR = new TableRow(this); 
              BTR.SetPadding(0, 10, 0, 10);
              BTR.SetBackgroundColor(Android.Graphics.Color.White);  
              BTR.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
              Button btn = new Button(this);
              btn.SetBackgroundResource(Resource.Drawable.BtnCustom);
              // Span = 2 stretches the button across both the name and quantity columns.
              btn.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, 1f) { Gravity = GravityFlags.Center, Span = 2 };
              btn.Text = "Place Order";
              btn.SetTextColor(Android.Graphics.Color.White);
              BTR.AddView(btn);
              tblLayout_TopUp.AddView(BTR);
              // Every rebuild adds a new button with its own handler. Each press starts a separate
              // ProcessOrder.
              btn.Click += HandleClick;

            }
        }

        /// <summary>
        /// Shows a progress dialog and then does all the work on a new thread. It waits one second,
        /// reads the table, checks the payment method and total, and either calls CreateOrder or
        /// shows a toast. Every UI change from that thread goes through RunOnUiThread.
        /// </summary>
        public void ProcessOrder()
        {
          
          try
          {
            ProgressDialog mDialog= new ProgressDialog(this);
            mDialog.SetMessage("Processing top up order...");
            // Being cancelable, the dialog can be closed with the back key, but that does not stop
            // the worker thread.
            mDialog.SetCancelable(true);
            mDialog.Show();
            // Shared with the thread body. It is set once a row's quantity has been read, which
            // triggers the reset and the move to the next row.
            bool bRowCompleted = false;


            new System.Threading.Thread(new ThreadStart(delegate
            {
                 try
                 {
                     System.Threading.Thread.Sleep(1000);

                     string v_StockCatVal = "";
                     string v_QtyVal = "";
                 
                     // Each attempt fills its own list and hands it to the field only when it is
                     // complete, so a second press cannot mix its rows into this order.
                     List<TopUpOrderItems> topuporderitems = new List<TopUpOrderItems>();
                     items = new List<cTopUpOrderItem>();

                     // The Id of the next data row to read. It moves on only after a row is
                     // completed, so it stays in step with the ids 0, 1, 2 that Populate_Data gave
                     // out.
                     int loop_control = 0;                
                     int TotalQty = 0;

                     // i only counts passes over the table's children, including the first child
                     // and the button row. Which row is read comes from loop_control, not from i.
                     for (int i = 0; i < tblLayout_TopUp.ChildCount; i++)
                     {
                         if (tblLayout_TopUp.GetChildAt(i).GetType() == typeof(TableRow))
                         {
                             // Returns the data row whose Id equals loop_control, or null once
                             // loop_control has passed the last data row.
                             TableRow tr = FindViewById<TableRow>(loop_control);
                             if (tr != null)
                             {                            
                                 for (int j = 0; j < tr.ChildCount; j++)
                                 {
                                     View tbc = tr.GetChildAt(j);

                                     // EditText derives from TextView, so the exact type
                                     // comparison keeps the quantity box out of this branch.
                                     if (tbc.GetType() == typeof(TextView))
                                     {
                                         if (v_StockCatVal == "")
                                         {
                                             // A view's FindViewById checks the view itself first,
                                             // so this reads tbc's own text.
                                             v_StockCatVal = tbc.FindViewById<TextView>(loop_control).Text;
                                         }
                                     }

                                     if (tbc.GetType() == typeof(EditText))
                                     {
                                         if (v_QtyVal == "")
                                         {
                                             v_QtyVal = tbc.FindViewById<EditText>(loop_control).Text;
                                             // An empty box counts as zero.
                                             if (v_QtyVal == "")
                                             {
                                                 v_QtyVal = "0";
                                             }
                                             bRowCompleted = true;
                                         }
                                     }
                                 }                             
                             }

                         }
                         // This check runs on every pass, after the row lookup, whether or not a
                         // row was found.
                         if (bRowCompleted == true)
                         {
                             if (v_QtyVal == "" || v_QtyVal == "-")
                             {
                               v_QtyVal = "0";
                             }
                         
                         
                             loop_control = loop_control + 1;
                             bRowCompleted = false;
                         
                             // Zero rows are left out. The text is kept as typed, so "007" is sent
                             // as "007" while 7 is added to the total.
                             if (v_QtyVal != "0")
                             {
                                 topuporderitems.Add(new TopUpOrderItems
                                 {
                                     StockCat = v_StockCatVal,
                                     Qty = v_QtyVal
                                 });

                                 // int.Parse still throws on text that is not a whole number, such
                                 // as "5-". The length filter allows five characters, so the largest
                                 // value is 99999. The catch of this worker thread logs that
                                 // exception and reports the order as failed.
                                 TotalQty = int.Parse(v_QtyVal) + TotalQty;
                             }
                         
                             // Both values are cleared so the next row's name and quantity can be
                             // captured.
                             v_StockCatVal = "";
                             v_QtyVal = "";
                         }
                     }
                
                     // The payment method is checked only after the scan, and a missing one ends
                     // the attempt before any total check.
                     if (sPaymentMethod == "Select Payment Method" || sPaymentMethod == "")
                     {
                         this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "Please payment method.", ToastLength.Long).Show());                     
                         this.RunOnUiThread(() => mDialog.Dismiss());
                         return;

                     }
                
                     // Example with 12 allowed: entries 5 and 7 total 12, so the order is sent.
                     // Entries 5 and 6 total 11 and show the "less than" toast. A total of 0 shows
                     // the empty-order toast.
                     if (TotalQty != 0)
                     {

                       //Validate that qty required.
                       if (TotalQty == _iQuantityAllowed)
                       {
                         this.topuporderitems = topuporderitems;
                       // CreateOrder and its service call run on this worker thread.
                       CreateOrder();
                         this.RunOnUiThread(() => mDialog.Dismiss());
                       }
                       else if (TotalQty < _iQuantityAllowed)
                       {
                         this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "You cannot order less than " + _iQuantityAllowed.ToString() + " for the package you chose. You must order excactly " + _iQuantityAllowed.ToString() + " quantities.", ToastLength.Long).Show());                    
                         this.RunOnUiThread(() => mDialog.Dismiss());
                       }
                       else if (TotalQty > _iQuantityAllowed)
                       {
                         this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "You cannot order more than " + _iQuantityAllowed.ToString() + " for the package you chose. You must order excactly " + _iQuantityAllowed.ToString() + " quantities.", ToastLength.Long).Show());                    
                         this.RunOnUiThread(() => mDialog.Dismiss()); 
                       }                   
                                     
                     }
                     else
                     {
                       this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "You cannot send an Empty order. All your quantities are zero.", ToastLength.Long).Show());                    
                       this.RunOnUiThread(() => mDialog.Dismiss());
                     }
                 }
                 catch (Exception ex)
                 {
                   // A quantity that is not a whole number, or a failed order call, is logged and
                   // reported, and the progress dialog is closed.
                   SendErrorLog(ex.Message);
                   this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "Sorry, an error occured while processing your order. Please try again.", ToastLength.Long).Show());
                   this.RunOnUiThread(() => mDialog.Dismiss());
                 }

            })).Start();
          }
          catch (Exception ex)
          {
             // Covers only the dialog creation and the thread start. Exceptions inside the thread
             // go to its own catch.
             SendErrorLog(ex.Message);
          }
        }
        /// <summary>
        /// Sends the order built by DTO from the topuporderitems field and checks the first cell
        /// for "Successful". Any other value shows an error toast. On success, the form is hidden
        /// and a confirmation is shown on the UI thread.
        /// </summary>
        public void CreateOrder()
        {
         
          WebService _ws = new WebService();
          DataTable DTO_Result = _ws.CallService(this.DTO(topuporderitems));
          
          if (DTO_Result.getRowValue(0, 0).ToString() == "Successful")
          {                
            this.RunOnUiThread(() =>
            {
              var Layout_TopUp = FindViewById<LinearLayout>(Resource.Id.Layout_TopUp);
              Layout_TopUp.Visibility = ViewStates.Gone;

              var Lbl_Confirm = FindViewById<TextView>(Resource.Id.Lbl_Confirm);
              Lbl_Confirm.Text = "Thank you for your Top Up order request. Your request been captured and attended to.";
              Lbl_Confirm.Visibility = ViewStates.Visible;

              // Records the order date under the query that OnCreate reads. Its result is not
              // checked. A later visit within 30 days then finds the form hidden.
              _ws.CallService(SetTopLastOrderDateDTO());

            });
          }
          else
          {
            this.RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "Sorry, an error occured while processing your order. Please try again.", ToastLength.Long).Show());
          }

        }
        /// <summary>
        /// The parameter hides the field of the same name. The payload is the header values, then
        /// the keys StockCat and Qty added once per item in list order, then DateAdded. Example:
        /// two items add StockCat, Qty, StockCat, Qty.
        /// </summary>
        public string DTO(List<TopUpOrderItems> topuporderitems)
        {
            DTO dto = new DTO();

            dto.Query = "Customer Top Up Order";
            dto.AddFormValue("Customer", sCustomerCode);
            dto.AddFormValue("Product", sProduct);
            dto.AddFormValue("PaymentMethod", sPaymentMethod);

            foreach (TopUpOrderItems itm in topuporderitems)
            {
                dto.AddFormValue("StockCat", itm.StockCat);
                dto.AddFormValue("Qty", itm.Qty);
            }
            
            // DateTime.Now.ToString() formats the time with the device's current culture.
            dto.AddFormValue("DateAdded", DateTime.Now.ToString());

            return dto.getDTO();
        }


        /// <summary>
        /// Packages
        /// </summary>
        private void spnPackages_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            // string.Format turns the selected Java object into text and gives "" for null. A new
            // selection rebuilds the table at once.
            sProduct = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            Populate_Data();

        }

        /// <summary>
        /// Payment Methods
        /// </summary>
        private void spnPaymentMethods_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // Only the text is stored here. ProcessOrder checks it when an order is attempted.
            sPaymentMethod = string.Format("{0}", spinner.GetItemAtPosition(e.Position));

        }

        /// <summary>
        /// Function to change Customer code.  This part will allow the user to click on any of the linked account and go straight to viewing that accounts performance info
        /// </summary>
        public void listView2_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
          try
          {
              ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
              ISharedPreferencesEditor editor = prefs.Edit();
                
              // The click position indexes the adapter's own list, so it matches the row shown.
              cSubAccountItem item = listSubAccountAdapter.SubAccountitems[e.Position];

              ProgressDialog mDialog= new ProgressDialog(this);
              mDialog.SetMessage("loading data for account " + item.SubCustomerCode);
              mDialog.SetCancelable(true);
              mDialog.Show();

              new System.Threading.Thread(new ThreadStart(delegate
              {
                  System.Threading.Thread.Sleep(1000);
                  Intent ResultsIntent = new Intent(this, typeof(ActPerformanceResults));
                  ResultsIntent.PutExtra("CustomerCode", item.SubCustomerCode);

                  // The chosen account is written to the preference keys that screens read at
                  // startup. This activity's own fields keep the old account.
                  editor.PutString("CustomerCode",item.SubCustomerCode);
                  editor.PutString("CustomerName", item.SubCustomerName);
                  editor.PutString("AllowOrderFunction", item.AllowOrderFunction);
                  editor.Apply();  
                  // Starting the activity and closing the dialog happen on the UI thread, after
                  // the preferences are applied.
                  this.RunOnUiThread(() => StartActivity(ResultsIntent));
                  this.RunOnUiThread(() => mDialog.Dismiss());

              })).Start();
          }
          catch (Exception ex)
          {
             SendErrorLog(ex.Message);
          }
        }


        /// <summary>
        /// This section defines the Packages DTO
        /// </summary> 
        protected string[] Get_Packages_Data()
        {
            WebService Packages = new WebService();
            DataTable Packages_Result = Packages.CallService(GetPackagesDTO());
            int iRecordCount = Packages_Result.getRowCount();

            // If the service answers "NO DATA" the list is left empty, as a null entry would
            // crash the spinner that shows it.
            string[] items = new string[iRecordCount];

            // Example: three rows give three product names. A single "NO DATA" row gives an empty
            // array.
            if (iRecordCount > 0 && Packages_Result.getRowValue(0 , 0).ToString() != "NO DATA")
            {
                for (int i = 0; i < iRecordCount; i++)
                {
                  items[i] = Packages_Result.getRowValue(i, "ProductName");
                }               
            }
            else
            {
                items = new string[0];
            }
         return items;
        }    
        
        /// <summary>
        /// This section defines the Payment Methods DTO
        /// </summary> 
        protected string[] Get_PaymentMethods_Data()
        {
            WebService PaymentMethods = new WebService();
            DataTable PaymentMethods_Result = PaymentMethods.CallService(GePaymentMethodDTO());
            int iRecordCount = PaymentMethods_Result.getRowCount();

            // The array is sized before the check, but on the "NO DATA" path it is replaced with
            // an empty array.
            string[] items = new string[iRecordCount];

            if (iRecordCount > 0 && PaymentMethods_Result.getRowValue(0 , 0).ToString() != "NO DATA")
            {
                for (int i = 0; i < iRecordCount; i++)
                {
                    items[i] = PaymentMethods_Result.getRowValue(i, "PaymentMethod");
                }               
            }
            else
            {
                // An empty list leaves the spinner with nothing to select, so sPaymentMethod stays
                // "" and ProcessOrder refuses the order.
                items = new string[0];
            }
         return items;
        }
           

        /// <summary>
        /// Get Top Up Stock Categories
        /// </summary>
        private string GetStockCategoriesDTO(string sProduct)
        {
            // Called with the sProduct field. Populate_Data reads the StockCategory,
            // DefaultQuantity and QuantityAllowed columns from the reply.
            DTO dto = new DTO();
            dto.Query = "Top Up Stock Categories";
          
            dto.AddQueryValue("Product", sProduct);

            return dto.getDTO();
        }
        private string GetPackagesDTO()
        {
            DTO dto = new DTO();
            dto.Query = "Top Up Packages";
          
            // Both the package and payment-method queries send the same fixed "General" value
            // instead of a customer.
            dto.AddQueryValue("General", "General");

            return dto.getDTO();
        }
        private string GePaymentMethodDTO()
        {
            DTO dto = new DTO();
            dto.Query = "Default Payment Method";
          
            dto.AddQueryValue("General", "General");

            return dto.getDTO();
        }
        /// <summary>
        /// Uses the same query name as GetTopLastOrderDateDTO but adds form values. The date is
        /// formatted with the current culture, which DateTime.Parse in OnCreate then reads back.
        /// </summary>
        private string SetTopLastOrderDateDTO()
        {
            DTO dto = new DTO();
            dto.Query = "TopUp LastOrderDate";

            dto.AddQueryValue("Customer", sCustomerCode);

            dto.AddFormValue("LastOrderDate", DateTime.Now.ToString());
            dto.AddFormValue("Customer", sCustomerCode);

            return dto.getDTO();
        }
        private string GetTopLastOrderDateDTO()
        {
            DTO dto = new DTO();
            dto.Query = "TopUp LastOrderDate";

            dto.AddQueryValue("Customer", sCustomerCode);

            return dto.getDTO();
        }
        /// <summary>
        /// Get Customer Name
        /// </summary>
        private string GetCustomerNameDTO(string sCustomerCode)
        {
          // GetAllowTopUpOrder sends this query and reads the AllowTopUpOrder column from the
          // reply.
          DTO dto = new DTO();
          dto.Query = "Customer";
          dto.AddQueryValue("Customer", sCustomerCode);
          return dto.getDTO();
          
        }     
         //Check if the Customer is allowed to Order Top up
        public void GetAllowTopUpOrder()
        {
          WebService CustomerNameServiceCall = new WebService();
          DataTable CustomerName = CustomerNameServiceCall.CallService(GetCustomerNameDTO(sCustomerCode));
          // Convert.ToBoolean accepts "True" or "False" in any case and throws on other text. That
          // exception reaches OnCreate's catch, which then skips the rest of the setup.
          _allowTopUpOrder = Convert.ToBoolean(CustomerName.getRowValue(0, "AllowTopUpOrder"));
        }
        public void HandleClick(Object sender, EventArgs e)
        {
            // Each press starts a new ProcessOrder with its own dialog and thread.
            ProcessOrder();
        }
        /// <summary>
        /// Maps each menu id to an activity and returns true. Apart from Logout, this activity
        /// stays on the back stack beneath the new one.
        /// </summary>
        public bool onMenuItemClick(IMenuItem item)
        {
            // Respond to menu item selection
            int itemId = item.ItemId;
            switch (itemId)
            {
                case Resource.Id.menu_item_PerformanceStats:

                    Intent ResultsIntent = new Intent(this, typeof(ActPerformanceResults));
                    this.StartActivity(ResultsIntent);

                    return true;
                case Resource.Id.menu_item_Order:
                    Intent NewOrderIntent = new Intent(this, typeof(ActOrder_New));
                    this.StartActivity(NewOrderIntent);

                    return true;
                case Resource.Id.menu_item_TopUpStock:
                    // Opens a new instance of this same activity on top of the current one.
                    Intent TopUpOrderIntent = new Intent(this, typeof(ActTopUpOrder));
                    this.StartActivity(TopUpOrderIntent);
                    return true;

                case Resource.Id.menu_item_Status:
                    Intent OrderStatusIntent = new Intent(this, typeof(ActOrderStatuses));
                    this.StartActivity(OrderStatusIntent);
                    return true;

                case Resource.Id.menu_item_Account:
                    Intent AccountIntent = new Intent(this, typeof(ActAccount));
                    this.StartActivity(AccountIntent);
                    return true;

                case Resource.Id.menu_item_MessageResponse:
                    Intent MessageResponseIntent = new Intent(this, typeof(ActMessageResponse));
                    this.StartActivity(MessageResponseIntent);
                    return true;

                case Resource.Id.menu_item_Logout:
                
                    // Clearing LoggedIn alone is enough to send a later OnCreate back to the login
                    // screen.
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.ApplicationContext);
                    ISharedPreferencesEditor myEditor = prefs.Edit();
                    myEditor.PutBoolean("LoggedIn", false); //true = customer has logged in at least once
                    myEditor.Apply();   
                    prefs.Dispose();
                    // Finish only marks the activity to close once this handler returns, so the
                    // StartActivity that follows still runs.
                    this.Finish();            
                               
                  Intent LogInIntent = new Intent(this, typeof(ActMainActivity));
                  this.StartActivity(LogInIntent);
                  
                  return true;
              
                  case Resource.Id.menu_item_Training:
                  Intent TrainingIntent = new Intent(this, typeof(ActTraining));
                  this.StartActivity(TrainingIntent);
                  return true;

                case Resource.Id.menu_item_Message:
                  Intent AnnouncementsIntent = new Intent(this, typeof(ActAnnouncements));
                  this.StartActivity(AnnouncementsIntent);
                  return true;

                  case Resource.Id.menu_item_ContactUs:
                  Intent ContactUsIntent = new Intent(this, typeof(ActContact_Us));
                  this.StartActivity(ContactUsIntent);
                  return true;

                  case Resource.Id.menu_item_About:
                  Intent AboutIntent = new Intent(this, typeof(ActAbout));
                  this.StartActivity(AboutIntent);
                  return true;
                    
                case Resource.Id.menu_item_RAM_Audit:
                    Intent RAM_TrackingIntent = new Intent(this, typeof(ActRAM_Tracking));
                    this.StartActivity(RAM_TrackingIntent);
                    return true;    
              
                case Resource.Id.menu_item_DailyStats:
                    Intent DailyStatsIntent = new Intent(this, typeof(ActDailyStats));
                    this.StartActivity(DailyStatsIntent);
                    return true;
              
                case Resource.Id.menu_item_DetailedStats:
                    Intent DetailedStatsIntent = new Intent(this, typeof(ActDetailed_Performance_Stats));
                    this.StartActivity(DetailedStatsIntent);
                    return true;                               

                default:
                    // Ids not listed fall through to the base options handling.
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Qty is stored as the text typed, only for non-zero rows, and sent unchanged in the
        /// order.
        /// </summary>
        public class TopUpOrderItems
        {
            public string StockCat { get; set; }
            public string Qty { get; set; }
        }
    }

    /// <summary>
    /// Element type of ActTopUpOrder's items list, which is created but never filled.
    /// </summary>
    public class cTopUpOrderItem
    {
    }
}
