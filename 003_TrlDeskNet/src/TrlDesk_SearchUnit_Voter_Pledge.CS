using System;
using System.Globalization;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_Pledge:TrlDesk_SearchUnit
	{
		static private string MaximumAmount = "9999999999";
		static private string MinimumAmount = ".00";

		public ExtDesk_CheckBox ctlOpenPledgesOnly;
		public ExtDesk_CheckedListDropDown ctlEvent;
		public ExtDesk_ComboBox ctlAmountOpenFrom;
		public ExtDesk_ComboBox ctlAmountOpenTo;
		public ExtDesk_DateRangeSelector ctlDateRange;

		public ExtDesk_RadioButton ctlradioDetails;
		public ExtDesk_RadioButton ctlradioHeader;

		private TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
		private TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
		private TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Pledge(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter):base(context)
		{
			sqlpledgedetail=new TrlCore_SqlTable_PledgeDetail(context);
			sqlpledgeheader=new TrlCore_SqlTable_PledgeHeader(context);
			this.sqlvoter=sqlvoter;

			sqlpledgedetail.SelectAllIncludingVirtual();
			sqlpledgedetail.Join_PledgeHeader();
			sqlpledgedetail.SelectColumn(sqlpledgedetail.sqlpledgeheader.VoterId);
			sqlpledgedetail.SelectColumn(sqlpledgedetail.sqlpledgeheader.EventId);

			SearchPanelTypeId=17658;
			ExplicitIncludeRequired=true;
			
			SetWidth(599);
		}

	    public override void Clear()
		{
	    	base.Clear();
	    }
		 

	    public override ExtDesk_SearchUnit CreateNewInstance()
	    {
			var sunew = new TrlDesk_SearchUnit_Voter_Pledge(this.context,this.sqlvoter);
	    	return sunew;
	    }

		public override string GetSql()
		{
			string fullsql="";
			fullsql=TrlCore_SqlTable.StringFromRelation(context
				,sqlpledgedetail.VoterId
				,"=",sqlvoter.ContactId);

			string swhatever;
			string sevent;
			string sDateSummaryOrDetail;
			
			if (context.global.Developer)
			{
				if (ctlradioDetails.Checked)
					sDateSummaryOrDetail=ctlDateRange.GetSql(sqlpledgedetail.DateDue);
				else
					sDateSummaryOrDetail=ctlDateRange.GetSql(sqlpledgeheader.PledgeDate);
			}
			else
			{
				sDateSummaryOrDetail=ctlDateRange.GetSql(sqlpledgedetail.DateDue);
			}


			if (sDateSummaryOrDetail!="")
				fullsql=TrlCore_SqlTable.StringFromAnd(context,fullsql,sDateSummaryOrDetail);


			sevent=ctlEvent.GetSql(sqlpledgedetail.sqlpledgeheader.EventId.SqlColName);
			fullsql=TrlCore_SqlTable.StringFromAnd(context,fullsql,sevent);

			if (ctlOpenPledgesOnly.Checked)
				fullsql=TrlCore_SqlTable.StringFromRelationAnd(context,fullsql
					,sqlpledgedetail.GetDerivation_Open()
					,"=","1",false);

			swhatever=fullsql;

		    string sleftjoin=" LEFT OUTER JOIN TB044001 ON CL043998=CL044007";

			string sExists="(EXISTS (SELECT CL044006 FROM TB044002" + sleftjoin + " WHERE " + fullsql + "))";
						
			// This may not be perfect for double join and embedded aggregates
			fullsql=sExists;
		

			if (ctlOpenPledgesOnly.Checked)
			{
				string sfromamount;
				string stoamount;
				string sSubquery;
				decimal amount;

				sfromamount=ctlAmountOpenFrom.Text;
				if (sfromamount=="minimum" || sfromamount=="" || sfromamount=="0")
					sfromamount=MinimumAmount; 
				if (!decimal.TryParse(sfromamount,NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture,out amount))
					sfromamount=MinimumAmount;
				stoamount=ctlAmountOpenTo.Text;
				if (stoamount=="maximum" || stoamount=="")
					stoamount=MaximumAmount;
				if (!decimal.TryParse(stoamount,NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture,out amount))
					stoamount=MaximumAmount;

				if (sfromamount!=MinimumAmount || stoamount!=MaximumAmount)
				{	
					sSubquery="(SELECT SUM(" + sqlpledgedetail.AmountOpen.Derivation + ") FROM TB044002 " + sleftjoin + " WHERE " + swhatever + ")";
				
					swhatever=GetSql_AmountWhere(sSubquery,sfromamount,stoamount);

					fullsql=TrlCore_SqlTable.StringFromAnd(context,fullsql,swhatever);
				}
			}

			fullsql=GetSql_Common(fullsql);

			if (fullsql!="")
				sqlvoter.UsedInSQLWhere=true;

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,fullsql,ExtCore_Debug.GetSourceLoc());
			return fullsql;
		}

		public string GetSql_AmountWhere(string strSubQuery,string strFrom,string strTo)
	    {
			string swhatever;
			string safter="";

			if (strFrom!=MinimumAmount)
		    {
		    	swhatever=TrlCore_SqlTable.StringFromRelation
					( (TrlCore_Context)this.context
					,strSubQuery
					,">="
					,strFrom
					,false
				);
				safter=TrlCore_SqlTable.StringFromAnd((TrlCore_Context)this.context,safter,swhatever);
		     }

		     if (strTo!=MaximumAmount)
		     {
			    swhatever=TrlCore_SqlTable.StringFromRelation(
			    	(TrlCore_Context)this.context
					,strSubQuery
					,"<="
					,strTo
					,false
				);
				safter=TrlCore_SqlTable.StringFromAnd((TrlCore_Context)this.context,safter,swhatever);
			}



		return safter;
	    }

		public void LoadAmounts(ExtDesk_ComboBox combobox)
		{
			combobox.Add("minimum",0);
			combobox.Add("10", 10);
			combobox.Add("25", 25);
			combobox.Add("50", 50);
			combobox.Add("100", 100);
			combobox.Add("250", 250);
			combobox.Add("500", 500);
			combobox.Add("1000", 1000);
			combobox.Add("2000", 2000);
			combobox.Add("2500", 2500);
			combobox.Add("5000", 5000);
			combobox.Add("maximum",0);
		}
		
		public void OnCheckedChanged_OpenPledgesOnly(object sender,EventArgs eventargs)
		{
			if (ctlOpenPledgesOnly.Checked)
			{
				ctlAmountOpenFrom.ReadOnly=false;
				ctlAmountOpenTo.ReadOnly=false;

			}
			else
			{
				ctlAmountOpenFrom.ReadOnly=true;
				ctlAmountOpenTo.ReadOnly=true;		
			}
		}
		
		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
		{
			TrlDesk_Compact_CheckedList_Event checkedlist=new TrlDesk_Compact_CheckedList_Event(this.context,this);
			return checkedlist;
		}

		public void OnKeyPress_AmountFrom(object sender, System.Windows.Forms.KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
		}
		
		public void OnKeyPress_AmountTo(object sender, System.Windows.Forms.KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
		}
		
		public override void Prepare()
	    {
			ExtDesk_Layout layout;
			layout=Prepare_Prolog("Pledges",ExtDesk_Icon.cash_24);

		    layout.OpenColumn();
		    ctlDateRange=layout.CreateDateRangeSelector("Date Range");
		    layout.y+=2;
		    ctlEvent=layout.CreateCheckedListDropDown("Event",224,true,null);
		    ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);
		    ctlOpenPledgesOnly=layout.CreateCheckBox("Open Pledges Only",200);
		    ctlAmountOpenFrom=layout.CreateComboBox("Amount Open", 102,10,false);
		    ctlAmountOpenFrom.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDown;
		    layout.CreateLabel("to",15);
		    ctlAmountOpenTo=layout.CreateComboBox(null, 102,10);
		    ctlAmountOpenTo.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDown;
		    ctlAmountOpenTo.ctlLabel=ctlAmountOpenFrom.ctlLabel;
		    layout.CloseColumn();

			if (context.global.Developer)
			{
			    layout.OpenColumn();
			    ctlradioDetails=layout.CreateRadioButton("[Internal] Query Applies to pledge detail records",200);
				ctlradioHeader=layout.CreateRadioButton("[Internal] Query Applies to overall pledge",200);
				ctlradioDetails.Checked=true;

			    layout.CloseColumn();
			}
		    
		    LoadAmounts(ctlAmountOpenFrom);
		    ctlAmountOpenFrom.Text="minimum";
		    ctlAmountOpenFrom.RegisterKeyPress(OnKeyPress_AmountFrom);
		    LoadAmounts(ctlAmountOpenTo);
		    ctlAmountOpenTo.Text="maximum";
		    ctlAmountOpenTo.RegisterKeyPress(OnKeyPress_AmountTo);
		    ctlOpenPledgesOnly.Checked=true;
		    ctlOpenPledgesOnly.RegisterCheckedChanged(OnCheckedChanged_OpenPledgesOnly);
		    
			Prepare_Epilog();
		}
		
		public void Prepare_After()
		{
			ctlradioHeader.Checked=true;
		}

		public override void Refresh()
		{
		}
	}
}
