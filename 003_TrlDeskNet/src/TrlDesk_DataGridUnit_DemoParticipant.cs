using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	/// <summary>
	/// Grid of the participants of one demo, on the demo card: the include column marks who takes
	/// part; the card fills the rows from the organisation's relations and reads them back.
	/// </summary>
	public class TrlDesk_DataGridUnit_DemoParticipant : TrlDesk_DataGridUnit
		{
		public TrlCore_SqlTable_DemoParticipant sqldemoparticipant;
		public TrlDesk_DataGridUnit_DemoParticipant(TrlCore_Context context)
			: base(context)
			{
			ShowToolStrip = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			MultiSelect = true;
			PrepareBase();
			}
		public void Prepare()
			{
			PrepareTable();
			SetDataSource(sqldemoparticipant);

			CaptionText = "Participants";

			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqldemoparticipant.sqlvoter.ContactId, "Voter ID", 50);
			CreateTextBoxColumn(sqldemoparticipant.sqlvoter.LastName, "Last Name", 90);
			CreateTextBoxColumn(sqldemoparticipant.sqlvoter.FirstName, "First Name", 90);
			CreateTextBoxColumn(sqldemoparticipant.sqlvoter.MiddleName, "Middle Name", 60);
			CreateTextBoxColumn(sqldemoparticipant.sqlvoter.EmailAddress, "E-mail Address", 180);
			CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneBus, "Work Phone", 85);
			CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneCell, "Cell Phone", 85);
			CreateTextBoxColumn_Phone(sqldemoparticipant.sqlvoter.PhoneHome, "Home Phone", 85);

			PrepareHandlers();
			}
		/// <summary>
		/// Must run exactly once; a second call throws so the joins and selected columns are not
		/// added twice.
		/// </summary>
		public void PrepareTable()
			{
			if (sqldemoparticipant != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqldemoparticipant = new TrlCore_SqlTable_DemoParticipant(context);

			sqldemoparticipant.Join_Voter();

			sqldemoparticipant.SelectColumn(sqldemoparticipant.Include);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.DemoParticipantId);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.DemoId);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.VoterId);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.ContactId);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.LastName);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.FirstName);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.MiddleName);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.EmailAddress);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.PhoneBus);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.PhoneCell);
			sqldemoparticipant.SelectColumn(sqldemoparticipant.sqlvoter.PhoneHome);
			sqldemoparticipant.CreateDataTable();
			sqldemoparticipant.SetOwner(panelformOwner);
			}
		}
	}
