using System;

namespace FecDisclosure
{
    /// <summary>
    /// Instances hold state: the buffer and the column counter carry over from call to call, so one
    /// instance builds one output, line after line.
    /// </summary>
    public class FecLine
    {
        /// <summary>
        /// Read only to build the voter table objects for the lookups in AppendFilerInfo_CA and
        /// AppendVoterFilerInfo.
        /// </summary>
        public TrlCore.TrlCore_Context context { get; set; }
        /// <summary>
        /// Every append writes here, and the string overloads read its last character to decide
        /// whether a delimiter is needed. The capacity of 4000 is only the starting size; the
        /// builder grows past it.
        /// </summary>
        public System.Text.StringBuilder stringbuilder { get; set; } = new System.Text.StringBuilder(4000);
        
        /// <summary>
        /// Written between fields unless flgNewFECDelimitor is set, which overrides it.
        /// </summary>
        public string strColumnDelimitor { get; set; } = ",";

        /// <summary>
        /// When true, fields are separated by the 0x1C control character instead of
        /// strColumnDelimitor.
        /// </summary>
        public bool flgNewFECDelimitor { get; set; }
        /// <summary>
        /// Defaults to true, so text and flag fields are written bare; set it to false to wrap them
        /// in double quotes.
        /// </summary>
        public bool flgDoNotQuoteTheText { get; set; } = true;
        /// <summary>
        /// Selects CRLF line endings and the month/day/year date layout.
        /// </summary>
        public bool flgFlorida { get; set; }
        /// <summary>
        /// Selects CRLF line endings and sends Append(string) down the unquoted path after its
        /// commas are stripped.
        /// </summary>
        public bool flgVirginia { get; set; }

        /// <summary>
        /// Counts the numbered columns written on the current line. Each numbered append increments
        /// it before comparing it with the caller's column number, so the first column of every
        /// line must be 1.
        /// </summary>
        public int NumberColumns { get; set; }

        /// <summary>
        /// Keeps the context for later voter lookups; the buffer starts empty and the counter
        /// starts at zero.
        /// </summary>
        public FecLine(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Ends the current line. Virginia is checked first, but both state flags give CRLF;
        /// without either flag the line ends with LF. Both endings finish with '\n', which the
        /// string overloads use to tell that a new line has begun. The column counter is not reset
        /// here; AppendNewLine does that.
        /// </summary>
        public void Append()
        {
            if (flgVirginia) {
                stringbuilder.Append("\r\n");
                return;
            }
            if (flgFlorida) {
                stringbuilder.Append("\r\n");
                return;
            }
            stringbuilder.Append("\n");
            return;
        }
        
        /// <summary>
        /// Main text path. Commas are removed so that a value cannot split into extra fields under
        /// the default comma delimiter, for example "Smith, Jr" becomes "Smith Jr". Only space
        /// characters are trimmed, not tabs or other whitespace.
        /// </summary>
        public void Append(string strItem)
        {
            // For Virginia the commas are still stripped, but Append(string, bool) then trims and
            // delimits the value and never quotes it, whatever flgDoNotQuoteTheText says.
            if (flgVirginia) {
                strItem = strItem.Replace(",", "");
                Append(strItem, true);
                return;
            }

            strItem = strItem.Replace(",", "");
            string strTrimChars = " ";
            strItem = strItem.Trim(strTrimChars.ToCharArray());

            // No delimiter goes before the first field in the buffer or the first field after a
            // line break; CRLF and LF both end in '\n', so one check covers both.
            if (stringbuilder.Length > 0) {
                if (stringbuilder[stringbuilder.Length-1] != '\n') {
                    Append_Delimeter();
                }
            }
            // When quoting is on, the quotes wrap the value after it has been trimmed and stripped
            // of commas.
            if (flgDoNotQuoteTheText == false) { 
                stringbuilder.Append( @"""");
            }
            stringbuilder.Append( strItem);
            if (flgDoNotQuoteTheText == false) {
                stringbuilder.Append( @"""");
            }
            return;
        }

        /// <summary>
        /// Writes one field made of item and name joined by a single space. Each part is trimmed of
        /// spaces and stripped of commas separately, so item "Dr" and name "Lee" give "Dr Lee".
        /// Because the join comes after the trim, an empty item leaves a leading space, as in "
        /// Lee".
        /// </summary>
        public void Append(string strItem, string strName)
        {
            string strTrimChars = " ";
            strItem = strItem.Trim(strTrimChars.ToCharArray());
            strName = strName.Trim(strTrimChars.ToCharArray());

            strItem = strItem.Replace(",", "");
            strName = strName.Replace(",", "");

            if (stringbuilder.Length > 0)
            {
                if (stringbuilder[stringbuilder.Length - 1] != '\n')
                {
                    Append_Delimeter();
                }
            }
            if (flgDoNotQuoteTheText == false)
            {
                stringbuilder.Append(@"""");
            }
            stringbuilder.Append(strItem + " " + strName);
            if (flgDoNotQuoteTheText == false)
            {
                stringbuilder.Append(@"""");
            }
            return;
        }

        /// <summary>
        /// Trims spaces and applies the same start-of-line delimiter rule, but removes no commas
        /// and never adds quotes; the bool argument only picks this overload.
        /// </summary>
        public void Append(string strItem, bool flgItem)
        {
            string strTrimChars = " ";
            strItem = strItem.Trim(strTrimChars.ToCharArray());

            if (stringbuilder.Length > 0)
            {
                if (stringbuilder[stringbuilder.Length - 1] != '\n')
                {
                    Append_Delimeter();
                }
            }
            stringbuilder.Append( strItem);
        }

        /// <summary>
        /// The format "#########.00" always gives two decimals and makes the integer part optional:
        /// 0 becomes ".00", 0.5 becomes ".50" and 1234.5 becomes "1234.50". Digits beyond the nine
        /// placeholders are still printed. The delimiter is added whenever the buffer is not empty.
        /// </summary>
        public void Append(decimal decItem)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            stringbuilder.Append( decItem.ToString( "#########.00"));
            return;
        }

        /// <summary>
        /// True uses the same format as Append(decimal), so zero becomes ".00". False uses
        /// "########0.00", which keeps one integer digit, so zero becomes "0.00" and 0.5 becomes
        /// "0.50".
        /// </summary>
        public void Append(decimal decItem, bool flgValue)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            if (flgValue==true) {
                stringbuilder.Append(decItem.ToString("#########.00"));
            }
            else {
                stringbuilder.Append(decItem.ToString( "########0.00"));
            }
            return;
        }

        /// <summary>
        /// Formats with a .NET format string supplied by the caller; an invalid format string
        /// throws FormatException. The result is neither quoted nor stripped of commas.
        /// </summary>
        public void Append(decimal decItem, string strItem)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            stringbuilder.Append( decItem.ToString(strItem) );
            return;
        }

