/*
 * Static string helpers for padding and quoting, CSV and export values, character-class tests,
 * edits to fixed-width lines through ExtCore_ColRange, and small tokenizers for C#-style and
 * SQL-style lines. The tokenizers share one cursor passed by ref: each helper starts reading at
 * intSrc, moves it past what it consumed and returns the token, so the caller loops until the
 * cursor reaches the end of the line. The column-range methods cut a line into the text before the
 * range (SubstringBefore), the range itself (Substring) and the text after it (SubstringAfter),
 * change one part, then glue the parts back together. The class has no fields, so calls share no
 * state, and every ExtCore_Context parameter is only passed on to other calls. Many helpers build
 * their result by concatenating inside a loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ExtCore
{
    public static class ExtCore_String
    {
        /// <summary>
        /// Right-pads with intLen spaces by delegating to the char overload, e.g. ("ab", 3) gives
        /// "ab" followed by three spaces.
        /// </summary>
        public static string Append(ExtCore_Context context, string strInput, int intLen)
        {
            return ExtCore_String.Append(context, strInput, ' ', intLen);
        }
        /// <summary>
        /// Adds intLen copies of chrWork to the end. A zero or negative intLen skips the loop and
        /// returns the input unchanged.
        /// </summary>
        public static string Append(ExtCore_Context context, string strInput, char chrWork, int intLen)
        {
            string result;

            result = strInput;
            for (int ii = 0; ii < intLen; ii++)
            {
                result += chrWork.ToString();
            }

            return result;
        }
        public static string Append(ExtCore_Context context, string strInput, char chrWork)
        {
            return strInput + chrWork.ToString();
        }
        public static string Append(ExtCore_Context context, string strInput, string strwork)
        {
            return strInput + strwork;
        }
        /// <summary>
        /// An empty string stays empty, so no lone colon is produced, and text that already ends in
        /// ':' is not given a second one; "Name" becomes "Name:".
        /// </summary>
        public static string AppendColonIfNecessary(ExtCore_Context context, string strText)
        {
            if (strText.Length == 0)
            {
                return strText;
            }
            if (strText.EndsWith(":"))
            {
                return strText;
            }

            strText += ":";
            return strText;
        }
        /// <summary>
        /// Only the exact empty string suppresses the suffix; a string of blanks still counts as
        /// non-empty and gets strAppend.
        /// </summary>
        public static string AppendIfNotEmpty(ExtCore_Context context, string strValue, string strAppend)
        {
            if (strValue != "")
            {
                strValue = strValue + strAppend;
            }

            return strValue;
        }
        /// <summary>
        /// Adds one value to a comma-separated line. The comma goes on before the type test, so a
        /// DBNull still adds an empty field and later values keep their positions. Strings are
        /// double-quoted with inner quotes doubled, bools come from ExtCore_Bool.GetExportText, and
        /// decimals and ints use ToString. Any other type throws, and so does null, because it
        /// matches none of the is tests. Example: "" plus the string a"b gives "a""b" in quotes;
        /// adding 5 then gives that quoted text followed by ",5".
        /// </summary>
        public static string AppendItem(ExtCore_Context context, string strLine, object objValue)
        {
            string strWork;

            // The comma is only added after existing content, so the first value in a line has no
            // leading comma.
            if (strLine.Length != 0)
            {
                strLine += ",";
            }

            if (objValue is System.DBNull)
            {
                return strLine;
            }

            // Strings go through GetLiteralDouble, so commas inside a value stay inside its
            // quotes.
            if (objValue is string)
            {
                strWork = (string)objValue;
                strWork = ExtCore_String.GetLiteralDouble(context, strWork);
                strLine += strWork; 
                return strLine;
            }

            if (objValue is bool)
            {
                bool flgValue = (bool)objValue;
                string strWork2 = ExtCore_Bool.GetExportText(context, flgValue);
                strLine += strWork2; 
                return strLine;
            }

            if (objValue is Decimal)
            {
                Decimal decValue = (Decimal)objValue;
                strLine += decValue.ToString();
                return strLine;
            }

            if (objValue is int)
            {
                int intValue = (int)objValue;
                strLine += intValue.ToString();
                return strLine;
            }

            // Reached only for types that none of the branches above accept.
            throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(AppendItem), 97);
        }
        /// <summary>
        /// Indents with spaces by delegating to the char overload.
        /// </summary>
        public static string AppendNested(ExtCore_Context context, string strInput, int intNestingLevel)
        {
            return AppendNested(context, strInput, ' ', intNestingLevel);
        }
        /// <summary>
        /// Despite the name, the fill is put before the input: three characters per nesting level.
        /// Level 2 with ' ' gives six blanks, then strInput. Level 0 or below adds nothing.
        /// </summary>
        public static string AppendNested(ExtCore_Context context, string strInput, char chrWork, int intNestingLevel)
        {
            int intFinal;
            string result;

            result = "";
            // Three fill characters per level; this multiplier sets the indent width of every
            // nested line.
            intFinal = intNestingLevel * 3;
            for (int ii = 0; ii < intFinal; ii++)
            {
                result += chrWork.ToString();
            }
            result += strInput;

            return result;
        }
        /// <summary>
        /// Right-pads to exactly intLen characters. Longer input is returned as is and never cut.
        /// Example ("abc", '.', 5) gives "abc..".
        /// </summary>
        public static string AppendToLength(ExtCore_Context context, string strInput, char chrWork, int intLen)
        {
            int intAdd;

            // Guard for input already at or past the target length. It also keeps intAdd from
            // going negative.
            if (strInput.Length >= intLen)
            {
                return strInput;
            }

            intAdd = intLen - strInput.Length;
            return Append(context, strInput, chrWork, intAdd);
        }
        /// <summary>
        /// Space-padding form of AppendToLength.
        /// </summary>
        public static string AppendToLength(ExtCore_Context context, string strInput, int intLen)
        {
            return ExtCore_String.AppendToLength(context, strInput, ' ', intLen);
        }
        /// <summary>
        /// Removes only trailing whitespace; leading blanks and the full length of the text
        /// otherwise stay.
        /// </summary>
        public static string Assign_Truncate(ExtCore_Context context, string strSource)
        {
            return strSource.TrimEnd();
        }
        /// <summary>
        /// Blanks out the column range of a line. If the line is no longer than colrange.LimitCol,
        /// only the text before the range is returned, so the range and anything after it are
        /// dropped. Otherwise the text before the range is padded with spaces to LimitCol and the
        /// text from colrange.NextOffset on is appended, which leaves the range as blanks and keeps
        /// later text in its columns.
        /// </summary>
        public static string Blank(ExtCore_Context context, string strInput, ExtCore_ColRange colrange)
        {
            string strResult;

            if (strInput.Length <= colrange.LimitCol)
            {
                strResult = ExtCore_String.SubstringBefore(context, strInput, colrange);
                return strResult;
            }

            strResult = ExtCore_String.SubstringBefore(context, strInput, colrange);
            strResult = strResult.PadRight(colrange.LimitCol);
            strResult += ExtCore_String.SubstringAfter(context, strInput, colrange);

            return strResult;
        }
        /// <summary>
        /// Compares with trailing whitespace ignored, so "ab  " and "ab" compare equal (0). The
        /// result follows string.Compare: negative, zero or positive, culture-sensitive, and
        /// case-insensitive when flgIgnoreCase is set.
        /// </summary>
        public static int CompareTruncated(ExtCore_Context context, string strValue1, string strValue2, bool flgIgnoreCase)
        {
            strValue1 = strValue1.TrimEnd();
            strValue2 = strValue2.TrimEnd();
            return string.Compare(strValue1, strValue2, flgIgnoreCase);
        }
        /// <summary>
        /// Extension method that turns line feeds and carriage returns into the two-character text
        /// sequences backslash-n and backslash-r, and puts a backslash before each single quote.
        /// </summary>
        public static string EscapeHtml(this string strInput)
        {
            strInput = strInput.Replace("\n", "\\n");
            strInput = strInput.Replace("\r", "\\r");
            strInput = strInput.Replace("'", "\\'");
            return strInput;
        }
        /// <summary>
        /// Scans from the end for the last '.'. If the loop finishes without a break, intPosn has
        /// counted down to -1, and that is the "not found" result. "a.b.c" gives 3, "abc" gives -1,
        /// "" gives -1.
        /// </summary>
        public static int FindLastPeriod(ExtCore_Context context, string strInput)
        {
            int intPosn;
            char chrWork;

            for (intPosn = strInput.Length - 1; intPosn >= 0; intPosn--)
            {
                chrWork = strInput[intPosn];
                if (chrWork == '.')
                {
                    break;
                }
            }

            return intPosn;
        }
        /// <summary>
        /// Maps each byte to the char with the same code (0 to 255). For text whose chars are all
        /// below 256 it reverses GetBinaryFromString_8BitChars.
        /// </summary>
        public static string FromByteArray_8BitChars(ExtCore_Context context, byte[] bytes)
        {
            string strResult;

            strResult = "";
            for (int ii = 0; ii < bytes.Length; ii++)
            {
                strResult += ((char)bytes[ii]).ToString();
            }

            return strResult;
        }
        /// <summary>
        /// Makes one byte per char. The cast keeps only the low 8 bits, so in the default unchecked
        /// context a char above 255 does not round-trip.
        /// </summary>
        public static byte[] GetBinaryFromString_8BitChars(ExtCore_Context context, string strSource)
        {
            byte[] bytes;

            bytes = new byte[strSource.Length];
            for (int ii = 0; ii < strSource.Length; ii++)
            {
                bytes[ii] = (byte)strSource[ii];
            }

            return bytes;
        }
        /// <summary>
        /// Counts only ASCII letters; digits, punctuation, blanks and accented letters are in
        /// neither count. IsLowerCase, IsUpperCase and IsMixedCase decide from these two totals.
        /// </summary>
        public static void GetCaseCount(ExtCore_Context context, string strValue, out int intCountLower, out int intCountUpper)
        {
            char chrCurrent;

            intCountLower = 0;
            intCountUpper = 0;

            for (int ii = 0; ii < strValue.Length; ii++)
            {
                chrCurrent = strValue[ii];
                if (chrCurrent >= 'a' && chrCurrent <= 'z')
                {
                    intCountLower++;
                }
                else if (chrCurrent >= 'A' && chrCurrent <= 'Z')
                {
                    intCountUpper++;
                }
            }
        }
        /// <summary>
        /// Counts exact matches of one char; the comparison is ordinal, so case matters.
        /// </summary>
        public static int GetCount(ExtCore_Context context, string strText, char chrSearch)
        {
            int intCount;

            intCount = 0;
            for (int ii = 0; ii < strText.Length; ii++)
            {
                if (strText[ii] == chrSearch)
                {
                    intCount++;
                }
            }

            return intCount;
        }
        /// <summary>
        /// Counts every char outside '0' to '9', which includes blanks, signs and decimal points;
        /// "-12.5" gives 2.
        /// </summary>
        public static int GetCountNonNumeric(ExtCore_Context context, string strText)
        {
            int intCount;
            char chrCurrent;

            intCount = 0;
            for (int ii = 0; ii < strText.Length; ii++)
            {
                chrCurrent = strText[ii];
                if (chrCurrent < '0' || chrCurrent > '9')
                {
                    intCount++;
                }
            }

            return intCount;
        }
        /// <summary>
        /// Makes a CSV field, quoting only when needed. Empty input and values without a quote or
        /// comma come back unchanged. Otherwise the value is wrapped in double quotes with each
        /// inner quote doubled, so a,b becomes "a,b" in quotes and say "hi" becomes "say ""hi""" in
        /// quotes.
        /// </summary>
        public static string GetCsvValue(ExtCore_Context context, string strSource)
        {
            string strResult = "";

            if (strSource == "")
            {
                return strSource;
            }

            if (strSource.IndexOf('"') == -1 && strSource.IndexOf(',') == -1)
            {
                return strSource;
            }

            strResult = "\"";
            for (int ii = 0; ii < strSource.Length; ii++)
            {
                if (strSource[ii] == '"')
                {
                    strResult += "\"\"";
                }
                else
                {
                    strResult += strSource[ii].ToString();
                }
            }

            strResult += "\"";
            return strResult;
        }
        /// <summary>
        /// Turns one value into export text. Null becomes a pair of double quotes (an empty quoted
        /// string). A bool uses bool.ToString ("True"/"False"). Decimal, int and long use ToString,
        /// and strings are double-quoted with GetLiteralDouble. Any other type, DBNull included,
        /// throws with the type name in the message.
        /// </summary>
        public static string GetExportValue(ExtCore_Context context, object objValue)
        {
            DateTime dtmValue;
            bool flgValue;
            decimal decValue;
            int intValue;
            long lngValue;
            string strValue;

            if (objValue == null)
            {
                return "\"\"";
            }

            if (objValue is bool)
            {
                flgValue = (bool)objValue;
                return flgValue.ToString();
            }

            if (objValue is DateTime)
            {
                dtmValue = (DateTime)objValue;
                // The midnight test looks only at hour, minute and second, so a time with nonzero
                // milliseconds but zero seconds still gets the date-only yyyyMMdd form; any other
                // time adds " HH:mm:ss" in 24-hour form.
                if (dtmValue.Hour == 0 && dtmValue.Minute == 0 && dtmValue.Second == 0)
                {
                    return dtmValue.ToString("yyyyMMdd");
                }
                else
                {
                    return dtmValue.ToString("yyyyMMdd HH:mm:ss");
                }
            }

            if (objValue is Decimal)
            {
                decValue = (Decimal)objValue;
                return decValue.ToString();
            }

            if (objValue is int)
            {
                intValue = (int)objValue;
                return intValue.ToString();
            }

            if (objValue is long)
            {
                lngValue = (long)objValue;
                return lngValue.ToString();
            }

            if (objValue is string)
            {
                strValue = (string)objValue;
                return ExtCore_String.GetLiteralDouble(context, strValue);
            }

            throw new ExtCore_Exception("Type \"" + objValue.GetType().Name + "\" not supported.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(ExtCore_String.GetExportValue), 328);
        }
        /// <summary>
        /// Joins two values with one comma and no quoting, so commas inside either value are not
        /// protected.
        /// </summary>
        public static string GetList(ExtCore_Context context, string str1, string str2)
        {
            return str1 + "," + str2;
        }
        /// <summary>
        /// Wraps the text in single quotes and doubles each inner single quote, the SQL
        /// string-literal form: it's becomes 'it''s' (with the outer quotes). An empty source gives
        /// ''.
        /// </summary>
        public static string GetLiteral(ExtCore_Context context, string strSource)
        {
            string strResult;

            strResult = "'";
            for (int ii = 0; ii < strSource.Length; ii++)
            {
                if (strSource[ii] == '\'')
                {
                    strResult += "''";
                }
                else
                {
                    strResult += strSource[ii].ToString();
                }
            }

            strResult += "'";
            return strResult;
        }
        /// <summary>
        /// Double-quote form of GetLiteral. A source with no '"' takes the fast path and is just
        /// wrapped; otherwise each inner quote is doubled, so a"b becomes "a""b" with outer quotes.
        /// </summary>
        public static string GetLiteralDouble(ExtCore_Context context, string strSource)
        {
            string strResult;

            if (strSource.IndexOf('"') == -1)
            {
                strResult = "\"" + strSource + "\""; 
                return strResult;
            }

            strResult = "\"";
            for (int ii = 0; ii < strSource.Length; ii++)
            {
                if (strSource[ii] == '"')
                {
                    strResult += "\"\"";
                }
                else
                {
                    strResult += strSource[ii].ToString();
                }
            }

            strResult += "\"";
            return strResult;
        }
        /// <summary>
        /// Cuts the source to intMaxLength before quoting, so the limit counts source chars. The
        /// result can be longer by the two outer quotes plus one extra char per doubled inner
        /// quote.
        /// </summary>
        public static string GetLiteralDouble(ExtCore_Context context, string strSource, int intMaxLength)
        {
            if (strSource.Length > intMaxLength)
            {
                strSource = strSource.Substring(0, intMaxLength);
            }

            return GetLiteralDouble(context, strSource);
        }
        /// <summary>
        /// Wraps in double quotes with no escaping; unlike GetLiteralDouble, inner quotes are left
        /// as they are.
        /// </summary>
        public static string GetQuoted(ExtCore_Context context, string strSource)
        {
            return "\"" + strSource + "\"";
        }
        /// <summary>
        /// Cuts long text so that the result, "..." included, is exactly intMaxLength chars:
        /// ("abcdefgh", 6) gives "abc...". When cutting is needed and intMaxLength is below 3, the
        /// Substring length is negative and string.Substring throws.
        /// </summary>
        public static string GetShortText(ExtCore_Context context, string strSource, int intMaxLength)
        {
            if (strSource.Length <= intMaxLength)
            {
                return strSource;
            }

            return strSource.Substring(0, intMaxLength - 3) + "...";
        }
        /// <summary>
        /// Length after removing leading and trailing whitespace; an all-blank string gives 0.
        /// </summary>
        public static int GetTrimmedLength(ExtCore_Context context, string strValue)
        {
            strValue = strValue.Trim();
            return strValue.Length;
        }
        /// <summary>
        /// Ordinal, case-sensitive inequality; two nulls count as unchanged.
        /// </summary>
        public static bool IfChanged(ExtCore_Context context, string str1, string str2)
        {
            if (str1 != str2)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// A DBNull value always counts as changed. Any other non-string object fails the cast with
        /// InvalidCastException, while null casts to a null string and is compared normally.
        /// </summary>
        public static bool IfChanged(ExtCore_Context context, string str1, object obj2)
        {
            string str2;

            if (obj2 is System.DBNull)
            {
                return true;
            }

            str2 = (string)obj2;
            return ExtCore_String.IfChanged(context, str1, str2);
        }
        /// <summary>
        /// Inserts text at intOffset inside a column range of a line. VerifyOffsetWithinRange runs
        /// first, on the column range. The line is trimmed at the end and padded so that intOffset
        /// exists: "ab" with offset 4 is padded to five chars and the insert lands at index 4. The
        /// result is then cut to colrange.LimitOffset chars. If the trimmed line ended at or before
        /// LimitOffset, trailing blanks are trimmed and it is returned. Otherwise the text from
        /// colrange.NextOffset on is added back, so later columns survive the insert.
        /// </summary>
        public static string Insert(ExtCore_Context context, string strInput, ExtCore_ColRange colrange, int intOffset, string strInsert)
        {
            int intLimit;
            string strResult;

            colrange.VerifyOffsetWithinRange(intOffset);

            strInput = strInput.TrimEnd();

            // Last index of the trimmed input; it decides whether text after the range has to be
            // put back.
            intLimit = strInput.Length - 1;
            strResult = strInput.PadRight(intOffset + 1);

            strResult = strResult.Insert(intOffset, strInsert);
            strResult = ExtCore_String.Truncate(context, strResult, colrange.LimitOffset);

            if (intLimit <= colrange.LimitOffset)
            {
                strResult = strResult.TrimEnd();
                return strResult;
            }

            strResult += ExtCore_String.SubstringAfter(context, strInput, colrange);

            return strResult;
        }
        /// <summary>
        /// True only for the char '0'.
        /// </summary>
        public static bool IsAllZero(ExtCore_Context context, char chrWork)
        {
            if (chrWork != '0')
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True only for a non-empty string made entirely of '0'. The empty string is not treated
        /// as all zeros, so "" gives false and "000" gives true.
        /// </summary>
        public static bool IsAllZero(ExtCore_Context context, string strWork)
        {
            if (strWork.Length == 0)
            {
                return false;
            }

            for (int ii = 0; ii < strWork.Length; ii++)
            {
                if (strWork[ii] != '0')
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// True only for the space char; tabs and other whitespace give false.
        /// </summary>
        public static bool IsBlank(ExtCore_Context context, char chrWork)
        {
            if (chrWork != ' ')
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True only for a non-empty string of spaces; "" and a string with a tab both give false.
        /// </summary>
        public static bool IsBlank(ExtCore_Context context, string strWork)
        {
            if (strWork.Length == 0)
            {
                return false;
            }

            for (int ii = 0; ii < strWork.Length; ii++)
            {
                if (strWork[ii] != ' ')
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Throws on an empty string. Otherwise it tests just the last char through IsNumeric, so
        /// only '0' to '9' count. TruncateDigits checks the length first to avoid the throw.
        /// </summary>
        public static bool IsLastCharNumeric(ExtCore_Context context, string strInput)
        {
            if (strInput.Length < 1)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(IsLastCharNumeric), 520);
            }

            if (ExtCore_String.IsNumeric(context, strInput.Substring(strInput.Length - 1, 1)))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// True when there is at least one lowercase ASCII letter and no uppercase one; "abc1"
        /// gives true, "123" and "" give false.
        /// </summary>
        public static bool IsLowerCase(ExtCore_Context context, string strValue)
        {
            int intCountLower;
            int intCountUpper;

            ExtCore_String.GetCaseCount(context, strValue, out intCountLower, out intCountUpper);
            if (intCountUpper == 0 && intCountLower != 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// True only when both lowercase and uppercase ASCII letters appear; non-letters are
        /// ignored.
        /// </summary>
        public static bool IsMixedCase(ExtCore_Context context, string strValue)
        {
            int intCountLower;
            int intCountUpper;

            ExtCore_String.GetCaseCount(context, strValue, out intCountLower, out intCountUpper);
            if (intCountLower != 0 && intCountUpper != 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Counts switches between runs of lowercase and uppercase ASCII letters and returns true
        /// when there is more than one switch. intLast holds 0 before any letter, 1 after lowercase
        /// and 2 after uppercase; non-letters leave it unchanged. "Hello" has one switch and gives
        /// false, while "aBc" and "camelCase" each have two and give true.
        /// </summary>
        public static bool IsMultiCaseChanges(ExtCore_Context context, string strValue)
        {
            int intCountLower;
            int intCountUpper;
            char chrCurrent;
            int intLast = 0;
            int intChanges = 0;

            intCountLower = 0;
            intCountUpper = 0;
            for (int ii = 0; ii < strValue.Length; ii++)
            {
                chrCurrent = strValue[ii];
                if (chrCurrent >= 'a' && chrCurrent <= 'z')
                {
                    // The first letter seen only sets the current case; later letters add a change
                    // when the case differs from intLast.
                    if (intLast == 0)
                    {
                        intLast = 1;
                    }
                    else
                    if (intLast != 1)
                    {
                        intChanges++;
                        intLast = 1;
                    }
                    intCountLower++;
                }
                else if (chrCurrent >= 'A' && chrCurrent <= 'Z')
                {
                    if (intLast == 0)
                    {
                        intLast = 2;
                    }
                    else
                    if (intLast != 2)
                    {
                        intChanges++;
                        intLast = 2;
                    }
                    intCountUpper++;
                }
            }
            // A single switch, as in a capitalized word, is not enough; at least two are required.
            if (intChanges > 1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Accepts only ASCII digits, so no sign, blank or decimal point; "" gives false and "007"
        /// gives true.
        /// </summary>
        public static bool IsNumeric(ExtCore_Context context, string strWork)
        {
            char chrWork;

            if (strWork.Length == 0)
            {
                return false;
            }

            for (int ii = 0; ii < strWork.Length; ii++)
            {
                chrWork = strWork[ii];
                if (chrWork < '0' || chrWork > '9')
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Accepts whatever decimal.Parse takes under the current culture, such as signs, decimal
        /// separators and surrounding blanks. Any exception, including overflow or null input,
        /// gives false.
        /// </summary>
        public static bool IsNumericDecimal(ExtCore_Context context, string strWork)
        {
            try
            {
                decimal decResult = decimal.Parse(strWork);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Accepts any mix of digits and spaces, so an all-blank string is true; the empty string
        /// is false.
        /// </summary>
        public static bool IsNumericOrBlank(ExtCore_Context context, string strWork)
        {
            char chrWork;

            if (strWork.Length == 0)
            {
                return false;
            }

            for (int ii = 0; ii < strWork.Length; ii++)
            {
                chrWork = strWork[ii];
                if (chrWork != ' ')
                {
                    if (chrWork < '0' || chrWork > '9')
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// True when there is at least one uppercase ASCII letter and no lowercase one; "ABC-1"
        /// gives true.
        /// </summary>
        public static bool IsUpperCase(ExtCore_Context context, string strValue)
        {
            int intCountLower;
            int intCountUpper;

            ExtCore_String.GetCaseCount(context, strValue, out intCountLower, out intCountUpper);
            if (intCountLower == 0 && intCountUpper != 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Moves intSrc forward to the first blank, hyphen or comma without consuming it. If none
        /// follows, intSrc ends at strLine.Length. A start at or past the end leaves intSrc
        /// unchanged.
        /// </summary>
        public static void Parse_SearchForBlankCommaOrHyphen(ExtCore_Context context, string strLine, ref int intSrc)
        {
            while(intSrc < strLine.Length)
            {
                if (strLine[intSrc] == ' ' || strLine[intSrc] == '-' || strLine[intSrc] == ',')
                {
                    break;
                }
                intSrc++;
            }
        }
        /// <summary>
        /// Skips blanks only; tabs and other whitespace stop the scan. intSrc ends at the first
        /// non-blank or at strLine.Length.
        /// </summary>
        public static void Parse_SearchForNonBlank(ExtCore_Context context, string strLine, ref int intSrc)
        {
            while(intSrc < strLine.Length)
            {
                if (strLine[intSrc] != ' ')
                {
                    break;
                }
                intSrc++;
            }
        }
        /// <summary>
        /// Returns the next C#-style token from intSrc and moves intSrc past it. After leading
        /// blanks are skipped, reaching the end returns null, which tells the caller's loop to
        /// stop. Operators take their two-char form when the second char matches, and a "//"
        /// comment takes the rest of the line as one token. Quotes go to ParseCSharp_Literal and
        /// everything else to ParseCSharp_NonLiteral. Example: "a+=1;" gives "a", "+=", "1", ";".
        /// </summary>
        public static string ParseCSharp_GetNextToken(ExtCore_Context context, string strLine, ref int intSrc)
        {
            int intNext;
            string strToken = null;

            ExtCore_String.Parse_SearchForNonBlank(context, strLine, ref intSrc);
            if (intSrc >= strLine.Length)
            {
                return null;
            }

            // The operator cases share one shape: the intNext == strLine.Length check keeps the
            // lookahead from indexing past the end, and the extra intSrc++ in a two-char branch
            // combines with the final intSrc++ to consume both chars.
            switch (strLine[intSrc])
            {
                case '=':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "=";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "==";
                    }
                    else
                    {
                        strToken = "=";
                    }
                    intSrc++;
                    break;
                case '+':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "+";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "+=";
                    }
                    else if (strLine[intNext] == '+')
                    {
                        intSrc++;
                        // Longer operators are not joined: "<<=" comes out as "<<" then "=", and
                        // "=>" as "=" then ">".
                        strToken = "++";
                    }
                    else
                    {
                        strToken = "+";
                    }
                    intSrc++;
                    break;
                case '-':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "-";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "-=";
                    }
                    else if (strLine[intNext] == '-')
                    {
                        intSrc++;
                        strToken = "--";
                    }
                    else
                    {
                        strToken = "-";
                    }
                    intSrc++;
                    break;
                case '*':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "*";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "*=";
                    }
                    else
                    {
                        strToken = "*";
                    }
                    intSrc++;
                    break;
                case '^':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "^";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "^=";
                    }
                    else
                    {
                        strToken = "^";
                    }
                    intSrc++;
                    break;
                case '<':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "<";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "<=";
                    }
                    else if (strLine[intNext] == '<')
                    {
                        intSrc++;
                        strToken = "<<";
                    }
                    else
                    {
                        strToken = "<";
                    }
                    intSrc++;
                    break;
                case '>':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = ">";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = ">=";
                    }
                    else if (strLine[intNext] == '>')
                    {
                        intSrc++;
                        strToken = ">>";
                    }
                    else
                    {
                        strToken = ">";
                    }
                    intSrc++;
                    break;
                case '!':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "!";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "!=";
                    }
                    else
                    {
                        strToken = "!";
                    }
                    intSrc++;
                    break;
                case '~':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "~";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "~=";
                    }
                    else
                    {
                        strToken = "~";
                    }
                    intSrc++;
                    break;
                case '&':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "&";
                    }
                    else if (strLine[intNext] == '&')
                    {
                        intSrc++;
                        strToken = "&&";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "&=";
                    }
                    else
                    {
                        strToken = "&";
                    }
                    intSrc++;
                    break;
                case '|':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = "|";
                    }
                    else if (strLine[intNext] == '|')
                    {
                        intSrc++;
                        strToken = "||";
                    }
                    else if (strLine[intNext] == '=')
                    {
                        intSrc++;
                        strToken = "|=";
                    }
                    else
                    {
                        strToken = "|";
                    }
                    intSrc++;
                    break;
                // Each of these punctuation chars is always a one-char token.
                case '(':
                case ')':
                case ',':
                case '.':
                case ':':
                case ';':
                case '?':
                case '[':
                case ']':
                case '{':
                case '}':
                    strToken = strLine.Substring(intSrc, 1);
                    intSrc++;
                    break;
                // '/' can be division, "/=" (both chars consumed at once), or the start of a line
                // comment, whose token runs to the end of the line and leaves intSrc at
                // strLine.Length.
                case '/':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = strLine.Substring(intSrc, 1);
                        intSrc++;
                        break;
                    }
                    if (strLine[intNext] == '=')
                    {
                        strToken = "/=";
                        intSrc += 2;
                        break;
                    }
                    // Line comments are returned whole, "//" included, so the next call returns
                    // null.
                    if (strLine[intNext] == '/')
                    {
                        strToken = strLine.Substring(intSrc);
                        intSrc = strLine.Length;
                        break;
                    }
                    strToken = strLine.Substring(intSrc, 1);
                    intSrc++;
                    break;
                // Same shape as '/': "%=" when an '=' follows, otherwise a lone '%'.
                case '%':
                    intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        strToken = strLine.Substring(intSrc, 1);
                        intSrc++;
                        break;
                    }
                    if (strLine[intNext] == '=')
                    {
                        strToken = "%=";
                        intSrc += 2;
                        break;
                    }
                    strToken = strLine.Substring(intSrc, 1);
                    intSrc++;
                    break;
                // Both double and single quotes start a literal; the quote char is passed along so
                // only the same quote can close it.
                case '"':
                case '\'':
                    strToken = ExtCore_String.ParseCSharp_Literal(context, strLine, ref intSrc);
                    break;
                // Everything else is a word or number. Every char that ParseCSharp_NonLiteral
                // stops on is handled by an earlier case or skipped as a blank, so this branch
                // always consumes at least one char and the caller's loop always advances.
                default:
                    strToken = ExtCore_String.ParseCSharp_NonLiteral(context, strLine, ref intSrc);
                    break;
            }

            // Writes every token to the console along with a source location, so each call to this
            // tokenizer adds one line of output.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc(nameof(ExtCore_String.ParseCSharp_GetNextToken), "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", 1012)
                + " - strToken = \"" + strToken + "\"" );
            return strToken;
        }
        /// <summary>
        /// Reads a quoted literal that starts at intSrc and returns it with both quotes. A
        /// backslash skips the next char, so an escaped quote does not end the literal: starting at
        /// the quote in s = "a\"b"; returns "a\"b" with its quotes and leaves intSrc on the ';'. An
        /// opening quote that is the last char returns "", a backslash as the last char returns
        /// null, and an unclosed literal runs to the end of the line.
        /// </summary>
        public static string ParseCSharp_Literal(ExtCore_Context context, string strLine, ref int intSrc)
        {
            char chrType;
            char chrItem;
            int intStart;
            int intLength;
            
            // The opening char, double or single quote, is the only char that can close this
            // literal.
            chrType = strLine[intSrc];
            intStart = intSrc; 
            intSrc++;
            if (intSrc == strLine.Length)
            {
                return "";
            }

            while (intSrc < strLine.Length)
            {
                chrItem = strLine[intSrc];
                if (chrItem == chrType)
                {
                    break;
                }

                // Skipping the char after a backslash is what keeps an escaped quote from closing
                // the literal.
                if (chrItem == '\\')
                {
                    intSrc++;
                    if (intSrc == strLine.Length)
                    {
                        return null;
                    }
                }
                intSrc++;
            }
            // The closing quote is consumed only if one was found; an unterminated literal leaves
            // intSrc at the end of the line.
            if (intSrc < strLine.Length)
            {
                intSrc++;
            }

            intLength = intSrc - intStart;
            return strLine.Substring(intStart, intLength);
        }
        /// <summary>
        /// Reads a word, number or other run of chars up to the next delimiter in the switch,
        /// without consuming the delimiter. '.' is a delimiter, so "1.5" comes out as "1", ".",
        /// "5". '^', '~' and quotes are not delimiters, so "a^b" is one token. Called directly on a
        /// delimiter it returns "" and leaves intSrc where it was.
        /// </summary>
        public static string ParseCSharp_NonLiteral(ExtCore_Context context, string strLine, ref int intSrc)
        {
            int intStart;
            int intLength;
            char chrItem;
            bool flgDone;

            intStart = intSrc;
            flgDone = false;
            while (!flgDone && intSrc < strLine.Length)
            {
                chrItem = strLine[intSrc];
                switch(chrItem)
                {
                    case ' ':
                    case '!':
                    case '%':
                    case '&':
                    case '(':
                    case ')':
                    case '*':
                    case '+':
                    case ',':
                    case '-':
                    case '.':
                    case '/':
                    case ':':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '?':
                    case '[':
                    case ']':
                    case '{':
                    case '|':
                    case '}':
                        flgDone = true;
                        break;
                    default:
                        intSrc++;
                        break;
                }
            }
            intLength = intSrc - intStart;
            return strLine.Substring(intStart, intLength);
        }
        /// <summary>
        /// Splits a SQL-like line into tokens. The chars ( ) ; &lt; = &gt; are single tokens,
        /// single-quoted strings are kept whole with their doubled quotes, and any other run of
        /// chars up to a blank, parenthesis, '&lt;', '=' or '&gt;' is one token. "&lt;=" therefore
        /// splits into "&lt;" and "=". Commas and semicolons are not delimiters inside a run, so
        /// "id=5;" gives "id", "=", "5;". Blank lines give an empty array.
        /// </summary>
        public static string[] ParseSQL(ExtCore_Context context, string strLine)
        {
            List<string> list;
            string strToken;
            char chrWork;

            list = new List<string>(64);

            int ii = 0;
            while (ii < strLine.Length)
            {
                // Leading blanks are skipped before every token; if only blanks remain, the loop
                // ends without adding an empty token.
                ExtCore_String.Parse_SearchForNonBlank(context, strLine, ref ii);
                if (ii >= strLine.Length)
                {
                    break;
                }

                chrWork = strLine[ii];
                switch (chrWork)
                {
                    case '(':
                    case ')':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                        strToken = strLine.Substring(ii, 1);
                        list.Add(strToken);
                        ii++;
                        break;
                    // Only single quotes start a SQL literal; a double-quoted name is read as an
                    // ordinary run.
                    case '\'':
                        strToken = ParseSQL_Literal(context, strLine, ref ii);
                        list.Add(strToken);
                        break;
                    // Every char at which ParseSQL_NonLiteral stops is handled above or skipped as
                    // a blank, so this branch always consumes at least one char.
                    default:
                        strToken = ParseSQL_NonLiteral(context, strLine, ref ii);
                        list.Add(strToken);
                        break;
                }
            }

            string[] items = list.ToArray();
            return items;
        }
        /// <summary>
        /// Reads a single-quoted SQL literal and returns it with its quotes. A doubled quote inside
        /// is an escaped quote and does not end the token: 'it''s' x gives 'it''s' with intSrc left
        /// on the blank. A quote that is the last char of the line is returned alone, and an
        /// unclosed literal runs to the end of the line.
        /// </summary>
        public static string ParseSQL_Literal(ExtCore_Context context, string strLine, ref int intSrc)
        {
            int intStart;
            int intLength;
            char chrType;

            chrType = strLine[intSrc];
            intStart = intSrc;
            intSrc++;
            if (intSrc == strLine.Length)
            {
                return strLine.Substring(intStart, 1);
            }

            while (intSrc < strLine.Length)
            {
                // At a quote, look one char ahead. A second quote is an escape, and both are
                // skipped; anything else, or the end of the line, means this quote closes the
                // literal.
                if (strLine[intSrc] == chrType)
                {
                    int intNext = intSrc + 1;
                    if (intNext == strLine.Length)
                    {
                        break;
                    }
                    char chrNext = strLine[intNext];
                    if (chrNext == chrType)
                    {
                        intSrc++;
                    }
                    else
                    {
                        break;
                    }
                }
                intSrc++;
            }
            // Reaching the end of the line here means no closing quote was found, so the token is
            // everything from the opening quote on.
            if (intSrc == strLine.Length)
            {
                intLength = intSrc - intStart; 
                return strLine.Substring(intStart, intLength);
            }
            // Consumes the closing quote so it is part of the token and the next scan starts after
            // it.
            intSrc++;

            intLength = intSrc - intStart;
            return strLine.Substring(intStart, intLength);
        }
        /// <summary>
        /// Consumes chars up to a blank, parenthesis, '&lt;', '=' or '&gt;', without consuming that
        /// char; ';', ',' and quotes stay inside the run.
        /// </summary>
        public static string ParseSQL_NonLiteral(ExtCore_Context context, string strLine, ref int intSrc)
        {
            int intStart;
            int intLength;
            char chrWork; 
            bool flgDone;

            intStart = intSrc;
            flgDone = false;
            while (!flgDone && intSrc < strLine.Length)
            {
                chrWork = strLine[intSrc];
                switch(chrWork)
                {
                    case ' ':
                    case '(':
                    case ')':
                    case '<':
                    case '=': 
                    case '>':
                        flgDone = true;
                        break;
                    default:
                        intSrc++;
                        break;
                }
            }
            intLength = intSrc - intStart;
            return strLine.Substring(intStart, intLength);
        }
        /// <summary>
        /// Drops the last intLen chars: ("abcdef", 2) gives "abcd". Throws ExtCore_Exception when
        /// the string is shorter than intLen. Zero returns the input unchanged.
        /// </summary>
        public static string Pop(ExtCore_Context context, string strInput, int intLen)
        {
            if (strInput.Length < intLen)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(Pop), 1235);
            }

            return strInput.Substring(0, strInput.Length - intLen);
        }
        /// <summary>
        /// Drops strValue from the end only when the input really ends with it, and throws
        /// ExtCore_Exception otherwise. If strValue is longer than the input, the start index goes
        /// negative and string.Substring throws instead.
        /// </summary>
        public static string Pop(ExtCore_Context context, string strInput, string strValue)
        {
            int intSrc;
            string strWork;

            intSrc = strInput.Length - strValue.Length;
            strWork = strInput.Substring(intSrc, strValue.Length);
            if (strWork != strValue)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(Pop), 1249);
            }

            return Pop(context, strInput, strValue.Length);
        }
        /// <summary>
        /// Splits off the last char: "abc" returns "ab" and sets strChar to "c". Empty input
        /// throws.
        /// </summary>
        public static string PopChar(ExtCore_Context context, string strInput, out string strChar)
        {
            string strResult;

            if (strInput.Length < 1)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(PopChar), 1259);
            }

            strResult = strInput.Substring(0, strInput.Length - 1);
            strChar = strInput.Substring(strInput.Length - 1, 1);

            return strResult;
        }
        /// <summary>
        /// Removes intLen chars at intOffset. An offset past the last char returns the input
        /// unchanged. Otherwise the length is passed through ExtCore_ColRange.AdjustLengthAsNeeded
        /// with the last index before string.Remove.
        /// </summary>
        public static string Remove(ExtCore_Context context, string strInput, int intOffset, int intLen)
        {
            int intLimit;

            intLimit = strInput.Length - 1;
            if (intLimit < intOffset)
            {
                return strInput;
            }

            intLen = ExtCore_ColRange.AdjustLengthAsNeeded(context, intOffset, intLen, intLimit);
            return strInput.Remove(intOffset, intLen);
        }
        /// <summary>
        /// Removes chars inside a column range, with three cases by where the line's last index
        /// falls. Before colrange.BaseOffset, the result is empty. At or before
        /// colrange.LimitOffset, the chars are removed, or the result is empty when the offset lies
        /// past the end. Past the range, the chars are removed, the result is padded to LimitOffset
        /// + 1 chars and the text from NextOffset on is appended again, so later columns keep their
        /// positions.
        /// </summary>
        public static string Remove(ExtCore_Context context, string strInput, ExtCore_ColRange colrange, int intOffset, int intLen)
        {
            int intLimit;
            string strResult;

            colrange.VerifyOffsetWithinRange(intOffset);
            intLimit = strInput.Length - 1;
            if (intLimit < colrange.BaseOffset)
            {
                strResult = "";
            }
            else if (intLimit <= colrange.LimitOffset)
            {
                if (intLimit < intOffset)
                {
                    strResult = "";
                }
                else
                {
                    // Within the range the length is adjusted twice: once by the column range and
                    // once by the line's last index.
                    intLen = colrange.AdjustLengthAsNeeded(intOffset, intLen);
                    intLen = ExtCore_ColRange.AdjustLengthAsNeeded(context, intOffset, intLen, intLimit);
                    strResult = strInput.Remove(intOffset, intLen);
                }
            }
            else
            {
                intLen = colrange.AdjustLengthAsNeeded(intOffset, intLen);
                strResult = strInput.Remove(intOffset, intLen);
                // Padding up to the range limit refills the columns freed by the removal, so the
                // appended tail starts where it did before.
                strResult = ExtCore_String.AppendToLength(context, strResult, colrange.LimitOffset + 1);

                strResult += ExtCore_String.SubstringAfter(context, strInput, colrange);
            }

            return strResult;
        }
        /// <summary>
        /// Despite the name it keeps only ASCII digits, so letters, blanks and punctuation all go:
        /// "A1-b2" gives "12".
        /// </summary>
        public static string RemoveAlpha(ExtCore_Context context, string strValue)
        {
            char chrWork;
            string strResult;

            strResult = "";
            for (int ii = 0; ii < strValue.Length; ii++)
            {
                chrWork = strValue[ii];
                if (chrWork >= '0' && chrWork <= '9')
                {
                    strResult += chrWork.ToString();
                }
            }

            return strResult;
        }
        /// <summary>
        /// Strips a leading "//" and one blank after it. Input shorter than two chars, or not
        /// starting with "//", throws. "//" gives "", "// x" gives "x", but "// " gives a single
        /// blank, because the blank is only dropped when more than one char follows the slashes.
        /// </summary>
        public static string RemoveCommentOperator(ExtCore_Context context, string strInput)
        {
            if (strInput.Length < 2)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(RemoveCommentOperator), 1343);
            }

            if (!strInput.StartsWith("//"))
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(RemoveCommentOperator), 1346);
            }

            if (strInput.Length == 2)
            {
                return "";
            }

            string strWork = strInput.Substring(2);
            if (strWork.Length > 1)
            {
                if (strWork[0] == ' ')
                {
                    strWork = strWork.Substring(1);
                }
            }

            return strWork;
        }
        /// <summary>
        /// Extension method that turns each CR and each LF into one blank, so a CRLF pair becomes
        /// two blanks; the length is unchanged.
        /// </summary>
        public static string RemoveCRandLFs(this string strInput)
        {
            strInput = strInput.Replace('\r', ' ');
            strInput = strInput.Replace('\n', ' ');
            return strInput;
        }
        /// <summary>
        /// Trims both ends, then replaces double blanks with single ones until none remain. Each
        /// pass only about halves a run of blanks, so five blanks take three passes (5, 3, 2, 1).
        /// The loop stops after at most 101 passes and writes a console line on each pass.
        /// </summary>
        public static string RemoveExtraBlanks(ExtCore_Context context, string strValue)
        {
            int intCounter;

            intCounter = 0;
            strValue = strValue.Trim();

            for (; ; )
            {
                if (strValue.IndexOf("  ") == -1)
                {
                    break;
                }

                strValue = strValue.Replace("  ", " ");
                intCounter++;
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc(nameof(ExtCore_String.RemoveExtraBlanks), "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", 1389)
                    + " counter " + intCounter.ToString());

                // Upper bound on passes, so the loop cannot run forever.
                if (intCounter > 100)
                {
                    break;
                }
                continue;
            }

            return strValue;
        }
        /// <summary>
        /// Drops the first char; empty input throws.
        /// </summary>
        public static string RemoveFirstChar(ExtCore_Context context, string strInput)
        {
            if (strInput.Length < 1)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(RemoveFirstChar), 1402);
            }

            return strInput.Substring(1, strInput.Length - 1);
        }
        /// <summary>
        /// Drops the last char; empty input throws.
        /// </summary>
        public static string RemoveLastChar(ExtCore_Context context, string strInput)
        {
            if (strInput.Length < 1)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(RemoveLastChar), 1414);
            }

            return strInput.Substring(0, strInput.Length - 1);
        }
        /// <summary>
        /// Keeps only ASCII letters and drops digits, blanks, punctuation and accented letters: "a1
        /// B-c" gives "aBc".
        /// </summary>
        public static string RemoveNonAlpha(ExtCore_Context context, string strValue)
        {
            char chrWork;
            string strResult;

            strResult = "";
            for (int ii = 0; ii < strValue.Length; ii++)
            {
                chrWork = strValue[ii];
                if (chrWork >= 'a' && chrWork <= 'z')
                {
                    strResult += chrWork.ToString();
                }
                else if (chrWork >= 'A' && chrWork <= 'Z')
                {
                    strResult += chrWork.ToString();
                }
            }

            return strResult;
        }
        /// <summary>
        /// Drops the first and last chars without checking that they are parentheses. Two chars
        /// give "", and fewer than two throw.
        /// </summary>
        public static string RemoveParentheses(ExtCore_Context context, string strInput)
        {
            if (strInput.Length < 2)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_String.CS", nameof(RemoveParentheses), 1451);
            }

            return strInput.Substring(1, strInput.Length - 2);
        }
        /// <summary>
        /// Removes every double and single quote anywhere in the text, not only at the ends.
        /// </summary>
        public static string RemoveSingleOrDoubleQoutes(ExtCore_Context context, string strValue)
        {
            strValue = strValue.Replace("\"", "");
            strValue = strValue.Replace("'", "");
            return strValue;
        }
        /// <summary>
        /// Strips one pair of enclosing double quotes, "\"a\"" giving "a". The length check of at
        /// least 3 leaves a bare pair of quotes, and a single quote char, unchanged.
        /// </summary>
        public static string RemoveSurroundingDoubleQoutes(ExtCore_Context context, string strValue)
        {
            if (strValue.Length >= 3)
            {
                if (strValue.StartsWith("\"") && strValue.EndsWith("\""))
                {
                    strValue = strValue.Substring(1, strValue.Length - 2);
                }
            }
            return strValue;
        }
        /// <summary>
        /// Concatenates intCount copies; zero or a negative count gives "".
        /// </summary>
        public static string Repeat(ExtCore_Context context, string strInput, int intCount)
        {
            string strResult = "";

            for (int ii = 0; ii < intCount; ii++)
            {
                strResult = strResult + strInput; 
            }

            return strResult;
        }
        /// <summary>
        /// Gives a string of intCount blanks; ShiftRight uses it to make its left padding.
        /// </summary>
        public static string Repeat(ExtCore_Context context, int intCount)
        {
            return Repeat(context, " ", intCount);
        }
        /// <summary>
        /// Replaces only the first match, compared ordinal and case-insensitive: ("Hello World",
        /// "WORLD", "There") gives "Hello There". Substring(context, ...) returns "" when the match
        /// reaches the end. An empty strFind matches at index 0, so strNewValue is put in front.
        /// </summary>
        public static string ReplaceCaseInsensitive(ExtCore_Context context, string strSource, string strFind, string strNewValue)
        {
            int intIndex;
            string strResult;

            intIndex = strSource.IndexOf(strFind, StringComparison.OrdinalIgnoreCase);
            if (intIndex == -1)
            {
                return strSource;
            }

            if (intIndex == 0)
            {
                // The match at index 0 has no prefix to keep; the general branch would give the
                // same result here.
                strResult = strNewValue + ExtCore_String.Substring(context, strSource, intIndex + strFind.Length);
            }
            else
            {
                strResult = strSource.Substring(0, intIndex)
                        + strNewValue
                        + ExtCore_String.Substring(context, strSource, intIndex + strFind.Length);
            }

            return strResult;
        }
        /// <summary>
        /// Turns only backslash-quote into a quote and backslash-n into a line feed; other
        /// backslash sequences stay as they are.
        /// </summary>
        public static string ReplaceEscapeSequences(ExtCore_Context context, string strText)
        {
            strText = strText.Replace("\\\"", "\"");
            strText = strText.Replace("\\n", "\n");

            return strText;
        }
        /// <summary>
        /// Swaps a fixed set of characters: '#' becomes "No. ", single and double quotes become
        /// '-', '!' becomes '.', ',' becomes ';' and '*' becomes ':'. "#5, 'x'!" gives "No. 5;
        /// -x-.".
        /// </summary>
        public static string ReplaceInvalidTrailBlazerCharacters(ExtCore_Context context, string str)
        {
            str = str.Replace("#", "No. ");
            str = str.Replace('\'', '-');
            str = str.Replace('"', '-');
            str = str.Replace('!', '.');
            str = str.Replace(',', ';');
            str = str.Replace('*', ':');
            return str;
        }
        /// <summary>
        /// Turns each leading '0' into a blank and copies the rest unchanged, so the length stays
        /// the same: "00120" gives two blanks then "120". All zeros give all blanks, and inner
        /// zeros are kept.
        /// </summary>
        public static string ReplaceLeadingZerosWithSpaces(ExtCore_Context context, string strInput)
        {
            int ii;
            StringBuilder builder;

            builder = new StringBuilder();
            for (ii = 0; ii < strInput.Length; ii++)
            {
                if (strInput[ii] == '0')
                {
                    builder.Append(' ');
                }
                else
                {
                    builder.Append(strInput.Substring(ii));
                    break;
                }
            }

            return builder.ToString();
        }
        /// <summary>
        /// Same as the string overload, applied to descstr.Text.
        /// </summary>
        public static string SetFirstLetterToUpper(ExtCore_Context context, ExtCore_DescString descstr)
        {
            return SetFirstLetterToUpper(context, descstr.Text);
        }
        /// <summary>
        /// Capitalizes each word and lowercases the rest. Splitting with a null separator splits on
        /// any whitespace; empty entries are skipped, so runs of blanks become one blank and
        /// leading or trailing whitespace is lost. Afterwards "Nw", "Ne", "Sw", "Se", "Po" and
        /// "P.o." are made upper case, and "For", "In", "Of" and "To" lower case, even as the first
        /// word. "NORTH  of main st nw" gives "North of Main St NW".
        /// </summary>
        public static string SetFirstLetterToUpper(ExtCore_Context context, string strSource)
        {
            string strResult = "";

            foreach (string strWord in strSource.Split((char[])null))
            {
                if (strWord.Length == 0)
                {
                    continue;
                }

                string strValue;
                if (strWord.Length == 1)
                {
                    strValue = strWord.ToUpper();
                }
                else
                {
                    strValue = strWord.Substring(0, 1).ToUpper();
                    string strRemain = strWord.Substring(1);
                    strRemain = strRemain.ToLower();
                    strValue = strValue + strRemain;
                }

                // The match is on the already capitalized form, so input in any case ("nw", "NW",
                // "nW") ends up as "NW".
                switch (strValue)
                {
                    case "Nw": strValue = "NW"; break;
                    case "Ne": strValue = "NE"; break;
                    case "Sw": strValue = "SW"; break;
                    case "Se": strValue = "SE"; break;
                    case "For": strValue = "for"; break;
                    case "In": strValue = "in"; break;
                    case "Of": strValue = "of"; break;
                    case "Po": strValue = "PO"; break;
                    case "P.o.": strValue = "P.O."; break;
                    case "To": strValue = "to"; break;
                    default: break;
                }

                if (strResult.Length > 0)
                {
                    strResult += " ";
                }
                strResult += strValue;
            }

            return strResult;
        }
        /// <summary>
        /// Same word handling as the two-argument overload. When flgRetainTrailingBlank is set and
        /// the source ends with a blank (not a tab), one blank is put back at the end, so text
        /// still being typed keeps its separating blank.
        /// </summary>
        public static string SetFirstLetterToUpper(ExtCore_Context context, string strSource, bool flgRetainTrailingBlank)
        {
            bool flgWasBlank = false;
            string strResult = "";

            if (flgRetainTrailingBlank)
            {
                flgWasBlank = false;
                if (strSource.EndsWith(" "))
                {
                    flgWasBlank = true;
                }
            }

            foreach (string strWord in strSource.Split((char[])null))
            {
                if (strWord.Length == 0)
                {
                    continue;
                }

                string strValue;
                if (strWord.Length == 1)
                {
                    strValue = strWord.ToUpper();
                }
                else
                {
                    strValue = strWord.Substring(0, 1).ToUpper();
                    string strRemain = strWord.Substring(1);
                    strRemain = strRemain.ToLower();
                    strValue = strValue + strRemain;
                }

                switch (strValue)
                {
                    case "Nw": strValue = "NW"; break;
                    case "Ne": strValue = "NE"; break;
                    case "Sw": strValue = "SW"; break;
                    case "Se": strValue = "SE"; break;
                    case "For": strValue = "for"; break;
                    case "In": strValue = "in"; break;
                    case "Of": strValue = "of"; break;
                    case "Po": strValue = "PO"; break;
                    case "P.o.": strValue = "P.O."; break;
                    case "To": strValue = "to"; break;
                    default: break;
                }

                if (strResult.Length > 0)
                {
                    strResult += " ";
                }
                strResult += strValue;
            }

            if (flgRetainTrailingBlank)
            {
                if (flgWasBlank)
                {
                    strResult += " ";
                }
            }

            return strResult;
        }

        #region >>> ShiftLeft/~Right <<< 

        /// <summary>
        /// Moves the text of a column range left by intShiftAmt, dropping chars at the start of the
        /// range. The line is trimmed at the end and returned unchanged if it ends before
        /// colrange.BaseOffset. A shift of at least colrange.Width empties the range. If the line
        /// ends within the range, the result is the text before the range plus the shifted text.
        /// Otherwise the shifted text is padded to Width and the text from NextOffset is appended,
        /// so later columns do not move.
        /// </summary>
        public static string ShiftLeft(ExtCore_Context context, string strInput, ExtCore_ColRange colrange
            , int intShiftAmt)
        {
            if (strInput.Length == 0)
            {
                return strInput;
            }

            // Trimming first means the position tests below measure the last non-blank char, not
            // trailing padding.
            strInput = strInput.TrimEnd();

            int intValueBefore = strInput.Length - 1;
            if (colrange.BaseOffset > intValueBefore)
            {
                return strInput;
            }


            string strBefore = strInput.Substring(0, colrange.WidthPreceding);

            string strCol;
            if (intShiftAmt >= colrange.Width)
            {
                strCol = "";
            }
            else
            {
                strCol = ExtCore_String.Substring(context, strInput, colrange, false);
                strCol = ExtCore_String.ShiftLeft(context, strCol, intShiftAmt);
            }

            string strAfter;
            if (intValueBefore <= colrange.LimitOffset)
            {
                return strBefore + strCol;
            }

            // Padding back to the full width is what keeps the text after the range in its
            // original columns.
            strCol = strCol.PadRight(colrange.Width);

            strAfter = strInput.Substring(colrange.NextOffset);
            strCol = strBefore + strCol + strAfter;

            return strCol;
        }
        /// <summary>
        /// Drops the first intShiftAmt chars; shifting by the length or more gives "".
        /// </summary>
        public static string ShiftLeft(ExtCore_Context context, string strInput, int intShiftAmt)
        {
            if (strInput.Length <= intShiftAmt)
            {
                return "";
            }

            return strInput.Substring(intShiftAmt);
        }
        /// <summary>
        /// Puts intShiftAmt blanks in front. Empty input stays empty, so a blank range is not
        /// filled with spaces.
        /// </summary>
        public static string ShiftRight(ExtCore_Context context, string strInput, int intShiftAmt)
        {
            if (strInput.Length == 0)
            {
                return strInput;
            }

            string strResult = ExtCore_String.Repeat(context, intShiftAmt) + strInput;
            return strResult;
        }
        /// <summary>
        /// Column-range form of ShiftRight: the range text gets blanks in front and is then cut to
        /// colrange.Width, so chars pushed past the range are dropped rather than spilling into the
        /// next columns. The before and after handling, the early returns and the padding follow
        /// the ShiftLeft overload.
        /// </summary>
        public static string ShiftRight(ExtCore_Context context, string strInput, ExtCore_ColRange colrange
             , int intShiftAmt)
        {
            if (strInput.Length == 0)
            {
                return strInput;
            }

            strInput = strInput.TrimEnd();

            int intValueBefore = strInput.Length - 1;
            if (colrange.BaseOffset > intValueBefore)
            {
                return strInput;
            }

            string strBefore;
            string strCol;
            string strAfter;

            strBefore = ExtCore_String.SubstringBefore(context, strInput, colrange);

            if (intShiftAmt >= colrange.Width)
            {
                strCol = "";
            }
            else
            {
                strCol = ExtCore_String.Substring(context, strInput, colrange, false);
                strCol = ExtCore_String.ShiftRight(context, strCol, intShiftAmt);
                strCol = ExtCore_String.Truncate(context, strCol, colrange.Width);
            }

            if (intValueBefore <= colrange.LimitOffset)
            {
                return strBefore + strCol;
            }

            strCol = strCol.PadRight(colrange.Width);

            strAfter = strInput.Substring(colrange.NextOffset);
            strCol = strBefore + strCol + strAfter;

            return strCol;
        }

        #endregion

        /// <summary>
        /// Puts a blank before an uppercase letter that follows a non-uppercase char, keeping runs
        /// of capitals together. "CustomerID" gives "Customer ID", "myHTTPValue" gives "my
        /// HTTPValue", "XMLFile" stays "XMLFile", and "A1B" gives "A1 B" because the digit resets
        /// the flag. Char.IsUpper is Unicode-aware, unlike the ASCII range tests used elsewhere.
        /// </summary>
        public static string SplitAddSpaceBeforeCapitals(ExtCore_Context context, string strwork)
        {
            bool flgAfterCapital;
            char chrWork;
            int intIndex;
            string strResult = "";

            flgAfterCapital = false;
            for (intIndex = 0; intIndex < strwork.Length; intIndex++)
            {
                chrWork = strwork[intIndex];
                // A capital at index 0 sets the flag but never gets a blank before it.
                if (intIndex == 0)
                {
                    if (Char.IsUpper(chrWork))
                    {
                        flgAfterCapital = true;
                    }
                }
                else
                if (Char.IsUpper(chrWork))
                {
                    if (!flgAfterCapital)
                    {
                        strResult += " ";
                        flgAfterCapital = true;
                    }
                }
                else
                {
                    flgAfterCapital = false;
                }
                strResult += chrWork.ToString();
            }

            return strResult;
        }
        /// <summary>
        /// Plain string.Split on ':'; empty fields are kept, so "a::b" gives three items.
        /// </summary>
        public static string[] SplitByColons(ExtCore_Context context, string strSource)
        {
            char[] chrSeparator = new char[] { ':' };
            string[] arrValue = strSource.Split(chrSeparator);
            return arrValue;
        }
        /// <summary>
        /// Plain split on ','; quoted commas are not respected, so fields made by GetCsvValue can
        /// be split apart.
        /// </summary>
        public static string[] SplitByCommas(ExtCore_Context context, string strSource)
        {
            char[] chrSeparator = new char[] { ',' };
            string[] arrValue = strSource.Split(chrSeparator);
            return arrValue;
        }
        /// <summary>
        /// Plain split on '-', keeping empty fields.
        /// </summary>
        public static string[] SplitByDashes(ExtCore_Context context, string strSource)
        {
            char[] chrSeparator = new char[] { '-' };
            string[] arrValue = strSource.Split(chrSeparator);
            return arrValue;
        }
        /// <summary>
        /// Plain split on ';', keeping empty fields.
        /// </summary>
        public static string[] SplitBySemicolons(ExtCore_Context context, string strSource)
        {
            char[] chrSeparator = new char[] { ';' };
            string[] arrValue = strSource.Split(chrSeparator);
            return arrValue;
        }
        /// <summary>
        /// Plain split on tabs, keeping empty fields.
        /// </summary>
        public static string[] SplitByTabs(ExtCore_Context context, string strBlock)
        {
            char[] chrSeparator = new char[] { '\t' };
            string[] arrResult = strBlock.Split(chrSeparator);
            return arrResult;
        }
        /// <summary>
        /// Splits on LF only, so with CRLF text each line except the last keeps a trailing CR.
        /// </summary>
        public static string[] SplitLines(ExtCore_Context context, string strBlock)
        {
            char[] chrSeparator = new char[] { '\n' };
            string[] arrResult = strBlock.Split(chrSeparator);
            return arrResult;
        }
        /// <summary>
        /// Fills strBefore, strColumn and strAfter from the line and a column range. The line is
        /// trimmed at the end first, so an all-blank line takes the empty path and yields three
        /// empty strings.
        /// </summary>
        public static void SplitThreeWays(ExtCore_Context context, string strInput, ExtCore_ColRange colrange
            , out string strBefore, out string strColumn, out string strAfter)
        {
            strInput = strInput.TrimEnd();

            int intValueBefore = strInput.Length - 1;

            if (strInput.Length == 0)
            {
                strBefore = "";
                strColumn = "";
                strAfter = "";
                return;
            }

            if (intValueBefore < colrange.BaseOffset)
            {
                strBefore = strInput;
                strColumn = "";
                strAfter = "";
            }

            if (intValueBefore > colrange.LimitOffset)
            {
                strBefore = ExtCore_String.SubstringBefore(context, strInput, colrange);
                strColumn = strInput.Substring(colrange.BaseOffset
                    , colrange.Width);
                strColumn = strColumn.TrimEnd();
                strAfter = ExtCore_String.SubstringAfter(context, strInput, colrange);
            }

            strBefore = ExtCore_String.SubstringBefore(context, strInput, colrange);
            strColumn = strInput.Substring(colrange.BaseOffset, colrange.Width);
            strAfter = "";
        }
        /// <summary>
        /// Splits at the last '.' and returns its index; on failure it returns -1 and leaves both
        /// parts null. There is no split when there is no period, when the only usable period is at
        /// index 0, or when it is the last char. "file.tar.gz" gives 8, "file.tar" and "gz".
        /// </summary>
        public static int SplitTwoWaysByLastPeriod(ExtCore_Context context, string strInput, out string strPart1, out string strPart2)
        {
            int intPeriod;

            strPart1 = null;
            strPart2 = null;
            intPeriod = ExtCore_String.FindLastPeriod(context, strInput);
            if (intPeriod < 1)
            {
                return -1;
            }

            if (intPeriod == strInput.Length - 1)
            {
                return -1;
            }

            strPart1 = strInput.Substring(0, intPeriod);
            strPart2 = strInput.Substring(intPeriod + 1);

            return intPeriod;
        }
        /// <summary>
        /// Turns "&lt;br&gt;" and "&lt;br/&gt;" into blanks, removes any other tag from '&lt;' to
        /// the nearest '&gt;' on the same line, turns "&amp;nbsp;" into a blank, then collapses
        /// each run of whitespace into a single blank. "&lt;p&gt;a&lt;br&gt;b&lt;/p&gt;" gives "a
        /// b".
        /// </summary>
        public static string StripHtml(ExtCore_Context context, string strInput)
        {
            return Regex.Replace(Regex.Replace(strInput.Replace("<br>", " ").Replace("<br/>", " "), @"<.*?>", string.Empty).Replace("&nbsp;", " "), @"\s+", " ");
        }
        /// <summary>
        /// Keeps only ASCII letters through a regex; the result matches RemoveNonAlpha.
        /// </summary>
        public static string StripString(ExtCore_Context context, string strWork)
        {
            return Regex.Replace(strWork, "[^A-Za-z]", "");
        }

        #region >>> Substring( and related methods <<< 

        /// <summary>
        /// Returns the text of a column range, trimmed at the end. It gives "" when the line ends
        /// before colrange.BaseOffset and everything from BaseOffset when the line ends before
        /// colrange.LimitOffset; otherwise colrange.Width chars from BaseOffset. With flgPad the
        /// result is right-padded to colrange.LimitOffset chars.
        /// </summary>
        public static string Substring(ExtCore_Context context, string strInput, ExtCore_ColRange colrange, bool flgPad)
        {
            string strResult;
            
            int intValueBefore = strInput.Length - 1;
            if (colrange.BaseOffset > intValueBefore)
            {
                strResult = "";
            }
            else if (colrange.LimitOffset > intValueBefore)
            {
                strResult = strInput.Substring(colrange.BaseOffset);
            }
            else
            {
                strResult = strInput.Substring(colrange.BaseOffset, colrange.Width);
            }

            strResult = strResult.TrimEnd();
            if (flgPad)
            {
                strResult = strResult.PadRight(colrange.LimitOffset);
            }

            return strResult;
        }
        /// <summary>
        /// Like string.Substring(offset), but an offset at or past the end gives "" instead of
        /// throwing. A negative offset still throws from string.Substring.
        /// </summary>
        public static string Substring(ExtCore_Context context, string strInput, int intOffset)
        {
            if (strInput.Length - 1 < intOffset)
            {
                return "";
            }

            string strResult = strInput.Substring(intOffset - 0); 
            return strResult;
        }
        /// <summary>
        /// Builds a temporary ExtCore_ColRange from offset and width and delegates, so a range past
        /// the end gives "" or a shorter string instead of throwing, and the result is trimmed at
        /// the end.
        /// </summary>
        public static string Substring(ExtCore_Context context, string strInput, int intOffset, int intLen)
        {
            ExtCore_ColRange colrange;

            colrange = new ExtCore_ColRange(context);
            colrange.SetUsingOffset_Width(intOffset, intLen);
            return ExtCore_String.Substring(context, strInput, colrange, false);
        }
        /// <summary>
        /// Text from colrange.NextOffset to the end, trimmed at the end, or "" when the line ends
        /// before NextOffset. The column edits use it to put back the text after the range.
        /// </summary>
        public static string SubstringAfter(ExtCore_Context context, string strInput, ExtCore_ColRange colrange)
        {
            string strResult;

            int intValueBefore = strInput.Length - 1;
            if (colrange.NextOffset > intValueBefore)
            {
                strResult = "";
            }
            else
            {
                strResult = strInput.Substring(colrange.NextOffset);
            }

            strResult = strResult.TrimEnd();
            return strResult;
        }
        /// <summary>
        /// The first colrange.WidthPreceding chars, limited by ExtCore_Int32.GetMinimum against the
        /// line length so a short line is not indexed past its end.
        /// </summary>
        public static string SubstringBefore(ExtCore_Context context, string strInput, ExtCore_ColRange colrange)
        {
            int intLen = ExtCore_Int32.GetMinimum(context, strInput.Length, colrange.WidthPreceding);
            string strResult = strInput.Substring(0, intLen);
            return strResult;
        }
        /// <summary>
        /// Text before the first match of strSearch, or the whole input when there is no match.
        /// </summary>
        public static string SubstringBefore(ExtCore_Context context, string strInput, string strSearch)
        {
            int intPosn = strInput.IndexOf(strSearch);
            if (intPosn == -1)
            {
                return strInput;
            }

            string strResult = strInput.Substring(0, intPosn);
            return strResult;
        }

        #endregion

        /// <summary>
        /// Strips one pair of enclosing double quotes when both ends have one, then trims
        /// whitespace on both sides: "\" abc \"" gives "abc". Doubled inner quotes are not undone.
        /// </summary>
        public static string TrimLiteral(ExtCore_Context context, string strSource)
        {
            string strResult;

            if (strSource.StartsWith("\"") && strSource.EndsWith("\""))
            {
                strResult = strSource.Substring(1, strSource.Length - 2);
            }
            else
            {
                strResult = strSource;
            }

            strResult = strResult.Trim();
            return strResult;
        }
        /// <summary>
        /// Extension method that removes strTrim once from the end if the text ends with it:
        /// "a.txt.txt" with ".txt" gives "a.txt". A suffix longer than the text, or not matching,
        /// leaves the text unchanged.
        /// </summary>
        public static string TrimTrailingString(this string strText, string strTrim)
        {
            if (strTrim.Length > strText.Length)
            {
                return strText;
            }

            if (strText.Substring(strText.Length - strTrim.Length) != strTrim)
            {
                return strText;
            }

            return strText.Substring(0, strText.Length - strTrim.Length);
        }
        /// <summary>
        /// Same as the two-argument form, but also reports through flgNotFound whether the suffix
        /// was absent.
        /// </summary>
        public static string TrimTrailingString(this string strText, string strTrim, out bool flgNotFound)
        {
            if (strTrim.Length > strText.Length)
            {
                flgNotFound = true;
                return strText;
            }

            if (strText.Substring(strText.Length - strTrim.Length) != strTrim)
            {
                flgNotFound = true;
                return strText;
            }

            flgNotFound = false;
            return strText.Substring(0, strText.Length - strTrim.Length);
        }
        /// <summary>
        /// Cuts to at most intMaxLength chars without adding an ellipsis; a negative limit makes
        /// string.Substring throw.
        /// </summary>
        public static string Truncate(ExtCore_Context context, string strInput, int intMaxLength)
        {
            if (strInput.Length <= intMaxLength)
            {
                return strInput;
            }
            return strInput.Substring(0, intMaxLength);
        }
        /// <summary>
        /// Extension-method form of Truncate; same behavior.
        /// </summary>
        public static string Truncate(this string strInput, int intMaxLength)
        {
            if (strInput.Length <= intMaxLength)
            {
                return strInput;
            }

            return strInput.Substring(0, intMaxLength);
        }
        /// <summary>
        /// Cuts the line at intMaxLength, which must fall inside the column range (checked by
        /// VerifyOffsetWithinRange on intMaxLength - 1). If the line ends within the range, a plain
        /// Truncate is enough. Otherwise the first intMaxLength chars are kept, padded to
        /// colrange.LimitOffset + 1 chars, and the text from NextOffset is appended, so only the
        /// rest of the range is blanked and later columns stay in place.
        /// </summary>
        public static string Truncate(ExtCore_Context context, string strInput, ExtCore_ColRange colrange
            , int intMaxLength)
        {
            int intMax = strInput.Length - 1;

            colrange.VerifyOffsetWithinRange(intMaxLength - 1);

            if (intMax <= colrange.LimitOffset)
            {
                return ExtCore_String.Truncate(context, strInput, intMaxLength);
            }

            string strResult = strInput.Substring(0, intMaxLength);
            strResult = ExtCore_String.AppendToLength(context, strResult, colrange.LimitOffset + 1);

            strResult += ExtCore_String.SubstringAfter(context, strInput, colrange);

            return strResult;
        }
        /// <summary>
        /// Removes all trailing ASCII digits: "Item123" gives "Item", "123" gives "", "12ab" is
        /// unchanged. The empty-string check before IsLastCharNumeric matters, because that method
        /// throws on "".
        /// </summary>
        public static string TruncateDigits(ExtCore_Context context, string strInput)
        {
            string strResult;

            strResult = strInput;
            for (; ; )
            {
                if (strResult.Length < 1)
                {
                    break;
                }
                if (!ExtCore_String.IsLastCharNumeric(context, strResult))
                {
                    break;
                }
                strResult = ExtCore_String.RemoveLastChar(context, strResult);

                continue;
            }

            return strResult;
        }
        /// <summary>
        /// Cuts to fit intMaxLength with "..." at the end. Blanks left before the "..." are
        /// trimmed, so the result can be shorter than the limit: ("hello world", 9) gives
        /// "hello...", 8 chars. A limit below 4 returns the input uncut, even when it is longer
        /// than the limit.
        /// </summary>
        public static string TruncateWithEllipsis(ExtCore_Context context, string strInput, int intMaxLength)
        {
            if (strInput.Length <= intMaxLength)
            {
                return strInput;
            }

            if (intMaxLength < 4)
            {
                return strInput;
            }

            return strInput.Substring(0, intMaxLength - 3).TrimEnd() + "...";
        }
    }
}
