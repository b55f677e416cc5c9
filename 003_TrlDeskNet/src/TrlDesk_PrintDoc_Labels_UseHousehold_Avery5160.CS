using System;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{

	//	TrlDesk_PrintDoc_Labels_UseHousehold_Avery5160

	//	mailing labels using Avery Dennison #5160
	//	Formstyle size 3 columns by 10 rows
	//	Address label to print: name, street, 2nd line, 3rd line, city, state, zip, nation
	//	Note: name is the household envelope name

	public class TrlDesk_PrintDoc_Labels_UseHousehold_Avery5160 : TrlDesk_PrintDocument
	{

		//	Properties

		public TrlCore.TrlCore_Context context
		{
			get { return base.context; }
		}

		public bool flgNickName;

		public ExtCore.ExtCore_ArrayList arraylistVoters;

		public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

		//	Constructors

		public TrlDesk_PrintDoc_Labels_UseHousehold_Avery5160(TrlCore.TrlCore_Context context) : base(context)
		{
			this.arraylistVoters = new ExtCore.ExtCore_ArrayList(context);
			this.sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context, true);

			ReportId = 53204;
			ReportPreferenceVersion = 1;
			ProcessPreferences();
		}

		//	Public methods

		public ExtDeskNet.ExtDesk_i_Draw_LabelAddress CreateLabel(string strName)
		{
			ExtDesk_i_Draw_LabelAddress labelobj;

			labelobj = new ExtDesk_i_Draw_LabelAddress(context);
			labelobj.Name = sqlvoter.sqlhousehold.EnvelopeName.Text;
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

			return labelobj;
		}

		public static void Launch(TrlCore.TrlCore_Context context, TrlDesk_List_Voter formlistvoter)
		{
			var print = new TrlDesk_PrintDoc_Labels_UseHousehold_Avery5160(context);
			var sqlvoter = formlistvoter.sqlvoter;
			var arlistvoters = new ExtCore.ExtCore_ArrayList(context);

			print.IsReport = false;
			var formlist = formlistvoter.formContainer;

			sqlvoter = formlistvoter.sqlvoter;

			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
			sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.NationCode);
			sqlvoter.EnsureSelected(sqlvoter.sqlhousehold.EnvelopeName);
			sqlvoter.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled) return;

			arlistvoters = ((TrlCore.TrlCore_SqlTable_Voter)sqlvoter).Combine(formlist, true, true);
			print.sqlvoter = sqlvoter;
			print.arraylistVoters = arlistvoters;

			if (print.Run() == true)
				return;

			var dialog = new ExtDeskNet.ExtDesk_Card_PrintPreview(context, formlist, "");
			dialog.ctlPrintPreview.Document = print;
			formlist.CallDialogDepending(dialog);

			return;
		}

		//	Override methods

		public new bool Run()
		{
			var labelobj1 = new ExtDeskNet.ExtDesk_i_Draw_LabelAddress(context);
			var labelobj2 = new ExtDeskNet.ExtDesk_i_Draw_LabelAddress(context);
			var labelobj3 = new ExtDeskNet.ExtDesk_i_Draw_LabelAddress(context);

			var printobj = new ExtDeskNet.ExtDesk_PrintObject_Labels_Avery5160(context);

			System.Data.DataRow datarow;
			ExtCore.ExtCore_Tuple tup;
			string strName;

			for (int ix = 0; ix < arraylistVoters.Count; ix++)
			{
				ExtCore_Application.DoEvents(context);
				tup = (ExtCore.ExtCore_Tuple)arraylistVoters[ix];
				datarow = (System.Data.DataRow)tup.Object1;
				if (flgNickName == true)
					strName = (string)tup.Object4;
				else
					strName = (string)tup.Object2;
				sqlvoter.GetData(datarow);
				printobj = new ExtDesk_PrintObject_Labels_Avery5160(context);
				printobj.bodystyle = "body";
				labelobj1 = CreateLabel(strName);
				printobj.AddressObj1 = labelobj1;
				printobj.AddressObj2 = null;
				printobj.AddressObj3 = null;

				if (++ix == arraylistVoters.Count)
				{
					AddPrintObjects(printobj);
					break;
				}

				tup = (ExtCore.ExtCore_Tuple)arraylistVoters[ix];
				datarow = (System.Data.DataRow)tup.Object1;
				if (flgNickName == true)
					strName = (string)tup.Object4;
				else
					strName = (string)tup.Object2;
				sqlvoter.GetData(datarow);
				labelobj2 = CreateLabel(strName);
				printobj.AddressObj2 = labelobj2;

				if (++ix == arraylistVoters.Count)
				{
					AddPrintObjects(printobj);
					break;
				}

				tup = (ExtCore.ExtCore_Tuple)arraylistVoters[ix];
				datarow = (System.Data.DataRow)tup.Object1;
				if (flgNickName == true)
					strName = (string)tup.Object4;
				else
					strName = (string)tup.Object2;
				sqlvoter.GetData(datarow);
				labelobj3 = CreateLabel(strName);
				printobj.AddressObj3 = labelobj3;

				AddPrintObjects(printobj);

				if (((ix + 1) % 30) == 0)
				{
					printobj = new ExtDesk_PrintObject_Labels_Avery5160(context);
					printobj.bodystyle = "newpage";
					AddPrintObjects(printobj);
				}
				else
				{
					printobj = new ExtDesk_PrintObject_Labels_Avery5160(context);
					printobj.bodystyle = "newrow";
					AddPrintObjects(printobj);
				}

			}
			return false;

		}
	}
}
