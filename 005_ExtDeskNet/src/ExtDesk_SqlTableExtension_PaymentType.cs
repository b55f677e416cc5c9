/*
 * Opens the payment type card from a grid link. When the user confirms, it copies the edited
 * record back into the grid's table and writes it with SetData.
 */
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for PaymentType table</summary>
    public class ExtDesk_SqlTableExtension_PaymentType : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlpaymenttype"></param>
        public ExtDesk_SqlTableExtension_PaymentType(ExtCore_Context context, ExtCore_SqlTable_PaymentType sqlpaymenttype) : base(context, sqlpaymenttype)
        {
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_PaymentType sqlpaymenttype
        {
            get
            {
                return (ExtCore_SqlTable_PaymentType)sqltable;
            }
        }

        /// <summary>
        /// Open existing record in grid</summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Card_PaymentType formcard = new ExtDesk_Card_PaymentType(context, sqlpaymenttype.panelformOwner_Actual);
            formcard.RecordID = intId;
            // Only an OK result updates the grid. Any other result returns from inside try, so the
            // finally block still frees the card but the summary recalculation below is skipped.
            DialogResult ret = formcard.LaunchAsModalDialog();
            try
            {
                if (ret != DialogResult.OK)
                    return;
                sqlpaymenttype.CopySelected(formcard.sqlpaymenttype, true, false);
                sqlpaymenttype.SetData();
            }
            finally
            {
                formcard.FreeResources();
            }
            // Reached only after an OK result, so summaries are recalculated only when the data
            // changed.
            sqlpaymenttype.GridControl.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Register links</summary>
        public override void RegisterLinks()
        {
            // Both the id and the description column are registered, each with the no-argument
            // overload.
            sqlpaymenttype.PaymentTypeId.RegisterLink();
            sqlpaymenttype.Description.RegisterLink();
        }
    }
}
