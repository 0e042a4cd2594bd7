// Replacement of the courier tracking web service: issues logon tokens and answers the tracking
// events of a shipper reference from the embedded TrackingSeed.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace RAM_WS
{
    public class TrackingWS
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<string> Tokens = new HashSet<string>();
        private static XmlDocument Seed;
        private static DateTime SeedLoaded;

        public string Logon(string account, string password)
        {
            lock (Sync)
            {
                string token = Guid.NewGuid().ToString("N");
                Tokens.Add(token);
                return token;
            }
        }

        /// <summary>
        /// Returns a ConsignmentTrackingResult node whose TrackEvents child holds the reference's
        /// TrackEvent elements, oldest first; TrackEvents is empty for an unknown reference or a
        /// token that Logon did not issue.
        /// </summary>
        public XmlNode ConsignmentTrackingByShipperReference(string account, string token, string reference)
        {
            lock (Sync)
            {
                if (Seed == null)
                {
                    Seed = new XmlDocument();
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("TrackingSeed.xml"))
                    {
                        Seed.Load(stream);
                    }
                    SeedLoaded = DateTime.Now;
                }

                XmlDocument doc = new XmlDocument();
                XmlElement result = doc.CreateElement("ConsignmentTrackingResult");
                doc.AppendChild(result);
                XmlElement shipperReference = doc.CreateElement("ShipperReference");
                shipperReference.InnerText = reference ?? "";
                result.AppendChild(shipperReference);
                XmlElement events = doc.CreateElement("TrackEvents");
                result.AppendChild(events);

                if (token == null || !Tokens.Contains(token))
                {
                    return result;
                }

                List<XmlElement> seedEvents = Seed.DocumentElement.SelectNodes("Consignment").Cast<XmlElement>()
                    .Where(c => c.GetAttribute("Reference") == reference)
                    .SelectMany(c => c.SelectNodes("TrackEvent").Cast<XmlElement>())
                    .OrderByDescending(e => int.Parse(e.GetAttribute("HoursAgo"))).ToList();

                foreach (XmlElement seedEvent in seedEvents)
                {
                    XmlElement trackEvent = doc.CreateElement("TrackEvent");
                    Add(trackEvent, "ConsignmentStatus", seedEvent.GetAttribute("ConsignmentStatus"));
                    Add(trackEvent, "DateTime", SeedLoaded.AddHours(-int.Parse(seedEvent.GetAttribute("HoursAgo"))).ToString("yyyy-MM-dd HH:mm"));
                    Add(trackEvent, "Description", seedEvent.GetAttribute("Description"));
                    events.AppendChild(trackEvent);
                }

                return result;
            }
        }

        private static void Add(XmlElement parent, string name, string value)
        {
            XmlElement child = parent.OwnerDocument.CreateElement(name);
            child.InnerText = value;
            parent.AppendChild(child);
        }
    }
}
