/*
 * Confirms and then rolls back one update transaction by calling a SQL procedure on the primary
 * database. PrepareControls builds the heading from sqlupdatetransaction, so that field must be
 * set before the form is shown. ActionProcess opens a connection, runs the rollback, closes the
 * connection and reports the outcome.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_RollbackTransaction : ExtDesk_Panel_Process
	{
		public ExtDesk_RichTextBox ctlHeading;
		public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;

		/// <summary>
		/// Stays null unless PrepareControls creates it for a developer with one of the listed user
		/// ids; ActionProcess treats null as a normal run with verification.
		/// </summary>
		public ExtDesk_CheckBox ctlSkipVerify = null;

		public ExtDesk_Compact_RollbackTransaction( ExtCore_Context context, System.Windows.Forms.Control controlOwner ) : base(context,controlOwner)
			{
			WindowId = 51950;
			WindowPreferenceVersion = 1;
			}

		public override System.Windows.Forms.DialogResult ActionProcess( Object sender, EventArgs evArgs )
			{
			string strMessage;
			bool bVerifyIntent = true;

			// Skipping verification needs the box checked and a second confirmation; declining the
			// confirmation aborts.
			if ( ctlSkipVerify != null )
				{
				if ( ctlSkipVerify.Checked )
					{
					if ( ExtDesk_MessageBox.VerifyIntent( this, "Running a rollback operation without verification can have serious unintended consequences.  It therefore should be run only after fully understanding its effect on the database.  Do you wish to proceed?" ) != System.Windows.Forms.DialogResult.OK )
						{
						return System.Windows.Forms.DialogResult.Abort;
						}

					bVerifyIntent = false;
					}
				}

			ExtCore_SqlConn extconn = null;
			// The Developer flag is forced on only while the connection opens, and the finally
			// block restores it even if the open throws.
			bool DeveloperSaved = context.global.Developer;

			context.global.Developer = true;

			try
				{
				extconn = OpenInteractiveConnection( context.global.sqldatabasePrimary );

				if ( extconn == null )
					{
					return System.Windows.Forms.DialogResult.Abort;
					}
				}
			finally
				{
				context.global.Developer = DeveloperSaved;
				}
			

			try
				{
				// The finally block closes the connection whether or not the rollback throws.
				strMessage = sqlupdatetransaction.Rollback_CallSQLProcedure( extconn, bVerifyIntent );
				}
			finally
				{
				extconn.Close();
				}
			
			// A non-null message from the procedure means failure: it is shown, and the dialog
			// returns Cancel instead of OK.
			if ( strMessage != null )
                {
                ExtDesk_Util.DisplayError( this, strMessage );
                return System.Windows.Forms.DialogResult.Cancel;
                }

			ExtCore_Util.DisplayResult( context, this, "Rollback of transaction " + sqlupdatetransaction.UpdateTransactionKey.Data  + " completed." );

			return System.Windows.Forms.DialogResult.OK;
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			base.Text = "Rollback Transaction";

			layout.OpenSection();
			layout.OpenColumn();

			ctlHeading = layout.CreateRichTextBox( 380, 60, true );
			ctlHeading.AnchorAllSides();
			ctlHeading.ReadOnly = true;

			if ( context.global.Developer )
				{
				if ( context.global.UserId == 5 || context.global.UserId == 43955 || context.global.UserId == 50107 )
					{
					ctlSkipVerify = layout.CreateCheckBox( "[Internal Ann/Bob/Carl] Bypass verification step.", 300 );
					}
				}

			layout.CloseColumn();
			layout.CloseSection();

			IncludeProgressBar = true;

			string strHeading = "Transaction " + sqlupdatetransaction.UpdateTransactionKey.Data + " will be rolled back, reversing all updates.  ";

			strHeading += "Do you wish to proceed?  ";

			ctlHeading.SetText( strHeading );
			}


		public override void VerifyParameters()
			{
			}
		}
	}
