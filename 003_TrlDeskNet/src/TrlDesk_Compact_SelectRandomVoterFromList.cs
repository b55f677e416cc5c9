/*
 * Asks how many of IntTotal records to pick at random, either by setting a percentage slider or by
 * typing a number. The caller must set IntTotal before the controls are prepared, because
 * PrepareControls uses it for the default limit and the "of N records" label. Moving the slider
 * recomputes the limit from the percentage, and Validate rejects a limit larger than the total.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_SelectRandomVoterFromList : TrlDesk_Panel_Info
	{
		public ExtDesk_IntegerBox ctlLimit;
		ExtDesk_TrackBar ctlPercent;
		ExtDesk_Label ctlPercentLabel;

		/// <summary>
		/// Must be set before the panel builds its controls; 0 yields a default limit of 0.
		/// </summary>
		public int IntTotal = 0;

		// ---------------------------------------------------------------------------
		//  constructor
		// ---------------------------------------------------------------------------

		public TrlDesk_Compact_SelectRandomVoterFromList(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 51851;
			WindowPreferenceVersion = 1;
		}

		// ---------------------------------------------------------------------------
		//  Scroll Percent Track
		// ---------------------------------------------------------------------------

		public void OnScroll_Percent(object sender, EventArgs evArgs)
		{
			decimal decWork;

			// Example: 37% of 250 records gives 0.37 × 250 = 92.5, and the cast below truncates it
			// to 92.
			decWork = ((decimal)ctlPercent.Value / 100) * (decimal)IntTotal;

			// These write the intermediate values to the debug trace.
			TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "decwork  " + decWork.ToString(), ExtCore_Debug.GetSourceLoc());
			TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "intTotal  " + IntTotal.ToString(), ExtCore_Debug.GetSourceLoc());

			ctlPercentLabel.Text = ctlPercent.Value.ToString() + "%";

			// The cast drops the fraction. Typing in the limit box does not move the slider back.
			ctlLimit.Data = (int) decWork;
		}

		// ---------------------------------------------------------------------------
		//  PrepareControls
		// ---------------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Set Random Limits";

			layout.CreateLabel("Select a percentage or number or records to randomize.", 295, true);

			ctlPercent = layout.CreateTrackBar("Percent of Data", 300, 35, 0, 100, false);
			ctlPercent.RegisterScroll(OnScroll_Percent);
			ctlPercent.TickFrequency = 5;
			// The slider, its label and the limit below all start at the same 50% default.
			ctlPercent.Value = 50;
			ctlPercentLabel = layout.CreateLabel("50%", 65, true);
			ctlPercentLabel.Font = new Font(ctlPercentLabel.Font.FontFamily, 15, FontStyle.Regular);

			ctlLimit = layout.CreateIntegerBox("Random Limit", 80, 50, false);
						// Integer division rounds down, so 7 records give a default of 3.
						ctlLimit.Data = IntTotal / 2;

			layout.CreateLabel("of " + IntTotal.ToString() + " records.", 165, true);
		}

		// ---------------------------------------------------------------------------
		//  Validate data
		// ---------------------------------------------------------------------------

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			// Only the upper bound is checked; a limit equal to IntTotal is accepted.
			if (ctlLimit.Data > IntTotal)
			{
				MessageBox.Show("Please select a value less than the parent list.");
				return DialogResult.Abort;
			}

			return DialogResult.OK;
		}

		// ---------------------------------------------------------------------------
		//  VerifyParameters
		// ---------------------------------------------------------------------------

		public override void VerifyParameters()
		{
		}
	}
}
