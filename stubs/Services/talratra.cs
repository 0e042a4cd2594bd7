// Replacement of the back-end web service: answers the app's XML requests in-process from the
// BackEnd store, which the requests change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace NorraNix.ExternalData
{
    public class talratra
    {
        public static readonly string[] ResultNetworks = { "CellC", "Vodacom", "MTN", "Virgin", "Telkom" };
        public static readonly string[] ResultTypes = { "Activated", "Connected", "RICA", "SMARTRICA", "Shipped", "Ported", "Ported & Recharged" };

        private const string Chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";

        /// <summary>
        /// One request envelope, as DTO.getDTO builds it.
        /// </summary>
        private class Request
        {
            public string Query = "";
            public string VersionNumber = "";
            public string SessionKey = "";
            public string Username = "";
            public string Operation = "";
            public Dictionary<string, string> Keys = new Dictionary<string, string>();
            public List<KeyValuePair<string, string>> Form = new List<KeyValuePair<string, string>>();

            public string Key(string name)
            {
                string value;
                return Keys.TryGetValue(name, out value) ? value : "";
            }

            public string Value(string name)
            {
                foreach (KeyValuePair<string, string> pair in Form)
                {
                    if (pair.Key == name) return pair.Value;
                }
                return "";
            }

            public bool Has(string name)
            {
                return Form.Any(p => p.Key == name);
            }

            public List<string> Values(string name)
            {
                return Form.Where(p => p.Key == name).Select(p => p.Value).ToList();
            }
        }

        /// <summary>
        /// Answers one request envelope with one TABLE a row. The service user and password are
        /// the app's fixed service credentials and are not checked.
        /// </summary>
        public string Query(string user, string password, string xml)
        {
            if (BackEnd.Unreachable) throw new System.Net.WebException("Unable to resolve host: no network");
            Request request = Parse(xml);

            lock (BackEnd.Sync)
            {
                switch (request.Query)
                {
                    case "Login": return Login(request);
                    case "ADDLOGIN": return AddLogin(request);
                    case "FORGOTLOGIN": return ForgotLogin(request);
                    case "Error Log": return ErrorLog(request);
                }

                string key;
                if (request.SessionKey == "" || !BackEnd.Sessions.TryGetValue(request.Username, out key) || key != request.SessionKey)
                {
                    return Status("Session Expired");
                }

                switch (request.Query)
                {
                    case "RESETLOGIN": return ResetLogin(request);
                    case "Customer": return CustomerDetails(request);
                    case "Customer SubAccounts": return SubAccounts(request);
                    case "Customer Ratings": return Ratings(request);
                    case "Performance Results": return PerformanceResults(request);
                    case "Allowed Quantity": return AllowedQuantity(request);
                    case "Request Status V2": return RequestStatus(request);
                    case "Customer Stock Order": return StockOrder(request);
                    case "Customer Top Up Order": return TopUpOrder(request);
                    case "TopUp LastOrderDate": return TopUpLastOrderDate(request);
                    case "Top Up Packages": return TopUpPackages(request);
                    case "Top Up Stock Categories": return TopUpStockCategories(request);
                    case "Default Payment Method": return PaymentMethods(request);
                    case "Customer Message": return CustomerMessage(request);
                    case "Message Status": return MessageStatus(request);
                    case "Announcement": return Announcements(request);
                    case "Announcements Count": return AnnouncementsCount(request);
                    case "Send Contact Request": return ContactRequest(request);
                    case "RAM Parcel References": return ParcelReferences(request);
                    case "Daily Stats": return DailyStats(request);
                    case "Detailed Performance Stats": return DetailedStats(request);
                }

                return Status("Unknown query: " + request.Query);
            }
        }

        private static Request Parse(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;

            Request request = new Request
            {
                Query = Text(root, "Query"),
                VersionNumber = Text(root, "VersionNumber"),
                SessionKey = Text(root, "SessionKey"),
                Username = Text(root, "Username"),
                Operation = Text(root, "Operation")
            };

            string[] keys = Text(root, "QueryKey").Split(',');
            string[] values = Text(root, "QueryValue").Split(',');
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] != "" && !request.Keys.ContainsKey(keys[i]))
                {
                    request.Keys.Add(keys[i], i < values.Length ? values[i] : "");
                }
            }

            foreach (XmlNode parameter in root.SelectNodes("FormParameters/Parameter"))
            {
                request.Form.Add(new KeyValuePair<string, string>(Text(parameter, "Key"), Text(parameter, "Value")));
            }

            return request;
        }

        private static string Text(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? "" : child.InnerText;
        }

        //... ***** ANSWERS ***** ...

        /// <summary>
        /// Each row is a list of column name, value, column name, value...
        /// </summary>
        private static string Table(List<string[]> rows)
        {
            StringBuilder answer = new StringBuilder("<XML>");
            foreach (string[] row in rows)
            {
                answer.Append("<TABLE>");
                for (int i = 0; i + 1 < row.Length; i += 2)
                {
                    answer.Append("<" + row[i] + ">" + SecurityElement.Escape(row[i + 1] ?? "") + "</" + row[i] + ">");
                }
                answer.Append("</TABLE>");
            }
            answer.Append("</XML>");
            return answer.ToString();
        }

        private static string Status(string text)
        {
            return Table(new List<string[]> { new[] { "Result", text } });
        }

        private static string Rows(List<string[]> rows)
        {
            return rows.Count == 0 ? Status("NO DATA") : Table(rows);
        }

        private static string Date(DateTime value)
        {
            return value.ToString("yyyy-MM-dd");
        }

        //... ***** LOGINS ***** ...

        private static string Login(Request request)
        {
            Login login = BackEnd.Logins.FirstOrDefault(l => l.Cell == request.Username && l.Password == request.Value("Password"));
            if (login == null)
            {
                return Status("Login Failed");
            }

            Version latest = Version.Parse(BackEnd.LatestVersion);
            Version minimum = Version.Parse(BackEnd.MinimumVersion);
            Version version;
            string status;
            string text;

            if (!Version.TryParse(request.VersionNumber, out version) || version < minimum)
            {
                status = "Expired";
                text = "Your app version " + request.VersionNumber + " is no longer supported. Please upgrade to version " + BackEnd.LatestVersion + ".";
            }
            else if (version < latest)
            {
                status = "Old Version";
                text = "A new version " + BackEnd.LatestVersion + " of the app is available. Please upgrade.";
            }
            else if (version > latest)
            {
                status = "Test Version";
                text = "You are using test version " + request.VersionNumber + ". The latest version is " + BackEnd.LatestVersion + ".";
            }
            else
            {
                status = "Active";
                text = "Your app is up to date.";
            }

            // An expired version gets no session.
            string sessionKey = "";
            if (status != "Expired")
            {
                sessionKey = Guid.NewGuid().ToString("N");
                BackEnd.Sessions[login.Cell] = sessionKey;
                login.Used = true;
            }

            return Table(new List<string[]>
            {
                new[] { "Description", login.Customer, "SessionKey", sessionKey, "IsFirstTimeLogin", login.IsFirstTimeLogin ? "1" : "0",
                        "Status", status, "ApplicationStatus", text, "Version", BackEnd.LatestVersion }
            });
        }

        private static string AddLogin(Request request)
        {
            Login login = BackEnd.Logins.FirstOrDefault(l => l.Cell == request.Username);
            if (login != null && login.Used)
            {
                return Status("App user already registered for this number. Please log in, or use Forgot Password.");
            }
            if (login != null)
            {
                SendSms(login);
                return Status("Login details already exist for this number. They have been sent to you again by SMS.");
            }

            Customer customer = BackEnd.Customers.FirstOrDefault(c => c.Telephone == request.Username && request.Username != "");
            if (customer == null)
            {
                return Status("We could not find an account with this cell number. Please contact Talratra.");
            }

            login = new Login { Cell = request.Username, Customer = customer.Code, Password = NewPassword(), IsFirstTimeLogin = true, Used = false };
            BackEnd.Logins.Add(login);
            SendSms(login);
            return Status("Success");
        }

        private static string ForgotLogin(Request request)
        {
            Login login = BackEnd.Logins.FirstOrDefault(l => l.Cell == request.Username);
            if (login == null)
            {
                return Status("No app user was found for this number. Please register first.");
            }

            login.Password = NewPassword();
            login.IsFirstTimeLogin = true;
            SendSms(login);
            return Status("Success");
        }

        private static string ResetLogin(Request request)
        {
            Login login = BackEnd.Logins.FirstOrDefault(l => l.Cell == request.Username);
            if (login == null || request.Value("NewPassword") == "")
            {
                return Status("");
            }

            login.Password = request.Value("NewPassword");
            login.IsFirstTimeLogin = false;
            return Status("Successful");
        }

        private static string NewPassword()
        {
            char[] password = new char[8];
            for (int i = 0; i < password.Length; i++)
            {
                password[i] = Chars[Random.Shared.Next(Chars.Length)];
            }
            return new string(password);
        }

        private static void SendSms(Login login)
        {
            Sms sms = new Sms { Cell = login.Cell, Text = "Your Talratra app login: username " + login.Cell + ", password " + login.Password };
            BackEnd.Outbox.Add(sms);
            Console.WriteLine("SMS to " + sms.Cell + ": " + sms.Text);
        }

        private static string ErrorLog(Request request)
        {
            ErrorLog log = new ErrorLog
            {
                Message = request.Value("Message"),
                Customer = request.Value("Customer"),
                Screen = request.Value("Screen"),
                DateCreated = request.Value("DateCreated")
            };
            BackEnd.ErrorLogs.Add(log);
            Console.Error.WriteLine("Error Log " + log.DateCreated + " [" + log.Screen + "] " + log.Customer + ": " + log.Message);
            return Status("Successful");
        }

        //... ***** CUSTOMERS ***** ...

        private static Customer FindCustomer(string code)
        {
            return BackEnd.Customers.FirstOrDefault(c => c.Code == code);
        }

        private static string CustomerDetails(Request request)
        {
            Customer customer = FindCustomer(request.Key("Customer"));
            if (customer == null)
            {
                return Status("NO DATA");
            }

            if (request.Form.Count > 0)
            {
                if (request.Has("Name")) customer.Name = request.Value("Name");
                if (request.Has("AddTelephone")) customer.AddTelephone = request.Value("AddTelephone");
                if (request.Has("Email")) customer.Email = request.Value("Email");
                if (request.Has("IDNumber")) customer.IDNumber = request.Value("IDNumber");
                if (request.Has("Address1")) customer.Address1 = request.Value("Address1");
                if (request.Has("Address2")) customer.Address2 = request.Value("Address2");
                if (request.Has("Area")) customer.Area = request.Value("Area");
                if (request.Has("City")) customer.City = request.Value("City");
                if (request.Has("Province")) customer.Province = request.Value("Province");
                if (request.Has("PostalCode")) customer.PostalCode = request.Value("PostalCode");
                if (request.Has("Language")) customer.Language = request.Value("Language");
                if (request.Has("PaymentMethod")) customer.PaymentMethod = request.Value("PaymentMethod");
                return Status("Successful");
            }

            return Table(new List<string[]>
            {
                new[] { "Customer", customer.Code, "Name", customer.Name, "Telephone", customer.Telephone, "AddTelephone", customer.AddTelephone,
                        "Email", customer.Email, "IDNumber", customer.IDNumber, "Address1", customer.Address1, "Address2", customer.Address2,
                        "Area", customer.Area, "City", customer.City, "Province", customer.Province, "PostalCode", customer.PostalCode,
                        "Language", customer.Language, "StarRating", customer.StarRating, "DeliveryMethod", customer.DeliveryMethod,
                        "AllowOrder", customer.AllowOrder ? "True" : "False", "AllowTopUpOrder", customer.AllowTopUpOrder ? "True" : "False",
                        "IsSubAccount", customer.IsSubAccount ? "True" : "False" }
            });
        }

        private static string SubAccounts(Request request)
        {
            Customer master = FindCustomer(request.Key("MasterAccount"));
            if (master == null)
            {
                return Status("NO DATA");
            }

            List<string[]> rows = new List<string[]>();
            foreach (Customer customer in new[] { master }.Concat(BackEnd.Customers.Where(c => c.MasterAccount == master.Code)))
            {
                rows.Add(new[] { "Customer", customer.Code, "Name", customer.Name, "AllowOrderFunction", customer.AllowOrder ? "True" : "False" });
            }
            return Table(rows);
        }

        private static string Ratings(Request request)
        {
            string code = request.Key("Customer");
            if (request.Form.Count > 0)
            {
                BackEnd.Ratings.Add(new CustomerRating
                {
                    Customer = request.Has("Customer") ? request.Value("Customer") : code,
                    DateSent = request.Value("DateSent"),
                    Rating = request.Value("Rating"),
                    Device = request.Value("Device"),
                    Comment = request.Value("Comment")
                });
                return Status("Successful");
            }

            CustomerRating rating = BackEnd.Ratings.LastOrDefault(r => r.Customer == code);
            if (rating == null)
            {
                return Status("NO DATA");
            }
            return Table(new List<string[]> { new[] { "Rating", rating.Rating, "Comment", rating.Comment, "DateSent", rating.DateSent } });
        }

        //... ***** RESULTS AND STATS ***** ...

        /// <summary>
        /// Period is "YYYY-MM" or "Year to date" (the sum of this year's months).
        /// </summary>
        private static string PerformanceResults(Request request)
        {
            string code = request.Key("Customer");
            string period = request.Key("Period");
            DateTime now = DateTime.Now;
            int current = now.Year * 12 + now.Month - 1;
            int fromMonthsAgo;
            int toMonthsAgo;

            if (period == "Year to date")
            {
                fromMonthsAgo = 0;
                toMonthsAgo = now.Month - 1;
            }
            else
            {
                DateTime month;
                if (!DateTime.TryParseExact(period, "yyyy-MM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out month))
                {
                    return Status("NO DATA");
                }
                fromMonthsAgo = toMonthsAgo = current - (month.Year * 12 + month.Month - 1);
            }

            // The day the figures were last updated: today for the current month, else the month's last day.
            DateTime monthStart = new DateTime(now.Year, now.Month, 1).AddMonths(-fromMonthsAgo);
            string updated = fromMonthsAgo == 0 ? Date(now) : Date(monthStart.AddMonths(1).AddDays(-1));

            List<string[]> rows = new List<string[]>();
            foreach (string network in ResultNetworks)
            {
                foreach (string type in ResultTypes)
                {
                    List<PerformanceResult> results = BackEnd.Results.Where(r => r.Customer == code && r.Network == network && r.Type == type
                        && r.MonthsAgo >= fromMonthsAgo && r.MonthsAgo <= toMonthsAgo).ToList();
                    if (results.Count > 0)
                    {
                        rows.Add(new[] { "Network", network, "Type", type, "Quantity", results.Sum(r => r.Quantity).ToString(), "DateUpdated", updated });
                    }
                }
            }
            return Rows(rows);
        }

        private static string DailyStats(Request request)
        {
            string code = request.Key("Customer");
            string network = request.Key("Network").Replace(" ", "");
            DateTime now = DateTime.Now;

            List<string[]> rows = new List<string[]>();
            foreach (DailyStat stat in BackEnd.DailyStats.Where(s => s.Customer == code && string.Equals(s.Network.Replace(" ", ""), network, StringComparison.OrdinalIgnoreCase)
                && s.Day <= now.Day).OrderBy(s => s.Day))
            {
                rows.Add(new[] { "StatsDate", Date(new DateTime(now.Year, now.Month, stat.Day)), "Connections", stat.Connections.ToString(),
                                 "Ports", stat.Ports.ToString(), "RechargedConnections", stat.RechargedConnections.ToString(),
                                 "Network", stat.Network, "Customer", stat.Customer });
            }
            return Rows(rows);
        }

        /// <summary>
        /// Columns are named as the members of the app's cDetailedPerformanceStatsItem; the counts
        /// come before the dates so that no column name is read as a repeat of an earlier one.
        /// </summary>
        private static string DetailedStats(Request request)
        {
            string code = request.Key("Customer");

            List<string[]> rows = new List<string[]>();
            foreach (DetailedStat stat in BackEnd.DetailedStats.Where(s => s.Customer == code))
            {
                string updated = Date(DateTime.Now.AddDays(-stat.DaysAgoUpdated));
                rows.Add(new[] { "StockCategory", stat.StockCategory, "StarRating", stat.StarRating, "Shipped", stat.Shipped.ToString(),
                                 "Connected", stat.Connected.ToString(), "CellC_Rica", stat.CellC_Rica.ToString(), "SmartRica", stat.SmartRica.ToString(),
                                 "Activated", stat.Activated.ToString(), "Ported", stat.Ported.ToString(), "Ported_Recharged", stat.Ported_Recharged.ToString(),
                                 "ShippedDateUpdated", updated, "RicaDateUpdated", updated, "SmartRicaDateUpdated", updated,
                                 "ConnectedDateUpdated", updated, "PortedDateUpdated", updated, "Ported_RechargedPortedDateUpdated", updated,
                                 "ActivatedDateUpdated", updated, "Customer", stat.Customer });
            }
            return Rows(rows);
        }

        //... ***** ORDERS ***** ...

        private static bool InCurrentMonth(DateTime value)
        {
            return value.Year == DateTime.Now.Year && value.Month == DateTime.Now.Month;
        }

        private static string AllowedQuantity(Request request)
        {
            string code = request.Key("Customer");

            List<string[]> rows = new List<string[]>();
            foreach (Allowance allowance in BackEnd.Allowances.Where(a => a.Customer == code))
            {
                int taken = BackEnd.Requests.Where(r => r.Customer == code && InCurrentMonth(r.DateAdded))
                    .SelectMany(r => r.Items).Where(i => i.StockCat == allowance.StockCat).Sum(i => i.Qty);
                rows.Add(new[] { "Network", allowance.Network, "StockCat", allowance.StockCat, "Star", allowance.Star, "Qty", (allowance.Qty - taken).ToString() });
            }
            return Rows(rows);
        }

        private static string RequestStatus(Request request)
        {
            string code = request.Key("Customer");
            List<StockRequest> requests = BackEnd.Requests.Where(r => r.Customer == code).OrderBy(r => r.DateAdded).ToList();
            string allowOrder = requests.Any(r => !r.Closed) ? "0" : "1";

            List<string[]> rows = new List<string[]>();
            foreach (StockRequest r in requests)
            {
                rows.Add(new[] { "Customer", r.Customer, "RequestNo", r.RequestNo.ToString(), "UserGroup", r.Status,
                                 "ChangeDate", r.ChangeDate.ToString("yyyy-MM-dd HH:mm"), "SubStatus", r.SubStatus, "AllowOrder", allowOrder });
            }
            return Rows(rows);
        }

        private static List<RequestItem> Items(Request request)
        {
            List<string> stockCats = request.Values("StockCat");
            List<string> quantities = request.Values("Qty");
            List<RequestItem> items = new List<RequestItem>();
            for (int i = 0; i < stockCats.Count; i++)
            {
                int qty;
                int.TryParse(i < quantities.Count ? quantities[i] : "", out qty);
                items.Add(new RequestItem { StockCat = stockCats[i], Qty = qty });
            }
            return items;
        }

        private static string StockOrder(Request request)
        {
            DateTime added;
            if (!DateTime.TryParse(request.Value("DateAdded"), out added))
            {
                added = DateTime.Now;
            }

            BackEnd.Requests.Add(new StockRequest
            {
                RequestNo = BackEnd.Requests.Select(r => r.RequestNo).DefaultIfEmpty(5000).Max() + 1,
                Customer = request.Value("Customer"),
                OrderedByCustomer = request.Value("OrderedByCustomer"),
                Status = "Order Received",
                SubStatus = "Your order is waiting to be processed",
                DateAdded = added,
                ChangeDate = DateTime.Now,
                Closed = false,
                Items = Items(request)
            });
            return Status("Successful");
        }

        private static string TopUpOrder(Request request)
        {
            BackEnd.TopUpOrders.Add(new TopUpOrder
            {
                Customer = request.Value("Customer"),
                Product = request.Value("Product"),
                PaymentMethod = request.Value("PaymentMethod"),
                DateAdded = request.Value("DateAdded"),
                Items = Items(request)
            });
            return Status("Successful");
        }

        private static string TopUpLastOrderDate(Request request)
        {
            string code = request.Key("Customer");
            TopUpLastOrder last = BackEnd.TopUpLastOrders.FirstOrDefault(t => t.Customer == code);

            if (request.Form.Count > 0)
            {
                if (last == null)
                {
                    last = new TopUpLastOrder { Customer = code };
                    BackEnd.TopUpLastOrders.Add(last);
                }
                last.LastOrderDate = request.Value("LastOrderDate");
                return Status("Successful");
            }

            if (last == null)
            {
                return Status("NO DATA");
            }
            return Table(new List<string[]> { new[] { "LastOrderDate", last.LastOrderDate, "Customer", last.Customer } });
        }

        private static string TopUpPackages(Request request)
        {
            return Rows(BackEnd.Packages.Select(p => new[] { "ProductName", p.ProductName }).ToList());
        }

        private static string TopUpStockCategories(Request request)
        {
            TopUpPackage package = BackEnd.Packages.FirstOrDefault(p => p.ProductName == request.Key("Product"));
            if (package == null)
            {
                return Status("NO DATA");
            }
            return Rows(package.Categories.Select(c => new[] { "StockCategory", c.StockCategory, "DefaultQuantity", c.DefaultQuantity.ToString(),
                                                                "QuantityAllowed", c.QuantityAllowed.ToString() }).ToList());
        }

        private static string PaymentMethods(Request request)
        {
            return Rows(BackEnd.PaymentMethods.Select(p => new[] { "PaymentMethod", p }).ToList());
        }

        private static string ContactRequest(Request request)
        {
            BackEnd.ContactRequests.Add(new ContactRequest
            {
                Customer = request.Has("Customer") ? request.Value("Customer") : request.Key("Customer"),
                Message = request.Value("Message"),
                DateCreated = DateTime.Now
            });
            return Status("Successful");
        }

        private static string ParcelReferences(Request request)
        {
            string code = request.Key("Customer");
            return Rows(BackEnd.ParcelReferences.Where(p => p.Customer == code).Select(p => new[] { "CustomerRequestID", p.CustomerRequestID }).ToList());
        }

        //... ***** MESSAGES ***** ...

        /// <summary>
        /// ADD opens a thread, AppendRow adds to one, else the customer's threads are listed, the
        /// newest first: one row a thread, its first message in the row's own columns and the others
        /// as further DateCreated, Message, From elements.
        /// </summary>
        private static string CustomerMessage(Request request)
        {
            if (request.Operation == "ADD")
            {
                MessageThread thread = new MessageThread
                {
                    Row = BackEnd.Threads.Select(t => t.Row).DefaultIfEmpty(100).Max() + 1,
                    Customer = request.Has("Customer") ? request.Value("Customer") : request.Key("Customer"),
                    RecipientType = request.Value("RecipientType"),
                    Messages = new List<ThreadMessage>()
                };
                thread.Messages.Add(NewMessage(request));
                BackEnd.Threads.Add(thread);
                return Status("Successful");
            }

            if (request.Keys.ContainsKey("AppendRow"))
            {
                MessageThread thread = BackEnd.Threads.FirstOrDefault(t => t.Row.ToString() == request.Key("AppendRow"));
                if (thread == null)
                {
                    return Status("NO DATA");
                }
                thread.Messages.Add(NewMessage(request));
                return Status("Successful");
            }

            string code = request.Key("Customer");
            List<string[]> rows = new List<string[]>();
            foreach (MessageThread thread in BackEnd.Threads.Where(t => t.Customer == code && t.Messages.Count > 0).OrderByDescending(t => t.Row))
            {
                List<string> row = new List<string> { "ROW", thread.Row.ToString(), "Customer", thread.Customer, "RecipientType", thread.RecipientType };
                foreach (ThreadMessage message in thread.Messages)
                {
                    row.AddRange(new[] { "DateCreated", message.DateCreated, "Message", message.Message, "From", message.From });
                }
                rows.Add(row.ToArray());
            }
            return Rows(rows);
        }

        private static ThreadMessage NewMessage(Request request)
        {
            return new ThreadMessage
            {
                DateCreated = request.Has("DateCreated") ? request.Value("DateCreated") : BackEnd.FormatDateTime(DateTime.Now),
                Message = request.Value("Message"),
                From = request.Value("From")
            };
        }

        private static string MessageStatus(Request request)
        {
            int row;
            int.TryParse(request.Key("ROW"), out row);
            MessageStatus status = BackEnd.MessageStatuses.FirstOrDefault(s => s.Row == row);

            if (request.Form.Count > 0)
            {
                if (status == null)
                {
                    status = new MessageStatus { Row = row };
                    BackEnd.MessageStatuses.Add(status);
                }
                status.DateCreated = request.Value("DateCreated");
                status.Sender = request.Value("Sender");
                status.Customer = request.Value("Customer");
                status.MessageSendCount = request.Value("MessageSendCount");
                return Status("Successful");
            }

            if (status == null)
            {
                return Status("NO DATA");
            }
            return Table(new List<string[]> { new[] { "MessageSendCount", status.MessageSendCount, "ROW", status.Row.ToString(), "DateCreated", status.DateCreated } });
        }

        private static string Announcements(Request request)
        {
            string code = request.Key("Customer");
            return Rows(BackEnd.Announcements.Where(a => a.Customer == "" || a.Customer == code).OrderByDescending(a => a.DateCreated)
                .Select(a => new[] { "Customer", code, "From", a.From, "DateCreated", a.DateCreated, "Message", a.Message }).ToList());
        }

        private static string AnnouncementsCount(Request request)
        {
            string code = request.Key("Customer");
            AnnouncementsCount count = BackEnd.AnnouncementCounts.FirstOrDefault(a => a.Customer == code);

            if (request.Form.Count > 0)
            {
                if (count == null)
                {
                    count = new AnnouncementsCount { Customer = code };
                    BackEnd.AnnouncementCounts.Add(count);
                }
                count.DateCreated = request.Value("DateCreated");
                count.Count = request.Value("AnnouncementsCount");
                return Status("Successful");
            }

            if (count == null)
            {
                return Status("NO DATA");
            }
            return Table(new List<string[]> { new[] { "AnnouncementsCount", count.Count, "DateCreated", count.DateCreated } });
        }
    }
}
