/*
 * Builds the general transfer-in search panel and converts its committee, date, election and
 * amount settings into a SQL condition on the transfer-in table. Prepare creates the committee
 * checklist only when the database has multiple internal committees, so GetSql and Prepare_After
 * test it for null. The amount range uses two editable combo boxes whose words "minimum",
 * "maximum" and "0 (none)" GetSql maps to numbers, parses with the invariant culture, and writes
 * into a BETWEEN clause. GetSql_Common gets the last word on the result.
 */
namespace TrlDeskNet 
{
	using System;
	using Microsoft.VisualBasic;
    using System.Globalization;
    using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	public class TrlDesk_SearchUnit_TransferIn_General : TrlDesk_SearchUnit
	{
		//=============================================================
		// Controls
		//=============================================================
		public ExtDesk_CheckBox ctlContribFromWeb;                    
		public ExtDesk_CheckedListDropDown ctlEvent;                  
		public ExtDesk_CheckedListDropDown ctlRecurringFrequency;     
		public ExtDesk_CheckedListPanel ctlCommittee;                 
		public ExtDesk_ComboBox ctlAmountFrom;                        
		public ExtDesk_ComboBox ctlAmountTo;                          
		public ExtDesk_ComboBox ctlElection;                          
        public ExtDesk_ComboBox ctlMarketingNotion;
		public ExtDesk_DateRangeSelector ctlDateRange;                
                             
		//=============================================================
		// SqlTable
		//============================================================= 
		private TrlCore_SqlTable_TransferIn sqltransferin;            
										
		//=============================================================
		// TrlDesk_SearchUnit_TransferIn_General
		//=============================================================
		public TrlDesk_SearchUnit_TransferIn_General
			(TrlCore_Context context, TrlCore_SqlTable_TransferIn sqltransferinParameter)
				: base(context)
		{
			// Holds the caller's table; GetSql reads its columns and sets its UsedInSQLWhere flag.
			sqltransferin = sqltransferinParameter;

			SearchPanelTypeId = (int)SearchUnitClass.TransferIn_General;

			SetWidth(610);

		} // TrlDesk_SearchUnit_TransferIn_General

        //=============================================================
        // Clear
        //=============================================================
        public override void Clear()
        {
            base.Clear();
            
        } // Clear

        //=============================================================
        // CreateNewInstance
        //=============================================================
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit result;
            // The copy shares the same sqltransferin object.
            result = new TrlDesk_SearchUnit_TransferIn_General(context, sqltransferin);
            return result;
            
        } // CreateNewInstance

        //=============================================================
        // GetSql
        //=============================================================
        public override string GetSql()
        {
            string result = "";

			// ctlCommittee is null when the database does not have multiple internal committees.
			if (ctlCommittee != null)
			{
				result =
                    ExtCore_SqlTable.StringFromAnd
					    (context, result, ctlCommittee.GetSql(sqltransferin.CommitteeId.SqlColName));
			}
  
			string s =
				ctlDateRange.GetSql(sqltransferin.TransferDate);
			if (s != "")
			{
				result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
			} // if

            string t;

            // Index 0 is the "<ignore>" entry added in Prepare, so only a real election adds an
            // ElectionId condition.
            if (ctlElection.SelectedIndex != 0)
			{
				int i = ctlElection.GetId();
				t =
                    ExtCore_SqlTable.StringFromRelation(context, sqltransferin.ElectionId, "=", i);
				result =
                    ExtCore_SqlTable.StringFromAnd(context, result, t);
			} // if

			// Both boxes left at their default words means no amount filter at all.
			if (ctlAmountFrom.Text == "minimum"
				&& ctlAmountTo.Text == "maximum")
			{
				// do nothing
			}
			else
			{
				string sFrom;
				sFrom = ctlAmountFrom.Text;
				// A blank or "minimum" lower bound becomes ".01", so zero amounts are excluded
				// unless "0 (none)" is chosen, which maps to "0".
				if (sFrom == "minimum"
					|| sFrom == "")
				{
					sFrom = TrlDesk_SearchUnit_TransferIn_General.MinimumAmount;
				}
				else if (sFrom == "0 (none)")
				{
					sFrom = "0";
				}
				else
				{
					// use ctlAmountFrom.Text as sFrom
				}

				string sTo;
				sTo = ctlAmountTo.Text;
				// A blank or "maximum" upper bound becomes the MaximumAmount string.
				if (sTo == "maximum"
					|| sTo == "")
				{
					sTo = TrlDesk_SearchUnit_TransferIn_General.MaximumAmount;
				}
				else if (sTo == "0 (none)")
				{
					sTo = "0";
				}
				else
				{
					// use ctlAmountTo.Text as sTo
				}

				decimal dFrom;
				// Only the parsed decimal, written back with the invariant culture, reaches the
				// SQL text; NumberStyles.Number accepts thousands separators, so "1,000" becomes
				// "1000", and unparsable text falls back to the default bound.
				if (decimal.TryParse(sFrom, NumberStyles.Number, CultureInfo.InvariantCulture, out dFrom))
					sFrom = dFrom.ToString(CultureInfo.InvariantCulture);
				else
					sFrom = TrlDesk_SearchUnit_TransferIn_General.MinimumAmount;

				decimal dTo;
				if (decimal.TryParse(sTo, NumberStyles.Number, CultureInfo.InvariantCulture, out dTo))
					sTo = dTo.ToString(CultureInfo.InvariantCulture);
				else
					sTo = TrlDesk_SearchUnit_TransferIn_General.MaximumAmount;

				// BETWEEN is inclusive at both ends: From "minimum" and To "100" give "(column
				// BETWEEN 0.01 AND 100)"; a lower bound above the upper one matches no rows.
				t =
					"(" + sqltransferin.Amount.SqlColName + " BETWEEN " + sFrom + " AND " + sTo + ")";
				result =
                    ExtCore_SqlTable.StringFromAnd(context, result, t);
			} // else
            
            result = GetSql_Common(result);

            if (result != "")
            {
                // The flag is set only when some condition exists.
                sqltransferin.UsedInSQLWhere = true;
            }

            return result;
            
        } // GetSql

