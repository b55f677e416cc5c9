/*
 * Opens a user precinct role record as a modal card and removes the matching grid row when the
 * card reports a delete. OnRecordDeleted handles two cases. If the deleted record is the current
 * row, that row is deleted directly. Otherwise the row is found by id and deleted, and the
 * previous current row is reloaded afterwards. Both cases recalculate the summary grid's size and
 * then its totals.
 */
using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_UserPrecinctRole : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_UserPrecinctRole(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole) : base(context, sqluserprecinctrole)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole { get { return (TrlCore_SqlTable_UserPrecinctRole)sqltable; } }

        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            // Exact type match, so even a subclass of the role table is refused.
            if (sqltable.GetType() != typeof(TrlCore_SqlTable_UserPrecinctRole))
                throw new ExtCore_Exception("Incorrect table type -- should be TrlCore_SqlTable_UserPrecinctRole");

            TrlCore_SqlTable_UserPrecinctRole sqluserprecinctroleDeleted = (TrlCore_SqlTable_UserPrecinctRole)sqltable;
            // First case: the deleted id matches this table's current id.
            if (sqluserprecinctrole.UserPrecinctRoleId.Data == sqluserprecinctroleDeleted.UserPrecinctRoleId.Data)
            {
                // Confirms that the loaded field value still equals the value stored in the
                // current data row, so the delete below removes the row that is shown.
                if (sqluserprecinctrole.UserPrecinctRoleId.GetData(sqluserprecinctrole.drow) != sqluserprecinctrole.UserPrecinctRoleId.Data)
                    throw new ExtCore_Exception("ContributionId value out of sync with underlying datarow");

                sqluserprecinctrole.DeleteCurrentDataRow();
                // Size is recalculated before totals, after the row is gone; the second branch
                // repeats the same order.
                sqluserprecinctrole.GridControl.PrepareSummaryGrid_Size();  // recalc fin
                sqluserprecinctrole.GridControl.PrepareSummaryGrid_Calculate();
                return;
            }
            else
            {
                // Second case: look the row up by id; if it is not in this table there is nothing
                // to remove.
                DataRow drowFound = sqluserprecinctrole.FindRow_Alt(sqluserprecinctroleDeleted.UserPrecinctRoleId.Data);
                if (drowFound == null)
                    return;

                // Remembered so the finally block can restore the current row even if the delete
                // or recalculation throws.
                DataRow drowCurrent = sqluserprecinctrole.drow;
                try
                {
                    sqluserprecinctrole.DeleteDataRow(drowFound);
                    sqluserprecinctrole.GridControl.PrepareSummaryGrid_Size();  // recalc fin
                    sqluserprecinctrole.GridControl.PrepareSummaryGrid_Calculate();
                }
                finally
                {
                    // The reload is skipped when the deleted row was itself the current one.
                    if (drowCurrent != drowFound)
                        sqluserprecinctrole.GetData(drowCurrent);
                }
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card CardEditor = new TrlDesk_Card_UserPrecinctRole(context, (ExtDesk_Panel_Form)sqluserprecinctrole.panelformOwner);
            CardEditor.RecordID = intId;
            // The caller row and caller table come from this table, not from the root of the
            // chain.
            CardEditor.CallerDataRow = this.sqltable.drow;
            CardEditor.sqltableCaller = sqltable;
            // Registered before the modal launch so a delete inside the card updates this grid
            // before the dialog returns.
            CardEditor.RegisterRecordDeleted(OnRecordDeleted);
            CardEditor.LaunchAsModalDialog();
        }

        public override void RegisterLinks()
        {
            sqluserprecinctrole.UserPrecinctRoleId.RegisterLink();
        }

    }
}
