/*
 * Dialog that lists voters matching a last-name and first-name filter so one can be picked for a
 * contribution batch. PrepareControls calls LoadListBox inside a layout section and then adds the
 * Cancel, create-voter and OK buttons. LoadListBox reads the names from FormBatch, so that form
 * must be set before the controls are prepared. OK writes the selected contact id to
 * FormBatch.TempID and returns OK to the parent.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ContributionBatch : TrlDesk_Panel_Form
	{
		public ExtDesk_Button ctlNewVoter;
		public ExtDesk_Button ctlOK;
		public ExtDesk_ListBox ctlListBox;

		private TrlCore_SqlTable_Voter sqlvoter;

		private TrlDesk_Card_Contribution_Batch FormBatch { get; set; }

		public TrlDesk_Compact_ContributionBatch(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			sqlvoter = new TrlCore_SqlTable_Voter(context, true);

			WindowId = 51590;
			WindowPreferenceVersion = 1;
		}

		public void ActionAddContribution()
		{
		}

		public void LoadListBox()
		{
			string data = "";
			int nId = 0;

			string strWhere = "";
			Boolean flgFirstWhere = false;

			// SqlClear resets the table first. Both SetWhere calls share strWhere and
			// flgFirstWhere by ref, so the second condition builds on the first.
			sqlvoter.SqlClear();

			ExtCore_SqlTable.SetWhere(context, sqlvoter.LastName, FormBatch.Strlastname, ref strWhere, ref flgFirstWhere);
			ExtCore_SqlTable.SetWhere(context, sqlvoter.FirstName, FormBatch.Strfirstname, ref strWhere, ref flgFirstWhere);
			sqlvoter.strWhere = strWhere;
			sqlvoter.SqlLoad(null);

			ctlListBox = new ExtDesk_ListBox(context);

			ctlListBox.Width = Width - 20;

			// For each row, the label is made from first name, last name and home street in the
			// table's column order, each followed by a space. The label is paired with the row's
			// ContactId. nId stays 0 if the table has no ContactId column.
			foreach (DataRow row in sqlvoter.dtable.Rows)
			{
				data = "";

				foreach (DataColumn column in sqlvoter.dtable.Columns)
				{
					if (column.ColumnName == sqlvoter.FirstName.SqlColName)
					{
						data = data + row[column]?.ToString() + " ";
					}
					if (column.ColumnName == sqlvoter.LastName.SqlColName)
					{
						data = data + row[column]?.ToString() + " ";
					}
					if (column.ColumnName == sqlvoter.sqladdressHome.Street.SqlColName)
					{
						data = data + row[column]?.ToString() + " ";
					}
					if (column.ColumnName == sqlvoter.ContactId.SqlColName)
					{
						nId = (Int32)row[column];
					}
				}

				ctlListBox.Add(data, nId);
			}

			Controls.Add(ctlListBox);

			ctlListBox.RegisterSelectedIndexChanged(OnIndexChange);
		}

		public void OnClickNewVoter(object sender, EventArgs evArgs)
		{
		}

		public void OnClickOK(object sender, EventArgs eventargs)
		{
			// GetId returns the id that LoadListBox paired with the selected item.
			FormBatch.TempID = ctlListBox.GetId();

			ReturnToParentForm(DialogResult.OK);
		}

		public void OnIndexChange(object sender, EventArgs eventargs)
		{
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.OpenSection();
			layout.OpenColumn();

			LoadListBox();
			
			layout.CloseColumn();
			layout.CloseSection();

			CreateControlButton_Cancel();
			ctlNewVoter = CreateControlButton("Create New " + context.global.VoterTitle, OnClickNewVoter);
			ctlOK = CreateControlButton("OK", OnClickOK);
		}

		public void PrepareData()
		{
		}

		public override void VerifyParameters()
		{
		}
	}
}
