/*
 * Shows and edits one payer record, with its receipts on a tab. The constructor sets up payer,
 * receipt and transaction tables, and Read loads the payer and its receipts in one grouped query.
 * PrepareControls builds the bound controls and the receipt grid, and PrepareControlsAfterBind
 * then sets enabled states, the default nation and the address labels. Combo handlers enable the
 * corporation type, related committee and relation-to-candidate boxes only for matching payer
 * types or a blank company name. On save, Update_Before copies the corporation type into the payer
 * row and Update_After saves the grid's receipts under the payer's RecordID.
 */
#region ================================================================= Using

using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;
#endregion
namespace TrlDeskNet
{	public class TrlDesk_Card_Payer : TrlDesk_Panel_Card
	{
		ExtDesk_ComboBox ctlEntityType ;
		ExtDesk_ComboBox ctlNation ;
		/// <summary>
		/// ctlCorporationType and ctlRelatedCommittee are created only outside Irs mode when the
		/// jurisdiction is blank or NC, and ctlStateRelationType also needs NC mode; otherwise they
		/// stay null, which is why the handlers and Update_Before test them.
		/// </summary>
		ExtDesk_ComboBox ctlCorporationType ;
		ExtDesk_ComboBox ctlRelatedCommittee ;
		ExtDesk_ComboBox ctlStateRelationType ;
		ExtDesk_PhoneBox ctlPhone ;

		ExtDesk_TabPage ctlTabPage ;

		public ExtDesk_TextBox ctlCompanyName ;
		public ExtDesk_TextBox ctlFirstName ;
		public ExtDesk_TextBox ctlLastName ;
		ExtDesk_TextBox ctlStreet ;
		ExtDesk_TextBox ctlStreet2 ;
		public ExtDesk_TextBox ctlCity ;
		public ExtDesk_TextBox ctlState ;
		public ExtDesk_TextBox ctlTbZipCode ;
		ExtDesk_TextBox ctlTreasurerVoterID ;
		ExtDesk_TextBox ctlZipCode ;

		/// <summary>
		/// Created in PrepareControls, so it is null before then; OnActivated_User checks for that.
		/// </summary>
		TrlDesk_GridPanel_Receipt ctlReceipts;

		private TrlCore_SqlTable_Payer sqlpayer ;
		private TrlCore_SqlTable_Receipt sqlreceipt;
		private TrlCore_SqlTable_Transaction sqltransaction ;

		public TrlDesk_Card_Payer(TrlCore_Context context, object objCreator ) : base(context, objCreator)
		{
			sqlpayer = new TrlCore_SqlTable_Payer(context);
			sqltransaction = new TrlCore_SqlTable_Transaction(context,true);     // flgIndexByYear=yes

			this.WindowId                = 52073 ;
			this.WindowPreferenceVersion = 1 ;

			this.IncludeTabControl     = true ;
			this.ShowSaveButton        = true ;
			this.ShowCancelButton      = true ;
			this.ShowSaveAndCloseButton = true ;

			sqlpayer.SelectAll();
			sqlpayer.CreateDataTable();

			sqlreceipt = new TrlCore_SqlTable_Receipt(context);
			// The outer join keeps receipts that have no committee, and the two extra columns add
			// the committee id and name to each receipt row.
			sqlreceipt.JoinOuter_Committee();
			sqlreceipt.SelectAll();
			sqlreceipt.SelectColumn(sqlreceipt.sqlcommittee.CommitteeId);
			sqlreceipt.SelectColumn(sqlreceipt.sqlcommittee.CommitteeName);
			sqlreceipt.CreateDataTable();

			// The base card works on sqltable, so this makes the payer table the card's main
			// record.
			this.sqltable  = sqlpayer ;
			this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;
		}
		///<summary>
		///--</summary>
		public override void ActionApply()
		{	base.StandardApply();
			string strNationCode  = "";
			if (ctlNation.SelectedIndex  != -1) strNationCode   = ctlNation.GetCode();
			// After the standard apply, a nonzero PayerId means the payer has an id, so the grid's
			// New tool is enabled; with id 0 it is left unchanged.
			if (sqlpayer. PayerId.Data != 0 ) ctlReceipts.ctlToolNew.Enabled = true ;
		}
		///<summary>
		///--disables controls</summary>
		public void DisableControls()
		{
				// Called at the end of PrepareControls when financial updates are not allowed; the
				// fields become read-only and both save buttons are disabled.
				ctlCompanyName.ReadOnly = true ;
 				ctlFirstName.ReadOnly = true ;
				ctlLastName.ReadOnly = true ;
				ctlStreet.ReadOnly = true ;
				ctlStreet2.ReadOnly = true ;
				ctlZipCode.ReadOnly  = true;
				ctlPhone.ReadOnly  = true;
 				Button_Save.Enabled = false ;
				Button_SaveAndClose.Enabled = false ;

		}
		///<summary>
		///--
		///--</summary>
		public override bool ErrorsFound()
		{
			return false;
		}
		///<summary>
		///--Prepares the description of a transaction.
		///--
		///--</summary>
		public override string GetTransactionDescription()
		{	string strDescription ;
			// Example: a new record gives "Create Payer", an existing one "Update Payer".
			if ( CreateNewFlag ) strDescription = "Create " ;
					        else strDescription = "Update " ;
			strDescription = strDescription + "Payer" ;
			return strDescription ;
		}
		///<summary>
		///--
		///--</summary>
		public override void OnActivated_User(object sender, EventArgs evArgs)
		{
			if (ctlReceipts != null) ctlReceipts.OnActivated_User(sender, evArgs);
		}
		/// <summary>
		/// --
		/// </summary>
		public void OnIndexChanged_EntityType(object sender, EventArgs evArgs)
		{
			SetEnabledState_CorporationType();
			// SetEnabledState_CorporationType checks for null itself; the related committee box is
			// checked here.
			if ( ctlRelatedCommittee != null ) SetEnabledState_RelatedCommittee();

		}
		///<summary>
		///--Event handler: the zipcode textbox has lost the focus.
		///--
		///--</summary>
		void OnLeave_ZipCode(object sender, EventArgs eventargs)
		{
			// Fills city and state from the zip code using the selected nation, passing null for
			// the two other arguments.
			TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context,null,ctlNation,ctlCity,ctlState,ctlZipCode,null);
		}
		///<summary>
		///--In NC mode, updates the enabled state of the relation to the candidate
		///--</summary>
		public void OnLeaveCompanyNameChanged(object sender,EventArgs evArgs)
		{
			// Runs only in NC mode with a blank or NC jurisdiction, the same case in which
			// PrepareControls created ctlStateRelationType.
			if ( context.global.ApplMode == TrlCore_Enum.ApplMode.NC )
			{		switch ( context.global.sqlcommitteeMaster.JurisdictionState.Text )
					{
						case "" :
						case "NC" :
							if ( ctlStateRelationType != null ) SetEnabledState_StateRelationType();
							break;
						default :
							break;
					}
			}
		}
		///<summary>
		///--ignore initial selection event</summary>
		public void OnNationChanged(object sender,EventArgs evArgs)
		{
			// Selection changes while the card is initializing are ignored;
			// PrepareControlsAfterBind calls SetNation itself.
			if ( Initializing ) return ;
			SetNation();
		}
		///<summary>
		///--Reloads the committee list when the refresh entry has been selected.
		///--</summary>
		public void OnSelectedIndexChanged_RelatedCommittee(object sender, EventArgs eventargs)
		{
			// Only the "<refresh list>" entry, added with id -1 by
			// PrepareControls_RelatedCommittee, starts a reload; any other choice is left alone.
			if ( ctlRelatedCommittee.GetText()  != "<refresh list>" ) return;
			// The flag is set around the clear and reload, and the finally block resets it even if
			// the reload throws.
			ctlRelatedCommittee.SkipEventProcessing = true ;
			try
			{
     				ctlRelatedCommittee.SelectedIndex = -1 ;
     				ctlRelatedCommittee.Items.Clear();
     				// True is passed as flgRefresh to GetCommitteeFull before the list is rebuilt.
     				PrepareControls_RelatedCommittee(true) ;
			}
			finally
			{
				ctlRelatedCommittee.SkipEventProcessing = false ;
			}
		}
		///<summary>
		///--
		///--</summary>
		public void OnUpdate()
		{
			// Registered on the receipt grid with RegisterUpdate, so a change in the grid marks
			// the card as changed and updates the button states.
			BoundControlsUpdated = true;
			SetControlButtonsEnableState();
		}
		///<summary>
		///--
		///--</summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();
			TrlCore_SqlTable_State sqlstate = context.global.GetStates();

