// Replacement of the back-end web service: the store it answers from, loaded from the embedded
// BackEndSeed.xml and kept for the life of the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace NorraNix.ExternalData
{
    public class Customer
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Telephone { get; set; }
        public string AddTelephone { get; set; }
        public string Email { get; set; }
        public string IDNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string PostalCode { get; set; }
        public string Language { get; set; }
        public string PaymentMethod { get; set; }
        public string StarRating { get; set; }
        public string DeliveryMethod { get; set; }
        public bool AllowOrder { get; set; }
        public bool AllowTopUpOrder { get; set; }
        // Empty for a master or stand-alone account.
        public string MasterAccount { get; set; }
        public bool IsSubAccount { get { return MasterAccount != ""; } }
    }

    public class Login
    {
        public string Cell { get; set; }
        public string Customer { get; set; }
        public string Password { get; set; }
        public bool IsFirstTimeLogin { get; set; }
        // Set once the login has been used to sign in.
        public bool Used { get; set; }
    }

    public class Sms
    {
        public string Cell { get; set; }
        public string Text { get; set; }
    }

    public class ErrorLog
    {
        public string Message { get; set; }
        public string Customer { get; set; }
        public string Screen { get; set; }
        public string DateCreated { get; set; }
    }

    public class Allowance
    {
        public string Customer { get; set; }
        public string Network { get; set; }
        public string StockCat { get; set; }
        public string Star { get; set; }
        public int Qty { get; set; }
    }

    public class RequestItem
    {
        public string StockCat { get; set; }
        public int Qty { get; set; }
    }

    public class StockRequest
    {
        public int RequestNo { get; set; }
        public string Customer { get; set; }
        public string OrderedByCustomer { get; set; }
        public string Status { get; set; }
        public string SubStatus { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime ChangeDate { get; set; }
        public bool Closed { get; set; }
        public List<RequestItem> Items { get; set; }
    }

    public class TopUpOrder
    {
        public string Customer { get; set; }
        public string Product { get; set; }
        public string PaymentMethod { get; set; }
        public string DateAdded { get; set; }
        public List<RequestItem> Items { get; set; }
    }

    public class TopUpLastOrder
    {
        public string Customer { get; set; }
        public string LastOrderDate { get; set; }
    }

    public class CustomerRating
    {
        public string Customer { get; set; }
        public string DateSent { get; set; }
        public string Rating { get; set; }
        public string Device { get; set; }
        public string Comment { get; set; }
    }

    public class ThreadMessage
    {
        public string DateCreated { get; set; }
        public string Message { get; set; }
        public string From { get; set; }
    }

    public class MessageThread
    {
        public int Row { get; set; }
        public string Customer { get; set; }
        public string RecipientType { get; set; }
        public List<ThreadMessage> Messages { get; set; }
    }

    public class MessageStatus
    {
        public int Row { get; set; }
        public string DateCreated { get; set; }
        public string Sender { get; set; }
        public string Customer { get; set; }
        public string MessageSendCount { get; set; }
    }

    public class Announcement
    {
        // Empty for an announcement to every customer.
        public string Customer { get; set; }
        public string From { get; set; }
        public string DateCreated { get; set; }
        public string Message { get; set; }
    }

    public class AnnouncementsCount
    {
        public string Customer { get; set; }
        public string DateCreated { get; set; }
        public string Count { get; set; }
    }

    public class ContactRequest
    {
        public string Customer { get; set; }
        public string Message { get; set; }
        public DateTime DateCreated { get; set; }
    }

    public class TopUpCategory
    {
        public string StockCategory { get; set; }
        public int DefaultQuantity { get; set; }
        public int QuantityAllowed { get; set; }
    }

    public class TopUpPackage
    {
        public string ProductName { get; set; }
        public List<TopUpCategory> Categories { get; set; }
    }

    public class ParcelReference
    {
        public string Customer { get; set; }
        public string CustomerRequestID { get; set; }
    }

    public class PerformanceResult
    {
        public string Customer { get; set; }
        // 0 is the current month, 1 the month before, and so on.
        public int MonthsAgo { get; set; }
        public string Network { get; set; }
        public string Type { get; set; }
        public int Quantity { get; set; }
    }

    public class DailyStat
    {
        public string Customer { get; set; }
        public string Network { get; set; }
        // Day of the current month.
        public int Day { get; set; }
        public int Connections { get; set; }
        public int Ports { get; set; }
        public int RechargedConnections { get; set; }
    }

    public class DetailedStat
    {
        public string Customer { get; set; }
        public string StockCategory { get; set; }
        public string StarRating { get; set; }
        public int Shipped { get; set; }
        public int Connected { get; set; }
        public int CellC_Rica { get; set; }
        public int SmartRica { get; set; }
        public int Activated { get; set; }
        public int Ported { get; set; }
        public int Ported_Recharged { get; set; }
        public int DaysAgoUpdated { get; set; }
    }

    /// <summary>
    /// The back end's data. Every request runs under Sync, so the app's threads and a test see
    /// whole changes only.
    /// </summary>
    public static class BackEnd
    {
        public static readonly object Sync = new object();

        public static string LatestVersion { get; set; }
        public static string MinimumVersion { get; set; }

        // While set, every request fails as it does when the phone has no network.
        public static bool Unreachable { get; set; }

        public static List<Customer> Customers { get; private set; }
        public static List<Login> Logins { get; private set; }
        // Cell number -> the SessionKey its last Login issued.
        public static Dictionary<string, string> Sessions { get; private set; }
        public static List<Sms> Outbox { get; private set; }
        public static List<ErrorLog> ErrorLogs { get; private set; }
        public static List<Allowance> Allowances { get; private set; }
        public static List<StockRequest> Requests { get; private set; }
        public static List<TopUpOrder> TopUpOrders { get; private set; }
        public static List<TopUpLastOrder> TopUpLastOrders { get; private set; }
        public static List<CustomerRating> Ratings { get; private set; }
        public static List<MessageThread> Threads { get; private set; }
        public static List<MessageStatus> MessageStatuses { get; private set; }
        public static List<Announcement> Announcements { get; private set; }
        public static List<AnnouncementsCount> AnnouncementCounts { get; private set; }
        public static List<ContactRequest> ContactRequests { get; private set; }
        public static List<TopUpPackage> Packages { get; private set; }
        public static List<string> PaymentMethods { get; private set; }
        public static List<ParcelReference> ParcelReferences { get; private set; }
        public static List<PerformanceResult> Results { get; private set; }
        public static List<DailyStat> DailyStats { get; private set; }
        public static List<DetailedStat> DetailedStats { get; private set; }

        static BackEnd()
        {
            Reset();
        }

        /// <summary>
        /// Reloads the seed: a fresh back end.
        /// </summary>
        public static void Reset()
        {
            lock (Sync)
            {
                XmlDocument doc = new XmlDocument();
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BackEndSeed.xml"))
                {
                    doc.Load(stream);
                }
                XmlElement root = doc.DocumentElement;
                DateTime now = DateTime.Now;

                Unreachable = false;
                LatestVersion = root.GetAttribute("LatestVersion");
                MinimumVersion = root.GetAttribute("MinimumVersion");

                Customers = new List<Customer>();
                Logins = new List<Login>();
                Sessions = new Dictionary<string, string>();
                Outbox = new List<Sms>();
                ErrorLogs = new List<ErrorLog>();
                Allowances = new List<Allowance>();
                Requests = new List<StockRequest>();
                TopUpOrders = new List<TopUpOrder>();
                TopUpLastOrders = new List<TopUpLastOrder>();
                Ratings = new List<CustomerRating>();
                Threads = new List<MessageThread>();
                MessageStatuses = new List<MessageStatus>();
                Announcements = new List<Announcement>();
                AnnouncementCounts = new List<AnnouncementsCount>();
                ContactRequests = new List<ContactRequest>();
                Packages = new List<TopUpPackage>();
                PaymentMethods = new List<string>();
                ParcelReferences = new List<ParcelReference>();
                Results = new List<PerformanceResult>();
                DailyStats = new List<DailyStat>();
                DetailedStats = new List<DetailedStat>();

                foreach (XmlElement e in root.SelectNodes("Customer"))
                {
                    Customers.Add(new Customer
                    {
                        Code = e.GetAttribute("Code"),
                        Name = e.GetAttribute("Name"),
                        Telephone = e.GetAttribute("Telephone"),
                        AddTelephone = e.GetAttribute("AddTelephone"),
                        Email = e.GetAttribute("Email"),
                        IDNumber = e.GetAttribute("IDNumber"),
                        Address1 = e.GetAttribute("Address1"),
                        Address2 = e.GetAttribute("Address2"),
                        Area = e.GetAttribute("Area"),
                        City = e.GetAttribute("City"),
                        Province = e.GetAttribute("Province"),
                        PostalCode = e.GetAttribute("PostalCode"),
                        Language = e.GetAttribute("Language"),
                        PaymentMethod = e.GetAttribute("PaymentMethod"),
                        StarRating = e.GetAttribute("StarRating"),
                        DeliveryMethod = e.GetAttribute("DeliveryMethod"),
                        AllowOrder = e.GetAttribute("AllowOrder") == "True",
                        AllowTopUpOrder = e.GetAttribute("AllowTopUpOrder") == "True",
                        MasterAccount = e.GetAttribute("MasterAccount")
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Login"))
                {
                    Logins.Add(new Login
                    {
                        Cell = e.GetAttribute("Cell"),
                        Customer = e.GetAttribute("Customer"),
                        Password = e.GetAttribute("Password"),
                        IsFirstTimeLogin = e.GetAttribute("IsFirstTimeLogin") == "1",
                        Used = e.GetAttribute("Used") == "True"
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Allowance"))
                {
                    Allowances.Add(new Allowance
                    {
                        Customer = e.GetAttribute("Customer"),
                        Network = e.GetAttribute("Network"),
                        StockCat = e.GetAttribute("StockCat"),
                        Star = e.GetAttribute("Star"),
                        Qty = int.Parse(e.GetAttribute("Qty"))
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Request"))
                {
                    DateTime added = now.AddDays(-int.Parse(e.GetAttribute("DaysAgo")));
                    StockRequest request = new StockRequest
                    {
                        RequestNo = int.Parse(e.GetAttribute("RequestNo")),
                        Customer = e.GetAttribute("Customer"),
                        OrderedByCustomer = e.GetAttribute("Customer"),
                        Status = e.GetAttribute("Status"),
                        SubStatus = e.GetAttribute("SubStatus"),
                        DateAdded = added,
                        ChangeDate = now.AddDays(-int.Parse(e.GetAttribute("ChangedDaysAgo"))),
                        Closed = e.GetAttribute("Closed") == "True",
                        Items = new List<RequestItem>()
                    };
                    foreach (XmlElement i in e.SelectNodes("Item"))
                    {
                        request.Items.Add(new RequestItem { StockCat = i.GetAttribute("StockCat"), Qty = int.Parse(i.GetAttribute("Qty")) });
                    }
                    Requests.Add(request);
                }

                foreach (XmlElement e in root.SelectNodes("TopUpLastOrder"))
                {
                    TopUpLastOrders.Add(new TopUpLastOrder
                    {
                        Customer = e.GetAttribute("Customer"),
                        LastOrderDate = now.AddDays(-int.Parse(e.GetAttribute("DaysAgo"))).ToString()
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Thread"))
                {
                    MessageThread thread = new MessageThread
                    {
                        Row = int.Parse(e.GetAttribute("Row")),
                        Customer = e.GetAttribute("Customer"),
                        RecipientType = e.GetAttribute("RecipientType"),
                        Messages = new List<ThreadMessage>()
                    };
                    foreach (XmlElement m in e.SelectNodes("Message"))
                    {
                        thread.Messages.Add(new ThreadMessage
                        {
                            DateCreated = FormatDateTime(now.AddHours(-int.Parse(m.GetAttribute("HoursAgo")))),
                            Message = m.GetAttribute("Text"),
                            From = m.GetAttribute("From")
                        });
                    }
                    Threads.Add(thread);
                }

                foreach (XmlElement e in root.SelectNodes("MessageStatus"))
                {
                    MessageStatuses.Add(new MessageStatus
                    {
                        Row = int.Parse(e.GetAttribute("Row")),
                        DateCreated = FormatDateTime(now.AddHours(-int.Parse(e.GetAttribute("HoursAgo")))),
                        Sender = e.GetAttribute("Customer"),
                        Customer = e.GetAttribute("Customer"),
                        MessageSendCount = e.GetAttribute("MessageSendCount")
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Announcement"))
                {
                    Announcements.Add(new Announcement
                    {
                        Customer = e.GetAttribute("Customer"),
                        From = e.GetAttribute("From"),
                        DateCreated = FormatDateTime(now.AddDays(-int.Parse(e.GetAttribute("DaysAgo")))),
                        Message = e.GetAttribute("Message")
                    });
                }

                foreach (XmlElement e in root.SelectNodes("Package"))
                {
                    TopUpPackage package = new TopUpPackage { ProductName = e.GetAttribute("ProductName"), Categories = new List<TopUpCategory>() };
                    foreach (XmlElement c in e.SelectNodes("Category"))
                    {
                        package.Categories.Add(new TopUpCategory
                        {
                            StockCategory = c.GetAttribute("StockCategory"),
                            DefaultQuantity = int.Parse(c.GetAttribute("DefaultQuantity")),
                            QuantityAllowed = int.Parse(c.GetAttribute("QuantityAllowed"))
                        });
                    }
                    Packages.Add(package);
                }

                foreach (XmlElement e in root.SelectNodes("PaymentMethod"))
                {
                    PaymentMethods.Add(e.GetAttribute("Name"));
                }

                foreach (XmlElement e in root.SelectNodes("ParcelReference"))
                {
                    ParcelReferences.Add(new ParcelReference { Customer = e.GetAttribute("Customer"), CustomerRequestID = e.GetAttribute("CustomerRequestID") });
                }

                // One Result element holds a customer's month for one network, one attribute a type.
                foreach (XmlElement e in root.SelectNodes("Result"))
                {
                    foreach (string type in talratra.ResultTypes)
                    {
                        string attribute = type.Replace(" & ", "");
                        if (e.HasAttribute(attribute))
                        {
                            Results.Add(new PerformanceResult
                            {
                                Customer = e.GetAttribute("Customer"),
                                MonthsAgo = int.Parse(e.GetAttribute("MonthsAgo")),
                                Network = e.GetAttribute("Network"),
                                Type = type,
                                Quantity = int.Parse(e.GetAttribute(attribute))
                            });
                        }
                    }
                }

                foreach (XmlElement e in root.SelectNodes("DailyStat"))
                {
                    DailyStats.Add(new DailyStat
                    {
                        Customer = e.GetAttribute("Customer"),
                        Network = e.GetAttribute("Network"),
                        Day = int.Parse(e.GetAttribute("Day")),
                        Connections = int.Parse(e.GetAttribute("Connections")),
                        Ports = int.Parse(e.GetAttribute("Ports")),
                        RechargedConnections = int.Parse(e.GetAttribute("RechargedConnections"))
                    });
                }

                foreach (XmlElement e in root.SelectNodes("DetailedStat"))
                {
                    DetailedStats.Add(new DetailedStat
                    {
                        Customer = e.GetAttribute("Customer"),
                        StockCategory = e.GetAttribute("StockCategory"),
                        StarRating = e.GetAttribute("StarRating"),
                        Shipped = int.Parse(e.GetAttribute("Shipped")),
                        Connected = int.Parse(e.GetAttribute("Connected")),
                        CellC_Rica = int.Parse(e.GetAttribute("CellC_Rica")),
                        SmartRica = int.Parse(e.GetAttribute("SmartRica")),
                        Activated = int.Parse(e.GetAttribute("Activated")),
                        Ported = int.Parse(e.GetAttribute("Ported")),
                        Ported_Recharged = int.Parse(e.GetAttribute("Ported_Recharged")),
                        DaysAgoUpdated = int.Parse(e.GetAttribute("DaysAgoUpdated"))
                    });
                }
            }
        }

        public static string FormatDateTime(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
