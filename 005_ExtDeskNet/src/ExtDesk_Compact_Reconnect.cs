/*
 * Shows a progress log while it keeps trying to reopen a lost database connection, and returns OK
 * to the parent form once a connection opens. OnActivated_User runs the retry loop, LogLine writes
 * each status line to the log box and the console, and SleepWhileProcessingEvents waits between
 * attempts while the UI stays responsive. Each wait and each loop pass polls DialogResult for
 * Cancel, which is how the Cancel button stops the loop; the hosted branch then asks through
 * Shutdown whether to shut down. PrepareControls must create ctlLog before activation, because
 * LogLine writes to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_Reconnect : ExtDesk_Panel_Form
	{
		/// <summary>
		/// Counts attempts across activations and is not reset here, so the hosted back-off keeps
		/// its level if the form is activated again.
		/// </summary>
		public int					 ReconnectAttempts;
		public SqlConnection sqlconn;
		public ExtCore_SqlDatabase   sqldatabase;
        public ExtDesk_RichTextBox   ctlLog;
		/// <summary>
		/// Re-entrancy guard: DoEvents inside the loop can deliver another activation, and that
		/// activation must not start a second retry loop.
		/// </summary>
		public bool				   IsActivating;

		public ExtDesk_Compact_Reconnect( ExtCore_Context context, System.Windows.Forms.Control controlOwner ) : base( context, controlOwner )
			{
			WindowId = 51939;
			WindowPreferenceVersion = 1;

			// The form cannot be created before logon has finished; a broken connection during
			// logon is raised as an exception instead.
			if ( !context.global.LogonCompleted )
				{
				throw new ExtCore_Exception( "connection failure during logon process", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Compact\\ExtDesk_Compact_Reconnect.CS", ".ctor", 34 );
                }
			}

		public override async System.Threading.Tasks.Task<int> ActionCancel()
			{
			// Once the dialog already reads Cancel, a further cancel does nothing more.
			if ( DialogResult == System.Windows.Forms.DialogResult.Cancel )
                {
                return 0;
                }

			LogLine( "Cancelling, please wait -- this may take as long as 30 seconds..." );
			context.global.ShutdownRequested = true;

			StandardCancel();

			return 0;
			}

		public void LogLine( string strLine )
			{
			// The separator goes only between lines, so the log never starts with a blank line;
			// LogLine("") therefore adds an empty line.
			if ( ctlLog.Text.Length != 0 )
                {
                ctlLog.Text += "\n";
                }

			ctlLog.Text += strLine;
			// Moving the caret to the end and scrolling keeps the newest line in view.
			ctlLog.SelectionStart = ctlLog.Text.Length;
			ctlLog.ScrollToCaret();

            ExtCore_Console.WriteLine( context, strLine );
			}

		public override void OnActivated_User( object sender, EventArgs eventargs )
			{
			ExtCore_SqlConnection extconn;

			const int RECONNECT_INTERVAL = 10;

			int intWaitTime = RECONNECT_INTERVAL;

			if ( IsActivating )
                {
                return;
                }

			IsActivating = true;

			// Only a reconnect of the primary database raises the global Reconnecting flag; the
			// finally block clears it on every exit, including the cancel returns.
			if ( sqldatabase == context.global.sqldatabasePrimary )
				{
				context.global.Reconnecting = true;
				}

			try
				{
				ExtCore_Application.DoEvents( context );

				// SqlConnection accepts a new ConnectionString only while closed, so the broken
				// connection is closed first.
				if ( (int)sqlconn.State != (int)ConnectionState.Closed )
                    {
                    sqlconn.Close();
                    }

				if ( sqldatabase.IsHosted )
					{
					string strDataSource = sqldatabase.DataSource;

					for ( ; ; )
						{
						ExtCore_Application.DoEvents( context );

						if ( DialogResult == System.Windows.Forms.DialogResult.Cancel )
							{
							Shutdown();
							return;
							}

						ReconnectAttempts ++;

						// Each attempt restarts from the data source captured before the loop,
						// with a 5 second connect timeout so an unreachable server fails quickly.
						sqldatabase.DataSource = strDataSource;
						sqldatabase.ConnectTimeout = 5;

						sqlconn.ConnectionString = sqldatabase.GetSqlConnectionString();

						// Clearing the log on each attempt leaves only the current attempt's
						// messages visible.
						ctlLog.Text = "";
						ExtCore_Application.DoEvents( context );
						LogLine( "Connecting to server at " + sqldatabase.DataSource + "..." );

						extconn = new ExtCore_SqlConnection( context, sqlconn );
						extconn.intTimeout = 5000;

						if ( extconn.OpenWhileProcessingEvents() )
                            {
                            break;
                            }
                        
						if ( DialogResult == System.Windows.Forms.DialogResult.Cancel )
							{
							Shutdown();
							return;
							}

						// Back-off by attempt count: attempts 1 to 9 wait 5 seconds, 10 to 49 wait
						// 10, and 50 onward wait 60; for example, the 12th failure sleeps 10000
						// ms.
						if ( ReconnectAttempts < 10 )
							{
							intWaitTime = 5;
                            }
						else if ( ReconnectAttempts < 50 )
							{
							intWaitTime = 10;
                            }
						else
							{
							intWaitTime = 60;
                            }

						LogLine( "-> Unable to connect to server at " + sqldatabase.DataSource );
						LogLine( "" );
						LogLine( "Another connection attempt will be made in " + intWaitTime + " seconds.  Please click 'Cancel' below if you wish to discontinue trying to reconnect, and to shut down Trail Blazer." );

						SleepWhileProcessingEvents( intWaitTime * 1000 );
						}
					}
				else
					{
					// This branch leaves the connection string as it is and always waits
					// RECONNECT_INTERVAL, 10 seconds; a cancel here returns without calling
					// Shutdown.
					for ( ; ; )
						{
						ExtCore_Application.DoEvents( context );

						ReconnectAttempts ++;

						ctlLog.Text = "";
						LogLine( "Reconnecting to server..." );

						extconn = new ExtCore_SqlConnection( context, sqlconn );

						if ( extconn.OpenWhileProcessingEvents() )
							{
							break;
							}

						if ( DialogResult == System.Windows.Forms.DialogResult.Cancel )
                            {
                            return;
                            }

						LogLine( "Reconnection attempt failed.  Another attempt will be made in " + intWaitTime + " seconds." );
						LogLine( "" );
						LogLine( "(Click 'Cancel' below if you wish to discontinue trying to reconnect.)" );

						SleepWhileProcessingEvents( intWaitTime * 1000 );

                        if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
                            {
                            return;
                            }

                        }
					}

				// Reached only after a successful open breaks out of either loop.
				ReturnToParentForm( System.Windows.Forms.DialogResult.OK );
				}
			finally
				{
				IsActivating = false;

                if ( sqldatabase == context.global.sqldatabasePrimary )
                    {
                    context.global.Reconnecting = false;
                    }
                }
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			ExtDesk_GroupBox groupbox;

			SupportsResizing = true;
			base.Text = "Reconnect";

			layout.OpenColumn();

			string strText = "The connection to the database server was broken.  Please wait while we attempt to reestablish this connection...";

			layout.CreateLabel( strText, 280, 50 );
			layout.NewLine();
			layout.NewLine();

			groupbox = layout.OpenGroup( "Progress" );
			layout.y += 5;
			layout.x += 5;
			ctlLog = layout.CreateRichTextBox( 280, 120, true );
			ctlLog.ReadOnly = true;
			layout.NewLine();
			layout.CloseGroup();

			layout.CloseColumn();

			// Anchoring the group box and the log to all sides lets the log grow with the
			// resizable form.
			ExtDesk_Control_ExtensionMethods.AnchorAllSides( groupbox );
			ExtDesk_Control_ExtensionMethods.AnchorAllSides( ctlLog );

			CreateControlButton_Cancel();
			}

		public void Shutdown()
			{
			// If the user declines, DialogResult is set back to OK and the flag below stays unset;
			// the calling loop returns either way. Confirming sets
			// ShutdownRequested_UnableToReconnect, which ExtDesk_Compact_SaveData checks before
			// reporting a save error.
			if ( ExtDesk_MessageBox.VerifyIntent( this, "Trail Blazer will shut down rather than continue with reconnection attempts. Do you wish to proceed with shutdown?" ) != System.Windows.Forms.DialogResult.OK )
				{
				DialogResult = System.Windows.Forms.DialogResult.OK;
				return;
				}

			context.global.ShutdownRequested_UnableToReconnect = true;
			}

		public void SleepWhileProcessingEvents( int intMilliseconds )
			{
			// Waits in 50 ms slices, pumping events and checking for Cancel in each slice, so 5000
			// ms takes 100 slices. The test sits at the end of the loop, so even a 0 ms request
			// sleeps one slice.
			const int INTERVAL_CHECK = 50;

			do
				{
				ExtCore_Application.DoEvents( context );

				if ( DialogResult == System.Windows.Forms.DialogResult.Cancel )
                    {
                    return;
                    }

				System.Threading.Thread.Sleep( INTERVAL_CHECK );
                intMilliseconds -= INTERVAL_CHECK;

				}
			while ( intMilliseconds >= 1 );
			}
		}
	}
