/*
 * Edits custom column labels in a grid where each row pairs a default label, the type it applies
 * to and an editable custom label. Edits to the custom-label cell go to OnChange_CustomLabel,
 * which records the custom and default apply-to text when the row's LabelId is 46685.
 * Update_Before later compares those two values, and when they differ it rewrites the apply-to
 * type description and VoterTitle. Menu handlers reload the labels or restore every default inside
 * an audit transaction through a second label table, then refresh the grid and reload the global
 * labels. FlgUpdatingLabels makes change tracking and apply-to updates return early while a
 * handler is running.
 */
using System;
using System.Collections.Generic;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.ComponentModel;
using System.Windows.Forms;


namespace TrlDeskNet
{
  public class TrlDesk_List_CustomColumnLabels : TrlDesk_Panel_List
  {

    /// <summary>
    /// Grid-bound label table, joined to the apply-to type so each row carries its description.
    /// </summary>
    TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel { get; set; }


    /// <summary>
    /// Second label table, built with a true argument, which the menu handlers use to load and
    /// update rows apart from the grid's view.
    /// </summary>
    TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel2 { get; set; }
    TrlCore_SqlTable_LabelApplyToType sqllabelapplytotype { get; set; }
    /// <summary>
    /// While true, OnChange_CustomLabel and UpdateApplyToTable return without doing anything.
    /// </summary>
    bool FlgUpdatingLabels { get; set; } = false;

    /// <summary>
    /// Both values start empty, so Update_Before sees no change until OnChange_CustomLabel or
    /// OnClickRestoreDefault sets them.
    /// </summary>
    string StrCustomApplyTo { get; set; } = "";
    string StrDefaultApplyTo { get; set; } = "";



    // constructor
    public TrlDesk_List_CustomColumnLabels(TrlCore_Context context) : base(context)
    {

      EnableMenuEdit = true;
      EnableMenuEditInternal = true;

      ShowSummary_All = true;
      ShowIncludeColumn = true;

      LoadDataGridAtStartup = false;
      AllowExport = false;
      AllowEdit = true;

      // create sql control mechanism
      sqlcustomcolumnlabel = new TrlCore_SqlTable_CustomColumnLabel(context);
      // Joined before it becomes the base table, so SetHeading and SetSqlSelect can use
      // sqllabelapplytotype.ApplyToTypeDesc.
      sqlcustomcolumnlabel.Join_LabelApplyToType();
      base.sqltable = sqlcustomcolumnlabel;

      sqlcustomcolumnlabel.ShowProgressBarDuringLoad = true;
      sqlcustomcolumnlabel.intLoadMaxRows = context.global.LoadMaxRows;
      sqlcustomcolumnlabel.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;

      // create update table
      sqlcustomcolumnlabel2 = new TrlCore_SqlTable_CustomColumnLabel(context, true);


      sqllabelapplytotype = new TrlCore_SqlTable_LabelApplyToType(context);

      // if in MDI Child mode, these captions will be used
      LaunchTitle = "Custom Column Label List";
      LaunchProgressMessage = "Preparing custom column label list...";

    }


    public override void ActionApply()
    {
      base.ActionApply();


      // Reloads the global labels after the base apply so the rest of the program sees the saved
      // custom labels.
      context.globalLabel.GetLabel(context.@global.AllowUpdate_Security);


    }



    public override void ActionClear()
    {
      this.StandardClear();
    }


    public override void ActionOpenNew()
    {

    }



    public static void Launch (object sender, EventArgs eventargs)
    {
      TrlCore_Context     temp_context      = (TrlCore_Context)sender.GetContext();
      TrlDesk_Panel_List temp_panellist = new TrlDesk_List_CustomColumnLabels(temp_context);

      temp_panellist.formCreator = (ExtDesk_Form)sender;
      // The constructor turns startup loading off, but a launch from the menu turns it on so the
      // grid fills at once.
      temp_panellist.LoadDataGridAtStartup = true;

      temp_panellist.LaunchAsMDIForm(true, null);
    }



        public void OnChange_CustomLabel(int IntRow, int intCol, string strWork)
        {

            if (FlgUpdatingLabels) return;

            // The row is read through the grid's view, so IntRow indexes the rows as shown,
            // whether sorted or filtered.
            sqlcustomcolumnlabel.GetDataThruView(IntRow);

            // Only this row is tracked: if its custom label is edited to "Donor" while its
            // description reads "Voter", StrCustomApplyTo becomes "Donor" and StrDefaultApplyTo
            // becomes "Voter".
            if (sqlcustomcolumnlabel.LabelId.Data == 46685) // custom text aka voter title
            {
                StrCustomApplyTo = sqlcustomcolumnlabel.CustomLabel.Text;
                StrDefaultApplyTo = sqlcustomcolumnlabel.sqllabelapplytotype.ApplyToTypeDesc.Text;

            }

            BoundControlsUpdated = true;
        }


