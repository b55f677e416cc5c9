/*
 * Adds recurrence types to one event. The list shows only types the event does not yet have, and
 * each checked type becomes a new event-recurrence row. The caller must set
 * sqleventrecurrencetypecaller and EventId before PrepareControls runs, because the list is
 * filtered against the caller's table and new rows are mirrored into it. ActionProcess inserts the
 * checked items inside one audit transaction, setting a payments-per-year count and a sequence for
 * each, then adds a matching in-memory row to the caller's table. PrepareControls_After completes
 * the checked list's setup after layout.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Data.OleDb;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_CreateEventRecurrenceTypes : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Recurrence type ids this panel handles. PrepareControls lists only these, and
        /// ActionProcess throws on any other id.
        /// </summary>
        private const Int32 RecurrenceTypeWeekly = 49220;
        private const Int32 RecurrenceTypeBiweekly = 49221;
        private const Int32 RecurrenceTypeMonthly = 49222;
        private const Int32 RecurrenceTypeQuarterly = 49223;
        private const Int32 RecurrenceTypeSemiannually = 49224;
        private const Int32 RecurrenceTypeAnnually = 49225;
        private const Int32 RecurrenceTypeAtRandomBasis = 49226;
        private const Int32 RecurrenceTypeNoFixedRecurrence = 49228;
        private const Int32 RecurrenceTypeSeasonalOrTax = 49229;

        ExtDesk_CheckedListPanel ctlRecurrenceType;

        public Int32 EventId;
        public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetype;
        /// <summary>
        /// Owned by the caller. It is read to filter the list and to decide sequencing, and it
        /// receives a copy of each inserted row.
        /// </summary>
        public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetypecaller;
        public TrlCore_SqlTable_RecurrenceType sqlrecurrencetype;
        /// <summary>
        /// Loaded in PrepareControls and searched again in ActionProcess for the web description of
        /// each checked item.
        /// </summary>
        public TrlCore_SqlTable_RecurrenceType sqlrecurrencetypeload;

        public TrlDesk_Compact_CreateEventRecurrenceTypes(TrlCore_Context context, Object objOwner) : base(context, objOwner)
        {
            WindowId = 51595;
            WindowPreferenceVersion = 1;

            sqleventrecurrencetype = new TrlCore_SqlTable_EventRecurrenceType(context);
            sqlrecurrencetype = sqleventrecurrencetype.Join_RecurrenceType();
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            Boolean isFirst;
            Int32 i;
            // First sequence value when numbering is needed; it steps by 100.
            Int32 iSeq = 100;

            ExtDesk_ListBoxItem item;
            TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetype;
            ExtCore_SqlConn sqlconn = null;

            if (ctlRecurrenceType.CheckCount == 0)
            {
                ExtDesk_Util.DisplayError("Please select one or more recurrence items.");
                return DialogResult.Abort;
            }

            isFirst = true;
            // Sequences are numbered only when the caller's table had no rows before this run.
            if (sqleventrecurrencetypecaller.dtable.Rows.Count != 0)
                isFirst = false;

            // A fresh table object, separate from the field of the same name, used for the
            // inserts.
            sqleventrecurrencetype = new TrlCore_SqlTable_EventRecurrenceType(context);
            sqleventrecurrencetype.SelectAll();
            sqleventrecurrencetype.BeginAuditTran(ref sqlconn, sqleventrecurrencetype.TableId, 0, "Select Recurrence Types for Event");
            for (i = 0; i < ctlRecurrenceType.Items.Count; i++)
            {
                item = ctlRecurrenceType.GetItem(i);
                if (item.Checked == false)
                    continue;

                // Item ids come from this same table, so a missing row throws instead of inserting
                // a partial record.
                sqlrecurrencetypeload.FindRow(item.ID);
                if (sqlrecurrencetypeload.drow == null)
                    throw new ExtCore_Exception();

                sqleventrecurrencetype.SqlInitialize();

                sqleventrecurrencetype.RecurrenceTypeId.Data = item.ID;
                sqleventrecurrencetype.Description.Text = item.Text;
                sqleventrecurrencetype.EventId.Data = EventId;

                // NumberPayments is the count per year for fixed intervals (weekly 52, biweekly
                // 26, monthly 12, quarterly 4). The three open-ended types get 9999.
                switch (item.ID)
                {
                    case RecurrenceTypeWeekly:
                        sqleventrecurrencetype.NumberPayments.Data = 52;
                        break;
                    case RecurrenceTypeBiweekly:
                        sqleventrecurrencetype.NumberPayments.Data = 26;
                        break;
                    case RecurrenceTypeMonthly:
                        sqleventrecurrencetype.NumberPayments.Data = 12;
                        break;
                    case RecurrenceTypeQuarterly:
                        sqleventrecurrencetype.NumberPayments.Data = 4;
                        break;
                    case RecurrenceTypeSemiannually:
                        sqleventrecurrencetype.NumberPayments.Data = 2;
                        break;
                    case RecurrenceTypeAnnually:
                        sqleventrecurrencetype.NumberPayments.Data = 1;
                        break;
                    case RecurrenceTypeAtRandomBasis:
                    case RecurrenceTypeNoFixedRecurrence:
                    case RecurrenceTypeSeasonalOrTax:
                        sqleventrecurrencetype.NumberPayments.Data = 9999;
                        break;
                    default:
                        throw new ExtCore_Exception();
                }

                // Example: three items checked on an event with no rows get 100, 200 and 300 in
                // list order. On an event that already has rows, each new item gets 0.
                if (isFirst)
                {
                    sqleventrecurrencetype.Sequence.Data = iSeq;
                    iSeq += 100;
                }
                else
                    sqleventrecurrencetype.Sequence.Data = 0;

                sqleventrecurrencetype.SqlInsert(sqlconn);
                // After the database insert, the same values are copied into the caller's table
                // together with the joined recurrence-type fields, so the caller sees the new rows
                // without reloading.
                sqleventrecurrencetypecaller.SqlInitialize();
                sqleventrecurrencetypecaller.CopySelected(sqleventrecurrencetype, true, false);
                sqleventrecurrencetypecaller.sqlrecurrencetype.RecurrenceTypeId.Data = sqlrecurrencetypeload.RecurrenceTypeId.Data;
                sqleventrecurrencetypecaller.sqlrecurrencetype.WebDescription.Text = sqlrecurrencetypeload.WebDescription.Text;
                sqleventrecurrencetypecaller.sqlrecurrencetype.DescriptionDefault.Text = sqlrecurrencetypeload.WebDescription.Text;
                sqleventrecurrencetypecaller.CreateDataRow();
            }
            // The commit is reached only if every lookup and insert above succeeded.
            sqleventrecurrencetype.CommitAuditTran(ref sqlconn); 

            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();
            layout.OpenGroup("Select Recurrence Types");

            ctlRecurrenceType = layout.CreateCheckedListPanel(300, 200);

            sqlrecurrencetypeload = new TrlCore_SqlTable_RecurrenceType(context);
            sqlrecurrencetypeload.SelectColumn(sqlrecurrencetypeload.RecurrenceTypeId);
            sqlrecurrencetypeload.SelectColumn(sqlrecurrencetypeload.WebDescription);
            sqlrecurrencetypeload.SelectColumn(sqlrecurrencetypeload.DescriptionDefault);
            // Ordering by Sequence and then WebDescription sets the list order, and so the order
            // in which ActionProcess hands out sequence numbers.
            sqlrecurrencetypeload.SetOrder(sqlrecurrencetypeload.Sequence, sqlrecurrencetypeload.WebDescription);
            sqlrecurrencetypeload.SqlLoad();

            Int32 i;
            i = 0;
            while (i < sqlrecurrencetypeload.dtable.Rows.Count)
            {
                sqlrecurrencetypeload.GetData(i);
                // Rows whose ids are not among the nine handled types are skipped.
                switch(sqlrecurrencetypeload.RecurrenceTypeId.Data)
                {
                    case RecurrenceTypeWeekly:
                    case RecurrenceTypeBiweekly:
                    case RecurrenceTypeMonthly:
                    case RecurrenceTypeQuarterly:
                    case RecurrenceTypeSemiannually:
                    case RecurrenceTypeAnnually:
                    case RecurrenceTypeAtRandomBasis:
                    case RecurrenceTypeNoFixedRecurrence:
                    case RecurrenceTypeSeasonalOrTax:
                        break;
                    default:
                        i++;
                        continue;
                }
                // Types the event already has are left out, so the same type is not offered twice.
                sqleventrecurrencetypecaller.FindRow(sqleventrecurrencetypecaller.RecurrenceTypeId, sqlrecurrencetypeload.RecurrenceTypeId.Data);
                if (sqleventrecurrencetypecaller.drow != null)
                {
                    i++;
                    continue;
                }

                // The item text joins DescriptionDefault and WebDescription. The item id is the
                // RecurrenceTypeId that ActionProcess uses later.
                ctlRecurrenceType.AddFull(sqlrecurrencetypeload.DescriptionDefault.Text  + " - ( " + sqlrecurrencetypeload.WebDescription.Text + " )", sqlrecurrencetypeload.RecurrenceTypeId.Data, false);
                i++;
            }
            ctlRecurrenceType.ShowAll();

            layout.CloseGroup();
            layout.CloseColumn();

            ctlRecurrenceType.AnchorAllSides();
        }

        /// <summary>
        /// Runs after layout and passes on to the checked list's own post-layout setup.
        /// </summary>
        public override void PrepareControls_After()
        {
            ctlRecurrenceType.PrepareAfter();
        }
    }
}
