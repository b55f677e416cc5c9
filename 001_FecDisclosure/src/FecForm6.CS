using System;
using ExtCore;
using TrlCore;
using System.Text;

namespace FecDisclosure
{
    public class FecForm6 : FecForm
    {

        public FecForm65 FecForm65 { get; set; }

        public FecForm6(TrlCore_Context context, FecReport fecreport)
            : base(context, fecreport)
        {
        }

        public override void Generate()
        {

            this.FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
            FormHeader = new FecFormHeader(this.context, this);
            this.FormHeader.Generate();

            FecFormText = new FecFormText(this.context, FecReport);
            FecFormText.Generate();            

            if (this.SqlDisc.AmendedReport.Data)
            {
                this.SqlForm6.FormType.Text  = "F6A";
                TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate dlg = new TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate();
                this.SqlForm6.OriginalAmendmentDate.Data = Int32.Parse(dlg.ctlDate.Value.ToString("yyyyMMdd"));

            }
            else
            {
                this.SqlForm6.FormType.Text  = "F6N";
            }

            this.SqlForm6.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            this.SqlForm6.CommitteeName.Assign_Truncate( context.global.sqlcommitteeMaster.CommitteeName.Text);
            this.SqlForm6.Street1.Assign_Truncate( context.global.sqlcommitteeMaster.Address1.Text);
            this.SqlForm6.Street2.Assign_Truncate( context.global.sqlcommitteeMaster.Address2.Text);
            this.SqlForm6.City.Assign_Truncate( context.global.sqlcommitteeMaster.City.Text);
            this.SqlForm6.State.Assign_Truncate( context.global.sqlcommitteeMaster.State.Text);
            this.SqlForm6.ZipCode.Assign_Truncate( context.global.sqlcommitteeMaster.ZipCode.Text.Replace("-","")); 
            this.SqlForm6.CandidateFecNumber.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
            this.SqlForm6.newUnuse_oldF6_10.Assign_Truncate( context.global.sqlcommitteeMaster.CandidateName.Text);

            TrlCore_SqlTable_Voter sqlVoter = new TrlCore_SqlTable_Voter(this.context);
            sqlVoter.SelectColumn(sqlVoter.FirstName);
            sqlVoter.SelectColumn(sqlVoter.LastName);
            sqlVoter.SelectColumn(sqlVoter.MiddleName);
            sqlVoter.SelectColumn(sqlVoter.Title);
            sqlVoter.SelectColumn(sqlVoter.Suffix);

            sqlVoter.strWhere = sqlVoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data;
            sqlVoter.Conditional = true;

            int intRetC =  sqlVoter.SqlRead(null);
            if (intRetC == 0)
            {
                this.SqlForm6.CandidateLastName.Assign_Truncate(sqlVoter.LastName.Text);
                this.SqlForm6.CandidateFirstName.Assign_Truncate(sqlVoter.FirstName.Text);            
                this.SqlForm6.CandidateMiddleName.Assign_Truncate(sqlVoter.MiddleName.Text);
                this.SqlForm6.CandidatePrefix.Assign_Truncate(sqlVoter.Title.Text);
                this.SqlForm6.CandidateSuffix.Assign_Truncate(sqlVoter.Suffix.Text);
            }
            else
            {
                string strTitle = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";

                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strTitle, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);

                this.SqlForm6.CandidateLastName.Assign_Truncate( strLastName);
                this.SqlForm6.CandidateFirstName.Assign_Truncate( strFirstName);
                this.SqlForm6.CandidateMiddleName.Assign_Truncate( strMiddleName);
                this.SqlForm6.CandidatePrefix.Assign_Truncate(strTitle);
                this.SqlForm6.CandidateSuffix.Assign_Truncate(strSuffix);
            }
            
            switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
            {
                case (int)TrlCore_Enum_Office.US_Representative:
                    this.SqlForm6.CandidateOffice.Text = "H";
                    break;
                case (int)TrlCore_Enum_Office.US_Senator:
                    this.SqlForm6.CandidateOffice.Text = "S";
                    break;
                case (int)TrlCore_Enum_Office.US_President:
                    this.SqlForm6.CandidateOffice.Text = "P";
                    break;
                default:
                    this.SqlForm6.CandidateOffice.Text = "";
                    break;
            }

