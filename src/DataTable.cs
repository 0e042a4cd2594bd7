/*
 * Stores a table of strings as a map from column name to a list of values, where entry n of each
 * list forms row n. LoadTable builds such a table from an XML string. Each TABLE element becomes
 * one row, its child elements become columns, and an extra XMLRow column keeps the element's raw
 * inner XML. Lookups by row position assume all lists have equal length, which LoadTable keeps by
 * padding with empty strings. Methods that take a column position count through the dictionary's
 * keys, so positions follow its enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NorraNix
{
    public class DataTable
    {
        /// <summary>
        /// Maps each column name to its values. Lists passed to addRowItems are stored as they are,
        /// and getColumnValues hands out the stored list, so outside changes to those lists change
        /// the table.
        /// </summary>
        private Dictionary<string, List<string>> Table = new Dictionary<string, List<string>>();

        /// <summary>
        /// Appends one value to a column, creating the column with an empty list when the name is
        /// new. No padding is done, so a new column starts at row 0 even when other columns are
        /// longer.
        /// </summary>
        public void addRowItem(string Column, string Value)
        {
            if (!Table.ContainsKey(Column))
                Table.Add(Column, new List<string>());

            Table[Column].Add(Value);
        }

        /// <summary>
        /// Replaces a whole column with the given list. The list is stored itself rather than
        /// copied, so later changes to it by the caller show in the table.
        /// </summary>
        public void addRowItems(string Column, List<string> ColumnValues)
        {
            if (Table.ContainsKey(Column))
                Table.Remove(Column);

            Table.Add(Column, ColumnValues);
        }

        /// <summary>
        /// A position past the last column resolves to "", so this creates or replaces a column
        /// with that empty name.
        /// </summary>
        public void addRowItems(int ColumnPosition, List<string> ColumnValues)
        {
            var s_Column = getColumn(ColumnPosition);

            addRowItems(s_Column, ColumnValues);
        }

        /// <summary>
        /// Walks the keys in the dictionary's enumeration order, which the Dictionary type does not
        /// promise, and returns the name at the zero-based position. With keys Name, City, position
        /// 1 gives City; a negative or too large position gives "".
        /// </summary>
        public string getColumn(int ColumnPosition)
        {
            var intCounter = 0;
            foreach (var Col in Table.Keys)
            {
                if (intCounter == ColumnPosition)
                {
                    return Col;
                }
                intCounter++;
            }
            return "";
        }

        /// <summary>
        /// Returns a copy of the column names, in the same order that getColumn counts them.
        /// </summary>
        public List<string> getColumns()
        {
            var lstReturn = new List<string>();
            foreach (var Col in Table.Keys)
            {
                lstReturn.Add(Col);
            }
            return lstReturn;
        }

        /// <summary>
        /// Pairs values with columns in key order, so RowValues[0] goes to the first column. Extra
        /// values are ignored. Too few values throw ArgumentOutOfRangeException partway through,
        /// after the earlier columns have already grown.
        /// </summary>
        public void addRow(List<string> RowValues)
        {
            int iCount = 0;
            foreach (var Col in Table.Keys)
            {
                Table[Col].Add(RowValues[iCount].ToString());
                iCount++;
            }
        }

        /// <summary>
        /// Collects the value at RowPosition from every column in key order. Each column must have
        /// that row, or the list indexer throws.
        /// </summary>
        public List<string> getRow(Int32 RowPosition)
        {
            var lstReturn = new List<string>();

            foreach (var Col in Table.Keys)
            {
                lstReturn.Add(Table[Col][RowPosition]);
            }

            return lstReturn;
        }

        /// <summary>
        /// An out-of-range position gives "" from getColumn, and the lookup then throws
        /// KeyNotFoundException unless a column with that empty name exists.
        /// </summary>
        public List<string> getColumnValues(Int32 ColumnPosition)
        {
            var s_Column = getColumn(ColumnPosition);
            return Table[s_Column];
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException, and the list returned is the stored one.
        /// </summary>
        public List<string> getColumnValues(string ColumnName)
        {
            return Table[ColumnName];
        }

        /// <summary>
        /// A missing column or row returns "" through the catch instead of throwing. Each "_x0020_"
        /// in the value comes back as a space, so "A_x0020_B" reads "A B".
        /// </summary>
        public string getRowValue(Int32 RowPosition, string ColumnName)
        {
            try
            {
                return Table[ColumnName][RowPosition].Replace("_x0020_", " ");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike the overload that takes a name, this one neither catches errors nor replaces
        /// "_x0020_". It returns null for an empty column and throws for a row past the end.
        /// </summary>
        public string getRowValue(Int32 RowPosition, Int32 ColumnPosition)
        {
            string s_Column = getColumn(ColumnPosition);

            if (Table == null) return null;
            if (Table[s_Column] == null) return null;
            if (Table[s_Column].Count == 0) return null;

            return Table[s_Column][RowPosition];
        }

        /// <summary>
        /// Takes the row count from the first column in key order. This matches every column only
        /// while all lists have equal length, as LoadTable keeps them.
        /// </summary>
        public Int32 getRowCount()
        {
            if (Table.Count > 0)
            {
                var s_Column = getColumns()[0];
                return Table[s_Column].Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds and returns a new table from the XML and leaves the table it is called on
        /// unchanged.
        /// </summary>
        public DataTable LoadTable(string xml)
        {
            var tblReturn = new DataTable();
            XmlDocument tmpxmldoc = new XmlDocument();
            // With no resolver, the parser does not fetch external resources the document refers
            // to, such as a DTD.
            tmpxmldoc.XmlResolver = null;
            tmpxmldoc.LoadXml(xml);

            var iRow = 0;
            // Every TABLE element anywhere in the document becomes one row, in document order, and
            // iRow counts the rows finished so far. Example: records <A>a</A><B>b</B> and
            // <B>c</B><C>d</C> make the columns A, B, XMLRow, C, with A = [a, ""], B = [b, c] and
            // C = ["", d].
            foreach (XmlNode tableXML in tmpxmldoc.DocumentElement.SelectNodes("//TABLE"))
            {
                var strIgnore = ",";

                foreach (XmlNode Row in tableXML.ChildNodes)
                {
                    // Stops reading a TABLE element once a child name reappears. The names read
                    // are joined between commas, so only the whole name matches: "Area" after
                    // "AreaCode" is still read.
                    if (strIgnore.Contains("," + Row.Name + ",")) { break; }
                    // A column first met in a later record gets empty values for the records
                    // before it, so its values stay on their own rows.
                    if (!tblReturn.getColumns().Contains(Row.Name))
                        tblReturn.addRowItems(Row.Name, Enumerable.Repeat("", iRow).ToList());
                    // Reads the text of the first child element with this name. That element is
                    // Row itself, because a repeated name has already stopped the loop.
                    tblReturn.addRowItem(Row.Name, tableXML.SelectSingleNode(Row.Name).InnerText);
                    strIgnore += Row.Name + ",";
                }

                // Keeps the record's full inner XML, including any children after a repeated name
                // stopped the loop. MessageAdapter reads this column to count a thread's messages.
                tblReturn.addRowItem("XMLRow",tableXML.InnerXml);
                // iRow is raised before the padding, so the loop below fills every column up to
                // this record's row count.
                iRow++;

                // A column that this record left out gets an empty value, so later records stay
                // on their rows.
                foreach (var Col in tblReturn.getColumns())
                {
                    while (tblReturn.getColumnValues(Col).Count < iRow) tblReturn.addRowItem(Col, "");
                }
            }

            return tblReturn;
        }
        

    }
}
