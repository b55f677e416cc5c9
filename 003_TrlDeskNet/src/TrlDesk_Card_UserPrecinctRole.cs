/*
 * Shows a read-only card for one user precinct role: the joined precinct's name and code, and a
 * disabled Poll Watcher checkbox. Read selects the role and precinct columns, builds the data
 * table and loads one row by id. The layout and toolstrip take the precinct name from that loaded
 * row, so Read has to run before they are built.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_UserPrecinctRole:TrlDesk_Panel_Card
	{
        public TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole { get; set; }
        public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

        /// <summary>
        /// Join_Precinct has to run here so that sqlprecinct's columns can be selected in Read and
        /// shown in the layout.
        /// </summary>
        public TrlDesk_Card_UserPrecinctRole(TrlCore.TrlCore_Context context, ExtDesk_Panel_Form panelformCreator):base(context, panelformCreator)
		{
            WindowId = 57836;
            WindowPreferenceVersion = 1;
            this.ShowDeleteButton = true;
            this.IncludeTabControl = true;

            sqluserprecinctrole = new TrlCore_SqlTable_UserPrecinctRole(context);
            sqluserprecinctrole.Join_Precinct();
            this.sqltable = sqluserprecinctrole;
		}
        
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetSizeAbsolute(380, 180);
            this.SetWindowTitle("Precinct Profile - " + sqluserprecinctrole.sqlprecinct.PrecinctName.Text);
            
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

            layout.OpenColumn();
            layout.CreateInfoBox("Precinct Name", 250, sqluserprecinctrole.sqlprecinct.PrecinctName);
            layout.CreateInfoBox("Precinct Code", 250, sqluserprecinctrole.sqlprecinct.PrecinctCode);
            // The checkbox is disabled, so this card displays the Poll Watcher flag without
            // letting the user change it.
            ExtDesk_CheckBox brdPollWatcher = layout.CreateCheckBox("Poll Watcher", 250, sqluserprecinctrole.PollWatcher);
            brdPollWatcher.Enabled = false;
            layout.CloseColumn();
        }
        
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip_User(toolstrip);
            toolstrip.AddSeparator();
            ExtDesk_ToolStripLabel ctlUserName = (ExtDesk_ToolStripLabel)toolstrip.AddLabel(sqluserprecinctrole.sqlprecinct.PrecinctName.Text, "");
            ctlUserName.SetFontBold();
        }

        /// <summary>
        /// The data table is created before the id check, so an id of 0 leaves an empty table with
        /// the selected columns and returns 0 (success). Otherwise one row is read through a
        /// grouped SQL call with an integer parameter. Returns 1, after a message box, when no row
        /// matches.
        /// </summary>
        public override int Read(int intId)
        {
            int dci;

            sqluserprecinctrole.SetOwner(this);

            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.UserPrecinctRoleId);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.PollWatcher);

            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.sqlprecinct.PrecinctId);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.sqlprecinct.PrecinctName);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.sqlprecinct.PrecinctCode);

            sqluserprecinctrole.CreateDataTable();

            if (intId == 0)
                return 0;

            this.SqlGroupOpen();
            ExtCore_SqlParm aParm = this.SqlGroupAddParm_Integer(intId);
            this.SqlGroupRead(this.sqluserprecinctrole, this.sqluserprecinctrole.SelectID_New(aParm));
            this.SqlGroupClose();

            // RecordID is set from the loaded id before the row count is checked.
            sqluserprecinctrole.RecordID = sqluserprecinctrole.UserPrecinctRoleId.Data;

            dci = 0;
            if (sqluserprecinctrole.dtable.Rows.Count == 0)
            {
                MessageBox.Show("User Precinct Role " + intId.ToString() + " not found.");
                dci = 1;
            }

            return dci;
        }

        public override void VerifyParameters()
        {
        }

	}
}