            this.SqlForm6.CandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            
            if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "" )
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "CD information missing in committee set up.", context.global.sqlcommitteeMaster);
                this.SqlForm6.CandidateDistrict.Data = 0;
            }
            else
            {
                this.SqlForm6.CandidateDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            this.SqlForm6.DateSigned.Data = Int32.Parse(DateTime.Now.ToString("yyyyMMdd"));

            sqlVoter = new TrlCore_SqlTable_Voter(this.context);
            sqlVoter.SelectColumn(sqlVoter.FirstName);
            sqlVoter.SelectColumn(sqlVoter.LastName);
            sqlVoter.SelectColumn(sqlVoter.MiddleName);
            sqlVoter.SelectColumn(sqlVoter.Title);
            sqlVoter.SelectColumn(sqlVoter.Suffix);

            sqlVoter.strWhere = sqlVoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data;
            sqlVoter.Conditional = true;

            intRetC = sqlVoter.SqlRead(null);
            if (intRetC == 0)
            {
                this.SqlForm6.SignerLastName.Assign_Truncate(sqlVoter.LastName.Text);
                this.SqlForm6.SignerFirstName.Assign_Truncate(sqlVoter.FirstName.Text);            
                this.SqlForm6.SignerMiddleName.Assign_Truncate(sqlVoter.MiddleName.Text);
                this.SqlForm6.SignerPrefix.Assign_Truncate(sqlVoter.Title.Text);
                this.SqlForm6.SignerSuffix.Assign_Truncate(sqlVoter.Suffix.Text);
            }
            else
            {
                string strTitle = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";

                ExtCore_Util.ExtractNameParts(this.context, this.context.global.sqlcommitteeMaster.TreasurerName.Text, ref strTitle, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);

                this.SqlForm6.SignerLastName.Assign_Truncate(strLastName);
                this.SqlForm6.SignerFirstName.Assign_Truncate(strFirstName);
                this.SqlForm6.SignerMiddleName.Assign_Truncate(strMiddleName);
                this.SqlForm6.SignerPrefix.Assign_Truncate(strTitle);
                this.SqlForm6.SignerSuffix.Assign_Truncate(strSuffix);
            }

            this.SqlForm6.CreateDataRow();

            FecForm65 = new FecForm65(context, this.FecReport);
            FecForm65.Generate();
        }

        public override string GetFecText()
        {
            StringBuilder sb = new StringBuilder();             
            sb.Append(this.FormHeader.GetFecText());
            sb.Append(this.GetFecText_F6());
            sb.Append(this.FecFormText.GetFecText());
            sb.Append(this.FecForm65.GetFecText());            
            return sb.ToString();
        }


        public string GetFecText_F6()
        {
            FecLine fecLine = new FecLine(this.context);
            fecLine.flgNewFECDelimitor = true;
            if (this.SqlForm6.dtable.Rows.Count > 0)
            {
                fecLine.AppendColumn(1, this.SqlForm6.FormType.Text);
                fecLine.AppendColumn(2, this.SqlForm6.FecNumber.Text);
                fecLine.AppendColumn(3, this.SqlForm6.OriginalAmendmentDate.Data, true);
                fecLine.AppendColumn(4, this.SqlForm6.CommitteeName.Text);
                fecLine.AppendColumn(5, this.SqlForm6.Street1.Text);
                fecLine.AppendColumn(6, this.SqlForm6.Street2.Text);
                fecLine.AppendColumn(7, this.SqlForm6.City.Text);
                fecLine.AppendColumn(8, this.SqlForm6.State.Text);
                fecLine.AppendColumn(9, this.SqlForm6.ZipCode.Text);
                fecLine.AppendColumn(10, this.SqlForm6.CandidateFecNumber.Text);
                fecLine.AppendColumn(11, this.SqlForm6.CandidateLastName.Text);
                fecLine.AppendColumn(12, this.SqlForm6.CandidateFirstName.Text);
                fecLine.AppendColumn(13, this.SqlForm6.CandidateMiddleName.Text);
                fecLine.AppendColumn(14, this.SqlForm6.CandidatePrefix.Text);
                fecLine.AppendColumn(15, this.SqlForm6.CandidateSuffix.Text);
                fecLine.AppendColumn(16, this.SqlForm6.CandidateOffice.Text);
                fecLine.AppendColumn(17, this.SqlForm6.CandidateState.Text);
                fecLine.AppendColumn(18, this.SqlForm6.CandidateDistrict.Data, true);
                fecLine.AppendColumn(19,this.SqlForm6.SignerLastName.Text);
                fecLine.AppendColumn(20, this.SqlForm6.SignerFirstName.Text);
                fecLine.AppendColumn(21, this.SqlForm6.SignerMiddleName.Text);
                fecLine.AppendColumn(22, this.SqlForm6.SignerPrefix.Text);
                fecLine.AppendColumn(23, this.SqlForm6.SignerSuffix.Text);
                fecLine.AppendColumn(24, this.SqlForm6.DateSigned.Data);

                fecLine.Append();
            }
            return fecLine.ToString();
           
        }

    }



}
