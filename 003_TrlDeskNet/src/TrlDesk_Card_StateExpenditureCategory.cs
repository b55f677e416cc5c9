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
    public class TrlDesk_Card_StateExpenditureCategory : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Card for a state expense category; the nation combo only filters the state list and is
        /// not bound to a column.
        /// </summary>
        private ExtDesk_ComboBox ctlNation;
        private ExtDesk_ComboBox ctlState;
        private ExtDesk_TextBox ctlCategoryCode;
        private ExtDesk_TextBox ctlCategoryDescription;
        public TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory;

        public TrlDesk_Card_StateExpenditureCategory(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(context, true);

            this.WindowId = 52086;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = false;

            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;
            

            this.EnableMenuEdit = true;

            this.sqltable = sqlstateexpenditurecategory;

        }

        /// <summary>
        /// Gives the transaction text; this one ends with a trailing space after "Category".
        /// </summary>
        public override string GetTransactionDescription()
        {
            string strReturn;

            if (CreateNewFlag) { strReturn = "Create "; }
            else { strReturn = "Update "; }

            strReturn += "State Expenditure Category ";

            return strReturn;
        }

        /// <summary>
        /// Loads state combobox by nation
        /// </summary>
        public void LoadState()
        {
            // Fills the state combo with the states of the selected nation from the shared state
            // table.
            TrlCore_SqlTable_State sqlstate = this.context.global.sqlstate;
            int intNationId;

            intNationId = ctlNation.GetId();

            // The items are cleared before BeginUpdate, so the state picked before a nation change
            // is dropped.
            this.ctlState.Items.Clear();

            this.ctlState.BeginUpdate();

            try
            {
                for (int i = 0; i < sqlstate.dtable.Rows.Count; i++)
                {
                    // GetData moves the shared table's current row, so after the loop it points at
                    // the last row read.
                    sqlstate.GetData(i);

                    if (sqlstate.NationId.Data != intNationId) { continue; }

                    this.ctlState.Add(sqlstate.StateName.Text, sqlstate.StateId.Data);
                }
            }
            finally
            {
                // EndUpdate sits in finally so the combo is redrawn even if a row read throws.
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
            // Changing the nation reloads the state list, so a state must be chosen again.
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

            // Unlike the election type card, no column is opened around this group.
            layout.OpenGroup("Expense Category");

            ctlNation = layout.CreateComboBox("Nation", 250, 255);
            ctlState = layout.CreateComboBox("State", 250, 255, this.sqlstateexpenditurecategory.StateId);
            ctlCategoryDescription = layout.CreateTextBox("Description", 250, sqlstateexpenditurecategory.Description, true);
            ctlCategoryCode = layout.CreateTextBox("Category Code", 250, sqlstateexpenditurecategory.ExpenditureCode, true);

            layout.CloseGroup();

            // The nation must be selected before LoadState runs, since that filters states by
            // nation id.
            PrepareControls_Nation();

            LoadState();

            // Registered after the first fill so the initial selection does not reload the states
            // twice.
            ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Nation));

            // Override card window text
            if (this.CreateNewFlag) { this.Text = "Create New State Expenditure Category Card"; }
            else { this.Text = sqlstateexpenditurecategory.Description.Text + " State Expenditure Category Card"; }
        }


        /// <summary>
        /// Fills the nation combo and selects id 1 for a new record, or the nation of the record's
        /// state.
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
                ctlNation.SetIndex_Id(1);
            }
            else
            {
                intTarget = this.sqlstateexpenditurecategory.StateId.Data;

                // FindRow sets the shared state table to the record's state; if none is found,
                // drow is null.
                sqlstate.FindRow(intTarget);

                if (sqlstate.drow == null)
                {
                    // The nation cannot be found for a state missing from the shared table, so
                    // opening the card fails.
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
                // Delete is shown only for saved records.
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
            // Only the state is checked; the nation is just a filter and is not stored.
            if (ctlState.SelectedIndex == -1)
            {
                ExtDesk_Util.DisplayError("Please select state");
                return 1;
            }

            // Trim makes a value of only spaces fail the check.
            if (ctlCategoryDescription.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please enter description");
                return 1;
            }

            if (ctlCategoryCode.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please enter category code");
                return 1;
            }

            return 0;
        }

    }//End Class
}//End Namespace
