using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        #region instance fields
        decimal                            AggregateAmount_AfterRefunds    { get; set; }
        decimal                            AggregateAmount_Partnership     { get; set; }
        decimal                            AggregateAmount_Partnership_AfterRefunds     { get; set; }
        decimal                            AggregateAmountExpenditure      { get; set; }
        decimal                            AggregateAmountForThisExpenditure            { get; set; }
        decimal                            AggregateAmountOriginalRe       { get; set; }
        decimal                            AggregateAmountOriginalRe_AfterRefunds       { get; set; }
        bool                               boolTransferer                  { get; set; } = true;
        StringBuilder                      creditCardMemoStringBuilder     { get; set; } = new StringBuilder();
        int                                LastvoterId                     { get; set; }
        string                             EntityTypeOriginalRE            { get; set; } 
        protected override string          FecCandidateOffice              { get; set; } = "";
        string                             formTypex                       { get; set; }   = "";
        string                             formTypeSaved                   { get; set; }
        string                             strCity                         { get; set; } 
        string                             strOriginalREFormType           { get; set; }
        string                             strParentFormType               { get; set; } = "";
        string                             strState                        { get; set; } 
        string                             strZipCode                      { get; set; }
        TrlCore_SqlTable_Contribution      sqlcontribution_OriginalRE      { get; set; }
        TrlCore_SqlTable_Contribution      sqlcontribution_Partnership     { get; set; }
        #endregion

        Dictionary<int, TrlCore_SqlTable_Contribution> listOfEarmarks = new Dictionary<int, TrlCore_SqlTable_Contribution>();

        public FecScheduleA_F3(TrlCore_Context context, FecForm3 fecform3)
            : base(context, fecform3)
        {
            context.global.GetLogonCommittee();
        }

        /// <summary>Generate Schedule A for Form 3.</summary>
        public override void Generate()
        {
            Get_Contributions();
            Get_Loans();
            Get_TransfersFromOtherCommittees();
            Get_Other();
            Get_Offsets();
            Get_Expenditures();

            // this is the exception, to assign a temporary Id for add mode
            int j = ((DataTable)SqlScheduleA.dtable).Rows.Count;
            for (int i=0; i < j; i++)
            {
                DataRow dr = ((DataTable)SqlScheduleA.dtable).Rows[i];
                SqlScheduleA.SAIdentity.SetData(dr, -1 *  (i + 1));
            } // for (int i=0; i < j; i++)
        }

        public void GenerateSwitch()
        { 
            switch (formTypex)
            {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    GenerateContributions_Pre();
                    break;

                case "SA12":
                    if (boolTransferer)
                        Generate_Transfers_Transferer();
                    else
                        Generate_Transfers_Contributor(); 
                    break;
                
                case "SA13a":
                case "SA13b":
                    GenerateLoans();
                    break;

                case "SA14":
                    if (TranID.StartsWith("SA14-RC"))
                        GenerateOther();
                    else
                        GenerateOffsets();
                    break;

                case "SA15":
                    GenerateOther();
                    break;

                case "PARTNERSHIP":
                    GenerateContributions_Partnership();
                    break;

                case "ORIGINALMEMO":
                    GenerateContributions_OriginalMemo();
                    break;

                case "UNPAIDREIMBURSMENT":
                    GenerateExpenditures();
                    break;

                default:
                    throw new ExtCore_Exception($"Form type \"{formTypex}\" not supported in switch block");
            } // switch (formTypex)
        } // public void GenerateSwitch()
    }
}
