/*
 * Shows candidate records in an editable grid and can print them. The constructor joins search
 * tables onto the candidate table and binds it as the panel's sqltable. It also creates an
 * office-type table that PrepareControls_OfficeType searches to turn a type code into its
 * description. SetHeading makes the ID and name columns links when AllowEdit is set, and
 * SetSqlSelect names the fields fetched. ActionPrint walks the loaded rows and uses Add to collect
 * one report item per grid cell in _dataItemList. It hands each row's items to the print engine as
 * a separate report grid, then shows a preview.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// The list panel for candidates
	public class TrlDesk_List_Candidate : TrlDesk_Panel_List
	{
		/// <summary>
		/// Typed reference to the object also stored in sqltable.
		/// </summary>
		TrlCore_SqlTable_Candidate sqlcandidate { get; set; }
		TrlCore_SqlTable_FECOfficeType sqlfecofficetype { get; set; }
		/// <summary>
		/// Holds the cells of the row currently being printed. Add creates the list on first use,
		/// and ActionPrint replaces it with an empty list after each row.
		/// </summary>
		ArrayList _dataItemList;

		public TrlDesk_List_Candidate(TrlCore_Context context) : base(context)
		{
			EnableMenuFile = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			AllowEdit = true;

			sqlcandidate = new TrlCore_SqlTable_Candidate(context);
			sqlcandidate.JoinSearchTables();
			sqltable = sqlcandidate;
			// Gives the candidate table a back-reference to this panel as its owner.
			sqlcandidate.panelformOwner_Actual = this;

			// Its dtable rows are what PrepareControls_OfficeType scans to resolve office codes.
			sqlfecofficetype = new TrlCore_SqlTable_FECOfficeType(context, true);

			TreeNodeImage = ExtDesk_Icon.pricelist16;

			LaunchTitle = "Candidate List";
			LaunchProgressMessage = "Preparing candidate list...";
		}

		public override void ActionOpenNew()
		{
			// The card receives formCreator, the form that launched this list, rather than the
			// list panel itself.
			ExtDesk_Panel_Card panelcard = new TrlDesk_Card_Candidate(context, formCreator);
			panelcard.RecordID = 0;
			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		public override void ActionPrint()
		{
			ExtDesk_i_PrintEngine docToPrint = new ExtDesk_i_PrintEngine(context);
			TrlDesk_Rpts_DataGrid DG = new TrlDesk_Rpts_DataGrid(context);

			// There is one outer pass per data row. The inner loop pairs each grid column's width
			// with the row value at the same index, so a 3-column grid over 2 rows gives two
			// report grids of three items each.
			for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
			{
				DataRow dr = sqltable.dtable.Rows[i];

				for (int j = 0; j < DataGridUnit.Columns.Count; j++)
				{
					DataGridViewColumn dgvc = DataGridUnit.Columns[j];

					object objWork = dr[j];
					int IntColWidth = dgvc.Width;

					// Appends to _dataItemList, which at this point holds only the current row's
					// cells.
					Add(objWork, IntColWidth);
				}

				// Each row becomes its own report grid object, which takes the items just
				// collected.
				DG = new TrlDesk_Rpts_DataGrid(context);
				DG.bodystyle = "body";
				DG._dataItemList = _dataItemList;
				docToPrint.AddPrintObjects(DG);
				// Starts the next row with an empty list, while the finished list stays referenced
				// by the grid just queued.
				_dataItemList = new ArrayList();
			}
			ExtDesk_Card_PrintPreview PrevDlg = new ExtDesk_Card_PrintPreview(context, formContainer, "Candidate List");
			PrevDlg.ctlPrintPreview.Document = docToPrint;
			CallDialogDepending(PrevDlg);
		}

		public void Add(object objWork, int IntColWidth)
		{
			TrlDesk_Rpts_DataGrid_Item DG = new TrlDesk_Rpts_DataGrid_Item(context, objWork, IntColWidth);
			if (_dataItemList == null)
				_dataItemList = new ArrayList();
			_dataItemList.Add(DG);
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_List_Candidate panel = new TrlDesk_List_Candidate(context);
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true, null);
		}

		public void OnClickUpdateFECCandidates(object sender, EventArgs evArgs)
		{
			ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc() + " - this routine needs to be updated");
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Candidates List");
		}

		/// <summary>
		/// Linear search of the office-type rows, where GetData(i) fills the table's field members
		/// from row i before comparing. It returns the first matching description, or an empty
		/// string when no row's code equals strCode; for example, an unmatched code gives "".
		/// </summary>
		public string PrepareControls_OfficeType(string strCode)
		{
			string PREPARECONTROLS_OFFICETYPE = "";
			for (int i = 0; i < sqlfecofficetype.dtable.Rows.Count; i++)
			{
				sqlfecofficetype.GetData(i);
				if (sqlfecofficetype.FECTypeCode.Text == strCode)
				{
					PREPARECONTROLS_OFFICETYPE = sqlfecofficetype.OfficeDescription.Text;
					break;
				}
			}
			return PREPARECONTROLS_OFFICETYPE;
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// Only the File menu gets entries; the Edit override adds nothing.
			menufile.Add("Close", "Close this window", ExtDesk_Icon.close_window_16, OnClickClose);
			menufile.Add("Update Candidates", OnClickUpdateFECCandidates);
		}

		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// Without AllowEdit the ID column is plain text with width 0, and the name columns
			// below are plain text rather than links.
			if (AllowEdit)
				CreateLinkColumn(sqlcandidate.CandidateXId, "ID", 50);
			else
				CreateTextBoxColumn(sqlcandidate.CandidateXId, "ID", 0);

			CreateTextBoxColumn(sqlcandidate.Title, "Title", 30);
			if (AllowEdit)
			{
				CreateLinkColumn(sqlcandidate.LastName, "Last", 80);
				CreateLinkColumn(sqlcandidate.FirstName, "First", 80);
				CreateLinkColumn(sqlcandidate.MiddleName, "Middle", 50);
			}
			else
			{
				CreateTextBoxColumn(sqlcandidate.LastName, "Last", 80);
				CreateTextBoxColumn(sqlcandidate.FirstName, "First", 80);
				CreateTextBoxColumn(sqlcandidate.MiddleName, "Middle", 50);
			}
			CreateTextBoxColumn(sqlcandidate.Suffix, "Suffix", 40);

			// Called after Title, the names and Suffix, so those are the columns created before
			// the freeze point.
			FreezeColumn();
			CreateTextBoxColumn(sqlcandidate.LastFirstMiddleName, "Full Name (Last, First Middle)", 200);

			CreateTextBoxColumn(sqlcandidate.CandidateFilerId, "FEC ID", 75);
			CreateTextBoxColumn(sqlcandidate.CandidateOfficeTypeCode, "Office", 60);
			CreateTextBoxColumn(sqlcandidate.CandidateOfficeState, "State", 40);
			CreateTextBoxColumn(sqlcandidate.CandidateOfficeDistrict, "Congressional Dist", 80);

			CreateTextBoxColumn(sqlcandidate.CandidatePartyTypeCode, "Party", 40);

			CreateTextBoxColumn(sqlcandidate.CandidateLocalDistrict, "Local District", 130);
			// The federal flag is shown as a check box rather than text.
			CreateCheckBoxColumn(sqlcandidate.CandidateFederalFlag, "Federal Candidate", 100);
			CreateTextBoxColumn(sqlcandidate.CommitteeName, "Committee Name", 150);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlcandidate.Include);
			SelectColumn(sqlcandidate.CandidateXId);
			SelectColumn(sqlcandidate.CandidateFilerId);
			SelectColumn(sqlcandidate.LastFirstMiddleName);
			SelectColumn(sqlcandidate.FirstName);
			SelectColumn(sqlcandidate.LastName);
			SelectColumn(sqlcandidate.MiddleName);
			SelectColumn(sqlcandidate.Suffix);
			SelectColumn(sqlcandidate.Title);
			SelectColumn(sqlcandidate.CommitteeName);
			SelectColumn(sqlcandidate.CandidateOfficeTypeCode);
			SelectColumn(sqlcandidate.CandidateOfficeState);
			SelectColumn(sqlcandidate.CandidateOfficeDistrict);
			SelectColumn(sqlcandidate.CandidatePartyTypeCode);
			SelectColumn(sqlcandidate.CandidateLocalDistrict);
			SelectColumn(sqlcandidate.CandidateFederalFlag);
		}
	}
}
