/*
 * Edits one relationship between two voters and keeps its reciprocal row in step. The constructor
 * joins the relation table to the subject and object voters. PrepareControls binds the controls
 * and calls LoadRelations, which fills the relation list and sets sqlrelationtrl; Insert_After and
 * Update_After later read that table. When a new primary contact is chosen, Validate leaves the
 * existing one in sqlvoterrelationOverride, and Insert_Before or Update_Before clears it. An
 * insert creates a mirrored row with the voters swapped and the two rows point at each other,
 * edits are copied to the mirror, and a delete removes both inside one audit transaction.
 */
using System;
using System.Data;

using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_VoterRelation : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlPrimaryContact;
		public ExtDesk_ComboBox ctlRelation;
		public ExtDesk_DateTimePicker ctlStartDate;
		public ExtDesk_DateTimePicker ctlEndDate;
		public ExtDesk_DecimalBox ctlHours;
		public ExtDesk_DecimalBox ctlUnits;

		public ExtDesk_TextBox ctlName;
		public ExtDesk_TextBox ctlNote;

		public ExtDesk_ToolStripButton ctlRefresh;
		public ExtDesk_ToolStripButton ctlNew;
		public ExtDesk_ToolStrip ToolStrip;
		public ExtDesk_ToolStripPanel ToolStripPanel;

		/// <summary>
		/// Cached relation types, assigned by LoadRelations. Insert_After and Update_After look up
		/// the chosen relation's reciprocal in it, so it stays null until PrepareControls has run.
		/// </summary>
		public TrlCore_SqlTable_Relation sqlrelationtrl;

		public TrlCore_SqlTable_VoterRelation	sqlvoterrelation;
		/// <summary>
		/// Holds the voter's current primary-contact relation as found by Validate. It is rebuilt
		/// on each Validate call, and a nonzero VoterRelationKey means that row must be cleared
		/// before this one is saved.
		/// </summary>
		public TrlCore_SqlTable_VoterRelation	sqlvoterrelationOverride;

		/// <summary>
		/// Subject and object voters joined to sqlvoterrelation. Their ContactId values become the
		/// relation's voter keys on insert, and their Sex values filter the relation list.
		/// </summary>
		public TrlCore_SqlTable_Voter			sqlvotersubject;
		public TrlCore_SqlTable_Voter			sqlvoterobject;

		public TrlDesk_Card_VoterRelation(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId					= 52544;
			WindowPreferenceVersion		= 2;

			ShowSaveButton				= false;
			ShowDeleteButton			= true;

			sqlvoterrelation			= new TrlCore_SqlTable_VoterRelation(context);

			sqlvotersubject				= sqlvoterrelation.Join_VoterSubject("TB050458");
			sqlvoterobject				= sqlvoterrelation.Join_VoterObject("TB050459");

			sqlvoterrelation.SelectColumn(sqlvoterrelation.VoterRelationKey);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.DateStarted);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.DateEnded);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.Note);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.PrimaryContact);
			// Hours, units and the two user columns are read only when the master setting enables
			// hour tracking; the Hours and Units controls and the copies to the reciprocal row
			// follow the same switch.
			if(context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
			{
				sqlvoterrelation.SelectColumn(sqlvoterrelation.Hours);
				sqlvoterrelation.SelectColumn(sqlvoterrelation.Units);
				sqlvoterrelation.SelectColumn(sqlvoterrelation.User001);
				sqlvoterrelation.SelectColumn(sqlvoterrelation.User002);
			}

			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.ContactId);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.Sex);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterSubject.ContributorTypeId);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.ContactId);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.FirstLastName);
			sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.Sex);

			sqltable					= sqlvoterrelation;
		}

		public override void ActionDelete()
		{
			DialogResult intent;
			ExtCore.ExtCore_SqlConn sqlconn=null;

			intent						= ExtDesk_MessageBox.VerifyIntent(this,context.global.VoterTitle+" relationship record will be deleted.  Do you wish to proceed?");
			// Only Cancel stops the delete; any other dialog result goes ahead.
			if(intent==DialogResult.Cancel)return;

			sqlvoterrelation.BeginAuditTran(ref sqlconn,sqlvoterrelation.TableId,sqlvoterrelation.VoterRelationKey.Data,"Delete Voter Relationship record");

			// This row's reciprocal key is cleared and saved before either row is deleted, so this
			// row no longer refers to the mirror when it goes. The mirror and then this row are
			// deleted on the same connection.
			int rrid;
			rrid						= sqlvoterrelation.ReciprocalVoterRelationKey.Data;
			sqlvoterrelation.ReciprocalVoterRelationKey.NullValue=true;
			sqlvoterrelation.SqlUpdate(sqlconn,sqlvoterrelation.VoterRelationKey.Data);
			sqlvoterrelation.SqlDelete(sqlconn,rrid);
			sqlvoterrelation.SqlDelete(sqlconn,sqlvoterrelation.VoterRelationKey.Data);
			
			sqlvoterrelation.CommitAuditTran(ref sqlconn);

			// With PublishDelete the rows are removed from related lists right away; otherwise
			// DeleteOccurred records the delete for the caller.
			if(PublishDelete==true)
			{
				DeleteRowsInRelatedLists();
			}
			else
			{
				DeleteOccurred			= true;
			}	
			ReturnToParentForm(DialogResult.OK);
		}
		/// <summary>
		/// Turns off PrimaryContact on the relation that Validate found, using the save's
		/// connection. It then mirrors the change in the calling list's loaded rows so the list
		/// does not keep showing two primary contacts. The list is left alone when there is no
		/// caller, when the caller did not select PrimaryContact, or when the row is not in it.
		/// </summary>
		public void ClearPreviousPrimaryContact(ExtCore.ExtCore_SqlConn sqlconn)
		{
			sqlvoterrelationOverride.PrimaryContact.Data				= false;
			sqlvoterrelationOverride.SqlUpdate(sqlconn,sqlvoterrelationOverride.VoterRelationKey.Data);

			if(sqltableCaller==null)return;

			DataRow drow;
			TrlCore_SqlTable_VoterRelation sqlvr;

			// The caller must be a voter relation table; any other type makes this cast throw.
			sqlvr						= (TrlCore_SqlTable_VoterRelation)sqltableCaller;
			if(sqlvr.PrimaryContact.Selected==false)return;
			drow						= sqlvr.FindRow_Alt(sqlvr.VoterRelationKey,sqlvoterrelationOverride.VoterRelationKey.Data);
			if(drow!=null)sqlvr.PrimaryContact.SetData(drow,false);
		}
		/// <summary>
		/// Creates the mirror row for a new relation, with subject and object swapped. Example: a
		/// row with subject 10, object 20 and relation 3, whose reciprocal is 4, yields a row with
		/// subject 20, object 10 and relation 4. The mirror's ReciprocalVoterRelationKey points
		/// here, and the mirror's new key is then written back into this row.
		/// </summary>
		public override void Insert_After(ExtCore.ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_VoterRelation sqlvoterrelationNew;

			sqlvoterrelationNew			= new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelationNew.SelectAll();

			sqlvoterrelationNew.SubjectVoterKey.Data		= sqlvoterrelation.ObjectVoterKey.Data;
			sqlvoterrelationNew.ObjectVoterKey.Data			= sqlvoterrelation.SubjectVoterKey.Data;

			sqlvoterrelationNew.DateStarted.AssignIfDifferent(sqlvoterrelation.DateStarted);
			sqlvoterrelationNew.DateEnded.AssignIfDifferent(sqlvoterrelation.DateEnded);
			sqlvoterrelationNew.Note.AssignIfDifferent(sqlvoterrelation.Note);
		
			if(context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
			{
				sqlvoterrelationNew.Hours.AssignIfDifferent(sqlvoterrelation.Hours);
				sqlvoterrelationNew.Units.AssignIfDifferent(sqlvoterrelation.Units);

			}
			sqlvoterrelationNew.ReciprocalVoterRelationKey.Data		= sqlvoterrelation.VoterRelationKey.Data;
			sqlrelationtrl.FindRow(sqlvoterrelation.RelationKey.Data);
			// The chosen relation must be in the cached list; otherwise an exception is thrown
			// before the mirror is inserted.
			if(sqlrelationtrl.drow==null)throw new ExtCore.ExtCore_Exception();
			sqlvoterrelationNew.RelationKey.Data					= sqlrelationtrl.ReciprocalRelationKey.Data;
			sqlvoterrelationNew.SqlInsert(sqlconn);

			// This row is already inserted, so its modified flags are cleared before the
			// reciprocal key is set, and the follow-up update starts with that key as the only
			// change.
			sqlvoterrelation.ResetModifiedFlags();
			sqlvoterrelation.ReciprocalVoterRelationKey.Data		= sqlvoterrelationNew.VoterRelationKey.Data;
			sqlvoterrelation.SqlUpdate(sqlconn,sqlvoterrelation.VoterRelationKey.Data);
		}
		/// <summary>
		/// Clears the old primary contact if Validate found one, stamps the creation time and takes
		/// the voter keys from the joined subject and object.
		/// </summary>
		public override void Insert_Before(ExtCore.ExtCore_SqlConn sqlconn)
		{
			if(sqlvoterrelationOverride.VoterRelationKey.Data!=0)ClearPreviousPrimaryContact(sqlconn);

			sqlvoterrelation.DateCreated.Data			= System.DateTime.Now;
			sqlvoterrelation.SubjectVoterKey.Data		= sqlvotersubject.ContactId.Data;
			sqlvoterrelation.ObjectVoterKey.Data		= sqlvoterobject.ContactId.Data;
		}

		/// <summary>
		/// Appends one list item for each cached relation that fits the two voters' sexes, with the
		/// relation key as the item id. It does not clear the list, so callers clear Items first
		/// when reloading.
		/// </summary>
		public void LoadRelations()
		{
			string htext;
			sqlrelationtrl		= sqlvotersubject.sqldatabase.LoadCached_GetRelations();

			int reccount = sqlrelationtrl.dtable.Rows.Count;
			for(int rec=0;rec<reccount;rec++)
			{
				sqlrelationtrl.GetData(rec);

				// limit displayed items by gender
				if(sqlvotersubject.Sex.Text=="M" && sqlrelationtrl.sqlrelation.Sex.Text=="F")continue;	
				if(sqlvotersubject.Sex.Text=="F" && sqlrelationtrl.sqlrelation.Sex.Text=="M")continue;	
				if(sqlvoterobject.Sex.Text=="M" && sqlrelationtrl.Sex.Text=="F")continue;
				if(sqlvoterobject.Sex.Text=="F" && sqlrelationtrl.Sex.Text=="M")continue;

				htext	= sqlrelationtrl.Description.Text;
				// A relation whose reciprocal key differs from its own key gets the joined
				// relation's description appended. For example, "Parent" with a joined "Child"
				// shows "Parent [of Child]".
				if(sqlrelationtrl.ReciprocalRelationKey.Data!=sqlrelationtrl.RelationKey.Data)htext+=" [of "+sqlrelationtrl.sqlrelation.Description.Text+"]";

				ctlRelation.Add(htext,sqlrelationtrl.RelationKey.Data);
			}
		}
		/// <summary>
		/// Opens the relation card for a new relation as a modal dialog. Only on OK is the list
		/// rebuilt and the new relation selected, and the dialog's resources are freed on every
		/// path, including the early return inside the try.
		/// </summary>
		public void OnClickNew(object sender, EventArgs evArgs)
		{
			TrlDesk_Card_Relation	formrel;
			formrel						= new TrlDesk_Card_Relation(context,this);
			formrel.RecordID			= 0;
			formrel.Prepare();

			DialogResult				result;
			result						= formrel.LaunchAsModalDialog();

			try
			{
				if(result!=DialogResult.OK)return;

				int						newkey;
				// The dialog's table holds the key of the relation it just saved.
				newkey					= formrel.sqlrelation.RelationKey.Data;

				ctlRelation.Items.Clear();
				LoadRelations();
				ctlRelation.AutoSizeDropDownWidth();
				ctlRelation.SetIndex_Id(newkey);
			}
			finally
			{
				formrel.FreeResources();
			}
		}
		/// <summary>
		/// Passing true reloads the cached relations so that relations added by other users appear;
		/// LoadRelations then picks up the reloaded table.
		/// </summary>
		public void OnClickRefresh(object sender,EventArgs evArgs)
		{
			DialogResult			intent;
			intent					= ExtDesk_MessageBox.VerifyIntent(this,"The \"He/she is\" relation list will be refreshed by reloading it from the database.  This will allow you to access a relation that was recently created by another user.");
			// Unlike delete, only OK proceeds here.
			if(intent!=DialogResult.OK)return;

			sqlvoterrelation.sqldatabase.LoadCached_GetRelations(true);
			ctlRelation.Items.Clear();
			LoadRelations();
			ctlRelation.AutoSizeDropDownWidth();
			ExtCore.ExtCore_Util.DisplayInformation(context,"The \"He/she is\" relationship list has been refreshed.");
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			AcceptButton						= Button_SaveAndClose;
			layout.EventHandler_Activity		= new System.EventHandler(ActionActivity);


			layout.OpenColumn(80);
				ctlName							= layout.CreateInfoBox("Name",250,sqlvoterrelation.sqlvoterObject.FirstLastName);
				ctlRelation						= layout.CreateComboBox("He/she is",250,255,sqlvoterrelation.RelationKey);
				ctlStartDate					= layout.CreateDateTimePicker("Start Date",120,sqlvoterrelation.DateStarted);
				ctlEndDate						= layout.CreateDateTimePicker("End Date",120,sqlvoterrelation.DateEnded);
				if(context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
				{
					ctlHours						= layout.CreateDecimalBox("Hours",60,sqlvoterrelation.Hours,2);
					ctlUnits						= layout.CreateDecimalBox("Units",60,sqlvoterrelation.Units,2);
				}
				ctlNote							= layout.CreateTextBox("Note",250,sqlvoterrelation.Note,true,0,0);

				ctlPrimaryContact				= layout.CreateCheckBox("Primary Contact",200,sqlvoterrelation.PrimaryContact);

				// Primary Contact is disabled when this card was opened from a voter card whose
				// voter is an individual.
				if(sqltableCaller!=null)
				{
					if(sqltableCaller.panelformOwner is TrlDesk_Card_Voter)
					{
						TrlDesk_Card_Voter dcv;
						dcv							= (TrlDesk_Card_Voter)sqltableCaller.panelformOwner;
						if(dcv.IsIndividual())ctlPrimaryContact.Enabled=false;
					}
				}
			layout.CloseColumn();

			// Runs after the combo is created and before the tool strip is placed, because the
			// tool strip's position is taken from the combo's bounds.
			LoadRelations();
			ctlRelation.AutoSizeDropDownWidth();

			// Places the 60-wide tool strip two units below the relation list, with its right edge
			// lined up with the list's right edge.
			layout.y							= ctlRelation.Bottom+2;
			layout.x							= ctlRelation.Right-60;
			ToolStripPanel						= layout.CreateToolStripPanel("",60);
			ToolStrip							= ToolStripPanel.AddToolStrip();

			ToolStrip.GripStyle					= ToolStripGripStyle.Hidden;
			ctlNew								= ToolStrip.AddButton(null,"Create a new relation in the \"he/she is\" list.",ExtDesk_Icon.field_insertb16, OnClickNew);
			ctlRefresh							= ToolStrip.AddButton(null,"Refresh \"he/she is\" relation list.",ExtDesk_Icon.refresh_square16, OnClickRefresh);

		}

		/// <summary>
		/// Copies edits to the mirror row, and returns at once for new records because Insert_After
		/// already built the mirror. Each field is assigned only if it differs, setting modified,
		/// and the relation key becomes the reciprocal of the chosen relation. The mirror is
		/// written only when something changed.
		/// </summary>
		public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_VoterRelation	sqlvrreciep;
			bool modified=false;

			if(CreateNewFlag==true)return;

			sqlvrreciep					= new TrlCore_SqlTable_VoterRelation(context);
			sqlvrreciep.SelectColumn(sqlvrreciep.VoterRelationKey);
			sqlvrreciep.SelectColumn(sqlvrreciep.DateStarted);
			sqlvrreciep.SelectColumn(sqlvrreciep.DateEnded);
			sqlvrreciep.SelectColumn(sqlvrreciep.RelationKey);
			sqlvrreciep.SelectColumn(sqlvrreciep.Note);

			if(context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
			{
				sqlvrreciep.SelectColumn(sqlvrreciep.Hours);
				sqlvrreciep.SelectColumn(sqlvrreciep.Units);
			}
			sqlvrreciep.SqlRead(sqlconn,sqlvoterrelation.ReciprocalVoterRelationKey.Data);

			sqlvrreciep.DateStarted.AssignIfDifferent(sqlvoterrelation.DateStarted,ref modified);
			sqlvrreciep.DateEnded.AssignIfDifferent(sqlvoterrelation.DateEnded,ref modified);
			sqlvrreciep.Note.AssignIfDifferent(sqlvoterrelation.Note,ref modified);
		
			if(context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
			{
				sqlvrreciep.Hours.AssignIfDifferent(sqlvoterrelation.Hours,ref modified);
				sqlvrreciep.Units.AssignIfDifferent(sqlvoterrelation.Units,ref modified);
			}

			sqlrelationtrl.FindRow(sqlvoterrelation.RelationKey.Data);
			if(sqlrelationtrl.drow==null)throw new ExtCore.ExtCore_Exception();
			sqlvrreciep.RelationKey.AssignIfDifferent(sqlrelationtrl.ReciprocalRelationKey.Data,ref modified);

			if(modified==true)
			{
				sqlvrreciep.SqlUpdate(sqlconn,sqlvrreciep.VoterRelationKey.Data);
			}
		}
		/// <summary>
		/// Clears the earlier primary contact on the update's connection when Validate found one.
		/// </summary>
		public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
		{
			if(sqlvoterrelationOverride.VoterRelationKey.Data!=0)ClearPreviousPrimaryContact(sqlconn);
		}
		/// <summary>
		/// Returns 1 to block the save after a message or a declined prompt, and 0 when the record
		/// may be saved.
		/// </summary>
		public override int Validate()
		{
		//REQUIRED RELATION
			if(ctlRelation.SelectedIndex==-1)
			{
				ExtDesk_Util.DisplayError("Please enter relationship.");
				return 1;
			}

		// REQUIRED VALID RANGE
			if(ctlStartDate.Checked==true && ctlEndDate.Checked==true)
			{
				if(ctlEndDate.Value.Date<ctlStartDate.Value.Date)
				{
					ExtDesk_Util.DisplayError("The specified ending date is less than the specified start date.  Please enter a valid date range.");
					return 1;
				}
			}

			//ALLOW ONLY ONE PRIMARY CONTACT

			bool testforprimary=false;

			// A new record is tested whenever Primary Contact is checked, but an existing one only
			// when it changes from unchecked to checked. In that case the primary contact found
			// below is another row.
			if(CreateNewFlag==true)
			{
				if(ctlPrimaryContact.Checked==true)testforprimary=true;
			}
			else
			{
				if(ctlPrimaryContact.Checked==true && sqlvoterrelation.PrimaryContact.Data==false)testforprimary=true;
			}

			// Rebuilt on every call, so a primary contact found by an earlier validation does not
			// carry over into Insert_Before or Update_Before.
			sqlvoterrelationOverride			= new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelationOverride.Join_VoterObject();
			sqlvoterrelationOverride.SelectColumn(sqlvoterrelationOverride.VoterRelationKey);
			sqlvoterrelationOverride.SelectColumn(sqlvoterrelationOverride.PrimaryContact);
			sqlvoterrelationOverride.SelectColumn(sqlvoterrelationOverride.sqlvoterObject.FirstLastName);

			int reccount;
			string msg;
			DialogResult intent;

			if(testforprimary==true)
			{
				sqlvoterrelationOverride.Where(sqlvoterrelationOverride.SubjectVoterKey,"=",sqlvotersubject.ContactId.Data);
				sqlvoterrelationOverride.WhereAnd(sqlvoterrelationOverride.PrimaryContact,"=",true);
				// Finds the subject's relations flagged as primary contact. The loaded row's
				// object name goes into the prompt, and its key is what gets cleared later.
				reccount				= sqlvoterrelationOverride.SqlReadConditional(null);

				if(reccount>0)
				{
					msg					 = sqlvoterrelationOverride.sqlvoterObject.FirstLastName.Text+" is currently designated as the primary contact.  ";
					msg					+= "If you would like to override this designation, please press 'OK'.";

					intent				= ExtDesk_MessageBox.VerifyIntent(this, msg);

					// Declining blocks the save; OK leaves the found row in
					// sqlvoterrelationOverride to be cleared.
					if(intent!=System.Windows.Forms.DialogResult.OK)return 1;
				}
			}
			return 0;
		}
	}
}
