/*
 * Dialog panel that collects dashboard list criteria for a financial view: a Top # count, an
 * optional from/to date range and an election choice, all on one tab. Callers seed it through
 * SetTopX, SetFromDate, SetToDate and SetElectionId before the controls are built, because
 * CreatePage_Financial reads those fields only once while laying out the tab. On OK, ActionProcess
 * validates the Top # entry and stores it in IntTopX. The Get methods then read back the choices,
 * returning fixed 1900 and 2079 dates as open bounds when a picker is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using ExtDeskNet;
using TrlDeskNet;
using TrlCore;
using ExtCore;
using System.Globalization;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Widget_FinancialSearch : TrlDesk_Panel_Process
	{
		public ExtDesk_ComboBox ctlElection;
		public ExtDesk_ComboBox ctlTopX;
		public ExtDesk_DateTimePicker ctlFromDate;
		public ExtDesk_DateTimePicker ctlToDate;
		public ExtDesk_Label ctlLabel;
		public ExtDesk_TabControl TabControl;
		public ExtDesk_TabPage TabPage_Financial;

		/// <summary>
		/// Election id applied to ctlElection through SetIndex_Id when the page is built; set
		/// through SetElectionId.
		/// </summary>
		public Int32 IntElectionId;
		public Int32 IntTopX;
		public String StrDateFrom;
		public String StrDateTo;

		/// <summary>
		/// These flags tell CreatePage_Financial whether to check each date picker and load its
		/// stored string. BoolValidTopX is set only by SetTopX and decides whether IntTopX is
		/// copied into the combo.
		/// </summary>
		public Boolean BoolDateSetFrom = false;
		public Boolean BoolDateSetTo = false;
		public Boolean BoolValidTopX = false;
		
        public TrlDesk_Compact_Widget_FinancialSearch(TrlCore_Context context, ExtDesk_Form frmPar) : base(context, frmPar)
        {
			WindowId = 51890;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
			// Non-empty text must be numeric. Empty text passes this check, but TryParse below
			// then leaves IntEntered at 0, so the range test rejects it too.
			if (ctlTopX.Text != "" && !ExtCore_String.IsNumeric(context, ctlTopX.Text))
            {
				MessageBox.Show("Please enter a number between 1 and 100 for the Top # value");
				return DialogResult.Abort;
			}
			Int32 IntEntered;
			Int32.TryParse(ctlTopX.Text, out IntEntered);
			// "25" passes and is stored, while "150" or "0" shows the message, aborts, and leaves
			// IntTopX unchanged.
			if (IntEntered < 1 || IntEntered > 100)
            {
				MessageBox.Show("Please enter a number between 1 and 100 for the Top # value");
				return DialogResult.Abort;
			}
			IntTopX = IntEntered;
			return DialogResult.OK;
		}
		/// <summary>
		/// Needs TabControl to exist, so it runs from PrepareControls. The preset fields must
		/// already be set, because they are read here and not later.
		/// </summary>
		protected void CreatePage_Financial()
		{
			TabPage_Financial = TabControl.CreateTabPage("Financial");
			ExtDesk_Layout Layout = TabPage_Financial.OpenLayout();

			Layout.OpenColumn();
			Layout.y += 12;

			// The list offers common counts, and AllowEdit lets the user type any other value,
			// which ActionProcess then range-checks.
			ctlTopX = Layout.CreateComboBox("Display", 150, 0);
			ctlTopX.Add("10");
			ctlTopX.Add("20");
			ctlTopX.Add("25");
			ctlTopX.Add("50");
			ctlTopX.Add("100");
			ctlTopX.AllowEdit();
			if (BoolValidTopX)
				ctlTopX.Text = IntTopX.ToString();

			// A stored date string is parsed with DateTime.Parse under the current culture, so it
			// must be in a format that culture reads.
			ctlFromDate = Layout.CreateDateTimePicker("Date Range", 100, false);
			ctlFromDate.Checked = BoolDateSetFrom;
			if (BoolDateSetFrom)
				ctlFromDate.Value = DateTime.Parse(StrDateFrom);

			ctlLabel = Layout.CreateLabel("to", 15);
			ctlLabel.Height -= 4;
			ctlToDate = Layout.CreateDateTimePicker(null, 100);
			ctlToDate.Checked = BoolDateSetTo;
			if (BoolDateSetTo)
				ctlToDate.Value = DateTime.Parse(StrDateTo);

			Layout.y += 5;
			ctlElection = Layout.CreateComboBox(context.global.GetElectionLabel(), 150, 0);
			// The entry with id 0 heads the list. SelectedIndex is set to 0 before SetIndex_Id so
			// that this entry is the starting choice.
			ctlElection.Add("<ignore>", 0);
			ctlElection.LoadArraySkippingFirst(context.global.Elections);
			ctlElection.SelectedIndex = 0;
			ctlElection.SetIndex_Id(IntElectionId);
			ctlElection.AutoSizeDropDownWidth();
			Layout.y += 5;

			Layout.CloseColumn();

			TabPage_Financial.CloseLayout();
		}
		public Int32 GetSelectedElectionId()
        {
			return ctlElection.SelectedIndex;
		}
		public DateTime GetSelectedFromDate()
        {
			if (ctlFromDate.Checked)
            {
				var StrDate = ctlFromDate.Value.ToString();
				return System.DateTime.Parse(StrDate);
			}
			return DateTime.Parse("01/01/1900");
		}
		public Boolean GetSelectedFromDateChecked()
		{
			return ctlFromDate.Checked;
		}
		public DateTime GetSelectedToDate()
		{
			// An unchecked picker yields 31 December 2079 as an open upper bound, parsed with the
			// invariant culture so that month/day order is fixed.
			if (ctlToDate.Checked)
			{
				var StrDate = ctlToDate.Value.ToString();
				return System.DateTime.Parse(StrDate);
			}
			return DateTime.Parse("12/31/2079", CultureInfo.InvariantCulture);
		}
		public Boolean GetSelectedToDateChecked()
		{
			return ctlToDate.Checked;
		}
		public Int32 GetTopX()
        {
			return IntTopX;
		}
		public static void Launch(TrlCore_Context context, ExtDesk_Form frmParent)
		{

		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
		{
			SetSize(600, 250);
			Text = "Change List Criteria for Dashboard ";
			TabControl = Layout.CreateTabControl(590, 240);

			CreatePage_Financial();
		}
		public void SetElectionId(Int32 int1)
		{
			IntElectionId = int1;
		}
		public void SetFromDate(Boolean boolDateSet, String str1)
		{
			BoolDateSetFrom = boolDateSet;
			if (boolDateSet)
				StrDateFrom = str1;
		}
		public void SetToDate(Boolean boolDateSet, String str1)
		{
			BoolDateSetTo = boolDateSet;
			if (boolDateSet)
				StrDateTo = str1;
		}
		public void SetTopX(Int32 int1)
		{
			IntTopX = int1;
			BoolValidTopX = true;
		}
		public override void VerifyParameters()
		{
		}
	}
}