        //=============================================================
        // LoadAmounts
        //=============================================================
        public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
            // Fills a box with the same preset amounts, each stored with an id equal to its value;
            // GetSql reads only the text.
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
        } // LoadAmounts

        //=============================================================
        // OnKeyPress_AmountFrom
        //=============================================================
        public void OnKeyPress_AmountFrom(Object sender, KeyPressEventArgs keypresseventargs)
        {
            // Hands the shared handler the word this box shows by default.
            OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
        } // OnKeyPress_AmountFrom

        //=============================================================
        // OnKeyPress_AmountTo
        //=============================================================
        public void OnKeyPress_AmountTo(Object sender, KeyPressEventArgs keypresseventargs)
        {
            // Same as above for the upper box, whose default word is "maximum".
            OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
        } // OnKeyPress_AmountTo

        //=============================================================
        // Prepare
        //=============================================================
        public override void Prepare()
        {
            TrlCore_SqlDatabase sqldatabase;

            sqldatabase = sqltransferin.sqldatabase;

            ExtDesk_Layout layout;
            layout =
                Prepare_Prolog
                    ("General", ExtDesk_Icon.cash_24);

			// The committee column exists only for databases with multiple internal committees.
			if (sqldatabase.MultipleInternalCommittees)
			{
				layout.OpenColumn();

				ctlCommittee =
					layout.CreateCheckedListPanel_Or
						("Committees", 220, 130, true); //Create and Fill Committee container.
				TrlDesk_Global.LoadCheckedListPanel_InternalCommittees
					(context, ctlCommittee);
				// Clears every check and then checks only the logged-on committee, so the default
				// search is limited to it.
				ctlCommittee.UnCheckAll();

				ctlCommittee.CheckId
					(context.global.sqlcommitteeLogon.CommitteeId.Data);
				ctlCommittee.ShowAll();

				layout.CloseColumn();
			}

            //=====================================================
			layout.OpenColumn(83);

            ctlDateRange =
                layout.CreateDateRangeSelector
					("Date Range", DateTimeKind.Local);

			ctlElection =
				layout.CreateComboBox
					("Election", 224, 0);
			// "<ignore>" goes first with id 0; LoadArraySkippingFirst then adds the elections
			// after it.
			ctlElection.Add("<ignore>", 0);

			ctlElection.LoadArraySkippingFirst(context.global.Elections);
			ctlElection.SelectedIndex = 0;
			ctlElection.AutoSizeDropDownWidth();

			ctlAmountFrom =
				layout.CreateComboBox
					("Amount Range", 102, 10, false);
			// Editable so any amount can be typed; the key press handlers are attached to both
			// boxes.
			ctlAmountFrom.AllowEdit();
			ctlAmountFrom.RegisterKeyPress(new KeyPressEventHandler(OnKeyPress_AmountFrom));

			layout.CreateLabel("to", 15);
			ctlAmountTo =
				layout.CreateComboBox(null, 102, 10, true);
			ctlAmountTo.AllowEdit();
			ctlAmountTo.RegisterKeyPress(new KeyPressEventHandler(OnKeyPress_AmountTo));
            // The two boxes appear under the single "Amount Range" label.
            ctlAmountTo.ShareLabel(ctlAmountFrom);
			layout.CloseColumn();

			// The lower box lists "0 (none)", "minimum" and then the presets, and the upper box
			// lists "0 (none)", the presets and "maximum"; each default text is the word that
			// GetSql treats as no bound.
			ctlAmountFrom.Add("0 (none)", 0);
			ctlAmountFrom.Add("minimum", 0);
			LoadAmounts(ctlAmountFrom);
			ctlAmountFrom.Text = "minimum";

			ctlAmountTo.Add("0 (none)", 0);
			LoadAmounts(ctlAmountTo);
			ctlAmountTo.Add("maximum", 0);
			ctlAmountTo.Text = "maximum";
			//=====================================================

            Prepare_Epilog();
        } // Prepare

        //=============================================================
        // Prepare_After
        //=============================================================
        public override void Prepare_After()
	    {
		    // ctlCommittee exists only when Prepare created the committee column.
		    if (ctlCommittee != null)
		    {
			    ctlCommittee.PrepareAfter();
		    }
        } // Prepare_After

        //=============================================================
        private static string MaximumAmount = "9999999999";
        private static string MinimumAmount = ".01";

	} // TrlDesk_SearchUnit_TransferIn_General
	
} // TrlDeskNet