    public void OnClickAddNewLabels(Object sender, EventArgs evArgs)
    {
            // Set before loading so cell change events raised by the reload are ignored.
            FlgUpdatingLabels = true;

            ExtCore_SqlConn sqlconn = null;

            try
            {

                // The reload runs inside an audit transaction opened with zero table and record
                // ids, and it is committed right after.
                sqlcustomcolumnlabel2.BeginAuditTran(ref sqlconn, 0, 0, "Update Custom Labels");
                sqlcustomcolumnlabel2.Load(sqlconn);
                sqlcustomcolumnlabel2.CommitAuditTran(ref sqlconn);

                // FlgUpdatingLabels is still true at this point, so UpdateApplyToTable returns at
                // its first check.
                UpdateApplyToTable(StrDefaultApplyTo,sqlconn);


            }
            finally
            {
            }

            this.StandardRefresh();
            DataGridUnit.PrepareSummaryGrid_Refresh();

            context.globalLabel.GetLabel(context.@global.AllowUpdate_Security);

            // Cleared only after the refresh, so change events raised while the grid reloads stay
            // ignored.
            FlgUpdatingLabels = false;


        }

        public void OnClickRestoreDefault(Object sender, EventArgs evArgs)
    {
      
      string strMsg;
      DialogResult dialogResult;
      ExtCore_SqlConn sqlconn = null;

      // With an empty view, the handler shows the error and changes nothing.
      if (sqlcustomcolumnlabel.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyAddressListError(context);
      }
      else
      {

                strMsg = "This routine will set all the values in the Custom Label column to the values in the Default Label column.  It will also restore the defaults for data NOT in the list.  Do you wish to proceed?";

                dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMsg);
        if (dialogResult == DialogResult.Cancel)
        {
            return;
        }

                try
                {

                    // Loads every label ordered by LabelId, regardless of what the grid currently
                    // shows.
                    sqlcustomcolumnlabel2.Clear();
                    sqlcustomcolumnlabel2.SelectAll();
                    sqlcustomcolumnlabel2.SetOrder(sqlcustomcolumnlabel2.LabelId);
                    sqlcustomcolumnlabel2.SetSqlSelect();
                    sqlcustomcolumnlabel2.SqlLoad(sqlconn);

                    string strAuditTitle = "Restoring CustomColumnLabel Default Label Values - " + sqlcustomcolumnlabel2.GetDescription();
                    // Every row update below runs inside this one audit transaction, which is
                    // committed once after the loop.
                    sqlcustomcolumnlabel2.BeginAuditTran(ref sqlconn, sqlcustomcolumnlabel2.TableId, sqlcustomcolumnlabel2.LabelId.Data, strAuditTitle);

                    for (int x = 0; x < sqlcustomcolumnlabel2.dtable.Rows.Count; x++)
                    {

                        // GetData makes row x current, so the field objects hold that row's
                        // values.
                        int y = sqlcustomcolumnlabel2.GetData(x);

                        if (sqlcustomcolumnlabel2.LabelId.Data == 46685)
                        {
                            // Row 46685's default label becomes the new apply-to description and
                            // the new VoterTitle; if that row is absent, StrDefaultApplyTo keeps
                            // whatever value it already held.
                            StrDefaultApplyTo = sqlcustomcolumnlabel2.DefaultLabel.Text;
                        }

                        sqlcustomcolumnlabel2.CustomLabel.Text = sqlcustomcolumnlabel2.DefaultLabel.Text;
                        // Each row's custom label is overwritten by its default and written back,
                        // keyed by that row's LabelId.
                        sqlcustomcolumnlabel2.SqlUpdate(sqlconn, sqlcustomcolumnlabel2.LabelId.Data);


                    }
                    sqlcustomcolumnlabel2.CommitAuditTran(ref sqlconn);

                    UpdateApplyToTable(StrDefaultApplyTo, sqlconn);

                }
                finally
                {
                }

                this.StandardRefresh();
                DataGridUnit.PrepareSummaryGrid_Refresh();

                // The two pending values are cleared after VoterTitle is set, so a later
                // Update_Before finds them equal and renames nothing.
                context.@global.VoterTitle = StrDefaultApplyTo;
                StrDefaultApplyTo = "";
                StrCustomApplyTo = "";

                context.globalLabel.GetLabel(context.@global.AllowUpdate_Security);

            }
    }

    

    // ===============================
    // Overridden form control
    // ===============================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {

