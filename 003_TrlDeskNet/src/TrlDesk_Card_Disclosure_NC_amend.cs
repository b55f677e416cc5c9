/*
 * Narrows the loan-payment view by amount columns and finds fields and lines inside stored report
 * text. Each filter method builds a one-column comparison against zero and assigns it as the
 * view's row filter, so the last filter applied replaces any earlier one. The FindAmendCodeIn*
 * methods walk a comma-separated line one field at a time through FindEndOfField, each following
 * its own fixed order of quoted and unquoted field types, and return the offset just past that
 * order. The FindLineInPriorReport overloads search the report text of sqlPriorToAmendment rows
 * for lines that start with a marker and an id. GetData chooses which row's text is read, and the
 * offset-based overload reads whichever row was loaded last, so call order matters.
 */
using System;
using System.Data;

using System.Text.Json;
using ExtCore;
using Janus.Windows.CalendarCombo;
using TrlCore;
using System.Runtime.Remoting.Contexts;
using Microsoft.Web.WebView2.Core;

// ReSharper disable All
namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
	{
        /// <summary>
        /// Keeps only payments whose interest amount is above zero. The column name depends on
        /// context.UseQ: the grid column name when it is set, otherwise the SQL column name.
        /// Assigning RowFilter replaces any filter that a sibling method set; it does not combine
        /// with it.
        /// </summary>
        public void FilterLoanPayment_InterestPaid()
		{
			// Runs before dataview is used, because the filter built below is written to that
			// view.
			sqlloanpaymentxx.EnsureViewPresent();
			string strFnd;
			if (this.context.UseQ)
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.AmountInterest.SqlGridColName, ">", 0m);
			}
			else
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.AmountInterest.SqlColName, ">", 0m);
			}
			sqlloanpaymentxx.dataview.RowFilter = strFnd;
		}
		/// <summary>
		/// Keeps only payments whose forgiven principal equals zero. It uses "=" where the other
		/// two filters use "&gt;", and makes the same UseQ choice of column name. A row with any
		/// nonzero forgiven amount, including a negative one, is excluded.
		/// </summary>
		public void FilterLoanPayment_NotForgiven()
		{
			sqlloanpaymentxx.EnsureViewPresent();
			string strFnd;
			if (this.context.UseQ)
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.PrincipalForgiven.SqlGridColName, "=", 0m);
			}
			else
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.PrincipalForgiven.SqlColName, "=", 0m);
			}
			sqlloanpaymentxx.dataview.RowFilter = strFnd;
		}
		/// <summary>
		/// Keeps only payments whose principal amount is above zero, so zero and negative amounts
		/// drop out. It replaces any interest or forgiven filter set earlier.
		/// </summary>
		public void FilterLoanPayment_PrincipalPaid()
		{
			sqlloanpaymentxx.EnsureViewPresent();
			string strFnd;
			if (this.context.UseQ)
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.AmountPrincipal.SqlGridColName, ">", 0m);
			}
			else
			{
				strFnd = ExtCore_SqlTable.StringFromRelation(this.context, sqlloanpaymentxx.AmountPrincipal.SqlColName, ">", 0m);
			}
			sqlloanpaymentxx.dataview.RowFilter = strFnd;
		}
        /// <summary>
        /// Walks an account line through eleven fields: six quoted strings, two currencies, two
        /// dates and one more string. It returns the offset of the first character inside the field
        /// that comes next. Scanning starts at 3, the first character after the leading ~," marker.
        /// Each step passes its result on as the next start. When the next field is quoted, the
        /// start moves one more character to step over that field's opening quote. Before an
        /// unquoted field it does not move.
        /// </summary>
        private int FindAmendCodeInAccountLine(string strLine)
        {
            int intPos = 3;
            int intResult = 0;

            // Example: on ~,"A","B", the search from 3 finds the quote-comma pair at 4 and returns
            // 6, the opening quote of "B". Adding 1 gives 7, the letter B.
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            // Only this first step returns the raw result on failure. Every later step returns the
            // start it had reached, so the caller learns how far the walk got.
            if (intResult < 1) return intResult;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The next field is a currency and is unquoted, so there is no extra step; the result
            // already points at its first character.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            // A quoted field follows the dates, so the +1 steps past its opening quote.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The final +1 leaves the offset just inside the quoted field after the eleventh one,
            // and that offset is the return value.
            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Uses the same walk for a debt-item line, also starting at 3 inside the id. The order is
        /// six quoted strings, a date, a currency, then two more strings, ten fields in all. The
        /// result is one past the end of the tenth field, plus one.
        /// </summary>
        private int FindAmendCodeInDebtItemLine(string strLine)
        {
            int intPos = 3;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intResult;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // A date and a currency follow with no quotes, so the start is the result itself.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            // The string after the currency is quoted, so the start moves past its opening quote.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks a debt line of twelve fields: six quoted strings, four currencies and two strings.
        /// Scanning starts at 0 instead of 3, and the first search still stops at the end of the
        /// id. For example, on ~,"A", the first quote-comma pair from 0 is at 3, giving 5, the same
        /// as a start of 3. A line with no such pair makes the first search return 0, and that 0 is
        /// passed back to the caller.
        /// </summary>
        private int FindAmendCodeInDebtLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1)
            {
                return intResult;
            }
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The four currency fields are comma-terminated, so each start is the previous result
            // with no extra step.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            // After the last currency, quoted fields resume and the +1 stepping applies again.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;

            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks an expenditure line of twenty-two fields from offset 0. The order is nine quoted
        /// strings, a date, two currencies, five strings, a date, two currencies and two strings.
        /// The start moves one character further only where the next field is quoted.
        /// </summary>
        private int FindAmendCodeInExpenditureLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1)
            {
                return intResult;
            }
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The first run of unquoted fields is a date followed by two currencies, each starting
            // right at the previous comma's successor.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The second date and currency run repeats the same pattern as the first.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The returned offset is one past the end of the twenty-second field.
            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks a loan-item line of ten fields from offset 0: five quoted strings, a boolean, a
        /// currency, a number, then two strings. The boolean, currency and number are
        /// comma-terminated, so no extra step is taken between them.
        /// </summary>
        private int FindAmendCodeInLoanItemLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intResult;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            // After the number, the following field is quoted, so the start moves past its opening
            // quote.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks a name line of forty-two fields from offset 0. The order is two strings, a
        /// boolean, fifteen strings, a boolean, five strings, a date, a string, a boolean, a
        /// string, four booleans, two numbers, two strings, three numbers and three strings.
        /// Strings end at a quote-comma pair; all the other types end at the next comma.
        /// </summary>
        private int FindAmendCodeInNameLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1)
            {
                return intResult;
            }
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The boolean after the second string starts right at the previous result, with no
            // step for a quote.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // Here, and before each of the next three booleans, the start moves one character past
            // the previous result even though the field is unquoted. For a one-character flag such
            // as 1, the search then starts on that flag's comma and IndexOf still returns it.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;


            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            // The two numbers after the flags start right at the previous result, in the same way
            // as the other unquoted runs.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // Three numbers in a row, each starting where the previous comma search ended.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // The returned offset is one past the end of the forty-second field.
            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks a receipt line from offset 0 without the extra one-character step. Each start is
        /// the previous result itself, so a quoted search begins on the field's opening quote. For
        /// example, on ~,"A","B", the first search returns 5, the opening quote of "B". Searching
        /// from 5 finds the pair at 7 and returns 9. An opening quote is taken as an end only when
        /// the value inside it begins with a comma.
        /// </summary>
        private int FindAmendCodeInReceiptLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1)
            {
                return intResult;
            }
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // A date and two currencies follow the ninth string; each is terminated by the next
            // comma.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intResult = FindEndOfField(strLine, strFieldType_Boolean, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // Date, currency, date and number fields are each found by the next comma from the
            // previous result.
            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Number, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            // As in the other walkers, the value returned is one past the last end position found.
            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Walks a transfer line of eight fields from offset 0: four quoted strings, a date, a
        /// currency, then two strings. The date and currency start right at the previous result.
        /// The strings around them get the one-character step over their opening quote.
        /// </summary>
        private int FindAmendCodeInTransferLine(string strLine)
        {
            int intPos = 0;
            int intResult = 0;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1)
            {
                return intResult;
            }
            intPos = intResult + 1;

            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Date, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult;
            intResult = FindEndOfField(strLine, strFieldType_Currency, intPos);
            if (intResult < 1) return intPos;

            // After the currency, a quoted string follows, so the start moves past its opening
            // quote.
            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            intResult = FindEndOfField(strLine, strFieldType_String, intPos);
            if (intResult < 1) return intPos;

            intPos = intResult + 1;
            return intPos;
        }
        /// <summary>
        /// Returns the offset just past the end of the field that starts at intPos. For
        /// strFieldType_String the end is a closing quote followed by a comma, and the result is
        /// two past where that pair begins. For currency, date, number and boolean the end is the
        /// next comma, and the result is one past it. The strFieldType_* values must be
        /// compile-time constants, because they serve as switch labels.
        /// </summary>
        private int FindEndOfField(string str1, string strType, int intPos)
        {
            int intEnd;

            switch (strType)
            {
                case strFieldType_String:
                    // Example: on 12,"x", a string scan from 4 finds the pair at 5 and returns 7.
                    // A currency scan from 0 finds the comma at 2 and returns 3.
                    intEnd = str1.IndexOf("\"," , intPos);
                    // When no end lies ahead, intPos comes back unchanged instead of -1. Because
                    // IndexOf never returns a position before intPos, a result below 1 can only
                    // come from a start below 1.
                    if (intEnd == -1)
                    {
                        intEnd = intPos;
                    }
                    else
                    {
                        intEnd = intEnd + 2;
                    }
                    break;
                case strFieldType_Currency:
                case strFieldType_Date:
                case strFieldType_Number:
                case strFieldType_Boolean:
                    intEnd = str1.IndexOf(",", intPos);
                    if (intEnd == -1)
                    {
                        intEnd = intPos;
                    }
                    else
                    {
                        intEnd = intEnd + 1;
                    }
                    break;
                // An unrecognised type returns the start unchanged, so the walk does not advance.
                default:
                    intEnd = intPos;
                    break;
            }
            return intEnd;
        }
        /// <summary>
        /// Looks in one row of sqlPriorToAmendment for the line that starts with the given id. With
        /// a receipt type, it keeps searching until a line with that id also contains the type. The
        /// line runs from the ~ marker up to, but not including, the next newline.
        /// </summary>
        private string FindLineInPriorReport(string strId, string strReceiptType, int intRow)
        {
            bool flgFound = false;
            bool flgCheckReceipt = false;
            int intOrgStart = 0;
            int intEnd = 0;
            int intStart = 0;
            string strDelim = "\n";
            // The closing quote is part of the search text, so the id must match exactly. For
            // example, id A1 gives ~,"A1", which does not match a line starting ~,"A12".
            string strFind = "~,\"" + strId + "\"";
            string strLine = "";

            // With no rows there is nothing to load, and the method returns an empty string before
            // GetData is called.
            if (this.sqlPriorToAmendment.dtable.Rows.Count < 1) return "";
            // Loads row intRow, so that ReportContent.Text holds this row's report while the
            // searches below run.
            this.sqlPriorToAmendment.GetData(intRow);

            intStart = this.sqlPriorToAmendment.ReportContent.Text.IndexOf(strFind, intOrgStart);
            if (intStart > -1)
            {
                // An empty receipt type accepts the first line carrying the id.
                if (strReceiptType == "")
                {
                    flgFound = true;
                }
                else
                {
                    // The line ends one character before the next newline, which requires a
                    // newline after the match. With CRLF line ends, the trailing \r stays in the
                    // line.
                    intEnd = this.sqlPriorToAmendment.ReportContent.Text.IndexOf( strDelim, intStart + 1);
                    intEnd = intEnd - 1;
                    strLine = this.sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intEnd - intStart + 1);
                    flgCheckReceipt = false;
                    while (flgCheckReceipt == false)
                    {
                        // The receipt type is matched as a substring anywhere in the line,
                        // including inside the id itself, using the culture-sensitive
                        // IndexOf(string).
                        if (strLine.IndexOf(strReceiptType) > -1)
                        {
                            flgFound = true;
                            flgCheckReceipt = true;
                        }
                        else
                        {
                            flgCheckReceipt = false;
                            flgFound = false;
                            // The next search resumes from the end of the rejected line, so the
                            // same match cannot be found again.
                            intOrgStart = intEnd;
                            intStart = this.sqlPriorToAmendment.ReportContent.Text.IndexOf(strFind, intOrgStart);
                            if (intStart < 0)
                            {
                                flgCheckReceipt = true;
                                flgFound = false;
                            }
                            else
                            {
                                intEnd = this.sqlPriorToAmendment.ReportContent.Text.IndexOf(strDelim, intStart + 1);
                                intEnd = intEnd - 1;
                                strLine = this.sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intEnd - intStart + 1);
                            }
                        }
                    }
                }
            }
            // On success the line is cut again from the final match. For the receipt-type path
            // this gives the same text already held. When the id is absent from the row, the
            // result stays empty.
            if (flgFound)
            {
                intEnd = this.sqlPriorToAmendment.ReportContent.Text.IndexOf( strDelim, intStart + 1);
                intEnd = intEnd - 1;
                strLine = this.sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intEnd - intStart + 1);
            }
            return strLine;
        }
        /// <summary>
        /// Tries each row of sqlPriorToAmendment from the highest index down and stops at the first
        /// nonempty line. Each attempt reloads its row, so afterwards the loaded row is the one
        /// that matched, or row 0 when none did. With no rows it returns an empty string and loads
        /// nothing.
        /// </summary>
        private string FindLineInPriorReport(string strId, string strReceiptType)
        {
            string str1 = "";

            for (int intx = this.sqlPriorToAmendment.dtable.Rows.Count - 1; intx >= 0; intx-- )
            {
                str1 = FindLineInPriorReport(strId, strReceiptType, intx);
                if (str1 != "")
                {
                    break;
                }
            }
            return str1; 
        }

        /// <summary>
        /// Returns the next marked line at or after intOffset in whichever row GetData loaded last;
        /// no row is loaded here. intEnd receives the index of the newline that ends the line, and
        /// the newline is not part of the result. When no further ~," marker exists, the result is
        /// an empty string and intEnd is -1.
        /// </summary>
        private string FindLineInPriorReport(int intOffset, out int intEnd)
        {
            int intStart = intOffset;
            string strDelim = "\n";
            string strFind = "~,\"";
            string strLine = "";

            // Passing the returned intEnd back in as intOffset steps to the following line. A
            // search that starts at a newline cannot match the line just returned.
            intStart = this.sqlPriorToAmendment.ReportContent.Text.IndexOf(strFind, intOffset);

            if (intStart < 0)
            {
                strLine = "";
                intEnd = -1;
            }
            else
            {
                // As with the other overloads, a match must be followed by a newline for the
                // length passed to Substring to be valid.
                intEnd = this.sqlPriorToAmendment.ReportContent.Text.IndexOf(strDelim, intStart);
                strLine = this.sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intEnd - intStart);
            }
            return strLine;
        }
        /// <summary>
        /// Searches rows from the highest index down for a line with the given id and receipt type.
        /// In the first row that yields a match, it also looks for a second match after the first.
        /// It returns the second line when there is one, otherwise the first, or an empty string.
        /// flgA reports the first match and flgB the second.
        /// </summary>
        private string FindLineInPriorReport(string strId, string strReceiptType, out bool flgA, out bool flgB)
        {
            string str1 = "";
            string str2 = "";
            int intRowCtr, intEnd, intOrgStartRept;
            bool flgFound1 = false;
            bool flgFound2 = false;
            bool flgSkip = false;

            intRowCtr = this.sqlPriorToAmendment.dtable.Rows.Count - 1;
            while (intRowCtr >= 0 && !flgSkip)
            {
                // Loads the row before the five-argument lookup runs. That lookup starts at offset
                // 0 and reports, through intOrgStartRept, where a further search can begin.
                this.sqlPriorToAmendment.GetData(intRowCtr);
                str1 = FindLineInPriorReport(strId, strReceiptType, intRowCtr, 0, out intOrgStartRept);
                if (str1 != "")
                    flgFound1 = true;
                else
                {
                    flgFound1 = false;
                    // On a miss the loop moves to the next lower row. A miss on row 0 ends the
                    // loop with both flags false.
                    if (intRowCtr > 0)
                    {
                        intRowCtr = intRowCtr - 1;
                        continue;
                    }
                    break;
                }
                // A positive offset from the first lookup starts a second lookup in the same row.
                // A zero or negative offset leaves str2 empty.
                if ( intOrgStartRept > 0)
                {
                    intEnd = intOrgStartRept;
                    str2 = FindLineInPriorReport(strId, strReceiptType, intRowCtr, intEnd, out intOrgStartRept);
                }
                if (str2 != "") flgFound2 = true;
                else flgFound2 = false;
                // Any hit stops the loop after this row, so lower rows are searched only while
                // earlier rows produce nothing.
                if (flgFound1 | flgFound2) flgSkip = true;
                intRowCtr = intRowCtr - 1;
            }
            // The second match takes precedence whenever it exists, and both flags are copied out
            // in every branch.
            if (flgFound1 && flgFound2)
            {
                flgA = flgFound1;
                flgB = flgFound2;
                return str2;
            }
            else if (flgFound1)
            {
                flgA = flgFound1;
                flgB = flgFound2;
                return str1;
            }
            else if (flgFound2)
            {
                flgA = flgFound1;
                flgB = flgFound2;
                return str2;
            }
            else
            {
                flgA = flgFound1;
                flgB = flgFound2;
                return "";
            }
        }

    }
}
