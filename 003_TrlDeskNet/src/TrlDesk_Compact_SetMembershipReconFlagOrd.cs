/*
 * Sets or clears the membership-reconciled flag on each included order line in the caller's grid,
 * according to which radio button is checked. The choice is validated first; then each row is
 * reread from the database with its product joined, and lines of other product types or already in
 * the requested state are skipped. Each change is written in its own audit transaction, copied
 * back into the grid row, and counted. Progress advances once per row, the cancel flag is checked
 * before each row, and the number of changed lines is shown at the end. PrepareControls must run
 * first because it creates the note and radio button controls.
 */
namespace TrlDeskNet
{
	using ExtCore;
	using TrlCore;
	using ExtDeskNet;

	public class TrlDesk_Compact_SetMembershipReconFlagOrd
		: TrlDesk_Panel_Process
	{
		private static string  NoteText
			= "This routine will set or clear the membership reconciliation flag for all included sales order lines in the current list.";

		public TrlCore_SqlTable_OrderLine sqlorderlineGrid;

		public System.Windows.Forms.RichTextBox ctlNote;

		/// <summary>
		/// Radio buttons in one group, created in PrepareControls; ActionProcess reads them both
		/// before and during the loop.
		/// </summary>
		public ExtDesk_RadioButton ctlClear;
		public ExtDesk_RadioButton ctlSet;

		public TrlDesk_Compact_SetMembershipReconFlagOrd(
			TrlCore_Context			context,
			System.Windows.Forms.Control	controlOwner,
			TrlCore_SqlTable_OrderLine	sqlorderlineGrid)
			: base(context, controlOwner)
		{
			WindowId	= 54139;

			WindowPreferenceVersion = 1;

			IncludeProgressBar		= true;

			this.sqlorderlineGrid	= sqlorderlineGrid;
		}

		public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs evArgs)
		{
			// With neither option checked, the run stops with Abort before a connection is opened
			// or any row is touched.
			if (!ctlClear.Checked && !ctlSet.Checked)
			{
				ExtDesk_MessageBox.DisplayError("Please specify whether the membership period reconciled flag is to set or cleared");

				return System.Windows.Forms.DialogResult.Abort;
			}

			ctlNote.Text = NoteText;

			int	intUpdates = 0;

			TrlCore_SqlTable_OrderLine	sqlorderline
				= new TrlCore_SqlTable_OrderLine(context);

			// Only the product is joined and three columns are selected, because only the flag is
			// changed.
			sqlorderline.Join_Product();

			sqlorderline.SelectColumn(sqlorderline.OrderLineId);
			sqlorderline.SelectColumn(sqlorderline.MembershipPeriodReconciled);
			sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductTypeId);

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
					// Step runs before the row is handled, so the first of 10 rows reports
					// "Processed 0 of 10".
					Step(string.Format("Processed {0} of {1} sales order lines.", intRow, sqlorderlineGrid.dtable.Rows.Count));

					int	intReturnSql = sqlorderlineGrid.GetData(intRow);

					if (intReturnSql != 0)
					{
						continue;
					}
					// Rows not marked as included in the grid are skipped and not counted.
					if (!sqlorderlineGrid.RowIncluded)
					{
						continue;
					}

					// Any result other than OK stops the run with Cancel; lines already committed
					// keep their new flag, and no count is shown.
					SqlResult	sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
						delegate()
						{
							// A nonzero read result means the line is left alone, and OK is
							// returned so the loop continues.
							intReturnSql = sqlorderline.SqlReadConditional(sqlconn, sqlorderlineGrid.OrderLineId.Data);

							if (intReturnSql != 0)
							{
								return SqlResult.OK;
							}
							// Only lines whose product type id is 52512 are changed.
							if (sqlorderline.sqlproduct.ProductTypeId.Data != 52512)
							{
								return SqlResult.OK;
							}
							// Clear is tested first, so it wins if both options were ever checked.
							if (ctlClear.Checked)
							{
								// A line already in the requested state returns before the audit
								// transaction and is not counted.
								if (!sqlorderline.MembershipPeriodReconciled.Data)
								{
									return SqlResult.OK;
								}

								sqlorderline.BeginAuditTran(sqlconn,
									sqlorderline.TableId, sqlorderline.OrderLineId.Data,
									"Clear Membership Period Reconciled Flag"
								);
								sqlorderline.MembershipPeriodReconciled.Data = false;

								sqlorderline.SqlUpdate(sqlconn, sqlorderline.OrderLineId.Data);

								sqlorderline.CommitAuditTran(sqlconn);
							}
							else if (ctlSet.Checked)
							{
								if (sqlorderline.MembershipPeriodReconciled.Data)
								{
									return SqlResult.OK;
								}

								sqlorderline.BeginAuditTran(sqlconn,
									sqlorderline.TableId, sqlorderline.OrderLineId.Data,
									"Set Membership Period Reconciled Flag"
								);
								sqlorderline.MembershipPeriodReconciled.Data = true;

								sqlorderline.SqlUpdate(sqlconn, sqlorderline.OrderLineId.Data);

								sqlorderline.CommitAuditTran(sqlconn);
							}
							else
							{
								// Reached only when neither option is checked while the delegate
								// runs, which the check at the start of ActionProcess guards
								// against.
								throw new ExtCore_Exception();
							}

							// Runs only after a committed change, so the grid row shows the new
							// flag value.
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
			finally
			{
				sqlconn.Close();
			}

			// Reached after the loop finishes or is cancelled by the user; intUpdates counts only
			// lines whose flag actually changed.
			ExtCore_Util.DisplayResult(context, this,
				"Membership period reconciliation flag updated for " + intUpdates.ToString() + " records.");

			return System.Windows.Forms.DialogResult.OK;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text			= "Set/Clear Membership Reconciled Flag";

			SupportsResizing	= false;

			layout.OpenSection();
			layout.OpenColumn();

				ctlNote = layout.CreateRichTextBox(300, 50, true);
				ctlNote.ReadOnly	= true;
				ctlNote.Text		= NoteText + "  Please press OK to proceed.";

				// The group holds the two radio buttons; ctlGroup is kept so its width can be
				// matched to the note after the layout closes.
				System.Windows.Forms.GroupBox ctlGroup = layout.OpenGroup("Membership Reconcilation Flag");

					ctlClear = layout.CreateRadioButton("Clear");
					ctlSet = layout.CreateRadioButton("Set");

				layout.CloseGroup();

				layout.CloseColumn();
			layout.CloseSection();

			// Called after the section is closed, so both controls already exist when their widths
			// are matched.
			layout.SyncWidths(ctlGroup, ctlNote);
		}
	}
}
