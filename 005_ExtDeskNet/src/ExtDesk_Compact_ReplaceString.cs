/*
 * Replaces a substring in one description field across the rows of its root table. ActionProcess
 * checks the two strings, then loads each row, rewrites the field, and saves and signals only the
 * rows whose text actually changed. descstr must be set before ActionProcess runs; TextChanged is
 * optional.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_ReplaceString : ExtDesk_Panel_Process
	{
		public ExtDesk_TextBox ctlStringCurrent;
		public ExtDesk_TextBox ctlStringNew;

		public ExtCore_Delegate_TextChanged TextChanged;

		public ExtCore_DescString descstr;

		public ExtDesk_Compact_ReplaceString( ExtCore_Context context, System.Windows.Forms.Control controlOwner ) : base(context,controlOwner)
			{
			WindowId = 51948;
			WindowPreferenceVersion = 1;

			AutoAccept = true;
			}

		public override System.Windows.Forms.DialogResult ActionProcess( Object sender, EventArgs eventargs )
			{
			string strValueCurrent;
			string strValueNew;
			string strValueNewEvaluated;
			ExtCore_SqlTable sqltable;

			// Trailing spaces of the search string are ignored, and an empty search string aborts
			// with focus on that box.
			strValueCurrent = ctlStringCurrent.Text.TrimEnd();

			if ( strValueCurrent == "" )
				{
				ExtDesk_Util.DisplayError( "Please enter current string." );
				ctlStringCurrent.Focus();
				return System.Windows.Forms.DialogResult.Abort;
				}

			strValueNew = ctlStringNew.Text;

			// For one specific user name the replacement keeps its trailing spaces; for every
			// other user it is trimmed.
			if ( context.global.User.ToLower() != "internal/devuser" )
				{
				strValueNew = strValueNew.TrimEnd();
				}

			if ( strValueNew == "" )
				{
				if ( System.Windows.Forms.MessageBox.Show( "Your replacement string is empty.  Cancel to abort, OK to replace with blanks.", "Warning", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning ) == System.Windows.Forms.DialogResult.Cancel )
					{
					return System.Windows.Forms.DialogResult.Abort;
					}
				}

			// A replacement equal to the text in the Current box aborts, with focus on the New
			// box.
			if ( strValueNew == ctlStringCurrent.Text )
				{
				ctlStringNew.Focus();
				return System.Windows.Forms.DialogResult.Abort;
				}

			sqltable = descstr.FindRootSqlTable();

			for ( int i = 0; i < sqltable.dtable.Rows.Count; i++ )
				{
				// A nonzero result from GetData(i) skips the row, and so does a row that is not
				// RowIncluded.
				if ( sqltable.GetData( i ) != 0 )
					{
					continue;
					}

				if ( !sqltable.RowIncluded )
					{
					continue;
					}

				// Example: the text "abcab" with current "ab" and new "x" becomes "xcx".
				strValueNewEvaluated = descstr.Text.Replace( strValueCurrent, strValueNew );

				bool bAssigned = false;
				descstr.AssignIfDifferent( strValueNewEvaluated, ref bAssigned );

				// A row whose assignment leaves bAssigned false is not written back and raises no
				// TextChanged.
				if ( !bAssigned )
					{
					continue;
					}

				sqltable.SetData();

				if ( TextChanged != null )
                    {
                    TextChanged( 0, 0, null );
                    }
				}

			return System.Windows.Forms.DialogResult.OK;
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			base.Text = "Replace String";

			layout.OpenColumn();

			layout.OpenGroup( "Strings" );

			layout.y += 5;

			ctlStringCurrent = layout.CreateTextBox( "Current", 60, 250, 255 );
			ctlStringNew     = layout.CreateTextBox( "New",     60, 250, 255 );

			layout.CloseGroup();

			layout.CloseColumn();

			ctlStringCurrent.Font = ExtDesk_Font.LucidaConsole_10pt_Underline;
			ctlStringNew.Font     = ExtDesk_Font.LucidaConsole_10pt_Underline;
			}
		}
	}
