/*
 * Edits the filter settings kept in one data row. PrepareControls builds a "Filter" group whose
 * date range, committee, email campaign, election and event controls exist only when the matching
 * Include flag is true. It then fills the combo boxes from the database of sqltabletrl and copies
 * the row's current values into the controls. ActionProcess later writes the control values back
 * into the same row. Datarow, sqltabletrl and the flags must therefore be set before the controls
 * are prepared, and the flags must not change in between, because each method touches only the
 * controls of enabled filters.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// This control allows user to create new Filter Parameters on a data column
    /// </summary>
    public class TrlDesk_Compact_FormatFilter : TrlDesk_Panel_Process
    {

        /// <summary>
        /// Each of the four combo boxes gets a blank first entry with id -1. ActionProcess turns
        /// that id into DBNull, so choosing the blank line clears the matching column instead of
        /// storing -1.
        /// </summary>
        public ExtDesk_ComboBox ctlEmailCampaign;
        public ExtDesk_ComboBox ctlCommittee;
        public ExtDesk_ComboBox ctlElection;
        public ExtDesk_ComboBox ctlEvent;
        public ExtCore_DataTable Datatable;
        public ExtDesk_DateRangeSelector ctlDateRange;
        public ExtDesk_RichTextPanel ctlSQL;
        /// <summary>
        /// The row being edited. PrepareControls reads it and ActionProcess writes it, so it must
        /// hold every column used by the enabled filters, the custom SQL column and the column name
        /// shown in the title.
        /// </summary>
        public DataRow Datarow;

        /// <summary>
        /// Its sqldatabase supplies the committee, election and event tables that fill the combo
        /// boxes, so it must be set before PrepareControls runs.
        /// </summary>
        public TrlCore_SqlTable sqltabletrl;

        /// <summary>
        /// These flags choose which filters appear: committee and date are on by default, the
        /// others off. They must be set before the controls are prepared, because a control whose
        /// flag is false is never created.
        /// </summary>
        public bool IncludeCommitteeFilter = true;
        public bool IncludeDateFilter = true;
        public bool IncludeElectionFilter = false;
        public bool IncludeEmailCampaignFilter = false;
        public bool IncludeEventFilter = false;

        public TrlDesk_Compact_FormatFilter(TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            this.WindowId = 51686;
            this.WindowPreferenceVersion = 1;
        }


        /// <summary>
        /// Moves screen data into the data rows.
        /// </summary>
        /// <param name="sender">Sender Data</param>
        /// <param name="evArgs">Sender Event Arguments</param>
        /// <returns>Whether the process succeeded</returns>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            #region Explanation
            /*
                    CL049934,   0       Date Select Enum
                    CL054007,   1       Flex Date?
                    CL049030,   2       DateFrom
                    CL049031,   3       DateTo
                    CL049032,   4       Committee Id
                    CL049033,   5       Election Id
                    CL049034,   6       Event Id
                    CL049035,   7       SQL Custom clause for difficult situations  
            */
            #endregion

            int intCommitteeId, intElectionId, intCampaignId;
            int intEventId = 0;
            string strCustomSQL;

            // The selection id is stored as it is. The fixed-or-rolling choice is reduced to a
            // boolean: id 1 stores true and any other id stores false. PrepareControls maps these
            // back to id 1 or id 2.
            if (this.IncludeDateFilter == true)
            {
                // Get Dates
                this.Datarow["CL049934"] = ctlDateRange.ctlDateSelection.GetId();
                if (this.ctlDateRange.ctlFixedOrRolling.GetId() == 1)
                {
                    this.Datarow["CL054007"] = true;
                }
                else
                {
                    this.Datarow["CL054007"] = false;
                }




                // An unchecked picker means no bound and is stored as DBNull, so on reload
                // PrepareControls leaves that picker unchecked.
                if (this.ctlDateRange.ctlDateFrom.Checked)
                {
                    this.Datarow["CL049030"] =
                                            this.ctlDateRange.ctlDateFrom.Value;
                }
                else
                {
                    this.Datarow["CL049030"] = System.DBNull.Value;
                }

                if (this.ctlDateRange.ctlDateTo.Checked)
                {
                    this.Datarow["CL049031"] =
                                            this.ctlDateRange.ctlDateTo.Value;
                }
                else
                {
                    this.Datarow["CL049031"] = System.DBNull.Value;
                }
            }

            // -1 is the id of the blank first entry and becomes DBNull. For example, picking a
            // committee with id 12 stores 12, while picking the blank line clears the column.
            if (this.IncludeCommitteeFilter == true)
            {
                // Get Committee Id
                intCommitteeId = this.ctlCommittee.GetIdConditional();
                if (intCommitteeId == -1)
                {
                    this.Datarow["CL049032"] = System.DBNull.Value;
                }
                else
                {
                    this.Datarow["CL049032"] = intCommitteeId;
                }
            }

            // The campaign id goes to column CL051105, which PrepareControls reads back in the
            // same way.
            if (this.IncludeEmailCampaignFilter == true)
            {
                // Get Email Campaign Id
                intCampaignId = this.ctlEmailCampaign.GetIdConditional();
                if (intCampaignId == -1)
                {
                    this.Datarow["CL051105"] = System.DBNull.Value;
                }
                else
                {
                    this.Datarow["CL051105"] = intCampaignId;
                }
            }

            // Election and event follow the same rule: -1 from the blank entry clears the column,
            // and any other id is stored.
            if (this.IncludeElectionFilter == true)
            {
                // Get Election Id
                intElectionId = this.ctlElection.GetIdConditional();
                if (intElectionId == -1)
                {
                    this.Datarow["CL049033"] = System.DBNull.Value;
                }
                else
                {
                    this.Datarow["CL049033"] = intElectionId;
                }
            }

            if (this.IncludeEventFilter == true)
            {
                // Get Event Id
                intEventId = this.ctlEvent.GetIdConditional();
                if (intEventId == -1)
                {
                    this.Datarow["CL049034"] = System.DBNull.Value;
                }
                else
                {
                    this.Datarow["CL049034"] = intEventId;
                }
            }




            // Get Sql
            strCustomSQL = this.ctlSQL.GetText();
            // The text is saved even when the box is disabled for non-developers, so a clause
            // loaded from the row survives unchanged. An empty box clears the column.
            if (strCustomSQL == "")
            {
                this.Datarow["CL049035"] = System.DBNull.Value;
            }
            else
            {
                this.Datarow["CL049035"] = strCustomSQL;
            }
            // Nothing is validated here, so the method always reports OK.
            return DialogResult.OK;
        }



        /// <summary>
        /// Fills the email campaign combo with a blank entry (id -1), then every campaign.
        /// Campaigns run newest submission start first, with ties broken by the higher id. Each is
        /// shown as its start date in the culture's short date pattern, in brackets, followed by
        /// its name.
        /// </summary>
        public void LoadEmailCampaignFilter()
        {
            this.ctlEmailCampaign.Add("", -1);
            TrlCore_SqlTable_EmailCampaign sqltableemailcampaign =
                            new TrlCore_SqlTable_EmailCampaign(context);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.EmailCampaignId);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.CampaignName);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.DateCreated);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.DateSubmissionStarted);

            int i;
            // Both columns are marked descending before SetOrder. SetOrder lists the submission
            // date as the primary key and the id as the tie-breaker.
            sqltableemailcampaign.DateSubmissionStarted.SortDescending = true;
            sqltableemailcampaign.EmailCampaignId.SortDescending = true;
            sqltableemailcampaign.SetOrder(sqltableemailcampaign.DateSubmissionStarted,
                                           sqltableemailcampaign.EmailCampaignId);

            sqltableemailcampaign.SqlLoad(null);
            for (i = 0; i < sqltableemailcampaign.dtable.Rows.Count; i++)
            {
                // GetData is called for row i before that row's column values are read below.
                sqltableemailcampaign.GetData(i);
                // Format as "[date] campaign name"
                string strCampaign = "[" + sqltableemailcampaign.DateSubmissionStarted.Data.ToString("d") + "] " +
                                       sqltableemailcampaign.CampaignName.Text;
                this.ctlEmailCampaign.Add(strCampaign, sqltableemailcampaign.EmailCampaignId.Data);
            }
        }
        /// <summary>
        /// Builds the layout first, then fills each combo, and only after that selects the values
        /// stored in the row, so every stored id is matched against a loaded list.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            TrlCore_SqlDatabase sqldatabase;
            object objValue;
            bool flex;
            int intDateFromEnum;
            int intCommitteeId;
            int intCampaignId;
            int intElectionId;
            int intEventId;
            string strCustomSQL;


            string strColumnName;
            // The title quotes the name read from CL043617. For example, a value of Amount gives:
            // Filter "Amount" Column.
            strColumnName = ExtCore_DataRow.GetData_String(context, this.Datarow, "CL043617");
            this.Text = "Filter \"" + strColumnName + "\" Column";

            layout.OpenColumn();
            ExtDesk_GroupBox grpFilter =
                                layout.OpenGroup("Filter");
            if (this.IncludeDateFilter == true)
            {
                this.ctlDateRange =
                    layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
            }

            if (this.IncludeCommitteeFilter == true)
                this.ctlCommittee =
                    layout.CreateComboBox("Committee", 224);

            if (this.IncludeEmailCampaignFilter == true)
                this.ctlEmailCampaign =
                    layout.CreateComboBox

                    ("Email Campaign", 224);
                    // Despite the indentation, this is a separate statement from the email
                    // campaign check, so each combo is created only when its own flag is true.
                    if (this.IncludeElectionFilter == true)
                        this.ctlElection =
                            layout.CreateComboBox(context.global.GetElectionLabel(), 224);

            if (this.IncludeEventFilter == true)
                this.ctlEvent =
                    layout.CreateComboBox
                    ("Event", 224);


            layout.CloseGroup();
            ExtDesk_GroupBox grpSQL =
                layout.OpenGroup
                ("Custom SQL filter (provided by SybeTro for special cases)");

            this.ctlSQL =
            layout.CreateRichTextPanel(340, 100, true);
            layout.CloseGroup();
            layout.CloseColumn();

            layout.SyncWidths(grpFilter, grpSQL);

            // Only developers can edit the custom SQL clause; for everyone else the box is
            // disabled.
            if (context.global.Developer == false)
            {
                this.ctlSQL.Enabled = false;
            }

            sqldatabase = this.sqltabletrl.sqldatabase;
            if (this.IncludeCommitteeFilter == true)
            {
                // The blank entry goes in first, with id -1, so a row with no committee can be
                // shown and later saved as DBNull.
                this.ctlCommittee.Add("", -1);
                this.ctlCommittee.LoadSqlTable(sqldatabase.sqlcommittees,
                    sqldatabase.sqlcommittees.CommitteeName,
                    sqldatabase.sqlcommittees.CommitteeId);
                this.ctlCommittee.AutoSizeDropDownWidth();
            }

            if (this.IncludeEmailCampaignFilter == true)
            {
                LoadEmailCampaignFilter();
                this.ctlEmailCampaign.AutoSizeDropDownWidth();
            }

            if (this.IncludeElectionFilter == true)
            {
                this.ctlElection.Add("", -1);
                this.ctlElection.LoadSqlTable(sqldatabase.sqlelection,
                                                  sqldatabase.sqlelection.ElectionName,
                                                  sqldatabase.sqlelection.ElectionId);
                this.ctlElection.AutoSizeDropDownWidth();
            }

            if (this.IncludeEventFilter == true)
            {
                this.ctlEvent.Add("", -1);
                // GetEvents is called before sqlevent is used. The Hide column and 0 are passed as
                // extra arguments to LoadSqlTable, which the other combos do not pass.
                sqldatabase.GetEvents();
                this.ctlEvent.LoadSqlTable(sqldatabase.sqlevent,
                    sqldatabase.sqlevent.EventName,
                    sqldatabase.sqlevent.EventId,
                    sqldatabase.sqlevent.Hide, 0);
                this.ctlEvent.AutoSizeDropDownWidth();
            }

            if (this.IncludeDateFilter == true)
            {
                // A null selection id and a zero selection id both fall back to 49907, so a new
                // row opens on that selection.
                objValue = this.Datarow["CL049934"];
                if (objValue == System.DBNull.Value)
                {
                    intDateFromEnum = 49907;
                }
                else
                {
                    intDateFromEnum = (int)objValue;
                }

                if (intDateFromEnum == 0)
                {
                    intDateFromEnum = 49907;
                }

                this.ctlDateRange.ctlDateSelection.SetIndex_Id(intDateFromEnum);


                // DBNull reads as false. True selects id 1 and false selects id 2, which reverses
                // the mapping in ActionProcess.
                objValue = this.Datarow["CL054007"];
                if (objValue == System.DBNull.Value)
                {
                    flex = false;
                }
                else
                {
                    flex = (bool)objValue;
                }
                if (flex == true)
                {
                    this.ctlDateRange.ctlFixedOrRolling.SetIndex_Id(1);
                }
                else
                {
                    this.ctlDateRange.ctlFixedOrRolling.SetIndex_Id(2);
                }


                // Stored From and To dates are restored only for the listed selection ids. For any
                // other id the pickers stay as CreateDateRangeSelector made them.
                switch (intDateFromEnum)
                {
                    case 49907:
                    case 52576:
                    case 52577:
                    case 52578:
                    case 52579:
                    case 52580:
                    case 52586:
                        objValue = this.Datarow["CL049030"];
                        if (objValue != System.DBNull.Value)
                        {
                            this.ctlDateRange.ctlDateFrom.Value = (DateTime)objValue;
                            this.ctlDateRange.ctlDateFrom.Checked = true;
                        }

                        objValue = this.Datarow["CL049031"];
                        if (objValue != System.DBNull.Value)
                        {
                            this.ctlDateRange.ctlDateTo.Value = (DateTime)objValue;
                            this.ctlDateRange.ctlDateTo.Checked = true;
                        }
                        break;

                    default:
                        // No date fields are needed to have visible.
                        break;
                }
            }

            if (this.IncludeCommitteeFilter == true)
            {
                // Set committee
                objValue = this.Datarow["CL049032"];
                // Only a non-null id is applied. A null column leaves the combo as it was loaded.
                if (objValue != System.DBNull.Value)
                {
                    intCommitteeId = (int)objValue;
                    this.ctlCommittee.SetIndex_Id(intCommitteeId);
                }
            }

            if (this.IncludeEmailCampaignFilter == true)
            {
                // Set campaign
                objValue = this.Datarow["CL051105"];
                if (objValue != System.DBNull.Value)
                {
                    intCampaignId = (int)objValue;
                    this.ctlEmailCampaign.SetIndex_Id(intCampaignId);
                }
            }


            if (this.IncludeElectionFilter == true)
            {
                // Set Election
                objValue = this.Datarow["CL049033"];
                if (objValue != System.DBNull.Value)
                {
                    intElectionId = (int)objValue;
                    this.ctlElection.SetIndex_Id(intElectionId);
                }
            }

            if (this.IncludeEventFilter == true)
            {
                // Set event
                objValue = this.Datarow["CL049034"];
                if (objValue != System.DBNull.Value)
                {
                    intEventId = (int)objValue;
                    this.ctlEvent.SetIndex_Id(intEventId);
                }
            }

            // The stored clause is shown even when the box is disabled, so non-developers can
            // still read it.
            objValue = this.Datarow["CL049035"];
            if (objValue != System.DBNull.Value)
            {
                strCustomSQL = (string)objValue;
                this.ctlSQL.SetText(strCustomSQL);
            }

        }


        /// <summary>
        /// No checks run before ActionProcess.
        /// </summary>
        public override void VerifyParameters()
        {

        }
    }

}
