/*
 * Connects the order-line table to a search and a modal card, and keeps the table in step with
 * edits made on that card. OpenExisting first asks listeners through RaiseOpeningRecord, then
 * loads the row through the root table's view. It then hooks OnRecordDeleted and OnRecordUpdated
 * to the card, so the card's changes come back into this table and are raised again to this
 * table's own listeners.
 */
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_OrderLine: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_OrderLine(TrlCore_Context context, TrlCore_SqlTable_OrderLine sqlorderline): base(context, sqlorderline)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_OrderLine sqlorderline
        {
            get
            {
                return (TrlCore_SqlTable_OrderLine) sqltable;
            }
        }
        public override object GetSearch()
        {
            return new TrlDesk_Search_OrderLine(context) {
									sqlorderline = sqlorderline
				};
        }
        /// <summary>
        /// Handles a delete reported by the card. It checks that the sender is this table and that
        /// the passed table has the same TableId and the same OrderLineId value, and it throws
        /// ExtCore_Exception on any mismatch.
        /// </summary>
        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableThis, ExtCore_SqlTable sqltable)
        {
            if (!(sqltableThis == sqlorderline)) throw new ExtCore_Exception();
            if (!(sqltable.TableId == sqlorderline.TableId)) throw new ExtCore_Exception();
            TrlCore_SqlTable_OrderLine trlCore_SqlTable_OrderLine = (TrlCore_SqlTable_OrderLine) sqltable;
            if (!(sqlorderline.OrderLineId.Data == trlCore_SqlTable_OrderLine.OrderLineId.Data)) throw new ExtCore_Exception();
            // The current row is removed before any event is raised, and the record-level event is
            // raised before the table-level one.
            sqlorderline.RemoveCurrentDataRow();
            sqlorderline.RaiseRecordDeleted(sqlconn, sqltableThis, sqltable);
            sqlorderline.RaiseTableUpdated(sqlconn);
        }
        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableThis, ExtCore_SqlTable sqltable)
        {
            if (!(sqltableThis == sqlorderline)) throw new ExtCore_Exception();
            // The as-cast gives null when sqltable is not an order-line table, and CopySelected
            // then receives null. SetData follows the copy, and the events are raised only after
            // both.
            sqlorderline.CopySelected(sqltable as TrlCore_SqlTable_OrderLine);
            sqlorderline.SetData();
            sqlorderline.RaiseRecordUpdated(sqlconn, sqltableThis, sqltable);
            sqlorderline.RaiseTableUpdated(sqlconn);
        }
        public override void OpenExisting(int intRow, int intId)
        {
            // A listener can cancel the open: any result other than OK returns before a row is
            // loaded or a card is created.
            if (!(sqlorderline.RaiseOpeningRecord() == ExtCore_DialogResult.OK)) return;
            ExtCore_SqlTable extCore_SqlTable = sqlorderline.FindRootSqlTable();
            extCore_SqlTable.GetDataThruView(intRow);
            TrlDesk_Card_OrderLine trlDesk_Card_OrderLine = new TrlDesk_Card_OrderLine(context, extCore_SqlTable.panelformOwner_Actual);
            // The card is created before the try, so the finally block frees it on every path
            // after creation, including the early return and any exception.
            try
            {
                trlDesk_Card_OrderLine.RecordID = intId;
                trlDesk_Card_OrderLine.ReadConditionally = true;
                // Without an owning order, the card's OrderStatus keeps whatever value the card
                // starts with.
                if (sqlorderline.sqlorderOwner != null)
                    trlDesk_Card_OrderLine.OrderStatus = (TrlCore_Enum_OrderStatus)sqlorderline.sqlorderOwner.OrderStatusId.Data;
                // The caller is set only when this table is its own root, not when it sits under
                // another table.
                if (extCore_SqlTable == sqlorderline)
                    trlDesk_Card_OrderLine.sqlorderlineCaller = sqlorderline;
                trlDesk_Card_OrderLine.RegisterRecordDeleted(OnRecordDeleted);
                trlDesk_Card_OrderLine.RegisterRecordUpdated(OnRecordUpdated);
                if (trlDesk_Card_OrderLine.LaunchAsModalDialog() != System.Windows.Forms.DialogResult.OK) return;
            }
            finally
            {
                trlDesk_Card_OrderLine.FreeResources();
            }
        }
        public override void RegisterLinks()
        {
            sqlorderline.OrderLineId.RegisterLink();
        }
    }
}
