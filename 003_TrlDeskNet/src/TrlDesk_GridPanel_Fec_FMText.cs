//====================================================================================================================================================
//
//				Class:		TrlDesk_GridPanel_Fec_FMText.CS
//
//	Description		:	This class is designed to
//		capture the FEC text records that attach memo text to a report, schedule or itemization
//
//====================================================================================================================================================
//------------------------------------------ S Y S T E M    D E F I N I T I O N S ----------------------------------------------------------------------
//====================================================================================================================================================
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;



//----------------------------------------- S Y S T E M    V A R I A B L E S ----------------------------------------------------------------------
//====================================================================================================================================================
//============================================ START OF PROGRAM ======================================================================================
//====================================================================================================================================================
namespace TrlDeskNet
    {
    //====================================================================================
    public class TrlDesk_GridPanel_Fec_FMText : TrlDesk_GridPanel
        {
        // Access to panel items
        public ExtDesk_Layout layout;
        private ExtDesk_RichTextBox ctlRichFormText;
        private ExtDesk_TextBox ctlBackRefId,
            ctlCharLength, ctlFormType;
        private string strBackRefTranID; // MileStone 3.3
        private string strFormType;
        private string strRecType;   // MileStone 3.3
        private string strText4000; // MileStone 3.3

        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_FormText sqlformtext;
        /// <summary>
        /// Counter behind the TEXT-n transaction ids; it starts at 1 for each panel instance and is
        /// not kept between sessions.
        /// </summary>
        private int intTextTransactionID = 1; // MileStone 3.2.7

        //------------------------------------------------------------------------
        // Constructor
        public TrlDesk_GridPanel_Fec_FMText(TrlCore_Context context) : base(context)
            {
            OldInitializationLogicUsedInPolling = true; // MileStone3.3
            DeleteMessage = "Note will be deleted.  Do you wish to proceed?";

            // Panel edits are saved back to the current row when focus leaves the panel.
            this.RegisterLeave(OnLeave);
            
            }

        //------------------------------------------------------------------------
        // Executed when record is being "Edited"
        // Pickup data from controls and post to the table and "Refresh" grid
        public override int ActionNew_Edit()
            {
            int err = 0;
            return err;
            }
        //------------------------------------------------------------------------
        // This is the "Panel" portion of the NEW ACTION
        // Needs to be overridden since this panel does not use the normal panel controls
        public override void ActionNew_Panel()
            {
            }

        //------------------------------------------------------------------------
        // This is the "Panel" portion of the NEW ACTION
        // Needs to be overridden since this panel does not use the normal panel controls
        public void ActionNew_Row(string strRecType, string strFormType, string strBackRefTranID, string strText4000)
            {
            // Newlines become spaces so the text stays on one line in the record; leading and
            // trailing blanks are then trimmed.
            strText4000 = strText4000.Replace("\n", " ");
            strText4000 = strText4000.Trim();
            // MessageBox QUESTION
            DialogResult diaresult = MessageBox.Show("Would you like to add the following text message to this FEC report?\nMessage:\n" + strText4000, "Question?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            // Answering No leaves the table and the counter untouched.
            if (diaresult == DialogResult.No) return;

            // The arguments are stored in fields because ActionNew calls ActionNew_SqlTable with
            // no parameters and reads them from there.
            this.strRecType = strRecType;
            this.strFormType = strFormType;
            this.strBackRefTranID = strBackRefTranID;
            this.strText4000 = strText4000;

            // Tab index 3 is assumed to hold this text grid on the disclosure card.
            ActionNew();

            // Goto this TAB page
            formDisclosure.TabControl.SelectedIndex = 3;
            }

        //------------------------------------------------------------------------
        // This is the "Table" portion of the NEW ACTION
        // Needs to be overridden since ID is not needed. It is an INTEGER IDENTITIY COL
        // Needs to be overridden since the RECORD is NOT FOUND BY THE REGULAR WAY
        public override void ActionNew_SqlTable()
            {
            sqlformtext.FMTXT_RptId.Data = this.sqldisclosurereport.RecordID;

            sqlformtext.RecordType.Text = "TEXT";
            sqlformtext.FecCommitteeID.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // Gives each text record an id of the form TEXT-1, TEXT-2 and so on, in the order the
            // rows are created.
            sqlformtext.TranID.Text = "TEXT-" + intTextTransactionID.ToString();
            sqlformtext.BackRefTranID.Text = strBackRefTranID;    // FM key back to disclosure report
            sqlformtext.BackRefFormName.Text = strFormType;    // ctlFormType "SB17(b)";
            sqlformtext.Content.Text = strText4000;

            // The record type is left blank because this column holds only 50 characters.
            sqlformtext.newUNusedd_oldFMTXT05.Text = "";    // * strRecType (text field is only 50)

            // MileSton 3.2.7
            intTextTransactionID++;
            }


        private void OnFormTextKeyUp(object sender, KeyEventArgs keyeventargs)
            {
            // Counts down from 4000, the MaxLength of the box, e.g. 3950 characters typed shows
            // "Chars 50 of 4000".
            int intChars = 4000 - this.ctlRichFormText.Text.Length;
            this.ctlCharLength.Text = "Chars " + intChars.ToString() + " of 4000";
            } // End Sub OnFormTextKeyUp

        //------------------------------------------------------------------------
        // Deletes the queued text rows through the caller's connection
        public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
            {
            if (SqlArrayToDelete.Count > 0)
                ActionDelete_Array(sqlconn, base.sqltable, SqlArrayToDelete);
            }

        //------------------------------------------------------------------------
        // Saves the panel data to the current row when the panel is left
        public void OnLeave(object objSender, EventArgs eventargs)
            {
            DataRow drow = base.sqltable.drow;

            // Nothing is saved when there is no current row or it has been deleted, since writing
            // to a deleted DataRow throws.
            if (drow == null) return ;
            if (drow.RowState == DataRowState.Deleted) return ;

            // Panel values are copied into the row before SetData saves them.
            base.GetPanelData();
            base.sqltable.SetData();
            return ;
            }


        public override void PrepareGrid()
            {
            Datagridunit.SetCaptionText("Text - Miscellaneous Text Related to a Report, Schedule or Itemization");

            Datagridunit.CreateTextBoxColumn(this.sqlformtext.FMTXT_Identity, "ID", 20);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.FMTXT_RptId, "RptID", 25);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.RecordType, "Rec Type [Col=1]", 40);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.FecCommitteeID, "Committee ID [Col=2]", 60);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.TranID, "Transaction ID [Col=3]", 90);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.BackRefTranID, "Back Ref Tran ID [Col=4]", 90);
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.BackRefFormName, "Back Ref Form Type [Col=5]", 50);

            //------------
            Datagridunit.Freeze();
            //------------
            Datagridunit.CreateTextBoxColumn(this.sqlformtext.Content, "Text [Col=6]", 300);    // ctlRichFormText


            this.Datagridunit.Width = 420;
            }

        //------------------------------------------------------------------------
        // Executed when panel has to be "created"
        // Allows developer to "define" fields that will be used to data capture 
        public override void PreparePanel()
            {
            PanelEdit.Width += 15;

            // Milestone 3.3 - ParseExtct.cs - initialize to nulls
            strRecType = "";
            strFormType = "";
            strBackRefTranID = "";
            strText4000 = "";

            SetPanelWidth(400); // Milestone 3.3 - ParseExtct.cs - new message box as well

            layout = this.Layout_Ext_GridPanel;
            layout.x += 8;
            layout.y += 10;
            layout.OpenColumn();
            layout.y += 5;
            layout.OpenGroup("FEC Report Text");
            layout.y += 5;

            // Milestone 3.1 - Panel Check v Update
            ctlFormType = layout.CreateTextBox("Form Type", 100, sqlformtext.BackRefFormName, true, 0, 0);
            ctlBackRefId = layout.CreateTextBox("Back Reference", 100, sqlformtext.BackRefTranID, true, 0, 0);    // FM key to data
            layout.CreateLabel("Memo Entry / FormText", PanelEdit.Width - 40, true);
            layout.y += 3;
            ctlRichFormText = layout.CreateRichTextBox(PanelEdit.Width - 40, 100, sqlformtext.Content);
            // Limits typing to 4000 characters, the same limit the counter counts down from.
            ctlRichFormText.MaxLength = 4000;
            ctlRichFormText.RegisterKeyUp(OnFormTextKeyUp);
            layout.NewLine();
            ctlCharLength = layout.CreateTextBox(null, PanelEdit.Width - 40, PanelEdit.Width - 40);
            // The counter is for display only, so it is disabled to stop it being edited.
            ctlCharLength.Enabled = false;
            layout.x += (140);
            layout.y += 3;

            layout.CloseGroup();
            layout.CloseColumn();
            }

        //------------------------------------------------------------------------
        public override void PrepareTable()
            {
            // The base table must be a text table, otherwise this cast throws
            // InvalidCastException.
            this.sqlformtext = (TrlCore_SqlTable_FEC_FormText)(base.sqltable);
            }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
            {
            sqldisclosurereport = sqlfecdisclosurereport;   // Disclosure tables
            }
        //------------ END CLASS -------------------------------------------
        } // End Class
    } // End Namespace
//====================================================================================
//====================================================================================
//=================================== E O F ==========================================
//====================================================================================
