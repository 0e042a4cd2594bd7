/*
 * Checks the contracts the app's back-end traffic rests on: DataTable.LoadTable turning an XML
 * answer of TABLE records into aligned columns, DTO building the XML request envelope from the
 * static Common values, and each query the app sends reading back from the test back end with the
 * columns the screens use. The third test depends on order: it first shows that a call without a
 * session key is refused, then logs in and stores the returned SessionKey in Common so every later
 * request carries it. The helpers Dto, Ask and Read build a request, send it through talratra and
 * check that a data answer is complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using NorraNix.ExternalData;
using Xunit;

namespace NorraNix.Tests
{
    /// <summary>
    /// The rules every job rests on: how an answer is read (DataTable), how a request is built (DTO),
    /// and that each back-end answer reads back with the columns the app reads.
    /// </summary>
    public class RulesTests : AppTest
    {
        [Fact]
        public void DataTable_LoadTableReadsRows_WholeNamesOnly_KeepsRowsAligned_KeepsXMLRow_MissingGivesEmpty()
        {
            // Each record is shaped to hit one edge: the first has every column plus an escaped
            // name, the second leaves out Rica and Extra, and the third brings in Late, which no
            // earlier record had, ahead of Owner.
            DataTable dt = new DataTable().LoadTable(
                "<XML><TABLE><Name>New_x0020_Town</Name><Owner>A &amp; B</Owner><SmartRica>5</SmartRica><Rica>9</Rica><Extra>x</Extra></TABLE>"
                + "<TABLE><Name>Second</Name><Owner>C</Owner><SmartRica>6</SmartRica></TABLE>"
                + "<TABLE><Name>Third</Name><Late>L</Late><Owner>D</Owner></TABLE></XML>");

            // Columns are listed in the order they are first met, and XMLRow is added once the
            // first record ends, so Late, first met in the third record, comes after it.
            Assert.Equal(new[] { "Name", "Owner", "SmartRica", "Rica", "Extra", "XMLRow", "Late" }, dt.getColumns());
            Assert.Equal(3, dt.getRowCount());
            // The _x0020_ escape in the element text comes back as a space, just as the &amp;
            // entity below comes back as a plain ampersand.
            Assert.Equal("New Town", dt.getRowValue(0, "Name"));
            Assert.Equal("A & B", dt.getRowValue(0, "Owner"));
            // A row value can be read by column index as well as by name, and index 0 is Name, the
            // first column met.
            Assert.Equal("Second", dt.getRowValue(1, 0));
            Assert.Equal("6", dt.getRowValue(1, "SmartRica"));
            // "Rica" is only a part of "SmartRica", so it is read.
            Assert.Equal("9", dt.getRowValue(0, "Rica"));
            Assert.Equal("x", dt.getRowValue(0, "Extra"));
            // A record that leaves a column out, or a column first met in a later record, keeps
            // every value on its own row.
            foreach (string column in dt.getColumns()) Assert.Equal(3, dt.getColumnValues(column).Count);
            // Cells a record never had read as empty strings, not as a neighbouring record's
            // value.
            Assert.Equal("", dt.getRowValue(1, "Rica"));
            Assert.Equal("", dt.getRowValue(2, "Extra"));
            Assert.Equal("", dt.getRowValue(0, "Late"));
            Assert.Equal("L", dt.getRowValue(2, "Late"));
            Assert.Equal("D", dt.getRowValue(2, "Owner"));
            // XMLRow holds the record's inner XML as sent, child elements and all, without the
            // enclosing TABLE tags.
            Assert.Equal("<Name>Second</Name><Owner>C</Owner><SmartRica>6</SmartRica>", dt.getRowValue(1, "XMLRow"));
            // Reading an unknown column, or a row past the last one, gives an empty string rather
            // than throwing.
            Assert.Equal("", dt.getRowValue(0, "Missing"));
            Assert.Equal("", dt.getRowValue(3, "Name"));

            // A repeated name stops the row too: the first one's value is kept.
            DataTable thread = new DataTable().LoadTable(
                "<XML><TABLE><ROW>7</ROW><DateCreated>d1</DateCreated><Message>m1</Message><DateCreated>d2</DateCreated><Message>m2</Message></TABLE></XML>");
            // The column list holds each name once, with XMLRow still added at the end of the
            // first record.
            Assert.Equal(new[] { "ROW", "DateCreated", "Message", "XMLRow" }, thread.getColumns());
            Assert.Equal("d1", thread.getRowValue(0, "DateCreated"));
            Assert.Equal("m1", thread.getRowValue(0, "Message"));

            // A status answer is itself a one-record table, so the status word is read as cell
            // 0,0, and Read below relies on this to tell a status from data.
            Assert.Equal("NO DATA", new DataTable().LoadTable("<XML><TABLE><Result>NO DATA</Result></TABLE></XML>").getRowValue(0, 0));
        }

        [Fact]
        public void DTO_BuildsTheEnvelope_JoinsQueryValuesWithCommas_RepeatsFormKeys_EscapesAmpersandFirst()
        {
            // DTO.getDTO reads these statics, so they must be set before it is called, and other
            // tests share and overwrite them.
            Common.VersionNumber = "1.0";
            Common.SessionKey = "key1";
            Common.Username = MasterCell;

            // The form values include &, < and a quote, and StockCat and Qty each appear twice, so
            // escaping and repeated keys are both covered.
            DTO dto = new DTO { Query = "Customer Stock Order", Operation = "ADD" };
            dto.AddQueryValue("Customer", "TT1001");
            dto.AddQueryValue("Period", "2024-01");
            dto.AddFormValue("StockCat", "A & B");
            dto.AddFormValue("Qty", "30");
            dto.AddFormValue("StockCat", "<C>");
            dto.AddFormValue("Qty", "\"5\"");
            string xml = dto.getDTO();

            // Loading the raw string into XmlDocument fails on any unescaped & or <, so a
            // successful load already shows that the values were escaped.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            Assert.Equal("XML", root.Name);
            // The envelope's children must come in exactly this order, and an extra or missing
            // element fails this check.
            Assert.Equal(new[] { "Version", "VersionNumber", "SessionKey", "Query", "QueryKey", "QueryValue", "Username", "Operation", "FormParameters" },
                root.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
            Assert.Equal(Common.Version, root["Version"].InnerText);
            Assert.Equal("1.0", root["VersionNumber"].InnerText);
            Assert.Equal("key1", root["SessionKey"].InnerText);
            Assert.Equal("Customer Stock Order", root["Query"].InnerText);
            // Query keys and values are joined by commas in the order they were added, which keeps
            // each key at the same position as its value.
            Assert.Equal("Customer,Period", root["QueryKey"].InnerText);
            Assert.Equal("TT1001,2024-01", root["QueryValue"].InnerText);
            Assert.Equal(MasterCell, root["Username"].InnerText);
            Assert.Equal("ADD", root["Operation"].InnerText);
            XmlNodeList parameters = root.SelectNodes("FormParameters/Parameter");
            // Repeated form keys are not merged: each AddFormValue call becomes its own Parameter
            // with a Key and a Value, in call order, and the values parse back unescaped.
            Assert.Equal(new[] { "StockCat", "Qty", "StockCat", "Qty" }, parameters.Cast<XmlNode>().Select(p => p["Key"].InnerText));
            Assert.Equal(new[] { "A & B", "30", "<C>", "\"5\"" }, parameters.Cast<XmlNode>().Select(p => p["Value"].InnerText));

            // One key with a comma-joined pair (as Performance Results does) is the same as two keys.
            DTO joined = new DTO { Query = "Customer Stock Order", Operation = "ADD" };
            // Passing the comma-joined key and value in one call yields the same QueryKey and
            // QueryValue text as two separate calls.
            joined.AddQueryValue("Customer,Period", "TT1001,2024-01");
            Assert.Contains("<QueryKey>Customer,Period</QueryKey><QueryValue>TT1001,2024-01</QueryValue>", joined.getDTO());
            // A DTO with no Query or Operation set still writes its single query key and value
            // unchanged.
            DTO single = new DTO();
            single.AddQueryValue("Customer", "TT1001");
            Assert.Contains("<QueryKey>Customer</QueryKey><QueryValue>TT1001</QueryValue>", single.getDTO());

            // The ampersand is escaped before the other characters, so the entities added for <, >
            // and the quote are not escaped again, while an entity already in the input is:
            // a&<b>"&amp; becomes a&amp;&lt;b&gt;&quot;&amp;amp;.
            Assert.Equal("a&amp;&lt;b&gt;&quot;&amp;amp;", dto.getXMLString("a&<b>\"&amp;"));
        }

        [Fact]
        public void BackEndAnswers_ReadBackThroughDataTableWithTheColumnsTheAppReads()
        {
            // Sets the shared Common values this test's requests carry, and the empty SessionKey
            // means the first request must be refused.
            Common.Username = MasterCell;
            Common.VersionNumber = "1.0";
            Common.SessionKey = "";

            // Without a session key, a data query answers with the status Session Expired instead
            // of rows.
            Assert.Equal("Session Expired", Ask(Dto("Customer", "Customer", "TT1001")).getRowValue(0, 0));

            DTO loginDto = Dto("Login");
            loginDto.AddFormValue("Password", MasterPassword);
            // Login sends the password as a form value, and Read checks that each listed column is
            // filled and that no status word came back.
            DataTable login = Read(loginDto, "Description", "SessionKey", "IsFirstTimeLogin", "Status", "ApplicationStatus", "Version");
            Assert.Equal("TT1001", login.getRowValue(0, 0));
            Assert.Equal("0", login.getRowValue(0, "IsFirstTimeLogin"));
            Assert.Equal("Active", login.getRowValue(0, "Status"));
            Assert.True(login.getRowValue(0, 0).Length <= 20, "a first cell over 20 characters reads as Expired");
            // Every later request depends on this key, so any query moved before this assignment
            // would answer Session Expired.
            Common.SessionKey = login.getRowValue(0, "SessionKey");

            DataTable customer = Read(Dto("Customer", "Customer", "TT1001"), "Customer", "Name", "Telephone", "AddTelephone", "Email", "IDNumber",
                "Address1", "Address2", "Area", "City", "Province", "PostalCode", "Language", "StarRating", "DeliveryMethod",
                "AllowOrder", "AllowTopUpOrder", "IsSubAccount");
            Assert.Equal(MasterCell, customer.getRowValue(0, "Telephone"));
            Assert.Equal("27119876543", customer.getRowValue(0, "AddTelephone"));
            Assert.Equal("***3", customer.getRowValue(0, "StarRating"));
            // IsSubAccount and AllowTopUpOrder go through Convert.ToBoolean, which throws
            // FormatException for text other than a true or false word, so the back end must send
            // them in that form.
            Assert.False(Convert.ToBoolean(customer.getRowValue(0, "IsSubAccount")));
            Assert.True(Convert.ToBoolean(customer.getRowValue(0, "AllowTopUpOrder")));

            DataTable subAccounts = Read(Dto("Customer SubAccounts", "MasterAccount", "TT1001"), "Customer", "Name", "AllowOrderFunction");
            // Sub-accounts come back in this order, with the master account included as the first
            // row.
            Assert.Equal(new[] { "TT1001", "TT1002", "TT1003" }, subAccounts.getColumnValues("Customer"));
            Assert.Equal("False", subAccounts.getRowValue(2, "AllowOrderFunction"));

            // Performance Results takes a Customer,Period pair in which Period is yyyy-MM for one
            // month or the literal Year to date, and a month with no figures, such as 1990-01,
            // answers NO DATA.
            string month = DateTime.Now.ToString("yyyy-MM");
            Read(Dto("Performance Results", "Customer,Period", "TT1001," + month), "Network", "Type", "Quantity", "DateUpdated");
            Read(Dto("Performance Results", "Customer,Period", "TT1001,Year to date"), "Network", "Type", "Quantity", "DateUpdated");
            Assert.Equal("NO DATA", Ask(Dto("Performance Results", "Customer,Period", "TT1001,1990-01")).getRowValue(0, 0));
            Read(Dto("Allowed Quantity", "Customer", "TT1001"), "Network", "StockCat", "Star", "Qty");
            DataTable status = Read(Dto("Request Status V2", "Customer", "TT1001"), "Customer", "RequestNo", "UserGroup", "ChangeDate", "SubStatus", "AllowOrder");
            Assert.Equal("5001", status.getRowValue(0, "RequestNo"));
            Assert.Equal("1", status.getRowValue(0, "AllowOrder"));
            Read(Dto("Top Up Packages", "General", "General"), "ProductName");
            Read(Dto("Top Up Stock Categories", "Product", "Airtime Starter Pack"), "StockCategory", "DefaultQuantity", "QuantityAllowed");
            Assert.Equal("Select Payment Method", Read(Dto("Default Payment Method", "General", "General"), "PaymentMethod").getRowValue(0, 0));
            // XMLRow is listed so that Read also checks each thread's raw record is non-empty.
            DataTable threads = Read(Dto("Customer Message", "Customer", "TT1001"), "ROW", "Customer", "RecipientType", "DateCreated", "Message", "From", "XMLRow");
            // Threads arrive with ROW numbers descending, newest first.
            Assert.Equal(new[] { "131", "130", "129" }, threads.getColumnValues("ROW"));
            Assert.Contains("The reference is TT5001", threads.getRowValue(2, "XMLRow"));
            Assert.Equal("1", Read(Dto("Message Status", "ROW", "130"), "MessageSendCount").getRowValue(0, "MessageSendCount"));
            Read(Dto("Announcement", "Customer", "TT1001"), "Customer", "From", "DateCreated", "Message");
            Assert.Equal("TT5001", Read(Dto("RAM Parcel References", "Customer", "TT1001"), "CustomerRequestID").getRowValue(0, 0));
            Read(Dto("Daily Stats", "Customer,Network", "TT1001,CellC"), "StatsDate", "Connections", "Ports", "RechargedConnections");
            Read(Dto("Daily Stats", "Customer,Network", "TT1001,Vodacom"), "StatsDate", "Connections", "RechargedConnections");
            Read(Dto("Detailed Performance Stats", "Customer", "TT1001"), "StockCategory", "StarRating", "Shipped", "Connected", "CellC_Rica",
                "SmartRica", "Activated", "Ported", "Ported_Recharged", "ShippedDateUpdated", "RicaDateUpdated", "SmartRicaDateUpdated",
                "ConnectedDateUpdated", "PortedDateUpdated", "Ported_RechargedPortedDateUpdated", "ActivatedDateUpdated");

            // Values the app stores read back once written.
            Assert.Equal("NO DATA", Ask(Dto("Customer Ratings", "Customer", "TT1001")).getRowValue(0, 0));
            // Each stored value is first absent (NO DATA), then written with form pairs, which
            // answers Successful, then read back unchanged, so the order of the three calls
            // matters.
            Assert.Equal("Successful", Ask(Dto("Customer Ratings", "Customer", "TT1001", "Rating", "4", "Customer", "TT1001", "Comment", "Good & quick")).getRowValue(0, 0));
            Assert.Equal("4", Read(Dto("Customer Ratings", "Customer", "TT1001"), "Rating").getRowValue(0, "Rating"));
            Assert.Equal("NO DATA", Ask(Dto("TopUp LastOrderDate", "Customer", "TT1001")).getRowValue(0, 0));
            // The date string is compared exactly as written, so whatever DateTime.ToString
            // produces must round-trip through the back end as text.
            string now = DateTime.Now.ToString();
            Assert.Equal("Successful", Ask(Dto("TopUp LastOrderDate", "Customer", "TT1001", "LastOrderDate", now, "Customer", "TT1001")).getRowValue(0, 0));
            Assert.Equal(now, Read(Dto("TopUp LastOrderDate", "Customer", "TT1001"), "LastOrderDate").getRowValue(0, "LastOrderDate"));
            Assert.Equal("Successful", Ask(Dto("Announcements Count", "Customer", "TT1001", "DateCreated", now, "AnnouncementsCount", "2")).getRowValue(0, 0));
            Assert.Equal("2", Read(Dto("Announcements Count", "Customer", "TT1001"), "AnnouncementsCount").getRowValue(0, 0));
            // None of the answers above may have made the back end record an error.
            Assert.Empty(BackEnd.ErrorLogs);
        }

        /// <summary>
        /// First cells that mark a status answer rather than data, and Read fails if the first cell
        /// is one of them.
        /// </summary>
        private static readonly string[] StatusWords = { "Successful", "Success", "Login Failed", "Session Expired", "NO DATA" };

        /// <summary>A request built with the app's DTO: one query key (or a comma-joined pair), then form key/value pairs.</summary>
        private static DTO Dto(string query, string key = null, string value = null, params string[] form)
        {
            // Operation is never set here. The loop takes form items in pairs, so with an odd
            // count the last item is dropped, and a null key adds no query value.
            DTO dto = new DTO { Query = query };
            if (key != null) dto.AddQueryValue(key, value);
            for (int i = 0; i + 1 < form.Length; i += 2) dto.AddFormValue(form[i], form[i + 1]);
            return dto;
        }

        private static DataTable Ask(DTO dto)
        {
            // Sends the envelope through talratra.Query with the service name and password, then
            // parses the XML answer without any checks, so status answers come back as one-cell
            // tables.
            return new DataTable().LoadTable(new talratra().Query("norraNix", "YOUR_SERVICE_PASSWORD", dto.getDTO()));
        }

        /// <summary>
        /// A data answer: every column the app reads has a value in every row, all columns have
        /// the same length (no row was cut short), and the first cell is no status word.
        /// </summary>
        private static DataTable Read(DTO dto, params string[] columns)
        {
            DataTable dt = Ask(dto);
            // An empty answer gives an empty first cell, which passes the status check and then
            // fails the row-count check below.
            string first = dt.getRowValue(0, 0);
            Assert.False(StatusWords.Contains(first), dto.Query + " answered " + first);
            int rows = dt.getRowCount();
            Assert.True(rows > 0, dto.Query + " has no rows");
            foreach (string column in dt.getColumns())
            {
                // Every column must have one value per row, so a shorter column means LoadTable
                // lost alignment.
                Assert.True(rows == dt.getColumnValues(column).Count, dto.Query + ": column " + column + " is cut short");
            }
            foreach (string column in columns)
            {
                for (int i = 0; i < rows; i++)
                {
                    // Only the named columns must be non-empty, and other columns may hold empty
                    // cells.
                    Assert.True(dt.getRowValue(i, column) != "", dto.Query + ": row " + i + " has no " + column);
                }
            }
            return dt;
        }
    }
}
