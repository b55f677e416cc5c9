/*
 * Adds Form 2S lines to a disclosure report, one for each related committee row after the first.
 * Create_Report moves Data.sqlcommitteerelated to each of those rows and calls ActionNew.
 * ActionNew_SqlTable copies that row's child committee, with the candidate FEC number and the
 * parent report id, into the line.
 */
using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Fec_FM2S : TrlDesk_GridPanel
	{
		private string strZipCode { get; set; }

		public int TableBeingProcessed;

		string strFormType;

		public TrlDesk_Card_Disclosure_Data_FEC Data;
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC formCompact;

		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore_SqlTable_FEC_Form2S sqlform2S;

		/// <summary>
		/// With the New and Delete buttons hidden, lines come only from Create_Report.
		/// </summary>
		public TrlDesk_GridPanel_Fec_FM2S(TrlCore_Context context) : base(context)
		{
			DeleteMessage = "No message should show up";
			ShowButtonNew = false;
			ShowButtonDelete = false;
		}

		public override void ActionNew_Panel()
		{
		}

		/// <summary>
		/// Reads whichever related row Create_Report last loaded with GetData, so it is meant to
		/// run inside that loop.
		/// </summary>
		public override void ActionNew_SqlTable()
		{
			sqlform2S.F2S_RptId.Data = sqldisclosurereport.RecordID;
			sqlform2S.FormType.Text = strFormType;
			sqlform2S.CandidateFecNumber.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
			strZipCode = "";
			sqlform2S.AuthCommitteeFecNumber.Text = Data.sqlcommitteerelated.sqlcommitteeChild.FECNumber.Text;
			sqlform2S.AuthCommitteeName.Text = Data.sqlcommitteerelated.sqlcommitteeChild.CommitteeName.Text;
			sqlform2S.AuthCommitteeStreet1.Text = Data.sqlcommitteerelated.sqlcommitteeChild.Address1.Text;
			sqlform2S.AuthCommitteeStreet2.Text = Data.sqlcommitteerelated.sqlcommitteeChild.Address2.Text;
			sqlform2S.AuthCommitteeCity.Text = Data.sqlcommitteerelated.sqlcommitteeChild.City.Text;
			sqlform2S.AuthCommitteeState.Text = Data.sqlcommitteerelated.sqlcommitteeChild.State.Text;
			// Passes start 0 and length 5 to cut the child committee's ZIP to its first five
			// characters.
			sqlform2S.AuthCommitteeZipCode.Text = ExtCore_String.Substring(context, Data.sqlcommitteerelated.sqlcommitteeChild.ZipCode.Text, 0, 5);
		}

		/// <summary>
		/// Sets the form type before the loop, since ActionNew_SqlTable copies it into each line.
		/// </summary>
		public void Create_Report()
		{
			strFormType = "F2S";
			if (Data.sqlcommitteerelated.dtable.Rows.Count > 1)
			{
				// The loop starts at index 1, so row 0 is skipped. With zero or one related rows,
				// no line is added; with three rows, two lines are added.
				for (int inlp = 1; inlp < Data.sqlcommitteerelated.dtable.Rows.Count; inlp++)
				{
					Data.sqlcommitteerelated.GetData(inlp);
					ActionNew();
				}
			}
		}

		/// <summary>
		/// Columns named FM2S_001 to FM2S_009 follow the order of the Form 2S fields filled in
		/// ActionNew_SqlTable.
		/// </summary>
		public override void PrepareGrid()
		{
			Datagridunit.SetCaptionText("Form 2S - Statement of Candidacy - Additional Information");
			Datagridunit.CreateTextBoxColumn(sqlform2S.F2S_Identity, "ID", 30);
			Datagridunit.CreateTextBoxColumn(sqlform2S.F2S_RptId, "Rpt ID", 30);
			Datagridunit.CreateTextBoxColumn(sqlform2S.FormType, "FM2S_001", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.CandidateFecNumber, "FM2S_002", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeFecNumber, "FM2S_003", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeName, "FM2S_004", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeStreet1, "FM2S_005", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeStreet2, "FM2S_006", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeCity, "FM2S_007", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeState, "FM2S_008", 55);
			Datagridunit.CreateTextBoxColumn(sqlform2S.AuthCommitteeZipCode, "FM2S_009", 55);
			Datagridunit.Width = 515;
		}

		public override void PreparePanel()
		{
		}

		/// <summary>
		/// Casts the panel's table; it must be a Form 2S table, or the cast throws.
		/// </summary>
		public override void PrepareTable()
		{
			sqlform2S = (TrlCore_SqlTable_FEC_Form2S)sqltable;
		}

		/// <summary>
		/// Must be called before Create_Report so new lines can link to the report record.
		/// </summary>
		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
			sqldisclosurereport = sqlfecdisclosurereport;

		}

	}

}
