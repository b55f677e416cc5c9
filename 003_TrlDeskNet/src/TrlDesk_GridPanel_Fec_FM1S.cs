/*
 * Builds Form 1S rows for a disclosure report and lists them in a grid. Create_Report walks two
 * source tables held in Data, the bank accounts and the related committees. For each source it
 * sets TableBeingProcessed to that source's TableId, then calls the inherited ActionNew once for
 * each chosen row. The ActionNew_SqlTable override switches on that id and fills sqlform1S either
 * from the current account row or from the current committee row, blanking the fields that source
 * does not supply. PrepareTable must bind sqlform1S, and SpecifyAdditionalTables must supply the
 * report, before Create_Report runs.
 */
using System.Data;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM1S : TrlDesk_GridPanel
    {
        /// <summary>
        /// Source table id for the row now being turned into a Form 1S record. Create_Report sets
        /// it before each batch of ActionNew calls, and ActionNew_SqlTable chooses its fill method
        /// from it.
        /// </summary>
        public int                                TableBeingProcessed;
        /// <summary>
        /// Form type written into each row. The account fill only reads it, so it depends on
        /// Create_Report having set it first; the committee fill sets it itself.
        /// </summary>
        private string                            strFormType;
        /// <summary>
        /// Bank zip code cut to at most five characters by the account fill. The committee fill
        /// clears it.
        /// </summary>
        private string                            strZipCode;
        public TrlDesk_Card_Disclosure_Data_FEC            Data;
        public TrlDesk_Card_Disclosure_FEC                 formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC              formCompact;
        public TrlCore_SqlTable_FEC_Disclosure_Report      sqldisclosurereport;
        public TrlCore_SqlTable_FEC_Form1S                 sqlform1S;

        /// <summary>
        /// New and Delete buttons are hidden, so rows on this panel come from Create_Report rather
        /// than from the user.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM1S(TrlCore_Context context)
        : base(context)
        {
            DeleteMessage    = "No message should show up";
            ShowButtonNew    = false;
            ShowButtonDelete = false;
        }

        /// <summary>
        /// Always returns 0; this panel has no edit step for new rows.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int e = 0;
            return e;
        }

        public override void ActionNew_Panel()
        {
        }

        /// <summary>
        /// The case values are compared with TableBeingProcessed, which Create_Report copies from a
        /// source table's TableId. Any id other than these two throws, so a new source table needs
        /// its own case here.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            switch(TableBeingProcessed)
            {
                case 11331:
                    ActionNew_SqlTable_Account();
                    break;
                case 45647:
                    ActionNew_SqlTable_CommitteeRelated();
                    break;
                default:
                    // Thrown with a null message when TableBeingProcessed matches neither case.
                    throw new ExtCore_Exception((string)null);
            }
        }

        /// <summary>
        /// Fills the current sqlform1S row from the account row now loaded in Data.sqlaccount. The
        /// bank fields are copied, and the joint-fundraising, affiliated and agent fields are set
        /// to empty strings. FormType comes from strFormType, which is set only by Create_Report or
        /// by the committee fill.
        /// </summary>
        public void ActionNew_SqlTable_Account()
        {
            // Links the new row to the report given through SpecifyAdditionalTables.
            sqlform1S.F1S_RptId.Data                                 = sqldisclosurereport.RecordID;

            sqlform1S.FormType.Text                                  = strFormType;
            sqlform1S.FecNumber.Text                                 = context.global.sqlcommitteeMaster.FECNumber.Text;

            // Cuts the zip to its first five characters. For example, "12345-6789" has length 10,
            // which is over 5, so it becomes "12345". A code of five characters or fewer, such as
            // "1234", is copied unchanged.
            strZipCode                                               = "";
            if (Data.sqlaccount.BankZipCode.Text.Length > 5)       
                strZipCode                                           = Data.sqlaccount.BankZipCode.Text.Substring(0, 5);
            else
                strZipCode                                           = Data.sqlaccount.BankZipCode.Text;

            sqlform1S.JointFundraisingParticipantCommitteeName.Text  = "";
            sqlform1S.JointFundraisingParticipantCommitteeFecNumber.Text = "";
            sqlform1S.AffiliatedCommitteeFecNumber.Text              = "";
            sqlform1S.AffiliatedCommitteeName.Text                   = "";
            sqlform1S.AffiliatedStreet1.Text                         = "";
            sqlform1S.AffiliatedStreet2.Text                         = "";
            sqlform1S.AffiliatedCity.Text                            = "";
            sqlform1S.AffiliatedState.Text                           = "";
            sqlform1S.AffiliatedZipCode.Text                         = "";
            sqlform1S.AffiliatedRelationshipCode.Text                = "";
            sqlform1S.AgentLastName.Text                             = "";
            sqlform1S.AgentFirstName.Text                            = "";
            sqlform1S.AgentMiddleName.Text                           = "";
            sqlform1S.AgentPrefix.Text                               = "";
            sqlform1S.AgentSuffix.Text                               = "";
            sqlform1S.AgentStreet1.Text                              = "";
            sqlform1S.AgentStreet2.Text                              = "";
            sqlform1S.AgentCity.Text                                 = "";
            sqlform1S.AgentState.Text                                = "";
            sqlform1S.AgentZipCode.Text                              = "";
            sqlform1S.AgentTitle.Text                                = "";
            sqlform1S.AgentTelephone.Text                            = "";
            sqlform1S.BankName.Text                                  = Data.sqlaccount.BankName.Text;
            // The source field BankStreet maps to the form's BankStreet1.
            sqlform1S.BankStreet1.Text                               = Data.sqlaccount.BankStreet.Text;
            sqlform1S.BankStreet2.Text                               = Data.sqlaccount.BankStreet2.Text;
            sqlform1S.BankCity.Text                                  = Data.sqlaccount.BankCity.Text;
            sqlform1S.BankState.Text                                 = Data.sqlaccount.BankState.Text;
            sqlform1S.BankZipCode.Text                               = strZipCode;
        }

        /// <summary>
        /// Fills the current sqlform1S row from the committee-relationship row now loaded in
        /// Data.sqlcommitteerelated. The child committee becomes the affiliated committee, and the
        /// relationship supplies the code. The agent and bank fields are blanked. Unlike the
        /// account fill, it sets strFormType itself, so it does not rely on earlier state.
        /// </summary>
        public void ActionNew_SqlTable_CommitteeRelated()
        {
            sqlform1S.F1S_RptId.Data                                 = sqldisclosurereport.RecordID;
            strFormType                                              = "F1S";
            sqlform1S.FormType.Text                                  = strFormType;
            sqlform1S.FecNumber.Text                                 = context.global.sqlcommitteeMaster.FECNumber.Text;

            strZipCode                                               = "";

            sqlform1S.JointFundraisingParticipantCommitteeName.Text  = "";
            sqlform1S.JointFundraisingParticipantCommitteeFecNumber.Text = "";
            sqlform1S.AffiliatedCommitteeFecNumber.Text              = Data.sqlcommitteerelated.sqlcommitteeChild.FECNumber.Text;
            sqlform1S.AffiliatedCommitteeName.Text                   = Data.sqlcommitteerelated.sqlcommitteeChild.CommitteeName.Text;
            sqlform1S.AffiliatedStreet1.Text                         = Data.sqlcommitteerelated.sqlcommitteeChild.Address1.Text;
            sqlform1S.AffiliatedStreet2.Text                         = Data.sqlcommitteerelated.sqlcommitteeChild.Address2.Text;
            sqlform1S.AffiliatedCity.Text                            = Data.sqlcommitteerelated.sqlcommitteeChild.City.Text;
            sqlform1S.AffiliatedState.Text                           = Data.sqlcommitteerelated.sqlcommitteeChild.State.Text;
            // The affiliated zip goes through the library's ExtCore_String.Substring with start 0
            // and length 5, not through the length check used for the bank zip.
            sqlform1S.AffiliatedZipCode.Text                         = ExtCore_String.Substring(context, Data.sqlcommitteerelated.sqlcommitteeChild.ZipCode.Text, 0, 5);
            sqlform1S.AffiliatedRelationshipCode.Text                = Data.sqlcommitteerelated.sqlcommitteerelationship.RelationshipCode.Text;
            sqlform1S.AgentLastName.Text                             = "";
            sqlform1S.AgentFirstName.Text                            = "";
            sqlform1S.AgentMiddleName.Text                           = "";
            sqlform1S.AgentPrefix.Text                               = "";
            sqlform1S.AgentSuffix.Text                               = "";
            sqlform1S.AgentStreet1.Text                              = "";
            sqlform1S.AgentStreet2.Text                              = "";
            sqlform1S.AgentCity.Text                                 = "";
            sqlform1S.AgentState.Text                                = "";
            sqlform1S.AgentZipCode.Text                              = "";
            sqlform1S.AgentTitle.Text                                = "";
            sqlform1S.AgentTelephone.Text                            = "";
            sqlform1S.BankName.Text                                  = "";
            sqlform1S.BankStreet1.Text                               = "";
            sqlform1S.BankStreet2.Text                               = "";
            sqlform1S.BankCity.Text                                  = "";
            sqlform1S.BankState.Text                                 = "";
            sqlform1S.BankZipCode.Text                               = "";
        }

        /// <summary>
        /// Makes Form 1S rows in two passes, first from accounts and then from related committees.
        /// The second pass runs whether or not the first one produced any rows. TableBeingProcessed
        /// is set before each pass because the ActionNew_SqlTable switch reads it.
        /// </summary>
        public void Create_Report()
        {
            TableBeingProcessed = Data.sqlaccount.TableId;
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "TableBeingProcessed:  " + TableBeingProcessed.ToString(), ExtCore_Debug.GetSourceLoc());
            // The account pass runs only with at least two rows. Even then, its loop starts at
            // index 2, so rows 0 and 1 are never visited. For example, four rows give indexes 2
            // and 3, while two rows give no iterations.
            if (Data.sqlaccount.dtable.Rows.Count > 1)
            {
                strFormType      = "F1S";
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Data.sqlaccount.dtable.Rows.Count > 1 is TRUE  ", ExtCore_Debug.GetSourceLoc());
                for (int f = 2; f < Data.sqlaccount.dtable.Rows.Count; f++)
                {
                    // Loads row f before its AccountId is compared and before ActionNew reads the
                    // account fields.
                    Data.sqlaccount.GetData(f);
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "Trl/Global.globaltrl.sqlcommitteeMaster.AccountID.Data:  " + context.global.sqlcommitteeMaster.AccountId.Data.ToString());
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "Data.sqlaccount.AccountID.Data:  "                                         + Data.sqlaccount.AccountId.Data.ToString());
                    // Skips the account whose AccountId equals the committee master's AccountId,
                    // so that account gets no Form 1S row.
                    if (context.global.sqlcommitteeMaster.AccountId.Data == Data.sqlaccount.AccountId.Data)
                        continue;
                    ActionNew();
                }
            }

            TableBeingProcessed          = Data.sqlcommitteerelated.TableId;
            // The committee pass visits indexes from 1 up to Count minus 1 and never index 0. For
            // example, three rows give indexes 1 and 2, and a single row gives none.
            if (Data.sqlcommitteerelated.dtable.Rows.Count > 1)
            {
                for (int f = 1; f < Data.sqlcommitteerelated.dtable.Rows.Count; f++)
                {
                    Data.sqlcommitteerelated.GetData(f);
                    ActionNew();
                }
            }
        }

        /// <summary>
        /// Builds the grid over sqlform1S, so PrepareTable must have run first. The ID and Rpt ID
        /// columns are 30 wide, and every other column is 55 wide. Headers FM1_001 through FM1_036
        /// follow the form's field order, including the affiliated candidate and name fields that
        /// neither fill method sets.
        /// </summary>
        public override void PrepareGrid()
        {
            Datagridunit.SetCaptionText("Form 1S - Statement of Organization - Additional Information");
            Datagridunit.CreateTextBoxColumn(sqlform1S.F1S_Identity                               , "ID"       , 30);
            Datagridunit.CreateTextBoxColumn(sqlform1S.F1S_RptId                                  , "Rpt ID"   , 30);
            Datagridunit.CreateTextBoxColumn(sqlform1S.FormType                                   , "FM1_001"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.FecNumber                                  , "FM1_002"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.JointFundraisingParticipantCommitteeName   , "FM1_003"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.JointFundraisingParticipantCommitteeFecNumber, "FM1_004", 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedCommitteeFecNumber               , "FM1_005"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedCommitteeName                    , "FM1_006"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedCandidateFecNumber               , "FM1_007"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedLastName                         , "FM1_008"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedFirstName                        , "FM1_009"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedMiddleName                       , "FM1_010"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedPrefix                           , "FM1_011"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedSuffix                           , "FM1_012"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedStreet1                          , "FM1_013"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedStreet2                          , "FM1_014"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedCity                             , "FM1_015"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedState                            , "FM1_016"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedZipCode                          , "FM1_017"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AffiliatedRelationshipCode                 , "FM1_018"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentLastName                              , "FM1_019"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentFirstName                             , "FM1_020"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentMiddleName                            , "FM1_021"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentPrefix                                , "FM1_022"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentSuffix                                , "FM1_023"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentStreet1                               , "FM1_024"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentStreet2                               , "FM1_025"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentCity                                  , "FM1_026"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentState                                 , "FM1_027"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentZipCode                               , "FM1_028"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentTitle                                 , "FM1_029"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.AgentTelephone                             , "FM1_030"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankName                                   , "FM1_031"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankStreet1                                , "FM1_032"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankStreet2                                , "FM1_033"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankCity                                   , "FM1_034"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankState                                  , "FM1_035"  , 55);
            Datagridunit.CreateTextBoxColumn(sqlform1S.BankZipCode                                , "FM1_036"  , 55);
            Datagridunit.Width          = 515;
        }

        public override void PreparePanel()
        {
        }

        public override void PrepareTable()
        {
            // Casts the panel's generic table to the Form 1S type. Casting an object of another
            // type throws InvalidCastException, and sqlform1S stays null until this runs.
            sqlform1S                   = (TrlCore_SqlTable_FEC_Form1S) sqltable;
        }

        /// <summary>
        /// Stores the report whose RecordID both fill methods write into F1S_RptId, so this must be
        /// called before Create_Report.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            sqldisclosurereport         = sqlfecdisclosurereport;
        }
    }
}
