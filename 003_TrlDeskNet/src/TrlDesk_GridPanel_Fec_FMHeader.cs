//====================================================================================================================================================
//
//				Class:		TrlDesk_GridPanel_Fec_FMHeader.CS
//
//	Description		:	This class is designed to accept a header from the funds efiler
//
//====================================================================================================================================================
//------------------------------------------ S Y S T E M    D E F I N I T I O N S ----------------------------------------------------------------------
//====================================================================================================================================================
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;



//----------------------------------------- S Y S T E M    V A R I A B L E S ----------------------------------------------------------------------
//====================================================================================================================================================
//============================================ START OF PROGRAM ======================================================================================
//====================================================================================================================================================
namespace TrlDeskNet
    {
    //====================================================================================
    public class TrlDesk_GridPanel_Fec_FMHeader : TrlDesk_GridPanel
        {
        // Access to panel items
        public ExtDesk_Layout layout;

        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;    // Disclosure report card
        public TrlDesk_Compact_Disclosure_FEC formCompact;    // Disclosure report compact form
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_FormHdr sqlformhdr;
        //------------------------------------------------------------------------
        // Constructor
        public TrlDesk_GridPanel_Fec_FMHeader(TrlCore_Context context) : base(context)
            {
            DeleteMessage = "No message should show up";
            // The header row is made only by Create_Report, so the New and Delete buttons are
            // hidden.
            ShowButtonNew = false;
            ShowButtonDelete = false;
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
        // This is the "Table" portion of the NEW ACTION
        // Needs to be overridden since ID is not needed. It is an INTEGER IDENTITIY COL
        // Needs to be overridden since the RECORD is NOT FOUND BY THE REGULAR WAY
        public override void ActionNew_SqlTable()
            {
            string strFmHeaderFEC = "";

            // Picks the FEC form type from the report type code and the office sought; a code not
            // listed leaves the type as an empty string.
            switch (formCompact.ctlReportType.GetCode())
                {
                case "12C":
                case "12G":
                case "12P":
                case "12R":
                case "12S":
                case "30G":
                case "30R":
                case "30S":
                case "60D":
                case "M2":
                case "M3":
                case "M4":
                case "M5":
                case "M6":
                case "M7":
                case "M8":
                case "M9":
                case "M10":
                case "M11":
                case "M12":
                case "MY":
                case "Q1":
                case "Q2":
                case "Q3":
                case "YE":

                    // Office id 10526 gives F3P, ids 11467 to 11473 give F3X, and any other office
                    // falls back to F3.
                    switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
                        {
                        // Check for PERSONAL FEDERAL EXPENSES
                        case 10526: // Personal Federal Expense
                            strFmHeaderFEC = "F3P";
                            break;
                        
                        // 
                        case 11467:   // President
                        case 11468:   // Vice President
                        case 11469:   // United States Senator
                        case 11470:   // United States Representative
                        case 11471:
                        case 11472:
                        case 11473:

                            strFmHeaderFEC = "F3X";
                            break;

                        default:

                            strFmHeaderFEC = "F3";
                            break;
                        }


                        
                    break;

                case "F2":

                    strFmHeaderFEC = "F2";
                    break;

                case "F8":

                    strFmHeaderFEC = "F8";
                    break;

                case "24":

                    strFmHeaderFEC = "F24";
                    break;

                case "48":

                    // A 48 report is F6 only when the committee type id is 1; every other
                    // committee type files it as F24.
                    if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 1) strFmHeaderFEC = "F6";
                    else                                                             strFmHeaderFEC = "F24";
                    break;

                case "TER":

                    // Termination reports pick the same forms as the periodic reports but with a T
                    // suffix, e.g. office 10526 gives F3PT.
                    switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                        {
                        // Check for PERSONAL FEDERAL EXPENSES
                        case 10526: // Personal Federal Expense
                            strFmHeaderFEC = "F3PT";
                            break;
                        

                        case 11467:   // President
                        case 11468:   // Vice President
                        case 11469:   // United States Senator
                        case 11470:   // United States Representative
                        case 11471:
                        case 11472:
                        case 11473:

                            strFmHeaderFEC = "F3XT";
                            break;

                        default:

                            strFmHeaderFEC = "F3T";
                            break;
                        }
                    break;
                }

            // Add the A or N suffix
            if (formCompact.ctlReportType.GetCode() != "TER")
                {
                // Every form except TER gets A when amended or N when new, e.g. F3X plus amended
                // gives F3XA.
                if (formCompact.ctlAmendment.Checked) strFmHeaderFEC = strFmHeaderFEC + "A";
                else strFmHeaderFEC = strFmHeaderFEC + "N";
                }

            sqlformhdr.RecordType.Text = "HDR";
            sqlformhdr.ElectronicFilingType.Text = "FEC";
            // Fixed version and software name written into the header record, separate from the
            // application version on the next line.
            sqlformhdr.FecVersion.Text = "8.4";
            sqlformhdr.FilingSoftware.Text = "Trail Blazer";
            sqlformhdr.FilingSoftwareVersion.Text = context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0;

            // The original report id is written only for amendments, so on a new report it keeps
            // whatever value the row already held.
            if (formCompact.ctlAmendment.Checked) sqlformhdr.FecReportIdOfOriginalReport.Text = formCompact.ctlAmendmentID.Text;
            if (formCompact.ctlAmendment.Checked)
                {
                string strVariableforC6470 = formCompact.ctlAmendmentID.Text;
                System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + $" amendmentID = {strVariableforC6470}");
                strVariableforC6470 = formCompact.ctlAmendmentNum.Text;
                System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + $" amendmentnumber = {strVariableforC6470}");
                // Int32.Parse throws FormatException when the amendment number box is empty or not
                // numeric.
                sqlformhdr.AmendmentNumber.Data = Int32.Parse(formCompact.ctlAmendmentNum.Text);
                //note first AmendmentNumber = 0
                    
                }
                
                else sqlformhdr.AmendmentNumber.Data = 0; // Should be 0 anyways is this case

            // The comment holds the chosen form type and the local time of generation, e.g. "F3XN
            // Generated on ...".
            sqlformhdr.Comment.Text = strFmHeaderFEC + " Generated on " + DateTime.Now.ToString();

            // Links the header to its disclosure report; SpecifyAdditionalTables must have been
            // called first.
            sqlformhdr.Hdr_RptId.Data = sqldisclosurereport.RecordID;
            }

        //------------------------------------------------------------------------
        // This is a HEADER routine
        // Called from the disclosure report
        public void Create_Report()
            {
            formDisclosure.SetProgress_Current("Form Header", 1);

            ActionNew();

            formDisclosure.GetProgress_Current();

            } // End Create_Report
        //------------------------------------------------------------------------
        // This contains all of the STANDARD DATAGRID METHODS for the SQL tables
        public override void PrepareGrid()
            {
            Datagridunit.SetCaptionText("HDR - Header Record");

            Datagridunit.CreateTextBoxColumn(sqlformhdr.Hdr_Identity, "ID", 20);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.Hdr_RptId, "Rpt ID", 20);
            Datagridunit.Freeze();
            // The [Col=n] tags give each field's position in the header record, in the same order
            // as these columns.
            Datagridunit.CreateTextBoxColumn(sqlformhdr.RecordType, "Record Type [Col=1]", 55);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.ElectronicFilingType, "EF Type [Col=2]", 55);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.FecVersion, "FEC Ver [Col=3]", 55);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.FilingSoftware, "Software Name [Col=4]", 80);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.FilingSoftwareVersion, "Software Version [Col=5]", 90);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.FecReportIdOfOriginalReport, "FEC Rpt Id [Col=6]", 55);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.AmendmentNumber, "FEC Rpt Num [Col=7]", 55);
            Datagridunit.CreateTextBoxColumn(sqlformhdr.Comment, "HDR Comment [Col=8]", 300);
            
            this.Datagridunit.Width = 515;
            }
        //------------------------------------------------------------------------
        // Executed when panel has to be "created"
        // Allows developer to "define" fields that will be used to data capture 
        public override void PreparePanel()
            {
            // The header has no edit controls, so only the panel width is set.
            SetPanelWidth(3);
            }

        //------------------------------------------------------------------------
        public override void PrepareTable()
            {
            // The base table must be a header table, otherwise this cast throws
            // InvalidCastException.
            this.sqlformhdr = (TrlCore_SqlTable_FEC_FormHdr)(base.sqltable);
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
