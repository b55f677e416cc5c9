/*
 * Shows one organization record. Read first creates and prepares an org voter grid unit for the id
 * and borrows its two tables, then reads the organization row, its voter links and its year-end
 * history in one grouped read. PrepareControls titles the window from the OrgId and contact, shows
 * candidate fields read-only, and adds a Status page and a year-end grid page. Edits made in that
 * grid call back into OnUpdate to enable the update buttons, and ActionApply passes the OrgId to
 * the voter grid unit after saving. Datagridunitorgvoter, sqlorgvoter and sqlvoter are assigned
 * only in Read, so they are null until Read has run.
 */
using System;
using System.IO;
using System.Text.Json;
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_Organization : TrlDesk_Int_Card
    {
        ExtDesk_CheckBox ctlEmailFlag { get; set; }
        ExtDesk_PhoneBox ctlPhone { get; set; }

        ExtDesk_TabPage ctlTabPage { get; set; }

        ExtDesk_TextBox ctlEmail { get; set; }
        TrlDesk_DataGridUnit_OrgVoter Datagridunitorgvoter { get; set; }
        TrlDesk_Int_GridPanel_OrgYearEnd GridYearEnd { get; set; }
        TrlCore_SqlTable_Organization sqlorg { get; set; }
        TrlCore_SqlTable_YearEndHistory sqlorgyearend { get; set; }
        TrlCore_SqlTable_OrgVoter sqlorgvoter { get; set; }
        TrlCore_SqlTable_Voter sqlvoter { get; set; }
        public TrlDesk_Int_Card_Organization(TrlCore_Context context, int intId,
                Object objParent) : base(context)
        {
            // Only the organization and year-end tables are created here. The voter tables come
            // from the grid unit in Read.
            sqlorg = new TrlCore_SqlTable_Organization(context, true);
            sqlorgyearend = new TrlCore_SqlTable_YearEndHistory(context, true);

            WindowId = 52139;
            WindowPreferenceVersion = 1;
            Text = "Organization Card";
            ShowMenuBar = true;
            IncludeTabControl = true;
            ShowApplyButton = true;
            ShowCancelButton = true;
            ShowDeleteButton = true;
            ShowUpdateButton = true;

            // sqlorg is handed to the base card as the main table, together with the requested id.
            TakeControl((ExtDesk_Form)objParent, sqlorg, intId);
        }
        /// <summary>
        /// After the standard save, the voter grid unit's OrgId is refreshed from the
        /// organization's OrgId. For a new card, Read had set it to 0.
        /// </summary>
        public override void ActionApply()
        {
            StandardApply();
            Datagridunitorgvoter.OrgId = sqlorg.OrgId.Data;
            Notify();
        }
        public override void ActionCancel()
        {
            StandardCancel();
        }
        public override void ActionDelete()
        {
            ReturnToParentForm();
        }
        public override void ActionPrint()
        {
            StandardPrint();
        }
        public override void ActionUpdate()
        {
            StandardUpdate();
        }

        public void CreatePage_Search()
        {
            ExtDesk_Layout layout;
            ExtDesk_TabPage page;

            page = CreateTabPage("Search");
            layout = page.OpenLayout();
            layout.y += 5;
            layout.x += 5;
            page.CloseLayout();
        }
        /// <summary>
        /// The grid is placed on its page, given the card's year-end table, and restricted through
        /// SpecifyTable to rows whose OrgId column matches sqlorg.RecordID as it stands at this
        /// call. It is launched last, after the OnUpdate callback has been registered.
        /// </summary>
        public void CreatePage_SoftwareHistory()
        {
            ctlTabPage = CreateTabPage("YearEnd Data");

            GridYearEnd = new TrlDesk_Int_GridPanel_OrgYearEnd(context);
            ctlTabPage.PlacePanel(GridYearEnd);

            GridYearEnd.sqlyearendhistory = sqlorgyearend;

            GridYearEnd.SpecifyTable(sqlorgyearend, sqlorgyearend.OrgId, sqlorg.RecordID);
            GridYearEnd.RegisterUpdate(OnUpdate);
            GridYearEnd.Launch();
        }
        /// <summary>
        /// DisplayOnly is switched on around each run of text boxes and off before the date
        /// pickers. The first two pickers are then set ReadOnly individually, while the third keeps
        /// the picker's default editability.
        /// </summary>
        public void CreatePage_Status()
        {
            ExtDesk_Layout layout;
            ExtDesk_DateTimePicker ctl;
            ExtDesk_TabPage page;

            page = CreateTabPage("Status");
            layout = page.OpenLayout();
            layout.y += 5;
            layout.x += 5;

            layout.OpenColumn();
            ExtDesk_GroupBox group1 = layout.OpenGroup("Campaign/Representation Info");
            layout.DisplayOnly = true;
            layout.CreateTextBox("FECNumber          ", 140, sqlorg.FECNumber, true, 0, 0);
            layout.CreateTextBox("FECDesignation     ", 140, sqlorg.FECDesignation, true, 0, 0);
            layout.CreateTextBox("FECType Designation", 140, sqlorg.FECTypeDesignation, true, 0, 0);
            layout.CreateTextBox("File Frequency", 140, sqlorg.FileFrequency, true, 0, 0);
            layout.CreateTextBox("Interest Grp Cat", 140, sqlorg.InterestGroupCategory, true, 0, 0);
            layout.CreateTextBox("ConnectedOrgName", 140, sqlorg.ConnectedOrgName, true, 0, 0);
            layout.CreateTextBox("Candidate Office ", 140, sqlorg.CandidateOffice, true, 0, 0);
            layout.CreateTextBox("Candidate State  ", 140, sqlorg.CandidateState, true, 0, 0);
            layout.CreateTextBox("CD/LD            ", 140, sqlorg.CD, false, 0, 0);
            layout.CreateTextBox(null, 60, sqlorg.LD, true, 0, 0);
            layout.CreateTextBox("County           ", 140, sqlorg.County, true, 0, 0);
            layout.CreateTextBox("Party            ", 140, sqlorg.Party, true, 0, 0);
            layout.DisplayOnly = false;
            layout.CloseGroup();

            layout.CloseColumn();

            layout.OpenColumn();
            ExtDesk_GroupBox group2 = layout.OpenGroup("Status");
            layout.DisplayOnly = true;
            layout.CreateTextBox("ProductInUse", 140, sqlorg.ProductInUse, true, 0, 0);
            layout.CreateTextBox("ReferredBy  ", 140, sqlorg.ReferredBy, true, 0, 0);
            layout.CreateTextBox("Group       ", 140, sqlorg.Group, true, 0, 0);
            layout.CreateTextBox("Status      ", 140, sqlorg.Status, true, 0, 0);
            layout.DisplayOnly = false;
            ctl = layout.CreateDateTimePicker("DateCreate  ", 140, sqlorg.DateLicenseStart);
            ctl.ReadOnly = true;
            ctl = layout.CreateDateTimePicker("DateLetter  ", 140, sqlorg.DateLicenseEnd);
            ctl.ReadOnly = true;
            ctl = layout.CreateDateTimePicker("DateLicense ", 140, sqlorg.DateDatabaseEnd);

            layout.DisplayOnly = true;
            layout.CreateTextBox("LicenseCount", 140, sqlorg.LicenseCount, true, 0, 0);
            layout.DisplayOnly = false;

            layout.CloseGroup();

            layout.CloseColumn();

            layout.SyncHeights(group1, group2);

            page.CloseLayout();
        }
        /// <summary>
        /// The grid is sized to the page width minus 100 to leave room for the New button 15 pixels
        /// to its right. For a 600-wide page the grid is 500 wide, and the button sits at
        /// grid.Right + 15. Anchoring then keeps both in place as the page resizes.
        /// </summary>
        public void CreatePage_Voter()
        {
            ExtDesk_Button ctl;
            ExtDesk_TabPage page;

            page = CreateTabPage(context.global.VoterTitle);
            Datagridunitorgvoter.Width = page.Width - 100;
            Datagridunitorgvoter.Height = page.Height;
            page.Controls.Add(Datagridunitorgvoter);
            Datagridunitorgvoter.AnchorAllSides();
            ctl = new ExtDesk_Button(context, "New...", OnClickNewVoter);
            ctl.Left = Datagridunitorgvoter.Right + 15;
            ctl.Top = 5;
            page.Controls.Add(ctl);
            ctl.AnchorTopRight();
        }
        public void CreatePage_YearEndHistory()
        {
            ExtDesk_Layout layout;
            ExtDesk_TabPage page;

            page = CreateTabPage("YE History");
            layout = page.OpenLayout();
            layout.y += 5;
            layout.x += 5;

            page.CloseLayout();
        }
        public void FECUpdate()
        {
        }
        public  void Notify()
        {

        }
        /// <summary>
        /// Runs FECUpdate only if IsValid passes, and sends any exception to ProcessException
        /// instead of letting it escape the event handler.
        /// </summary>
        void OnClickFECUpdate(Object sender, EventArgs evArgs)
        {
            try
            {
                if (!IsValid()) return;
                FECUpdate();
            }
            catch (Exception e) { ProcessException(e); }
        }
        /// <summary>
        /// OrgId is set before Prepare so that the compact voter form is built for this
        /// organization.
        /// </summary>
        public void OnClickNewVoter(Object sender, EventArgs eventargs)
        {
            TrlDesk_Int_Compact_Voter form2;

            form2 = new TrlDesk_Int_Compact_Voter(context, this);
            form2.OrgId = sqlorg.OrgId.Data;
            form2.Prepare();

            // Now copy the organization definition to the newly created person
            // These are the default values, they can be changed in the
            // person form
            form2.ctlPhone.ModifyText(ctlPhone.Text);
            form2.ctlEmail.ModifyText(ctlEmail.Text);
            form2.ctlEmailFlag.Checked = ctlEmailFlag.Checked;

            // The dialog's return value is ignored; the form's DialogResult property is checked
            // instead, and only Cancel skips adding the row.
            form2.LaunchAsModalDialog();
            try
            {
                if (form2.DialogResult == DialogResult.Cancel) return;
                // The new row is built from the compact form's own org voter and voter tables, and
                // the finally frees the form whether or not a row was added.
                Datagridunitorgvoter.CreateNewRow(form2.sqlorgvoter, form2.sqlvoter);
            }
            finally
            {
                form2.FreeResources();
            }
        }
        /// <summary>
        /// Registered as the year-end grid's update callback: it marks the bound controls as
        /// changed and recomputes which update buttons are enabled.
        /// </summary>
        public void OnUpdate()
        {
            BoundControlsUpdated = true;
            SetUpdateButtonsEnableState();
        }
        public override void PrepareControls()
        {
            ExtDesk_Splitter split;
            ExtDesk_Layout layout;

            StandardPrepareControls();

            // For OrgId 42 and contact "Smith", the title becomes "42 - Contact is Smith". It uses
            // the values Read has loaded, so for a new card OrgId shows as whatever the empty
            // table yields.
            Text = sqlorg.OrgId.Data.ToString() + " - Contact is " + sqlorg.Contact.Text;
            split = ctlSplitter;
            split.SplitPosition += 20;

            layout = OpenLayout();

            layout.x += 5;
            layout.y += 5;
            layout.OpenColumn();
            ExtDesk_GroupBox group1 = layout.OpenGroup("Contact 1");
            layout.DisplayOnly = true;
            layout.CreateTextBox("CandidateName", 140, sqlorg.CandidateName, true, 0, 0);
            layout.CreateTextBox("Candidate FEC Id", 140, sqlorg.CandidateFECNumber, true, 0, 0);
            layout.DisplayOnly = false;
            layout.CloseGroup();
            layout.CloseColumn();
            // The tab pages are created after the main layout, and BindDisplay runs last so that
            // the controls on those pages are bound as well.
            CreatePage_Status();
            CreatePage_SoftwareHistory();
            BindDisplay();
        }
        /// <summary>
        /// The grid unit is prepared with intId before any reading, and its tables are filled in
        /// the same grouped read as the organization. Returns 0 on success or for id 0, where every
        /// table is left created but empty, and 1 when no organization row exists.
        /// </summary>
        public override int Read(int intId)
        {
            Datagridunitorgvoter = new TrlDesk_DataGridUnit_OrgVoter(context);
            Datagridunitorgvoter.OrgId = intId;
            Datagridunitorgvoter.Prepare();
            sqlorgvoter = Datagridunitorgvoter.sqlorgvoter;
            sqlvoter = Datagridunitorgvoter.sqlvoter;

            sqlorg.CreateDataTable();
            // Created even for a new record because the year-end grid page is given this table
            // whatever the id.
            sqlorgyearend.CreateDataTable(); //for grid

            if (intId == 0)
                return 0;
            else
            {
                SqlGroupOpen();
                SqlGroupRead(sqlorg, sqlorg.SelectId(intId));
                SqlGroupRead(sqlorgvoter, sqlorgvoter.SelectRowsForOrganization(intId));
                SqlGroupRead(sqlorgyearend, sqlorgyearend.SelectRowsForOrganization(intId));
                SqlGroupClose();

                // RecordID comes from the loaded OrgId, so it stays unset if the row was not
                // found.
                sqlorg.RecordID = sqlorg.OrgId.Data;

                int iRc;
                iRc = 0;
                if (sqlorg.dtable.Rows.Count == 0)
                {
                    MessageBox.Show("Organization number " + intId.ToString() + " not found.");
                    iRc = 1;
                }
                return iRc;
            }
        }
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
        }
    }
}
