using System;
using System.Text;
using ExtCore;
namespace FecDisclosure
{
	public class FecForm99 : FecForm
	{
		public FecForm99(TrlCore.TrlCore_Context context, FecReport fecreport)
			: base(context, fecreport)
		{ }
		public override void Generate()
		{
			FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
			FormHeader = new FecFormHeader(context, this);
			FormHeader.Generate();
			SqlForm99.FormType.Text = "F99";
			SqlForm99.FilerCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			SqlForm99.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
			SqlForm99.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
			SqlForm99.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
			SqlForm99.City.Text = context.global.sqlcommitteeMaster.City.Text;
			SqlForm99.State.Text = context.global.sqlcommitteeMaster.State.Text.Trim();
			SqlForm99.ZipCode.Text = context.global.sqlcommitteeMaster.ZipCode.Text.Trim();
			TrlCore.TrlCore_SqlTable_Voter sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.MiddleName);
			sqlvoter.SelectColumn(sqlvoter.Title);
			sqlvoter.SelectColumn(sqlvoter.Suffix);
			sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
			sqlvoter.Conditional = true;
			if (sqlvoter.SqlRead() == 0)
			{
				SqlForm99.TreasurerLastName.Text = sqlvoter.LastName.Text;
				SqlForm99.TreasurerFirstName.Text = sqlvoter.FirstName.Text;
				SqlForm99.TreasurerMiddleName.Text = sqlvoter.MiddleName.Text;
				SqlForm99.TreasurerPrefix.Text = sqlvoter.Title.Text;
				SqlForm99.TreasurerSuffix.Text = sqlvoter.Suffix.Text;
			}
			else
			{
				string Title="";
				string FirstName="";
				string MiddleName="";
				string LastName="";
				string Suffix="";
				ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref Title, ref FirstName, ref MiddleName, ref LastName, ref Suffix);
				SqlForm99.TreasurerLastName.Assign_Truncate(LastName);
				SqlForm99.TreasurerFirstName.Assign_Truncate(FirstName);
				SqlForm99.TreasurerMiddleName.Assign_Truncate(MiddleName);
				SqlForm99.TreasurerPrefix.Assign_Truncate(Title);
				SqlForm99.TreasurerSuffix.Assign_Truncate(Suffix);
			}
			SqlForm99.DateSigned.Data = SqlDisc.SignatureDate.Data;
			SqlForm99.TextCode.Text = SqlDisc.FormContentType.Text;
			SqlForm99.FilingFrequency.Text = context.global.sqlcommitteeLogon.FecFilingFrequency.Text;
			if (SqlDisc.PdfAttachment.Data)
			{
				SqlForm99.PdfAttachment.Text = "X";
			}
			SqlForm99.Content.Text = SqlDisc.FormContent.Text;
			SqlForm99.CreateDataRow();
		}
		public override string GetFecText()
		{
			StringBuilder b = new StringBuilder();
			b.Append(FormHeader.GetFecText());
			if (SqlForm99.dtable.Rows.Count != 1)
			{
				throw new ExtCore_Exception();
			}
			SqlForm99.GetData(0);

			FecLine line = new FecLine(context);
			line.flgNewFECDelimitor = true;
			switch ((TrlCore.FecFormatEnum)SqlDisc.FecFormat.Data)
			{
				case TrlCore.FecFormatEnum.Version_8_4:
					throw new ExtCore_Exception("FEC 8.4 code not supported here");
				case TrlCore.FecFormatEnum.Version_8_5:
					line.AppendColumn(1, SqlForm99.FormType.Text);
					line.AppendColumn(2, SqlForm99.FilerCommitteeId.Text);
					line.AppendColumn(3, SqlForm99.CommitteeName.Text);
					line.AppendColumn(4, SqlForm99.Street1.Text);
					line.AppendColumn(5, SqlForm99.Street2.Text);
					line.AppendColumn(6, SqlForm99.City.Text);
					line.AppendColumn(7, SqlForm99.State.Text);
					line.AppendColumn(8, SqlForm99.ZipCode.Text);
					line.AppendColumn(9, SqlForm99.TreasurerLastName.Text);
					line.AppendColumn(10, SqlForm99.TreasurerFirstName.Text);
					line.AppendColumn(11, SqlForm99.TreasurerMiddleName.Text);
					line.AppendColumn(12, SqlForm99.TreasurerPrefix.Text);
					line.AppendColumn(13, SqlForm99.TreasurerSuffix.Text);
					line.AppendColumn(14, SqlForm99.DateSigned.Data.ToString("yyyyMMdd"));
					line.AppendColumn(15, SqlForm99.TextCode.Text);
					line.AppendColumn(16, SqlForm99.FilingFrequency.Text);
					line.AppendColumn(17, SqlForm99.PdfAttachment.Text);
					b.AppendLine(line.ToString());
					b.AppendLine("[BEGINTEXT]");
					b.AppendLine(SqlForm99.Content.Text);
					b.AppendLine("[ENDTEXT]");
					break;
				default:
					throw new ExtCore_Exception();
			}
			return b.ToString();
		}
	}
}
