/*
 * Runs a save routine supplied by the caller after the dialog first appears, then closes the
 * dialog with OK. OnFirstActivated starts a 10 ms timer; its first tick stops and disposes the
 * timer, sets DataRead, pumps events and calls EventHandler_Save through SaveData. DataRead keeps
 * later ticks and activations from saving a second time.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_SaveData : ExtDesk_Panel_Form
	{
        private bool DataRead;
        private ExtDesk_Forms_Timer TimerRefresh;
		private ExtDesk_Label ctlProgressLabel;
		/// <summary>
		/// Must be set before PrepareControls runs, since the label text is read there.
		/// </summary>
		public string ProgressLabelText = "Saving data...";

		public ExtCore_Delegate_NoParms EventHandler_Save;

		public ExtDesk_Compact_SaveData( ExtCore_Context context, System.Windows.Forms.Control controlOwner ) : base(context,controlOwner)
			{
			WindowId = 51951;
			WindowPreferenceVersion = 1;
			}

		public override void OnFirstActivated()
			{
			if ( DataRead )
				{
				return;
                }

			TimerRefresh = new ExtDesk_Forms_Timer( context );
			TimerRefresh.RegisterTick( new EventHandler( OnTimerElapsed ) );
			TimerRefresh.Interval = 10;
			TimerRefresh.Start();
			}

		private void OnTimerElapsed( object sender, EventArgs eventargs )
			{
			if ( DataRead )
				{
				return;
				} 

			TimerRefresh.Stop();
			TimerRefresh.Dispose();
            TimerRefresh = null;

			DataRead = true;

			ExtCore_Application.DoEvents( context );

			try
				{
				SaveData();
				}
			catch ( Exception e )
				{
                // When Shutdown in the reconnect dialog has recorded that reconnecting was
                // abandoned, the exception is dropped; the finally block still returns OK.
                if ( context.global.ShutdownRequested_UnableToReconnect ) return;

				ExtCore_Util.ProcessException_Core( context, e );
				}
			finally
				{
				// Returns OK to the parent whether the save succeeded or failed.
				ReturnToParentForm( System.Windows.Forms.DialogResult.OK );
                }
			}

		protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
			{
			this.PanelMain.RegisterLoadBeforePaint( new EventHandler( OnActivated_User ) );

			layout.OpenSection();
			layout.OpenGroup( "Progress" );
			layout.NewLine();
			ctlProgressLabel = layout.CreateLabel( ProgressLabelText, 200 );
			layout.NewLine();
			layout.y -= 4;
			layout.CloseGroup();
			layout.CloseSection();
			}

		public void SaveData()
			{
			EventHandler_Save();
			}
		}
	}
