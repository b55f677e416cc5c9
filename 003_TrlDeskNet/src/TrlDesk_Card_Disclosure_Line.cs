/*
 * Builds delimited text rows for a disclosure report in one shared StringBuilder, one field at a
 * time. The Append overloads format a single value and put the column delimiter before it. The
 * AppendColumn, AppendString and related checked methods also count fields in NumberColumns and
 * throw when the caller's column number is not the next one. The voter, payee and lender helpers
 * write a fixed run of columns, advancing a column number by reference, and throw unless they end
 * exactly one past the given limit. Rows end with AppendNewLine, which resets the counter, and
 * ToString returns the text built so far.
 */
using System;
using System.Text;
using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// Holds the output text and the formatting switches. One instance is filled row by row, and
    /// nothing in this class empties stringbuilder once it has text.
    /// </summary>
    public class TrlDesk_Card_Disclosure_Line
    {


        #region Public: Properties

        /// <summary>
        /// Passed to the voter table objects that AppendFilerInfo_CA and AppendVoterFilerInfo
        /// create for their lookups.
        /// </summary>
        public TrlCore_Context context { set; get; }


        // Instance data.
        public bool flgFlorida = false; //used to write FL dates as MM/dd/yyyy
        /// <summary>
        /// When true, Append_Delimeter writes the single control character \x1C between fields and
        /// ignores strColumnDelimitor.
        /// </summary>
        public bool flgNewFECDelimitor = false;
        /// <summary>
        /// Defaults to true, so no double quotes are written. When false, Append(String),
        /// Append(String, String) and Append(Boolean) wrap their values in double quotes. Numbers,
        /// dates and the Boolean-flag string overload are never quoted.
        /// </summary>
        public bool flgDoNotQuoteTheText = true;
        /// <summary>
        /// Makes Append() end rows with a carriage return and line feed. It also sends
        /// Append(String) through the Append(String, Boolean) path, so text is never quoted even
        /// when flgDoNotQuoteTheText is false.
        /// </summary>
        public bool flgVirginia = false;
        /// <summary>
        /// Each checked method increments this before comparing, so the first field after
        /// AppendNewLine must be column 1, the next column 2, and so on. A failed check still
        /// leaves the count advanced, and the plain Append overloads never touch it.
        /// </summary>
        public int NumberColumns = 0; // AppendNnnnnn() methods track this, AppendNewLine() resets it.
        /// <summary>
        /// The 4000 is only the starting capacity. Several appends test the last character for '\n'
        /// to tell whether a row has just begun.
        /// </summary>
        public StringBuilder stringbuilder = new StringBuilder(4000);
        /// <summary>
        /// Appended whole between fields unless flgNewFECDelimitor is set, so it may be longer than
        /// one character.
        /// </summary>
        public String strColumnDelimitor = ",";


        #endregion


        #region Public Ctor: Class Initialization

        /// <summary>
        /// Keeps the context for later lookups and writes no output, so the builder starts empty
        /// and the first field gets no leading delimiter.
        /// </summary>
        public TrlDesk_Card_Disclosure_Line(TrlCore_Context context)
        {
            this.context = context;
        }


        #endregion



        #region Public Methods: C# - see history for VFP procedure

        #region Append

        /// <summary>
        /// Ends the current row without touching NumberColumns; AppendNewLine is the version that
        /// also resets the count. Virginia or Florida mode writes \r\n and any other mode writes
        /// \n. Both end in '\n', which is what the string appends test to skip the delimiter at the
        /// start of a row.
        /// </summary>
        public void Append() // VFP was AppendNewLine()
        {
            if (flgVirginia)
            {
                stringbuilder.Append("\r\n");
            }
            else
            if (flgFlorida)
            {
                stringbuilder.Append("\r\n");
            }
            else 

            stringbuilder.Append("\n"); // append char 10, No increment.
        }

        /// <summary>
        /// Writes a text field with all commas removed, so a stray comma cannot split the field
        /// when ',' is the delimiter. For example " Main St, Apt 2 " becomes "Main St Apt 2" after
        /// trimming. A null strItem throws from Replace.
        /// </summary>
        public void Append(
        String strItem)
        {
            // Only spaces are trimmed, not tabs or line breaks.
            string sCharsToTrim = " ";

            if (flgVirginia)
            {
                strItem = strItem.Replace(",", "");
                // Trimming and the delimiter are left to the Boolean overload, which adds no
                // quotes.
                Append(strItem, true);
            }
            else
            {
                strItem = strItem.Replace(",", "");
                strItem = strItem.Trim(sCharsToTrim.ToCharArray( )); // This template string does have spaces.

                // No delimiter goes before the very first field of the output or right after a
                // line break, so the field becomes the first on its row.
                if (this.stringbuilder.Length != 0)
                {
                    if (!(stringbuilder[stringbuilder.Length - 1] == '\n'))
                    {
                        this.Append_Delimeter();
                    }
                }

                // The quotes go around the cleaned value; any double quote inside the value is
                // written as is.
                if (!flgDoNotQuoteTheText )
                    stringbuilder.Append("\"");
                stringbuilder.Append(strItem);
                if (!flgDoNotQuoteTheText)
                    stringbuilder.Append("\"");
            }
        }
        /// <summary>
        /// Writes one field made of two values joined by a single space, each trimmed of spaces and
        /// stripped of commas first. Item "100" and name "Main, St" give "100 Main St". If both are
        /// empty, the field is a single space.
        /// </summary>
        public void Append(
        String strItem,
        String strName)
        {
            String _strItem = "";
            String _strName = "";
            string sCharsToTrim = " ";


            // Trim runs before comma removal here, the reverse of Append(String). So a value such
            // as "A ," keeps its inner space and becomes "A ", where Append(String) would give
            // "A".
            _strItem = strItem.Trim(sCharsToTrim.ToCharArray( )); // This template string does have spaces.
            _strName = strName.Trim( sCharsToTrim.ToCharArray( )); // This template string does have spaces.
            _strItem = _strItem.Replace(",", "");
            _strName = _strName.Replace(",", "");

            if (this.stringbuilder.Length != 0)
            {
                if (!(stringbuilder[stringbuilder.Length - 1] == '\n'))
                {
                    this.Append_Delimeter();
                }
            }

            if (!flgDoNotQuoteTheText)
                stringbuilder.Append("\"");
            stringbuilder.Append(_strItem + " " + _strName);
            if (!flgDoNotQuoteTheText)
                stringbuilder.Append("\"");
        }
        /// <summary>
        /// Writes text exactly as given apart from trimmed spaces: commas are kept and no quotes
        /// are added. AppendDollarsCents_Zerofill and the Virginia text path rely on this.
        /// </summary>
        public void Append(
        String strItem,
        Boolean flgItem)
        {
            string sCharsToTrim = " ";
            strItem = strItem.Trim(sCharsToTrim.ToCharArray( )); // This template string does have spaces.

            if (this.stringbuilder.Length != 0)
            {
                if (!(stringbuilder[stringbuilder.Length - 1] == '\n'))
                {
                    this.Append_Delimeter();
                }
            }

            stringbuilder.Append(strItem);
        }

        /// <summary>
        /// Writes an amount with two decimals and no grouping. The # placeholders drop a zero
        /// integer part, so 0 becomes ".00" and 1234.5 becomes "1234.50".
        /// </summary>
        public void Append(
        decimal decItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            stringbuilder.Append(decItem.ToString("#########.00"));
        }
        /// <summary>
        /// flgValue chooses between two formats. "#########.00" writes 0 as ".00" and 0.5 as ".50";
        /// "########0.00" writes them as "0.00" and "0.50".
        /// </summary>
        public void Append(
        decimal decItem, Boolean flgValue)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }

            if (flgValue)
                stringbuilder.Append(decItem.ToString("#########.00"));
            else
                stringbuilder.Append(decItem.ToString("########0.00"));
        }


        /// <summary>
        /// strItem is a .NET numeric format string applied to the value, so "0.00" turns 3 into
        /// "3.00". Unlike the int overloads, zero is not blanked here.
        /// </summary>
        public void Append(
            decimal decItem,
            String strItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            stringbuilder.Append(decItem.ToString(strItem));
        }

        /// <summary>
        /// A zero integer leaves the field empty: the row keeps its column but shows nothing. Other
        /// values, negatives included, are written with default formatting.
        /// </summary>
        public void Append(
        int intItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            if (intItem == 0)
                stringbuilder.Append("");
            else
                stringbuilder.Append(intItem.ToString());
        }

        /// <summary>
        /// With flgValue true, zero is blanked and other values get at least two digits, so 7 gives
        /// "07" and 123 stays "123". With flgValue false, the plain value is written and zero
        /// appears as "0".
        /// </summary>
        public void Append(
        int intItem, Boolean flgValue)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            if (flgValue)
            {
                if (intItem == 0)
                    stringbuilder.Append("");
                else
                    stringbuilder.Append(intItem.ToString("#########00"));

            }
            else
                stringbuilder.Append(intItem.ToString());
        }

        /// <summary>
        /// Zero is blanked before the format is applied, so even the format "00" cannot turn 0 into
        /// "00". AppendDistrict relies on this when it writes the at-large "00" as text instead.
        /// </summary>
        public void Append(
            int intItem,
            String strFormat)
        {
            if (this.stringbuilder.Length != 0)
                this.Append_Delimeter();
            if (intItem == 0)
            {
                stringbuilder.Append("");
            }
            else
                stringbuilder.Append(intItem.ToString(strFormat));
        }

        /// <summary>
        /// A true flag is written as "X" and false as an empty field; with quoting on, false gives
        /// a pair of empty quotes.
        /// </summary>
        public void Append(
        Boolean flgItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            if (!flgDoNotQuoteTheText)
                stringbuilder.Append("\"");
            if (flgItem)
                stringbuilder.Append("X");

            if (!flgDoNotQuoteTheText)
                stringbuilder.Append("\"");
        }

        public void Append(
        DateTime dtItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                this.Append_Delimeter();
            }
            // Two sentinel dates give an empty field: ExtCore_DescDateTime.datetimeMax, and any
            // time on the last day of year 9999, which the yyyyMMdd comparison catches whatever
            // the time of day.
            if (dtItem == ExtCore_DescDateTime.datetimeMax)
                stringbuilder.Append("");
            else if (dtItem.ToString("yyyyMMdd") == "99991231")
                stringbuilder.Append("");
            else
            {
                // Florida mode writes month/day/year; every other mode writes the compact
                // year-month-day form with no separators.
                if (flgFlorida)
                    stringbuilder.Append(dtItem.ToString("MM/dd/yyyy"));
                else
                    stringbuilder.Append(dtItem.ToString("yyyyMMdd"));
            }
        }
        /// <summary>
        /// The count is advanced first and must then equal intColumn. After AppendNewLine, a call
        /// for column 1 succeeds, while a call for column 2 throws and leaves NumberColumns at 1
        /// with nothing written.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        String strItem)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(strItem);
        }

        /// <summary>
        /// Same column check, then "X" or an empty field.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        Boolean flgValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(flgValue);
        }

        /// <summary>
        /// Same column check, then the sentinel and state date rules of Append(DateTime).
        /// </summary>
        public void AppendColumn(
        int intColumn,
        DateTime datetime)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(datetime);
        }

        /// <summary>
        /// The amount becomes text first and then goes through Append(String). So, unlike
        /// Append(decimal), it is trimmed, stripped of commas and quoted when quoting is on; 0
        /// still gives ".00".
        /// </summary>
        public void AppendColumn(
        int intColumn,
        decimal decValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue.ToString("#########.00"));
        }

        /// <summary>
        /// Same text path with a caller-supplied format. When the current culture uses a comma as
        /// group separator, the comma stripping removes grouping, so "#,##0.00" turns 1234.5 into
        /// "1234.50".
        /// </summary>
        public void AppendColumn(
        int intColumn,
        decimal decValue,
        String format)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue.ToString(format));
        }

        /// <summary>
        /// Checked form of Append(decimal, Boolean): no quotes and no comma stripping.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        decimal decValue,
        Boolean flgValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue, flgValue);
        }

        /// <summary>
        /// Checked form of Append(int), so zero becomes an empty field.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        int intValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(intValue);
        }

        /// <summary>
        /// Checked form of Append(int, Boolean): at least two digits with zero blanked, or the
        /// plain value.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        int intValue,
        Boolean flgValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(intValue, flgValue);
        }

        /// <summary>
        /// Checked form of Append(int, String), so zero is blanked before formatting.
        /// </summary>
        public void AppendColumn(
        int intColumn,
        int intValue,
        String strFormat)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(intValue, strFormat);
        }
        /// <summary>
        /// Writes a district number as one checked column, normally with at least two digits (5
        /// gives "05") and zero blanked. A state-house office ("H") in one of the four listed
        /// states writes a zero district as the text "00" instead, because the int path would blank
        /// it.
        /// </summary>
        public void AppendDistrict(
        int intColumn,
        int intDistrict,
        String strOffice,
        String strState)
        {
            //* If it's state house for an at-large state, e.g. Alaska (00),
            //* then add '00' to the district code.
            if ((strOffice == "H")
                &&
                (strState == "AK" || strState == "MT" ||
                    strState == "WY" || strState == "SD"))
            {
                if (intDistrict == 0)
                    AppendColumn(intColumn, "00");
                else
                    AppendColumn(intColumn, intDistrict, "00");
            }
            else
                AppendColumn(intColumn, intDistrict, "00");
        }
        #endregion


        #region Append_Fixed


        /// <summary>
        /// Only writes the separator; callers decide whether one is needed. The control character
        /// is used when flgNewFECDelimitor is set, otherwise strColumnDelimitor as it stands.
        /// </summary>
        public void Append_Delimeter()
        {
            if (this.flgNewFECDelimitor)
                this.stringbuilder.Append("\x001C");
            else
                this.stringbuilder.Append(this.strColumnDelimitor);
        }
        /// <summary>
        /// Writes the value untouched: no trimming, comma removal or quotes, so padding from the
        /// fixed-length methods survives. A delimiter still goes before it except at the start of
        /// the output or of a row.
        /// </summary>
        public void Append_Fixed(
        String strItem,
        Boolean flgItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                if (!(stringbuilder[stringbuilder.Length - 1] == '\n'))
                {
                    this.Append_Delimeter();
                }
            }

            this.stringbuilder.Append(strItem);
        }

        /// <summary>
        /// Adds a name part to the current field rather than starting a new one, since no delimiter
        /// is written. When the builder is non-empty, "^" goes before a non-empty part whose flag
        /// is true and a space goes before anything else. Appending "John" with the flag after
        /// "Smith" gives "Smith^John".
        /// </summary>
        public void Append_Name(
            String strItem,
            Boolean flgItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                // The length test uses the untrimmed value, so an all-space part with the flag
                // still gets "^" and then adds nothing after trimming.
                if (strItem.Length > 0 & flgItem)
                    this.stringbuilder.Append("^");
                else
                    this.stringbuilder.Append(" ");
            }
            strItem = strItem.Trim();
            this.stringbuilder.Append(strItem);
        }
        /// <summary>
        /// Same separator rule as Append_Name, but the part is written without trimming.
        /// </summary>
        public void Append_Name_LA(
            String strItem,
            Boolean flgItem)
        {
            if (this.stringbuilder.Length != 0)
            {
                if (strItem.Length > 0 & flgItem)
                    this.stringbuilder.Append("^");
                else
                    this.stringbuilder.Append(" ");
            }
            this.stringbuilder.Append(strItem);
        }
        /// <summary>
        /// Same separator rule, then the part and strName joined by one space, neither trimmed.
        /// Only strItem's length and the flag decide between "^" and a space.
        /// </summary>
        public void Append_Name_LA(
            String strItem,
            Boolean flgItem,
            String strName)
        {
            if (this.stringbuilder.Length != 0)
            {
                if (strItem.Length > 0 & flgItem)
                    this.stringbuilder.Append("^");
                else
                    this.stringbuilder.Append(" ");
            }


            this.stringbuilder.Append(strItem + " " + strName);
        }
        /// <summary>
        /// Writes empty checked fields for every column from intColBase to intColLimit inclusive,
        /// so 5 to 8 gives four empty fields. Nothing is written when intColBase is greater than
        /// intColLimit. intColBase must be the next expected column, or the first call throws.
        /// </summary>
        public void AppendBlankColumns(
        int intColBase,
        int intColLimit)
        {
            for (int I = intColBase; !(I > intColLimit); I++)
            {
                this.AppendString(I, "");
            }
        }


        /// <summary>
        /// Checked Boolean field: "X" or an empty field.
        /// </summary>
        public void AppendBool(
        int intColumn,
        Boolean flgValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(flgValue);
        }

        /// <summary>
        /// Checked date field using the sentinel and state rules of Append(DateTime).
        /// </summary>
        public void AppendDate(
        int intColumn,
        DateTime datetime)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(datetime);
        }

        /// <summary>
        /// Text-path amount like AppendColumn(int, decimal): 0 gives ".00", trimmed, and quoted
        /// when quoting is on.
        /// </summary>
        public void AppendDecimal(
        int intColumn,
        decimal decValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue.ToString("#########.00"));
        }

        /// <summary>
        /// Checked form of Append(decimal, Boolean).
        /// </summary>
        public void AppendDecimal(
        int intColumn,
        decimal decValue,
        Boolean flgValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue, flgValue);
        }

        /// <summary>
        /// Gives the same output as AppendDecimal(int, decimal); a zero amount is written as ".00",
        /// not blanked.
        /// </summary>
        public void AppendDecimal_Zero(
        int intColumn,
        decimal decValue)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }
            this.Append(decValue.ToString("#########.00"));
        }
        /// <summary>
        /// Writes an amount zero-filled to a fixed width for amounts that fit. For FL the point is
        /// removed, so 1234.56 becomes "00001234.56" and then "0000123456", ten characters. Other
        /// states keep the point and get twelve characters, "000001234.56". Extra decimals are
        /// rounded by the format.
        /// </summary>
        public void AppendDollarsCents_Zerofill(
        int intColumn,
        decimal decValue,
        String strState)
        {
            //# * Appends decimal zero-filled; for FL as dollars and cents without a decimal point.
            //# * E.g. 1234.56 to 0000123456.

            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = " + intColumn.ToString());
            }

            String strAmount;

            // The layout follows the strState argument, not flgFlorida.
            switch (strState)
            {
                case "FL":
                    {
                        strAmount = decValue.ToString("00000000.00");
                        strAmount = strAmount.Replace(".", "");
                        break;
                    }
                default:
                    {
                        strAmount = decValue.ToString("000000000.00");
                        break;
                    }
            }
            // Sent through the Boolean text overload, so the amount is only trimmed, never quoted
            // or stripped of commas.
            this.Append(strAmount, false);
        }

        /// <summary>
        /// Writes a block of filer columns from intColumn to intColLimit; entities other than COM
        /// or RCP get the whole block blank. Otherwise the first column holds the ethics record
        /// text. If that text is non-empty the rest are blank; if empty, the voter named by
        /// descintVoterId is looked up and nine columns follow: last name, first name, title,
        /// suffix, street, street 2, city, state and ZIP. That makes ten columns, so intColLimit
        /// must be intColumn + 9.
        /// </summary>
        public void AppendFilerInfo_CA(
        int intColumn,
        int intColLimit,
        String strEntityTypeCode,
        ExtCore_DescString descstrEthicsRecord,
        ExtCore_DescInteger descintVoterId)
        {
            if (!(strEntityTypeCode == "COM" || strEntityTypeCode == "RCP"))
            {
                this.AppendBlankColumns(intColumn, intColLimit);
            }
            else
            {
                // The ref overload advances the local intColumn, so the blanks below start at the
                // column after the ethics record.
                AppendString(ref intColumn, descstrEthicsRecord.Text);
                if (!(descstrEthicsRecord.Text == ""))
                {
                    this.AppendBlankColumns(intColumn, intColLimit);
                }
                else
                {
                    // The columns to fill are listed before SqlRead is called.
                    TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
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

                    // A zero id means no voter, so the nine name and address columns are written
                    // blank and the method returns before the final count check.
                    if (descintVoterId.Data != 0)
                        sqlvoter.SqlRead(null, descintVoterId.Data);
                    else
                    {
                        this.AppendBlankColumns( intColumn,  intColLimit);
                        return;
                    }

                    // The order of these calls fixes the column order of the output.
                    this.AppendString(ref intColumn, sqlvoter.LastName.Text);
                    this.AppendString(ref intColumn, sqlvoter.FirstName.Text);
                    this.AppendString(ref intColumn, sqlvoter.Title.Text);
                    this.AppendString(ref intColumn, sqlvoter.Suffix.Text);

                    this.AppendString(ref intColumn, sqlvoter.sqladdressDefaultDisplay.Street.Text);
                    this.AppendString(ref intColumn, sqlvoter.sqladdressDefaultDisplay.Street2.Text);
                    this.AppendString(ref intColumn, sqlvoter.sqladdressDefaultDisplay.City.Text);
                    this.AppendString(ref intColumn, sqlvoter.sqladdressDefaultDisplay.State.Text);
                    this.AppendString(ref intColumn, sqlvoter.sqladdressDefaultDisplay.ZipCode.Text);

                    // intColumn was advanced once per field, so it must now be one past the limit;
                    // a mismatch throws with no message.
                    if (!(intColumn == intColLimit + 1))   // (I >= intColLimit + 1) && !flgIndent. Common
                        throw new ExtCore_Exception((String)null);
                }
            }
        }

        /// <summary>
        /// Writes five address columns: street, street 2, the city and state from the lender's ZIP
        /// code record, and the ZIP code itself. So intColLimit must be intColumn + 4.
        /// </summary>
        public void AppendLenderAddress(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Lender sqllender)
        {
            this.AppendString(ref intColumn, sqllender.Street.Text);
            this.AppendString(ref intColumn, sqllender.Street2.Text);
            this.AppendString(ref intColumn, sqllender.sqlzipcode.City.Text);
            this.AppendString(ref intColumn, sqllender.sqlzipcode.State.Text);
            // Trailing hyphens are removed after trimming, so "12345-" becomes "12345" while
            // "12345-6789" is kept.
            this.AppendString(ref intColumn, sqllender.ZipCode.Text.Trim().TrimEnd('-'));

            if (!(intColumn == intColLimit + 1))   // (I >= intColLimit + 1) && !flgIndent. Common
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Writes the filer id in intColumn, then blanks the rest of the block up to intColLimit
        /// whether or not the id is empty.
        /// </summary>
        public void AppendLenderFilerInfo(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Lender sqllender)
        {
            this.AppendString(ref intColumn, sqllender.EntityFilerId.Text);
            if (!(sqllender.EntityFilerId.Text == ""))
            {
                this.AppendBlankColumns(intColumn, intColLimit);
            }
            else
                this.AppendBlankColumns(intColumn, intColLimit);
        }

        /// <summary>
        /// Writes four name columns: last and first name for a person, or the company name and a
        /// blank when CompanyName is set, then two blanks. So intColLimit must be intColumn + 3.
        /// </summary>
        public void AppendLenderName(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Lender sqllender)
        {
            if (sqllender.CompanyName.Text == "")
            {
                this.AppendString(ref intColumn, sqllender.LastName.Text);
                this.AppendString(ref intColumn, sqllender.FirstName.Text);
            }
            else
            {
                this.AppendString(ref intColumn, sqllender.CompanyName.Text);
                this.AppendString(ref intColumn, "");
            }
            this.AppendString(ref intColumn, "");
            this.AppendString(ref intColumn, "");
            if (!(intColumn == intColLimit + 1))   // ITEM( intLimit + 1 ) && !lflg_indent 
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Maps the lender's entity type to a one-column code: CAN and IND give IND, PTY gives PTY,
        /// COM gives SCC, and every other code, an empty one included, gives OTH.
        /// </summary>
        public void AppendLenderType(
        int intColumn,
        TrlCore_SqlTable_Lender sqllender)
        {
            String strValue;

            switch (sqllender.EntityTypeCode.Text)
            {
                case "CAN":
                case "IND":
                    {
                        strValue = "IND";
                        break;
                    }
                case "PTY":
                    {
                        strValue = "PTY";
                        break;
                    }
                case "COM":
                    {
                        strValue = "SCC";
                        break;
                    }
                case "CCM":
                case "ORG":
                case "PAC":
                    {
                        strValue = "OTH";
                        break;
                    }
                default :
                    {
                        strValue = "OTH";
                        break;
                    }
            }

            this.AppendString(intColumn, strValue);
        }
        /// <summary>
        /// The counter must be reset before the next row's first field, which is checked as column
        /// 1; the line break itself comes from Append().
        /// </summary>
        public void AppendNewLine()
        {
            this.NumberColumns = 0;
            this.Append();
        }

        public void AppendPayeeAddress(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Payee sqlpayee)
        {
            // * Appends address of the payee.

            this.AppendString(ref intColumn, sqlpayee.Street.Text);
            // Same five-column layout as AppendLenderAddress, except that city and state come from
            // the payee itself, not from a ZIP code record.
            this.AppendString(ref intColumn, sqlpayee.Street2.Text);
            this.AppendString(ref intColumn, sqlpayee.City.Text);
            this.AppendString(ref intColumn, sqlpayee.State.Text);
            this.AppendString(ref intColumn, sqlpayee.ZipCode.Text.Trim().TrimEnd('-'));

            if (!(intColumn == intColLimit + 1))   // (I >= intColLimit + 1) && !flgIndent. Common
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Writes the payee filer id, then blanks the rest of the block up to intColLimit whether
        /// or not the id is empty.
        /// </summary>
        public void AppendPayeeFilerInfo(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Payee sqlpayee)
        {
            this.AppendString(ref intColumn, sqlpayee.PayeeFilerId.Text);
            if (!(sqlpayee.PayeeFilerId.Text == ""))
            {
                this.AppendBlankColumns(intColumn, intColLimit);
            }
            else
                this.AppendBlankColumns(intColumn, intColLimit);
        }

        /// <summary>
        /// Same four-column name layout as AppendLenderName, so intColLimit must be intColumn + 3.
        /// </summary>
        public void AppendPayeeName(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Payee sqlpayee)
        {
            if (sqlpayee.CompanyName.Text == "")
            {
                this.AppendString(ref intColumn, sqlpayee.LastName.Text);
                this.AppendString(ref intColumn, sqlpayee.FirstName.Text);
            }
            else
            {
                this.AppendString(ref intColumn, sqlpayee.CompanyName.Text);
                this.AppendString(ref intColumn, "");
            }
            this.AppendString(ref intColumn, "");
            this.AppendString(ref intColumn, "");
            if (!(intColumn == intColLimit + 1))   // ITEM( intLimit + 1 ) && !lflg_indent 
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Writes the payee's entity type as one column: CAN and IND give IND, PTY gives PTY, CCM,
        /// COM, PAC and BAL give COM, and anything else gives OTH. Unlike AppendLenderType, COM
        /// stays COM. The code is also returned so the caller can branch on it.
        /// </summary>
        public String AppendPayeeType(
        int intColumn,
        TrlCore_SqlTable_Payee sqlpayee)
        {
            // * Converts the entity type to IND, PTY, COM or OTH.

            String strValue;
            switch (sqlpayee.EntityTypeCode.Text)
            {
                case "CAN":
                case "IND":
                    {
                        strValue = "IND";
                        break;
                    }
                case "PTY":
                    {
                        strValue = "PTY";
                        break;
                    }
                case "CCM":
                case "COM":
                case "PAC":
                case "BAL":
                    {
                        strValue = "COM";
                        break;
                    }
                default :
                    {
                        strValue = "OTH";
                        break;
                    }
            }
            this.AppendString(intColumn, strValue);
            return strValue;
        }

        /// <summary>
        /// Core checked text field. The count check comes before any output, so on a throw nothing
        /// is appended for this column.
        /// </summary>
        public void AppendString(
        int intColumn,
        String strItem)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = "
                    + intColumn.ToString());
            }
            this.Append(strItem);
        }
        /// <summary>
        /// On success the caller's column moves to the next one, so a chain of these calls needs
        /// only the starting column. If AppendString throws, intColumn is left unchanged.
        /// </summary>
        public void AppendString(
        ref int intColumn,
        String strItem)
        {
            this.AppendString(intColumn, strItem);
            intColumn = intColumn + 1;
        }

        /// <summary>
        /// Cuts the text to intMaxLength before Append(String) removes commas and trims, so the
        /// written value can be shorter: "Smith, John" with 6 gives "Smith," and then "Smith".
        /// intMaxLength must not be negative, or Substring throws.
        /// </summary>
        public void AppendString(
        int intColumn,
        String strItem,
        int intMaxLength)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = "
                    + intColumn.ToString());
            }
            if (strItem.Length > intMaxLength)
                strItem = strItem.Substring(0, intMaxLength);
            this.Append(strItem);
        }

        /// <summary>
        /// Length-limited form that also advances the caller's column after a successful write.
        /// </summary>
        public void AppendString(
        ref int intColumn,
        String strItem,
        int intMaxLength)
        {
            this.AppendString(intColumn, strItem, intMaxLength);
            intColumn = intColumn + 1;
        }

        /// <summary>
        /// Checked form of Append(String, Boolean): spaces trimmed, commas kept, no quotes.
        /// </summary>
        public void AppendString(
        int intColumn,
        String strItem,
        Boolean flgItem)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = "
                    + intColumn.ToString());
            }
            this.Append(strItem, flgItem);
        }

        /// <summary>
        /// Left-aligns the text in exactly intLength characters: longer values are cut and shorter
        /// ones padded with spaces on the right, so "AB" with 5 gives "AB   ". Append_Fixed keeps
        /// the padding, which Append(String) would trim away.
        /// </summary>
        public void AppendString_FixedLengthRight(
        int intColumn,
        String strItem,
        int intLength)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = "
                    + intColumn.ToString());
            }
            // Force it to desired length.
            if (strItem.Length > intLength)
                strItem = strItem.Substring(0, intLength);
            while (strItem.Length < intLength)
            {
                // PadRight reaches the full length in one pass, so the loop body runs at most
                // once.
                strItem = strItem.PadRight(intLength);
            }
            //Check if it is correct length.
            if (!(intLength == strItem.Length))
            {
                // This check runs after the cut and pad above, which already give exactly
                // intLength characters for any non-negative intLength.
                throw new ExtCore_Exception(
                    "Column not correct length, intColumn = "
                    + intColumn.ToString());
            }
            this.Append_Fixed(strItem, false);
        }

        public void AppendString_FixedLengthRight(
        ref int intColumn,
        String strItem,
        int intLength)
        {
            this.AppendString_FixedLengthRight(intColumn, strItem, intLength);
            intColumn = intColumn + 1;
        }

        /// <summary>
        /// Like AppendString_FixedLengthRight, but fills with '0' on the right, one character per
        /// pass, so "12" with 5 gives "12000".
        /// </summary>
        public void AppendString_ZeroFillRight(
        int intColumn,
        String strItem,
        int intLength)
        {
            this.NumberColumns++;
            if (!(intColumn == this.NumberColumns))
            {
                throw new ExtCore_Exception(
                    "Column out of sequence, intColumn = "
                    + intColumn.ToString());
            }
            // Force it to desired length.
            if (strItem.Length > intLength)
                strItem = strItem.Substring(0, intLength);
            while (strItem.Length < intLength)
            {
                strItem = strItem + "0";
            }
            //Check if it is correct length.
            if (!(intLength == strItem.Length))
            {
                throw new ExtCore_Exception(
                    "Column not correct length, intColumn = " +
                    intColumn.ToString());
            }
            this.Append_Fixed(strItem, false);
        }

        public void AppendString_ZeroFillRight(
        ref int intColumn,
        String strItem,
        int intLength)
        {
            this.AppendString_ZeroFillRight(intColumn, strItem, intLength);
            intColumn = intColumn + 1;
        }

        /// <summary>
        /// Writes the voter's default display address as five columns in the same order as the
        /// payee and lender addresses, so intColLimit must be intColumn + 4.
        /// </summary>
        public void AppendVoterAddress(
        int intColumn, 
        int intColLimit, 
        TrlCore_SqlTable_Voter sqlvoter)
        {
            // * Appends the voter address.

            TrlCore_SqlTable_Address sqladdress = sqlvoter.sqladdressDefaultDisplay;

            this.AppendString(ref intColumn, sqladdress.Street.Text);
            this.AppendString(ref intColumn, sqladdress.Street2.Text);
            this.AppendString(ref intColumn, sqladdress.City.Text);
            this.AppendString(ref intColumn, sqladdress.State.Text);
            this.AppendString(ref intColumn, sqladdress.ZipCode.Text.Trim().TrimEnd('-'));

            if (!(intColumn == intColLimit + 1))   // (I >= intColLimit + 1) && !flgIndent. Common
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Contributor types 1, 5 and 6 get the whole block blank. Any other type writes the filer
        /// id first. A non-empty id blanks the rest; an empty one fills nine columns from the
        /// treasurer's voter record, making ten columns, so in that case intColLimit must be
        /// intColumn + 9.
        /// </summary>
        public void AppendVoterFilerInfo(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Voter sqlvoter)
        {
            // * Appends the voter filer info.

            switch (sqlvoter.ContributorTypeId.Data)
            {   //##     * If the contributor type is individual or family,
                case 1:
                case 5:
                case 6:
                    {
                        AppendBlankColumns(intColumn, intColLimit);
                        break;
                    }
                default:
                    {
                        this.AppendString(ref intColumn, sqlvoter.EntityFilerId.Text);
                        if (!(sqlvoter.EntityFilerId.Text == ""))
                        {
                            this.AppendBlankColumns(intColumn, intColLimit);
                        }
                        else
                        {
                            //* * Otherwise, use the voter data of the committee treasurer.
                            TrlCore_SqlTable_Voter sqlvotertreasurer = new TrlCore_SqlTable_Voter(context);
                            sqlvotertreasurer.JoinOuter_DefaultDisplayAddress();
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.LastName);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.FirstName);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Title);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Suffix);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Occupation);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Employer);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.sqladdressDefaultDisplay.Street);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.sqladdressDefaultDisplay.Street2);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.sqladdressDefaultDisplay.City);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.sqladdressDefaultDisplay.State);
                            sqlvotertreasurer.SelectColumn(sqlvotertreasurer.sqladdressDefaultDisplay.ZipCode);

                            // With a zero treasurer id no read is made, yet the nine columns below
                            // are still written from the table object as constructed.
                            if (sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId.Data != 0)
                                sqlvotertreasurer.SqlRead(null, sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId.Data);

                            this.AppendString(ref intColumn, sqlvotertreasurer.LastName.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.FirstName.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.Title.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.Suffix.Text);

                            this.AppendString(ref intColumn, sqlvotertreasurer.sqladdressDefaultDisplay.Street.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.sqladdressDefaultDisplay.Street2.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.sqladdressDefaultDisplay.City.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.sqladdressDefaultDisplay.State.Text);
                            this.AppendString(ref intColumn, sqlvotertreasurer.sqladdressDefaultDisplay.ZipCode.Text);

                            // intColumn must now be one past the limit, or the method throws with
                            // no message.
                            if (!(intColumn == intColLimit + 1))   // (I >= intColLimit + 1) && !flgIndent. Common
                                throw new ExtCore_Exception((String)null);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes four columns: last and first name, or, when the last name is empty, the first
        /// name in the first column and a blank second; then title and suffix. So intColLimit must
        /// be intColumn + 3.
        /// </summary>
        public void AppendVoterName(
        int intColumn,
        int intColLimit,
        TrlCore_SqlTable_Voter sqlvoter)
        {
            //    * Appends the voter name.
            if (sqlvoter.LastName.Text == "")
            {
                this.AppendString(ref intColumn, sqlvoter.FirstName.Text);
                this.AppendString(ref intColumn, "");
            }
            else
            {
                this.AppendString(ref intColumn, sqlvoter.LastName.Text);
                this.AppendString(ref intColumn, sqlvoter.FirstName.Text);
            }
            this.AppendString(ref intColumn, sqlvoter.Title.Text);
            this.AppendString(ref intColumn, sqlvoter.Suffix.Text);

            if (!(intColumn == intColLimit + 1))   // ITEM( intLimit + 1 ) && !lflg_indent 
                throw new ExtCore_Exception((String)null);
        }

        /// <summary>
        /// Maps contributor type ids 1, 5 and 6 to IND, 7 to PTY and every other id to OTH, and
        /// writes the code as one checked column.
        /// </summary>
        public void AppendVoterType(
            int intColumn,
            TrlCore_SqlTable_Voter sqlvoter)
        {
            //    * Convert entity type to IND, PTY, or OTH

            String strEntityType;
            switch (sqlvoter.ContributorTypeId.Data) // TrlCore_EnumContributorTypeId
            {
                case 1:
                case 5:
                case 6:
                    {
                        strEntityType = "IND";
                        break;
                    }
                case 7:
                    {
                        strEntityType = "PTY";
                        break;
                    }
                default:
                    {
                        strEntityType = "OTH";
                        break;
                    }
            }
            AppendString(intColumn, strEntityType);
        }

        /// <summary>
        /// Returns the text built so far without clearing the builder, so a second call gives the
        /// same text.
        /// </summary>
        public override String ToString()
        {
            return stringbuilder.ToString();
        }

        /// <summary>
        /// Removes every space in the whole builder, not just at the ends, including spaces inside
        /// values and fixed-length padding. When strColumnDelimitor is a space, the delimiters are
        /// removed too.
        /// </summary>
        public void Trim()
        {
            stringbuilder.Replace(" ", "");
        }
        #endregion



        #endregion



    }



}
