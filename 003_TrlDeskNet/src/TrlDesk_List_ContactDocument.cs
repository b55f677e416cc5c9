/*
 * Shows a grid of contact-to-document links, built on the voter-document table and joined to the
 * voter, document and document category tables, plus the organization table when the primary
 * database is licensed. The constructors build those joins once. SetSqlSelect, SetHeading and
 * SetSqlOrder then read fields through the same table objects, so they rely on the joins the
 * constructor made. Launch uses the form-based constructor, which joins the voter table and allows
 * editing; the context-only constructor turns editing off and skips the voter and organization
 * joins. A File menu entry, shown only in developer sessions, runs a bulk delete over the loaded
 * rows.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_ContactDocument : TrlDesk_Panel_List
    {
        /// <summary>
        /// Root table of the list; sqlvoter is an inner join from it, sqldocument an outer join,
        /// and sqlorganization an outer join taken from sqlvoter.
        /// </summary>
        TrlCore_SqlTable_VoterDocument sqlvoterdocument { get; set; }
        TrlCore_SqlTable_Document sqldocument { get; set; }
        /// <summary>
        /// Stays null unless the primary database is licensed, so every use of it below sits behind
        /// the same IsLicense check.
        /// </summary>
        TrlCore_SqlTable_Organization sqlorganization { get; set; }
        TrlCore_SqlTable_Voter sqlvoter { get; set; }

        /// <summary>
        /// Editable list opened from a form; the grid is not filled at startup, and the joins made
        /// here are what SetSqlSelect and SetHeading read later.
        /// </summary>
        public TrlDesk_List_ContactDocument(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            ShowSummary_All = true;
            AllowEdit = true;
            EnableMenuFile = true;
            EnableMenuFileInternal = true;
            AllowExport = context.global.AllowExport;
            sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
            sqlvoter = sqlvoterdocument.Join_Voter();
            if (context.global.sqldatabasePrimary.IsLicense)
                sqlorganization = sqlvoter.JoinOuter_Organization();
            // The outer join keeps voter-document rows that have no matching document row, and the
            // category join then hangs off the document table.
            sqldocument = sqlvoterdocument.JoinOuter_Document();
            sqldocument.Join_DocumentCategory();

            this.sqltable = sqlvoterdocument;
            TreeNodeImage = ExtDesk_Icon.image16;

            LoadDataGridAtStartup = false;
            LaunchTitle = "Contact Document List";
            LaunchProgressMessage = "Preparing contact document list...";
        }
        /// <summary>
        /// Read-only variant with no voter or organization join, so sqlvoter and sqlorganization
        /// are not assigned here.
        /// </summary>
        public TrlDesk_List_ContactDocument(TrlCore_Context context) : base(context)
        {
            ShowSummary_All = true;
            AllowEdit = false;
            AllowExport = context.global.AllowExport;
            sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
            sqldocument = sqlvoterdocument.JoinOuter_Document();
            sqldocument.Join_DocumentCategory();

            this.sqltable = sqlvoterdocument;
            TreeNodeImage = ExtDesk_Icon.image16;

            LoadDataGridAtStartup = false;
            LaunchTitle = "Contact Document List";
            LaunchProgressMessage = "Preparing contact document list...";
        }
        /// <summary>
        /// Menu handler: the sender is the creating form, which also supplies the context, and the
        /// list opens as an MDI child of it.
        /// </summary>
        public static new void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List SwitchboardPanel = new TrlDesk_List_ContactDocument(context, (ExtDesk_Form)sender);
            SwitchboardPanel.LaunchAsMDIForm(true);
        }
        /// <summary>
        /// Walks every row of the current view and deletes only rows that are included and whose
        /// document name ends in ".zip", each in its own audited transaction on one bulk
        /// connection, then reports the count. Example: with 10 view rows, 4 included and 3 of
        /// those ending in ".zip", the prompt names 4 and at most 3 are deleted.
        /// </summary>
        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            int deleted = 0;

            DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, string.Format("{0} contact documents may be deleted.  Do you wish to proceed ? ",
                sqlvoterdocument.IncludedCount));

            // Only Cancel aborts, and it does so before any connection or progress window is
            // opened.
            if (dr == DialogResult.Cancel)
                return;

            // Progress is sized to the whole view, so skipped rows still advance it one step each.
            ProgressOpen(sqlvoterdocument.ViewRowCount);
            try
            {
                ExtCore_SqlConn bulkconn = OpenBulkConnection(sqlvoterdocument.sqldatabase, "Delete contact documents");
                // A null connection returns early; the outer finally still closes the progress
                // window, but no count message is shown.
                if (bulkconn == null)
                    return;
                try
                {
                    for (int i = 0; i < sqlvoterdocument.ViewRowCount; i++)
                    {
                        // Loads row i, in view order, into the table's fields, which the include
                        // check, the name test and the delete delegate all read.
                        sqlvoterdocument.GetDataThruView(i);
                        ProgressStep();
                        // Pumps UI events so the cancel button can be pressed mid-run; a cancel
                        // stops the loop before row i is checked or deleted.
                        ExtCore_Application.DoEvents(context);
                        if (ProgressCancel)
                        {
                            break;
                        }
                        if (!sqlvoterdocument.RowIncluded)
                        {
                            continue;
                        }
                        // EndsWith(string) is case-sensitive here, so a name ending in ".ZIP" is
                        // skipped.
                        if (sqlvoterdocument.sqldocument.Name.Text.EndsWith(".zip"))
                        {
                            // The delete runs as a delegate through ExtDesk_SqlRecovery.Execute on
                            // the bulk connection: it begins an audit transaction labelled with
                            // the document name and reference id, deletes by DocumentReferenceId
                            // and commits. A Fail result ends the whole loop, and rows deleted
                            // before it remain deleted.
                            if (ExtDesk_SqlRecovery.Execute(context, this, bulkconn,
                                delegate (ExtCore_SqlConn sqlconn) { sqlvoterdocument.BeginAuditTran(sqlconn,
                                    sqlvoterdocument.TableId, sqlvoterdocument.DocumentReferenceId.Data,
                                    string.Format("Delete doc ref \"{0}\" [{1}]", sqlvoterdocument.sqldocument.Name.Text, sqlvoterdocument.DocumentReferenceId.Data));
                                    sqlvoterdocument.SqlDelete(sqlconn, sqlvoterdocument.DocumentReferenceId.Data);
                                    sqlvoterdocument.CommitAuditTran(sqlconn);
                                    return SqlResult.OK; }) == SqlResult.Fail)
                            {
                                break;
                            }
                            // Counted only after Execute returned something other than Fail.
                            deleted++;
                        }
                    }
                }
                finally
                {
                    // Runs on break, on cancel and on an exception, so the bulk connection is
                    // always closed once it was opened.
                    bulkconn.Close();
                }
            }
            finally
            {
                ProgressClose();
            }

            // Reports whatever count was reached, including a partial one after a cancel or a
            // Fail.
            ExtDesk_Util.DisplayError(this, ExtCore_Int32.GetFormatted(context, deleted) + " contact document records deleted.");
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Contact Documents");
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The delete entry appears only in a developer session whose user is exactly
            // "Internal/DevUser".
            if (context.global.Developer)
            {
                if (context.global.User == "Internal/DevUser")
                    menufileinternalsi.Add("[Internal] Delete contact document records...", OnClickDelete);

            }
        }
        /// <summary>
        /// Grid column layout; the license date columns are added only when the organization join
        /// exists.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlvoterdocument.DocumentReferenceId, "Document Ref ID", 50);
            CreateTextBoxColumn(sqlvoterdocument.DocumentId, "Document ID", 50);
            CreateLinkColumn(sqlvoter.ContactId, "Contact ID", 50);
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoter.FirstName, "First Name / Organization Name", 270);
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                CreateTextBoxColumn_Date(sqlorganization.DateLicenseStart, "License Start");
                CreateTextBoxColumn_Date(sqlorganization.DateLicenseEnd, "License End");
            }
            CreateTextBoxColumn(sqldocument.Name, "Document Name", 300);
            CreateTextBoxColumn(sqldocument.sqldocumentcategory.Description, "Document Category", 60);
            CreateTextBoxColumn_Date(sqldocument.DateCreatedUTC, "Date Created");
            CreateTextBoxColumn_Date(sqldocument.DateImportedUTC, "Date Imported");
            CreateTextBoxColumn_Date(sqldocument.DateLastAccessedUTC, "Date Last Accessed");
            CreateTextBoxColumn_Format0(sqldocument.DocumentSize, "Size", 80);
            // Placed right after the Size column and before Use Count.
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqldocument.UseCount, "Use Count", 60);
        }
        public override void SetSqlOrder()
        {
            // Sorts by last name, then first name, then reference id, so each person's documents
            // stay together in a fixed order.
            sqlvoterdocument.SetOrder(sqlvoterdocument.sqlvoter.LastName,
                sqlvoter.FirstName,
                sqlvoterdocument.DocumentReferenceId);
        }
        public override void SetSqlSelect()
        {
            // Every field shown by SetHeading must be selected here; OwnerId and the category ids
            // are loaded too but get no column.
            SelectClear();
            SelectColumn(sqlvoterdocument.Include);
            SelectColumn(sqlvoterdocument.DocumentReferenceId);
            SelectColumn(sqlvoterdocument.DocumentId);
            SelectColumn(sqlvoterdocument.OwnerId);
            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                SelectColumn(sqlorganization.DateLicenseStart);
                SelectColumn(sqlorganization.DateLicenseEnd);
            }
            SelectColumn(sqldocument.DocumentCategoryId);
            SelectColumn(sqldocument.DocumentId);
            SelectColumn(sqldocument.DateCreatedUTC);
            SelectColumn(sqldocument.DateImportedUTC);
            SelectColumn(sqldocument.DateLastAccessedUTC);
            SelectColumn(sqldocument.Name);
            SelectColumn(sqldocument.DocumentSize);
            SelectColumn(sqldocument.UseCount);
            SelectColumn(sqldocument.sqldocumentcategory.DocumentCategoryId);
            SelectColumn(sqldocument.sqldocumentcategory.Description);
        }
    }
}
