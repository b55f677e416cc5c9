namespace FecDisclosure
{
    public class FecScheduleA_F3X : FecScheduleA_Base
    {
        bool flgAggregatePayroll { get; set; }
        decimal AggregateAmountOriginalRe { get; set; }
        decimal decAggregateAmount { get; set; }
        decimal decAggregateAmountTransferer { get; set; }
        decimal decAggregatePayrollAmount { get; set; }
        decimal decPartnership_AggregateAmount { get; set; }
        int intLastVoterId { get; set; }
        int intLastVoterId_Payroll { get; set; }
        int intPayrollCount { get; set; }
        string EntityTypeOriginalRE { get; set; }
        string FormType { get; set; }
        string FormTypeSaved { get; set; }
        string strCanName { get; set; }
        string strCanOffice { get; set; }
        string strCanState { get; set; }
        string strcity { get; set; }
        string strEntityType { get; set; }
        string strFecCandidateOffice { get; set; }
        string strOriginalREFormType { get; set; }
        string strstate { get; set; }
        string TranID { get; set; }
        string TransactionCode { get; set; }
        string zipcode { get; set; }
        bool boolTransferer { get; set; } = true;
        public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution_OriginalRE { get; set; }
        public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution_Partnership { get; set; }
        string strParentFormType { get; set; } = "";

        //--------------------------------------------------------------------------------------------------
        public FecScheduleA_F3X( TrlCore.TrlCore_Context context, FecForm3X fecform3x ) : base( context, fecform3x )
        {
            context.global.GetLogonCommittee();
        }

        //--------------------------------------------------------------------------------------------------
        public override void Generate()
        {
            Get_Contributions();
            Get_Loans();
            Get_TransfersFromOtherCommittees();
            Get_Other_Receipts();
            Get_Offsets();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateSwitch()
        {
            switch ( FormType )
            {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    GenerateContributions();
                    break;

                case "SA12":
                    if ( boolTransferer )
                    {
                        GenerateTransfers_Transfer();
                    }
                    else
                    {
                        GenerateTransfers_Contributor();
                    }

                    break;

                case "SA13":
                case "SA14":
                    GenerateLoans();
                    break;

                case "SA15":
                case "SA16":
                    GenerateOffsets();
                    break;

                case "SA17":
                    GenerateOther();
                    break;

                case "PARTNERSHIP":
                    GenerateContributions_Partnership();
                    break;
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateContributions()
        {
            string strTmpElectionName = "";
            string strPersonName = SqlContribution.sqlvoter.LastFirstMiddleName.Text;
            string str = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if ( SqlScheduleA.FecNumber.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster );
            }

            SqlScheduleA.EntityType.Text = strEntityType;
            if ( SqlContribution.sqlvoter.AddressMainHomeId.Data == 0 )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "FM3x Sch_A", "Missing Address: " + strPersonName + "", SqlContribution.sqlvoter );
            }

            SqlScheduleA.Street.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.Street.Text );
            if ( SqlScheduleA.Street.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor Street1.", SqlContribution.sqlvoter );
            }

            SqlScheduleA.Street2.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.Street2.Text );
            if ( SqlScheduleA.City.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.City.Text ) )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) City was Truncated.", SqlContribution.sqlvoter );
            }

            if ( SqlScheduleA.City.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor City.", SqlContribution.sqlvoter );
            }

            if ( SqlScheduleA.State.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.State.Text ) )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) State was Truncated.", SqlContribution.sqlvoter );
            }

            if ( SqlScheduleA.State.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor State.", SqlContribution.sqlvoter );
            }

            if ( SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            if ( SqlScheduleA.ZipCode.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor Zip.", SqlContribution.sqlvoter );
            }

            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlContribution.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlContribution.ElectionId.Data );
            if ( strTmpElectionName.Length >= 1 )
            {
                if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
                {
                    SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlContribution.ElectionId.Data ) );
                }
                else
                {
                    SqlScheduleA.ElectionName.Assign_Truncate( "" );
                }
            }
            else
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Contribution Election Name", SqlContribution.sqlvoter );
            }

            if ( decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data )
            {
                if ( SqlContribution.sqlvoter.Employer.Text.Length == 0 && FormType != "SA11C" )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Employer: " + strPersonName + "", SqlContribution.sqlvoter );
                }

                if ( SqlContribution.sqlvoter.Occupation.Text.Length == 0 && FormType != "SA11C" )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Occupation: " + strPersonName + "", SqlContribution.sqlvoter );
                }

                SqlScheduleA.Employer.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Employer.Text, "Employer" );
                SqlScheduleA.Occupation.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Occupation.Text, "Occupation" );
            }
            else
            {
                // Reattributed means "other" than the contributor, and Redesignated means other than the original donor
                //
                if ( SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data || ( SqlContribution.Amount.Data < decimal.Zero ) )
                {
                    if ( ( decAggregateAmount + decimal.Negate( SqlContribution.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                    {
                        if ( SqlContribution.sqlvoter.Employer.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Employer: " + strPersonName + "", SqlContribution.sqlvoter );
                        }

                        if ( SqlContribution.sqlvoter.Occupation.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Occupation: " + strPersonName + "", SqlContribution.sqlvoter );
                        }

                        SqlScheduleA.Employer.Assign_Truncate( BuildName_Contributor( 38, SqlContribution.sqlvoter.Employer.Text, "Employer" ) );
                        SqlScheduleA.Occupation.Assign_Truncate( BuildName_Contributor( 38, SqlContribution.sqlvoter.Occupation.Text, "Occupation" ) );
                    }
                }
            }

            SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse( SqlContribution.ContributionDate.Data.ToString( "yyyyMMdd" ) );
            if ( flgAggregatePayroll == false )
            {
                SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;
            }
            else
            {
                SqlScheduleA.Amount.Data = decAggregatePayrollAmount;
            }

            if ( context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1 ) // Commitee Type = candidate
            {
                TransactionCode = "15";
                if ( strEntityType == "CAN" )
                {
                    TransactionCode = "15c";
                }
                else
                {
                    if ( SqlContribution.EarmarkGoingOutFlag.Data == true )
                    {
                        TransactionCode = "15e";
                    }
                }
            }

            SqlScheduleA.TransactionDescription.Assign_Truncate( SqlContribution.MemoText.Text.Trim() );
            if ( strEntityType == "CCM" || strEntityType == "PAC" || strEntityType == "PTY" )
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = SqlContribution.sqlvoter.EntityFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Assign_Truncate( SqlContribution.sqlvoter.FirstName.Text );
                if (( SqlContribution.sqlvoter.CandidateXid.Data > 0 ) && ( strEntityType != "PTY" ))
                {
                    if ( SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, missing candidate (Filer Id)",SqlContribution.sqlvoter.sqlcandidate );
                    }
                    SqlScheduleA.CandidateFilerId.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;

                    if ( SqlContribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, missing candidate (First Name)", SqlContribution.sqlvoter.sqlcandidate );
                    }

                    if ( SqlContribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, missing candidate (Last Name)", SqlContribution.sqlvoter.sqlcandidate );
                    }
                    SqlScheduleA.CandidateLastName.Text = SqlContribution.sqlvoter.sqlcandidate.FirstName.Text;
                    SqlScheduleA.CandidateFirstName.Text = SqlContribution.sqlvoter.sqlcandidate.LastName.Text;
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate( SqlContribution.sqlvoter.sqlcandidate.MiddleName.Text );
                    SqlScheduleA.CandidateTitle.Assign_Truncate( SqlContribution.sqlvoter.sqlcandidate.Title.Text );
                    SqlScheduleA.CandidateSuffix.Assign_Truncate( SqlContribution.sqlvoter.sqlcandidate.Suffix.Text );
                    SqlScheduleA.CandidateOffice.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                    if ( SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, missing candidate (Office District)", SqlContribution.sqlvoter.sqlcandidate );
                    }
                    if ( SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }
            else
            {
                if ( strEntityType == "CAN" )
                {
                    if ( context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster );
                    }
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    strFecCandidateOffice = "";
                    switch ( context.global.sqlcommitteeMaster.OfficeSought.Data )
                    {
                        case 10519:
                            strFecCandidateOffice = "H";
                            break;

                        case 10518:
                            strFecCandidateOffice = "S";
                            break;

                        case 10526:
                            strFecCandidateOffice = "P";
                            break;
                    }

                    SqlScheduleA.CandidateOffice.Text = strFecCandidateOffice;
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if ( context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( context.global.sqlcommitteeMaster.JurisdictionCD.Text );
                    }
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = SqlContribution.NonMonetaryDescription.Text;
            if ( SqlContribution.FECMemoFlag.Data == true )
            {
                SqlScheduleA.MemoCode.Assign_Truncate( "X" );
                SqlScheduleA.MemoText.Text += "MEMO: " + SqlContribution.MemoText.Text;
            }

            if ( SqlContribution.Redesignated.Data )
            {
                SqlScheduleA.MemoCode.Text = "X";
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Redesignated";
            }

            if ( SqlContribution.Redesignation.Data )
            {
                SqlScheduleA.MemoCode.Text = "X";
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Redesignation";
            }

            if ( SqlContribution.Reattribution.Data )
            {
                SqlScheduleA.MemoCode.Text = "X";
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Reattribution";
            }

            if ( SqlContribution.Reattributed.Data )
            {
                SqlScheduleA.MemoCode.Text = "X";
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Reattributed";
            }

            if ( SqlContribution.ExemptLegalServiceFlag.Data )
            {
                SqlScheduleA.MemoCode.Text = "X";
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "MEMO EXEMPT Exempt Legal/Accounting";
            }

            if ( SqlContribution.EarmarkGoingOutFlag.Data == true )
            {
                if ( SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true )
                {
                    SqlScheduleA.MemoCode.Text = "X";
                }
                else
                {
                    SqlScheduleA.MemoCode.Text = "";
                }

                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }

            if ( flgAggregatePayroll == true )
            {
                if ( SqlScheduleA.MemoText.Text.Length > 0 ) { str = SqlScheduleA.MemoText.Text + " "; }
                str = str + intPayrollCount + " Payroll Deduction(s)";
                if ( SqlContribution.sqlvoter.PayrollFrequency.Data == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Payroll Frequency", SqlContribution.sqlvoter );
                }
                else
                {
                    switch ( SqlContribution.sqlvoter.PayrollFrequency.Data )
                    {
                        case 1:
                            str = str + " - " + SqlContribution.Amount.Data.ToString( "c" ) + " weekly";
                            break;

                        case 2:
                            str = str + " - " + SqlContribution.Amount.Data.ToString( "c" ) + " biweekly";
                            break;

                        case 3:
                            str = str + " - " + SqlContribution.Amount.Data.ToString( "c" ) + " semimonthly";
                            break;

                        case 4:
                            str = str + " - " + SqlContribution.Amount.Data.ToString( "c" ) + " monthly";
                            break;

                        default:
                            str = str + " - " + SqlContribution.Amount.Data.ToString( "c" ) + " other";
                            break;
                    }
                }

                SqlScheduleA.MemoText.Text += str;
            }

            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( SqlContribution.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Assign_Truncate( BuildName_Contributor( 30, SqlContribution.sqlvoter.LastName.Text, "Last Name" ) );
                    SqlScheduleA.FirstName.Assign_Truncate( BuildName_Contributor( 20, SqlContribution.sqlvoter.FirstName.Text, "First Name" ) );
                    SqlScheduleA.MiddleName.Assign_Truncate( BuildName_Contributor( 20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name" ) );
                    SqlScheduleA.Title.Assign_Truncate( BuildName_Contributor( 10, SqlContribution.sqlvoter.Title.Text, "Title" ) );
                    SqlScheduleA.Suffix.Assign_Truncate( BuildName_Contributor( 10, SqlContribution.sqlvoter.Suffix.Text, "Suffix" ) );
                    break;

                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    SqlScheduleA.OrganizationName.Assign_Truncate( SqlContribution.sqlvoter.FirstName.Text );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Error: Contributor type ID not set\nPlease verify voter id. " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateContributions_OriginalMemo()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            if ( strOriginalREFormType == "" )
            {
                FormType = "SA11Ai";
            }
            else
            {
                FormType = strOriginalREFormType;
            }

            string strMemoText = "";
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            if ( sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund.Data == true )
            {
                FormType = "SA15";
            }

            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityTypeOriginalRE;
            SqlScheduleA.Street.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street.Text );
            SqlScheduleA.Street2.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2.Text );
            SqlScheduleA.City.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City.Text );
            SqlScheduleA.State.Text = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State.Text;
            if ( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5 )
            {
                zipcode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( sqlcontribution_OriginalRE.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( sqlcontribution_OriginalRE.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( sqlcontribution_OriginalRE.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data )
            {
                if ( sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && FormType != "SA11C" )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter );
                }

                if ( sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && FormType != "SA11C" )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter );
                }

                SqlScheduleA.Employer.Text = BuildName_OriginalMemo( 38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer" );
                SqlScheduleA.Occupation.Text = BuildName_OriginalMemo( 38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation" );
            }
            else
            {
                if ( sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data || ( sqlcontribution_OriginalRE.Amount.Data < decimal.Zero ) )
                {
                    if ( ( AggregateAmountOriginalRe + decimal.Negate( sqlcontribution_OriginalRE.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                    {
                        if ( sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter );
                        }

                        if ( sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter );
                        }

                        SqlScheduleA.Employer.Text = BuildName_OriginalMemo( 38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer" );
                        SqlScheduleA.Occupation.Text = BuildName_OriginalMemo( 38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation" );
                    }
                }
            }

            SqlScheduleA.AggregateAmount.Data = AggregateAmountOriginalRe;
            SqlScheduleA.ContributionDate.Data = int.Parse( sqlcontribution_OriginalRE.ContributionDate.Data.ToString( "yyyyMMdd" ) );
            SqlScheduleA.Amount.Data = sqlcontribution_OriginalRE.Amount.Data;
            if ( context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1 ) // Commitee Type = candidate
            {
                TransactionCode = "15";
                if ( strEntityType == "CAN" )
                {
                    TransactionCode = "15c";
                }
            }

            if ( SqlContribution.Reattributed.Data )
            {
                strMemoText = "See previous rpt, Reattributed";
            }
            else if ( SqlContribution.Redesignated.Data )
            {
                strMemoText = "See previous rpt, Redesignated";
            }

            SqlScheduleA.TransactionDescription.Text = strMemoText;
            if ( strEntityType == "CCM" || strEntityType == "PAC" || strEntityType == "PTY" )
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = sqlcontribution_OriginalRE.sqlvoter.EntityFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_OriginalMemo( 90, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name" );
                if ( ( sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data > 0 ) && ( strEntityType != "PTY" ) )
                {
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.FindFECbyID( sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data );
                    SqlScheduleA.CandidateLastName.Assign_Truncate( SqlCandidate.LastName.Text );
                    SqlScheduleA.CandidateFirstName.Assign_Truncate( SqlCandidate.FirstName.Text );
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate( SqlCandidate.MiddleName.Text );
                    SqlScheduleA.CandidateTitle.Assign_Truncate( SqlCandidate.Title.Text );
                    SqlScheduleA.CandidateSuffix.Assign_Truncate( SqlCandidate.Suffix.Text );
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    if ( SqlCandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( SqlCandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }
            else
            {
                if ( strEntityType == "CAN" )
                {
                    if ( context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster );
                    }
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                    if ( sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, Missing donor candidate last name.", sqlcontribution_OriginalRE.sqlvoter );
                    }
                    SqlScheduleA.CandidateLastName.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.LastName.Text );

                    if ( sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Trim() == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, Missing donor candidate first name.", sqlcontribution_OriginalRE.sqlvoter );
                    }

                    SqlScheduleA.CandidateFirstName.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.FirstName.Text );
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text );
                    SqlScheduleA.CandidateTitle.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.Title.Text );
                    SqlScheduleA.CandidateSuffix.Assign_Truncate( sqlcontribution_OriginalRE.sqlvoter.Suffix.Text );
                    switch ( context.global.sqlcommitteeMaster.OfficeSought.Data )
                    {
                        case 10519:
                            strFecCandidateOffice = "H";
                            break;

                        case 10518:
                            strFecCandidateOffice = "S";
                            break;

                        case 10526:
                            strFecCandidateOffice = "P";
                            break;
                    }

                    if ( strFecCandidateOffice == "" )
                    {
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster );
                    }

                    SqlScheduleA.CandidateOffice.Text = sqlcontribution_OriginalRE.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = sqlcontribution_OriginalRE.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                    if ( context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( context.global.sqlcommitteeMaster.JurisdictionCD.Text );
                    }
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = sqlcontribution_OriginalRE.MemoText.Text;
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName_OriginalMemo( 30, sqlcontribution_OriginalRE.sqlvoter.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_OriginalMemo( 20, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = BuildName_OriginalMemo( 20, sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, "Middle Name" );
                    SqlScheduleA.Title.Text = BuildName_OriginalMemo( 10, sqlcontribution_OriginalRE.sqlvoter.Title.Text, "Title" );
                    SqlScheduleA.Suffix.Text = BuildName_OriginalMemo( 10, sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, "Suffix" );
                    break;

                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    SqlScheduleA.OrganizationName.Text = BuildName_OriginalMemo( 200, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Error: Contributor type (" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. " + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text, sqlcontribution_OriginalRE.sqlvoter );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateContributions_Partnership()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            if ( strParentFormType == "" )
            {
                SqlScheduleA.FormType.Text = "SA11Ai";
            }
            else
            {
                SqlScheduleA.FormType.Text = strParentFormType;
            }
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.Text;
            SqlScheduleA.Street2.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.Text;
            SqlScheduleA.City.Assign_Truncate( sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.Text );
            SqlScheduleA.State.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.Text;
            if ( sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5 )
            {
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = context.global.sqlelection.GetElectionCode( sqlcontribution_Partnership.ElectionId.Data );
            strTmpElectionName = context.global.sqlelection.GetElectionCode( sqlcontribution_Partnership.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( sqlcontribution_Partnership.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data )
            {
                SqlScheduleA.Employer.Text = BuildName_Partnership( 38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer" );
                SqlScheduleA.Occupation.Text = BuildName_Partnership( 38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation" );
            }
            else
            {
                if ( sqlcontribution_Partnership.Reattributed.Data || sqlcontribution_Partnership.Redesignated.Data || ( sqlcontribution_Partnership.Amount.Data < decimal.Zero ) )
                {
                    if ( ( decAggregateAmount + decimal.Negate( sqlcontribution_Partnership.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                    {
                        if ( sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Employer: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter );
                        }

                        if ( sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0 && FormType != "SA11C" )
                        {
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Occupation: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter );
                        }

                        SqlScheduleA.Employer.Assign_Truncate( BuildName_Contributor( 38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer" ) );
                        SqlScheduleA.Occupation.Assign_Truncate( BuildName_Contributor( 38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation" ) );
                    }
                }
            }

            SqlScheduleA.AggregateAmount.Data = decPartnership_AggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse( sqlcontribution_Partnership.ContributionDate.Data.ToString( "yyyyMMdd" ) );
            SqlScheduleA.Amount.Data = sqlcontribution_Partnership.Amount.Data;
            if ( context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1 ) // Commitee Type = candidate
            {
                TransactionCode = "15";
                if ( strEntityType == "CAN" )
                {
                    TransactionCode = "15c";
                }
            }

            string strMemo = "";
            if (SqlContribution.FlagEarmarkIncoming.Data)
            {
                strMemo = "Earmarked contribution-" + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
            }
            else
            {
                strMemo = "Partnership contribution-" + SqlContribution.sqlvoter.FirstName.Text;
            }

            if (strMemo.Length > 40)
            {
                if (SqlContribution.FlagEarmarkIncoming.Data)
                {
                    strMemo = "Earmarked-" + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
                }
                else
                {
                    strMemo = "Partnership-" + SqlContribution.sqlvoter.FirstName.Text;
                }

                if (strMemo.Length > 40)
                {
                    strMemo = strMemo.Substring(0, 39);
                }
            }

            SqlScheduleA.TransactionDescription.Text = strMemo;
            if ( strEntityType == "CCM" || strEntityType == "PAC" || strEntityType == "PTY" )
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = SqlContribution.sqlvoter.EntityFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_Partnership( 90, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name" );
                if ( ( sqlcontribution_Partnership.sqlvoter.CandidateXid.Data > 0 ) && ( strEntityType == "PTY" ) )
                {
                    SqlScheduleA.CandidateFilerId.Text = sqlcontribution_Partnership.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                    SqlScheduleA.CandidateOffice.Text = sqlcontribution_Partnership.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = sqlcontribution_Partnership.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                    if ( SqlCandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( sqlcontribution_Partnership.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }
            else
            {
                if ( strEntityType == "CAN" )
                {
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    switch ( context.global.sqlcommitteeMaster.OfficeSought.Data )
                    {
                        case 10519:
                            strFecCandidateOffice = "H";
                            break;

                        case 10518:
                            strFecCandidateOffice = "S";
                            break;

                        case 10526:
                            strFecCandidateOffice = "P";
                            break;
                    }

                    SqlScheduleA.CandidateOffice.Text = strFecCandidateOffice;
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if ( context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( context.global.sqlcommitteeMaster.JurisdictionCD.Text );
                    }
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Assign_Truncate( sqlcontribution_Partnership.MemoText.Text );
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName_Partnership( 30, sqlcontribution_Partnership.sqlvoter.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_Partnership( 20, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = BuildName_Partnership( 20, sqlcontribution_Partnership.sqlvoter.MiddleName.Text, "Middle Name" );
                    SqlScheduleA.Title.Text = BuildName_Partnership( 10, sqlcontribution_Partnership.sqlvoter.Title.Text, "Title" );
                    SqlScheduleA.Suffix.Text = BuildName_Partnership( 10, sqlcontribution_Partnership.sqlvoter.Suffix.Text, "Suffix" );
                    break;

                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    SqlScheduleA.OrganizationName.Text = BuildName_Partnership( 200, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "FM3x Sch_A", "Error: Contributor type ID not set\nPlease verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateLoans()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if ( SqlScheduleA.FecNumber.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster );
            }

            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = SqlLoan.sqllender.Street.Text;
            if ( SqlScheduleA.Street.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor Street1.", SqlLoan.sqllender );
            }

            SqlScheduleA.Street2.Text = SqlLoan.sqllender.Street2.Text;
            SqlScheduleA.City.Assign_Truncate( strcity );
            if ( SqlScheduleA.City.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor City.", SqlLoan.sqllender );
            }

            SqlScheduleA.State.Text = strstate;
            if ( SqlScheduleA.State.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor State.", SqlLoan.sqllender );
            }

            if ( SqlLoan.sqllender.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            if ( SqlScheduleA.ZipCode.Text == "" )
            {
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "(warning) Missing Contributor Zip.", SqlLoan.sqllender );
            }

            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlLoan.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlLoan.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlLoan.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( decAggregateAmount >= 200m )
            {
                SqlScheduleA.Employer.Text = BuildName_Lender( 38, SqlLoan.sqllender.Employer.Text, "Employer" );
                SqlScheduleA.Occupation.Text = BuildName_Lender( 38, SqlLoan.sqllender.Occupation.Text, "Occupation" );
            }

            SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse( SqlLoan.Date.Data.ToString( "yyyyMMdd" ) );
            SqlScheduleA.Amount.Data = SqlLoan.Amount.Data;
            switch ( strEntityType )
            {
                case "CAN":
                    TransactionCode = "16C";
                    break;

                case "ORG":
                    TransactionCode = "16F";
                    break;

                case "IND":
                    TransactionCode = "16G";
                    break;

                default:
                    TransactionCode = "";
                    break;
            }

            SqlScheduleA.TransactionDescription.Text = SqlLoan.Description.Text.Trim();
            if ( strEntityType == "CCM" || strEntityType == "PAC" || strEntityType == "PTY" )
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_Lender( 90, SqlLoan.sqllender.CompanyName.Text, "Company Name" );
                if ( SqlLoan.sqllender.EntityFilerId.Text != "" && strEntityType == "PTY" )
                {
                    SqlCandidate.FindCandidatebyFECID( SqlLoan.sqllender.EntityFilerId.Text );
                    SqlScheduleA.CandidateFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    if ( SqlCandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( SqlCandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }
            else
            {
                if ( strEntityType == "CAN" )
                {
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    switch ( context.global.sqlcommitteeMaster.OfficeSought.Data )
                    {
                        case 10519:
                            strFecCandidateOffice = "H";
                            break;

                        case 10518:
                            strFecCandidateOffice = "S";
                            break;

                        case 10526:
                            strFecCandidateOffice = "P";
                            break;

                        default:
                            throw new ExtCore.ExtCore_Exception( "OfficeSought not set properly in committee card (need more graceful way of dealing with this error)" );
                    }

                    SqlScheduleA.CandidateOffice.Text = strFecCandidateOffice;
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if ( context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( context.global.sqlcommitteeMaster.JurisdictionCD.Text );
                    }
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            if ( SqlLoan.FECMemoFlag.Data == true )
            {
                SqlScheduleA.MemoCode.Text = "X";
                SqlScheduleA.MemoText.Text = SqlLoan.MemoText.Text;
            }
            else
            {
                SqlScheduleA.MemoCode.Text = "";
                SqlScheduleA.MemoText.Text = "";
            }

            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( SqlLoan.sqllender.CreditorTypeCode.Text )
            {
                case "CAN":
                case "OTH":
                case "EMP":
                    SqlScheduleA.LastName.Text = BuildName_Lender( 30, SqlLoan.sqllender.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_Lender( 20, SqlLoan.sqllender.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;

                case "ICV":
                case "UCV":
                    SqlScheduleA.OrganizationName.Text = BuildName_Lender( 200, SqlLoan.sqllender.CompanyName.Text, "Company Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor Type ID not set\nPlease verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString() + " " + SqlLoan.sqllender.CompanyName.Text );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------

        public void GenerateOffsets()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.Street.Text;
            SqlScheduleA.Street2.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.Street2.Text;
            SqlScheduleA.City.Assign_Truncate( SqlExpenditureRefund.sqlinvoice.sqlpayee.City.Text );
            SqlScheduleA.State.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.State.Text;
            if ( SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlExpenditureRefund.sqlinvoice.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlExpenditure.sqlinvoice.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlExpenditure.sqlinvoice.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( decAggregateAmount > 200m )
            {
                SqlScheduleA.Employer.Text = "";
                SqlScheduleA.Occupation.Text = "";
            }

            SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse( SqlExpenditureRefund.Date.Data.ToString( "yyyyMMdd" ) );
            SqlScheduleA.Amount.Data = SqlExpenditureRefund.Amount.Data;
            SqlScheduleA.TransactionDescription.Text = "Expenditure Refund";
            if ( strEntityType == "CCM" || strEntityType == "PAC" || strEntityType == "PTY" )
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_Refunds( 90, SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name" );
                if ( SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && strEntityType != "PTY" )
                {
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.CandidateFilerId.Text;
                    SqlScheduleA.CandidateLastName.Text = SqlCandidate.FirstName.Text;
                    SqlScheduleA.CandidateFirstName.Text = SqlCandidate.LastName.Text;
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    if ( SqlCandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( SqlCandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }
            else
            {
                if ( strEntityType == "CAN" )
                {
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.CandidateFilerId.Text;
                    SqlScheduleA.CandidateLastName.Text = SqlCandidate.FirstName.Text;
                    SqlScheduleA.CandidateFirstName.Text = SqlCandidate.LastName.Text;
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    if ( SqlCandidate.CandidateOfficeDistrict.Text.Length > 0 )
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse( SqlCandidate.CandidateOfficeDistrict.Text );
                    }
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = "";
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text )
            {
                case "EMP":
                case "OTH":
                case "CAN":
                    SqlScheduleA.LastName.Text = BuildName_Refunds( 30, SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_Refunds( 20, SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;

                case "ICV":
                case "UCV":
                    SqlScheduleA.OrganizationName.Text = BuildName_Refunds( 200, SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set\nPlease verify creditor id. " + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

            //--------------------------------------------------------------------------------------------------
            public void GenerateOther()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = SqlReceipt.sqlpayer.Street.Text;
            SqlScheduleA.Street2.Text = SqlReceipt.sqlpayer.Street2.Text;
            SqlScheduleA.City.Assign_Truncate( strcity );
            SqlScheduleA.State.Text = strstate;
            if ( SqlReceipt.sqlpayer.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlReceipt.sqlpayer.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlReceipt.sqlpayer.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlReceipt.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlReceipt.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlReceipt.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            SqlScheduleA.Employer.Text = "";
            SqlScheduleA.Occupation.Text = "";
            SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse( SqlReceipt.Date.Data.ToString( "yyyyMMdd" ) );
            SqlScheduleA.Amount.Data = SqlReceipt.Amount.Data;
            if ( SqlReceipt.Description.Text.Trim() != "" )
            {
                SqlScheduleA.TransactionDescription.Text = SqlReceipt.Description.Text;
            }
            else
            {
                SqlScheduleA.TransactionDescription.Text = SqlReceipt.sqlreceipttype.ReceiptType.Text;
            }

            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();
            SqlScheduleA.CandidateCommitteeFilerId.Text = "";
            SqlScheduleA.CandidateCommitteeName.Text = "";
            SqlScheduleA.CandidateFilerId.Text = "";
            SqlScheduleA.CandidateOffice.Text = "";
            SqlScheduleA.CandidateOfficeState.Text = "";
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = "";
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            if ( SqlReceipt.sqlpayer.CompanyName.Text != "" )
            {
                SqlScheduleA.OrganizationName.Text = BuildName_Receipts( 200, SqlReceipt.sqlpayer.CompanyName.Text, "Company Name" );
            }
            else
            {
                SqlScheduleA.LastName.Text = BuildName_Receipts( 30, SqlReceipt.sqlpayer.LastName.Text, "Last Name" );
                SqlScheduleA.FirstName.Text = BuildName_Receipts( 20, SqlReceipt.sqlpayer.FirstName.Text, "First Name" );
                SqlScheduleA.MiddleName.Text = "";
                SqlScheduleA.Title.Text = "";
                SqlScheduleA.Suffix.Text = "";
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateTransfers_Contributor()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = SqlContribution.sqlvoter.sqladdressHome.Street.Text;
            SqlScheduleA.Street2.Text = SqlContribution.sqlvoter.sqladdressHome.Street2.Text;
            if ( SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.City.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.City.Text );
            SqlScheduleA.State.Text = SqlContribution.sqlvoter.sqladdressHome.State.Text;
            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlTransferIn.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlContribution.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlContribution.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( decAggregateAmount >= 200m )
            {
                SqlScheduleA.Employer.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Employer.Text, "Employer" );
                SqlScheduleA.Occupation.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Occupation.Text, "Occupation" );
            }
            else
            {
                SqlScheduleA.Employer.Text = "";
                SqlScheduleA.Occupation.Text = "";
            }

            SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            if ( SqlContribution.ContributionDate.Data.ToString() != "" )
            {
                SqlScheduleA.ContributionDate.Data = int.Parse( SqlContribution.ContributionDate.Data.ToString( "yyyyMMdd" ) );
            }

            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;
            SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();
            SqlScheduleA.CandidateCommitteeFilerId.Text = "";
            SqlScheduleA.CandidateCommitteeName.Text = "";
            SqlScheduleA.CandidateFilerId.Text = "";
            SqlScheduleA.CandidateOffice.Text = "";
            SqlScheduleA.CandidateOfficeState.Text = "";
            SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = BuildName_Transferer();
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( SqlContribution.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName_Contributor( 30, SqlContribution.sqlvoter.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_Contributor( 20, SqlContribution.sqlvoter.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = BuildName_Contributor( 20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name" );
                    SqlScheduleA.Title.Text = BuildName_Contributor( 10, SqlContribution.sqlvoter.Title.Text, "Title" );
                    SqlScheduleA.Suffix.Text = BuildName_Contributor( 10, SqlContribution.sqlvoter.Suffix.Text, "Suffix" );
                    break;

                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    SqlScheduleA.OrganizationName.Text = BuildName_Contributor( 200, SqlContribution.sqlvoter.FirstName.Text, "Organization Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set\nPlease verify voter id. " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateTransfers_org()
        {
            SqlScheduleA.SqlInitialize();
            string strTmpElectionName = "";
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            if ( boolTransferer == true )
            {
                SqlScheduleA.Street.Text = SqlTransferIn.sqltransferer.Street.Text;
                SqlScheduleA.Street2.Text = SqlTransferIn.sqltransferer.Street2.Text;
                if ( SqlTransferIn.sqltransferer.ZipCode.Text.Length > 5 )
                {
                    zipcode = SqlTransferIn.sqltransferer.ZipCode.Text.Substring( 0, 5 );
                }
                else
                {
                    zipcode = SqlTransferIn.sqltransferer.ZipCode.Text;
                }

                SqlScheduleA.City.Assign_Truncate( strcity );
                SqlScheduleA.State.Text = strstate;
                SqlScheduleA.ZipCode.Text = zipcode;
            }
            else
            {
                SqlScheduleA.Street.Text = SqlContribution.sqlvoter.sqladdressHome.Street.Text;
                SqlScheduleA.Street2.Text = SqlContribution.sqlvoter.sqladdressHome.Street2.Text;
                if ( SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5 )
                {
                    zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring( 0, 5 );
                }
                else
                {
                    zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
                }

                SqlScheduleA.City.Assign_Truncate( SqlContribution.sqlvoter.sqladdressHome.City.Text );
                SqlScheduleA.State.Text = SqlContribution.sqlvoter.sqladdressHome.State.Text;
                SqlScheduleA.ZipCode.Text = zipcode;
            }

            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlTransferIn.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlContribution.ElectionId.Data );
            if ( ( strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlContribution.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            if ( boolTransferer == true )
            {
                SqlScheduleA.Employer.Text = "";
                SqlScheduleA.Occupation.Text = "";
            }
            else
            {
                if ( decAggregateAmount >= 200m )
                {
                    SqlScheduleA.Employer.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Employer.Text, "Employer" );
                    SqlScheduleA.Occupation.Text = BuildName_Contributor( 38, SqlContribution.sqlvoter.Occupation.Text, "Occupation" );
                }
                else
                {
                    SqlScheduleA.Employer.Text = "";
                    SqlScheduleA.Occupation.Text = "";
                }
            }

            if ( boolTransferer == true )
            {
                SqlScheduleA.AggregateAmount.Data = decAggregateAmountTransferer;
            }
            else
            {
                SqlScheduleA.AggregateAmount.Data = decAggregateAmount;
            }

            if ( boolTransferer == true )
            {
                if ( SqlContribution.ContributionDate.ToString() != "" )
                {
                    SqlScheduleA.ContributionDate.Data = int.Parse( SqlTransferIn.TransferDate.Data.ToString( "yyyyMMdd" ) );
                }

                SqlScheduleA.Amount.Data = SqlTransferIn.Amount.Data;
            }
            else
            {
                if ( SqlContribution.ContributionDate.ToString() != "" )
                {
                    SqlScheduleA.ContributionDate.Data = int.Parse( SqlContribution.ContributionDate.Data.ToString( "yyyyMMdd" ) );
                }

                SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;
            }

            SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();
            SqlScheduleA.CandidateCommitteeFilerId.Text = "";
            SqlScheduleA.CandidateCommitteeName.Text = "";
            SqlScheduleA.CandidateFilerId.Text = "";
            SqlScheduleA.CandidateOffice.Text = "";
            SqlScheduleA.CandidateOfficeState.Text = "";
            SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            if ( boolTransferer == true )
            {
                SqlScheduleA.MemoCode.Text = "";
                SqlScheduleA.MemoText.Text = "";
            }
            else
            {
                SqlScheduleA.MemoCode.Text = "X";
                SqlScheduleA.MemoText.Text = BuildName_Transferer();
            }

            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            if ( boolTransferer == true )
            {
                switch ( SqlTransferIn.sqltransferer.EntityTypeId.Data )
                {
                    case 1:
                    case 4:
                        SqlScheduleA.LastName.Text = BuildName_Transferer( 30, SqlTransferIn.sqltransferer.LastName.Text, "Last Name" );
                        SqlScheduleA.FirstName.Text = BuildName_Transferer( 20, SqlTransferIn.sqltransferer.FirstName.Text, "First Name" );
                        SqlScheduleA.MiddleName.Text = "";
                        SqlScheduleA.Title.Text = "";
                        SqlScheduleA.Suffix.Text = "";
                        break;

                    case 2:
                    case 3:
                    case 5:
                    case 6:
                    case 7:
                        SqlScheduleA.OrganizationName.Text = BuildName_Transferer( 200, SqlTransferIn.sqltransferer.CommitteeName.Text, "Committee Name" );
                        break;

                    default:
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Transferer type ID not set\nPlease verify transferer id. " + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() + " " + SqlTransferIn.sqltransferer.CommitteeName.Text );
                        break;
                }
            }
            else
            {
                switch ( SqlContribution.sqlvoter.ContributorTypeId.Data )
                {
                    case 1:
                    case 5:
                    case 6:
                        SqlScheduleA.LastName.Text = BuildName_Contributor( 30, SqlContribution.sqlvoter.LastName.Text, "Last Name" );
                        SqlScheduleA.FirstName.Text = BuildName_Contributor( 20, SqlContribution.sqlvoter.FirstName.Text, "First Name" );
                        SqlScheduleA.MiddleName.Text = BuildName_Contributor( 20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name" );
                        SqlScheduleA.Title.Text = BuildName_Contributor( 10, SqlContribution.sqlvoter.Title.Text, "Title" );
                        SqlScheduleA.Suffix.Text = BuildName_Contributor( 10, SqlContribution.sqlvoter.Suffix.Text, "Suffix" );
                        break;

                    case 2:
                    case 3:
                    case 4:
                    case 7:
                    case 8:
                        SqlScheduleA.OrganizationName.Text = BuildName_Contributor( 200, SqlContribution.sqlvoter.FirstName.Text, "Organization Name" );
                        break;

                    default:
                        FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set\nPlease verify voter id. " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text );
                        break;
                }
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public void GenerateTransfers_Transfer()
        {
            string strTmpElectionName = "";
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlScheduleA.FormType.Text = FormType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = strEntityType;
            SqlScheduleA.Street.Text = SqlTransferIn.sqltransferer.Street.Text;
            SqlScheduleA.Street2.Text = SqlTransferIn.sqltransferer.Street2.Text;
            if ( SqlTransferIn.sqltransferer.ZipCode.Text.Length > 5 )
            {
                zipcode = SqlTransferIn.sqltransferer.ZipCode.Text.Substring( 0, 5 );
            }
            else
            {
                zipcode = SqlTransferIn.sqltransferer.ZipCode.Text;
            }

            SqlScheduleA.City.Assign_Truncate( strcity );
            SqlScheduleA.State.Text = strstate;
            SqlScheduleA.ZipCode.Text = zipcode;
            SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode( SqlTransferIn.ElectionId.Data );
            strTmpElectionName = SqlElection.GetElectionCode( SqlTransferIn.ElectionId.Data );
            if ( ( strTmpElectionName.Length > 0 && strTmpElectionName.Substring( 0, 1 ) != "G" && strTmpElectionName.Substring( 0, 1 ) != "P" ) )
            {
                SqlScheduleA.ElectionName.Assign_Truncate( context.global.sqlelection.GetElectionName( SqlTransferIn.ElectionId.Data ) );
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate( "" );
            }

            SqlScheduleA.Employer.Text = "";
            SqlScheduleA.Occupation.Text = "";
            SqlScheduleA.AggregateAmount.Data = decAggregateAmountTransferer;
            if ( SqlContribution.ContributionDate.Data.ToString() != "" )
            {
                SqlScheduleA.ContributionDate.Data = int.Parse( SqlTransferIn.TransferDate.Data.ToString( "yyyyMMdd" ) );
            }

            SqlScheduleA.Amount.Data = SqlTransferIn.Amount.Data;
            SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();
            SqlScheduleA.CandidateCommitteeFilerId.Text = "";
            SqlScheduleA.CandidateCommitteeName.Text = "";
            SqlScheduleA.CandidateFilerId.Text = "";
            SqlScheduleA.CandidateOffice.Text = "";
            SqlScheduleA.CandidateOfficeState.Text = "";
            SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = "";
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            switch ( SqlTransferIn.sqltransferer.EntityTypeId.Data )
            {
                case 1:
                case 4:
                    SqlScheduleA.LastName.Text = BuildName_Transferer( 30, SqlTransferIn.sqltransferer.LastName.Text, "Last Name" );
                    SqlScheduleA.FirstName.Text = BuildName_Transferer( 20, SqlTransferIn.sqltransferer.FirstName.Text, "First Name" );
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;

                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    SqlScheduleA.OrganizationName.Text = BuildName_Transferer( 200, SqlTransferIn.sqltransferer.CommitteeName.Text, "Committee Name" );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Transferer type ID not set\nPlease verify transferer id. " + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() + " " + SqlTransferIn.sqltransferer.CommitteeName.Text );
                    break;
            }

            SqlScheduleA.CreateDataRow();
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Candidate( string str )
        {
            // Last or(first,title,middle,suffix)
            FecLine strLine = new FecLine( context );
            string strl = "";
            string strf = "";
            string strt = "";
            string strm = "";
            string strs = "";
            ExtCore.ExtCore_Util.ExtractNameParts( context, str, ref strt, ref strf, ref strm, ref strl, ref strs );
            strLine.Append_Name( strl, true );
            strLine.Append_Name( strf, true );
            strLine.Append_Name( strm, false );
            strLine.Append_Name( strt, true );
            strLine.Append_Name( strs, true );
            return strLine.ToString();
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Contributor()
        {
            // Last or(first,title,middle,suffix)
            FecLine strLine = new FecLine( context );
            switch ( SqlContribution.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                case 6:
                    strLine.Append_Name( SqlContribution.sqlvoter.LastName.Text, true );
                    strLine.Append_Name( SqlContribution.sqlvoter.FirstName.Text, true );
                    strLine.Append_Name( SqlContribution.sqlvoter.MiddleName.Text, false );
                    strLine.Append_Name( SqlContribution.sqlvoter.Title.Text, true );
                    strLine.Append_Name( SqlContribution.sqlvoter.Suffix.Text, true );
                    break;

                case 2:
                case 3:
                case 8:
                    strLine.Append_Name( SqlContribution.sqlvoter.FirstName.Text, true );
                    break;

                case 4:
                case 20:
                    strLine.Append_Name( SqlContribution.sqlvoter.FirstName.Text, true );
                    break;

                case 7:
                    strLine.Append_Name( SqlContribution.sqlvoter.FirstName.Text, true );
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set\nPlease verify voter id. " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text );
                    break;
            }

            return strLine.ToString();
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Contributor( string str )
        {
            // Last or(first,title,middle,suffix)
            FecLine strLine = new FecLine( context );
            string strl = "";
            string strf = "";
            string strt = "";
            string strm = "";
            string strs = "";
            ExtCore.ExtCore_Util.ExtractNameParts( context, str, ref strt, ref strf, ref strm, ref strl, ref strs );
            strLine.Append_Name( strl, true );
            strLine.Append_Name( strf, true );
            strLine.Append_Name( strm, false );
            strLine.Append_Name( strt, true );
            strLine.Append_Name( strs, true );
            return strLine.ToString();
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Contributor( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " Id=" + SqlContribution.sqlvoter.ContactId.Data + " is too long." );
            }

            if ( str.Length == 0 )
            {
                if ( SqlContribution.sqlvoter.FirstName.Text.Length == 0 || SqlContribution.sqlvoter.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " Id=" + SqlContribution.sqlvoter.ContactId.Data + " is too short." );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Lender( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "FM3 Sch_A", strColumnName + " for " + SqlLender.CompanyName.Text + " " + SqlLender.FirstName.Text + " " + SqlLender.LastName.Text + " Id=" + SqlLender.LenderId.Data + " is too long.", SqlLender );
            }

            if ( str.Length == 0 )
            {
                if ( SqlLender.CompanyName.Text.Length == 0 || SqlLender.FirstName.Text.Length == 0 || SqlLender.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "FM3 Sch_A", strColumnName + " for lender " + SqlLender.CompanyName.Text + " " + SqlLender.FirstName.Text + " " + SqlLender.LastName.Text + " Id=" + SqlLender.LenderId.Data + " is too short.", SqlLender );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_OriginalMemo( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, strColumnName + " for " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data + " is too long." ,sqlcontribution_OriginalRE.sqlvoter );
            }

            if ( str.Length == 0 )
            {
                if ( sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0 || sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, strColumnName + " for voter " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text + " Id=" + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data + " is too short.", sqlcontribution_OriginalRE.sqlvoter );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Partnership( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " Id=" + sqlcontribution_Partnership.sqlvoter.ContactId.Data + " is too long." );
            }

            if ( str.Length == 0 )
            {
                if ( sqlcontribution_Partnership.sqlvoter.FirstName.Text.Length == 0 || sqlcontribution_Partnership.sqlvoter.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for voter " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text + " Id=" + sqlcontribution_Partnership.sqlvoter.ContactId.Data + " is too short." );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Receipts( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for " + SqlReceipt.sqlpayer.FirstName.Text + " " + SqlReceipt.sqlpayer.LastName.Text + " Id=" + SqlReceipt.sqlpayer.PayerId.Data + " is too long." );
            }

            if ( str.Length == 0 )
            {
                if ( SqlReceipt.sqlpayer.CompanyName.Text.Length == 0 || SqlReceipt.sqlpayer.FirstName.Text.Length == 0 || SqlReceipt.sqlpayer.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payer " + SqlReceipt.sqlpayer.CompanyName.Text + " " + SqlReceipt.sqlpayer.FirstName.Text + " " + SqlReceipt.sqlpayer.LastName.Text + " Id=" + SqlReceipt.sqlpayer.PayerId.Data + " is too short." );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Refunds( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for " + SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data + " is too long." );
            }

            if ( str.Length == 0 )
            {
                if ( SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0 || SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text.Length == 0 || SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for payee " + SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text + " Id=" + SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data + " is too short." );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Transferer()
        {
            // Last or(first,title,middle,suffix)
            FecLine strLine = new FecLine( context );
            if ( SqlTransferIn.sqltransferer.CommitteeName.Text != "" )
            {
                strLine.Append_Name( SqlTransferIn.sqltransferer.CommitteeName.Text, true );
            }
            else
            {
                strLine.Append_Name( SqlTransferIn.sqltransferer.LastName.Text, true );
                strLine.Append_Name( SqlTransferIn.sqltransferer.FirstName.Text, true );
            }

            return strLine.ToString();
        }

        //--------------------------------------------------------------------------------------------------
        public string BuildName_Transferer( int intLength, string str, string strColumnName )
        {
            if ( str.Length > intLength )
            {
                str = str.Substring( 0, intLength - 1 );
                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for " + SqlTransferIn.sqltransferer.CommitteeName.Text + " " + SqlTransferIn.sqltransferer.FirstName.Text + " " + SqlTransferIn.sqltransferer.LastName.Text + " Id=" + SqlTransferIn.sqltransferer.TransfererId.Data + " is too long." );
            }

            if ( str.Length == 0 )
            {
                if ( SqlTransferIn.sqltransferer.CommitteeName.Text.Length == 0 || SqlTransferIn.sqltransferer.FirstName.Text.Length == 0 || SqlTransferIn.sqltransferer.LastName.Text.Length == 0 )
                {
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", strColumnName + " for transferer " + SqlTransferIn.sqltransferer.CommitteeName.Text + " " + SqlTransferIn.sqltransferer.FirstName.Text + " " + SqlTransferIn.sqltransferer.LastName.Text + " Id=" + SqlTransferIn.sqltransferer.TransfererId.Data + " is too short." );
                }
            }

            return str;
        }

        //--------------------------------------------------------------------------------------------------
        public void FindAggregete()
        {
            // Round to data, aggregate persons actions
            if ( intLastVoterId == SqlContribution.ContactId.Data )
            {
                // Once marked exempt, not counted.
                if ( SqlContribution.ExemptLegalServiceFlag.Data == true )
                {
                    return;
                }

                // Prior puresly payroll, generate separate, otherwise aggregate
                if ( SqlContribution.PaymentMethodId.Data == 8 )
                {
                    if ( SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data )
                    {
                        intPayrollCount += 1;
                        decAggregatePayrollAmount += SqlContribution.Amount.Data;
                    }
                }

                decAggregateAmount += SqlContribution.Amount.Data; // This has some exceptions on Redesignated, Reattrib ...
            }
            else
            {
                if ( SqlContribution.ExemptLegalServiceFlag.Data == true )
                {
                    decAggregateAmount = decimal.Zero;
                }
                else
                {
                    if ( SqlContribution.PaymentMethodId.Data == 8 )
                    {
                        if ( SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data )
                        {
                            intPayrollCount = 1;
                            decAggregatePayrollAmount = SqlContribution.Amount.Data;
                        }
                        else
                        {
                            intPayrollCount = 0;
                            decAggregatePayrollAmount = decimal.Zero;
                        }
                    }
                    else
                    {
                        intPayrollCount = 0;
                        decAggregatePayrollAmount = decimal.Zero;
                    }

                    decAggregateAmount = SqlContribution.Amount.Data; // This has some exceptions on Redesignated, Reattrib ...
                }
            }

            intLastVoterId = SqlContribution.ContactId.Data;
            intLastVoterId_Payroll = intLastVoterId;
        }

        //--------------------------------------------------------------------------------------------------
        public void FindAggregete_OriginalRE()
        {
            if ( sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data )
            {
                return;
            }

            AggregateAmountOriginalRe = sqlcontribution_OriginalRE.Amount.Data;
        }

        //--------------------------------------------------------------------------------------------------
        public void FindAggregete_Partnership()
        {
            TrlCore.TrlCore_SqlTable_Contribution sqlt;
            decPartnership_AggregateAmount = decimal.Zero;
            sqlt = new TrlCore.TrlCore_SqlTable_Contribution( context );
            sqlt.SelectAll();
            sqlt.strWhere = "CL010568>=" + sqlt.WrapDate( SqlDisc.CycleBeginDate.Data.ToString( "MM/dd/yyyy" ) + " 00:00:00" ) + " AND CL010568<=" + sqlt.WrapDate( sqlcontribution_Partnership.ContributionDate.Data.ToString( "G" ) ) + " AND CL010562<=" + sqlcontribution_Partnership.ContributionId.Data + " AND CL010595 = " + sqlcontribution_Partnership.ContactId.Data;
            sqlt.strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd( context, sqlt.strWhere, sqlt.CommitteeId, "<=", 1 );
            sqlt.strOrder = "CL010595,CL010568";
            sqlt.SqlLoad();
            for ( int r = 0; r < sqlt.dtable.Rows.Count; r++ )
            {
                sqlt.GetData( r );
                decPartnership_AggregateAmount += sqlt.Amount.Data;
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Contributions()
        {
            decAggregateAmount = 0;
            FormType = "";
            intLastVoterId = 0;

            System.Console.WriteLine("sch a 3x in get contributions - Contribution count:" + SqlContribution.dtable.Rows.Count);
            
            if (SqlContribution.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Contribution Totals", SqlContribution.dtable.Rows.Count);
                for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    SqlContribution.GetData(i);
                    flgAggregatePayroll = false;
                    if (intLastVoterId_Payroll != SqlContribution.ContactId.Data)  // True if new voter
                    {
                        intLastVoterId_Payroll = SqlContribution.ContactId.Data; // Next one won't new
                        if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data && decAggregatePayrollAmount > decimal.Zero) // Generate aggregated payroll deduction
                        {
                            i--;
                            SqlContribution.GetData(i);
                            Get_Contributions_Payroll();
                            continue;
                        }
                    }

                    if (SqlContribution.PaymentMethodId.Data != 9)
                    {
                        strEntityType = "";
                        FindAggregete();
                        if (SqlContribution.PaymentMethodId.Data != 10)
                        {
                            if (SqlContribution.PaymentMethodId.Data == 8) // payroll aggregate operation - last record (e.g. 1, 2, ... n)
                            {
                                if (SqlContribution.dtable.Rows.Count == (i + 1)) // Another last line, beware if the last record wasn't a payroll.
                                {
                                    if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data && decAggregatePayrollAmount > decimal.Zero)
                                    {
                                        Get_Contributions_Payroll();
                                    }
                                }
                            }
                            else
                            {
                                if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data) // Ignore earlier midyear items
                                {
                                    if (SqlContribution.EarmarkGoingOutFlag.Data)
                                    {
                                        SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlContribution.CandidateXId.Data);
                                        strCanName = SqlCandidate.LastFirstMiddleName.Text;
                                        strCanState = SqlCandidate.CandidateOfficeState.Text;
                                        strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                                        switch (strCanOffice)
                                        {
                                            case "H":
                                                strCanOffice = "House";
                                                break;

                                            case "S":
                                                strCanOffice = "Senate";
                                                break;

                                            case "P":
                                                strCanOffice = "President";
                                                break;

                                            case "C":
                                                strCanOffice = "Committee";
                                                break;

                                            default:
                                                strCanOffice = "";
                                                break;
                                        }
                                    }

                                    switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
                                    {
                                        case 1:
                                        case 5:
                                            FormType = "SA11Ai";
                                            strEntityType = "IND";
                                            if (SqlContribution.ForceItemization.Data == true)
                                            {
                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                Get_Contributions_ActionNew();
                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                {
                                                    strParentFormType = FormType;
                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                }
                                            }
                                            else
                                            {
                                                if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || ExtCore.ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                                                {
                                                    TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                    Get_Contributions_ActionNew();
                                                    if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                    {
                                                        strParentFormType = FormType;
                                                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                    }
                                                }
                                                else
                                                {
                                                    if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                                                    {
                                                        if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                        {
                                                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                            Get_Contributions_ActionNew();
                                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                            {
                                                                strParentFormType = FormType;
                                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (SqlContribution.Amount.Data < decimal.Zero)
                                                        {
                                                            if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                                {
                                                                    strParentFormType = FormType;
                                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // We don't forward earmark in because those belong originally at the organization that the funds originated from (e.g. parent's report, partnership) and not us

                                                            // Earmark Going Out: Report an expenditure, so only pass this one along as a sched A
                                                            if (SqlContribution.EarmarkGoingOutFlag.Data == true)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                                {
                                                                    strParentFormType = FormType;
                                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            break;

                                        case 2:
                                            FormType = "SA11Ai";
                                            strEntityType = "ORG";
                                            if (SqlContribution.ForceItemization.Data == true)
                                            {
                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                Get_Contributions_ActionNew();
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }
                                            else
                                            {
                                                if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                                                {
                                                    TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                    Get_Contributions_ActionNew();
                                                    strParentFormType = FormType;
                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                }
                                                else
                                                {
                                                    if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                                                    {
                                                        if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                        {
                                                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                            Get_Contributions_ActionNew();
                                                            strParentFormType = FormType;
                                                            Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (SqlContribution.Amount.Data < decimal.Zero)
                                                        {
                                                            if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                                strParentFormType = FormType;
                                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // We don't forward-earmark-in because those belong originally at the organization that the funds originated from (e.g. parent's report, partnership) and not us

                                                            // Earmark Going Out: Report an expenditure, so only pass this one along as a sched A
                                                            if (SqlContribution.EarmarkGoingOutFlag.Data == true)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            break;

                                        case 3:
                                            FormType = "SA11Ai";
                                            strEntityType = "ORG";
                                            if (SqlContribution.ForceItemization.Data == true)
                                            {
                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                Get_Contributions_ActionNew();
                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                {
                                                    strParentFormType = FormType;
                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                }
                                            }
                                            else
                                            {
                                                if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                                                {
                                                    TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                    Get_Contributions_ActionNew();
                                                    if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                    {
                                                        strParentFormType = FormType;
                                                        Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                    }
                                                }
                                                else
                                                {
                                                    if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
                                                    {
                                                        if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                        {
                                                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                            Get_Contributions_ActionNew();
                                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                            {
                                                                strParentFormType = FormType;
                                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (SqlContribution.Amount.Data < decimal.Zero)
                                                        {
                                                            if ((decAggregateAmount + decimal.Negate(SqlContribution.Amount.Data)) > SqlDisc.FECContributionItemizedLevel.Data)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                                {
                                                                    strParentFormType = FormType;
                                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // We don't forward earmark in because those belong originally at the organization that the funds originated from (e.g. parent's report, partnership) and not us

                                                            // Earmark Going Out: Report an expenditure, so only pass this one along as a sched A
                                                            if (SqlContribution.EarmarkGoingOutFlag.Data == true)
                                                            {
                                                                TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                                                Get_Contributions_ActionNew();
                                                                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                                                {
                                                                    strParentFormType = FormType;
                                                                    Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            break;

                                        case 6:
                                            FormType = "SA11Ai";
                                            strEntityType = "CAN";
                                            TranID = "SA11Ai-CN" + SqlContribution.ContributionId.Data.ToString();
                                            Get_Contributions_ActionNew();
                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                            {
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }

                                            break;

                                        case 8:
                                            FormType = "SA11C";
                                            strEntityType = "PAC";
                                            TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                                            Get_Contributions_ActionNew();
                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                            {
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }

                                            break;

                                        case 20:
                                            FormType = "SA11C";
                                            strEntityType = "COM";
                                            TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                                            Get_Contributions_ActionNew();
                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                            {
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }

                                            break;

                                        case 4:
                                            FormType = "SA11C";
                                            strEntityType = "CCM";
                                            TranID = "SA11C-CN" + SqlContribution.ContributionId.Data.ToString();
                                            Get_Contributions_ActionNew();
                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                            {
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }

                                            break;

                                        case 7:
                                            FormType = "SA11B";
                                            strEntityType = "CCM";
                                            TranID = "SA11B-CN" + SqlContribution.ContributionId.Data.ToString();
                                            Get_Contributions_ActionNew();
                                            if (SqlContribution.FlagEarmarkIncoming.Data == true)
                                            {
                                                strParentFormType = FormType;
                                                Get_Contributions_Partnership(SqlContribution.ContributionId.Data);
                                            }

                                            break;

                                        default:
                                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Error: Contributor type ID not set. Please verify voter", SqlContribution.sqlvoter);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Contributions_ActionNew()
        {
            if (SqlContribution.Reattributed.Data == true || SqlContribution.Redesignated.Data == true)
            {
                string TranID_save = TranID;
                FormTypeSaved = FormType;
                Get_Contributions_OriginalRE();
                FormType = FormTypeSaved;
                TranID = TranID_save;
            }

            GenerateSwitch();
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Contributions_OriginalRE()
        {
            int Id;
            sqlcontribution_OriginalRE = new TrlCore.TrlCore_SqlTable_Contribution( context );
            sqlcontribution_OriginalRE.Join_Voter();
            sqlcontribution_OriginalRE.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution_OriginalRE.JoinOuter_Election();
            sqlcontribution_OriginalRE.sqlvoter.JoinOuter_Candidate();
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.ContactId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.BirthDate );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.ConduitFlag );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.Employer );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.Occupation );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.FirstName );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.PhoneHome );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.JobTitle );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.LastName );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.LobbyistFlag );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.Sex );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.Suffix );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.Title );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.VoterNumber );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.EntityFilerId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.CandidateXid );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.MiddleName );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2 );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street3 );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetFraction );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetName );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetNumber );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.County );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.SD );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.AccountFecTypeId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.Amount );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.AmountAfterRefunds );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.CandidateXId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.CheckNumber );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.CommitteeId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.ContributionDate );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.ContributionId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.ElectionId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.MemoText );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.NonMonetaryDescription );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.PartnerCtrId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.PartnerCtrPercentage );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.PaymentMethodId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.ContactId );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.ExemptLegalServiceFlag );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.EarmarkGoingOutFlag );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.FlagEarmarkIncoming );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.Reattributed );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.Redesignated );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlelection.ElectionFECCode );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlelection.ElectionName );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqlcandidate.CandidateOfficeTypeCode );
            sqlcontribution_OriginalRE.SelectColumn( sqlcontribution_OriginalRE.sqlvoter.sqlcandidate.CandidateOfficeState );
            if ( SqlContribution.Reattributed.Data == true )
            {
                Id = SqlContribution.ReattributedContribId.Data;
            }
            else if ( SqlContribution.Redesignated.Data == true )
            {
                Id = SqlContribution.RedesignatedContribId.Data;
            }
            else
            {
                return;
            }

            sqlcontribution_OriginalRE.AltWhere( sqlcontribution_OriginalRE.ContributionId, "=", Id );
            sqlcontribution_OriginalRE.AltWhereAnd( sqlcontribution_OriginalRE.CommitteeId, "=", 1 );
            sqlcontribution_OriginalRE.SqlLoad();
            if ( sqlcontribution_OriginalRE.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data )
            {
                return;
            }

            sqlcontribution_OriginalRE.AltWhereDateRange( sqlcontribution_OriginalRE.ContributionDate, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data );
            sqlcontribution_OriginalRE.AltWhereAnd( sqlcontribution_OriginalRE.CommitteeId, "<=", 1 );
            sqlcontribution_OriginalRE.AltWhereAnd( sqlcontribution_OriginalRE.ContactId, "=", sqlcontribution_OriginalRE.ContactId.Data );
            sqlcontribution_OriginalRE.strOrder = sqlcontribution_OriginalRE.sqlvoter.LastName.SqlColName + "," + sqlcontribution_OriginalRE.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568,CL010562";
            sqlcontribution_OriginalRE.SqlLoad( null, true );

            AggregateAmountOriginalRe = decimal.Zero;
            for ( int r = 0; r < sqlcontribution_OriginalRE.dtable.Rows.Count; r++ )
            {
                sqlcontribution_OriginalRE.GetData( r );
                FindAggregete_OriginalRE();
                if ( sqlcontribution_OriginalRE.ContributionId.Data == Id )
                {
                    FormType = "ORIGINALMEMO";
                    if ( sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data )
                    {
                        SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound( sqlcontribution_OriginalRE.CandidateXId.Data );
                        strCanName = SqlCandidate.LastFirstMiddleName.Text;
                        strCanState = SqlCandidate.CandidateOfficeState.Text;
                        strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                        switch ( strCanOffice )
                        {
                            case "H":
                                strCanOffice = "House";
                                break;

                            case "S":
                                strCanOffice = "Senate";
                                break;

                            case "P":
                                strCanOffice = "President";
                                break;

                            case "C":
                                strCanOffice = "Committee";
                                break;

                            default:
                                strCanOffice = "";
                                break;
                        }
                    }

                    switch ( sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data )
                    {
                        case 1:
                        case 5:
                            EntityTypeOriginalRE = "IND";
                            strOriginalREFormType = "SA11Ai";
                            if ( AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data )
                            {
                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                GenerateSwitch();
                                if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                {
                                    strParentFormType = strOriginalREFormType;
                                }
                            }
                            else
                            {
                                if ( sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data )
                                {
                                    TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    GenerateSwitch();
                                    if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else
                                {
                                    if ( sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data )
                                    {
                                        if ( ( AggregateAmountOriginalRe + decimal.Negate( sqlcontribution_OriginalRE.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                                        {
                                            TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                            GenerateSwitch();
                                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                            {
                                                strParentFormType = strOriginalREFormType;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ( sqlcontribution_OriginalRE.Amount.Data < decimal.Zero )
                                        {
                                            if ( ( AggregateAmountOriginalRe + decimal.Negate( sqlcontribution_OriginalRE.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                                {
                                                    strParentFormType = strOriginalREFormType;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ( sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true )
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                                {
                                                    strParentFormType = strOriginalREFormType;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;

                        case 2:
                            EntityTypeOriginalRE = "ORG";
                            strOriginalREFormType = "SA11Ai";
                            if ( AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data )
                            {
                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                GenerateSwitch();
                                strParentFormType = strOriginalREFormType;
                            }
                            else
                            {
                                if ( sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data )
                                {
                                    TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    GenerateSwitch();
                                    strParentFormType = strOriginalREFormType;
                                }
                                else
                                {
                                    if ( sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data )
                                    {
                                        if ( ( AggregateAmountOriginalRe + decimal.Negate( sqlcontribution_OriginalRE.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                                        {
                                            TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                            GenerateSwitch();
                                            strParentFormType = strOriginalREFormType;
                                        }
                                    }
                                    else
                                    {
                                        if ( sqlcontribution_OriginalRE.Amount.Data < decimal.Zero )
                                        {
                                            if ( ( AggregateAmountOriginalRe + decimal.Negate( sqlcontribution_OriginalRE.Amount.Data ) ) >= SqlDisc.FECContributionItemizedLevel.Data )
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                strParentFormType = strOriginalREFormType;
                                            }
                                        }
                                        else
                                        {
                                            if ( sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true )
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            break;

                        case 3:
                            {
                                EntityTypeOriginalRE = "ORG";
                                strOriginalREFormType = "SA11Ai";
                                if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data)
                                {
                                    TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    GenerateSwitch();
                                    if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                        strParentFormType = strOriginalREFormType;
                                    }
                                }
                                else
                                {
                                    if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
                                    {
                                        TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        GenerateSwitch();
                                        if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                            strParentFormType = strOriginalREFormType;
                                        }
                                    }
                                    else
                                    {
                                        if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data)
                                        {
                                            if ((AggregateAmountOriginalRe + decimal.Negate(sqlcontribution_OriginalRE.Amount.Data)) >= SqlDisc.FECContributionItemizedLevel.Data)
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                                {
                                                    strParentFormType = strOriginalREFormType;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // We don't forward earmark in because those belong originally at the organization that the funds originated from (e.g. parent's report, partnership) and not us

                                            // Earmark Going Out: Report an expenditure, so only pass this one along as a sched A
                                            if ( sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true )
                                            {
                                                TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                                GenerateSwitch();
                                                if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                                                {
                                                    strParentFormType = strOriginalREFormType;
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                            }

                        case 6:
                            strOriginalREFormType = "SA11D";
                            EntityTypeOriginalRE = "CAN";
                            TranID = "SA11D-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                            GenerateSwitch();
                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                            {
                                strParentFormType = strOriginalREFormType;
                            }

                            break;

                        case 8:
                            strOriginalREFormType = "SA11C";
                            EntityTypeOriginalRE = "PAC";
                            TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                            GenerateSwitch();
                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                            {
                                strParentFormType = strOriginalREFormType;
                            }

                            break;

                        case 20:
                            strOriginalREFormType = "SA11C";
                            EntityTypeOriginalRE = "COM";
                            TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                            GenerateSwitch();
                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                            {
                                strParentFormType = strOriginalREFormType;
                            }

                            break;

                        case 4:
                            strOriginalREFormType = "SA11C";
                            EntityTypeOriginalRE = "CCM";
                            TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                            GenerateSwitch();
                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                            {
                                strParentFormType = strOriginalREFormType;
                            }

                            break;

                        case 7:
                            strOriginalREFormType = "SA11B";
                            EntityTypeOriginalRE = "CCM";
                            TranID = "SA11B-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                            GenerateSwitch();
                            if ( sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true )
                            {
                                strParentFormType = strOriginalREFormType;
                            }

                            break;

                        default:
                            FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Error: Contributor type ID not set. Please verify voter", sqlcontribution_OriginalRE.sqlvoter );
                            break;
                    }

                    return;
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Contributions_Partnership( int intId )
        {
            sqlcontribution_Partnership = new TrlCore.TrlCore_SqlTable_Contribution( context );
            sqlcontribution_Partnership.Join_Voter();
            sqlcontribution_Partnership.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.BirthDate );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.ConduitFlag );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.ContributorTypeId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.Employer );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.Occupation );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.FirstName );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.PhoneHome );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.JobTitle );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.LastName );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.LobbyistFlag );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.EntityFilerId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.CandidateXid );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.Sex );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2 );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3 );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.City );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.State );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.StreetFraction );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.StreetName );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.StreetNumber );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.County );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.sqladdressHome.SD );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.Suffix );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.Title );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.ContactId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.VoterNumber );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.sqlvoter.MiddleName );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.AccountFecTypeId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.Amount );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.AmountAfterRefunds );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.CandidateXId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.CheckNumber );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.CommitteeId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.ContributionDate );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.ContributionId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.ElectionId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.MemoText );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.NonMonetaryDescription );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.PartnerCtrId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.PartnerCtrPercentage );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.PaymentMethodId );
            sqlcontribution_Partnership.SelectColumn( sqlcontribution_Partnership.ContactId );
            sqlcontribution_Partnership.strWhere = "CL011198 = " + intId;
            sqlcontribution_Partnership.strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd( context, sqlcontribution_Partnership.strWhere, sqlcontribution_Partnership.CommitteeId, "<=", 1 );
            sqlcontribution_Partnership.SqlLoad();
            decPartnership_AggregateAmount = decimal.Zero;
            FormType = "PARTNERSHIP";
            if ( sqlcontribution_Partnership.dtable.Rows.Count > 0 )
            {
                for ( int i = 0; i < sqlcontribution_Partnership.dtable.Rows.Count; i++ )
                {
                    sqlcontribution_Partnership.GetData( i );
                    strEntityType = "";
                    FindAggregete_Partnership();
                    if ( sqlcontribution_Partnership.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data )
                    {
                        switch ( sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data )
                        {
                            case 1:
                            case 5:
                                FormType = "PARTNERSHIP";
                                strEntityType = "IND";
                                TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                if ( decPartnership_AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data )
                                {
                                    GenerateSwitch();
                                }

                                break;

                            case 3:
                                FormType = "PARTNERSHIP";
                                strEntityType = "ORG";
                                TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 6:
                                FormType = "PARTNERSHIP";
                                strEntityType = "CAN";
                                TranID = "SA11D-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 8:
                                FormType = "PARTNERSHIP";
                                strEntityType = "PAC";
                                TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 20:
                                FormType = "PARTNERSHIP";
                                strEntityType = "COM";
                                TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 4:
                                FormType = "PARTNERSHIP";
                                strEntityType = "CCM";
                                TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 7:
                                FormType = "PARTNERSHIP";
                                strEntityType = "CCM";
                                TranID = "SA11B-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                GenerateSwitch();
                                break;

                            case 2:
                            default:
                                FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type ID not set\nPlease verify voter id. " + sqlcontribution_Partnership.ContactId.Data.ToString() );
                                break;
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Contributions_Payroll()
        {
            // Only the IND had a payroll methods
            switch ( SqlContribution.sqlvoter.ContributorTypeId.Data )
            {
                case 1:
                case 5:
                    FormType = "SA11Ai";
                    strEntityType = "IND";
                    TranID = "SA11Ai-CNP" + SqlContribution.ContributionId.Data.ToString();
                    flgAggregatePayroll = true;
                    GenerateSwitch();
                    break;

                default:
                    FecReport.AddWarning( ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Contributor type not valid for payrole deduction\nPlease verify voter id. ", SqlContribution.sqlvoter );
                    break;
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Loans()
        {
            int intLastId = 0;

            decAggregateAmount = decimal.Zero;
            if (SqlLoan.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Loan", SqlLoan.dtable.Rows.Count);
                for (int j = 0; j < SqlLoan.dtable.Rows.Count; j++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(j);

                    // Initial Loans need to be cleared, no reporting on them, only repeat management
                    if (SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        strcity = SqlLoan.sqllender.sqlzipcode.City.Text;
                        strstate = SqlLoan.sqllender.sqlzipcode.State.Text;

                        if (!SqlLoan.FECMemoFlag.Data)
                        {
                            // Generate an aggregate amount for report A13, 14.
                            if (intLastId == SqlLoan.LoanId.Data)
                            {
                                decAggregateAmount += SqlLoan.Amount.Data;
                            }
                            else
                            {
                                decAggregateAmount = SqlLoan.Amount.Data;
                            }

                            intLastId = SqlLoan.LoanId.Data;
                        }

                        switch (SqlLoan.sqllender.CreditorTypeCode.Text)
                        {
                            case "CAN":
                                FormType = "SA13";
                                TranID = "SA13-LN" + SqlLoan.LoanId.Data.ToString();
                                strEntityType = "CAN";
                                break;

                            case "OTH":
                            case "EMP":
                                FormType = "SA13";
                                TranID = "SA13-LN" + SqlLoan.LoanId.Data.ToString();
                                strEntityType = "IND";
                                break;

                            case "ICV":
                            case "UCV":
                                FormType = "SA13";
                                TranID = "SA13-LN" + SqlLoan.LoanId.Data.ToString();
                                strEntityType = "ORG";
                                break;

                            default:
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Error: Loan Creditor type ID not set. Please verify Loan id (" + SqlLoan.LoanId.Data.ToString() + ")", SqlLoan.sqllender);
                                break;
                        }

                        GenerateSwitch();
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Offsets()
        {
            int Id = 0;
            decAggregateAmount = decimal.Zero;
            strFecCandidateOffice = " ";
            FecReport.SetProgress_Current("Expenditure Refund", SqlExpenditureRefund.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditureRefund.dtable.Rows.Count; i++)
            {
                SqlExpenditureRefund.GetData(i);
                FecReport.GetProgress_Current();
                if (SqlExpenditureRefund.AccountFecTypeId.Data == 1)
                {
                    strEntityType = "";
                    if (Id == SqlExpenditureRefund.PayeeId.Data)
                    {
                        decAggregateAmount += SqlExpenditureRefund.Amount.Data;
                    }
                    else
                    {
                        decAggregateAmount = SqlExpenditureRefund.Amount.Data;
                    }

                    Id = SqlExpenditureRefund.PayeeId.Data;

                    // Aggregated to top point, process within range
                    if (SqlExpenditureRefund.Date.Data >= SqlDisc.PeriodStartDate.Data && decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        // Candidate ID missing, just some error tracking at this point.
                        if (SqlExpenditureRefund.sqlinvoice.CandidateXId.Data > 0)
                        {
                            if (SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlExpenditureRefund.sqlinvoice.CandidateXId.Data) == 0)
                            {
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Candidate ID not correct for Invoice (" + SqlExpenditureRefund.InvoiceId.Data + ")", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                            }
                        }

                        // Entity Type based on payee, a committee in a refund transaction, send as expenditure refund.
                        switch (SqlExpenditureRefund.sqlinvoice.sqlpayee.EntityTypeCode.Text)
                        {
                            case "CAN":
                                if (SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode.Text == "24K")
                                {
                                    FormType = "SA16";
                                    TranID = "SA16-ER" + SqlExpenditureRefund.RefundId.Data;
                                }
                                else
                                {
                                    FormType = "SA15";
                                    TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                }

                                strEntityType = "CAN";
                                TransactionCode = "17Z";
                                break;

                            case "CCM":
                                if (SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode.Text == "24K")
                                {
                                    FormType = "SA16";
                                    TranID = "SA16-ER" + SqlExpenditureRefund.RefundId.Data;
                                }
                                else
                                {
                                    FormType = "SA15";
                                    TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                }

                                strEntityType = "CCM";
                                TransactionCode = "17Z";
                                break;

                            case "COM":
                                if (SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode.Text == "24K")
                                {
                                    FormType = "SA16";
                                    TranID = "SA16-ER" + SqlExpenditureRefund.RefundId.Data;
                                }
                                else
                                {
                                    FormType = "SA15";
                                    TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                }

                                strEntityType = "COM";
                                TransactionCode = "17Z";
                                break;

                            case "IND":
                                FormType = "SA15";
                                strEntityType = "IND";
                                TransactionCode = "17Y";
                                TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                break;

                            case "ORG":
                                FormType = "SA15";
                                strEntityType = "ORG";
                                TransactionCode = "17Y";
                                TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                break;

                            case "PAC":
                                if (SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode.Text == "24K")
                                {
                                    FormType = "SA16";
                                    TranID = "SA16-ER" + SqlExpenditureRefund.RefundId.Data;
                                }
                                else
                                {
                                    FormType = "SA15";
                                    TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                }

                                strEntityType = "PAC";
                                TransactionCode = "17Z";
                                TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                break;

                            case "PTY":
                                FormType = "SA15";
                                strEntityType = "PTY";
                                TransactionCode = "17Z";
                                TranID = "SA15-ER" + SqlExpenditureRefund.RefundId.Data;
                                break;

                            default:
                                FormType = "SA15"; // Adding default of 15
                                break;
                        }

                        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.Street.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing required payee's (Street Line 1)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                        }

                        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.City.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing required payee's (City)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                        }

                        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.State.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing required payee's (State)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                        }

                        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Trim() == "")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), FormType, "Missing required payee's (Zipcode)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                        }

                        GenerateSwitch();
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_Other_Receipts()
        {
            int intLastId = 0;
            decAggregateAmount = decimal.Zero;
            FecReport.SetProgress_Current("Receipts", SqlReceipt.dtable.Rows.Count);
            for (int i = 0; i < SqlReceipt.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlReceipt.GetData(i);
                strEntityType = "";
                if (intLastId == SqlReceipt.PayerId.Data)
                {
                    decAggregateAmount += SqlReceipt.Amount.Data;
                }
                else
                {
                    decAggregateAmount = SqlReceipt.Amount.Data;
                }

                intLastId = SqlReceipt.PayerId.Data;
                if (SqlReceipt.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    // Receipts don't aggregate today either.
                    if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || SqlReceipt.ForceDisclosureReport.Data)
                    {
                        FormType = "SA17";
                        TranID = "SA17-RC" + SqlReceipt.ReceiptId.Data.ToString();
                        strcity = SqlReceipt.sqlpayer.sqlzipcode.City.Text;
                        strstate = SqlReceipt.sqlpayer.sqlzipcode.State.Text;

                        // Don't have a person's dropdown for payers, so checking for
                        // company name presence is the workaround ... for now.
                        if (SqlReceipt.sqlpayer.CompanyName.Text.Trim() != "")
                        {
                            strEntityType = "ORG";
                        }
                        else
                        {
                            strEntityType = "IND";
                        }

                        GenerateSwitch();
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------------------
        public void Get_TransfersFromOtherCommittees()
        {
            int i, ii, intLastId = 0;
            decAggregateAmount = decimal.Zero;
            decAggregateAmountTransferer = decimal.Zero;
            FecReport.SetProgress_Current("Transfer IN", SqlTransferIn.dtable.Rows.Count);
            for (i = 0; i < SqlTransferIn.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlTransferIn.GetData(i);
                if (SqlTransferIn.TransferDate.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    ii = 0;
                    if (intLastId == SqlTransferIn.sqltransferer.TransfererId.Data)
                    {
                        decAggregateAmountTransferer += SqlTransferIn.Amount.Data;
                    }
                    else
                    {
                        decAggregateAmountTransferer = SqlTransferIn.Amount.Data;
                    }

                    intLastId = SqlTransferIn.sqltransferer.TransfererId.Data;
                    strcity = SqlTransferIn.sqltransferer.sqlZipCode.City.Text;
                    strstate = SqlTransferIn.sqltransferer.sqlZipCode.State.Text;
                    FormType = "SA12";
                    TranID = "SA12-TI" + SqlTransferIn.TransferInId.Data.ToString();
                    strEntityType = "CCM";
                    TransactionCode = "18G";
                    boolTransferer = true;
                    GenerateSwitch();
                    intLastVoterId = 0;
                    decAggregateAmount = decimal.Zero;
                    for (int j = 0; j < SqlContribution.dtable.Rows.Count; j++)
                    {
                        SqlContribution.GetData(j);
                        FindAggregete();
                        if (SqlContribution.PaymentMethodId.Data == 9 && SqlContribution.TransferInId.Data == SqlTransferIn.TransferInId.Data)
                        {
                            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
                            {
                                case 1:
                                case 5:
                                    strEntityType = "IND";
                                    break;

                                case 6:
                                    strEntityType = "CAN";
                                    break;

                                case 8:
                                    strEntityType = "PAC";
                                    break;

                                case 4:
                                case 20:
                                    strEntityType = "CCM";
                                    break;

                                case 7:
                                    strEntityType = "CCM";
                                    break;

                                case 2:
                                    strEntityType = "ORG";
                                    break;

                                default:
                                    strEntityType = "IND";
                                    break;
                            }

                            ii = ii + 1;
                            if (decAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || SqlContribution.ForceItemization.Data == true)
                            {
                                FormType = "SA12";
                                TranID = "SA12-TI" + SqlTransferIn.TransferInId.Data.ToString() + "-" + ii.ToString();
                                TransactionCode = "18G";
                                boolTransferer = false;
                                GenerateSwitch();
                            }
                        }
                    }
                }
            }
        }
    }
}
