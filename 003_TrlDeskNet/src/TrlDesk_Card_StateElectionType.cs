using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
    /// <summary>
    /// Inherits <see cref="TrlDesk_Panel_Card"/>
    /// </summary>
    public class TrlDesk_Card_StateElectionType : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Card for a state election type; the nation combo only filters the state list and is not
        /// bound to a column.
        /// </summary>
        private ExtDesk_ComboBox ctlNation;
        private ExtDesk_ComboBox ctlState;
        private ExtDesk_TextBox ctlElectionTypeCode;
        private ExtDesk_TextBox ctlElectionTypeName;
        public TrlCore_SqlTable_StateElectionType sqlstateelectiontype;

        public TrlDesk_Card_StateElectionType(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            sqlstateelectiontype = new TrlCore_SqlTable_StateElectionType(context, true);

            this.WindowId = 52085;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = false;

            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;


            this.EnableMenuEdit = true;

            this.sqltable = sqlstateelectiontype;

        }

        /// <summary>
        /// Gives the transaction text, "Create State Election Type" or "Update State Election
        /// Type", chosen by the create-new flag.
        /// </summary>
        public override string GetTransactionDescription()
        {
            string strReturn;

            if (CreateNewFlag) { strReturn = "Create "; }
            else { strReturn = "Update "; }

            strReturn += "State Election Type";

            return strReturn;
        }

        /// <summary>
        /// Loads state combobox by nation
        /// </summary>
        public void LoadState()
        {
            // Fills the state combo with the states of the selected nation, reading the shared
            // state table row by row.
            TrlCore_SqlTable_State sqlstate = this.context.global.sqlstate;
            int intNationId;

            intNationId = ctlNation.GetId();

            // The items are cleared before BeginUpdate, so a state picked under another nation is
            // dropped and must be chosen again.
            this.ctlState.Items.Clear();

            this.ctlState.BeginUpdate();

            try
            {
                for (int i = 0; i < sqlstate.dtable.Rows.Count; i++)
                {
                    // GetData moves the shared table's current row, so after the loop it points at
                    // the last row read.
                    sqlstate.GetData(i);

                    if (sqlstate.NationId.Data != intNationId){ continue;}

                    this.ctlState.Add(sqlstate.StateName.Text, sqlstate.StateId.Data);
                }
            }
            finally
            {
                // EndUpdate sits in finally so the combo is redrawn even if reading a row throws.
                this.ctlState.EndUpdate();
            }

        }


        /// <summary>
        /// OnSelectedIndexChanged_Nation()
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="eventargs">Event args</param>
        public void OnSelectedIndexChanged_Nation(object sender, EventArgs eventargs)
        {
            // Changing the nation reloads the state list, so a state must be chosen again after
            // the change.
            LoadState();
        }


        /// <summary>
        /// Override method to add custom controls to data card.
        /// <para>Called by 
        /// <see cref="TrlDesk_Panel_Card.BuildPanel(ExtDesk_Panel, ExtDesk_Layout)"/> prior to
        /// <see cref="TrlDesk_Panel_Card.BindPanel(ExtCore_SqlTable)"/>.
        ///</para>
        /// </summary>
        /// <remarks>
        /// To identify the 'typeof' ExtCore_Desk_Control,
        /// it should match the database column typeof.
        /// <para>Useful methods to create controls:</para>
        /// <list>: <see cref="ExtDesk_Layout.CreateTextBox(string, int, ExtCore_DescObj, bool, int, int)"/></list>
        /// </remarks>
        /// <param name="panel">Appears to be used like form</param>
        /// <param name="layout">Layout used to create custom controls</param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);

            layout.OpenColumn(140);

            layout.OpenGroup("Election Type");

            // The nation combo is created without a bound column; its value comes from the state's
            // row in PrepareControls_Nation.
            ctlNation = layout.CreateComboBox("Nation", 250, 255);
            ctlState = layout.CreateComboBox("State", 250, 255, this.sqlstateelectiontype.StateId);
            ctlElectionTypeName = layout.CreateTextBox("Election Type Name", 250, sqlstateelectiontype.ElectionTypeName, true);
            ctlElectionTypeCode = layout.CreateTextBox("Election Type Code", 250, sqlstateelectiontype.ElectionTypeCode, true);

            layout.CloseGroup();

            layout.CloseColumn();


            // The nation must be filled and selected before LoadState, because LoadState filters
            // states by the selected nation id.
            PrepareControls_Nation();

            LoadState();

            // The handler is registered only after the first fill, so the initial nation selection
            // does not trigger a second load.
            ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Nation));

            // Override card window text
            if (this.CreateNewFlag) { this.Text = "Create New State Election Type Card"; }
            else { this.Text = sqlstateelectiontype.ElectionTypeName.Text + " State Election Type Card"; }
        }


        /// <summary>
        /// Fills the nation combo and selects a nation: id 1 for a new record, otherwise the nation
        /// of the record's state.
        /// </summary>
        public void PrepareControls_Nation()
        {
            TrlCore_SqlTable_Nation sqlnation = this.context.global.sqlnation;
            TrlCore_SqlTable_State sqlstate = this.context.global.sqlstate;
            int intNationId, intTarget;

            this.ctlNation.BeginUpdate();

            try
            {
                for (int i = 0; i < sqlnation.dtable.Rows.Count; i++)
                {
                    sqlnation.GetData(i);
                    this.ctlNation.Add(sqlnation.NationName.Text, sqlnation.NationId.Data);
                }
            }
            finally
            {
                this.ctlNation.EndUpdate();
            }

            if (this.CreateNewFlag)
            {
                // A new record starts with nation id 1 selected.
                ctlNation.SetIndex_Id(1);
            }
            else
            {
                intTarget = this.sqlstateelectiontype.StateId.Data;

                // FindRow sets the shared state table to the record's state; if no row is found,
                // drow is null.
                sqlstate.FindRow(intTarget);

                if (sqlstate.drow == null)
                {
                    // The record's state is missing from the shared table, so its nation cannot be
                    // worked out and the card does not open.
                    throw new ExtCore_Exception();
                }

                intNationId = sqlstate.NationId.Data;
                ctlNation.SetIndex_Id(intNationId);
            }
        }


        /// <summary>
        /// Override method to add menu items to 
        /// <see cref="ExtDesk_MenuStrip"/> PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton, ExtDesk_ToolStripMenuItem) menuedit.
        /// </summary>
        /// <param name="menuedit">Edit menu dropdown</param>
        /// <param name="menueditinternalsi">Selected item - Does Not Work at the moment, hancoded to MenuEditInternal1 within Prepare_Menu_Edit</param>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

            //if the card is in create new mode then don't show delete option.
            if (CreateNewFlag == false)
            {
                // Delete is only offered for saved records, since a new one has nothing to delete
                // yet.
                menuedit.Add("Delete", new EventHandler(OnClickDelete));
            }
        }

        /// <summary>
        /// Override method to add menu items to 
        /// <see cref="ExtDesk_MenuStrip"/> PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton, ExtDesk_ToolStripMenuItem) menufile.
        /// </summary>
        /// <param name="menufile">File menu dropdown</param>
        /// <param name="menufileinternalsi">Selected item - Does Not Work at the moment, hancoded to MenuEditInternal1 within Prepare_Menu_Edit</param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {

        }


        /// <summary>
        /// Validates that all required fields have data and no errors
        /// </summary>
        /// <returns>returns 1 if error</returns>
        public override int Validate()
        {
            // The nation is not checked, because only the state is stored and a selected state
            // already implies its nation.
            if (ctlState.SelectedIndex == -1)
            {
                ExtDesk_Util.DisplayError("Please select state");
                return 1;
            }

            // Trim makes a name of only spaces count as empty.
            if (ctlElectionTypeName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please enter election type name");
                return 1;
            }

            if (ctlElectionTypeCode.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please enter election type code");
                return 1;
            }

            return 0;
        }

    }//End Class
}//End Namespace
