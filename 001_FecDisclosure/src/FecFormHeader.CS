using System;
using ExtCore;
namespace FecDisclosure
{
	public class FecFormHeader : FecSchedule
	{
		public FecFormHeader(TrlCore.TrlCore_Context context, FecForm fecform) :
			base(context, fecform) { }
		public override void Generate()
		{
			FecReport.SetProgress_Current("Form Header", 1);

			string formtype = "";
			switch (SqlDisc.ReportTypeCode.Text)
			{
				case "12C":
				case "12G":
				case "30G":
				case "12P":
				case "12R":
				case "30R":
				case "12S":
				case "30S":
				case "60D":
				case "M10":
				case "M11":
				case "M12":
				case "M2":
				case "Q2":
				case "M3":
				case "Q3":
				case "M4":
				case "M5":
				case "M6":
				case "M7":
				case "M8":
				case "M9":
				case "MY":
				case "Q1":
				case "YE":
					switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
					{
						case 10526:
							formtype = "F3P";
							break;
						case 11467:
						case 11468:
						case 11469:
						case 11470:
						case 11471:
						case 11472:
						case 11473:
							formtype = "F3X";
							break;
						default:
							formtype = "F3";
							break;
					}
					break;
				case "F2":
					formtype = "F2";
					break;
				case "F8":
					formtype = "F8";
					break;
				case "24":
					formtype = "F24";
					break;
				case "48":
					if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 1)
						formtype = "F6";
					else
						formtype = "F24";
					break;
				case "TER":
					switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
					{
						case 10526:
							formtype = "F3PT";
							break;
						case 11467:
						case 11468:
						case 11469:
						case 11470:
						case 11471:
						case 11472:
						case 11473:
							formtype = "F3XT";
							break;
						default:
							formtype = "F3T";
							break;
					}
					break;
			}
			if (SqlDisc.ReportTypeCode.Text != "TER")
			{
				if (SqlDisc.AmendedReport.Data)
				{
					formtype += "A";
				}
				else
				{
					formtype += "N";
				}
			}

			SqlFormHdr.RecordType.Text = "HDR";
			SqlFormHdr.ElectronicFilingType.Text = "FEC";
			switch ((TrlCore.FecFormatEnum)SqlDisc.FecFormat.Data)
			{
				case TrlCore.FecFormatEnum.Version_8_4:
					SqlFormHdr.FecVersion.Text = "8.4";
					break;
				case TrlCore.FecFormatEnum.Version_8_5:
					SqlFormHdr.FecVersion.Text = "8.5";
					break;
				default:
					throw new ExtCore_Exception();
			}
			SqlFormHdr.FilingSoftware.Text = "Trail Blazer";
			SqlFormHdr.FilingSoftwareVersion.Text = context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0;
			if (SqlDisc.AmendedReport.Data)
			{
				SqlFormHdr.FecReportIdOfOriginalReport.Text = SqlDisc.AmendmentID.Text;
			}
			if (SqlDisc.AmendedReport.Data)
			{
				string str = SqlDisc.AmendmentID.Text;
				System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " amendmentID = " + str);
				str = SqlDisc.AmendmentNumber_Text.Text;
				System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " amendmentnumber = " + str);
				SqlFormHdr.AmendmentNumber.Data = int.Parse(SqlDisc.AmendmentNumber_Text.Text);
			}
			else
			{
				SqlFormHdr.AmendmentNumber.Data = 0;
			}
			SqlFormHdr.Comment.Text = formtype + " Generated on " + DateTime.Now.ToString();
			SqlFormHdr.Hdr_RptId.Data = SqlDisc.DisclosureReportId.Data;
			SqlFormHdr.CreateDataRow();
		}
		public override string GetFecText()
		{
			FecLine fecline = new FecLine(context);
			if (SqlFormHdr.dtable.Rows.Count != 1)
			{
				throw new ExtCore_Exception();
			}
			SqlFormHdr.GetData(0);
			fecline.flgNewFECDelimitor = true;
			fecline.AppendColumn(1, SqlFormHdr.RecordType.Text);
			fecline.AppendColumn(2, SqlFormHdr.ElectronicFilingType.Text);
			fecline.AppendColumn(3, SqlFormHdr.FecVersion.Text);
			fecline.AppendColumn(4, SqlFormHdr.FilingSoftware.Text);
			fecline.AppendColumn(5, SqlFormHdr.FilingSoftwareVersion.Text);
			fecline.AppendColumn(6, SqlFormHdr.FecReportIdOfOriginalReport.Text);
			fecline.AppendColumn(7, SqlFormHdr.AmendmentNumber.Data);
			fecline.AppendColumn(8, SqlFormHdr.Comment.Text);
			fecline.Append();
			return fecline.ToString();
		}
		public  override void Save(ExtCore_SqlConn sqlconn)
		{
			for (int i = 0; i < SqlFormHdr.dtable.Rows.Count; i++)
			{
				SqlFormHdr.GetData(i);
				SqlFormHdr.Hdr_RptId.Data = SqlDisc.DisclosureReportId.Data;
				SqlFormHdr.SetData();
				SqlFormHdr.SqlInsert(sqlconn);
			}
		}
	}
}
