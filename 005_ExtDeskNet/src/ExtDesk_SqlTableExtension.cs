/*
 * Keeps a bound table's in-memory rows in step with changes made elsewhere, and reloads the table
 * on a timer. OnRecordUpdated copies the selected columns from a source table of the same type
 * into the row with the matching identity, then refreshes the grid summary. The timer handler
 * reloads the whole table and uses the table's ProcessingTimerElapsed flag to stop runs from
 * overlapping.
 */
using System;
using System.Data;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_SqlTableExtension : ExtCore_SqlTableExtension
    {
        public ExtDesk_Global globalDesk { get; set; }
        public ExtCore_SqlTable sqltable { get; set; }
        public ExtDesk_Forms_Timer TimerRefresh;

        public ExtDesk_SqlTableExtension(ExtCore_Context context, ExtCore_SqlTable sqltable) : base(context, sqltable)
        {
            globalDesk = context.GlobalDesk();
            this.sqltable = sqltable;
        }

        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableSource, ExtCore_SqlTable sqltableAddedParm)
        {
            var sTableExpected = sqltable.GetType().FullName;
            // The runtime types must match exactly, so a subclass instance passed as the source is
            // rejected.
            if (sqltableSource.GetType() != sqltable.GetType())
            {
                throw (new ExtCore_Exception("Incorrect table type -- should be " + sTableExpected));
            }

            if(sqltable.descintegerIdentity == null)
            {
                throw (new ExtCore_Exception("This method supports only tables with a 32-bit integer identity column."));
            }

            // When the updated record is the table's current row, it is updated in place, after a
            // check that the current row still holds that id.
            if(sqltable.descintegerIdentity.Data == sqltableSource.descintegerIdentity.Data)
            {
                if (sqltable.descintegerIdentity.GetData(sqltable.drow) != sqltable.descintegerIdentity.Data)
                {
                    throw (new ExtCore_Exception("Id value out of sync with underlying datarow"));
                }
            
                sqltable.GetData(sqltable.drow);
                sqltable.CopySelected(sqltableSource, true, false);
                sqltable.SetData();
                sqltable.GridControl.PrepareSummaryGrid_Size();
                sqltable.GridControl.PrepareSummaryGrid_Calculate();
                return;
            }

            // Otherwise the row is looked up by id, and a record that is not loaded in this table
            // is ignored.
            var drFound = sqltable.FindRow_Alt(sqltableSource.descintegerIdentity.Data);

            if (drFound == null)
            {
                return;
            }

            // The current row is saved here and reloaded in finally, so the table's current record
            // is restored even if the copy or the grid recalculation throws.
            var drSaved = sqltable.drow;

            try
            {
                sqltable.GetData(drFound);
                sqltable.CopySelected(sqltableSource, true, false);
                sqltable.SetData();
                sqltable.GridControl.PrepareSummaryGrid_Size();
                sqltable.GridControl.PrepareSummaryGrid_Calculate();
            }
            finally
            {
                sqltable.GetData(drSaved);
            }
        }

        public void OnRefreshTimerElapsed()
        {
        }

        public void OnRefreshTimerElapsed(Object sender, EventArgs eventargs)
        {
            // Skips this tick while a previous one is still running.
            if (sqltable.ProcessingTimerElapsed)
                return;

            if(sqltable.sqldatabase == null || sqltable.sqldatabase.PrimaryConnectionLocked)
            {
                Console.WriteLine("PrimaryConnectionLocked in use Canceled TimerRefreshElapsed. " + ExtCore_Debug.GetSourceLoc());
                return;
            }

            try
            {
                sqltable.ProcessingTimerElapsed = true;
                // DoEvents is off only during the reload and the handler, and finally restores it
                // together with the busy flag.
                sqltable.DoEvents = false;
                sqltable.SqlLoad(null, true);

                if(sqltable.EventHandler_TimerElapsed != null)
                {
                    sqltable.EventHandler_TimerElapsed();
                }
            }
            catch (Exception)
            {
                // Any exception from the reload or the handler ends the tick. The main form is
                // closed only when the global flag reports that reconnection failed.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    if(globalDesk.formMain != null)
                    {
                        globalDesk.formMain.Close();
                    }
                }
            }
            finally
            {
                sqltable.DoEvents = true;
                sqltable.ProcessingTimerElapsed = false;
            }
        }
    }
}