			MenuButton_File.Add("Cancel",     new EventHandler(OnClickCancel));
		    Text = sqlpayer.GetPayerName();
			layout.EventHandler_Activity = new EventHandler(ActionActivity) ;

			layout.OpenColumn();
			ExtDesk_GroupBox groupboxleft = layout.OpenGroup("General");
			ctlCompanyName        = layout.CreateTextBox("Company Name", 225, sqlpayer.CompanyName,true,0,0) ;

			ctlFirstName        = layout.CreateTextBox("First Name", 225, sqlpayer.FirstName,true,0,0) ;
			ctlLastName           = layout.CreateTextBox("Last Name", 225, sqlpayer.LastName,true,0,0) ;

			ctlNation = layout.CreateComboBox("Nation", 225, sqlpayer.NationCode,true);
			ctlNation.CodePresent = true ;
			TrlDesk_Util.LoadComboBox(context,sqlnation,sqlnation.NationName,sqlnation.NationCode,sqlnation.PrimaryDivision,false,"",ctlNation) ;
			ctlNation.AutoSizeDropDownWidth();
			ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnNationChanged));
			ctlNation.Sorted = true ;
			ctlStreet             = layout.CreateTextBox("Street", 225, sqlpayer.Street,true,0,0) ;
			ctlStreet2            = layout.CreateTextBox("", 225, sqlpayer.Street2,true,0,0) ;
			ctlCity               = layout.CreateTextBox("City", 225, sqlpayer.City,true,0,0) ;
			// This label text is later replaced by SetNation according to the chosen nation.
			ctlState = layout.CreateTextBox_SmartLabel(context.globalLabel.General_State, 225, sqlpayer.State) ;
			ctlState.ctlLabel.AutoEllipsis = true ;
			ctlZipCode            = layout.CreateTextBox_SmartLabel(context.globalLabel.General_Zip, 225, sqlpayer.ZipCode) ;
			ctlZipCode.RegisterLeave(new EventHandler(OnLeave_ZipCode));


			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			ExtDesk_GroupBox groupboxright = layout.OpenGroup("More Information");
			ctlPhone            = layout.CreatePhoneBox("Phone Number",150,sqlpayer.Phone);

			ctlEntityType = layout.CreateComboBox("Payer Type",150,240,this.sqlpayer.EntityType);
			PrepareEntityType();
			ctlEntityType.AutoSizeDropDownWidth();
			ctlEntityType.RegisterSelectedIndexChanged(new EventHandler(this.OnIndexChanged_EntityType));
			if ( context.global.ApplMode != TrlCore_Enum.ApplMode.Irs )
			{
				switch ( context.global.sqlcommitteeMaster.JurisdictionState.Text )
				{
					case "" :
					case "NC" :
						TrlCore_SqlTable_CorporationType sqlcorptype = context.global.GetCorporationTypes();

						ctlCorporationType = layout.CreateComboBox("Corporation Type",240,240,sqlpayer.CorporationTypeId);
						// The blank entry with id 0 comes first; when nothing is selected,
						// Update_Before stores 0.
						ctlCorporationType.Add("",0);
						ctlCorporationType.LoadSqlTable(sqlcorptype,sqlcorptype.Description,sqlcorptype.CorporationTypeId);
						ctlCorporationType.AutoSizeDropDownWidth();

						ctlRelatedCommittee = layout.CreateComboBox("Related Committee",240,240,sqlpayer.RelatedCommitteeId);
						ctlRelatedCommittee.AutoSizeDropDownWidth();
						// Starts disabled; PrepareControlsAfterBind and the payer-type handler
						// decide whether to enable it.
						ctlRelatedCommittee.Enabled = false ;
						// The list is filled before the change handler is registered, so the first
						// load does not reach OnSelectedIndexChanged_RelatedCommittee.
						PrepareControls_RelatedCommittee(false) ;
						ctlRelatedCommittee.RegisterSelectedIndexChanged(new EventHandler(this.OnSelectedIndexChanged_RelatedCommittee));

						if ( context.global.ApplMode == TrlCore_Enum.ApplMode.NC )
						{
							ctlStateRelationType = layout.CreateComboBox("Relation to Cand.",240,240,sqlpayer.StateRelationId);
							TrlDesk_Global.LoadComboBox_NC_Relations(context,ctlStateRelationType) ;
						}
						ctlCompanyName.RegisterLeave(new EventHandler(OnLeaveCompanyNameChanged));

						break;
					default :
						break;
				}
			}
			layout.CreateTextBox("Ethics Record ID", 150, sqlpayer.EthicsRecordNumber,true,0,0);

			layout.CreateLabel("Treasurer (used only if Payer code [COM|RCP])", 300, true);
			layout.CreateLabel("And Treasurer (used only if Payer code [COM|RCP])", 300, true);
			layout.y = layout.y + 5 ;

			// The ID box is read-only, so the treasurer's voter ID changes only through the
			// SetTreasurer dialog.
			layout.CreateButton("Treasurer " + context.global.VoterTitle + " ID",150, new EventHandler(SetTreasurer) );
			ctlTreasurerVoterID = layout.CreateTextBox(null,40,sqlpayer.IfCAandCommitteeWhoIsTreasurer_VtrId,true,0,0) ;
				ctlTreasurerVoterID.ReadOnly = true ;
			layout.CloseGroup();
			layout.CloseColumn();

			layout.SyncHeights(groupboxleft,groupboxright);

			ctlTabPage = CreateTabPage("Receipts");
			ctlReceipts = new TrlDesk_GridPanel_Receipt(context);
			ctlTabPage.PlacePanel(ctlReceipts);
			// The grid shows receipts whose PayerId equals the payer's RecordID.
			ctlReceipts.SpecifyTable(sqlreceipt,sqlreceipt.PayerId,sqlpayer.RecordID);
			ctlReceipts.SpecifyAdditionalTables(sqlpayer);
			ctlReceipts.SpecifyParentForm(formContainer) ;
			ctlReceipts.FormCardPayer = this ;
		    if (!context.global.AllowExport)
		    {	ctlReceipts.AllowExport = false ;
		    }
		    else
		    {	ctlReceipts.AllowExport = true ;
		    }
		    ctlReceipts.RegisterUpdate(new ExtCore_Delegate_NoParms(OnUpdate));
			ctlReceipts.Launch();

		    // This comes last because DisableControls uses controls created above.
		    if (!context.global.AllowUpdate_Financial)
		    {	DisableControls();
		    }
		}

		public void PrepareControls_RelatedCommittee(bool flgRefresh)
		{
			// Rebuilds the list as a blank entry (id 0), "<refresh list>" (id -1), then one entry
			// per committee row. Example: three committees give five entries.
			TrlCore_SqlTable_Committee sqlcommittee = context.global.GetCommitteeFull(flgRefresh) ;

			// BeginUpdate and EndUpdate sit in try/finally, so EndUpdate runs even if reading a
			// row throws.
			ctlRelatedCommittee.BeginUpdate();
			try
			{
				ctlRelatedCommittee.Add("",0);
				ctlRelatedCommittee.Add("<refresh list>",-1);
				for ( int intRow=0; intRow<sqlcommittee.dtable.Rows.Count; intRow++ )
				{
					sqlcommittee.GetData(intRow);
					ctlRelatedCommittee.Add(sqlcommittee.CommitteeName.Text,sqlcommittee.CommitteeId.Data);
				}
			} finally
			{
				ctlRelatedCommittee.EndUpdate();
			}
			// Selects the blank entry, so after a refresh the earlier choice is not kept.
			ctlRelatedCommittee.SetIndex_Id(0);

		}
		///<summary>
		///--
		///--</summary>
		protected override void PrepareControlsAfterBind()
		{
			SetEnabledState_CorporationType();
			SetEnabledState_StateRelationType();
      		// For a new record (RecordID 0) the related committee stays disabled and blank;
      		// otherwise the payer type decides.
      		if ( RecordID == 0 && ctlRelatedCommittee != null )
      		{
      			ctlRelatedCommittee.Enabled = false ;
				ctlRelatedCommittee.SetIndex_Id(0);
      		} else SetEnabledState_RelatedCommittee() ;

      		if ( RecordID == 0 )
			{
				// A new payer defaults to the master committee's nation; SetNation then sets the
				// labels for every record.
				ctlNation.SetIndex_Code(context.global.sqlcommitteeMaster.NationCode.Text,false);
			}

      		SetNation();
		}
		///<summary>
		///--
		///--</summary>
		public void PrepareEntityType()
		{
			// Ids stay the same when labels change by state. For example, CA shows "Other /
			// Corporation" but still uses id 3, so SetEnabledState_CorporationType still enables
			// the corporation type for it. Modes not listed add no entries.
			switch ( context.global.ApplMode )
			{
				case TrlCore_Enum.ApplMode.Irs :
				case 44184 :
					ctlEntityType.Add("Individual",1);
					ctlEntityType.Add("Corporation",3);
					ctlEntityType.Add("Foundation",11);
					break;
				case TrlCore_Enum.ApplMode.NC :
			    case TrlCore_Enum.ApplMode.NcWriteIn :
			    	ctlEntityType.Add("Individual",1);                    		//	INDIV
			    	ctlEntityType.Add("Candidate",6);                     		//	CAND
		    		// The state is compared in upper case, so "ca" also matches.
		    		if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")		// in CA we call this "Other/Corporation"
		    		     ctlEntityType.Add("Other / Corporation",3);
		    		else ctlEntityType.Add("Corporation",3);                       	//	CORP
					ctlEntityType.Add("Family Member (Shares Financial Accounts with Candidate)",5);   //  	FAMCAND
					ctlEntityType.Add("Multi Candidate Political Committee",8);   //	MCPAC
					ctlEntityType.Add("Partnership",2);                           	//	PART
					ctlEntityType.Add("Political Committee (Federal)",4);         	//	PAC
					if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")      // in CA we call this "Recipient Committee (other than PTY or SCC) (Non-Federal)"
					     ctlEntityType.Add("Recipient Committee (other than PTY or SCC) (Non-Federal)",20);	//	PCNY
					else ctlEntityType.Add("Political Committee (Non-Federal)",20);       	//	PCNY
					ctlEntityType.Add("Regular Party Political Committee",7);     //	PARTY
					// Colorado-specific categories
					if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
					{   ctlEntityType.Add("Union",100);
					    ctlEntityType.Add("Trade Group",101);
					}
					if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")	ctlEntityType.Add("Small Contributor Committee",102);
				    break;
			}
		}

		///<summary>
		///--
		///--</summary>
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		///<summary>
		///--
		///--</summary>
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
     }

		///<summary>
		///--
		///--</summary>
		public override int Read(int intId)
		{
			// Id 0 means a new record: only period settings are refreshed and no query runs.
			if ( intId == 0 )
			{
				RefreshPeriodSettings() ;
				return 0 ;
			}

			SqlGroupOpen();

			ExtCore_SqlParm sqlparmId = SqlGroupAddParm_Integer(intId);
			// Both reads share one integer parameter inside the group opened above.
			SqlGroupRead(sqlpayer,sqlpayer.SelectID_New(sqlparmId));
			SqlGroupRead(sqlreceipt,sqlreceipt.SelectRowsForPayer(sqlparmId));

			SqlGroupClose();

			// RecordID comes from the loaded PayerId, and the receipt grid is tied to it.
			sqlpayer.RecordID = sqlpayer.PayerId.Data ;

			int intResult = 0 ;
			// Example: Read(17) with no matching payer shows "Payer number 17 not found." and
			// returns 1.
			if (sqlpayer.dtable.Rows.Count == 0)
			{   MessageBox.Show("Payer number " + intId.ToString() + " not found.");
			    intResult = 1 ;
			}
			return intResult ;
		}
		///<summary>
		///--</summary>
		public void Receipts_Create_sqltable(ExtCore_SqlConn sqlconn)
		{
		}
		///<summary>
		///--</summary>
		public int Receipts_Create_sqltable_Transactions(ExtCore_SqlConn sqlconn)
		{
			// Resets the transaction row and fills it from the receipt row sqlreceipt currently
			// holds, then inserts it and returns the new identity.
			sqltransaction.SqlInitialize();
			sqltransaction.CheckNumber.Text = sqlreceipt.CheckNumber.Text;
			sqltransaction.Date.Data   = sqlreceipt.Date.Data ;
			sqltransaction.DepositAmount.Data  = sqlreceipt.Amount.Data ;
			sqltransaction.Memo.Text = sqlreceipt.Description.Text ;
			sqltransaction.TransactionTypeId.Data = 5;
			sqltransaction.SqlInsert(sqlconn);
			// The identity is read on the same connection as the insert.
			sqltransaction.TransactionId.Data = (int) sqltransaction.GetIdentity(sqlconn);
			return sqltransaction.TransactionId.Data ;
		}
		///<summary>
		///--</summary>
		public void Receipts_Update_sqltable_Transactions(ExtCore_SqlConn sqlconn)
		{
			sqltransaction.SqlInitialize();
			sqltransaction.CheckNumber.Text = sqlreceipt.CheckNumber.Text;
			sqltransaction.Date.Data   = sqlreceipt.Date.Data ;
			sqltransaction.DepositAmount.Data  = sqlreceipt.Amount.Data ;
			sqltransaction.Memo.Text = sqlreceipt.Description.Text ;
			sqltransaction.TransactionTypeId.Data = 5;
			// Updates the transaction whose id is stored on the current receipt row.
			sqltransaction.SqlUpdate(sqlconn,sqlreceipt.TransactionId.Data);
		}

		/// <summary>
		/// The corporation type is enabled only when the selected payer type has id 3. Otherwise,
		/// or when no payer type is selected, the selection is cleared and the box is disabled.
		/// </summary>
		public void SetEnabledState_CorporationType()
		{
			ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - in SetEnabledState/CorporationType (), at TOP");
			if ( ctlCorporationType != null )
			{
				if ( ctlEntityType.SelectedIndex  < 0 )
				{
					ctlCorporationType.SelectedIndex  = -1 ;
					ctlCorporationType.Enabled  = false;
				}
				else
				{
					int intCode = ctlEntityType.GetId() ;
					if ( intCode == 3 )
					{
								ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - SetEnabledState/CorporationType (), about to enable ctlCorporationType");
						ctlCorporationType.Enabled  = true ;
					}
     				else
					{
       								ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - SetEnabledState/CorporationType (), about to disable ctlCorporationType");
         				ctlCorporationType.SelectedIndex  = -1 ;
						ctlCorporationType.Enabled  = false;
					}
				}
			}
		}
		/// <summary>
		/// Goes by the label text: any payer type containing "Committee" or "Party" enables the
		/// box. Others reset it to id 0 and disable it, and no selection leaves it unchanged.
		/// </summary>
		public void SetEnabledState_RelatedCommittee()
		{
			if ( ctlRelatedCommittee != null )
			{
				if ( ctlEntityType.SelectedIndex  > -1 )
				{
					string strCode = ctlEntityType.GetText();
					if ( strCode.Contains("Committee") || strCode.Contains("Party") )
					{
						ctlRelatedCommittee.Enabled = true ;
					}
					else
					{
						ctlRelatedCommittee.SetIndex_Id(0) ;
						ctlRelatedCommittee.Enabled = false ;
					}
				}
			}
		}
		/// <summary>
		/// The relation box is enabled only while the company name is empty. Otherwise it is reset
		/// to id 0 and disabled.
		/// </summary>
		public void SetEnabledState_StateRelationType()
		{
			if ( ctlStateRelationType != null )
			{
				if ( ctlCompanyName.Text  == "" )
				{
					ctlStateRelationType.Enabled = true ;
				}
				else
				{
					ctlStateRelationType.SetIndex_Id(0) ;
					ctlStateRelationType.Enabled = false ;
				}
			}
		}
		///<summary>
		///--prepares page controls to reflect the nation</summary>
		public void SetNation()
		{
			string strNationCode,strLabel;
			strNationCode = "";
			strLabel = "" ;
			TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation,out strNationCode,out strLabel) ;

			// US and CA get a state list over the state box; other nations lose it.
			switch ( strNationCode )
			{
				case "CA" :
				case "US" :
					TrlDesk_TextBox.SetupComboboxOverlay_States(context,ctlState,strNationCode);
					break;
				default :
					ctlState.DeleteComboBoxOverlayIfPresent();
					break;
			}
			// Example: nation blank, master nation US, label "State" gives "State:" and "Zip
			// Code:"; a label of "" or "none" gives a blank state label and "Postal Code:".
			if ( strLabel == "" || strLabel == "none" )
			{
				ctlState.ctlLabel.Text = "" ;
				ctlZipCode.ctlLabel.Text = "Postal Code:" ;
			}
			else
			{
				ctlState.ctlLabel.Text = strLabel + ":" ;
				if ( strNationCode == "US" || ( context.global.sqlcommitteeMaster.NationCode.Text == "US" && strNationCode == "" )) ctlZipCode.ctlLabel.Text = "Zip Code:" ;
					else ctlZipCode.ctlLabel.Text = "Postal Code:" ;
			}
		}

		public void SetTreasurer(object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_FindVoter dialog = new TrlDesk_Compact_FindVoter(context,this);
			dialog.LaunchAsModalDialog();
			try
			{
       			// On cancel nothing changes; otherwise the voter ID goes into both the payer row
       			// and the read-only box.
       			if ( dialog.DialogResult == DialogResult.Cancel ) return ;
       			sqlpayer.     IfCAandCommitteeWhoIsTreasurer_VtrId.Data  = dialog.VoterID ;
       			ctlTreasurerVoterID.Assign(dialog.VoterID.ToString()) ;
			}
			finally
			{
				dialog.FreeResources();
			}
		}
		///<summary>
		///--
		///--</summary>
		public override void SpecifyInitialFocus()
		{
			Control_Select = ctlCompanyName ;
		}

		///<summary>
		///--
		///--</summary>
		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			// Saves the grid's receipts under sqlpayer.RecordID on the given connection, then runs
			// DeleteSqlArray on the same connection.
			ctlReceipts.Update(sqlconn,sqlpayer.RecordID);
			ctlReceipts.DeleteSqlArray(sqlconn);
 			return ;
		}
		///<summary>
		///--
		///--</summary>
		public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
		    // Stores the selected corporation type id, or 0 when the box is missing or has no
		    // selection.
		    if ( ctlCorporationType != null )
		    {
		    	if ( ctlCorporationType.SelectedIndex  == -1 )
		    	{
		    		sqlpayer.CorporationTypeId.Data  = 0 ;
		    	}
		    	else
		    	{
		    		int intCode = ctlCorporationType.GetId() ;
		    		sqlpayer.CorporationTypeId.Data  = intCode ;
		    	}
		    }
			else
		    {
		    	sqlpayer.CorporationTypeId.Data  = 0 ;
		    }
		     return ;
		}
		///<summary>
		///--</summary>
		public override int Validate()
		{
			string strNationCode  = "";
			if (ctlNation.SelectedIndex  != -1) strNationCode   = ctlNation.GetCode();

			return 0 ;
		}
	}
}
