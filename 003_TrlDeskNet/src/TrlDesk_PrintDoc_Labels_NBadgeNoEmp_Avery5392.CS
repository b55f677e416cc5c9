using System;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{

	//	TrlDesk_PrintDoc_Labels_NBadgeNoEmp_Avery5392

	//	name badge using Avery Dennison #5392
	//	Formstyle width 4in	height 3in  inside margin .33in
	//	Name badge to print: first name, last name and employer name
	//	Note: nickname used if "Use Nickname" selected in dialog box

	public class TrlDesk_PrintDoc_Labels_NBadgeNoEmp_Avery5392 : TrlDesk_PrintDocument
	{

		//	Properties

		public TrlCore.TrlCore_Context context
		{ get { return base.context; } }

		public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

		public bool flgNickName = false;
		public bool flgEmpName = false;
		
		//	Constructors

		public TrlDesk_PrintDoc_Labels_NBadgeNoEmp_Avery5392(TrlCore.TrlCore_Context context) : base(context)
		{
			ReportId = 53203;
			ReportPreferenceVersion = 1;
			ProcessPreferences();
		}

		//	Public methods

		public ExtDeskNet.ExtDesk_i_Draw_LabelBadge CreateLabel(TrlCore.TrlCore_SqlTable_Voter sqlvoter)
		{
			var label = new ExtDeskNet.ExtDesk_i_Draw_LabelBadge(context);

			label.FontLine1 = ExtDeskNet.ExtDesk_Font.Arial_30pt_Regular;
			if (flgNickName == false)
			{
				label.Line1 = sqlvoter.FirstName.Text;
			}
			else
			{
				if (sqlvoter.NickName.Text.Trim() != "")
				{
					label.Line1 = sqlvoter.NickName.Text + " " + sqlvoter.LastName.Text;
				}
				else
				{
					label.Line1 = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
				}
			}
			label.FontLine2 = ExtDeskNet.ExtDesk_Font.Arial_22pt_Regular;
			label.Line2 = sqlvoter.LastName.Text;
			if (flgEmpName == true)
			{
				label.FontLine3 = ExtDeskNet.ExtDesk_Font.Arial_16pt_Regular;
				label.Line3 = sqlvoter.Employer.Text;
			}
			else
				label.Line3 = "";
			label.Line4 = "";
			label.Line5 = "";

			return label;
		}

		public static void Launch(object sender, EventArgs eventargs, bool flgValue, bool flg1)
		{
			var context = (TrlCore.TrlCore_Context)sender.GetContext();

			var print = new TrlDesk_PrintDoc_Labels_NBadgeNoEmp_Avery5392(context);
			print.flgNickName = false;
			print.IsReport = false;

			var form1list = (TrlDesk_List_Voter)sender;
			var form = form1list.formContainer;
			var sqlvoter = print.sqlvoter = form1list.sqlvoter;

			if (print.Run() == true)
				return;

			var dialog = new ExtDeskNet.ExtDesk_Card_PrintPreview(context, form, "");
			dialog.ctlPrintPreview.Document = print;
			form.CallDialogDepending(dialog);

			return;
		}

		//	Override methods

		public new bool Run()
		{
			int ix;

			int labelcnt = 0;

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.Employer);
			sqlvoter.EnsureDataPresentClose();

			var printobjects = new TrlDesk_PrintObj_Voter_Labels_Avery5392(context);
			printobjects.bodystyle = "body";
			for (ix = 0; ix <= sqlvoter.dataview.Count; )
			{
				ExtCore_Application.DoEvents(context);
				if (ix == sqlvoter.dtable.Rows.Count)
				{
					if ((labelcnt % 2) != 0)
					{
						AddPrintObjects(printobjects);
					}
					break;
				}

				//	only specified number of voters get printed
				sqlvoter.GetDataThruView(ix);
				if (!sqlvoter.RowIncluded)
				{
					ix++;
					continue;
				}

				if (printobjects.labelBadge1 != null && printobjects.labelBadge2 != null)
					throw new ExtCore.ExtCore_Exception();

				if (printobjects.labelBadge1 == null)
				{
					printobjects.labelBadge1 = CreateLabel(sqlvoter);
					labelcnt++;
				}
				else
				{
					printobjects.labelBadge2 = CreateLabel(sqlvoter);
					labelcnt++;
				}
				ix++;

				if ((labelcnt % 2) == 0)
				{
					AddPrintObjects(printobjects);
					var printobjects2 = new TrlDesk_PrintObj_Voter_Labels_Avery5392(context);
					printobjects2.bodystyle = "newrow";
					AddPrintObjects(printobjects2);
					printobjects = new TrlDesk_PrintObj_Voter_Labels_Avery5392(context);
					printobjects.labelBadge1 = null;
					printobjects.labelBadge2 = null;
					printobjects.bodystyle = "body";
				}

				if (labelcnt % 6 == 0)
				{
					var printobjects2 = new TrlDesk_PrintObj_Voter_Labels_Avery5392(context);
					printobjects2.bodystyle = "newpage";
					AddPrintObjects(printobjects2);
					System.Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc() + " - newpage ");
				}
			}
			return false;

		}

	}
}
