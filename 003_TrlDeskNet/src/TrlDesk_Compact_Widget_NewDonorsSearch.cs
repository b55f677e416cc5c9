/*
 * Dialog panel that collects a Top # count and an optional start date for a new donors dashboard
 * list, on a single tab. Callers preset values with SetTopX and SetFromDate before the controls
 * are built, since CreatePage_Financial reads them once during layout. On OK, ActionProcess
 * accepts only a Top # from 1 to 100 and stores it in IntTopX for GetTopX. GetSelectedFromDate
 * returns the picker value, or 1 January 1900 when the picker is unchecked.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Widget_NewDonorsSearch : TrlDesk_Panel_Process
	{
		public ExtDesk_ComboBox ctlElection;
		public ExtDesk_ComboBox ctlTopX;
		public ExtDesk_DateTimePicker ctlFromDate;
		public ExtDesk_DateTimePicker ctlToDate;
		public ExtDesk_Label ctlLabel;
		public ExtDesk_TabControl TabControl;
		public ExtDesk_TabPage TabPage_Financial;

		public Int32 IntElectionId;
		public Int32 IntTopX;
		public String StrDateFrom;
		public String StrDateTo;

		public Boolean BoolDateSetFrom = false;
		public Boolean BoolDateSetTo = false;
		public Boolean BoolValidTopX = false;


		public TrlDesk_Compact_Widget_NewDonorsSearch(TrlCore_Context context, ExtDesk_Form frmPar) : base(context, frmPar)
		{
			WindowId = 51891;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
		{
			// Non-empty text must be numeric. Empty text passes here, but TryParse then leaves
			// IntEntered at 0, so the range check below rejects it.
			if (ctlTopX.Text != "" && !ExtCore_String.IsNumeric(context, ctlTopX.Text))
			{
				MessageBox.Show("Please enter a number between 1 and 100 for the Top # value");
				return DialogResult.Abort;
			}
			Int32 IntEntered;
			Int32.TryParse(ctlTopX.Text, out IntEntered);
			// "10" or "100" is accepted and stored. "101" or "0" shows the message and aborts with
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
		/// Builds only the Top # combo and the "Since" picker. It relies on TabControl from
		/// PrepareControls and on the preset fields, which are read only here.
		/// </summary>
		protected void CreatePage_Financial()
		{
			TabPage_Financial = TabControl.CreateTabPage("New Donors");
			ExtDesk_Layout Layout = TabPage_Financial.OpenLayout();

			Layout.OpenColumn();
			Layout.y += 12;

			ctlTopX = Layout.CreateComboBox("Show Top # ", 150, 0);
			ctlTopX.Add("10");
			ctlTopX.Add("20");
			ctlTopX.Add("25");
			ctlTopX.Add("50");
			ctlTopX.Add("100");
			ctlTopX.AllowEdit();
			// IntTopX reaches the combo only after SetTopX has raised BoolValidTopX. Otherwise the
			// combo starts empty, and OK is rejected until a value is chosen or typed.
			if (BoolValidTopX)
				ctlTopX.Text = IntTopX.ToString();

			ctlFromDate = Layout.CreateDateTimePicker("Since", 100, false);
			// The checked state mirrors BoolDateSetFrom. The stored string is parsed under the
			// current culture, and only when the flag is set.
			ctlFromDate.Checked = BoolDateSetFrom;
			if (BoolDateSetFrom)
				ctlFromDate.Value = DateTime.Parse(StrDateFrom);

			Layout.CloseColumn();

			TabPage_Financial.CloseLayout();
		}
		public Int32 GetSelectedElectionId()
		{
			return ctlElection.SelectedIndex;
		}
		public DateTime GetSelectedFromDate()
		{
			// A checked picker gives its own value. An unchecked one gives 1 January 1900, so
			// callers always receive a lower bound.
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
		/// <summary>
		/// Marking the value valid is what lets CreatePage_Financial show it; ActionProcess
		/// replaces IntTopX on OK.
		/// </summary>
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
