using System;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Log_Email : TrlDesk_GridPanel
	{
		public ExtDesk_DataGridUnit Datagridunit;
		private ExtDesk_Label ctlCc;
		private ExtDesk_Label ctlCc_txt;
		private ExtDesk_Label ctlFrom;
		private ExtDesk_Label ctlFrom_txt;
		private ExtDesk_Label ctlSubject;
		private ExtDesk_Label ctlSubject_txt;
		private ExtDesk_Label ctlTo;
		private ExtDesk_Label ctlTo_txt;
		public ExtDesk_Layout Layout;
		private ExtDesk_Panel ctlPanelBottom;
		private ExtDesk_Panel ctlPanelTop;
		private ExtDesk_WebBrowser ctlWebBrowser;
		public TrlDesk_Card_Voter FormCardVoter;
		public TrlCore_SqlTable_EmailMessage sqlemailmessage;
		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_GridPanel_Log_Email
			(
			TrlCore_Context context
			)
			: base(context)
		{
			DeleteMessage = "Email message will be deleted.";
			ShowButtonDelete = false;
			ShowButtonNew = false;
			ShowButtonRefresh = true;

			// Newest-first ordering puts new rows at the top; otherwise the grid positions on the
			// last row, where the newest rows are.
			if (this.context.global.ShowMostRecentDateFirst)
				InsertNewRowsAtTop = true;
			else
				PositionLastRow = true;
		}

		public override void ActionNew_Panel()
		{
		}

		public override void ActionNew_SqlTable()
		{
		}

		public override void GetPanelData()
		//Specify here the data of the panel to be saved for current rows
		//or specify the next row to be assigned as datasource in event MoveNext
		{
		}

		public async Task<int> OnClick_Outlook
			(
			object sender,
			EventArgs	evArgs
			)
		{
			string URL;
			string Subject;

			// The To address and the Cc value go into the URL unescaped; only the subject is
			// escaped below.
			URL = "mailto:" + sqlemailmessage.AddressTo.Text + "?";
			Subject = sqlemailmessage.Subject.Text;
			// Escaping "%" first keeps the "%" added by the later replacements from being escaped
			// again; for example "&" becomes "%26", not "%2526". Without these replacements a "&"
			// in the subject would end the subject parameter early.
			Subject = Subject.Replace("%", "%25");     //must be at front of line since other replacements contain % character
			Subject = Subject.Replace("&", "%26");
			Subject = Subject.Replace("\"", "%22");

			URL +=
				"subject=" + Subject;

			// The cc parameter is added only when there is a Cc address, so an empty Cc never
			// produces a trailing "&cc=".
			if (sqlemailmessage.AddressCc.Text.Length != 0)
				URL += "&cc=" + sqlemailmessage.AddressCc.Text;

			// Starting a mailto URL hands it to the default mail program, which opens a
			// pre-addressed message; the return value is always 0.
			Process.Start(URL);

			return 0;
		}

		public override void PrepareGrid()
		//Call one of the methods below for each column to be created
		//If a column is a bookmark column use CreateTextBoxColumn but 
		//pass the name of the book mark with the ColumnName
		{
			Datagridunit = base.Datagridunit;

			Datagridunit.CreateTextBoxColumn(sqlemailmessage.MessageId, "Mess- age ID", 50);
			Datagridunit.CreateTextBoxColumn_DateTime(sqlemailmessage.DateCreated, "Date Created", 1);
			Datagridunit.CreateTextBoxColumn_DateTime(sqlemailmessage.DateSubmittedToHurricane, "Date Submitted", 67);
			Datagridunit.CreateTextBoxColumn_DateTime(sqlemailmessage.DateSentByHurricane, "Date Sent", 1);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.AddressFrom, "From", 110);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.AddressTo, "To", 110);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.sqlemailcampaign.EmailCampaignId, "Campaign ID", 1);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.sqlemailcampaign.CampaignName, "Campaign Name", 1);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.Subject, "Subject", 150);
			Datagridunit.CreateCheckBoxColumn(sqlemailmessage.BulkMail, "Bulk Mail", 40);
			Datagridunit.CreateTextBoxColumn_DateTime(sqlemailmessage.DateOpened, "Date Opened", 67);
			Datagridunit.CreateTextBoxColumn(sqlemailmessage.ClickedLinkCount, "Clicked Link Count", 40);
			Datagridunit.CreateCheckBoxColumn(sqlemailmessage.RequestConfirmation, "Confirm- ation Re- quested", 50);
			Datagridunit.CreateTextBoxColumn_DateTime(sqlemailmessage.DateConfirmed, "Date Confirmed", 67);

			// The grid width of 350 is set after the columns are created.
			Datagridunit.Width = 350;
		}

		public override async Task<int> PreparePanelAsync()
			//Set dimensions of the panel. Maximum height is Height_Ext_GridPanel
			//For maximum width we distinguish two cases:
			//1. We have a horizontal scrollbar: Specify 0 which means the panel
			//will extend completely to the left and right
			//2. We don't have a horizontal scrollbar: SPecify the width of the panel.
		{
			// The bottom panel fills what the top panel leaves, so the message body gets the
			// remaining height below the 105 pixel header.
			Layout = Layout_Ext_GridPanel;

			//Create the field in the edit panel
			//Do not specify a height but only the starting position
			if (context.global.IsInternalMarketingMode)
				PanelEdit.Width = 450;
			else
				PanelEdit.Width = 300;

			ctlPanelBottom =
				Layout.CreatePanel
					(
					290,
					430
					);
			ctlPanelBottom.Dock = DockStyle.Fill;

			ctlPanelTop =
				Layout.CreatePanel
					(
					290,
					105
					);
			ctlPanelTop.BackColor = System.Drawing.Color.LightYellow;
			ctlPanelTop.Dock = DockStyle.Top;

			PreparePanel_Top(ctlPanelTop.OpenLayout());
			// The browser is created asynchronously and must exist before BindDisplay and before
			// SetPanelData navigates it.
			await PreparePanel_BottomAsync(ctlPanelBottom.OpenLayout());

			Layout.BindDisplay();

			return 0;
		}

		public async Task<int> PreparePanel_BottomAsync
			(
			ExtDesk_Layout	layout
			)
		{
			ctlWebBrowser =
				await layout.CreateWebBrowserAsync(200, 200, null);
			ctlWebBrowser.Dock = DockStyle.Fill;
			// Script errors in logged message HTML are suppressed so that no error dialogs appear
			// while browsing messages.
			ctlWebBrowser.ScriptErrorsSuppressed = true;

			return 0;
		}

		public void PreparePanel_Top
			(
			ExtDesk_Layout	layout
			)
		{
			ctlFrom =
				layout.CreateLabel("From: ", 25);
			ctlFrom.Font = ExtDesk_Font.Arial_10pt_Bold;
			ctlFrom.AutoSize = true;

			layout.x += 25;

			ctlFrom_txt =
				layout.CreateLabel("", 200);

			layout.NewLine();

			ctlTo =
				layout.CreateLabel("To: ", 25);
			ctlTo.Font = ExtDesk_Font.Arial_10pt_Bold;
			ctlTo.AutoSize = true;

			layout.x += 25;

			ctlTo_txt =
				layout.CreateLabel("", 200);

			layout.NewLine();

			ctlCc =
				layout.CreateLabel("Cc: ", 25);
			ctlCc.Font = ExtDesk_Font.Arial_10pt_Bold;
			ctlCc.AutoSize = true;

			layout.x += 25;

			ctlCc_txt =
				layout.CreateLabel("", 200);

			layout.NewLine();

			ctlSubject =
				layout.CreateLabel("Subject: ", 50);
			ctlSubject.Font = ExtDesk_Font.Arial_10pt_Bold;
			ctlSubject.AutoSize = true;

			// The Subject caption is wider than the other captions, so a smaller offset is used to
			// line up its text.
			layout.x += 15;

			ctlSubject_txt =
				layout.CreateLabel("", 200);
		}

		public override void PrepareTable()
		{
			// The base table is cast through object; the table type must be
			// TrlCore_SqlTable_EmailMessage or the cast throws.
			sqlemailmessage =
				(TrlCore_SqlTable_EmailMessage)(object)sqltable;
		}

		public override void PrepareToolStrip
			(
			ExtDesk_ToolStrip	toolstrip
			)
		{
			// The Outlook button exists only in internal marketing mode.
			if (context.global.IsInternalMarketingMode)
				ctlToolStrip.AddButton("Outlook", "Outlook", null, OnClick_Outlook);

		}

		public override void SetPanelData()
		//This method is called if the selected row of the table changes.
		//In this case first the data of the current row must be 
		//saved (if a data change has ben performed). This happens by calling
		//GetPanelData.
		{
			SetPanelData_Prolog();

			// With no rows the labels and the browser keep what they showed before; only the
			// prolog and epilog run.
			if (sqlemailmessage.dtable.Rows.Count > 0)
			{
				// Bulk mail shows the body HTML of the campaign, and any other message shows its
				// own body HTML.
				if (sqlemailmessage.BulkMail.Data)
				{
					ctlWebBrowser.NavigateToString(sqlemailmessage.sqlemailcampaign.BodyHtml.Text);
				}
				else
					ctlWebBrowser.NavigateToString(sqlemailmessage.BodyHtml.Text);

				ctlFrom_txt.Text = sqlemailmessage.AddressFrom.Text;
				ctlTo_txt.Text = sqlemailmessage.AddressTo.Text;
				ctlCc_txt.Text = sqlemailmessage.AddressCc.Text;
				ctlSubject_txt.Text = sqlemailmessage.Subject.Text;
			}
			SetPanelData_Epilog();
		}

		/// <summary>
		/// The voter table is only stored here and is not used by this panel.
		/// </summary>
		public void SpecifyAdditionalTables
			(
			TrlCore_SqlTable_Voter	sqlvoter
			)
		{
			this.sqlvoter = sqlvoter;
		}

	}
}
