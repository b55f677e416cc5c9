/*
 * Shows the saved copies of an email template in a read-only grid and lets the user preview, open
 * or restore a copy. PrepareTable must run before PrepareGrid, because it builds the table with
 * its joins and selected columns, and PrepareGrid then binds that table and builds link columns
 * whose handlers receive the clicked row. Each handler first moves the table to that row with
 * GetDataThruView and then reads the row's fields. The card opened by OnClickOpen reports
 * deletions and updates back through OnRecordDeleted and OnRecordUpdated, which keep the grid's
 * rows in step.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
    // ------- (class.header) -------

    public class TrlDesk_DataGridUnit_EmailTemplateCopy : TrlDesk_DataGridUnit {

        // ------- (class.needed) -------

        public TrlDesk_Card_Email_Writer_Template Cardemailwritertemplate;
        /// <summary>
        /// Assigned from outside. OnClickRestore closes it with DialogResult.OK after a restore,
        /// and PrepareGrid reads Cardemailwritertemplate.EditorActive, so both must be set before
        /// the grid is built.
        /// </summary>
        public TrlDesk_Compact_EmailTemplateCopy Compactemailtemplatecopy;
        /// <summary>
        /// Assigned from outside. Only its Name is read, to name the template in the restore
        /// prompt.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
        /// <summary>
        /// Created by PrepareTable, which throws if it is already set. PrepareGrid and every
        /// handler use it.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopy;

        // ------- (class.constructor) -------

        public TrlDesk_DataGridUnit_EmailTemplateCopy(TrlCore_Context context) : base(context) {
            base.ShowCaption = false;
            base.ShowSummary = true;
            base.PrepareBase();
        }

        // ------- (handlers.OnRowAction.cs) --------------
        public async void OnClickDisplay ( int intRow , int intId ) { 
            // Moves the table to the clicked row, so EmailTemplateCopyId below refers to that
            // copy.
            sqlemailtemplatecopy.GetDataThruView ( intRow ) ;
            ExtDesk_WebBrowserPanel webbrowserpanel = new ExtDesk_WebBrowserPanel(context);
            webbrowserpanel.Size = new Size ( 800 , 600 )  ;
            // The panel must be prepared before GetForm returns a form to configure. The rest of
            // the handler runs only after this await completes.
            await ((ExtDesk_Panel_Form)webbrowserpanel).PrepareAsync ( )  ;
            ExtDesk_Form form = webbrowserpanel.GetForm ( )  ;
            form.MinimizeBox = false;
            form.MaximizeBox = true;
            form.FormBorderStyle = FormBorderStyle.Sizable;
            // The form is owned by the grid's container and shown modelessly, so the preview stays
            // above it without blocking the grid.
            form.Owner = formContainer;
            form.ShowInTaskbar = false;
            form.Show();
            // A separate table reads the body because the grid's table selects only the HTML and
            // text lengths, not BodyHtml itself. It selects just that column and reads it for the
            // chosen copy's id.
            TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopyHtml = new TrlCore_SqlTable_EmailTemplateCopy(context);
            sqlemailtemplatecopyHtml.SelectColumn(sqlemailtemplatecopyHtml.BodyHtml);
            sqlemailtemplatecopyHtml.SqlRead(null,sqlemailtemplatecopy.EmailTemplateCopyId.Data);
            // The HTML is rendered straight from the string rather than loaded from a URL.
            webbrowserpanel.ctlBrowser.NavigateToString(sqlemailtemplatecopyHtml.BodyHtml.Text);
        }
        public void OnClickOpen ( int intRow , int intId ) { 
            sqlemailtemplatecopy.GetDataThruView ( intRow ) ;
            TrlDesk_Card_EmailTemplateCopy frm = new TrlDesk_Card_EmailTemplateCopy(context,panelformOwner);
            frm.RecordID = sqlemailtemplatecopy.EmailTemplateCopyId.Data;
            // Registering both callbacks lets a delete or an edit made in the card be reflected in
            // this grid's rows.
            frm.RegisterRecordDeleted(OnRecordDeleted);
            frm.RegisterRecordUpdated(OnRecordUpdated);
            // The card runs modally, so FreeResources runs only after the user closes it.
            frm.LaunchAsModalDialog();
            frm.FreeResources();
        }
        public void OnClickRestore ( int intRow , int intId ) { 
            sqlemailtemplatecopy.GetDataThruView ( intRow ) ;
            DialogResult result;
            // The prompt names the parent template and gives the copy's creation time, formatted
            // for the user's culture.
            string msg = "The current contents of email template \"" + sqlemailtemplate.Name.Text + "\" will be discarded and replaced with the copy that was"
            + " saved " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context,sqlemailtemplatecopy.TimeCreated.Data);
            msg += ".  Do you wish to proceed?";
    
            result = ExtDesk_MessageBox.VerifyIntent(this,msg);
            // Any answer other than OK cancels with nothing changed.
            if (result != System.Windows.Forms.DialogResult.OK) return;
            Cardemailwritertemplate.RestoreCopy(sqlemailtemplatecopy.EmailTemplateCopyId.Data);
            // After the card restores the copy, the compact form holding this grid is closed with
            // OK.
            Compactemailtemplatecopy.ReturnToParentForm(DialogResult.OK);
        }



        // ------- (handlers.OnRecordChanged.cs) --------------
        public void OnRecordDeleted ( ExtCore_SqlConn sqlconn , ExtCore_SqlTable sqltable , ExtCore_SqlTable sqltableAddedParm ) { 
            // The deleted record must arrive as a separate table object. Receiving the grid's own
            // table is treated as an error.
            if ( sqltable == sqlemailtemplatecopy ) throw new ExtCore_Exception ( null , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_EmailTemplateCopy.CS" , "OnRecordDeleted" , 97  )  ;
            TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopyRecord = ( TrlCore_SqlTable_EmailTemplateCopy ) sqltable ;
            sqlemailtemplatecopy.FindRow ( sqlemailtemplatecopyRecord.EmailTemplateCopyId.Data )  ;
            // A deleted copy that is not in the grid raises an error instead of being ignored.
            if ( sqlemailtemplatecopy.drow == null ) throw new ExtCore_Exception ( null , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_EmailTemplateCopy.CS" , "OnRecordDeleted" , 103  )  ;
            sqlemailtemplatecopy.RemoveCurrentDataRow ( )  ;
            // Refreshes the summary so the HTML and text size totals no longer count the removed
            // row.
            base.PrepareSummaryGrid_Refresh();
        }
        public void OnRecordUpdated ( ExtCore_SqlConn sqlconn , ExtCore_SqlTable sqltable , ExtCore_SqlTable sqltableAddedParm ) { 
            // Like OnRecordDeleted, this rejects the grid's own table. The edited record has to
            // come from the card's separate table.
            if ( sqltable == sqlemailtemplatecopy ) throw new ExtCore_Exception ( null , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_EmailTemplateCopy.CS" , "OnRecordUpdated" , 115  )  ;
            TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopyRecord = ( TrlCore_SqlTable_EmailTemplateCopy ) sqltable ;
            // Copies the edited record's selected column values into the grid's table, and SetData
            // then applies them.
            sqlemailtemplatecopy.CopySelected(sqlemailtemplatecopyRecord,true,false);
            sqlemailtemplatecopy.SetData() ;
        }


        // ------- (Prepare.cs) --------------
        public void PrepareGrid() {
            // Needs PrepareTable to have run first, since both the table and its dtable are read
            // here.
            base.SetDataSource(sqlemailtemplatecopy);
            base.datatable  = sqlemailtemplatecopy.dtable;
            base.DeleteAllColumns();
            // The count in the caption comes from the rows in dtable at the moment the grid is
            // built.
            base.CaptionText = "Template Copies (" + sqlemailtemplatecopy.dtable.Rows.Count.ToString() + ")";
            base.CreateLinkColumn(sqlemailtemplatecopy.DisplayCommand,"Display",60,new ExtCore_Delegate_OpenExisting(OnClickDisplay),sqlemailtemplatecopy.EmailTemplateCopyId);
            // The Restore link appears only while the template editor is active, so OnClickRestore
            // can be reached from this grid only then.
            if ( Cardemailwritertemplate.EditorActive ) base.CreateLinkColumn(sqlemailtemplatecopy.RestoreCommand,"Restore",60,new ExtCore_Delegate_OpenExisting(OnClickRestore),sqlemailtemplatecopy.EmailTemplateCopyId);
            // The ID and Note links both open the copy's card. Every link passes
            // EmailTemplateCopyId as the row key.
            base.CreateLinkColumn(sqlemailtemplatecopy.EmailTemplateCopyId,"ID",50,new ExtCore_Delegate_OpenExisting(OnClickOpen),sqlemailtemplatecopy.EmailTemplateCopyId);
            base.CreateTextBoxColumn_DateTime_HHMM(sqlemailtemplatecopy.TimeCreated,"Date/Time Saved");
            base.CreateTextBoxColumn_Format0(sqlemailtemplatecopy.BodyHtmlLength,"HTML Size",60);
            // Each ActivateSummary_Total follows the column it totals: here HTML Size, and below
            // it Text Size.
            base.ActivateSummary_Total();
            base.CreateTextBoxColumn_Format0(sqlemailtemplatecopy.BodyTextLength,"Text Size",1);
            base.ActivateSummary_Total();
            base.CreateTextBoxColumn(sqlemailtemplatecopy.sqlvoter.LastFirstMiddleName,"Created By",120);
            base.CreateTextBoxColumn(sqlemailtemplatecopy.sqlemailoperation.Description,"Operation",140);
            base.CreateLinkColumn(sqlemailtemplatecopy.Note,"Note",140,new ExtCore_Delegate_OpenExisting ( OnClickOpen ),sqlemailtemplatecopy.EmailTemplateCopyId);
            base.ReadOnly = true;
            base.SyncRow = true;
            base.PrepareSummaryGrid()                       ;
            base.PrepareHandlers();
        }
        public void PrepareTable ( ) { 
            if ( sqlemailtemplatecopy != null ) throw new ExtCore_Exception("redundant Prepare Table request" , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_EmailTemplateCopy.CS" , "PrepareTable" , 155  )  ;
            // Both joins are added before any columns are selected from the joined operation and
            // voter tables.
            sqlemailtemplatecopy = new TrlCore_SqlTable_EmailTemplateCopy(context);
            sqlemailtemplatecopy.Join_EmailOperation();
            sqlemailtemplatecopy.Join_Voter();
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.EmailTemplateCopyId);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.DisplayCommand);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.RestoreCommand);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.TimeCreated);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.Note);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.BodyHtmlLength);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.BodyTextLength);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.sqlemailoperation.Description);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.sqlvoter.ContactId);
            sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.sqlvoter.LastFirstMiddleName);
            // CreateDataTable comes after every SelectColumn, so the data table holds each column
            // that PrepareGrid binds.
            sqlemailtemplatecopy.CreateDataTable();
            sqlemailtemplatecopy.SetOwner(panelformOwner);
        }
    } // end-class
 } // end-namespace
