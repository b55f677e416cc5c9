/*
 * Reconciles membership dates for each included order line in the caller's grid. Each line is
 * reread from the database on a bulk connection, with order and product joined. Lines of other
 * product types, or lines already flagged as reconciled, are skipped. The rest go to
 * TrlCore_Membership.ReconcileDates, and only a line it reports as changed is written back in an
 * audit transaction, with the reconciled flag set, and copied into the grid. PrepareControls must
 * run before ActionProcess, because ActionProcess writes to ctlNote, which only PrepareControls
 * creates.
 */
namespace TrlDeskNet
{
	using ExtCore;
	using TrlCore;
	using ExtDeskNet;

	public class TrlDesk_Compact_ReconcileMembershipPeriods
		: TrlDesk_Panel_Process
	{
		private static string  NoteText
			= "This routine will review and adjust as appropriate membership periods for all included sales order lines in the current list.";

		/// <summary>
		/// Grid table supplied by the caller; its dtable row count drives the loop, and
		/// GetData/SetData move values between a row and its columns.
		/// </summary>
		public TrlCore_SqlTable_OrderLine sqlorderlineGrid;

		public System.Windows.Forms.RichTextBox ctlNote;

		public TrlDesk_Compact_ReconcileMembershipPeriods(
			TrlCore_Context			context,
			System.Windows.Forms.Control	controlOwner,
			TrlCore_SqlTable_OrderLine	sqlorderlineGrid)
			: base(context, controlOwner)
		{
			WindowId	= 54135;

			WindowPreferenceVersion = 1;

			IncludeProgressBar		= true;

			this.sqlorderlineGrid	= sqlorderlineGrid;
		}

		public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs evArgs)
		{
			ctlNote.Text = NoteText;

			int	intUpdates = 0;

			// A separate table object is used for the database read and update, so the grid row
			// changes only through CopySelected after a committed update.
			TrlCore_SqlTable_OrderLine	sqlorderline
				= new TrlCore_SqlTable_OrderLine(context);

			sqlorderline.Join_Order();

			sqlorderline.Join_Product();

			// These columns are the ones read for each line and handed to ReconcileDates through
			// this object.
			sqlorderline.SelectColumn(sqlorderline.OrderLineId);
			sqlorderline.SelectColumn(sqlorderline.MembershipStartDate);
			sqlorderline.SelectColumn(sqlorderline.MembershipEndDate);
			sqlorderline.SelectColumn(sqlorderline.MembershipPeriodReconciled);
			sqlorderline.SelectColumn(sqlorderline.MembershipPeriodReconciledNote);
			sqlorderline.SelectColumn(sqlorderline.sqlorder.VoterId);
			sqlorderline.SelectColumn(sqlorderline.ProductId);
			sqlorderline.SelectColumn(sqlorderline.sqlproduct.MembershipBackDateGracePeriod);
			sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductTypeId);

			// A null connection ends the run with Cancel before any row is touched; once opened,
			// the finally block closes it on every exit, including the Cancel return inside the
			// loop.
			ExtCore_SqlConn	sqlconn = OpenBulkConnection(sqlorderline.sqldatabase);

			if (sqlconn == null)
			{
				return System.Windows.Forms.DialogResult.Cancel;
			}
			try
			{
				SetMaximum(sqlorderlineGrid.dtable.Rows.Count);

				for (int intRow = 0; intRow < sqlorderlineGrid.dtable.Rows.Count; intRow++)
				{
					if (CancelFlag)
					{
						break;
					}
					// Step runs before the row is handled, so the message counts the rows already
					// done; with 10 rows, the first call reports "Processed 0 of 10".
					Step(string.Format("Processed {0} of {1} sales order lines.", intRow, sqlorderlineGrid.dtable.Rows.Count));

					int	intReturnSql = sqlorderlineGrid.GetData(intRow);

					// A row whose values can't be loaded from the grid is skipped and not counted.
					if (intReturnSql != 0)
					{
						continue;
					}
					if (sqlorderlineGrid.RowIncluded)
					{
						// Any result other than OK stops the whole run with Cancel; lines already
						// committed stay updated, and no count is shown.
						SqlResult	sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
							delegate()
							{
								// A nonzero read result is treated as nothing to do for this line,
								// so OK is returned and the loop moves on.
								intReturnSql = sqlorderline.SqlReadConditional(sqlconn, sqlorderlineGrid.OrderLineId.Data);

								if (intReturnSql != 0)
								{
									return SqlResult.OK;
								}
								if (sqlorderline.sqlproduct.ProductTypeId.Data != 52512)
								{
									return SqlResult.OK;
								}
								// Already reconciled lines are left alone, so running the routine
								// again does not adjust them twice.
								if (sqlorderline.MembershipPeriodReconciled.Data)
								{
									return SqlResult.OK;
								}

								TrlCore_Membership	tmemb = new TrlCore_Membership(context);

								bool	blnUpdated = tmemb.ReconcileDates(sqlconn, sqlorderline);

								// When ReconcileDates reports no change, the flag stays clear and
								// the line remains eligible on a later run.
								if (!blnUpdated)
								{
									return SqlResult.OK;
								}

								sqlorderline.BeginAuditTran(sqlconn,
									sqlorderline.TableId, sqlorderline.OrderLineId.Data,
									"Reconcile Membership Period"
								);
								// The flag is set after ReconcileDates, so one SqlUpdate writes
								// the adjusted dates and the flag together.
								sqlorderline.MembershipPeriodReconciled.Data = true;

								sqlorderline.SqlUpdate(sqlconn, sqlorderline.OrderLineId.Data);

								sqlorderline.CommitAuditTran(sqlconn);

								// Pushes the updated values into the current grid row so the list
								// shows them without a reload.
								sqlorderlineGrid.CopySelected(sqlorderline, true);
								sqlorderlineGrid.SetData();

								intUpdates++;

								return SqlResult.OK;
							}
						);
						if (sqlresult != SqlResult.OK)
						{
							return System.Windows.Forms.DialogResult.Cancel;
						}
					}
				}
			}
			finally
			{
				sqlconn.Close();
			}

			// Reached after the loop finishes or is cancelled by the user; intUpdates counts only
			// committed lines.
			ExtCore_Util.DisplayResult(context, this,
				"Membership periods reconciled for " + intUpdates.ToString() + " records.");

			return System.Windows.Forms.DialogResult.OK;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text			= "Reconcile Membership Periods";

			SupportsResizing	= false;

			layout.OpenSection();
			layout.OpenColumn();

				ctlNote = layout.CreateRichTextBox(300, 50, true);
				ctlNote.ReadOnly	= true;
				// ActionProcess later replaces this text with NoteText alone, dropping the prompt
				// once processing starts.
				ctlNote.Text		= NoteText + "  Please press OK to proceed.";

				layout.CloseColumn();
			layout.CloseSection();
		}
	}
}
