using ExtCore;
using System;
using System.Data;
using System.Reflection;

namespace TrlCore
{
    // TrlCore_SqlTable_Contribution
    public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable
    {
        public string GetDerivation_AllocationCount()
        {
            string strRelationship = StringFromRelation(context, "CL046747", "=", ContributionId.SqlColName);
            return "(SELECT COUNT (*) FROM TB046743 WHERE " + strRelationship + ")";
        }

        public string GetDerivation_AllocationFund()
        {
            string derivation;
            string strRelationship = StringFromRelation(context, "CL046747", "=", ContributionId.SqlColName);
            derivation = "(SELECT TOP (1) (CL046745) FROM TB046743 JOIN TB046742 ON CL046744=CL046748 WHERE " + strRelationship + " ORDER BY CL046746)";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_AmountAllocatedToFunds()
        {
            string derivation;
            derivation = GetSql_Sum("TB046743", "CL046749", "CL046747");
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_AmountAppliedAgainstPledges()
        {
            string derivation;
            derivation = GetSql_Sum("TB045928", "CL045932", "CL045930");
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_AmountUnallocated()
        {
            return "(CL010666-" + GetDerivation_AmountAllocatedToFunds() + ")";
        }

        public string GetDerivation_ContribDay()
        {
            return "(Day(CL010568))";
        }

        public string GetDerivation_ContribMonth()
        {
            return "(Month(CL010568))";
        }

        public string GetDerivation_ContributionDateShort()
        {
            return "(CONVERT (varchar, CL010568,101))";
        }

        public string GetDerivation_ContribYear()
        {
            string derivation = "(Year(CL010568))";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_ContribYearMonth()
        {
            string derivation = "CAST (YEAR(CL010568) as nvarchar(4)) + '/' + RIGHT ('00'+ CAST (MONTH(CL010568) as nvarchar(2)),2)";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_DateCreated()
        {
            return "NULL";
        }

        public string GetDerivation_Histogram_Amount()
        {
            decimal histogramdecimals = context.global.Histogram_Contribution_Amount;
            if (histogramdecimals < 1M) { histogramdecimals = 1M; }
            decimal small_number = Convert.ToDecimal(".01");
            decimal fraction = histogramdecimals - small_number;
            return "FLOOR ((CL010557 + " + fraction.ToString() + " ) / " + histogramdecimals.ToString() + ") * " + histogramdecimals.ToString();
        }

         public string GetDerivation_MarketNotionExtensionTotal()
        {
            string strRelationship = StringFromRelation(context, _CL_ContributionId, "=", "CL008384");
            return "(SELECT SUM (ROUND ((CL044832*CL045092),2)) FROM TB044823 WHERE " + strRelationship + ")";
        }

        public string GetDerivation_MarketNotionQtyTotal()
        {
            string strRelationship = StringFromRelation(context, _CL_ContributionId, "=", "CL008384");
            return "(SELECT SUM (CL044832) FROM TB044823 WHERE " + strRelationship + ")";
        }

        public string GetDerivation_MatchingContributionsExpected()
        {
            string strRelationship = StringFromRelation(context, ContributionId.SqlColName, "=", "CL046752");
            return "(SELECT SUM (CL046755) FROM TB046750 WHERE " + strRelationship + ")";
        }

        public string GetDerivation_MatchingContributionsReceived()
        {
            string derivation;
            string strRelationship = StringFromRelation(context, _CL_ContributionId, "=", "CL046752");
            derivation = "(SELECT SUM (CL046754) FROM TB046750 WHERE " + strRelationship + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_NonMonetaryRate()
        {
            string derivation = "";
            derivation = "(CASE WHEN " + NonMonetaryItemQuantity.SqlColName + " = 0 THEN 0 ELSE ";
            derivation = derivation + "( " + Amount.SqlColName + "/" + NonMonetaryItemQuantity.SqlColName + " ) END )";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_NotifyCount()
        {
            string derivation;
            string strRelationship = StringFromRelation(context, "CL046770", "=", ContributionId.SqlColName);
            derivation = "(SELECT COUNT (*) FROM TB046767 WHERE " + strRelationship + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        }

        public string GetDerivation_SoftCreditTotal()
        {
            string derivation;
            derivation = GetSql_Sum("TB046767", "CL053780", "CL046770");
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
 
        }

        public override string GetDescription()
        {
            string strData = "";
            if (this.sqlvoter != null)
            {
                strData += sqlvoter.GetFullNameIfSelected();
            }
            strData = strData + " [" + ContributionId.Data.ToString() + "]";
            return strData;
        }

        public string GetFilter(ExtCore_DescObj descobj)
        {
            string strRel = "";

            if (descobj.WhereCommitteeID != 0)
            {
                strRel = StringFromRelationAnd(context, strRel, CommitteeId, "=", descobj.WhereCommitteeID);
            }

            if (descobj.WhereEventID != 0)
            {
                strRel = StringFromRelationAnd(context, strRel, EventId, "=", descobj.WhereEventID);
            }

            if (descobj.WhereElectionID != 0)
            {
                strRel = StringFromRelationAnd(context, strRel, ElectionId, "=", descobj.WhereElectionID);
            }
 
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " descobj.whereelectionid = " + descobj.WhereElectionID.ToString());

            if (descobj.WhereDateFixed)
            {
                if (descobj.WhereDateFromNullValue == false)
                {
                    strRel = StringFromDateFromAnd(context, strRel, ContributionDate, descobj.WhereDateFrom.Date );
                }
                if (descobj.WhereDateToNullValue == false)
                {
                    strRel = StringFromDateToAnd(context, strRel, ContributionDate, descobj.WhereDateTo.Date);
                }
            }
            else
            {
                ExtCore_Enum_DateFilter x = (ExtCore_Enum_DateFilter) descobj.WhereDateSelection;
                if (x == 0 ||
                    x == ExtCore_Enum_DateFilter.OtherDay ||
                    x == ExtCore_Enum_DateFilter.Custom ||
                    x == ExtCore_Enum_DateFilter.CustomGroup ||
                    x == ExtCore_Enum_DateFilter.OtherWeek ||
                    x == ExtCore_Enum_DateFilter.OtherMonth ||
                    x == ExtCore_Enum_DateFilter.OtherQuarter ||
                    x == ExtCore_Enum_DateFilter.OtherYear)
                {
                    //  presumed date values will be provided
                    if (descobj.WhereDateFromNullValue == false)
                    {
                        strRel = StringFromDateFromAnd(context, strRel, ContributionDate, descobj.WhereDateFrom.Date);
                    }
                    if (descobj.WhereDateToNullValue == false)
                    {
                        strRel = StringFromDateToAnd(context, strRel, ContributionDate, descobj.WhereDateTo.Date);
                    }
                }
                else
                {
                    string dateSQL = ExtCore_DateRange.GetSql_Selection(context,ContributionDate.SqlColName, descobj.WhereDateSelection);
                    dateSQL = ExtCore_DateRange.GetSql_ReplaceVariables(context, dateSQL);
                    strRel = StringFromAnd(context, strRel, dateSQL);
                }
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strRel, ExtCore_Debug.GetSourceLoc());
            if (descobj.Where != null)
            {
                strRel = StringFromAnd(context, strRel, descobj.Where);
            }

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strRel = \"" + strRel + "\"");
 
            return strRel;
           
        }

        public TrlCore_SqlTable_Contribution GetReference()
        {
            this.ReferenceCount++;
            return this;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            PropertyInfo[] parmSetInfo = GetType().GetProperties();
            FieldInfo[] parmGetInfo = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (parmSetInfo, parmGetInfo);
        }

        public string GetValue_PaymentMethodName()
        {
            if (PaymentMethodId.Selected == false)
            {
                return "''";
            }

            string answer = "Other";
            switch (PaymentMethodId.Data)
            {
                case 5:
                    answer = "BillForgiven";
                    break;
                case 1:
                    answer = "Cash";
                    break;
                case 2:
                    answer = "Check";
                    break;
                case 3:
                    answer = "CreditCard";
                    break;
                case 7:
                    answer = "Housekeeping";
                    break;
                case 6:
                    answer = "LoanForgiven";
                    break;
                case 4:
                    answer = "NonMonetary";
                    break;
                case 10:
                    answer = "Partnership";
                    break;
                case 8:
                    answer = "PayrollDeduction";
                    break;
                case 99:
                    answer = "Pledge";
                    break;
                case 9:
                    answer = "TransferIn";
                    break;
                default:
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " paymentmethodID break");
                    break;
            }
            return answer;
        }


        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ContactId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("Contribution_Voter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            if (this.sqlvoter != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            base.Join(46344, sqlvoter, ContactId.SqlColName, sqlvoter.ContactId.SqlColName);

            return sqlvoter;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ContactId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("Contribution_Voter")]
        [JoinTableNameAs("Voter_Primary")]
        public TrlCore_SqlTable_Voter Join_Voter_AsPrimary()
        {
            if (this.sqlvoter != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.TableNameAs = "TB008485";
            base.Join(46344, sqlvoter, ContactId.SqlColName, sqlvoter.ContactId.SqlColName);

            return sqlvoter;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ContactId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("Contribution_Voter")]
        [JoinTableNameAs("Voter_SoftCredit")]
        public TrlCore_SqlTable_Voter Join_Voter_AsSoftCredit()
        {
            if (this.sqlvoter != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.TableNameAs = "TB053767";
            base.Join(46344, sqlvoter, ContactId.SqlColName, sqlvoter.ContactId.SqlColName);

            return sqlvoter;
        }

        [JoinOuter]
        [JoinLinkage("ImportReferenceKey", "ImportRecordId")]
        [JoinTableReference("sqlaricont")]
        [JoinIdentity("Contribution_AriCont")]
        public TrlCore_SqlTable_AriCont JoinOuter_AriCont()
        {
            if (this.sqlaricont != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqlaricont = new TrlCore_SqlTable_AriCont(context);
            base.JoinOuter(47116, this.sqlaricont, this.ImportReferenceKey, this.sqlaricont.ImportRecordId);

            return this.sqlaricont;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CandidateXId", "CandidateXId")]
        [JoinTableReference("sqlcandidate")]
        [JoinIdentity("Contribution_Candidate")]
        public TrlCore_SqlTable_Candidate JoinOuter_Candidate()
        {
            if (this.sqlcandidate != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqlcandidate = new TrlCore_SqlTable_Candidate(context);
            base.JoinOuter(54091, this.sqlcandidate, CandidateXId.SqlColName, this.sqlcandidate.CandidateXId.SqlColName);

            return this.sqlcandidate;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CommitteeId", "CommitteeId")]
        [JoinTableReference("sqlcommittee")]
        [JoinIdentity("Contribution_Committee")]
        public TrlCore_SqlTable_Committee JoinOuter_Committee()
        {
            if (this.sqlcommittee != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqlcommittee = new TrlCore_SqlTable_Committee(context);
            base.JoinOuter(47117, this.sqlcommittee, this.CommitteeId.SqlColName, this.sqlcommittee.CommitteeId.SqlColName);

            return this.sqlcommittee;
        }

 
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("DepositId", "DepositId")]
        [JoinTableReference("sqldeposit")]
        [JoinIdentity("Contribution_Deposit")]
        public TrlCore_SqlTable_Deposit JoinOuter_Deposit()
        {
            if (this.sqldeposit != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqldeposit = new TrlCore_SqlTable_Deposit(context);
            base.JoinOuter(47118, this.sqldeposit, this.DepositId, this.sqldeposit.DepositId);

            return this.sqldeposit;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ElectionId", "ElectionId")]
        [JoinTableReference("sqlelection")]
        [JoinIdentity("Contribution_Election")]
        public TrlCore_SqlTable_Election JoinOuter_Election()
        {
            if (this.sqlelection != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqlelection = new TrlCore_SqlTable_Election(context);
            base.JoinOuter(47115, this.sqlelection, this.ElectionId, this.sqlelection.ElectionId);

            return this.sqlelection;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("EventId", "EventId")]
        [JoinTableReference("sqlevent")]
        [JoinIdentity("Contribution_Event")]
        public TrlCore_SqlTable_Event JoinOuter_Event()
        {
            if (this.sqlevent != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqlevent = new TrlCore_SqlTable_Event(context);
            base.JoinOuter(47119, this.sqlevent, this.EventId.SqlColName, this.sqlevent.EventId.SqlColName);

            return this.sqlevent;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("RecurrenceTypeId", "RecurrenceTypeId")]
        [JoinTableReference("sqlrecurrencetype")]
        [JoinIdentity("Contribution_RecurrenceType")]
        public TrlCore_SqlTable_EventRecurrenceType JoinOuter_EventRecurrenceType()
        {
            if (this.sqleventrecurrencetype != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            this.sqleventrecurrencetype = new TrlCore_SqlTable_EventRecurrenceType(context);
            base.JoinOuter(49495, this.sqlrecurrencetype, this.RecurrenceTypeId, this.sqleventrecurrencetype.RecurrenceTypeId);
            return this.sqleventrecurrencetype;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("F3LBundlerID_ContactId", "ContactId")]
        [JoinTableReference("sqlvoter_F3LBundler")]
        [JoinIdentity("Contribution_VoterBundler")]
        [JoinTableNameAs("Voter_Lobbist")]
        public TrlCore_SqlTable_Voter JoinOuter_F3LBundlerID_voterid()
        {
            if (this.sqlvoter_F3LBundler != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlvoter_F3LBundler = new TrlCore_SqlTable_Voter(context);
            sqlvoter_F3LBundler.TableNameAs = "TB046316";
            sqlvoter_F3LBundler.DisplayName = "Bundler";
            base.JoinOuter(46345, sqlvoter_F3LBundler, F3LBundlerID_ContactId.SqlColName, sqlvoter_F3LBundler.ContactId.SqlColName);

            return sqlvoter_F3LBundler;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("MemorialTypeId", "MemorialTypeId")]
        [JoinTableReference("sqlmemorialtype")]
        [JoinIdentity("Contribution_MemorialType")]
        public TrlCore_SqlTable_MemorialType JoinOuter_MemorialType()
        {
            if (this.sqlmemorialtype != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlmemorialtype = new TrlCore_SqlTable_MemorialType(context);
            base.JoinOuter(47120, sqlmemorialtype, MemorialTypeId, sqlmemorialtype.MemorialTypeId);

            return sqlmemorialtype;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("MemorialContactId", "ContactId")]
        [JoinTableReference("sqlvoterMemorial")]
        [JoinIdentity("Contribution_VoterMemorial")]
        [JoinTableNameAs("Voter_Memorial")]
        public TrlCore_SqlTable_Voter JoinOuter_MemorialVoter()
        {
            if (this.sqlvoterMemorial != null)
            {
                throw new ExtCore.ExtCore_Exception("redundant join request");
            }
            sqlvoterMemorial = new TrlCore_SqlTable_Voter(context);
            sqlvoterMemorial.TableNameAs = "TB046122";
            base.JoinOuter(46343, sqlvoterMemorial, MemorialContactId, sqlvoterMemorial.ContactId);
            return sqlvoterMemorial;
        }
    }
}
