/*
 * Walks the included rows of a contribution grid supplied by the caller and decides, for each one,
 * whether to create a missing membership order, stepping a progress bar and stopping when
 * CancelFlag is set. Each contribution is reread on one bulk connection and passes through a chain
 * of checks: found, not yet reconciled, payment method 3, recurring, no order linked by
 * ContributionId, no unlinked order for the same contact, date and amount, and judged a renewal by
 * TrlCore_Membership. Contributions that qualify get order and order-line records and a reconciled
 * note. Every other reread contribution is only flagged as reconciled, each inside its own audit
 * transaction. The connection is closed in finally, and the number of orders created is reported
 * at the end.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_CreateMembershipOrders : TrlDesk_Panel_Process
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public TrlCore_SqlTable_Contribution sqlcontribution;
        /// <summary>
        /// Only its row count, GetData, RowIncluded and ContributionId are used here; the database
        /// row itself is reread through sqlcontribution.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontributionGrid;
        /// <summary>
        /// Reused for both existence queries inside the per-contribution delegate.
        /// </summary>
        public TrlCore_SqlTable_Order sqlorderExists;
        public TrlCore_SqlTable_OrderLine sqlorderline;

        public RichTextBox ctlNote;

        /// <summary>
        /// Shown in PrepareControls with an added prompt, and written back without the prompt when
        /// processing starts.
        /// </summary>
        private static string NoteText = "For all included recurring contributions, this routine will create missing membership orders.";

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_CreateMembershipOrders(TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_Contribution sqlcontributionGrid) :
               base(context, controlOwner)
        {
            WindowId = 54136;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.
            // ActionProcess reports progress for every grid row through SetMaximum and Step.
            IncludeProgressBar = true;

            this.sqlcontributionGrid = sqlcontributionGrid;
        } // end constructor

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int rc;
            int intOrdersCreated = 0;

            // The column list covers the fields the checks read, plus the two reconciliation
            // fields that are written back.
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.RecurrenceTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.RecurringNumberOfPayments);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);

            sqlcontribution.SelectColumn(sqlcontribution.MembershipReconciled);
            sqlcontribution.SelectColumn(sqlcontribution.MembershipReconciledNote);

            sqlorderExists = new TrlCore_SqlTable_Order(context);
            sqlorderExists.SelectColumn(sqlorderExists.OrderId);

            ctlNote.Text = NoteText;

            // One connection serves the whole run and is passed to every query and to the recovery
            // wrapper. A null result ends the method before anything is read or written.
            ExtCore_SqlConn sqlconn = OpenBulkConnection(sqlcontributionGrid.sqldatabase);
            if (sqlconn == null)
                return DialogResult.Cancel;

            try
            {
                // Create any missing orders

                SetMaximum(sqlcontributionGrid.dtable.Rows.Count);

                for (int i = 0; i < sqlcontributionGrid.dtable.Rows.Count; i++)
                {
                    if (CancelFlag)
                    {
                        break;
                    }

                    // The message uses i before it is incremented, so the first step reads
                    // "Processed 0 of N contributions."
                    Step(string.Format("Processed {0} of {1} contributions.", i, sqlcontributionGrid.dtable.Rows.Count));
                    rc = sqlcontributionGrid.GetData(i);
                    if (rc != 0)
                        continue;

                    if (!sqlcontributionGrid.RowIncluded)
                        continue;

                    // All work for one contribution runs in this delegate on the shared
                    // connection. A nonzero result ends the run with Cancel after finally closes
                    // the connection; contributions committed earlier in the loop remain
                    // committed.
                    SqlResult sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                    {
                        // Verify the contribution qualifies for membership processing
                        bool flgMembershipOrderCreate = true;

                        // Each check below runs only while the flag is still true, so the first
                        // failing condition decides the outcome and later queries are skipped.
                        rc = sqlcontribution.SqlReadConditional(sqlconn, sqlcontributionGrid.ContributionId.Data);
                        if (rc != 0)
                            flgMembershipOrderCreate = false;

                        if (flgMembershipOrderCreate)
                            if (sqlcontribution.MembershipReconciled.Data)
                                flgMembershipOrderCreate = false;

                        if (flgMembershipOrderCreate)
                            if (!(sqlcontribution.PaymentMethodId.Data == 3))
                                flgMembershipOrderCreate = false;

                        if (flgMembershipOrderCreate)
                            if (sqlcontribution.RecurrenceTypeId.Data == 49225)   // 49225 = one time
                                flgMembershipOrderCreate = false;

                        if (flgMembershipOrderCreate)
                        {
                            // A return code of 0 means an order already carries this
                            // ContributionId.
                            sqlorderExists.AltWhere(sqlorderExists.ContributionId, "=", sqlcontribution.ContributionId.Data);
                            rc = sqlorderExists.SqlReadConditional(sqlconn);
                            if (rc == 0)
                                flgMembershipOrderCreate = false;
                        }

                        if (flgMembershipOrderCreate)
                        {
                            // Also blocks creation when an order exists for the same contact
                            // (VoterId), date and amount with a null ContributionId; any loaded
                            // row counts as a match.
                            sqlorderExists.AltWhere(sqlorderExists.VoterId, "=", sqlcontribution.ContactId.Data);
                            sqlorderExists.AltWhere(sqlorderExists.OrderDate, "=", sqlcontribution.ContributionDate.Data);
                            sqlorderExists.AltWhereAnd(sqlorderExists.Amount, "=", sqlcontribution.Amount.Data);
                            sqlorderExists.WhereAndNull(sqlorderExists.ContributionId);
                            sqlorderExists.SqlLoad(sqlconn);
                            if (sqlorderExists.dtable.Rows.Count != 0)
                                flgMembershipOrderCreate = false;
                        }

                        // Created only when the earlier checks pass. The create branch below uses
                        // it for the insert, and that branch requires the same flag, so it is
                        // never null there.
                        TrlCore_Membership dateLogic = null;
                        if (flgMembershipOrderCreate)
                        {
                            dateLogic = new TrlCore_Membership(context);
                            bool flgIsMemberRenewal = dateLogic.CreateMembershipOrder_IsMembershipRenewal(sqlconn, sqlcontribution);
                            if (!flgIsMemberRenewal)
                                flgMembershipOrderCreate = false;
                        }

                        if (flgMembershipOrderCreate)
                        {
                            // The audit transaction is begun before the inserts and committed
                            // after the contribution update.
                            sqlcontribution.BeginAuditTran(sqlconn, sqlcontribution.TableId, sqlcontribution.ContributionId.Data, "Create Membership Order");

                            TrlCore_SqlTable_Order sqlorderNew;
                            TrlCore_SqlTable_OrderLine sqlorderline;
                            dateLogic.CreateMembershipOrder_InsertRecords(sqlconn, sqlcontribution, out sqlorderNew, out sqlorderline);

                            sqlcontribution.MembershipReconciled.Data = true;
                            // The note records the membership start and end dates taken from the
                            // order line just inserted.
                            sqlcontribution.MembershipReconciledNote.Text = "Membership order created: " + ExtCore_DateRange.GetFormattedAlt(context, sqlorderline.MembershipStartDate, sqlorderline.MembershipEndDate);

                            sqlcontribution.SqlUpdate(sqlconn, sqlcontribution.ContributionId.Data);
                            sqlcontribution.CommitAuditTran(sqlconn);
                            intOrdersCreated++;
                        }
                        else
                        {
                            // A contribution that does not qualify is still marked reconciled, so
                            // later runs stop at the MembershipReconciled check.
                            sqlcontribution.BeginAuditTran(sqlconn, sqlcontribution.TableId, sqlcontribution.ContributionId.Data, "Set Membership Reconciled Flag");
                            sqlcontribution.MembershipReconciled.Data = true;
                            sqlcontribution.SqlUpdate(sqlconn, sqlcontribution.ContributionId.Data);
                            sqlcontribution.CommitAuditTran(sqlconn);
                        }

                        // Returning 0 tells ExtDesk_SqlRecovery.Execute that this contribution
                        // succeeded.
                        return 0;
                    });

                    if (sqlresult != 0)
                        return DialogResult.Cancel;
                } // Next i
            }
            finally
            {
                sqlconn.Close();
            }

            // The count covers only orders created, not flag-only updates. A break on CancelFlag
            // also ends here and reports the count reached so far.
            ExtCore_Util.DisplayResult(context, this, string.Format("Operation complete -- {0} membership orders created.", intOrdersCreated));
            return DialogResult.OK;
        } // end method ActionProcess

        //================================================================================
        //
        // Form Load
        //
        //================================================================================
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Create Membership Orders";
            SupportsResizing = false;

            layout.OpenSection();

            layout.OpenColumn();
                ctlNote = layout.CreateRichTextBox(300, 50);
                // Read-only because the note only explains the routine before the user presses OK.
                ctlNote.ReadOnly = true;
                ctlNote.Text = NoteText + "  Please press OK to proceed.";
            layout.CloseColumn();

            layout.CloseSection();
        } // end PrepareControls
    } // end class TrlDesk_Compact_CreateMembershipOrders
} // end namespace
