/*
 * Shows a modeless, resizable dialog listing the recorded change history of one column in one row,
 * and lets the user copy a prior value back into the control that opened it. Launch finds the
 * descriptor behind the sender control and reads the table name, row identity key and column name
 * from it. It stores these with the control on a new instance before showing that instance.
 * PrepareControls builds the activity grid, keeps a reference to its update-detail table, loads
 * rows through Read and positions on the last row; ActionProcess later reads whichever grid row is
 * current.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Activity : TrlDesk_Panel_Process
	{
		/// <summary>
		/// This is the same table object the grid is bound to, so GetData with the grid's row
		/// number reads the row the user selected.
		/// </summary>
		private ExtCore_SqlTable_UpdateDetail sqlupdatedetail;

		public int RowKey;

		/// <summary>
		/// This is the control that opened the dialog. A prior value is written back to it only
		/// when it is a text box.
		/// </summary>
		public Control ControlObject;

		public string ColumnDisplayName;

		public string ColumnName;

		public string TableName;

		private TrlDesk_DataGridUnit_Activity Datagridunitactivity;

		public TrlDesk_Compact_Activity(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 51564;
			WindowPreferenceVersion = 1;
		}

		/// <summary>
		/// Revert to most recent prior value
		/// </summary>
		/// <param name="sender">Sending object</param>
		/// <param name="evArgs">Event arguments</param>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			ExtDesk_TextBox extdesktextbox;
			// For check boxes, combo boxes and date pickers nothing is changed, and OK is still
			// returned.
			if (ControlObject is ExtDesk_TextBox)
			{
				extdesktextbox = (ExtDesk_TextBox)ControlObject;

				/// Modify to value in selection
				sqlupdatedetail.GetData(Datagridunitactivity.RowNumber);
				// OldValue is the value before the selected change, so choosing an older row
				// writes back an older value.
				extdesktextbox.ModifyText(sqlupdatedetail.OldValue.Text);
			}
			return DialogResult.OK;
		}

		/// <summary>
		/// Launch the dialog
		/// </summary>
		/// <param name="context">Client context</param>
		/// <param name="controlOwner">Owner control</param>
		/// <param name="sender">Sending control</param>
		public static void Launch(TrlCore_Context context, Control controlOwner, object sender)
		{
			ExtCore_SqlTable sqltable;
			ExtCore_DescObj sqldescobj = null;
			ExtDesk_TextBox extdesktextbox;
			ExtDesk_CheckBox extdeskcheckbox;
			ExtDesk_ComboBox extdeskcombobox;
			ExtDesk_DateTimePicker extdeskdatetimepicker;
			TrlDesk_Compact_Activity compactactivity;

			// Extract SqlDescObj
			try
			{
				// Cast to underlying object
				if (sender is ExtDesk_TextBox)
				{
					extdesktextbox = (ExtDesk_TextBox)sender;
					sqldescobj = extdesktextbox.dobj;
				}
				else if (sender is ExtDesk_CheckBox)
				{
					extdeskcheckbox = (ExtDesk_CheckBox)sender;
					sqldescobj = extdeskcheckbox.Dobj;
				}
				else if (sender is ExtDesk_ComboBox)
				{
					extdeskcombobox = (ExtDesk_ComboBox)sender;
					sqldescobj = extdeskcombobox.dobj;
				}
				else if (sender is ExtDesk_DateTimePicker)
				{
					extdeskdatetimepicker = (ExtDesk_DateTimePicker)sender;
					sqldescobj = extdeskdatetimepicker.dobj;
				}
				else
				{
					return;
				}
			}
			catch (Exception exception)
			{
				// When a shutdown has been requested, the exception is rethrown rather than
				// handled here.
				if (context.global.ShutdownRequested_UnableToReconnect)
				{
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, exception);
			}
			// The owning table supplies the table name and the row's identity value, which Read
			// later uses to select history rows.
			sqltable = sqldescobj.OwnerTable;

			// Prepare the dialog
			compactactivity = new TrlDesk_Compact_Activity(context, controlOwner)
			{
				TableName = sqltable.TableName,
				RowKey = sqltable.descintegerIdentity.Data,
				ColumnName = sqldescobj.Name,
				ColumnDisplayName = sqldescobj.DisplayName,
				ControlObject = (Control)sender
			};

			// Launch
			compactactivity.LaunchAsModelessDialog();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Set text
			Text = "Activity, " + ColumnDisplayName;
			SupportsResizing = true;

			// Prepare datagrid
			Datagridunitactivity = new TrlDesk_DataGridUnit_Activity(context);
			Datagridunitactivity.ShowToolStrip = true;
			Datagridunitactivity.AllowEdit = false;
			Datagridunitactivity.PrepareBase();
			Datagridunitactivity.PrepareTable();
			Datagridunitactivity.SetDataSource(Datagridunitactivity.sqlupdatedetail);
			Datagridunitactivity.PrepareColumns();

			// Save reference to update detail table
			sqlupdatedetail = Datagridunitactivity.sqlupdatedetail;

			// 780, 220
			layout.PlaceControl(Datagridunitactivity, 780, 220);
			((Control)(object)Datagridunitactivity).AnchorAllSides();
			// PositionLastRow runs after Read, so there are loaded rows to position on.
			Read();
			Datagridunitactivity.PositionLastRow();
		}

		public void PrepareData()
		{
		}

		public void Read()
		{
			// Loads the history rows for this table, row key and column, and puts the row count
			// into the caption. For example, 3 rows for a column named Amount give "Activity,
			// Amount [3 records]".
			sqlupdatedetail.LoadRowsForColumn(null, TableName, RowKey, ColumnName);
			Datagridunitactivity.SetCaptionText("Activity, " + ColumnDisplayName + " [" + sqlupdatedetail.dtable.Rows.Count.ToString() + " records]");
		}

		public override void VerifyParameters()
		{
		}
	}
}
