/*
 * Builds the "Other" contribution search panel: a set of drop-downs and two text boxes whose
 * choices become a SQL WHERE fragment on the contribution table. Prepare fills every list from
 * cached lookup tables and fixed entries. GetSql later reads those controls, adds one equality
 * relation per active drop-down and one condition per non-empty text box, then passes the result
 * through the shared base filter. Prepare must run before GetSql, because most controls are
 * dereferenced there without a null check. The optional IsThankYouGenerator flag changes only the
 * initial choice of the thank-you letter list.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Contribution_Other : TrlDesk_SearchUnit
	{
		public ExtDesk_ComboBox ctlAnonymous;
		public ExtDesk_ComboBox ctlEarmark;
		public ExtDesk_ComboBox ctlF3LBundler;
		public ExtDesk_ComboBox ctlNonMonetaryType;
		public ExtDesk_ComboBox ctlpaymentmethod;
		public ExtDesk_ComboBox ctlThankYouLetter;
		public ExtDesk_ComboBox ctlThankYouCall;
		public ExtDesk_ComboBox ctlUseType;
		public ExtDesk_TextBox ctlBatchCode;
		public ExtDesk_TextBox ctlCheckNumber;
		public ExtDesk_TextBox ctlMemo;
		TrlCore_SqlTable_Contribution sqlcontribution;
		TrlCore_SqlTable_Voter sqlvoter;
		/// <summary>
		/// Read only in Prepare, so it must be set before Prepare runs. When true, the thank-you
		/// letter list starts on "Not Sent" instead of "&lt;ignore&gt;".
		/// </summary>
		public bool IsThankYouGenerator = false;

		public TrlDesk_SearchUnit_Contribution_Other(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution) : base(context)
		{
			this.sqlcontribution = sqlcontribution;
			this.sqlvoter = sqlcontribution.sqlvoter;
			SearchPanelTypeId = 17563;
			DeferPrepare = false;

			SetWidth(470);
		}

		public override void Clear()
		{
			base.Clear();
		}

		/// <summary>
		/// The copy gets the same context and the same contribution table object, not new ones.
		/// </summary>
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Contribution_Other(context, sqlcontribution);
			return search;
		}

		/// <summary>
		/// Each drop-down left on its first entry ("&lt;ignore&gt;") adds nothing. Any other choice
		/// adds "column = id", and the relations are joined with AND. For example, a chosen payment
		/// method plus "Anonymous" (id 1) gives two AND-joined equalities, the second comparing
		/// against 1.
		/// </summary>
		public override string GetSql()
		{
			string where = "";
			string sqlvalue;

			int PaymentMethods;
			int NonMonetaryType;
			int F3LBundler;
			int UseType;

			bool @continue = false;

			if (ctlpaymentmethod.SelectedIndex != 0)
			{
				PaymentMethods = ctlpaymentmethod.GetId();
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL010582", "=", PaymentMethods.ToString(), false);
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			if (ctlNonMonetaryType.SelectedIndex != 0)
			{
				NonMonetaryType = ctlNonMonetaryType.GetId();
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL010580", "=", NonMonetaryType.ToString(), false);
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			if (ctlF3LBundler.SelectedIndex != 0)
			{
				F3LBundler = ctlF3LBundler.GetId();
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL042409", "=", F3LBundler.ToString(), false);
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			// Use Type is tested by id, not by index, because its list starts with "<ignore>" (-1)
			// and "(none)" (0). This makes "(none)" a real filter for id 0 rather than being
			// skipped.
			if (ctlUseType.GetId() > -1)
			{
				UseType = ctlUseType.GetId();
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL011197", "=", UseType.ToString(), false);
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			// Only these two lists are null-checked. All other controls are assumed to exist once
			// Prepare has run.
			if (ctlThankYouLetter != null)
			{
				if (ctlThankYouLetter.SelectedIndex != 0)
				{
					sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL011184", "=", ctlThankYouLetter.GetId());
					where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
				}
			}

			if (ctlThankYouCall != null)
			{
				if (ctlThankYouCall.SelectedIndex != 0)
				{
					sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL046337", "=", ctlThankYouCall.GetId());
					where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
				}
			}

			if (ctlEarmark.SelectedIndex != 0)
			{
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL011194", "=", ctlEarmark.GetId());
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			if (ctlAnonymous.SelectedIndex != 0)
			{
				sqlvalue = ExtCore_SqlTable.StringFromRelation(context, "CL051476", "=", ctlAnonymous.GetId());
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

			// memo 
			if (ctlMemo.Text != "") ExtCore_SqlTable.SetWhere(context, ctlMemo.GetSql(sqlcontribution.MemoText), ref where, ref @continue);
			// The text boxes build their own condition against the given column. SetWhere appends
			// it to where by reference and shares the @continue flag with the memo call above.
			if (ctlCheckNumber.Text != "") ExtCore_SqlTable.SetWhere(context, ctlCheckNumber.GetSql(sqlcontribution.CheckNumber), ref where, ref @continue);



			where = base.GetSql_Common(where);

			// Marks the contribution table as referenced by the WHERE clause, but only when a
			// filter was actually produced.
			if (where != "") sqlcontribution.UsedInSQLWhere = true;

			return where;
		}

		/// <summary>
		/// Appends to ctlUseType, so calling it twice duplicates the entries. GetData(i) loads row
		/// i into the table's column fields, which are read straight afterwards.
		/// </summary>
		public void LoadUseType()
		{
			TrlCore_SqlTable_AccountTypeFEC sqlAccountTypeFEC;
			sqlAccountTypeFEC = context.global.sqlaccounttypefec;
			ctlUseType.Add("<ignore>", -1);
			ctlUseType.Add("(none)", 0);

			for (int i = 0; i < sqlAccountTypeFEC.dtable.Rows.Count; i++)
			{
				sqlAccountTypeFEC.GetData(i);

				ctlUseType.Add(sqlAccountTypeFEC.AccountFECType.Text, sqlAccountTypeFEC.AccountFECTypeId.Data);
			}
		}

		/// <summary>
		/// Creates all controls in two layout columns between Prepare_Prolog and Prepare_Epilog.
		/// Each list gets a first entry that GetSql treats as "no filter".
		/// </summary>
		public override void Prepare()
		{
			ExtDesk_Layout layout;
			TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype;
			sqlnonmonetarytype = sqlcontribution.sqldatabase.sqlnonmonetarytype;

			layout = Prepare_Prolog("Other", ExtDesk_Icon.cash_24);

			layout.OpenColumn();

			ctlpaymentmethod = layout.CreateComboBox("Payment Methods", 100);
			ctlpaymentmethod.Sorted = true;
			ctlpaymentmethod.Add("<ignore>", 0);
			// Fills the list after "<ignore>" has been added, so that item is in place before the
			// loop runs.
			PrepareControls_PaymentMethod();                                         // get payment list

			ctlpaymentmethod.AutoSizeDropDownWidth();

			ctlUseType = layout.CreateComboBox("Use Type", 100);
			LoadUseType();
			// Selects the "<ignore>" entry by its id of -1, which keeps the Use Type filter off by
			// default.
			ctlUseType.SetIndex_Id(-1);

			ctlMemo = layout.CreateTextBox("Memo", 100);
			ctlCheckNumber = layout.CreateTextBox("Check Number", 100);

			ctlAnonymous = layout.CreateComboBox("Anonymous", 100);
			ctlAnonymous.Add("<ignore>", -1);
			ctlAnonymous.Add("Not Anonymous", 0);
			ctlAnonymous.Add("Anonymous", 1);
			ctlAnonymous.SelectedIndex = 0;

			layout.CloseColumn();


			layout.OpenColumn();


			ctlThankYouLetter = layout.CreateComboBox("Thank You Letter", 100);
			ctlThankYouLetter.Add("<ignore>", -1);
			ctlThankYouLetter.Add("Not Sent", 0);
			ctlThankYouLetter.Add("Sent", 1);
			ctlThankYouLetter.SelectedIndex = 0;

			// Index 1 is the "Not Sent" entry added just above.
			if (IsThankYouGenerator) ctlThankYouLetter.SelectedIndex = 1;

			ctlThankYouCall = layout.CreateComboBox("Thank You Call", 100);
			ctlThankYouCall.Add("<ignore>", -1);
			ctlThankYouCall.Add("Call NOT Made", 0);
			ctlThankYouCall.Add("Call Made", 1);
			ctlThankYouCall.SelectedIndex = 0;

			ctlEarmark = layout.CreateComboBox("Earmarked", 100);
			ctlEarmark.Add("<ignore>", -1);
			ctlEarmark.Add("Not Earmarked", 0);
			ctlEarmark.Add("Earmarked", 1);
			ctlEarmark.SelectedIndex = 0;

			ctlNonMonetaryType = layout.CreateComboBox("In-Kind Type", 100);
			ctlNonMonetaryType.Add("<ignore>", 0);

			for (int i = 0; i < sqlnonmonetarytype.dtable.Rows.Count; i++)
			{
				sqlnonmonetarytype.GetData(i);
				ctlNonMonetaryType.Add(sqlnonmonetarytype.Description.Text, sqlnonmonetarytype.NonMonetaryTypeId.Data);
			}
			ctlNonMonetaryType.SelectedIndex = 0;
			ctlNonMonetaryType.AutoSizeDropDownWidth();

			ctlF3LBundler = layout.CreateComboBox("Bundler", 100);
			ctlF3LBundler.Add("<ignore>", 0);

			// Lists the rows of the global lobbyist table. Each shows the linked voter's full name
			// and carries the row's VoterId, which GetSql compares with its column.
			for (int i = 0; i < context.global.sqllobbyist.dtable.Rows.Count; i++)
			{
				context.global.sqllobbyist.GetData(i);
				ctlF3LBundler.Add(context.global.sqllobbyist.sqlvoter.GetFullName(), context.global.sqllobbyist.VoterId.Data);
			}

			ctlF3LBundler.SelectedIndex = 0;
			ctlF3LBundler.AutoSizeDropDownWidth();


			layout.CloseColumn();

			Prepare_Epilog();
		}

		/// <summary>
		/// Adds only the payment methods that context.global.IsPaymentMethodOkayForUse accepts, in
		/// table row order. Id 4 is shown under a fixed "In-Kind (non-monetary)" caption instead of
		/// its table description.
		/// </summary>
		void PrepareControls_PaymentMethod()
		{
			for (int i = 0; i < context.global.sqlpaymentmethod.dtable.Rows.Count; i++)
			{
				context.global.sqlpaymentmethod.GetData(i);

				bool okay = context.global.IsPaymentMethodOkayForUse(context.global.sqlpaymentmethod.PaymentMethodId.Data);

				if (okay == true)
				{
					if (context.global.sqlpaymentmethod.PaymentMethodId.Data == 4)
					{
						ctlpaymentmethod.Add("In-Kind (non-monetary)", context.global.sqlpaymentmethod.PaymentMethodId.Data);
					}
					else
					{
						ctlpaymentmethod.Add(context.global.sqlpaymentmethod.Description.Text, context.global.sqlpaymentmethod.PaymentMethodId.Data);
					}
				}
			}

			ctlpaymentmethod.SelectedIndex = 0;
		}

		public override void Refresh()
		{
		}
	}
}
