using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Checks an entered receipt or disbursement date against the logon committee's active receipt
    /// or disbursement period (Committee.ReceiptPeriod* / DisbursementPeriod*). Each check returns
    /// 0 when the date may be used; otherwise it tells the user why and returns 1, and the caller
    /// puts the focus back on the date.
    /// </summary>
    public static class TrlDesk_Validator
    {
        public static int ValidateReceiptDate(TrlCore_Context context, Control controlOwner, ExtDesk_DateTimePicker ctlDate)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeLogon;
            if (sqlcommittee == null || sqlcommittee.IsDateWithinActiveReceiptPeriod(ctlDate.Value))
                return 0;
            ExtDesk_MessageBox.DisplayError(controlOwner, "The date " + ctlDate.Value.ToString("d")
                + " is outside the committee's receipt period"
                + GetPeriodText(sqlcommittee.ReceiptPeriodBaseDate, sqlcommittee.ReceiptPeriodLimitDate) + ".");
            return 1;
        }

        public static int ValidateDisbursementDate(TrlCore_Context context, Control controlOwner, ExtDesk_DateTimePicker ctlDate)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeLogon;
            if (sqlcommittee == null || sqlcommittee.IsDateWithinActiveDisbursementPeriod(ctlDate.Value))
                return 0;
            ExtDesk_MessageBox.DisplayError(controlOwner, "The date " + ctlDate.Value.ToString("d")
                + " is outside the committee's disbursement period"
                + GetPeriodText(sqlcommittee.DisbursementPeriodBaseDate, sqlcommittee.DisbursementPeriodLimitDate) + ".");
            return 1;
        }

        /// <summary>" (from base to limit)", leaving out a bound that is not set.</summary>
        private static string GetPeriodText(ExtCore_DescDateTime descBase, ExtCore_DescDateTime descLimit)
        {
            string strText = "";
            if (!descBase.NullValue)
                strText += " from " + descBase.Data.ToString("d");
            if (!descLimit.NullValue)
                strText += " to " + descLimit.Data.ToString("d");
            return (strText == "") ? "" : " (" + strText.Trim() + ")";
        }
    }
}
