/*
 * Lists the demos for an organization record in a read-only grid and starts new ones through a
 * modal demo card. Prepare builds the table through PrepareTable, which may run only once, and
 * disables New when the organization has no ContactId. ActionNew requires a related individual
 * with an email address and an organization type that maps to a product id. It then hands the card
 * the log, email and relation tables supplied by the owner.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_DataGridUnit_Demo : TrlDesk_DataGridUnit
		{
		public TrlCore_SqlTable_Demo sqldemo;
		public TrlCore_SqlTable_Log sqllog;
		public TrlCore_SqlTable_EmailMessage sqlemailmessage;
		public TrlDesk_GridPanel_Log GridPanelLog;
		public TrlDesk_GridPanel_Log_Email GridPanelLogEmail;
		public TrlCore_SqlTable_Voter sqlvoterorganization;
		public TrlCore_SqlTable_VoterRelation sqlvoterrelation;
		public TrlDesk_DataGridUnit_Demo(TrlCore_Context context)
			: base(context)
			{
			ShowToolStrip = true;
			ShowNewButton = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			MultiSelect = true;
			PrepareBase();
			}
		public override void ActionNew()
			{
			// i is declared outside the loop so that reaching Rows.Count afterwards means no row
			// qualified; with no rows at all, i is 0 and equals the count.
			int i;
			for (i=0; i<sqlvoterrelation.dtable.Rows.Count; i++)
				{
				// Rows where GetData returns nonzero are skipped; the first remaining row with a
				// nonempty email address ends the search.
				int voterid = sqlvoterrelation.GetData(i);
				if (voterid != 0)
				   continue;
				
				if (sqlvoterrelation.sqlvoterObject.EmailAddress.Text != "")
				   break;
				}
			if (i == sqlvoterrelation.dtable.Rows.Count)
			   {
			   ExtDesk_Util.DisplayError("Unable to create demo because there are no potential participants defined.  Please define at least one relationship to an individual with an email address.");
			   return;
			   }
			
			TrlDesk_Int_Card_Demo carddisplaygen = new TrlDesk_Int_Card_Demo(context, panelformOwner);
			carddisplaygen.RecordID = 0;
			// Each listed organization type selects a fixed product id for the card; any other
			// value stops with an error, including the value for an individual.
			switch (sqlvoterorganization.sqlorg.OrgTypeId.Data)
				{
				case 47776 :
				case 47782 :
				case 47839 :
				carddisplaygen.ProductID = 43958;
				break;

				case 47777 :
				case 47780 :
				case 47781 :
				case 47838 :
				carddisplaygen.ProductID = 43957;
				break;

				case 47779 :
				carddisplaygen.ProductID = 44182;
				break;

				default:
				ExtDesk_Util.DisplayError("Demos cannot be created for individuals.  They can be created only for records where the organization type is set.");
				return;
				}
			carddisplaygen.sqlvoterorganization = sqlvoterorganization;
			carddisplaygen.sqllog = sqllog;
			carddisplaygen.sqlemailmessage = sqlemailmessage;
			carddisplaygen.GridPanelLog = GridPanelLog;
			carddisplaygen.GridPanelLogEmail = GridPanelLogEmail;
			carddisplaygen.sqlvoterrelation = sqlvoterrelation;
			carddisplaygen.sqldemocaller = sqldemo;
			carddisplaygen.LaunchAsModalDialog();
			carddisplaygen.FreeResources();
			}
		public void Prepare()
			{
			PrepareTable();
			SetDataSource(sqldemo);

			CaptionText = "Demos";

			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqldemo.DemoId,"Demo Id",50);
			CreateTextBoxColumn_DateTime_HHMM(sqldemo.StartTime,"Date/Time");
			CreateTextBoxColumn_TranslateInteger(sqldemo.ProductId, "Product", 110, sqldemo.TranslateProductId);
			CreateTextBoxColumn(sqldemo.sqlappointment.sqlvoter.FirstName, "Demon-\r\nstrator", 60);
			CreateTextBoxColumn_TranslateInteger(sqldemo.Status, "Status", 110, sqldemo.TranslateStatus);
			CreateTextBoxColumn_Format0(sqldemo.ParticipantCount, "Partic-\r\nipant Count", 60);
			
			ReadOnly = true;
			PrepareHandlers();

			// New stays disabled until the organization record has a ContactId.
			if (sqlvoterorganization.ContactId.Data == 0)
				toolstripbuttonNew.Enabled = false;
			}
		public void PrepareTable()
			{
			// Guards against a second call, which would replace the table and its owner link.
			if (sqldemo != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqldemo = new TrlCore_SqlTable_Demo(context);

			sqldemo.Join_Appointment();
			sqldemo.sqlappointment.JoinOuter_Voter("TB048254");

			sqldemo.SelectColumn(sqldemo.Include);
			sqldemo.SelectColumn(sqldemo.DemoId);
			sqldemo.SelectColumn(sqldemo.StartTime);
			sqldemo.SelectColumn(sqldemo.Status);
			sqldemo.SelectColumn(sqldemo.ProductId);
			sqldemo.SelectColumn(sqldemo.ParticipantCount);
			sqldemo.SelectColumn(sqldemo.sqlappointment.sqlvoter.FirstName);
			// The data table is created only after the joins and every selected column are
			// registered.
			sqldemo.CreateDataTable();
			sqldemo.SetOwner(panelformOwner);
			}
		}
	}
