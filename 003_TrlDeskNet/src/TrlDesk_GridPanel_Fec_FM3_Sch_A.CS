using ExtCore;
using System;
using System.Collections.Generic;
using System.Text;
using TrlCore;
using System.Windows.Forms;
using ExtDeskNet;
using static System.Collections.Specialized.BitVector32;

namespace TrlDeskNet
{
    #region==============================================================[TrlDesk_GridPanel_Fec_FM3_Sch_A]

    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        #region==========================================================[GLOBALS]

        public ExtDesk_Layout                           layout;
        private int                                     LastvoterId;

        // Disclosure/Compact Screen: FECData, formDisclosure and formCompact are in TrlDesk_GridPanel_Fec

        
        
        #endregion





        #region==========================================================[NEW CLASS VARIABLES]

        private decimal                                 AggregateAmount_AfterRefunds { get; set; }
        private System.DateTime                         dtBeginning;
        private string                                  EntityTypeOriginalRE;
        private decimal                                 AggregateAmount_Partnership = 0;
        private decimal                                 AggregateAmount_Partnership_AfterRefunds { get; set; } = 0;
        private decimal                                 AggregateAmountExpenditure = 0;
        private decimal                                 AggregateAmountForThisExpenditure { get; set; } = 0;
        private decimal                                 AggregateAmountOriginalRe = 0;
        private decimal                                 AggregateAmountOriginalRe_AfterRefunds { get; set; } = 0;
        private string                                  formTypeSaved;
        private string                                  formTypex = ""; 
        protected override string                       formType { get { return formTypex; } set { formTypex = value; } }
        private string                                  strCity;
        private string                                  strOriginalREFormType;
        private string                                  strParentFormType = "";
        private string                                  strState;
        private string                                  strZipCode;
        private System.Text.StringBuilder               creditCardMemoStringBuilder = new System.Text.StringBuilder();
        private Dictionary<int, TrlCore.TrlCore_SqlTable_Contribution> listOfEarmarks = new Dictionary<int, TrlCore.TrlCore_SqlTable_Contribution>();
        #endregion

        private TrlCore.TrlCore_SqlTable_Contribution   sqlcontribution_OriginalRE;
        private TrlCore.TrlCore_SqlTable_Contribution   sqlcontribution_Partnership;

        // Determine if it has been a transfer and who to send it to

        private bool boolTransferer = true;




        #region==========================================================[CONSTRUCTOR]

        public TrlDesk_GridPanel_Fec_FM3_Sch_A(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";
            ShowSummaryGrid = true;
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
            context.global.GetLogonCommittee();
            // FecCandidateOffice is declared in TrlDesk_GridPanel_Fec, where it starts null; this
            // panel's checks against "" need it to start empty.
            FecCandidateOffice = "";
        }
        #endregion

        #region==========================================================[PANEL NEW/EDIT/DELETE METHODS]
        public override void ActionNew_Panel()
        {
        }

        public override int ActionNew_Edit()
        {
            int iResult = 0;
            return iResult;
        }
        #endregion


        #region==========================================================[NEW]
        public override void ActionNew_SqlTable()
        {
            Console.WriteLine(ExtCore_Debug.GetSourceLoc());
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "actionnewtable code entered  ", ExtCore_Debug.GetSourceLoc());
            switch (formTypex)
            {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    ActionNew_SqlTable_Contributions();
                    break;
                case "SA12":
                    if (boolTransferer)
                        ActionNew_SqlTable_Transfers_Transferer();
                    else
                        ActionNew_SqlTable_Transfers_Contributor();
                    break;
                case "SA13a":
                case "SA13b":
                    ActionNew_SqlTable_Loans();
                    break;

                // RC codes are also schedule SA14 (so that has to be the second check.

                case "SA14":
                    if (TranID.StartsWith("SA14-RC"))
                        ActionNew_SqlTable_Other();
                    else
                        ActionNew_SqlTable_Offsets();
                    break;
                case "SA15":
                    ActionNew_SqlTable_Other();
                    break;

                // Handle Original Memo (Partnership) contributions here

                case "PARTNERSHIP":
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "about to fire ActionNew/SqlTable/Contributions/Partnership ();  ", ExtCore_Debug.GetSourceLoc());
                    ActionNew_SqlTable_Contributions_Partnership();
                    break;

                case "ORIGINALMEMO":
                    ActionNew_SqlTable_Contributions_OriginalMemo();
                    break;
                case "UNPAIDREIMBURSMENT":
                    ActionNew_SqlTable_Expenditures();
                    break;



                default:
                    MessageBox.Show("in default");
                    break;
            }
        }
        #endregion
    }
}
#endregion
