using System;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet {
	/// <summary>
	/// A panel card is a form/panel set up to display information read from the database.
	/// It contains an Edit menu, a "Save And Close" button, a "Save" button, a
	/// "Cancel" button, and a "Save and Clear" button for saving the data and preparing for
	/// a create-new operation. The layout manager (Layout_Card) is used to generate the panel layout
	/// from the ExtDesk_Control constructs.
	/// <para>
	/// Local panel features. <br></br>
	/// - sqltable - the object holding all card data to be displayed. <br></br>
	/// - Layout_Card - the generator of the layout from ExtDesk_Controls. <br></br>
	/// <br></br>
	/// Methods grouped by function.
	/// Either Prepare or PrepareAsync must be called.
	/// <para>
	/// Methods available: <br></br>
	/// ActionApply - User has clicked Save button. <br></br>
	/// ActionCancel - User has clicked Cancel button. <br></br>
	/// ActionCancel_Enter - User has moved mouse over Cancel button. <br></br>
	/// ActionCancel_Leave - User has moved mouse off of Cancel button. <br></br>
	/// ActionClear - User has clicked Clear button. <br></br>
	/// ActionDelete - User has clicked Delete button. <br></br>
	/// ActionEdit - User has clicked Edit button. <br></br>
	/// BindDisplay - From sqltable, bind controls to fields in the description objects. <br></br>
	/// BindUpdate - From the controls, place data into the associated descriptive fields. <br></br>
	/// OnClickSave - User clicked "Save". <br></br>
	/// OnClickSaveAndClear - User clicked "Save and Clear". <br></br>
	/// OnClickSaveAndClose - User clicked "Save and Close". <br></br>
	/// PrepareControlButtons - Create and place all of the panel-specific controls. <br></br>
	/// PrepareMenu_Edit - Create the edit menu (if any). <br></br>
	/// PrepareMenu_File - Create the file menu (if any). <br></br>
	/// PrepareTabControl - Create a tab control in the lower portion of the form. <br></br>
	/// Read - Read from database to sqltable. <br></br>
	/// ReadData - Perform the panel-level read. <br></br>
	/// Select - Possibly overridden to select from a subset of columns for efficiency's sake. <br></br>
	/// SetDefaultValues - Set initial values (apply for Create New style operations). <br></br>
	/// SetTitle - Put the right-sized text in the form title. <br></br>
	/// PrepareToolStrip - Create and place all common buttons. <br></br>
	/// PrepareToolStrip_User - Create and place all panel-specific buttons. <br></br>
	/// </para>
	/// </para>
	/// </summary>
	public abstract class ExtDesk_Panel_Card : ExtDesk_Panel_Form {
		private event ExtCore_Delegate_RecordCreated EventHandler_RecordCreated;
		private event ExtCore_Delegate_RecordUpdated EventHandler_RecordUpdated;
		private event ExtCore_Delegate_RecordDeleted EventHandler_RecordDeleted;
		private event ExtCore_Delegate_RecordDeleted EventHandler_RecordDeleted_Before;

		// special properties
		//
		public bool CreateNewFlag {
			get;
			set;
		}

		public bool UpdateExistingRecord {
			get { return !CreateNewFlag; }
		}

		public bool CancelSelectedDuringRecovery {
			get;
			set;
		}

		public bool DeleteOccurred {
			get;
			set;
		}

		public bool DeleteOccurredAlt {
			get;
			set;
		}

		public bool IdentifyRecordUsingTwoIntegers {
			get;
			set;
		}

		public bool IncludeTabControl {
			get;
			set;
		}

		public bool PublishDelete { get; set; } = true;

		public bool ReadOnlyFlag {
			get;
			set;
		}

		public bool ReadConditionally {
			get;
			set;
		}

		public bool RejectCancelIfDataUpdated { get; set; } = true;

		public bool SaveCalledFromSaveAndClose {
			get;
			set;
		}

		public bool ShowCancelButton { get; set; } = true;

		public bool ShowDeleteButton {
			get;
			set;
		}

		public bool EnableDeleteButton { get; set; } = true;

		public bool ShowEditButton {
			get;
			set;
		}

		public bool ShowFileEditDropDowns { get; set; } = true;

		public bool ShowLogonLabel { get; set; } = true;

		public bool ShowMessageWhenSaving { get; set; } = true;

		public bool ShowPrintButton {
			get;
			set;
		}


		public bool ShowSaveAndCloseButton { get; set; } = true;

		public bool ShowSaveAndClearButton {
			get;
			set;
		}

		public bool ShowSaveButton { get; set; } = true;

		public bool ShowMetricsButton {
			get;
			set;
		}

		public bool UsingSaveDialog {
			get;
			set;
		}

		// objects
		//
		public ExtDesk_Button Button_Edit { get; set; }
		public ExtDesk_Button Button_Print { get; set; }
		public ExtDesk_Button Button_Save { get; set; }
		public ExtDesk_Button Button_SaveAndClear { get; set; }
		public ExtDesk_Button Button_SaveAndClose { get; set; }
		public ExtDesk_Layout Layout_Card { get; set; }
		public ExtDesk_Panel Panel_General { get; set; }
		public ExtDesk_Panel Panel_Tab { get; set; }
		public ExtDesk_Splitter Splitter_Card { get; set; }
		public ExtCore_SqlGroupRead sqlgroupread { get; set; }
		public ExtCore_SqlTable sqltable { get; set; }
		public ExtCore_SqlTable sqltableCaller { get; set; }
		public ExtDesk_TabControl TabControl { get; set; }
		public ExtDesk_TabPage TabPage_Initial { get; set; }
		public ExtDesk_ToolStripButton StripButton_Delete { get; set; }
		public ExtDesk_ToolStripButton StripButton_Metrics { get; set; }
		public ExtDesk_ToolStripSplitButton StripSplitButton_Metrics { get; set; }


		// basic variables
		//
		public int RecordID {
			get; set;
		}

		public int RecordID2 {
			get; set;
		}

		public DataRow CallerDataRow {
			get; set;
		}

		public string RecordPath {
			get; set;
		}

		//virtual properties
		//
		public virtual bool AllowUpdateAccess { // If false, window can still be displayed, but it will be in read-only mode.
			get { throw new ExtCore_Exception("Property AllowUpdateAccess should be overridden"); }
		}

		public bool DenyUpdateAccess {
			get { return !( AllowUpdateAccess ); }
		}

		public ExtDesk_Panel_Card( ExtCore_Context context )
			: base( context ) {
			TopLevelPanelForm = true;
			ShowToolStrip = true;
		}

		public ExtDesk_Panel_Card( ExtCore_Context context, object objOwner )
			: base( context, objOwner ) {
			TopLevelPanelForm = true;
			ShowToolStrip = true;
		}

		public virtual void ActionApply( ) {
			StandardApply();
		}
		public virtual void ActionCancel( ) {
			StandardCancel();
		}
		public virtual void ActionCancel_Enter( ) {
		}
		public virtual void ActionCancel_Leave( ) {
		}
		public virtual void ActionClear( ) {
			StandardClear();
		}

		public virtual void ActionDelete( ) {
			StandardDelete();
		}
		public virtual void ActionEdit( ) {
		}

		// intMetricHeaderId > 0   -->  Implement the specified metrics.
		// intMetricHeaderId = -1  -->  Undetermined metrics requested, so office needs to pick them.
		// intMetricHeaderId = 0   -->  Undetermined metrics requested, open up selection.
		//
		public virtual void ActionMetrics( int intMetricHeaderId ) {
		}
		public virtual void ActionPrint( ) {
			StandardPrint();
		}
		public virtual void ActionPrintPreview( ) {
			StandardPrintPreview();
		}

		public virtual void ActionUpdate( ) {
			StandardUpdate();
		}

		public override void BoundControlCheckedChanged( ) {
			if( Initializing ) {
				return;
			}
			SetControlButtonsEnableState();
			NotifyUpdateOccurred();
		}
		public override void BoundControlTextChanged( ) {
			if( Initializing ) {
				return;
			}
			SetControlButtonsEnableState();
			NotifyUpdateOccurred();
		}
		public override void BoundControlTextChanged_Rich( ) {
			if( Initializing ) {
				return;
			}
			SetControlButtonsEnableState();
			NotifyUpdateOccurred();
		}

        public virtual void Cancel_After() {
        }

        public virtual void Cancel_Before() {
        }


        public void CloseLayout( ) {
			if( !( Layout_Card != null ) ) {
				throw new ExtCore_Exception( "Attempt to close layout manager, but it had never been opened.");
			}
			if( Layout_Card.EnforceProtocol ) {
				Layout_Card.VerifyClosedProperly();
			}
			Layout_Card.Initializing = false;
		}

        public virtual void CompleteInitialization() {
        }

        public ExtDesk_Button CreateControlButton_CreateOrUpdate( ) {
			string strText;
			if( sqltable.RecordID == 0 ) {
				strText = "Create";
			}
			else {
				strText = "Update";
			}
			Button_Update = CreateControlButton( strText, new EventHandler( OnClickSaveAndClose ) );
			return ( Button_Update );
		}

        public virtual void CreateLogonLabel( ) {
		}

		public ExtDesk_TabPage CreateTabPage( string strLabel ) {
			if( TabControl == null ) {
				ExtDesk_Util.DisplayError( this, "Attempt to create tab page, but \"IncludeTabControl\" option was not set.");
			}
			return ( TabControl.CreateTabPage( strLabel ) );
		}

		public ExtDesk_TabPage CreateTabPage( string strLabel, int intId ) {
			if( TabControl == null ) {
				ExtDesk_Util.DisplayError( this, "Attempt to create tab page, but \"IncludeTabControl\" option was not set.");
			}
			return ( TabControl.CreateTabPage( strLabel, intId ) );
		}

		public ExtDesk_TabPage CreateTabPage( string strLabel, ExtDesk_Panel panel ) {
			if( TabControl == null ) {
				ExtDesk_Util.DisplayError( this, "Attempt to create tab page, but \"IncludeTabControl\" option was not set.");
			}
			return ( TabControl.CreateTabPage( strLabel, panel ) );
		}

		public ExtDesk_TabPage CreateTabPage( string strLabel, string strLabel1 ) {
			if( TabControl == null ) {
				ExtDesk_Util.DisplayError( this, "Attempt to create tab page, but \"IncludeTabControl\" option was not set.");
			}
			return ( TabControl.CreateTabPage( strLabel + strLabel1 ) );
		}

        public virtual void Delete_After(ExtCore_SqlConn sqlconn) {
			if( EventHandler_RecordDeleted != null ) {
				EventHandler_RecordDeleted(sqlconn, sqltable, null );
			}
		}

        public virtual void Delete_AfterTransactionCommitted() {
        }

        public virtual void Delete_Before(ExtCore_SqlConn sqlconn) {
        }

        public void DeleteRowsInRelatedLists( ) {
			if( sqltable.TableId == 0 ) {
				throw new ExtCore_Exception( );
			}
			int i;
			ExtCore_ArrayList arraylist = globalDesk.GetPanelListList( sqltable.TableId );
			for( i = 0; i < arraylist.Count; i++ ) {
				( (ExtDesk_Panel_List)arraylist[i] ).DeleteRowByID(sqltable.descintegerIdentity.Data );
			}
		}

		public void DisableDeleteButton( ) {
			if( StripButton_Delete != null ) {
				StripButton_Delete.Enabled = false;
			}
		}

		public virtual void DetachControlsForReuse( ) {
        }

        public int EnsureUniqueStringValue(ExtCore_DescString descstr, ExtDesk_TextBox textbox, string strNameUsedAtStart, string strNameUsedInMiddle )
        {
            ExtCore_SqlTable sqltable = this.sqltable.GetInstance();
            sqltable.SelectColumn(sqltable.descintegerIdentity);
            if (textbox.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError(this, "Please enter " + strNameUsedInMiddle + ".");
                return (1);
            }
            if (CreateNewFlag)
            {
                sqltable.AltWhere(descstr, "=", textbox.Text);
                if (sqltable.SqlReadConditional() == 0)
                {
                    ExtDesk_Util.DisplayError(this, strNameUsedAtStart + " \"" + textbox.Text + "\" already exists.");
                    return (1);
                }
            }
            else
            {
                if (textbox.Modified) // Are they examining / maintaining same record.
                {                       // No, take action. We don't care is unchanged (since it will be rejected).
                    if (textbox.Text.ToLower() != descstr.Text.ToLower()) // Is it already in use by someone else.
                    {
                        sqltable.AltWhere(descstr, "=", textbox.Text);
                        if (sqltable.SqlReadConditional() == 0)
                        {
                            ExtDesk_Util.DisplayError(this, strNameUsedAtStart + " \"" + textbox.Text + "\" already exists.");
                            return (1);
                        }
                    }
                }
            }
            return (0);
        }

        public virtual bool ErrorsFound()
        {
            return (false);
        }

        public override ExtDesk_Panel_Card FindOpenWindow() {
			ExtDesk_Panel_Card panelform = (ExtDesk_Panel_Card)null;
			if (RecordID == 0 )
			{
				return( null );
			}
			Type typeFetch = this.GetType();
			ExtDesk_Form form;
			for (int i = 0; i < globalDesk.MdiParent.MdiChildren.Length; i++)
			{
				form = (ExtDesk_Form)globalDesk.MdiParent.MdiChildren[i];
				if (form.panelform != null && form.panelform.GetType() == typeFetch)
				{
					panelform = (ExtDesk_Panel_Card)form.panelform;
					if (panelform.RecordID == RecordID)
					{
						return (panelform);
					}
				}
			}
			return (null);
		}

		public int GetSubscriberCount_RecordCreated() {
			if( EventHandler_RecordCreated == null ) {
				return (0);
			}
			Delegate [] invocationlist = EventHandler_RecordCreated.GetInvocationList();
			if( invocationlist == null ) {
				return (0);
			}
			return ( invocationlist.Count() );
		}

		public int GetSubscriberCount_RecordDeleted( ) {
			if( EventHandler_RecordDeleted == null ) {
				return (0);
			}
			Delegate [] invocationlist = EventHandler_RecordDeleted.GetInvocationList();
			if( invocationlist == null ) {
				return (0);
			}
			return ( invocationlist.Count() );
		}

		public int GetSubscriberCount_RecordDeleted_Before( ) {
			if( EventHandler_RecordDeleted_Before == null ) {
				return (0);
			}
			Delegate [] invocationlist = EventHandler_RecordDeleted_Before.GetInvocationList();
			if( invocationlist == null ) {
				return (0);
			}
			return ( invocationlist.Count() );
		}

		public int GetSubscriberCount_RecordUpdated( ) {
			if( EventHandler_RecordUpdated == null ) {
				return (0);
			}
			Delegate [] invocationlist = EventHandler_RecordUpdated.GetInvocationList();
			if( invocationlist == null ) {
				return (0);
			}
			return ( invocationlist.Count() );
		}

		public virtual string GetTransactionDescription()
        {
			string strDescription;
			if (CreateNewFlag)
			{
				strDescription = "Create ";
			}
			else
			{
				strDescription = "Update ";
			}
			strDescription = strDescription + sqltable.DisplayName + ": " + sqltable.GetDescription();
			return (strDescription);
		}

		public void IndicateUpdateNotOccurred( ) {
			BoundControlsUpdated = false;
			SetControlButtonsEnableState();
		}

		public void IndicateUpdateOccurred( ) {
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

        public virtual void Insert_After(ExtCore_SqlConn sqlconn) {
            if (EventHandler_RecordCreated != null) {
                EventHandler_RecordCreated(sqlconn, sqltable, null);
            }
        }

        public virtual void Insert_AfterTransactionCommitted() {
        }

        public virtual void Insert_Before(ExtCore_SqlConn sqlconn) {
        }

        public virtual void Insert_Main(ExtCore_SqlConn sqlconn) {
            if (sqltable.MinimumIdentityKey == 0)
            {
                sqltable.SqlInsert(sqlconn);
            }
            else
            {
                sqltable.SqlInsert_WithMinimumKey(sqlconn);
            }
            sqltable.RecordID = (int)sqltable.GetIdentity(sqlconn);
            sqltable.descintegerIdentity.Data = sqltable.RecordID;
            sqltable.descintegerIdentity.Modified = false; // Last update (the identity assignment) should not cause Save to become enabled.
            if (context.@global.Developer)
            {
                return;
            }
            if (sqltable.dtable != null)
            {
                sqltable.CreateDataRow();
            }
        }

        public override bool IsUpdated() {
			if( Button_Save != null && Button_Save.Enabled ) {
				return ( true );
			}
			if( Button_SaveAndClose != null && Button_SaveAndClose.Enabled ) {
				return ( true );
			}
			if( Button_SaveAndClear != null && Button_SaveAndClear.Enabled ) {
				return ( true );
			}
			return ( false );
		}

		public virtual void LoadMetricHeaders() {
			StripSplitButton_Metrics.AddMenuItem("New...", "Create new metric display, ready for the specification of columns and periods.", ExtDesk_Icon.statistics16, new EventHandler(OnClickMetrics_LaunchNew));
			StripSplitButton_Metrics.AddMenuItem("Select saved...", "Select previously saved metric configuration", ExtDesk_Icon.statistics16, new EventHandler(OnClickMetrics_LaunchSaved));
			StripSplitButton_Metrics.AddMenuItem("Select predefined...", "Select predefined (by Northfield Systems) metric configuration", ExtDesk_Icon.statistics16, new EventHandler(OnClickMetrics_LaunchPredefined));
		}

        public virtual void NotifyUpdateOccurred() {
        }

        public void OnActivated(object sender, EventArgs eventargs) {
            PrepareAfterLaunch_Call();
        }

        public void OnClickCancel(object sender, EventArgs evArgs ) {
			ActionCancel();
		}

        public void OnClickDelete(object sender, EventArgs evArgs) {
            try {
                this.UseWaitCursor = true;
                ExtCore_Application.DoEvents(context);
                ActionDelete();
            } finally {
                this.UseWaitCursor = false;
            }
        }

        public void OnClickEdit(object sender, EventArgs evArgs) {
            try {
                this.UseWaitCursor = true;
                ExtCore_Application.DoEvents(context);
                ActionEdit();
            } finally {
                this.UseWaitCursor = false;
            }
        }

        public void OnClickMetrics(object sender, EventArgs evArgs) {
			int intMetricHeaderIdDefaultToUse = 0;
            try {
                this.UseWaitCursor = true;
                ExtCore_Application.DoEvents(context);
                ActionMetrics(intMetricHeaderIdDefaultToUse);
            } finally {
                this.UseWaitCursor = false;
            }
        }

		public virtual void OnClickMetrics_LaunchNew(object sender, EventArgs evArgs)
		{
			ExtCore_Util.DisplayInformation(context, "Missing code -- ExtDesk_Panel_Card.OnClickMetrics/LaunchNew should be overridden");
		}

		public virtual void OnClickMetrics_LaunchPredefined(object sender, EventArgs evArgs)
		{
			ExtCore_Util.DisplayInformation(context, "Missing code -- ExtDesk_Panel_Card.OnClickMetrics/LaunchPredefined should be overridden");
		}


		public virtual void OnClickMetrics_LaunchSaved(object sender, EventArgs evArgs)
		{
			ExtCore_Util.DisplayInformation(context, "Missing code -- ExtDesk_Panel_Card.OnClickMetrics/LaunchSaved should be overridden");
		}

		public void OnClickMetrics_Refresh(object sender, EventArgs evArgs)
		{
			StripSplitButton_Metrics.DropDownItems.Clear();
			context.@global.sqlmetricheader = null;
			LoadMetricHeaders();
			ExtCore_Util.DisplayResult(context, "Metric configuration list refreshed.");
		}

		public void OnClickMetrics_Specific(object sender, EventArgs evArgs)
		{
			int intMetricHeaderId = 0;
			intMetricHeaderId = (int)((ExtDesk_ToolStripMenuItem)sender).Tag;
			try
			{
				this.UseWaitCursor = true;
				ExtCore_Application.DoEvents(context);
				ActionMetrics(intMetricHeaderId);
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}

		public void OnClickPrint( object sender, EventArgs evArgs ) {
			try {
				this.UseWaitCursor = true;
				ExtCore_Application.DoEvents(context);
				ActionPrint();
			} finally {
				this.UseWaitCursor = false;
			}
		}

		public void OnClickPrintPreview( object sender, EventArgs evArgs ) {
			try {
				this.UseWaitCursor = true;
				ExtCore_Application.DoEvents(context);
				ActionPrintPreview();
			} finally {
				this.UseWaitCursor = false;
			}
		}

		public void OnClickSave( object sender, EventArgs evArgs ) {
			try {
				this.UseWaitCursor = true;
				ExtCore_Application.DoEvents(context);
				if( Validate() != 0 ) {
					return;
				}
				CancelSelectedDuringRecovery = false;
				if( ShowMessageWhenSaving ) {
					ExtDesk_Compact_SaveData CompactSaveData = new ExtDesk_Compact_SaveData( context, this );
					CompactSaveData.EventHandler_Save = new ExtCore_Delegate_NoParms( ActionApply );
					CompactSaveData.LaunchAsModalDialog();
					CompactSaveData.FreeResources();
					if( context.@global.ShutdownRequested_UnableToReconnect ) {
						context.@global.ShutDown();
					}
				} else {
					ActionApply();
				}
			} finally {
				this.UseWaitCursor = false;
			}
		}

		public void OnClickSaveAndClear( object sender, EventArgs evArgs ) {
			try {
                this.UseWaitCursor = true;
                ExtCore_Application.DoEvents(context);
                if (Validate() != 0)
                {
                    return;
                }
                CancelSelectedDuringRecovery = false;
                if (ShowMessageWhenSaving)
                {
                    ExtDesk_Compact_SaveData CompactSaveData = new ExtDesk_Compact_SaveData(context, this);
                    CompactSaveData.EventHandler_Save = new ExtCore_Delegate_NoParms(ActionApply);
                    CompactSaveData.LaunchAsModalDialog();
                    CompactSaveData.FreeResources();
                    if (context.@global.ShutdownRequested_UnableToReconnect)
                    {
                        context.@global.ShutDown();
                        return;
                    }
                }
                else
                {
                    ActionApply();
                }
                ActionClear();
				CreateNewFlag = true;
            } finally {
				this.UseWaitCursor = false;
			}
		}

		public void OnClickSaveAndClose( object sender, EventArgs evArgs ) {
			if( WindowTreeNode != null && WindowTreeNode.Nodes.Count != 0 ) {
				ExtDesk_MessageBox.DisplayWarning( this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed." );
				return;
			}
			try {
				this.UseWaitCursor = true;
				ExtCore_Application.DoEvents(context);
				if( Validate() != 0 ) {
					return;
				}
				CancelSelectedDuringRecovery = false;
				if( ShowMessageWhenSaving ) {
					UsingSaveDialog = true;
					ExtDesk_Compact_SaveData CompactSaveData = new ExtDesk_Compact_SaveData( context, this );
					CompactSaveData.EventHandler_Save = new ExtCore_Delegate_NoParms(ActionUpdate);
					CompactSaveData.LaunchAsModalDialog();
					CompactSaveData.FreeResources();
					UsingSaveDialog = false;
					if( context.@global.ShutdownRequested_UnableToReconnect ) {
						context.@global.ShutDown();
						return;
					}
					if( CancelSelectedDuringRecovery == false ) {
						ReturnToParentForm( DialogResult.OK );
					}
				} else {
					ActionUpdate();
				}
			} finally {
				this.UseWaitCursor = false;
			}
		}

		public override void OnFormClosing( object sender, System.Windows.Forms.FormClosingEventArgs formclosingeventargs ) {
			if (context.@global.ShutdownRequested_UnableToReconnect) {
				return;
			}
			if (context.@global.Processing) {
				OnFormClosing_Always();
				OnFormClosing_Cleanup();
				return;
			}
			if (context.@global.Processing) {             // Protection against reentrancy.
                return;
			}
			context.@global.Processing = true;		// Set it.
			try {
				if (WindowTreeNode != null && WindowTreeNode.Nodes.Count > 0 ) {
					ExtDesk_MessageBox.DisplayWarning( this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed." );
					formclosingeventargs.Cancel = true; // Keep window from closing.
					return;
				}
                Cancel_Before();
				if( IsUpdated() ) {
					OnFormClosing_Dialog(formclosingeventargs);
					if( formclosingeventargs.Cancel ) {
						return;
					}
				}
				Cancel_After();
				OnFormClosing_Cleanup();
				return;
			} catch( Exception e ) {
				if (context.@global.ShutdownRequested_UnableToReconnect) {
					throw;  // Cause .NET to shut down.
				}
				ExtCore_Util.ProcessException_Core( context, e );
				return;
			} finally {
				context.@global.Processing = false;
			}
		}

        public virtual void OnFormClosing_Always() {
        }

        public virtual void OnFormClosing_Cleanup() {
        }

        public virtual void OnFormClosing_Dialog(FormClosingEventArgs formclosingeventargs) {
			if (ExtDesk_MessageBox.VerifyIntent(this, "Updates will be discarded.") == DialogResult.Cancel)
			{
				formclosingeventargs.Cancel = true; // Keep window from closing.
				return;
			}
		}

		public void OnMouseEnter_Cancel( object sender, EventArgs eventargs ) {
			ActionCancel_Enter();
		}

        public void OnMouseLeave_Cancel( object sender, EventArgs eventargs ) {
			ActionCancel_Leave();
		}

        public void OnUpdate()
        {
            BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		public sealed override void Prepare( ) {
			if( PrepareCalled ) {
				throw new ExtCore_Exception( "Prepare method has already been called." );
			}
			if( context.@global.UriOperation != "drivespace") {
				if( sqltable == null ) {
					throw new ExtCore_Exception( "required parameter \"sqltable\" not supplied." );
				}
			}
			Initializing = true;            // This prevents various internal routines from doing anything,
											// like hooking up the transfer objects to the control.
											//
			SetOptions();                 // Extra (optional) setup step.
			if ( RecordID == 0) {
				CreateNewFlag = true;
			}
			VerifyParameters(); // Check to make sure the appropriate external tables or parameters were supplied.
			if( context.@global.UriOperation != "drivespace") {
				ReadData();                     // Ingest desired object.
			}
			if( InitializationError ) {         // If the read failed, don't change anything.
				return;                         // Just return with out doing anything.
			}
			PrepareExtended();
			if( context.@global.UriOperation != "drivespace") {
				SetTitle();                     // Set the title using the object description.
			}
			PrepareControlButtons();        // [Save], [Cancel], [File]
			PrepareToolStrip( ToolStrip );
			SetupContextMenu();

			if( IncludeTabControl ) {
				PrepareTabControl();
				Layout_Card = new ExtDesk_Layout( context, Panel_General );
				Layout_Card.EnforceProtocol = true;
				Layout_Card.DesignAsPanel = true;
				Layout_Card.panelLayout = this;
				Layout_Card.x = 5;
				Layout_Card.y = 5;
				SizeExplicitlySet = false;
				PrepareControls( Panel_General, Layout_Card );
				CloseLayout();
				if( !( SizeExplicitlySet ) ) {
					ExtCore_ArrayList controlarray = ExtDesk_Control.SaveClearAnchor( context, Panel_General.Controls );
					Size size1 = Panel_General.GetSizeUsed( 5, 10 );
					Size size2 = TabControl.GetSizeUsed( 5, 10 );
					Size size = new Size( );
					size.Width = ExtCore_Int32.GetMaximum( context, size1.Width, size2.Width );
					size.Height = size1.Height + Splitter_Card.Height + size2.Height;
					Size sizeMin = base.GetMinRestoreSize();
					Size sizeMax = GetMaxRestoreSize();
					size = ExtCore_Size.EnsureWithinMinMaxConstraints( context, size, sizeMin, sizeMax );
					PanelMain.Size = size;
					ExtDesk_Control.RestoreAnchor( controlarray );
					Panel_General.Height = size1.Height;
				}
				// Set the option so the resize is conveyed to any child controls. The parent width
				// is assumed to be correct when this alternative choice is specified.
				//
				PanelMain.AnchorTopLeft();
				this.Size = new Size( PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels ) ;
				PanelMain.AnchorAllSides();
			} else {
				Layout_Card = new ExtDesk_Layout( context, PanelMain );
				Layout_Card.EnforceProtocol = true;
				Layout_Card.DesignAsPanel = true;
				Layout_Card.panelLayout = this;
				Layout_Card.x = 5;
				Layout_Card.y = 5;
				SizeExplicitlySet = false;
				PrepareControls( PanelMain, Layout_Card );
				if (PrepareControlsOverrideMissing) {
					throw new ExtCore_Exception("PrepareControls override missing.");
				}
				CloseLayout();
				if( !( SizeExplicitlySet ) ) {
					ExtCore_ArrayList controlarray = ExtDesk_Control.SaveClearAnchor( context, PanelMain.Controls );
					Size size = PanelMain.GetSizeUsed( 5, 10 );
					Size sizeMin = base.GetMinRestoreSize();
					Size sizeMax = GetMaxRestoreSize();
					size = ExtCore_Size.EnsureWithinMinMaxConstraints( context, size, sizeMin, sizeMax );
					PanelMain.Size = size;
					ExtDesk_Control.RestoreAnchor( controlarray );
				}
				PanelMain.AnchorTopLeft();
				this.Size = new Size( PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels ) ;
				PanelMain.AnchorAllSides();
			}
			if ( CreateNewFlag ) {
				SetDefaultValues();
			}
			BindDisplay();
			PrepareControlsAfterBind();               // Any further initialization that may be required.
			if ( ShowLogonLabel ) {
				CreateLogonLabel();                 // Explain whether user can update.
			}
			SetMenuStatus();                    // See which menu options are viable.
			if( TabPage_Initial != null ) {             // If a default tab is specified --
				TabControl.SelectedTab = TabPage_Initial; //  jump to it.
			}
			SetControlButtonsEnableState();
			RegisterActivated( base.OnActivated );       // Detect each entry.
			Register_FormClosing( Wrap_FormClosing );
			CompleteInitialization();
			Initializing = false;				// We are now live.
			RegisterActivated( OnActivated );
			PrepareCalled = true;
		}

		public sealed override async Task<int> PrepareAsync() {
			if( PrepareCalled ) {
				throw new ExtCore_Exception( "Prepare method has already been called." );
			}
			if( context.@global.UriOperation != "drivespace" ) {
				if( sqltable == null ) {
					throw new ExtCore_Exception( "required parameter \"sqltable\" not supplied." );
				}
			}
			Initializing = true;            // This prevents various internal routines from doing anything,
			// like hooking up the transfer objects to the control.
			//
			SetOptions();                 // Extra (optional) setup step.
			if( RecordID == 0 ) {
				CreateNewFlag = true;
			}
			VerifyParameters(); // Check to make sure the appropriate external tables or parameters were supplied.
			if( context.@global.UriOperation != "drivespace" ) {
				ReadData();                     // Ingest desired object.
			}
			if( InitializationError ) {         // If the read failed, don't change anything.
				return(0);                      // Just return with out doing anything.
			}
			PrepareExtended();
			if( context.@global.UriOperation != "drivespace" ) {
				SetTitle();                     // Set the title using the object description.
			}
			PrepareControlButtons();        // [Save], [Cancel], [File]
			PrepareToolStrip( ToolStrip );
			SetupContextMenu();

			if( IncludeTabControl ) {
				PrepareTabControl();
				Layout_Card = new ExtDesk_Layout( context, Panel_General );
				Layout_Card.EnforceProtocol = true;
				Layout_Card.DesignAsPanel = true;
				Layout_Card.panelLayout = this;
				Layout_Card.x = 5;
				Layout_Card.y = 5;
				SizeExplicitlySet = false;
				await PrepareControlsAsync( Panel_General, Layout_Card );
				CloseLayout();
				if( !( SizeExplicitlySet ) ) {
					ExtCore_ArrayList controlarray = ExtDesk_Control.SaveClearAnchor( context, Panel_General.Controls );
					Size size1 = Panel_General.GetSizeUsed( 5, 10 );
					Size size2 = TabControl.GetSizeUsed( 5, 10 );
					Size size = new Size( );
					size.Width = ExtCore_Int32.GetMaximum( context, size1.Width, size2.Width );
					size.Height = size1.Height + Splitter_Card.Height + size2.Height;
					Size sizeMin = base.GetMinRestoreSize();
					Size sizeMax = GetMaxRestoreSize();
					size = ExtCore_Size.EnsureWithinMinMaxConstraints( context, size, sizeMin, sizeMax );
					PanelMain.Size = size;
					ExtDesk_Control.RestoreAnchor( controlarray );
					Panel_General.Height = size1.Height;
				}
				// Set the option so the resize is conveyed to any child controls. The parent width
				// is assumed to be correct when this alternative choice is specified.
				//
				PanelMain.AnchorTopLeft();
				this.Size = new Size( PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels ) ;
				PanelMain.AnchorAllSides();
			} else {
				Layout_Card = new ExtDesk_Layout( context, PanelMain );
				Layout_Card.EnforceProtocol = true;
				Layout_Card.DesignAsPanel = true;
				Layout_Card.panelLayout = this;
				Layout_Card.x = 5;
				Layout_Card.y = 5;
				SizeExplicitlySet = false;
				await PrepareControlsAsync( PanelMain, Layout_Card );
				if (PrepareControlsOverrideMissing) {
					throw new ExtCore_Exception("PrepareControls override missing.");
				}
				CloseLayout();
				if( !( SizeExplicitlySet ) ) {
					ExtCore_ArrayList controlarray = ExtDesk_Control.SaveClearAnchor( context, PanelMain.Controls );
					Size size = PanelMain.GetSizeUsed( 5, 10 );
					Size sizeMin = base.GetMinRestoreSize();
					Size sizeMax = GetMaxRestoreSize();
					size = ExtCore_Size.EnsureWithinMinMaxConstraints( context, size, sizeMin, sizeMax );
					PanelMain.Size = size;
					ExtDesk_Control.RestoreAnchor( controlarray );
				}
				PanelMain.AnchorTopLeft();
				this.Size = new Size( PanelMain.Width, PanelMain.Height + DifferenceInHeightBetweenPanels ) ;
				PanelMain.AnchorAllSides();
			}
			if( CreateNewFlag ) {
				SetDefaultValues();
			}
			BindDisplay();
			PrepareControlsAfterBind();               // Any further initialization that may be required.
			if( ShowLogonLabel ) {
				CreateLogonLabel();                 // Explain whether user can update.
			}
			SetMenuStatus();                    // See which menu options are viable.
			if( TabPage_Initial != null ) {             // If a default tab is specified --
				TabControl.SelectedTab = TabPage_Initial; //  jump to it.
			}
			SetControlButtonsEnableState();
			RegisterActivated( (object sender, EventArgs eventargs) => {
				base.OnActivated(sender, eventargs);
			} );

			Register_FormClosing( Wrap_FormClosing );
			CompleteInitialization();
			Initializing = false;				// We are now live.
			RegisterActivated( OnActivated );
			PrepareCalled = true;
			return(0);
		}

		public virtual void PrepareControlButtons() {
			if( ShowCancelButton ) {
				Button_Cancel = CreateControlButton( " Cancel", new EventHandler( OnClickCancel ) );
				Button_Cancel.SetToolTip( Button_Cancel.Text, "Clicking [Cancel] closes the form without saving the updates.", ToolTipIcon.Info );
				Button_Cancel.RegisterMouseEnter( new EventHandler( OnMouseEnter_Cancel ) );
				Button_Cancel.RegisterMouseLeave( new EventHandler( OnMouseLeave_Cancel ) );
			}
			if( ShowPrintButton ) {
				Button_Print = CreateControlButton( " Print", new EventHandler( OnClickPrint ) );
				Button_Print.SetToolTip("Clicking Print prints the\ninformation on the screen" );
			}
			if( ShowSaveAndCloseButton ) {
				if( ShowSaveButton ) {
					Button_SaveAndClose = CreateControlButton( "  Save and Close", 115, new EventHandler( OnClickSaveAndClose ) );
					Button_SaveAndClose.SetToolTip("Clicking [Save and Close] saves updates,\nand returns to the previous screen" );
				} else {
					Button_SaveAndClose = CreateControlButton( " Save", new EventHandler( OnClickSaveAndClose ) );
					Button_SaveAndClose.SetToolTip("Clicking [Save] saves updates,\nand returns to the previous screen" );
				}
			}
			if( ShowSaveAndClearButton ) {
				Button_SaveAndClear = CreateControlButton( "  Save and Clear", 115, new EventHandler( OnClickSaveAndClear ) );
				Button_SaveAndClear.SetToolTip( "Clicking [Save and Clear] saves all updates,\n then prepares the screen for another new record." );
			}
			if( ShowSaveButton ) {
				Button_Save = CreateControlButton( " Save", new EventHandler( OnClickSave ) );
				Button_Save.SetToolTip( "Clicking [Save] saves all updates\nwithout closing the current screen." );
			}
			if( ShowEditButton ) {
				Button_Edit = CreateControlButton( " Edit", new EventHandler( OnClickEdit ) );
				Button_Edit.SetToolTip( "Allow Edit operations." );
			}
			SetButtonIcons();
		}

		protected override void PrepareControlsAfterBind( ) {
		}

		public virtual void PrepareMenu_Edit( ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi ) {
		}

		public void PrepareMenu_Edit_Standard( ExtDesk_ToolStripDropDownButton toolstripdropdownbutton, ExtDesk_ToolStripMenuItem toolstripdropdownbuttonInternal ) {
			toolstripdropdownbutton.RegisterClick( (object sender, EventArgs eventargs) => {
				if ( MenuButton_Edit.DropDownItems.Count == 0 )
				{
					if( context.@global.Developer ) {
						PrepareToolStrip_EditInternal();
					}
					PrepareMenu_Edit( MenuButton_Edit, MenuItem_EditInternal );
				}
				toolstripdropdownbutton.ShowDropDown();
			} );
		}

		public virtual void PrepareMenu_File( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi ) {
		}

		public void PrepareMenu_File_Standard( ExtDesk_ToolStripDropDownButton toolstripdropdownbutton, ExtDesk_ToolStripMenuItem toolstripdropdownbuttonInternal ) {
			toolstripdropdownbutton.RegisterClick( (object sender, EventArgs eventargs) => {
				if ( MenuButton_File.DropDownItems.Count == 0 ) {
					if( context.@global.Developer ) {
						PrepareToolStrip_FileInternal();
					}
					PrepareMenu_File( MenuButton_File, MenuItem_FileInternal );
				}
				toolstripdropdownbutton.ShowDropDown();
			} );
		}

		public void PrepareTabControl( ) {
			Panel_General = new ExtDesk_Panel(context);
			Panel_General.Width = this.ClientRectangle.Width;
			Panel_General.Height = 221;
			if( context.@global.FormHeightFull == 630 ) { // Ipad Air Laptop
				Panel_General.Height = 248;
			}
			Panel_General.AutoScroll = true;
			if( context.@global.ApplID == 44309 ) {     // Surgeon's Notepad
				Panel_General.BorderStyle = BorderStyle.None;
			} else {
				Panel_General.BorderStyle = BorderStyle.Fixed3D;
			}
			// From the tool strip implementation. It works better for office personal file.
			if( ShowToolStrip ) {
				Panel_General.BorderStyle = BorderStyle.None;
			}
			Panel_General.Dock = DockStyle.Top;
			//---------------------
			Splitter_Card = new ExtDesk_Splitter(context);
			Splitter_Card.Dock = DockStyle.Top;
			//---------------------
			Panel_Tab = new ExtDesk_Panel(context);
			Panel_Tab.Width = context.@global.FormWidthFull;
			Panel_Tab.Height = PanelMain.Height - Panel_General.Height;
			Panel_Tab.BorderStyle = BorderStyle.Fixed3D;
			Panel_Tab.Dock = DockStyle.Fill;
			PanelMain.Height = Panel_General.Height + Splitter_Card.Height + 350;
			PanelMain.Controls.Add( Panel_Tab );
			PanelMain.Controls.Add( Splitter_Card );
			PanelMain.Controls.Add( Panel_General );
			//---------------------
			TabControl = new ExtDesk_TabControl( context );
			TabControl.DesignAsPanel = true;
			TabControl.PanelForm = this;
			TabControl.Dock = DockStyle.Fill;
			Panel_Tab.Controls.Add( TabControl );
		}

		public override void PrepareToolStrip( ExtDesk_ToolStrip toolstrip ) {
			if( ShowFileEditDropDowns ) {
				PrepareToolStrip_FileEdit();
				if( ShowMenuFile ) {
					if( context.@global.Developer == false ) {
						if( EnableMenuFile == false ) {
							MenuButton_File.Enabled = false;
						}
					}
					if( MenuButton_File.Enabled ) {
						PrepareMenu_File_Standard( MenuButton_File, MenuItem_FileInternal );
					}
				}
				if( ShowMenuEdit ) {
					if( EnableMenuEdit ) {
						PrepareMenu_Edit_Standard( MenuButton_Edit, MenuItem_EditInternal );
					} else {
						MenuButton_Edit.Enabled = false;
					}
				}
				toolstrip.AddSeparator();
			}
			if( ShowDeleteButton ) {
				StripButton_Delete = toolstrip.AddButton( null, "Delete this record.", ExtDesk_Icon.delete_x16, new EventHandler( OnClickDelete ) );
				if( !( EnableDeleteButton ) ) {
					StripButton_Delete.Enabled = false;
				}
			}
			if( ShowMetricsButton ) {
				toolstrip.AddSeparator();
				StripSplitButton_Metrics = toolstrip.AddSplitButton( null, "Display summary data for various specified time periods, both in grid and chart form.", ExtDesk_Icon.statistics16, new EventHandler( OnClickMetrics ) );
				LoadMetricHeaders();
			}
			PrepareToolStrip_Help();
			PrepareToolStrip_User( toolstrip );
			SetToolStripButtonStatus();
		}

		public virtual void PrepareToolStrip_User( ExtDesk_ToolStrip toolstrip ) {
		}

		public void RaiseRecordCreated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordCreated != null ) {
				EventHandler_RecordCreated( sqlconn, sqltableCaller, sqltable );
			}
		}

		public void RaiseRecordDeleted( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordDeleted != null ) {
				EventHandler_RecordDeleted( sqlconn, sqltableCaller, sqltable );
			}
		}

		public void RaiseRecordDeleted_Before( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordDeleted_Before != null ) {
				EventHandler_RecordDeleted_Before( sqlconn, sqltableCaller, sqltable );
			}
		}

		public void RaiseRecordUpdated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordUpdated != null ) {
				EventHandler_RecordUpdated( sqlconn, sqltableCaller, sqltable );
			}
		}

		public virtual int Read( int intId ) {
			int RC = 0;
			Select();
			if ( intId == 0 ) {
				CreateNewFlag = true;
			}
			else {
				if( ReadConditionally ) {
					RC = sqltable.SqlReadConditional( null, intId );
				} else {
					RC = sqltable.SqlRead( null, intId );
				}
			}
			return ( RC );
		}

		public virtual int Read( int intId, int intId2 ) {
			return ( 0 );
		}

		public virtual int Read( string strPath ) {
			return ( 0 );
		}

        public virtual void Read_After() {
        }

        public virtual void Read_Before() {
        }

        public void ReadData( ) {
			InitializationError = true;
			Read_Before();
			int RC;
			if( RecordPath == null ) {
				if( IdentifyRecordUsingTwoIntegers ) {
					RC = Read( RecordID, RecordID2 );
				} else {
					RC = Read( RecordID );
				}
				if( RecordID == 0 ) {
					CreateNewFlag = true;
				}
			} else {
				RC = Read( RecordPath );
			}
			if( RC != 0 ) {                                                                                 // if Read failed --
				InitializationError = true;                                                                 // remember there was an error.
				InitializationErrorType = RC;
				if( RunningModally ) {
					ExtDesk_Util.DisplayError( "The record does not exist -- it appears to have been deleted." );
				}
				return;                       // close immediately.
			}
			Read_After();
			InitializationError = false;               // set flag to tell outside world all is okay (so far, anyway).
		}

		public void RegisterRecordCreated( ExtCore_Delegate_RecordCreated delegaterecordcreated ) {
			if( GetSubscriberCount_RecordCreated() != 0 ) {
				throw new ExtCore_Exception("Only one subscriber allowed.");
			}
			EventHandler_RecordCreated += delegaterecordcreated;
		}

		public void RegisterRecordDeleted( ExtCore_Delegate_RecordDeleted delegaterecorddeleted ) {
			if( GetSubscriberCount_RecordDeleted() != 0 ) {
				throw new ExtCore_Exception( "Only one subscriber allowed.");
			}
			EventHandler_RecordDeleted += delegaterecorddeleted;
		}

		public void RegisterRecordDeleted_Before( ExtCore_Delegate_RecordDeleted delegaterecorddeleted ) {
			if( GetSubscriberCount_RecordDeleted_Before() != 0 ) {
				throw new ExtCore_Exception( "Only one subscriber allowed.");
			}
			EventHandler_RecordDeleted_Before += delegaterecorddeleted;
		}

		public void RegisterRecordUpdated( ExtCore_Delegate_RecordUpdated delegaterecordupdated ) {
			if( GetSubscriberCount_RecordUpdated() != 0 ) {
				throw new ExtCore_Exception( "Only one subscriber allowed.");
			}
			EventHandler_RecordUpdated += delegaterecordupdated;
		}

		public virtual void ResetAfterCommit( ) {
		}

		public virtual void Select( ) {
			if( context.@global.Developer ) {
				if( sqltable.dtable != null ) {     // Sanity check: Too late to server time on columns if already present on client.
					throw new ExtCore_Exception( "Cannot select columns after the datatable has been built." );
				}
			}
			sqltable.SelectAll();
		}

		public virtual void SetButtonIcons( ) {
            if (Button_Save != null) {
                Button_Save.Image = ExtDesk_Icon.save16;
                Button_Save.ImageAlign = ContentAlignment.MiddleLeft;
                Button_Save.TextAlign = ContentAlignment.MiddleCenter;
            }
            if (Button_Cancel != null) {
                Button_Cancel.Image = ExtDesk_Icon.cancel16;
                Button_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
                Button_Cancel.TextAlign = ContentAlignment.MiddleCenter;
            }
            if( Button_Print != null ) {
				Button_Print.Image = ExtDesk_Icon.print16;
				Button_Print.ImageAlign = ContentAlignment.MiddleLeft;
				Button_Print.TextAlign = ContentAlignment.MiddleCenter;
			}
			if( Button_SaveAndClose != null ) {
				Button_SaveAndClose.Image = ExtDesk_Icon.save_as_16;
				Button_SaveAndClose.ImageAlign = ContentAlignment.MiddleLeft;
				Button_SaveAndClose.TextAlign = ContentAlignment.MiddleCenter;
			}
			if( Button_SaveAndClear != null ) {
				Button_SaveAndClear.Image = ExtDesk_Icon.save16;
				Button_SaveAndClear.ImageAlign = ContentAlignment.MiddleLeft;
				Button_SaveAndClear.TextAlign = ContentAlignment.MiddleCenter;
			}
		}

		public void SetControlButtonsEnableState( ) {
			if( ReadOnlyFlag ) {
				if( Button_Save != null ) {
					Button_Save.Enabled = false;
				}
				if( Button_SaveAndClose != null ) {
					Button_SaveAndClose.Enabled = false;
				}
				if( Button_SaveAndClear != null ) {
					Button_SaveAndClear.Enabled = false;
				}
			} else {
				if( BoundControlsUpdated ) {
					if (this.context.@global.AbendOnUpdate) {
						throw new ExtCore_Exception("AbendOnUpdate");
					}
					if( Button_Save != null ) {
						Button_Save.Enabled = true;
					}
					if( Button_SaveAndClose != null ) {
						Button_SaveAndClose.Enabled = true;
					}
					if( Button_SaveAndClear != null ) {
						Button_SaveAndClear.Enabled = true;
					}
				} else {
					if( Button_Save != null ) {
						Button_Save.Enabled = false;
					}
					if( Button_SaveAndClose != null ) {
						Button_SaveAndClose.Enabled = false;
					}
					if( Button_SaveAndClear != null ) {
						Button_SaveAndClear.Enabled = false;
					}
				}
			}
		}

		public virtual void SetDefaultValues( ) {
		}

		public virtual void SetOptions( ) {
		}

		public virtual void SetTitle( ) {
			if( sqltable.RecordID == 0 ) {
				this.Text = "Create New " + sqltable.DisplayName + " Card";
			} else {
				this.Text = ( sqltable.GetDescription() + " " + sqltable.DisplayName + " Card" );
			}
			if( formContainer != null ) {
				this.formContainer.Text = this.Text;
			}
			if( WindowTreeNode != null ) {
				WindowTreeNode.Text = this.Text;
			}
		}

		public void SetTitle( string strTitle ) {
			this.Text = strTitle; // Overrides default.
			if( formContainer != null ) {
				this.formContainer.Text = this.Text;
			}
			if( WindowTreeNode != null ) {
				WindowTreeNode.Text = this.Text;
			}
		}

		public virtual void SetToolStripButtonStatus( ) {
			if( StripButton_Delete != null ) {
				if( CreateNewFlag ) {
					StripButton_Delete.Enabled = false;
				} else if( ReadOnlyFlag ) {
					StripButton_Delete.Enabled = false;
				} else {
					StripButton_Delete.Enabled = true;
				}
			}
		}

		public void SetUpdated( ) {
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}

		protected void SignalRecordCreated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordCreated != null ) {
				EventHandler_RecordCreated( sqlconn, sqltableCaller, sqltable );
			}
		}

		protected void SignalRecordDeleted( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordDeleted != null ) {
				EventHandler_RecordDeleted( sqlconn, sqltableCaller, sqltable );
			}
		}

		protected void SignalRecordDeleted_Before( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordDeleted_Before != null ) {
				EventHandler_RecordDeleted_Before( sqlconn, sqltableCaller, sqltable );
			}
		}

		protected void SignalRecordUpdated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableCaller, ExtCore_SqlTable sqltable ) {
			if( EventHandler_RecordUpdated != null ) {
				EventHandler_RecordUpdated( sqlconn, sqltableCaller, sqltable );
			}
		}

		public ExtCore_SqlParm SqlGroupAddParm_Integer( int intId ) {
			return( sqlgroupread.AddParm_Integer( intId ) );
		}

		public ExtCore_SqlParm SqlGroupAddParm_String( string strValue ) {
			return( sqlgroupread.AddParm_String( strValue ) );
		}

		public virtual void SqlGroupClose( ) {
			sqlgroupread.Send();
			sqlgroupread = null;
		}

		public virtual void SqlGroupOpen( ) {
			sqlgroupread = new ExtCore_SqlGroupRead( context );
		}

		public void SqlGroupRead( ExtCore_SqlTable sqltable, string strSelect ) {
			sqlgroupread.Read( sqltable, strSelect );
		}

		public void StandardApply() {
			string strDescription;

			if( IsValid() == false) {
				return;
			}

			Update_BeforeBindUpdate();
			BindUpdate();
			Update_AfterBindUpdate();		// In case data changes need to trickle back down to controls.

			ExtCore_SqlConn sqlconn = OpenInteractiveConnection( sqltable.sqldatabase );
			if (sqlconn == null) {
				CancelSelectedDuringRecovery = true;
				return;
			}

			try {
				if (CreateNewFlag == true) {
					if (ExtDesk_SqlRecovery.Execute( context, this, sqlconn, delegate() {
						sqltable.BeginAuditTran( sqlconn, 0, 0, null );
						Insert_Before( sqlconn );
						if (context.@global.ApplID != 42853) {               // Abstraction bookings has its own add-on transactions
                            Update_Before(sqlconn);
						}
						Insert_Main( sqlconn );
						Insert_After( sqlconn );
						if (context.@global.ApplID != 42853) {               // Abstraction bookings has its own add-on transactions
							Update_After(sqlconn);
						}
						strDescription = GetTransactionDescription();
						if( sqltable.descintegerIdentity == null ) {
							sqltable.CommitAuditTran( sqlconn, sqltable.TableId, 0, strDescription );
						} else {
							sqltable.CommitAuditTran( sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, strDescription );
						}
						return ( SqlResult.OK );
					} ) == ( SqlResult.DeadlockDetection ) ) {
						CancelSelectedDuringRecovery = true;
						return;
					}
					Insert_AfterTransactionCommitted();
                    if (sqltable.descintegerIdentity != null)
                    {
                        RecordID = sqltable.descintegerIdentity.Data;
                    }
                } else {
					if (ExtDesk_SqlRecovery.Execute( context, this, sqlconn, delegate() {
						strDescription = GetTransactionDescription();
						if (sqltable.descintegerIdentity == null)
						{
							sqltable.BeginAuditTran(sqlconn, sqltable.TableId, 0, strDescription);
						}
						else
						{
							sqltable.BeginAuditTran(sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, strDescription);
						}
						Update_Before(sqlconn);
						Update_Main(sqlconn);
						Update_After(sqlconn);
						sqltable.CommitAuditTran( sqlconn, 0, 0, null );
						return ( SqlResult.OK );
					} ) == ( SqlResult.DeadlockDetection ) ) {
						CancelSelectedDuringRecovery = true;
						return;
					}
					Update_AfterTransactionCommitted();
				}
			} finally {
				sqlconn.Close();
			}
			sqltable.ResetModifiedFlags();  // Done with the changes.
			ResetModifiedFlags();
			ResetAfterCommit();
			BoundControlsUpdated = false;
			SetControlButtonsEnableState();
			CreateNewFlag = false;          // Any further updates will be sent to the same record.
		}

		public void StandardCancel() {
			if( WindowTreeNode != null && WindowTreeNode.Nodes.Count != 0 ) {
				ExtDesk_MessageBox.DisplayWarning( this, "Window \"" + WindowTreeNode.Text + "\" has child windows that must first be closed." );
				return;
			}
            Cancel_Before();
			if( RejectCancelIfDataUpdated ) {
				if( IsUpdated() ) {
					if( ExtDesk_MessageBox.VerifyIntent( this, "Updates will be discarded.") == DialogResult.Cancel ) {
						return;
					}
				}
			}
			Cancel_After();
			DetachControlsForReuse();
			ReturnToParentForm( DialogResult.Cancel );
		}

		public void StandardClear( ) {
		}

		public void StandardDelete( ) {
			if( ExtDesk_MessageBox.VerifyIntent( this, "Record will be deleted.  Do you wish to proceed?") == DialogResult.Cancel ) {
				return;
			}
			StandardDelete_Process();
		}

		public void StandardDelete_Process( ) {
			ExtCore_SqlConn sqlconn = null;
			string strDescription;

			try {
				strDescription = ( sqltable.DisplayName + " deleted: " + sqltable.GetDescription() );
			}
			catch {
				strDescription = string.Format( "{0} record {1} deleted",sqltable.DisplayName, sqltable.RecordID );
			}
			sqltable.BeginAuditTran( ref sqlconn, sqltable.TableId, sqltable.RecordID, strDescription );
			Delete_Before(sqlconn);
			sqltable.SqlDelete( sqlconn, sqltable.RecordID );
			Delete_After(sqlconn);
			sqltable.CommitAuditTran( ref sqlconn );
			Delete_AfterTransactionCommitted();
			if( PublishDelete ) {
				DeleteRowsInRelatedLists();
			} else {
				DeleteOccurred = true;
			}
			DeleteOccurredAlt = true;
			ReturnToParentForm( DialogResult.OK );
		}

		public void StandardPrint() {

		}

		public void StandardPrintPreview() {
			PreviewBeforePrinting = true;
			try {
				ActionPrint();
			} finally {
				PreviewBeforePrinting = false;
			}
		}

		public void StandardUpdate() {
            SaveCalledFromSaveAndClose = true;
            ActionApply();
			SaveCalledFromSaveAndClose = false;
			DetachControlsForReuse();
			if( ( UsingSaveDialog == false ) && ( CancelSelectedDuringRecovery == false ) ) {
				ReturnToParentForm( DialogResult.OK );
			}
		}

		public virtual void Update_After(ExtCore_SqlConn sqlconn) {
			if( ( CreateNewFlag == false ) && ( EventHandler_RecordUpdated != null ) ) { // Notify parent that the record has been updated
				EventHandler_RecordUpdated( sqlconn, sqltable, null );
			}
        }

        public virtual void Update_AfterBindUpdate() {
        }

        public virtual void Update_AfterTransactionCommitted() {
        }

        public virtual void Update_Before(ExtCore_SqlConn sqlconn) {
        }

        public virtual void Update_BeforeBindUpdate() {
        }

        public virtual void Update_Main(ExtCore_SqlConn sqlconn) {
			sqltable.SqlUpdate( sqlconn, (long)sqltable.RecordID );
		}

		public void UpdateRowsInRelatedLists( ) {
			if( sqltable.TableId == 0 )
			{
				throw new ExtCore_Exception( );
			}
			int i;
			ExtCore_ArrayList arraylist = globalDesk.GetPanelListList( sqltable.TableId );
			for( i = 0; i < arraylist.Count; i++ ) {
				( (ExtDesk_Panel_List)arraylist[i] ).UpdateRowByID( sqltable );
			}
		}

		public virtual int Validate( )
        {
            if (ErrorsFound())
            {
                return(1);
            }
            return(0);
		}

		public virtual void VerifyParameters( ) {
		}
	}
}
