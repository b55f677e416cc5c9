using System;
using System.Text;
using ExtCore;
namespace FecDisclosure
{
	public class FecFormText : FecForm
	{
		public FecFormText(TrlCore.TrlCore_Context context, FecReport fecreport)
			:base(context, fecreport)
		{
		}
		public override void Generate()
		{
			if (SqlDisc.TextRecordSet.Text == "")
			{
				return;
			}
			ExtCore.ExtCore_XmlDocument x = new ExtCore.ExtCore_XmlDocument(context);
			x.LoadXml(SqlDisc.TextRecordSet.Text);
			foreach (ExtCore_XmlElement e in x.GetDocumentElement_NonConditional("TB019000").GetElement_NonConditional("Rows").ChildNodes)
			{
				if (e.Name != "Row")
				{
					throw new ExtCore_Exception();
				}
				string strTransId = e.GetChildValue("CL044501");
				if (strTransId == null)
				{
					throw new ExtCore_Exception();
				}
				string strFormName = e.GetChildValue("CL019002");
				if (strFormName == null)
				{
					throw new ExtCore_Exception();
				}
				string strBackRefTransId = e.GetChildValue("CL019003");
				if (strBackRefTransId == null)
				{
					throw new ExtCore_Exception();
				}
				string strText = e.GetChildValue("CL019004");
				if (strText == null)
				{
					throw new ExtCore_Exception();
				}
				strText = strText.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
				strText = strText.Trim();
				if (strText == "")
				{
					continue;
				}
				strText = ExtCore_String.Truncate(strText, 4000);

				SqlFormText.SqlInitialize();
				SqlFormText.FMTXT_RptId.Data = SqlDisc.DisclosureReportId.Data;
				SqlFormText.RecordType.Text = "TEXT";
				SqlFormText.FecCommitteeID.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
				SqlFormText.TranID.Text = strTransId;
				SqlFormText.BackRefFormName.Text = strFormName;
				SqlFormText.BackRefTranID.Text = strBackRefTransId;
				SqlFormText.Content.Text = strText;
				SqlFormText.CreateDataRow();
			}
		}
		public override string GetFecText()
		{
			StringBuilder b = new StringBuilder();
			if (SqlFormText.dtable.Rows.Count > 0)
			{
				for (int i = 0; i < SqlFormText.dtable.Rows.Count; i++)
				{
					SqlFormText.GetData(i);
					FecLine fecline = new FecLine(context);
					fecline.flgNewFECDelimitor = true;
					fecline.AppendColumn(1, SqlFormText.RecordType.Text);
					fecline.AppendColumn(2, SqlFormText.FecCommitteeID.Text);
					fecline.AppendColumn(3, SqlFormText.TranID.Text);
					fecline.AppendColumn(4, SqlFormText.BackRefTranID.Text);
					fecline.AppendColumn(5, SqlFormText.BackRefFormName.Text);
					fecline.AppendColumn(6, SqlFormText.Content.Text);
					fecline.Append();
					b.Append(fecline.ToString());
				}
			}
			return b.ToString();
		}
	}
}
