using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;
namespace TrlDeskNet
{
	public class TrlDesk_Card_EventVenueSeatStatus : TrlDesk_Panel_Card
	{
		//=============================================================================
		// GUI Components
		//=============================================================================
		ExtDesk_DateTimePicker ctlExpirationDate;
		ExtDesk_TextBox ctlEvent;
		ExtDesk_ComboBox ctlStatus;
		//=============================================================================
		// Data
		//=============================================================================
		public TrlCore_SqlTable_EventSeatStatus sqleventseatstatus;
		public TrlCore_SqlTable_Event sqleventowner;
		public TrlCore_SqlTable_VenueSeat sqlvenueseatowner;
		//=============================================================================
		//
		//=============================================================================
		public TrlDesk_Card_EventVenueSeatStatus(TrlCore_Context context, Object objCreator)
		: base(context, objCreator)
		{
			WindowId                  = 52033; // Edit Venue Event Seat Status Card
			WindowPreferenceVersion   = 1;
			//-----------------------------------------------------------------------------
			ShowSaveButton   = false;
			ShowDeleteButton = true;
			ShowLogonLabel = false;
			//-----------------------------------------------------------------------------
			sqleventseatstatus = new TrlCore_SqlTable_EventSeatStatus(context);
			base.sqltable 	   = sqleventseatstatus;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionApply()
		{
			base.ActionApply();
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionDelete()
		{
			ExtCore_SqlConn sqlconn = null;
			DialogResult ret = ExtDesk_MessageBox.VerifyIntent(this, "This Venue Event Seat Status will be deleted.  Do you wish to proceed?");
			if (ret != DialogResult.OK) return;
			
			String moddesc = "Event Seat Status Record Deleted: " + sqleventseatstatus.GetDescription();
			sqleventseatstatus.BeginAuditTran(ref sqlconn,                                                                // Create a Transaction for this deletion
											15481, // Event Venue Seat Status Id
											sqleventseatstatus.EventSeatStatusId.Data,
											moddesc);
			sqleventseatstatus.SqlDelete(sqlconn, sqleventseatstatus.EventSeatStatusId.Data);  
		    sqleventseatstatus.CommitAuditTran(ref sqlconn);
		    DeleteOccurred = true;
			ReturnToParentForm(DialogResult.OK);
		}
		//=============================================================================
		//
		//=============================================================================
		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
		}
		//=============================================================================
		//
		//=============================================================================
		protected override void PrepareControls(ExtDesk_Panel panel,
											    ExtDesk_Layout layout)
		{
			//-----------------------------------------------------------------------------
			if (sqleventseatstatus.EventSeatStatusId.Data == 0) Text = "Create New Seat Status";
														   else Text = "Edit Seat Status";
			//-----------------------------------------------------------------------------
			AcceptButton = Button_SaveAndClose;
			CancelButton = Button_Cancel;
			//-----------------------------------------------------------------------------
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();
			ctlEvent = layout.CreateTextBox("Event Id", 120, sqleventseatstatus.EventId, true);
			ctlEvent.ReadOnly = true;
			ctlStatus = layout.CreateComboBox("Status", 120, 120, sqleventseatstatus.CurrentSeatStatusId, true);
			ctlStatus.Add("<Remove Status>",0);
			ctlStatus.Add("Reserved / Blocked", 52433);
			ctlExpirationDate = layout.CreateDateTimePicker("Hold Date", 175, sqleventseatstatus.CurrentSeatHoldDateTime);
			ctlExpirationDate.IncludeTime = true;
			layout.CloseColumn();
		}
		//=============================================================================
		//
		//=============================================================================
		protected override void PrepareControlsAfterBind()
		{
		}
		//=============================================================================
		//
		//=============================================================================
		public override void Select()
		{
			sqleventseatstatus.SelectColumn(sqleventseatstatus.CurrentSeatStatusId);
			sqleventseatstatus.SelectColumn(sqleventseatstatus.CurrentSeatHoldDateTime);
			sqleventseatstatus.SelectColumn(sqleventseatstatus.EventId);
			sqleventseatstatus.SelectColumn(sqleventseatstatus.EventSeatStatusId);
			sqleventseatstatus.SelectColumn(sqleventseatstatus.VenueSeatId);
		}
		//=============================================================================
		//
		//=============================================================================
		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		}
		//=============================================================================
		//
		//=============================================================================
		public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
			sqleventseatstatus.EventId.Data = sqleventowner.EventId.Data;
			sqleventseatstatus.VenueSeatId.Data = sqlvenueseatowner.VenueSeatId.Data;
		}
		//=============================================================================
		//
		//=============================================================================
		public override int Validate()
		{
			return 0;
		}
		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
	}
}
