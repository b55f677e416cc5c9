using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit : ExtDesk_SearchUnit
	{
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public TrlDesk_SearchUnit(TrlCore_Context context): base(context){}

   
		public void OnKeyPress_ContributionAmount(Object sender, KeyPressEventArgs keypresseventargs, String strDefault) // ITO:TrlDesk_SearchUnit.OnKeyPress_ContributionAmount
		{
			// LOCAL
			
				ExtDesk_ComboBox ctlCombo = (ExtDesk_ComboBox)sender;
				
			// BACKSPACE

			// If text is same as default, clear it out, don't process
			// the backspace because doing will restore the default
			// leaving users workflow messed up.

				if (keypresseventargs.KeyChar == 8)
				{
					// Backspace on the default text clears it and consumes the key; otherwise the
					// box performs a normal backspace.
					if (ctlCombo.Text == strDefault)
					{
						ctlCombo.Text = "";

						// Terminates event and does not process any other
						// Key press events elsewhere.

						keypresseventargs.Handled = true;
					}
					
					return;
				}
				
			// NUMERALS

				if (keypresseventargs.KeyChar >= 48 && keypresseventargs.KeyChar <= 57)
				{
					// A digit clears the default text first and is then typed normally.
					if (ctlCombo.Text == strDefault) ctlCombo.Text = "";
					return;
				}
				
			// DECIMAL POINT
			
				if (keypresseventargs.KeyChar == 46)
				{
					// A second point falls through and is blocked at the end.
					if (ctlCombo.Text.Contains(".") == false)
					{
						if (ctlCombo.Text == strDefault) ctlCombo.Text = "";
						return;
					}
				}
			
			// M KEY
			
			// When user presses m, the text goes back to the
			// default indicator.
			
				if (keypresseventargs.KeyChar == 109)
				{
					// m puts the default back; if the default is already shown, it falls through
					// and is swallowed.
					if (ctlCombo.Text != strDefault)
					{
						ctlCombo.Text = strDefault;
				
						// Terminates event and does not process any other
						// Key press events elsewhere.

						keypresseventargs.Handled = true;

						return;
					}
				}
				
			// FINISH
			
				keypresseventargs.Handled = true;
					
		} // OnKeyPress_ContributionAmount

		public void OnKeyPress_ContributionCount(Object sender, KeyPressEventArgs keypresseventargs, String strDefault) // ITO:TrlDesk_SearchUnit.OnKeyPress_ContributionCount
		{
			// LOCAL
			
				ExtDesk_ComboBox ctlCombo = (ExtDesk_ComboBox)sender;
				
			// BACKSPACE

			// If text is same as default, clear it out, don't process
			// the backspace because doing will restore the default
			// leaving users workflow messed up.

				if (keypresseventargs.KeyChar == 8)
				{
					// Same as the amount box, but with no decimal point, so only whole counts can
					// be typed.
					if (ctlCombo.Text == strDefault)
					{
						ctlCombo.Text = "";

						// Terminates event and does not process any other
						// Key press events elsewhere.

						keypresseventargs.Handled = true;
					}
					
					return;
				}
				
			// NUMERALS

				if (keypresseventargs.KeyChar >= 48 && keypresseventargs.KeyChar <= 57)
				{
					if (ctlCombo.Text == strDefault) ctlCombo.Text = "";
					return;
				}
				
			// SPACE KEY
			
				// When user presses space, the text goes back to the
				// trimmed default indicator.

				if (keypresseventargs.KeyChar == 32)
				{
					if (ctlCombo.Text != strDefault)
					{
						// Space restores the trimmed default, so afterwards Text may not equal
						// strDefault and another space sets it again.
						ctlCombo.Text = strDefault.Trim();
				
						// Terminates event and does not process any other
						// Key press events elsewhere.

						keypresseventargs.Handled = true;

						return;
					}
				}
				
			// FINISH
			
				keypresseventargs.Handled = true;
					
		} // OnKeyPress_ContributionCount

		public override void SetHelpInfo() // ITO:TrlDesk_SearchUnit.SetHelpInfo
		{
			this.HelpInfo = new TrlDesk_HelpInfo(context); 
			this.HelpInfo.Prepare(this);
		} // SetHelpInfo
    } // class
} // namespace
