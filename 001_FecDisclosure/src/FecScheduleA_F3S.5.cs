/*
 * Trims a name value to a column length and logs a warning through FecReport.AddWarning when the
 * value is cut or comes out empty. Each of the three methods names one related record held by the
 * class in its messages: the expenditure's payee, the loan's lender, or the original
 * contribution's voter. That record must be loaded before the method is called. The returned
 * string is the value to write, and the warnings only describe it.
 */
using System;


using ExtCore;


namespace FecDisclosure
{
    public partial class FecScheduleA_F3S: FecScheduleA_Base
    {
        /// <summary>
        /// The warning text and the record it points to come from SqlExpenditure's payee, not from
        /// str, so str may be any name field built for that payee. A null str throws on its Length.
        /// </summary>
        public string BuildExpenditureName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                // Keeps intLength - 1 characters: with intLength 38, a 50-character name comes
                // back 37 characters long. If intLength is 0 and str is not empty, the length
                // passed is -1, so Substring throws.
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too long.", SqlExpenditure.sqlinvoice.sqlpayee);
            }

            if (str.Length == 0)
            {
                // An empty result is reported only when at least one of company, first or last
                // name is blank. If all three have text, no warning is added and the empty string
                // is still returned.
                if (((SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0) || (SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text.Length == 0) || (SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for payee " + SqlExpenditure.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditure.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditure.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " is too short.", SqlExpenditure.sqlinvoice.sqlpayee);
                }
            }

            return str;
        }

        /// <summary>
        /// Follows the same steps as BuildExpenditureName, with SqlLoan's lender as the named
        /// record. Its messages carry no id.
        /// </summary>
        public string BuildLenderName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for lender " + SqlLoan.sqllender.CompanyName.Text + " " + SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text + " is too long.", SqlLoan.sqllender);
            }

            if (str.Length == 0)
            {
                if (((SqlLoan.sqllender.CompanyName.Text.Length == 0) || (SqlLoan.sqllender.FirstName.Text.Length == 0) || (SqlLoan.sqllender.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlLoan.sqllender.CompanyName.Text + " " + SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text + " is too short.", SqlLoan.sqllender);
                }
            }

            return str;
        }

        /// <summary>
        /// Follows the same steps for the voter of sqlcontribution_OriginalRE, and its messages
        /// include the voter's ContactId.
        /// </summary>
        public string BuildName_OriginalMemo(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too long.", sqlcontribution_OriginalRE.sqlvoter);
            }

            if (str.Length == 0)
            {
                // Only first and last name are checked here, because a voter has no company name
                // in these messages.
                if (((sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0) || (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0)))
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " is too short.", sqlcontribution_OriginalRE.sqlvoter);
                }
            }

            return str;
        }
    }
}