        base.SetWindowTitle("Custom Labels");
            ShowNewButton = false;

    }



    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {

      // Only developers get the Add new Labels item, while Restore Default Values is added for
      // everyone.
      if (context.global.Developer)
      {
        menueditinternalsi.CreateDivider();
            menueditinternalsi.Add("Add new Labels",new EventHandler(this.OnClickAddNewLabels));
      }
            menuedit.Add("Restore Default Values...", new EventHandler(this.OnClickRestoreDefault));
           
    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {

    }


    public override void SetHeading ()
    {

      DeleteAllColumns();

      CreateIncludeColumn();

      CreateTextBoxColumn(sqlcustomcolumnlabel.LabelId, "Label ID", 1);
      CreateTextBoxColumn(sqlcustomcolumnlabel.sqllabelapplytotype.ApplyToTypeDesc, "Applies To", 85);
      CreateTextBoxColumn(sqlcustomcolumnlabel.DefaultLabel, "Default Label", 140);
            
            
            // Called after the Default Label column and before the editable Custom Label column.
            FreezeColumn();
            
            CreateTextBoxColumn(sqlcustomcolumnlabel.CustomLabel, "Custom Label", 140);
            // Registered right after the Custom Label column so its edits reach
            // OnChange_CustomLabel.
            RegisterTextChanged_Custom(OnChange_CustomLabel);

        DataGridUnit.EnableColumnEdit();
    }


    public override void SetSqlSelect ()
    {



      SelectColumn(sqlcustomcolumnlabel.Include);
      SelectColumn(sqlcustomcolumnlabel.LabelId);
      SelectColumn(sqlcustomcolumnlabel.sqllabelapplytotype.ApplyToTypeDesc);
      SelectColumn(sqlcustomcolumnlabel.DefaultLabel);
      SelectColumn(sqlcustomcolumnlabel.CustomLabel);
    }


    public override void Update_Before(ExtCore_SqlConn sqlconn)
    {

            // Trimming means " Donor " and "Donor" compare as equal and do not trigger a rename.
            StrCustomApplyTo = StrCustomApplyTo.Trim();

            try
            {
                // When no tracked edit happened, both values are empty and equal, so this step is
                // skipped.
                if (StrCustomApplyTo != StrDefaultApplyTo)
                {


                    UpdateApplyToTable(StrCustomApplyTo,sqlconn);
                    context.@global.VoterTitle = StrCustomApplyTo;
                }



                for (int x = 0; x < sqlcustomcolumnlabel.dtable.Rows.Count; x++)
                {
                    sqlcustomcolumnlabel.GetDataThruView(x);

                    // Every loaded row whose description still shows the old default is relabeled,
                    // and SetData writes the new text back into that row.
                    if(StrDefaultApplyTo.Equals(sqlcustomcolumnlabel.sqllabelapplytotype.ApplyToTypeDesc.Text) && StrDefaultApplyTo != StrCustomApplyTo)
                    {
                        sqlcustomcolumnlabel.sqllabelapplytotype.ApplyToTypeDesc.Text = StrCustomApplyTo;
                        sqlcustomcolumnlabel.SetData();
                    }

                     

                }
            }
            finally
            {
                // These run in the finally block, so the grid and the global labels are refreshed
                // even if an update throws.
                DataGridUnit.Refresh();
                DataGridUnit.PrepareSummaryGrid_Refresh();
                context.globalLabel.GetLabel(context.@global.AllowUpdate_Security);
            }



    }



        /// <summary>
        /// Loads the apply-to type with ApplyToTypeId 1, sets its description to str1 and saves it
        /// in its own audit transaction.
        /// </summary>
        void UpdateApplyToTable(string str1, ExtCore_SqlConn sqlconn)
        {

            if (FlgUpdatingLabels) return;
            sqllabelapplytotype.Clear();
            sqllabelapplytotype.SelectAll();
            sqllabelapplytotype.AltWhere(sqllabelapplytotype.ApplyToTypeId, "=", 1);
            sqllabelapplytotype.SetSqlSelect();
            sqllabelapplytotype.SqlLoad(sqlconn);

            // Reads the first loaded row, so a row with ApplyToTypeId 1 must exist.
            sqllabelapplytotype.GetData(0);




            sqllabelapplytotype.ApplyToTypeDesc.Text = str1;

            
            string strWork = "Changing ApplyToTable Description ";


            sqllabelapplytotype.BeginAuditTran(ref sqlconn, sqllabelapplytotype.TableId, sqllabelapplytotype.ApplyToTypeId.Data, strWork);
            
            sqllabelapplytotype.SqlUpdate(sqlconn);
           

            sqllabelapplytotype.CommitAuditTran(ref sqlconn);

            // Copies the updated description back into the loaded row after the commit.
            sqllabelapplytotype.SetData();
        }

    } // class
} //' module