        /// <summary>
        /// Zero is written as an empty field, but the delimiter is still added, so the line keeps
        /// the same number of columns; 42 is written as "42".
        /// </summary>
        public void Append(int intItem)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            if (intItem == 0) {
                stringbuilder.Append("");
                return;
            }
            stringbuilder.Append( intItem.ToString());
        }

        /// <summary>
        /// With true, zero gives an empty field and other values get at least two digits from
        /// "#########00", so 7 becomes "07" and 123 stays "123". With false the value is written
        /// plainly and zero appears as "0".
        /// </summary>
        public void Append(int intItem, bool flgValue)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            if (flgValue == true) {
                if (intItem == 0)
                {
                    stringbuilder.Append("");
                    return;
                }
                else
                {
                    stringbuilder.Append( intItem.ToString( "#########00"));
                    return;
                }
            } else
            {
                stringbuilder.Append(intItem.ToString());
            }
        }

        /// <summary>
        /// True is written as "X" and false as an empty field; with quoting on these become "X" in
        /// quotes and an empty pair of quotes.
        /// </summary>
        public void Append(bool flgItem)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            if (flgDoNotQuoteTheText == false)
            {
                stringbuilder.Append(@"""");
            }
            if (flgItem) {
                stringbuilder.Append("X");
            }
            if (flgDoNotQuoteTheText == false)
            {
                stringbuilder.Append(@"""");
            }
            return;
        }

        /// <summary>
        /// Writes a date field. The sentinel values checked below become empty fields, with the
        /// delimiter kept.
        /// </summary>
        public void Append(DateTime dtItem)
        {
            if (stringbuilder.Length > 0)
            {
                Append_Delimeter();
            }
            if (dtItem == ExtCore.ExtCore_DescDateTime.datetimeMax) {
                stringbuilder.Append("");
                return;
            }
            // This comparison works on the day, not the exact value, so a value on the sentinel
            // day that carries a time of day is still blanked.
            if (dtItem.ToString("yyyyMMdd") == "99991231") {
                stringbuilder.Append("");
                return;
            }

            // Florida uses month/day/year with slashes; every other case uses eight compact digits
            // in year, month, day order.
            if (flgFlorida) {
                stringbuilder.Append( dtItem.ToString("MM/dd/yyyy"));
            }
            else { 
                stringbuilder.Append( dtItem.ToString("yyyyMMdd"));
            }
            return;
        }

        /// <summary>
        /// The numbered wrappers share one pattern. Each increments the counter and then requires
        /// the caller's column number to match it. The counter stays incremented even when the
        /// exception is thrown.
        /// </summary>
        public void AppendColumn(int intColumn, string strItem)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception( "Column out of sequence, intColumn = " + intColumn.ToString(),
                                                      "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 250);
            }

            // The text goes through Append(string), so it is trimmed, stripped of commas and
            // quoted when quoting is on.
            Append(strItem);
            return;
        }

        /// <summary>
        /// Same sequence check, then written as "X" or empty through Append(bool).
        /// </summary>
        public void AppendColumn(int intColumn, bool flgValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception( "Column out of sequence, intColumn = " + intColumn.ToString(),
                                                      "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 259);
            }

            Append(flgValue);
            return;
        }

        /// <summary>
        /// Same sequence check, then the date rules of Append(DateTime), including blanking of the
        /// sentinel values.
        /// </summary>
        public void AppendColumn(int intColumn, DateTime datetime)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception( "Column out of sequence, intColumn = " + intColumn.ToString(),
                                                      "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 267);
            }

            Append(datetime);
            return;
        }

        /// <summary>
        /// The value is turned into text first and so goes through Append(string): it is trimmed,
        /// stripped of commas and quoted like text. Zero becomes ".00".
        /// </summary>
        public void AppendColumn(int intColumn, decimal decValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 276);
            }

            Append(decValue.ToString("#########.00"));
            return;
        }

        /// <summary>
        /// The caller's format runs before the text path, so grouping commas disappear: under a
        /// culture that groups with commas, "#,##0.00" turns 1234.5 into "1,234.50", which is
        /// written as "1234.50".
        /// </summary>
        public void AppendColumn(int intColumn, decimal decValue, string format)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 285);
            }

            Append(decValue.ToString(format));
            return;
        }

        /// <summary>
        /// Goes through Append(decimal, bool) instead of the text path, so the value is never
        /// quoted; see that overload for how zero is written.
        /// </summary>
        public void AppendColumn(int intColumn, decimal decValue, bool keepNumberAsGiven)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 294);
            }

            Append(decValue, keepNumberAsGiven);
            return;
        }

        /// <summary>
        /// Written through Append(int), so zero becomes an empty field.
        /// </summary>
        public void AppendColumn(int intColumn, int intValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 303);
            }

            Append(intValue);
            return;
        }

        /// <summary>
        /// Written through Append(int, bool); see that overload for two-digit padding and zero
        /// handling.
        /// </summary>
        public void AppendColumn(int intColumn, int intValue, bool keepNumberAsGiven)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendColumn", 312);
            }

            Append(intValue, keepNumberAsGiven);
            return;
        }

        /// <summary>
        /// Appends exactly one separator and does not check where in the line it is; callers decide
        /// whether a separator is due.
        /// </summary>
        public void Append_Delimeter()
        {
            if (flgNewFECDelimitor) {
                stringbuilder.Append("\x1C");
            }
            else {
                stringbuilder.Append( strColumnDelimitor);
            }
            return;
        }

        /// <summary>
        /// Works like Append(string, bool) but does not trim, so the padding of fixed-width values
        /// survives; the bool only picks this overload.
        /// </summary>
        public void Append_Fixed(string strItem, bool flgItem)
        {
            if (stringbuilder.Length > 0)
            {
                if (stringbuilder[stringbuilder.Length - 1] != '\n')
                {
                    Append_Delimeter();
                }
            }
            stringbuilder.Append(strItem);
            return;
        }

        /// <summary>
        /// Joins name parts in the buffer. "^" goes between parts when the new part is not empty
        /// and flgItem is true; otherwise a space is used. A separator is added whenever the buffer
        /// already holds text. "Lee" then "Ann" gives "Lee^Ann". The length test runs on the
        /// untrimmed item, so an item of only spaces still adds "^" and then appends nothing.
        /// </summary>
        public void Append_Name(string strItem, bool flgItem = true)
        {
            if (stringbuilder.Length > 0)
            {
                if (strItem.Length > 0 & flgItem==true)
                {
                    stringbuilder.Append("^");
                }
                else
                {
                    stringbuilder.Append(" ");
                }
            }
            // Unlike the field overloads, this uses a full Trim(), which also removes tabs and
            // line breaks.
            strItem = strItem.Trim();
            stringbuilder.Append(strItem);
            return;
        }

        /// <summary>
        /// Uses the same separator rules as Append_Name, but writes the item untrimmed.
        /// </summary>
        public void Append_Name_LA(string strItem, bool flgItem)
        {
            if (stringbuilder.Length > 0)
            {
                if (strItem.Length > 0 & flgItem == true)
                {
                    stringbuilder.Append("^");
                }
                else
                {
                    stringbuilder.Append(" ");
                }
            }
            stringbuilder.Append(strItem);
            return;
        }

        /// <summary>
        /// The separator depends only on the item and the flag. An empty item with name "Lee"
        /// therefore adds a space and then " Lee", which leaves two spaces before the name.
        /// </summary>
        public void Append_Name_LA(string strItem, bool flgItem, string strName)
        {
            if (stringbuilder.Length > 0)
            {
                if (strItem.Length > 0 & flgItem == true)
                {
                    stringbuilder.Append("^");
                }
                else
                {
                    stringbuilder.Append(" ");
                }
            }
            stringbuilder.Append(strItem + " " + strName);
            return;
        }

        /// <summary>
        /// Writes empty fields for every column from intColBase through intColLimit, limit
        /// included, each through AppendString so the sequence check still applies. intColBase must
        /// be the next expected column. A base of 5 and a limit of 8 write four empty fields; a
        /// base above the limit writes nothing. The caller's own counter is not advanced.
        /// </summary>
        public void AppendBlankColumns(int intColBase, int intColLimit)
        {
            int intColumn;

            for (intColumn = intColBase; intColumn <= intColLimit; intColumn++) {
                AppendString(intColumn, "");
            }
            return;
        }

        /// <summary>
        /// Same as AppendColumn with a bool: "X" or empty, with the sequence check.
        /// </summary>
        public void AppendBool(int intColumn, bool flgValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendBool", 422);
            }

            Append(flgValue);
            return;
        }

        /// <summary>
        /// Same as AppendColumn with a DateTime.
        /// </summary>
        public void AppendDate(int intColumn, DateTime datetime)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendDate", 431);
            }

            Append(  datetime);
            return;
        }

        /// <summary>
        /// Formatted with "#########.00" and sent through the text path, so zero is written as
        /// ".00".
        /// </summary>
        public void AppendDecimal(int intColumn, decimal decValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendDecimal", 440);
            }

            Append(decValue.ToString("#########.00"));
            return;
        }

        /// <summary>
        /// Sent through Append(decimal, bool): with false, zero is written as "0.00"; the value is
        /// never quoted.
        /// </summary>
        public void AppendDecimal(int intColumn, decimal decValue, bool flgValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendDecimal", 449);
            }

            Append(decValue, flgValue);
            return;
        }

        /// <summary>
        /// Formats the same way as AppendDecimal: zero becomes ".00" and the value goes through the
        /// text path.
        /// </summary>
        public void AppendDecimal_Zero(int intColumn, decimal decValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendDecimal_Zero", 460);
            }

            Append(decValue.ToString("#########.00"));
            return;
        }

        /// <summary>
        /// Writes a zero-filled amount. For "FL" the format gives eight integer digits and two
        /// decimals, and then the point is removed: 12.5 becomes "00000012.50" and then
        /// "0000001250", with the cents implied. Other states get nine integer digits and keep the
        /// point, so 12.5 becomes "000000012.50". Larger values print more digits. The field is
        /// written through Append(string, bool), so it is trimmed, keeps any commas and is never
        /// quoted.
        /// </summary>
        public void AppendDollarsCents_Zerofill(int intColumn, decimal decValue, string strState)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendDollarsCents_Zerofill", 471);
            }

            string strValue;
            if (strState == "FL") {
                strValue = decValue.ToString("00000000.00"); 
                strValue = strValue.Replace(".", "");
            }
            else {
                strValue = decValue.ToString("000000000.00");
            }

            Append(strValue, false);
            return;
        }

        /// <summary>
        /// Fills the columns from intColumn through intColLimit with filer data. Only the entity
        /// codes COM and RCP get data; any other code blanks the whole range. The first column
        /// holds the ethics record text. If that text is not empty, the remaining columns are
        /// blank; otherwise the voter id is looked up and nine columns are written from that
        /// record.
        /// </summary>
        public void AppendFilerInfo_CA(int intColumn,
                                       int intColLimit,
                                       string strEntityTypeCode,
                                       ExtCore.ExtCore_DescString descstrEthicsRecord,
                                       ExtCore.ExtCore_DescInteger descintVoterId)
        {
            // & on two bools evaluates both sides and gives the same result as &&.
            if ( ((strEntityTypeCode != "COM") & (strEntityTypeCode != "RCP"))) {
                AppendBlankColumns(intColumn,
                                    intColLimit);
                return;
            }

            // intColumn is a by-value parameter, so the ref calls advance only this method's copy;
            // the caller's counter is unchanged afterwards.
            AppendString(ref intColumn,
                          descstrEthicsRecord.Text);
            if (descstrEthicsRecord.Text != "") {
                AppendBlankColumns(intColumn,
                                    intColLimit);
                return;
            }

            // A new query object over the stored context. The outer join is what lets the default
            // display address columns be selected next to the voter's own.
            TrlCore.TrlCore_SqlTable_Voter sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(this.context);

            sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            sqlvoter.SelectColumn(sqlvoter.Occupation);
            sqlvoter.SelectColumn(sqlvoter.Employer);

            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
            sqlvoter.SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);

            // An id of zero means no contact, so the rest of the range is blanked without running
            // a query.
            if (descintVoterId.Data!=0) { 
                sqlvoter.SqlRead( null, descintVoterId.Data);
            }
            else {
                AppendBlankColumns(intColumn,
                                    intColLimit);
                return;
            }
      
            // Nine fields in a fixed order: name parts, then address. With the ethics column the
            // range must span exactly ten columns.
            AppendString(ref intColumn,
                          sqlvoter.LastName.Text);
            AppendString(ref intColumn,
                          sqlvoter.FirstName.Text);
            AppendString(ref intColumn,
                          sqlvoter.Title.Text);
            AppendString(ref intColumn,
                          sqlvoter.Suffix.Text);

            AppendString(ref intColumn,
                          sqlvoter.sqladdressDefaultDisplay.Street.Text);
            AppendString(ref intColumn,
                          sqlvoter.sqladdressDefaultDisplay.Street2.Text);
            AppendString(ref intColumn,
                          sqlvoter.sqladdressDefaultDisplay.City.Text);
            AppendString(ref intColumn,
                          sqlvoter.sqladdressDefaultDisplay.State.Text);
            AppendString(ref intColumn,
                          sqlvoter.sqladdressDefaultDisplay.ZipCode.Text);

            // intColumn now points one past the last column written. Starting at 20, the ten
            // writes leave it at 30, so intColLimit must be 29 or the exception, which has a null
            // message, is thrown.
            if (intColumn != intColLimit + 1) {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendFilerInfo_CA", 547);
            }
 
            return;
        }

        /// <summary>
        /// Written through Append(int): zero becomes an empty field.
        /// </summary>
        public void AppendInteger(int intColumn, int intValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendInteger", 556);
            }

            Append(intValue);
            return;
        }

        /// <summary>
        /// Written through Append(int, bool): with true, small values get two digits.
        /// </summary>
        public void AppendInteger(int intColumn, int intValue, bool flgValue)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendInteger", 565);
            }

            Append(intValue, flgValue);
            return;
        }

        /// <summary>
        /// Writes five columns: street, street2, city, state and zip. City and state come from the
        /// lender's linked zip code record, not from the lender row itself. The range must span
        /// exactly five columns.
        /// </summary>
        public void AppendLenderAddress(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Lender sqllender)
        {
            AppendString(ref intColumn,
                          sqllender.Street.Text);
            AppendString(ref intColumn,
                          sqllender.Street2.Text);
            AppendString(ref intColumn,
                          sqllender.sqlzipcode.City.Text);
            AppendString(ref intColumn,
                          sqllender.sqlzipcode.State.Text);

            // Trims whitespace and then any trailing hyphens, so "12345-" becomes "12345" while a
            // zip with a full extension is left as it is.
            string strZipFecValue = sqllender.ZipCode.Text.Trim();
            strZipFecValue = strZipFecValue.TrimEnd('-');

            AppendString(ref intColumn,
                          strZipFecValue);

            if (intColumn != intColLimit + 1) {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendLenderAddress", 584);
            }

            return;
        }

        /// <summary>
        /// Puts the filer id in the first column. Both branches then blank the columns after it up
        /// to intColLimit, so the result has the same shape whether or not the id is empty.
        /// </summary>
        public void AppendLenderFilerInfo(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Lender sqllender)
        {
            AppendString(ref intColumn,
                          sqllender.EntityFilerId.Text);

            if (sqllender.EntityFilerId.Text != "") {
                AppendBlankColumns(intColumn,
                                    intColLimit);
                return;
            }

            AppendBlankColumns(intColumn,intColLimit);

            return;
        }

        /// <summary>
        /// Writes four columns. Without a company name, last name and first name go into the first
        /// two; with a company name, the company goes first and the second column is blank. Two
        /// blank columns follow, so the range must span exactly four.
        /// </summary>
        public void AppendLenderName(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Lender sqllender)
        {
            if (sqllender.CompanyName.Text == "") {
                AppendString(ref intColumn,
                              sqllender.LastName.Text);
                AppendString(ref intColumn,
                              sqllender.FirstName.Text);
            }
            else {
                AppendString(ref intColumn,
                              sqllender.CompanyName.Text);
                AppendString(ref intColumn,
                              "");
            }
            AppendString(ref intColumn, "");
            AppendString(ref intColumn, "");

            if (intColumn != intColLimit + 1) {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendLenderName", 619);
            }

            return;
        }

        /// <summary>
        /// Maps the entity code to a single output column: CAN and IND become IND, PTY stays PTY,
        /// COM becomes SCC, and every other code, including PAC, CCM, ORG and unknown ones, becomes
        /// OTH. No ref is taken, so the caller advances its own counter.
        /// </summary>
        public void AppendLenderType(int intColumn, TrlCore.TrlCore_SqlTable_Lender sqllender)
        {
            string strResult;
            switch (sqllender.EntityTypeCode.Text)
            {
                case "CAN":
                case "IND":
                    strResult = "IND";
                    break;
                case "PTY":
                    strResult = "PTY";
                    break;
                case "COM":
                    strResult = "SCC";
                    break;
                case "PAC":
                case "CCM":
                case "ORG":
                    strResult = "OTH";
                    break;
                default:
                    strResult = "OTH";
                    break;
            };

            AppendString(intColumn,
                          strResult);
            return;
        }

        /// <summary>
        /// Resets the counter before the line ending, so the first numbered field of the next line
        /// must be column 1. The line ending follows the state flags.
        /// </summary>
        public void AppendNewLine()
        {
            NumberColumns = 0;
            Append();
            return;
        }

        /// <summary>
        /// Same five-column layout as the lender address, but city and state are read directly from
        /// the payee.
        /// </summary>
        public void AppendPayeeAddress(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Payee sqlpayee)
        {
            AppendString(ref intColumn,
                          sqlpayee.Street.Text);
            AppendString(ref intColumn,
                          sqlpayee.Street2.Text);
            AppendString(ref intColumn,
                          sqlpayee.City.Text);
            AppendString(ref intColumn,
                          sqlpayee.State.Text);

            // The same zip clean-up as for lenders: whitespace is trimmed, then trailing hyphens.
            string strZipFecValue = sqlpayee.ZipCode.Text.Trim();
            strZipFecValue = strZipFecValue.TrimEnd('-');

            AppendString(ref intColumn,
                          strZipFecValue);

            if (intColumn != intColLimit + 1)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendPayeeAddress", 684);
            }

            return;
        }

        /// <summary>
        /// Same shape as AppendLenderFilerInfo: the filer id comes first, then blanks up to
        /// intColLimit whatever the id holds.
        /// </summary>
        public void AppendPayeeFilerInfo(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Payee sqlpayee)
        {
            AppendString(ref intColumn,
                          sqlpayee.PayeeFilerId.Text);

            if (sqlpayee.PayeeFilerId.Text != "")
            {
                AppendBlankColumns(intColumn,
                                    intColLimit);
                return;
            }

            AppendBlankColumns(intColumn, intColLimit);

            return;
        }

        /// <summary>
        /// Same four-column name layout as AppendLenderName, read from the payee.
        /// </summary>
        public void AppendPayeeName(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Payee sqlpayee)
        {
            if (sqlpayee.CompanyName.Text == "")
            {
                AppendString(ref intColumn,
                              sqlpayee.LastName.Text);
                AppendString(ref intColumn,
                              sqlpayee.FirstName.Text);
            }
            else
            {
                AppendString(ref intColumn,
                              sqlpayee.CompanyName.Text);
                AppendString(ref intColumn,
                              "");
            }
            AppendString(ref intColumn, "");
            AppendString(ref intColumn, "");

            if (intColumn != intColLimit + 1)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendPayeeName", 721);
            }

            return;
        }

        /// <summary>
        /// The payee mapping differs from the lender's: CCM, COM, PAC and BAL all become COM, and
        /// no code becomes SCC. The chosen code is also returned so the caller can branch on it.
        /// </summary>
        public string AppendPayeeType(int intColumn, TrlCore.TrlCore_SqlTable_Payee sqlpayee)
        {
            string strResult;
            switch (sqlpayee.EntityTypeCode.Text)
            {
                case "CAN":
                case "IND":
                    strResult = "IND";
                    break;
                case "PTY":
                    strResult = "PTY";
                    break;
                case "CCM":
                case "COM":
                case "PAC":
                case "BAL":
                    strResult = "COM";
                    break;
                default:
                    strResult = "OTH";
                    break;
            };

            AppendString(intColumn,
                          strResult);
            return strResult;
        }

        /// <summary>
        /// The core numbered text writer. Every ref overload and block helper goes through here, so
        /// a column written out of order is caught at the first mismatch.
        /// </summary>
        public void AppendString(int intColumn, string strItem)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString", 760);
            }

            Append(strItem);
            return;
        }

        /// <summary>
        /// Writes at intColumn and then advances the caller's variable, so calls that share one
        /// variable number their columns automatically. Starting at 7, three calls write columns 7,
        /// 8 and 9 and leave the variable at 10.
        /// </summary>
        public void AppendString(ref int intColumn, string strItem)
        {
            AppendString(intColumn, strItem);
            intColumn += 1;
            return;
        }

        /// <summary>
        /// Truncation happens before Append removes commas and trims, so the field can end up
        /// shorter than intMaxLength. With a limit of 5, "A, B, C" is cut to "A, B," and then
        /// written as "A B".
        /// </summary>
        public void AppendString(int intColumn, string strItem, int intMaxLength)
        {
            NumberColumns++;
            if (intColumn != NumberColumns) {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString", 775);
            }

            if (strItem.Length > intMaxLength) {
                strItem = strItem.Substring(0, intMaxLength);
            }

            Append(strItem);
            return;
        }

        public void AppendString(ref int intColumn, string strItem, int intMaxLength)
        {
            AppendString(intColumn, strItem, intMaxLength);
            intColumn += 1;
            return;
        }

        /// <summary>
        /// Goes through Append(string, bool): trimmed, but commas are kept and the value is never
        /// quoted.
        /// </summary>
        public void AppendString(int intColumn, string strItem, bool flgItem)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString", 793);
            }

            Append(strItem, flgItem);
            return;
        }

        /// <summary>
        /// Forces an exact width by truncating or padding on the right with spaces. With width 5,
        /// "AB" becomes "AB   " and "ABCDEFG" becomes "ABCDE". PadRight reaches the target in one
        /// pass, so the loop runs at most once. Append_Fixed keeps the padding; no commas are
        /// removed and nothing is quoted.
        /// </summary>
        public void AppendString_FixedLengthRight(int intColumn, string strItem, int intLength)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString_FixedLengthRight", 802);
            }

            if (strItem.Length > intLength)
            {
                strItem = strItem.Substring(0, intLength);
            }

            while(strItem.Length < intLength)
            {
                strItem = strItem.PadRight(intLength);
            }

            if (intLength != strItem.Length)
            {
                throw new ExtCore.ExtCore_Exception("Column not correct length, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString_FixedLengthRight", 813);
            }

            Append_Fixed(strItem, false);
            return;
        }

        /// <summary>
        /// Ref form: writes the fixed-width field and then advances the caller's column variable by
        /// one.
        /// </summary>
        public void AppendString_FixedLengthRight(ref int intColumn, string strItem, int intLength)
        {
            AppendString_FixedLengthRight(intColumn, strItem, intLength);
            intColumn += 1;
            return;
        }

        /// <summary>
        /// Pads with '0' on the right instead of spaces, so "12" at width 5 becomes "12000"; longer
        /// values are truncated to the width.
        /// </summary>
        public void AppendString_ZeroFillRight(int intColumn, string strItem, int intLength)
        {
            NumberColumns++;
            if (intColumn != NumberColumns)
            {
                throw new ExtCore.ExtCore_Exception("Column out of sequence, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString_ZeroFillRight", 828);
            }

            if (strItem.Length > intLength)
            {
                strItem = strItem.Substring(0, intLength);
            }

            while (strItem.Length < intLength)
            {
                strItem += "0";
            }

            if (intLength != strItem.Length)
            {
                throw new ExtCore.ExtCore_Exception("Column not correct length, intColumn = " + intColumn.ToString(),
                                                     "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendString_ZeroFillRight", 839);
            }

            Append_Fixed(strItem, false);
            return;
        }

        /// <summary>
        /// Ref form: writes the zero-filled field and then advances the caller's column variable by
        /// one.
        /// </summary>
        public void AppendString_ZeroFillRight(ref int intColumn, string strItem, int intLength)
        {
            AppendString_ZeroFillRight(intColumn, strItem, intLength);
            intColumn += 1;
            return;
        }

        /// <summary>
        /// Writes five columns from the sqladdressDefaultDisplay of the voter passed in, using the
        /// same zip clean-up as the payee and lender versions. The range must span exactly five
        /// columns.
        /// </summary>
        public void AppendVoterAddress(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Voter sqlvoter)
        {
            TrlCore.TrlCore_SqlTable_Address sqladdress = sqlvoter.sqladdressDefaultDisplay;

            AppendString(ref intColumn,
                          sqladdress.Street.Text);
            AppendString(ref intColumn,
                          sqladdress.Street2.Text);
            AppendString(ref intColumn,
                          sqladdress.City.Text);
            AppendString(ref intColumn,
                          sqladdress.State.Text);

            string strZipFecValue = sqladdress.ZipCode.Text.Trim();
            strZipFecValue = strZipFecValue.TrimEnd('-');

            AppendString(ref intColumn,
                          strZipFecValue);

            if (intColumn != intColLimit + 1)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendVoterAddress", 865);
            }

            return;
        }

        /// <summary>
        /// All three individual contributor types blank the whole range. Every other type writes
        /// EntityFilerId in the first column. If the id is not empty, the rest is blank; otherwise
        /// the treasurer contact is loaded and nine columns follow, so the range must span exactly
        /// ten.
        /// </summary>
        public void AppendVoterFilerInfo(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Voter sqlvoter)
        {
            switch (sqlvoter.ContributorTypeId.Data) {
                case (int)FecConstants.ContributorTypeEnum.Individual:
                    AppendBlankColumns(intColumn, intColLimit);
                    return;
                case (int)FecConstants.ContributorTypeEnum.Individual_RealEstate:
                    AppendBlankColumns(intColumn, intColLimit);
                    return;
                case (int)FecConstants.ContributorTypeEnum.Individual_USC:
                    AppendBlankColumns(intColumn, intColLimit);
                    return;
                case (int)FecConstants.ContributorTypeEnum.PAC:
                    AppendString(ref intColumn, sqlvoter.EntityFilerId.Text);
                    break;
                default:
                    AppendString(ref intColumn, sqlvoter.EntityFilerId.Text);
                    break;
            }

            if (sqlvoter.EntityFilerId.Text != "")
            {
                AppendBlankColumns(intColumn, intColLimit);
                return;
            }

            TrlCore.TrlCore_SqlTable_Voter sqlvoter_PAC = new TrlCore.TrlCore_SqlTable_Voter(this.context);

            sqlvoter_PAC.JoinOuter_DefaultDisplayAddress();

            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.LastName);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.FirstName);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.Title);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.Suffix);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.Occupation);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.Employer);

            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.sqladdressDefaultDisplay.Street);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.sqladdressDefaultDisplay.Street2);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.sqladdressDefaultDisplay.City);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.sqladdressDefaultDisplay.State);
            sqlvoter_PAC.SelectColumn(sqlvoter_PAC.sqladdressDefaultDisplay.ZipCode);

            // The contact is read only when the treasurer id is not zero; with a zero id the nine
            // columns are still written, taken from the unread object.
            if (sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId.Data != 0)
            {
                sqlvoter_PAC.SqlRead(null, sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId.Data);
            }

            AppendString(ref intColumn,
                          sqlvoter_PAC.LastName.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.FirstName.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.Title.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.Suffix.Text);

            AppendString(ref intColumn,
                          sqlvoter_PAC.sqladdressDefaultDisplay.Street.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.sqladdressDefaultDisplay.Street2.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.sqladdressDefaultDisplay.City.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.sqladdressDefaultDisplay.State.Text);
            AppendString(ref intColumn,
                          sqlvoter_PAC.sqladdressDefaultDisplay.ZipCode.Text);

            if (intColumn != intColLimit + 1)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendVoterFilerInfo", 927);
            }

            return;
        }

        /// <summary>
        /// Writes four columns: last, first, title and suffix. When the last name is empty, the
        /// first name moves into the last-name column and the first-name column is left blank, so
        /// last "" and first "Prince" give "Prince" and then "". The range must span exactly four
        /// columns.
        /// </summary>
        public void AppendVoterName(int intColumn, int intColLimit, TrlCore.TrlCore_SqlTable_Voter sqlvoter)
        {
            if (sqlvoter.LastName.Text == "") {
                AppendString(ref intColumn,
                              sqlvoter.FirstName.Text);
                AppendString(ref intColumn,
                              "");
            }
            else {
                AppendString(ref intColumn,
                              sqlvoter.LastName.Text);
                AppendString(ref intColumn,
                              sqlvoter.FirstName.Text);
            }
            AppendString(ref intColumn,
                          sqlvoter.Title.Text);
            AppendString(ref intColumn,
                          sqlvoter.Suffix.Text);

            if (intColumn != intColLimit + 1) {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecLine.CS", "AppendVoterName", 950);
            }

            return;
        }

        /// <summary>
        /// The three individual types give IND, PoliticalParty gives PTY, and every other type
        /// gives OTH, in a single column written without advancing any counter.
        /// </summary>
        public void AppendVoterType(int intColumn, TrlCore.TrlCore_SqlTable_Voter sqlvoter)
        {
            string strResult;
            switch (sqlvoter.ContributorTypeId.Data)
            {
                case (int)FecConstants.ContributorTypeEnum.Individual:
                case (int)FecConstants.ContributorTypeEnum.Individual_RealEstate:
                case (int)FecConstants.ContributorTypeEnum.Individual_USC:
                    strResult = "IND";
                    break;
                case (int)FecConstants.ContributorTypeEnum.PoliticalParty:
                    strResult = "PTY";
                    break;
                default:
                    strResult = "OTH";
                    break;
            };

            AppendString(intColumn,
                          strResult);
            return;
        }

        /// <summary>
        /// Returns every line built so far; the buffer is not cleared, so later appends continue
        /// the same text.
        /// </summary>
        public override string ToString()
        {
            return stringbuilder.ToString();
        }

        /// <summary>
        /// Removes every space in the buffer. This includes spaces inside values, joins such as "Dr
        /// Lee", and the padding from fixed-width columns.
        /// </summary>
        public void Trim()
        {
            stringbuilder.Replace(" ", "");
        }
    }
}
