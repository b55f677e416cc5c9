/*
 * Shows a list of voters and runs actions on it. The constructor points the list at the primary
 * database and sets up its menus, include column and titles. Export, name fixing and
 * contributor-type setting share one pattern. They return early when the view is empty. They load
 * the columns they need with EnsureDataPresentOpen, EnsureSelected and EnsureDataPresentClose, and
 * they skip rows not marked included. Most dialog-driven actions launch a modal compact form, read
 * its controls and release it with FreeResources in a finally block. Clone, household ID creation
 * and new-record actions open further voter lists or cards in the same context.
 */
namespace TrlDeskNet
{
	using ExtCore;
	using ExtDeskNet;
	using System;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using TrlCore;
    using TrlDeskNet;



    /// <summary>
    /// List panel for managing voters.
    /// </summary>
    public partial class TrlDesk_List_Voter
			: TrlDesk_Panel_List
	{
		/// <summary>
		/// The constructor assigns this value to Extension.SerializationName for every instance of
		/// the panel.
		/// </summary>
		public const string SerializationName = "Ext._TY007052";

        /// <summary>
        /// Voter table behind the list. Export, FixName, MakeInd and the household ID actions read
        /// its loaded rows, view and column descriptors, so it must be populated before they run.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        private ExtDeskNet.ExtDesk_Button ButtonApply {get;set;}
		private ExtDeskNet.ExtDesk_Button ButtonUpdate {get;set;}
		/// <summary>
		/// Defaults to false and is not read or written anywhere else in this file.
		/// </summary>
		private bool IsForeignData { get; set; } = false;
		/// <summary>
		/// ActionClear restores this button's image to user_add16 if it has been changed.
		/// </summary>
		private ExtDeskNet.ExtDesk_ToolStripButton  ctlIncludeOther {get;set;}
        private ExtDeskNet.ExtDesk_ToolStripButton ctlNextOperation {get;set;}
		/// <summary>
		/// ActionClone sets this to true on the new list when the include feature is active.
		/// </summary>
		private bool ShowAll { get; set; } = true;
		public  ExtDeskNet.ExtDesk_ToolStripButton ctlToolIncludedOnly {get;set;}
		public  ExtDeskNet.ExtDesk_ToolStripDropDownButton ctlShow { get; set; }
		private ExtDeskNet.ExtDesk_ToolStripMenuItem ToolstripmenuRemove { get;set; }
        private ExtDeskNet.ExtDesk_ToolStripMenuItem menuitemShowActive { get; set; }
        private ExtDeskNet.ExtDesk_ToolStripMenuItem menuitemShowDeleted { get; set; }
        private bool UseDefaultDisplayAddress { get; set; } = true;
		public TrlDesk_DataGridUnit_AgeGender Datagridunitagegender { get; set; }
		/// <summary>
		/// ActionCreateHouseholdID_After copies this value into the list it opens, and ActionClone
		/// sets 1 on its copy.
		/// </summary>
		public int Format { get; set; } = 1;
		/// <summary>
		/// When set, ActionClear resets it before the standard clear.
		/// </summary>
		private TrlDesk_Compact_IncludeOther Compactincludeother { get; set; } = null;

        /// <summary>
        /// The voter search panel of our list.
        /// </summary>
        public TrlDesk_Search_Voter _SearchVoter
        {
            // The explicit cast throws InvalidCastException if GetSearch returns a search panel of
            // another type, so this list must be paired with a TrlDesk_Search_Voter.
            get { return (TrlDesk_Search_Voter)GetSearch(); }
        }

        /// <summary>
        /// The <see cref="sqldatabase">sqldatabase</see> of our <see cref="TrlDesk_List_Voter">TrlDesk_List_Voter</see> object.
        /// </summary>
        public TrlCore_SqlDatabase sqldatabase { get; set; }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name='context'>Object needed to maintain global state.</param>
        public TrlDesk_List_Voter(TrlCore_Context context)
				: base(context)
		{
			// The value is assigned per instance here, so every voter list reports the same
			// serialization name.
			Extension.SerializationName = SerializationName;
			// Defaults to the primary database. ActionClone and ActionImportLegacy compare against
			// this reference to decide which path to take.
			sqldatabase = context.global.sqldatabasePrimary;
			Format = 1;
			ShowSummary_All = true;
			EnableMenuEdit = true;
			EnableMenuEditInternal = true;
			EnableMenuFile = true;
			EnableMenuFileInternal = true;
            ShowIncludeColumn = true;
            // The clone button is shown only when both conditions hold: developer mode, and a
            // global.UserId equal to 5.
            if (context.global.Developer)
            {
                if (context.global.UserId == 5)
                {
                    // v7.7.600
                    ShowCloneButton = true;
                }
            }
			PanelType = (int)TrlCore_Enum_PanelType.VoterList;
            TreeNodeImage = ExtDesk_Icon.contact16a;
			// Titles come from the configurable VoterTitle. For example, a title of "Member" gives
			// "Member List" and "Preparing member list...".
			LaunchTitle = context.global.VoterTitle + " List";
			LaunchProgressMessage = "Preparing " + context.global.VoterTitle.ToLower() + " list...";
        }
		/// <summary>
		/// Performs the <c>Clear</c> action.
		/// </summary>
		/// <remarks>
		/// For <see cref="ExtDesk_Panel_List">ExtDesk_Panel_List</see> classes, this action clears the <see cref="_SearchCommands">_SearchCommands</see>.
		/// </remarks>
		public override void ActionClear()
		{
			// Resets any include-other dialog state before the standard clear so stale settings do
			// not survive it.
			if (Compactincludeother != null)
				Compactincludeother.Reset();

			if (ctlIncludeOther != null)
			{
				// The image is only assigned when it differs from user_add16.
				if (ctlIncludeOther.Image != ExtDesk_Icon.user_add16)
					ctlIncludeOther.Image = ExtDesk_Icon.user_add16;
			}
			StandardClear();
		}

        /// <summary>
        /// Performs the <c>Clone</c> action.
        /// </summary>
        public override void ActionClone()
        {
            // A list on the primary database is cloned through the shared launch helpers. In
            // internal marketing mode, marketing-group users get the custom format 41 launch
            // instead of the basic one.
            if (sqldatabase == context.global.sqldatabasePrimary)
            {
                if (context.global.IsInternalMarketingMode)
                {
                    if (context.global.IsInternalMarketingGroup)
                        OnClickLaunch_Custom_Format(context, formCreator, 41);
                    else
                        OnClickLaunch_Basic(formCreator, EventArgs.Empty);
                }
                else
                    OnClickLaunch_Basic(formCreator, EventArgs.Empty);
            }
            else
            {
                // A list on any other database is cloned by hand so the copy keeps pointing at
                // that same database rather than the primary one the constructor would pick.
                TrlDesk_List_Voter formlist = new TrlDesk_List_Voter(context);
                formlist.formCreator = formCreator;
                formlist.sqldatabase = sqldatabase;
                formlist.Format = 1;
                if (context.global.ActivateIncludeFeature)
                    formlist.ShowAll = true;
                formlist.LaunchAsMDIForm(true);
            }
        }

        /// <summary>
        /// Performs the <c>CreateHouseholdID</c> action.
        /// </summary>
        public void ActionCreateHouseholdID()
        {
            // The dialog receives this list's voter table so it works on the rows currently
            // loaded.
            TrlDesk_Compact_CreateHouseholdID dlg = new TrlDesk_Compact_CreateHouseholdID(context, this);
            dlg.sqlvoter_list = sqlvoter;
            dlg.LaunchAsModalDialog();
            try 
            {
                // The follow-up list is only opened when the dialog's update-all box is unchecked.
                // The dialog is freed either way.
                if (!dlg.ctlUpdateAll.Checked)
                    ActionCreateHouseholdID_After();
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        /// <summary>
        /// Opens a second voter list on the same database as sqlvoter, filters it through the SQL
        /// search unit, refreshes it and tells the user what the list contains.
        /// </summary>
        public void ActionCreateHouseholdID_After()
        {
            TrlDesk_List_Voter window = new TrlDesk_List_Voter(context);
            // The new window's creator is this list's container, not this list.
            window.formCreator = formContainer;
            window.sqldatabase = sqlvoter.sqldatabase;
            window.Format = Format;
            window.LaunchAsMDIForm(true);

            // The additional SQL must be set after the window launches and before ActionRefresh,
            // so that the refresh loads only the rows matching this condition.
            ExtDesk_SearchUnit_SQL searchunitsql = window._SearchVoter.searchunitsql;
            searchunitsql.ctlAdditionalSql.Text = "CL042302 like 'Match%'";
            window.ActionRefresh();

            string strmsg;
            // The message is assembled piecewise from the plural and singular voter titles.
            strmsg = "We have opened a new " + context.global.VoterTitlePlural + " list.\n\n";
            strmsg = strmsg + "These " + context.global.VoterTitlePlural + " have a match to more than one household ID.";
            strmsg += "\nSuggested action is to match these with existing households manually.";
            strmsg = strmsg + "\nThe Household Record ID (you just created) is stored within the Profile tab of the " + context.global.VoterTitle + " record.";
            strmsg += "\nContact Trail Blazer Support if needed.";
            ExtCore.ExtCore_Util.DisplayInformation(context, this, strmsg);
        }

        /// <summary>
        /// Performs the <c>Export</c> action.
        /// </summary>
        public override void ActionExport()
        {
            // An empty view shows the standard empty-list error and returns before the export
            // dialog opens.
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            ActionExport_work_new();
        }

        /// <summary>
        /// Runs the export dialog, makes sure the columns the chosen options need are loaded, then
        /// builds the export either combined by household or address, or uncombined, and launches
        /// the comma-delimited output.
        /// </summary>
        public void ActionExport_work_new()
        {
            TrlDesk_Export_Utilities exportutilities;
            bool flgsuccess;

            TrlDesk_Compact_Export_Voters dlg = new TrlDesk_Compact_Export_Voters(context, this);
            dlg.LaunchAsModalDialog();
            try
            {
                // Cancelling returns here, and the finally block still frees the dialog.
                if (dlg.DialogResult == DialogResult.Cancel)
                    return;

                exportutilities = new TrlDesk_Export_Utilities(context);
                // Opens the data-present bracket. Each optional Select call below adds its
                // columns, and a false result from any of them ends the export.
                sqlvoter.EnsureDataPresentOpen();
                if (dlg.ctlIncludePhone.Checked) // v7.8.010   Some folks want to export phone numbers
                {
                    flgsuccess = exportutilities.SelectPhone(ref sqlvoter);
                    if (!flgsuccess)
                        return;
                }

                if (dlg.ctlIncludeHome.Checked)  // Home Phone is only selected if the include checkbox is set  v8.3.500
                {
                    flgsuccess = exportutilities.SelectHome(ref sqlvoter);
                    if (!flgsuccess)
                        return;
                }

                if (dlg.ctlIncludeMail.Checked)// Mail fields are only selected if the include checkbox is set  v8.3.500
                {
                    flgsuccess = exportutilities.SelectMail(ref sqlvoter);
                    if (!flgsuccess)
                        return;
                }

                if (dlg.ctlIncludeEmail.Checked) // v8.2.700
                {
                    flgsuccess = exportutilities.SelectEmail(ref sqlvoter);
                    if (!flgsuccess)
                        return;
                }

                // All three combine modes need the name, household, home address, sex, envelope
                // and salutation columns, so these are forced into the selection.
                if (dlg.ctlCombineByHousehold.Checked
                    || dlg.ctlCombineByHomeAddress.Checked
                    ||dlg.ctlCombineByHomeAddressNOLastName.Checked)
                {
                    sqlvoter.EnsureSelected(sqlvoter.FirstName);
                    sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                    sqlvoter.EnsureSelected(sqlvoter.LastName);
                    sqlvoter.EnsureSelected(sqlvoter.NickName);
                    sqlvoter.EnsureSelected(sqlvoter.HouseholdId);
                    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
                    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
                    sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
                    sqlvoter.EnsureSelected(sqlvoter.Sex);
                    sqlvoter.EnsureSelected(sqlvoter.sqlhousehold.EnvelopeName);
                    sqlvoter.EnsureSelected(sqlvoter.sqlhousehold.SalutationName);
                }

                // Closing the bracket loads any newly selected columns. If the user cancels that
                // load, the export stops.
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;


                // The utilities object gets the voter table only after all columns are present.
                exportutilities.sqlvtr = sqlvoter;
                // Only one branch runs. Household combining takes precedence over home address,
                // which takes precedence over home address without last name. With none checked,
                // the plain export runs.
                if (dlg.ctlCombineByHousehold.Checked)
                {
                    // Column-to-descriptor consistency is checked both before and after household
                    // combining, since combining works on the same table.
                    sqlvoter.VerifyColumnsInSyncWithDescriptors();
                    flgsuccess = exportutilities.CombineByHousehold(sqlvoter, formContainer); // v8.4.400    

                    sqlvoter.VerifyColumnsInSyncWithDescriptors();
                    if (flgsuccess)
                    {
                        bool flgand = false;
                        exportutilities.Launch_VoterList_CommaDelimited(flgand);
                    }//if(flgsuccess)
                }
                else if (dlg.ctlCombineByHomeAddress.Checked)
                {
                    flgsuccess = exportutilities.CombineByHomeAddress(sqlvoter, formContainer);
                    if (flgsuccess)
                        exportutilities.Launch_VoterList_CommaDelimited(false);
                }
                else if (dlg.ctlCombineByHomeAddressNOLastName.Checked)
                {
                    flgsuccess = exportutilities.CombineByHomeAddressNoLastName(sqlvoter, formContainer);
                    if (flgsuccess)
                        exportutilities.Launch_VoterList_CommaDelimited(false);
                }
                else
                {
                    // Without combining, the voter array is built directly from the table and then
                    // exported.
                    exportutilities.ArraylistVoters = exportutilities.CreateArrayWithOutCombine(sqlvoter, formContainer,false);
                    exportutilities.Launch_VoterList_CommaDelimited(false);
                }
            }
            finally
            {
                dlg.FreeResources();
            }
        }

        /// <summary>
        /// Performs the <c>FixName</c> action.
        /// </summary>
        public void ActionFixName()
        {
            // Rewrites first, middle, last and nick names of included rows in their normalized
            // form. Each record is read fresh through a separate single-row table and written back
            // with an audit entry, and the list row is updated to match.
            TrlCore_SqlTable_Voter sqlvoterSingle;
            ExtCore_SqlConn sqlconn;
            string strwhere_editview = sqlvoter.strWhere;
            int intRecordsUpdated=0;

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            
            // Open the table
            //
            sqlvoterSingle = new TrlCore_SqlTable_Voter(context);
            // The single-row table selects only the id, the name fields and the update-stamp
            // columns, so only these are read and written per record.
            sqlvoterSingle.SelectColumn(sqlvoterSingle.ContactId);

            sqlvoterSingle.SelectColumn(sqlvoterSingle.LastName);
            sqlvoterSingle.SelectColumn(sqlvoterSingle.FirstName);
            sqlvoterSingle.SelectColumn(sqlvoterSingle.MiddleName);
            sqlvoterSingle.SelectColumn(sqlvoterSingle.NickName);
            sqlvoterSingle.SelectColumn(sqlvoterSingle.UpdateDate);
            sqlvoterSingle.SelectColumn(sqlvoterSingle.UpdateContactId);

            // A null connection ends the action without a message.
            sqlconn = OpenBulkConnection(sqlvoter.sqldatabase, "Fix " + context.global.VoterTitle + " Names");
            if (sqlconn == null)
                return;
            try
            {
                //
                // Process the records
                //
                ProgressOpen(sqlvoter.dtable.Rows.Count);
                DateTime dt1;
                TimeSpan ts1;
                dt1 = System.DateTime.Now;
                ts1 = System.DateTime.Now - dt1;
                try
                {
                    for (int introw = 0; introw < sqlvoter.dtable.Rows.Count; introw++)
                    {
                        // Cancel?
                        if (ProgressCancel)
                        {
                            break;
                        }
                        ProgressStep(introw + " of " + sqlvoter.dtable.Rows.Count + " " + context.global.VoterTitlePlural);


                        // A nonzero status from GetData skips the row, as does a row not marked
                        // included.
                        int intstatus = sqlvoter.GetData(introw);
                        if (intstatus != 0)
                            continue;

                        //Process only included records
                        if (!sqlvoter.RowIncluded)
                            continue;

                        // v8.6.050   include name fix
                        SqlResult sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate ()
                        {
                            bool flgupdate = false;
                            //Fix Contact Information
                            int intstatusSql = sqlvoterSingle.SqlReadConditional(sqlconn, sqlvoter.ContactId.Data);
                            if (intstatusSql != 0)
                            {
                                return SqlResult.OK;
                            }

                            // Process
                            sqlvoterSingle.FirstName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.FirstName.Text.Trim()), ref flgupdate);
                            sqlvoterSingle.MiddleName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.MiddleName.Text.Trim()), ref flgupdate);
                            sqlvoterSingle.LastName.AssignIfDifferent(sqlvoterSingle.LastName.Text.Trim(), ref flgupdate);
                            sqlvoterSingle.Conform_Name_Last();
                            sqlvoterSingle.LastName.AssignIfDifferent(ExtCore_Util.SetCase_LastName(context, sqlvoterSingle.LastName.Text), ref flgupdate);
                            sqlvoterSingle.NickName.AssignIfDifferent(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoterSingle.NickName.Text.Trim()), ref flgupdate);

                            // Unchanged records get no write, no audit entry and no count.
                            if (!flgupdate)
                                return SqlResult.OK;

                            // The update date and user are stamped only on records that actually
                            // change. The update is wrapped in an audit transaction labelled with
                            // the record description.
                            sqlvoterSingle.UpdateDate.Data = System.DateTime.Now;
                            sqlvoterSingle.UpdateContactId.Data = context.global.LogonUserIdFromVoterTable;
                            sqlvoterSingle.BeginAuditTran(sqlconn, sqlvoterSingle.TableId, sqlvoterSingle.ContactId.Data, "Fix Name: " + sqlvoterSingle.GetDescription());
                            sqlvoterSingle.SqlUpdate(sqlconn, sqlvoterSingle.ContactId.Data);
                            sqlvoterSingle.CommitAuditTran(sqlconn);

                            //show updates in the grid
                            sqlvoter.CopySelected(sqlvoterSingle, true, false);
                            sqlvoter.SetData();
                            intRecordsUpdated++;
                            return SqlResult.OK;
                        });
                        if (sqlresult != SqlResult.OK)
                            return;
                    }
                }
                finally
                {
                    ProgressClose();
                }
            }
            finally
            {
                sqlconn.Close();
            }
            // For example, three changed records give "Operation complete -- 3 records updated.".
            ExtDesk_MessageBox.DisplayInfo(this, String.Format("Operation complete -- {0} records updated.", intRecordsUpdated));
        }

        /// <summary>
        /// Performs the <c>ImportLegacy</c> action.
        /// </summary>
        public void ActionImportLegacy(Object sender, System.EventArgs args)
        {
            // Import is only allowed from a list on the primary database. Any other database
            // throws an exception with a null message.
            if (!(sqltable.sqldatabase == context.global.sqldatabasePrimary))
                throw new ExtCore.ExtCore_Exception((string)null);

            // v7.4.200     Added Maximum voter records check
            int intmaxrecords = context.global.sqlcommitteeMaster.MaxVoterRecords.Data;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intmaxrecords = " + intmaxrecords);
            if (intmaxrecords != 0)
            {
                // Max is true limit
                TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
                int intcount = sqlvoter.GetCount();
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - intcount = " + intcount);
                if (intcount > intmaxrecords)
                {
                    ExtDeskNet.ExtDesk_Util.DisplayError("Your database contains more " + context.global.VoterTitle.ToLower()
                    + " records than the maximum of " + ExtCore_Int32.GetFormatted(context, intmaxrecords) + " provided by your current Trail Blazer license.  Import activity is therefore not allowed.");
                    return;
                }
            }

            // Run the Equivalence Dialog
            ExtDesk_Panel_Form form = new TrlDesk_Compact_Import_MainLoadDialog(context, this);
            // The same form is cast to its concrete type so the import flags can be set. Contact
            // imports are enabled and payee imports disabled.
            TrlDesk_Compact_Import_MainLoadDialog dialog = (TrlDesk_Compact_Import_MainLoadDialog)form;
            dialog.FlgAllowPayeeImports = false;
            dialog.FlgAllowContactImports = true;
            form.LaunchAsModalDialog();
            // The dialog is freed directly after it closes, without a finally block.
            form.FreeResources();
        }

        /// <summary>
        /// Performs the <c>MakeInd</c> action.
        /// </summary>
        public void ActionMakeInd()
        {
            ExtCore_SqlConn sqlconn = null;
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            // Makes sure the contributor type column is loaded. A cancelled load ends the action.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled)
                return;

            // Rows are walked in view order through GetDataThruView, and the progress total is the
            // view row count.
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                // sqlconn is passed by reference here and to CheckpointIfLimitReached because
                // these calls can replace the connection during the loop.
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Set Contributor Type for " + context.global.VoterTitlePlural);
                for (int introw = 0; introw < sqlvoter.ViewRowCount; introw++)
                {
                    sqlvoter.GetDataThruView(introw);
                    ProgressMessage("Processing " + introw + " of " + sqlvoter.ViewRowCount + " " + context.global.VoterTitlePlural);
                    if (ProgressCancel)
                    {
                        break;
                    }
                    if (!sqlvoter.RowIncluded)
                        continue;

                    // Only a type of 0 becomes 1, but every included row is written. For example,
                    // a row with type 3 keeps 3 and is still updated.
                    if (sqlvoter.ContributorTypeId.Data == 0)
                        sqlvoter.ContributorTypeId.Data = 1;
                    sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                    sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                    ProgressStep();
                }
                // The commit runs after the loop ends, including after a cancel, so rows already
                // updated are kept.
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }
        }

        /// <summary>
        /// Performs the <c>OpenNew</c> action.
        /// </summary>
        public override void ActionOpenNew()
		{
            string strname;
			string strlastname = null;
			string strfirstname = null;
			string strmi = null;

            // In internal marketing mode, a license voter dialog replaces the normal new-voter
            // flow entirely.
            if (context.global.IsInternalMarketingMode)
			{
				// v8.0.060
				TrlDesk_Compact_CreateLicenseVoter dlgmktg = new TrlDesk_Compact_CreateLicenseVoter(context, this);
				dlgmktg.ListVoter = this;
                dlgmktg.LaunchAsModalDialog();
                dlgmktg.FreeResources();
            }
            else
            {

                // Set defaults names
                bool flglastnameset = false;

                // The name defaults come from the combo-box controls when CbLastName exists,
                // otherwise from the plain text controls.
                if (_SearchVoter.SearchunitName.CbLastName != null)
				{
					// Prior to 9/5/2009, was using typed/chosen name even when "Load card for incomplete record" was disabled.  However,
					// Also using typed/chosen names as custom defaults on New contact card.

					// Uppercase first letter only
					if (_SearchVoter.SearchunitName.CbLastName.Text != "")
					{
						strname = _SearchVoter.SearchunitName.CbLastName.Text; // v7.7.011 v7.6.000 Equivalent to Visible Basic 6 "Trim$(.ctlName.Text)"
						if (strname.Length > 1)
						{
							string strFirstCharacter = strname.Substring(0, 1);
							strFirstCharacter = strFirstCharacter.ToUpper();
							string strRest = strname.Substring(1);
							strname = strFirstCharacter + strRest;
						}
						flglastnameset = false;
						strlastname = strname.Trim(); // v7.7.011
					}


					if (_SearchVoter.SearchunitName.CbFirstName.Text != "")
					{
						strname = _SearchVoter.SearchunitName.CbFirstName.Text;
						if (strname.Length > 1)
						{
							string strFirstCharacter = strname.Substring(0, 1);
							strFirstCharacter = strFirstCharacter.ToUpper();
							string strRest = strname.Substring(1);
							strname = strFirstCharacter + strRest;
						}
						flglastnameset = false;
						strfirstname = strname.Trim(); // v7.7.011
					}

					if (_SearchVoter.SearchunitName.CbMI != null)
					{
						if (_SearchVoter.SearchunitName.CbMI.Text != "")
						{
							strname = _SearchVoter.SearchunitName.CbMI.Text;
							if (strname.Length > 1)
							{
								string strFirstCharacter = strname.Substring(0, 1);
								strFirstCharacter = strFirstCharacter.ToUpper();
								string strRest = strname.Substring(1);
								strname = strFirstCharacter + strRest;
							}
							flglastnameset = false;
							strmi = strname.Trim(); // v7.7.011
                        }
					}
				}
				else
				{
					// Prior to 9/5/2009, was using typed/chosen name even when Load partial voter was disabled.  However,
					// using Typed/Chosen name as New contact card defaults.
					if (_SearchVoter.SearchunitName.ctlLastName.Text != "")
					{
						strname = _SearchVoter.SearchunitName.ctlLastName.Text;
						if (strname.Length > 1)
						{
							string strFirstCharacter = strname.Substring(0, 1);
							strFirstCharacter = strFirstCharacter.ToUpper();
							string strRest = strname.Substring(1);
							strname = strFirstCharacter + strRest;
						}
						flglastnameset = false;
						strlastname = strname.Trim(); // v7.7.011
					}

					if (_SearchVoter.SearchunitName.ctlFirstName.Text != "")
					{
						strname = _SearchVoter.SearchunitName.ctlFirstName.Text;
						if (strname.Length > 1)
						{
							string strFirstCharacter = strname.Substring(0, 1);
							strFirstCharacter = strFirstCharacter.ToUpper();
							string strRest = strname.Substring(1);
							strname = strFirstCharacter + strRest;
						}
						flglastnameset = false;
						strfirstname = strname.Trim(); // v7.7.011
					}

					if (_SearchVoter.SearchunitName.ctlMI.Text != "")
					{
						strname = _SearchVoter.SearchunitName.ctlMI.Text;
						if (strname.Length > 1)
						{
							string strFirstCharacter = strname.Substring(0, 1);
							strFirstCharacter = strFirstCharacter.ToUpper();
							string strRest = strname.Substring(1);
							strname = strFirstCharacter + strRest;
						}
						flglastnameset = false;
						strmi = strname.Trim(); // v7.7.011
                    }
				}

				// Create new voter form 
				bool flgnamechanged = true;

				// Either the compact create dialog or the full voter card is used, depending on
				// the global setting.
				if (context.global.SupportCompactCreateContact)
				{
					// v8.2.510
					TrlDesk_Compact_CreateVoter dlg = new TrlDesk_Compact_CreateVoter(context, this);
					dlg.ListVoter = this;
					dlg.FullVoterFormOption = true; // v7.6.120
                    dlg.Prepare(); // v7.6.140   Needed since field creation is no longer done on property reference (I thought - now that we have offline putting).

                    // Default any values.    v7.8.007
                    bool flgnamechangednot = false;
                    // The first and middle name defaults are applied only when a last name default
                    // exists.
                    if (strlastname != null)
                    {
                        dlg.ctlLastName.Assign_Truncate(strlastname);
                        if (strfirstname != null)
                            dlg.ctlFirstName.Assign_Truncate(strfirstname);
                        if (strmi != null)
                            dlg.ctlMiddleName.Assign_Truncate(strmi);
                    }
                    dlg.LaunchAsModalDialog();
					try
					{
						// Any result other than OK ends the action, and the finally block still
						// frees the dialog.
						if (dlg.DialogResult != DialogResult.OK)
							return;

						// When the full-form option is checked, a voter card opens on the record
						// the dialog just created, using its ContactId.
						if (dlg.ctlFullVoterFormOption.Checked)
						{
							// v7.6.120   Show card if that option is checked.
							TrlDesk_Card_Voter formcard = new TrlDesk_Card_Voter(context, this);
                            formcard.RecordID = dlg.sqlvoter.ContactId.Data;
							formcard.Prepare();
							formcard.LaunchAsMDIForm();
						}
					}
					finally
					{
						dlg.FreeResources();
					}
				}
				else
				{
					// The full card opens with RecordID 0, and the name defaults are written
					// straight into its controls.
					TrlDesk_Card_Voter formcard = new TrlDesk_Card_Voter(context, this);
					formcard.RecordID = 0;
					formcard.Prepare();

					if (strlastname != null)
						formcard.ctlLastName.Assign_Truncate(strlastname);
					if (strfirstname != null)
						formcard.ctlFirstName.Assign_Truncate(strfirstname);
					if (strmi != null)
						formcard.ctlMiddleName.Assign_Truncate(strmi);

					flgnamechanged = false; // v7.7.030
					// The name label is rebuilt after the defaults are assigned so that it shows
					// them.
					formcard.SetNameLabelFromControls();
					formcard.LaunchAsMDIForm();
				}
			}
		}
    }
}
