using ExtCore ;
using System ;
using System.Windows.Forms ;
using Microsoft.Win32 ;

namespace ExtDeskNet
	{
	/// <summary>
    ///  This class displays the refresh dialog
    /// </summary>
	public class ExtDesk_Compact_SqlFill : ExtDesk_Panel_Process
		,ExtCore_ICompactSqlFill
		{
#region Properties

		/// <summary>
		/// Set once the timer has run the automatic load, so a later activation or tick never
		/// starts a second read.
		/// </summary>
		private bool DataRead ;
		private ExtDesk_Forms_Timer TimerRefresh ;
		/// <summary>
		/// True from the moment reading begins until the table is marked loaded; ActionCancel
		/// checks it to choose between stopping a running read and closing before any read.
		/// </summary>
		private bool Loading ;
		/// <summary>
		/// Guards OnActivated_User, which can run on every activation, so that only one timer is
		/// ever created.
		/// </summary>
		private bool TimerCreated ;

		/// <summary>
		///  SqlTable
		/// </summary>
		public ExtCore_SqlTable sqltable { get ; set ; }

		/// <summary>
		///  RowsInSelection
		/// </summary>
		public int RowsInSelection { get ; set ; }

		/// <summary>
		///  sqlconn
		/// </summary>
		public ExtCore_SqlConn sqlconn { get ; set ; }

#endregion

#region Controls

		private ExtDesk_ComboBox ctlTopCount ;
		private ExtDesk_Label ctlProgressLabel ;
		private ExtDesk_RadioButton ctlAll ;
		private ExtDesk_RadioButton ctlTop ;
		private ExtDesk_RichTextBox ctlMessage ;
		private ExtDesk_ProgressBar ctlProgressBar ;
#endregion

#region functions
		/// <summary>
		///  Compact refresh constructor
		/// </summary>
		/// <remarks>
		///  Constructor
		/// </remarks>
		/// <param name="context">ExtCore_Context</param>
		/// <param name="controlOwner">System_Windows_Forms_Control</param>
		public ExtDesk_Compact_SqlFill ( ExtCore_Context context , Control controlOwner) : base( context , controlOwner )
			{
			WindowId = 51964 ;
			WindowPreferenceVersion = 1 ;
			}


		/// <summary>
		///  Public gets instance for this compact panel
		/// </summary>
		/// <returns>
		/// ExtDesk_Compact_SqlFill
		/// </returns>
		/// <param name="context">
		///  Global object context
		/// </param>
		/// <param name="objOwner">
		///  Controlling Object
		/// </param>
		public static ExtDesk_Compact_SqlFill GetInstance ( ExtCore_Context context , object objOwner )
			{
			ExtDesk_Compact_SqlFill me ;
			me = new ExtDesk_Compact_SqlFill ( context , (Control) objOwner ) ;
			return ( me ) ;
			}


		/// <summary>
		///  User-exit for Activated.
		/// </summary>
		/// <remarks>
		///  For the refresh dialog, we throw it on a timer, take control to force the dialog to shut down, prepare it, and then refresh on certain conditions.
		/// </remarks>
		/// <param name="sender">System_Windows_Forms_Control</param>
		/// <param name="eventargs">System_EventArgs</param>
		/// <returns>
		/// void
		/// </returns>
		public override void OnActivated_User ( object sender , EventArgs eventargs )
			{

			// Small selections skip user input. At or under the table's load threshold the dialog
			// loads everything by itself shortly after it is shown.
			if ( RowsInSelection <= sqltable.LoadDialogThreshold )
				if ( ! DataRead )
					if ( ! TimerCreated )
						{
						// A 10 ms timer lets the activation finish before the load starts, so the
						// dialog is on screen while rows are read.
						TimerRefresh = new ExtDesk_Forms_Timer ( context ) ;
						TimerRefresh.RegisterTick ( OnTimerElapsed ) ;
						TimerRefresh.Interval = 10 ;
						TimerRefresh.Start () ;
						TimerCreated = true ;
						}
			return ;
			}


		/// <summary>
		///  On-click method for All rows radio button
		/// </summary>
		/// <remarks>
		///  Disable the Top x rows option when All rows is selected.
		/// </remarks>
		/// <param name="sender">System_Windows_Forms_Control</param>
		/// <param name="evArgs">System_EventArgs</param>
		/// <returns>
		/// void
		/// </returns>
		public void OnClickAll ( object sender , EventArgs evArgs )
			{
			ctlTopCount.Enabled = false ;
			return ;
			}


		/// <summary>
		///  On-click method for Top x rows button
		/// </summary>
		/// <remarks>
		///  Enable the Top x rows option when Top x rows is selected.
		/// </remarks>
		/// <param name="sender">System_Windows_Forms_Control</param>
		/// <param name="evArgs">System_EventArgs</param>
		/// <returns>
		/// void
		/// </returns>
		public void OnClickTop ( object sender , EventArgs evArgs )
			{
			ctlTopCount.Enabled = true ;
			return ;
			}


		/// <summary>
		///  On-Timer Elapsed method
		/// </summary>
		/// <remarks>
		///  Fires once to force dialog into closure, since the event cycle does not complete from our designed entry.  We then immediately call ActionProcess and the dialog close function, which catches the speedier pathway.
		/// </remarks>
		/// <param name="sender">System_Windows_Forms_Control</param>
		/// <param name="eventargs">System_EventArgs</param>
		/// <returns>
		/// void
		/// </returns>
		private void OnTimerElapsed ( object sender , EventArgs eventargs )
			{

			if ( DataRead )
				{
				return ;
				}

			// The timer is stopped and released before the read starts, because DoEvents inside
			// the read loop could otherwise let it tick again.
			TimerRefresh.Stop () ;
			TimerRefresh.Dispose () ;
			TimerRefresh = null ;
			DataRead = true ;
			// Pumps pending messages so the dialog paints before the load blocks in OpenReader.
			ExtCore_Application.DoEvents ( context );
			ActionProcess ( null , null ) ;
			// Closes the dialog with OK once the automatic load has run, whatever ActionProcess
			// returned.
			ReturnToParentForm ( DialogResult.OK ) ;
			return ;
			}

		/// <summary>
		/// ActionCancel
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>
		/// int
		/// </returns>
		public override async System.Threading.Tasks.Task<int> ActionCancel ()
			{
			// Setting DialogResult is the cancel signal. ActionProcess checks it after OpenReader
			// and after every row, so a load that is running stops at its next check.
			DialogResult = DialogResult.Cancel ;
			// While a read is running, ActionProcess owns closing the reader and the dialog, so
			// the method returns here without touching the grid caption.
			if ( Loading )
				return 0 ;

			( (ExtDesk_DataGridUnit) sqltable.GridControl ).CaptionText = sqltable.DisplayName + " List [Cancelled before Loading]" ;
			ReturnToParentForm ( DialogResult.OK ) ;
			return 0 ;
			}


		/// <summary>
		/// ActionProcess
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>
		/// DialogResult
		/// </returns>
		public override DialogResult ActionProcess ( object sender , EventArgs evArgs )
			{
			int TotalRows = 0 ;
			int SegmentRows = 0 ;
			int topcount = 0 ;
			int RowsFound = 0 ;
			DateTime dtUILockout ;
			DateTime dtLastProgressReport ;
			bool Result ;
			string strFormattedTotalRows ;
			System.Text.StringBuilder sb = new System.Text.StringBuilder ( 250 ) ;
			try
				{
				// Top count rules: the value is held to at least 1, at most RowsInSelection, and
				// at most LoadMaxRows when that is not zero. For example, 5,000 with 1,200 found
				// and a limit of 1,000 gives 1,000.
				if ( ctlTop.Checked )
					{
					topcount = ExtCore_Int32.Parse ( context , ( ctlTopCount.Text ) , out Result ) ;
					if ( Result )
						{
						ExtDesk_Util.DisplayError ( "Non-numeric data specified for Top" ) ;
						return DialogResult.Abort ;
						}

					if ( topcount < 1 )
						topcount = 1 ;
					if ( topcount > RowsInSelection )
						topcount = RowsInSelection ;
					if ( context.global.LoadMaxRows != 0 )
						if ( topcount > context.global.LoadMaxRows )
							topcount = context.global.LoadMaxRows ;

					// strTop carries the row limit into the reader query. The outer finally always
					// resets it to empty.
					sqltable.strTop = topcount.ToString () ;
					sqltable.TopWasSelectedOnInitialSearch = true ;
					}
				else
					{
					// "All" still respects LoadMaxRows. Only when a nonzero limit is exceeded does
					// it turn into a top count; otherwise strTop stays empty, which means no
					// limit.
					topcount = RowsInSelection ;
					if ( context.global.LoadMaxRows != 0 )
						if ( topcount > context.global.LoadMaxRows )
							{
							topcount = context.global.LoadMaxRows ;
							sqltable.strTop = topcount.ToString () ;
							sqltable.TopWasSelectedOnInitialSearch = true ;
							}
						else
							{
							sqltable.strTop = "" ;
							sqltable.TopWasSelectedOnInitialSearch = false ;
							}
					else
						{
						sqltable.strTop = "" ;
						sqltable.TopWasSelectedOnInitialSearch = false ;
						}
					}

				// The OK button is disabled first so a second click cannot start another load
				// while DoEvents runs inside the loop.
				Button_Process.Enabled = false ;
				Loading = true ;

				// The bar runs from 0 to topcount. It is advanced once now and then once every 100
				// rows with Step 100, so it tracks the row count in blocks of 100.
				strFormattedTotalRows = ExtCore_Int32.GetFormatted ( context , topcount );

				ctlProgressBar.Minimum = 0 ;
				ctlProgressBar.Maximum = topcount ;
				ctlProgressBar.Value = 1 ;
				ctlProgressBar.Step = 100 ;

				sb.AppendFormat ( "{0} of {1} records received" , ExtCore_Int32.GetFormatted ( context , TotalRows ) , strFormattedTotalRows ) ;
				ctlProgressLabel.Text = sb.ToString () ;
				ctlProgressBar.PerformStep () ;

				ctlProgressLabel.Text = "Opening data reader, waiting for SQL Server..." ;
				// Lets the label repaint before OpenReader blocks while it waits for the server.
				context.global.DoEvents () ;
				sqltable.OpenReader ( sqlconn ) ;

				// A cancel that came during OpenReader is honoured before any rows are copied, and
				// the table is still marked loaded.
				if ( DialogResult == DialogResult.Cancel )
					{
					sqltable.CloseReader ( sqlconn ) ;
					sqltable.MarkAsLoaded ( sqltable ) ;
					return DialogResult.Cancel ;
					}

				try
					{
					( (ExtDesk_DataGridUnit) sqltable.GridControl ).CaptionText = topcount.ToString () + " records found.  Transferring..." ;
					dtUILockout = DateTime.Now ;
					dtUILockout.AddMilliseconds ( 500 );

					// BeginLoadData holds back notifications and index upkeep while rows are
					// added. The finally always pairs it with EndLoadData and AcceptChanges, even
					// after a cancel or an exception.
					sqltable.dtable.BeginLoadData () ;
					dtLastProgressReport = DateTime.Now ;

					try
						{
						while ( sqltable.ReadNext ( sqlconn ) )
							{

							sqltable.CreateDataRow () ;
							RowsFound++ ;
							TotalRows++ ;
							SegmentRows++ ;

							// Cancel is checked after each row is added, so a cancelled load keeps
							// the rows read so far.
							if ( DialogResult == DialogResult.Cancel )
								{
								// An SPID of 0 means no server session is known to kill, so the
								// loop just stops.
								if ( sqltable.SPID == 0 )
									break ;
								else
									sqltable.SqlKill ( sqltable.SPID ) ;
								break ;
								}

							// The label and bar are refreshed only every 100 rows, which keeps the
							// per-row cost down.
							if ( SegmentRows == 100 )
								{
								ctlProgressBar.PerformStep () ;
								sb.Clear () ;
								sb.AppendFormat ( "{0} of {1} records received" , ExtCore_Int32.GetFormatted ( context , TotalRows ) , strFormattedTotalRows ) ;
								ctlProgressLabel.Text = sb.ToString () ;
								SegmentRows = 0 ;
								}

							// Runs for every row, so Cancel clicks and repaints are processed
							// during a long read.
							context.global.DoEvents () ;

							continue ;
							}
						}
					finally
						{
						sqltable.dtable.EndLoadData () ;
						sqltable.dtable.AcceptChanges () ;
						}
					}
				finally
					{
					// The reader is always closed, whether the loop ends normally, is cancelled or
					// throws.
					sqltable.CloseReader ( sqlconn ) ;
					}

				sqltable.MarkAsLoaded ( sqltable ) ;
				Loading = false ;

				// The caption shows either the full count or "n of m". A top count, the load limit
				// or a cancel gives the second form.
				if ( RowsFound == RowsInSelection )
					( (ExtDesk_DataGridUnit) sqltable.GridControl ).CaptionText = sqltable.DisplayName + " List [" + ExtCore_Int32.GetFormatted ( context , RowsFound ) + " records found]" ;
				else
					( (ExtDesk_DataGridUnit) sqltable.GridControl ).CaptionText = sqltable.DisplayName + " List [" + ExtCore_Int32.GetFormatted ( context , RowsFound ) + " of " + ExtCore_Int32.GetFormatted ( context , RowsInSelection ) + " records loaded]" ;

				}

			finally
				{
				// The top count is cleared on every exit, including the early returns and
				// exceptions, so it cannot leak into a later query on the same table.
				sqltable.strTop = "" ;
				}
			return DialogResult.OK ;
			}

		/// <summary>
		///  Performance preparation of control buttons
		/// </summary>
		/// <remarks>
		///  Prepares the control buttons displayed in this dialog
		/// </remarks>
		/// <returns>
		/// void
		/// </returns>
		public override void PrepareControlButtons ()
			{
			CreateControlButton_Cancel () ;
			CreateControlButton_Process ( "OK" , ExtDesk_Icon.post16 ) ;

			// This uses the global threshold, while OnActivated_User and PrepareControls use
			// sqltable.LoadDialogThreshold. At or under it OK stays disabled, because the
			// automatic load closes the dialog itself.
			if ( RowsInSelection <= context.global.LoadDialogThreshold )
				{
				Button_Process.Enabled = false ;
				return ;
				}

			if ( this.AutoAccept )
				this.AcceptButton = Button_Process ;
			if ( this.AutoCancel )
				this.CancelButton = Button_Cancel ;
			return ;
			}


		/// <summary>
		///  Prepare controls for viewing
		/// </summary>
		/// <remarks>
		///  Prepares controls displayed in this dialog, positions them, reads data, and displays/activates them for viewing and user activation.
		/// </remarks>
		/// <param name="panel">ExtDesk_Panel</param>
		/// <param name="layout">ExtDesk_Layout</param>
		/// <returns>
		/// void
		/// </returns>
		protected override void PrepareControls ( ExtDesk_Panel panel , ExtDesk_Layout layout )
			{
			System.Text.StringBuilder sb ;
			int foundstart , foundlen ;

			Text = sqltable.DisplayName + " List Load" ;

			layout.OpenSection () ;
			layout.OpenColumn () ;

			layout.y += 5 ;
			layout.OpenGroup ( "Records to Load" ) ;

			ctlMessage = layout.CreateRichTextBox ( 330 , 40 , true ) ;
			sb = new System.Text.StringBuilder ( 1000 ) ;
			sb.Append ( "Search found " ) ;
			// The start and length of the formatted count are recorded so that only the number is
			// shown in bold.
			foundstart = sb.Length ;
			sb.Append ( ExtCore_Int32.GetFormatted ( context , RowsInSelection ) ) ;
			foundlen = sb.Length - foundstart ;
			sb.Append ( " records." ) ;
			// The extra explanation appears only when a nonzero LoadMaxRows is below the found
			// count.
			if ( this.context.global.LoadMaxRows != 0 )
				if ( RowsInSelection > this.context.global.LoadMaxRows )
					{
					sb.Append ( "  This number exceeds the maximum load value of " + ExtCore_Int32.GetFormatted ( context , context.global.LoadMaxRows ) + " established by the system administrator." ) ;
					sb.Append ( "  Please select one of the options below.  The number of lines loaded will be automatically limited to the established maximum load value." ) ;
					}
				else
					sb.Append ( "  Of these, load:" ) ;
			else
				sb.Append ( "  Of these, load:" ) ;
			ctlMessage.Text = sb.ToString () ;
			ctlMessage.SetSelectionFontBold ( foundstart , foundlen ) ;
			ctlMessage.ReadOnly = true ;

			layout.NewLine () ;
			layout.y += 2 ;

			ctlTop = layout.CreateRadioButton ( "First" , 55 , false ) ;
			ctlTopCount = layout.CreateComboBox ( null , 70 , 12 , false ) ;
			// DropDown style lets the user type any count besides the listed ones. The typed text
			// is parsed in ActionProcess.
			ctlTopCount.DropDownStyle = ComboBoxStyle.DropDown ;

			layout.x += 10 ;

			ctlAll = layout.CreateRadioButton ( "All" , 50 , true ) ;
			layout.CloseGroup () ;

			ctlTopCount.Add ( "1" ) ;
			ctlTopCount.Add ( "50" ) ;
			ctlTopCount.Add ( "100" ) ;
			ctlTopCount.Add ( "500" ) ;
			ctlTopCount.Add ( "1,000" ) ;
			ctlTopCount.Add ( "5,000" ) ;
			ctlTopCount.Add ( "10,000" ) ;
			ctlTopCount.Add ( "50,000" ) ;
			ctlTopCount.Add ( "100,000" ) ;
			ctlTopCount.Add ( "500,000" ) ;
			// The listed values contain commas, so the parse in ActionProcess must accept group
			// separators.
			ctlTopCount.Text = "1,000" ;
			ctlTop.Checked = true ;

			layout.CloseColumn () ;

			layout.CloseSection () ;

			layout.OpenSection () ;
			layout.OpenGroup ( "Progress" ) ;
			ctlProgressBar = layout.CreateProgressBar ( 330 , 20 ) ;
			layout.NewLine () ;
			ctlProgressLabel = layout.CreateLabel ( "Waiting for user input..." , 300 ) ;
			layout.NewLine () ;
			layout.CloseGroup () ;
			layout.CloseSection () ;

			//allow user to cancel when message appears
			Button_Cancel.Extension.PerformLockProcessing = false ;


			// At or under the threshold every choice is locked to "All" and no click handlers are
			// registered, which matches the automatic full load started on activation.
			if ( RowsInSelection <= sqltable.LoadDialogThreshold )
				{
				ctlAll.Checked = true ;
				ctlTop.Enabled = false ;
				ctlTopCount.Enabled = false ;
				ctlAll.Enabled = false ;
				}
			else
				{
				ctlTop.RegisterClick ( OnClickTop ) ;
				ctlAll.RegisterClick ( OnClickAll ) ;
				}

			return ;
			}
		#endregion
		}
	}
