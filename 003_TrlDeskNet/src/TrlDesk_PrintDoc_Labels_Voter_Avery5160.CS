using System;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{

	//	TrlDesk_PrintDoc_Labels_Voter_Avery5160

	//	mailing labels using Avery Dennison #5160
	//	Formstyle size 3 columns by 10 rows
	//	Address label to print: name, street, 2nd line, 3rd line, city, state, zip, nation
	//	Note: name can be FirstName + LastName, NickName + LastName

	public class TrlDesk_PrintDoc_Labels_Voter_Avery5160 : TrlDesk_PrintDocument
	{

		//	Properties

		public TrlCore.TrlCore_Context context
		{
			get { return base.context; }
		}

		public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

              public bool flgNickName = false;

		//	Constructors

		public TrlDesk_PrintDoc_Labels_Voter_Avery5160(TrlCore.TrlCore_Context context) : base(context)
		{
			ReportId = 53205;
			ReportPreferenceVersion = 1;
			ProcessPreferences();
		}

		//	Public methods

		public static void Launch(object sender, EventArgs eventargs, bool flgValue)
		{
			var context = (TrlCore.TrlCore_Context)sender.GetContext();

			var print = new TrlDesk_PrintDoc_Labels_Voter_Avery5160(context);
              		print.IsReport = false;
			print.flgNickName = flgValue;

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
			ExtDeskNet.ExtDesk_i_Draw_LabelAddress labelobj;
			ExtDeskNet.ExtDesk_PrintObject_Labels_Avery5160 printobjects;

			int ixrow;
			int ixpage = 0;


			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.NickName);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.NationCode);
			sqlvoter.EnsureDataPresentClose();

			printobjects = new ExtDeskNet.ExtDesk_PrintObject_Labels_Avery5160(context);
			printobjects.bodystyle = "body";

			for (ixrow = 0; ixrow < sqlvoter.dataview.Count; ixrow++)
			{
				sqlvoter.GetDataThruView(ixrow);

				//	only specified number of voters get printed
				if (!sqlvoter.RowIncluded)
				{
					continue;
				}

				labelobj = new ExtDesk_i_Draw_LabelAddress(context);
				if (flgNickName == false)
					labelobj.Name = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
				else
				{
					if (sqlvoter.NickName.Text.Trim() != "")
					{
						labelobj.Name = sqlvoter.NickName.Text + " " + sqlvoter.LastName.Text;
					}
					else
					{
						labelobj.Name = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
					}

				}
				labelobj.Street1 = sqlvoter.sqladdressMailing.Street.Text;
				labelobj.Street2 = sqlvoter.sqladdressMailing.Street2.Text.Trim();
				labelobj.Street3 = sqlvoter.sqladdressMailing.Street3.Text.Trim();
				if (sqlvoter.sqladdressMailing.City.Text != "")
					labelobj.CityStateZip = sqlvoter.sqladdressMailing.City.Text + ", " + sqlvoter.sqladdressMailing.State.Text + " " + sqlvoter.sqladdressMailing.ZipCode.Text;
				else
					labelobj.CityStateZip = sqlvoter.sqladdressMailing.State.Text + " " + sqlvoter.sqladdressMailing.ZipCode.Text;
				//	check for domestic

				if (sqlvoter.sqladdressMailing.NationCode.Text != "" && sqlvoter.sqladdressMailing.NationCode.Text != context.@global.sqlcommitteeMaster.NationCode.Text)
				{
					var nation = context.@global.GetNationName(sqlvoter.sqladdressMailing.NationCode.Text);
					if (nation != "")
						labelobj.Nation = nation;
				}

				printobjects.AddLabel(labelobj);

				if (printobjects.LabelCount == 3)
				{
					AddPrintObjects(printobjects);
					printobjects = new ExtDesk_PrintObject_Labels_Avery5160(context);
					ixpage++;
					if (ixpage == 10)
					{
						printobjects = new ExtDesk_PrintObject_Labels_Avery5160(context);
						printobjects.bodystyle = "newpage";
						AddPrintObjects(printobjects);
						ixpage = 0;
					}
					else
					{
						printobjects.bodystyle = "newrow";
						AddPrintObjects(printobjects);
					}
					printobjects = new ExtDesk_PrintObject_Labels_Avery5160(context);
					printobjects.bodystyle = "body";
				}

			}

			if (printobjects.LabelCount != 0)
				AddPrintObjects(printobjects);

			return false;

		}
	}


}
