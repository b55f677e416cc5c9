/*
 * Handles the delete, print and admin-page actions of the voter card, plus small helpers for age,
 * city spelling, the photo album and the tab context menu. Deletion either stamps a delete date
 * (logical) or runs a chain of dependency counts inside one audited transaction and then hands the
 * record to a separate delete routine (physical); any failed check rolls back and stops. The admin
 * activity tabs are only registered when first created, and their build callbacks later load
 * update history through modal loader dialogs. Tab visibility choices from the context menu are
 * read from and written to the per-user registry cache under one shared key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter:TrlDesk_Panel_Card
	{
		public override void ActionDelete()
		{
			string			strDescription;
			int				intCount;
			TrlCore_SqlTable_Contribution sqlcontributionCount;
			TrlCore_SqlTable_SoftCredit sqlsoftcredit;
			ExtCore_SqlTable_UserSession sqlsession=new ExtCore_SqlTable_UserSession(context);
			TrlCore_SqlTable_Payee          sqlpayee=new TrlCore_SqlTable_Payee(context);
			TrlCore_SqlTable_LoanGuarantee sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);
			TrlCore_SqlTable_Committee sqlcommittee;
			DialogResult s;
			SqlResult x;
			TrlCore_VoterDelete voterdelete;

			// An open email writer blocks deletion, so a pending message is never left pointing at
			// a removed record.
			if (Cardemailwritersingle != null)
				{ ExtCore_Util.DisplayError(context, "Please cancel or send your pending email message before attempting to delete this record."); return; }

			// RecordID 0 means the card has not been saved yet, so there is nothing in the
			// database to delete.
			if (sqlvoter.RecordID == 0)
				{ExtDesk_Util.DisplayError("This is a new record -- simply press the Cancel button to ignore updates and close this window."); return;}
			if (sqlvoter.RecordID == 1)
				{ExtDesk_Util.DisplayError("This is the special Administrator record -- cannot be deleted."); return;}

			// On license databases, an organization that refers to a meta database row or has any
			// end date set cannot be deleted, whether that date is past or future.
			if (sqlvoter.sqldatabase.IsLicense == true)
				{
				if (sqlvoter.sqlorg.DatabaseId.Data != 0)
					{ 
					ExtDesk_Util.DisplayError(this, "This record cannot be deleted -- it references a record in the meta database table.");
					return;
					}
				if (sqlvoter.sqlorg.DateDatabaseEnd.NullValue == false)
					{
					ExtDesk_Util.DisplayError(this, "This record cannot be deleted -- this is either an active or prior client.");
					return;
					}
				}
 
			// Button2 (Cancel) is the default, so pressing Enter on the warning does not delete.
			s=MessageBox.Show(context.global.VoterTitle+" \""+sqlvoter.GetFullName()+"\" will be deleted.","Warning",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
			if (s==DialogResult.Cancel) return;

			// The lambda runs with a connection supplied by ProcessTransaction; its SqlResult
			// decides whether the card is cleaned up and closed afterwards.
			x=ProcessTransaction(sqlvoter.sqldatabase,(sqlconn) =>
			{
				// Logical delete keeps the row and only writes DeleteDate, with no dependency
				// checks, because related records still point at an existing row.
				if (this.DeleteType == ExtCore.DeleteType.Logical)
				{
					strDescription = "Delete " + context.global.VoterTitle + " Record: Id = " + sqlvoter.ContactId.Data.ToString() + ", Name = " + sqlvoter.GetFullName();
					sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, strDescription);

					// Modified flags are cleared before DeleteDate is set, so DeleteDate is the
					// only field flagged as changed when SqlUpdate runs.
					sqlvoter.ResetModifiedFlags();
					sqlvoter.DeleteDate.Data = System.DateTime.Now;
					
					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
					sqlvoter.CommitAuditTran(ref sqlconn);

					return SqlResult.OK;
				}

				else
				{
					// Physical delete opens the audit transaction first, then counts each kind of
					// dependent row; the first nonzero count rolls back, shows its own message and
					// returns Fail, so the check order decides which reason the user sees.
					strDescription="Delete "+context.global.VoterTitle+" Record: Id = "+sqlvoter.ContactId.Data.ToString()+", Name = "+sqlvoter.GetFullName();
					sqlvoter.BeginAuditTran(ref sqlconn,sqlvoter.TableId,sqlvoter.ContactId.Data,strDescription);

					// UserId 0 means no linked login, so the session check is skipped.
					if (sqlvoter.UserId.Data!=0)
					{
						sqlsession.AltWhere(sqlsession.UserId,"=",sqlvoter.UserId.Data);
						intCount=sqlsession.GetCount(sqlconn);
						if (intCount!=0)
						{
							sqlvoter.RollbackTran(sqlconn);
							ExtDesk_Util.DisplayError("Logon sessions present -- cannot delete "+context.global.VoterTitle+" record.");
							return SqlResult.Fail;
						}
					}

					sqlpayee.AltWhere(sqlpayee.VoterId,"=",sqlvoter.ContactId.Data);
					intCount=sqlpayee.GetCount(sqlconn);
					if (intCount!=0)
					{
						sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Payee record present -- cannot delete "+context.global.VoterTitle+" record."); return SqlResult.Fail;
					}

					sqlloanguarantee.AltWhere(sqlloanguarantee.VoterId, "=", sqlvoter.ContactId.Data);
					intCount = sqlloanguarantee.GetCount(sqlconn);
					if (intCount != 0)
					{
						sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Loan Guarantee record present -- cannot delete " + context.global.VoterTitle + " record."); return SqlResult.Fail;
					}

					// One contribution table object is queried twice: first for contributions made
					// by this voter, then for contributions naming this voter as bundler.
					sqlcontributionCount=new TrlCore_SqlTable_Contribution(context,sqlvoter.sqldatabase);
					sqlcontributionCount.AltWhere(sqlcontributionCount.ContactId,"=",sqlvoter.ContactId.Data);
					intCount=sqlcontributionCount.GetCount(sqlconn);
					if (intCount!=0)
						{sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Contribution(s) present -- cannot delete "+context.global.VoterTitle+" record."); return SqlResult.Fail;}

					sqlcontributionCount.AltWhere(sqlcontributionCount.F3LBundlerID_ContactId,"=",sqlvoter.ContactId.Data);
					intCount=sqlcontributionCount.GetCount(sqlconn);
					// The bundler message includes the count, e.g. 3 rows gives "linked as a
					// bundler for 3 contribution(s)".
					if (intCount!=0)
						{sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("This "+context.global.VoterTitle.ToLower()+" is linked as a bundler for "+intCount.ToString()+" contribution(s) -- cannot delete record."); return SqlResult.Fail;}

					// sqlpledgeheader is a member of the card, not created here, and is filtered
					// on this voter before counting.
					sqlpledgeheader.AltWhere(sqlpledgeheader.VoterId,"=",sqlvoter.ContactId.Data);
					intCount=sqlpledgeheader.GetCount(sqlconn);
					if (intCount!=0)
						{sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Pledge(s) present -- cannot delete "+context.global.VoterTitle+" record."); return SqlResult.Fail;}

					TrlCore_SqlTable_ContributionMatch sqlcontributionmatch = new TrlCore_SqlTable_ContributionMatch(context);
					sqlcontributionmatch.AltWhere(sqlcontributionmatch.MatchContactId, "=", sqlvoter.ContactId.Data);
					intCount = sqlcontributionmatch.GetCount(sqlconn);
					if (intCount != 0)
					{ sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this " + context.global.VoterTitle.ToLower() + " record -- they are providing a match for " + intCount.ToString() + " contribution(s)."); return SqlResult.Fail; }

					sqlsoftcredit=new TrlCore_SqlTable_SoftCredit(context);
					sqlsoftcredit.AltWhere(sqlsoftcredit.ContactId,"=",sqlvoter.ContactId.Data);
					intCount=sqlsoftcredit.GetCount(sqlconn);
					if (intCount!=0)
						{sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this "+context.global.VoterTitle+" record -- it is the object of a contribution notification record."); return SqlResult.Fail;}

					TrlCore_SqlTable_EventVoter sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);
					sqlvoterevent.AltWhere(sqlvoterevent.GuestOfVoterId, "=", sqlvoter.ContactId.Data);
					intCount = sqlvoterevent.GetCount(sqlconn);
					if (intCount != 0)
					{
						sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this " + context.global.VoterTitle + " record -- it has guests associated with an event."); return SqlResult.Fail;
					}



					// Orders block deletion when the voter is either the order's voter, or is set
					// as the buyer (VoterBuyerId not null and equal to this id); the two
					// conditions are joined with OR.
					TrlCore_SqlTable_Order sqlorder = new TrlCore_SqlTable_Order(context);
					sqlorder.AltWhere(sqlorder.VoterId, "=", sqlvoter.ContactId.Data);
					string strRel = ExtCore_SqlTable.StringFromNotNull(context, sqlorder.VoterBuyerId);
					strRel = ExtCore_SqlTable.StringFromRelationAnd(context, strRel, sqlorder.VoterBuyerId, "=", sqlvoter.ContactId.Data);
					sqlorder.WhereOr(strRel);
					intCount = sqlorder.GetCount(sqlconn);
					if (intCount != 0)
					{ sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this " + context.global.VoterTitle + " record -- purchase(s) exist."); return SqlResult.Fail; }

					TrlCore_SqlTable_EventTicket sqlvotereventticket = new TrlCore_SqlTable_EventTicket(context);

					sqlvotereventticket.AltWhere(sqlvotereventticket.VoterId, "=", sqlvoter.ContactId.Data);
					intCount = sqlvotereventticket.GetCount(sqlconn);
					if (intCount != 0)
					{
						sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this " + context.global.VoterTitle + " record -- event ticket(s) exist."); return SqlResult.Fail;
					}

					// One count covers all five committee role columns joined by OR, so any role
					// assignment blocks deletion.
					sqlcommittee = new TrlCore_SqlTable_Committee(context);
					sqlcommittee.AltWhere(sqlcommittee.AsstTreasurerContactId, "=", sqlvoter.ContactId.Data);
					sqlcommittee.AltWhereOr(sqlcommittee.CandidateContactId, "=", sqlvoter.ContactId.Data);
					sqlcommittee.AltWhereOr(sqlcommittee.ChairPersonContactId, "=", sqlvoter.ContactId.Data);
					sqlcommittee.AltWhereOr(sqlcommittee.CustodianofRecordsVoterId, "=", sqlvoter.ContactId.Data);
					sqlcommittee.AltWhereOr(sqlcommittee.TreasurerContactId, "=", sqlvoter.ContactId.Data);
					intCount = sqlcommittee.GetCount(sqlconn);
					if (intCount != 0)
					{
						sqlvoter.RollbackTran(sqlconn); ExtDesk_Util.DisplayError("Cannot delete this " + context.global.VoterTitle + " record -- a committee record has specified this individual as either a candidate, campaign chair, treasurer, assistant treasurer, or custodian of records."); return SqlResult.Fail;
					}

					// Reached only when every check found zero rows; the delete routine is given
					// the voter, household, user and organization tables and must run
					// PrepareTables, Read_Messages and Delete_Exec in that order on the same
					// connection.
					voterdelete = new TrlCore_VoterDelete(context);
					voterdelete.sqlvoter = sqlvoter;
					voterdelete.sqlhousehold = sqlvoter.sqlhousehold;
					voterdelete.sqluser = sqluser;
					voterdelete.sqlorganization = sqlvoter.sqlorg;
					voterdelete.PrepareTables();
					voterdelete.Read_Messages(sqlconn);
					voterdelete.Delete_Exec(sqlconn);

					// Commit happens only on this success path; every failure path above has
					// already rolled back.
					sqlvoter.CommitAuditTran(ref sqlconn);
					return SqlResult.OK;
				}
			});
			// On failure or cancel the card stays open with its data unchanged.
			if (x!=SqlResult.OK) return;

			// Related list rows are removed before the card closes, so parent lists do not keep
			// showing the deleted voter.
			DeleteRowsInRelatedLists();
			ReturnToParentForm(DialogResult.OK);
		}

		public override void ActionPrint()
		{
			int				intId=0;

			// TBData skips the report picker and always prints the voter listing.
			if (TBData==true)
				intId=(int)ReportTypeTb.eVoterListing;
			else
				{
				TrlDesk_Compact_ReportType_Voter_Card s=new TrlDesk_Compact_ReportType_Voter_Card(context,formContainer);
				s.LaunchAsModalDialog();
				// The picker is freed in the finally block, so resources are released even when
				// the user cancels and the method returns early.
				try
					{
					if (s.DialogResult!=DialogResult.OK) return;
					intId=s.ctlListBox.GetId();
					}
				finally
					{s.FreeResources();}
				}

			switch (intId)
			{
			case (int)ReportTypeTb.eVoterListing:
				TrlDesk_Print_VoterCard voter=new TrlDesk_Print_VoterCard(context);
				voter.sqlvoter=sqlvoter;
				voter.formParent=formContainer;
				voter.PreviewBeforePrinting=PreviewBeforePrinting; 
				voter.Launch();
				break;

			case (int)ReportTypeTb.eLabelAvery_Voter_Card:
				TrlDesk_PrintDoc_Voter_Card.Launch(context,sqlvoter.ContactId.Data, PreviewBeforePrinting, formContainer);
				break;

			case (int)ReportTypeTb.eOutput:
				// The call book needs the default display, home and mailing addresses; each outer
				// join is added only when its table is still null, so repeated prints do not join
				// twice.
				if (sqlvoter.sqladdressDefaultDisplay==null) sqlvoter.JoinOuter_DefaultDisplayAddress();
				if (sqlvoter.sqladdressHome==null) sqlvoter.JoinOuter_HomeAddress();
				if (sqlvoter.sqladdressMailing==null) sqlvoter.JoinOuter_MailingAddress();
				TrlDesk_PrintDoc_Voter_CallBook.Launch(context,sqlvoter,formContainer, PreviewBeforePrinting, true);
				break;

			// Any id not handled above is reported with its numeric value.
			default:
				MessageBox.Show("Unexpected report type selection, report id = "+intId);
				break;
			}
		}

		/// <summary>
		/// Opens the attribute card for one attribute id as a modal dialog and frees it once the
		/// dialog closes.
		/// </summary>
		public void ActionPropertiesSelected(int intAttributeID)
		{
			TrlDesk_Card_VoterAttribute card;

			card = new TrlDesk_Card_VoterAttribute(context, this);
			card.RecordID = intAttributeID;
			card.LaunchAsModalDialog();
			card.FreeResources();
		}

		public override void ActionUpdate()
		{
			StandardUpdate();
		}

		public void AdjustCity()
		{
			// Only text the user changed is normalized, so stored values are not rewritten on
			// load.
			if (ctlCity.IsUpdated() == false) return;

			// Matching is case-insensitive through ToLower; e.g. "MPLS." becomes "mpls." and is
			// replaced by "Minneapolis". Text with no matching case is left unchanged.
			switch ((ctlCity.Text.ToLower()))
			{
				case "inver grover height":
				case "inver grover hts":
				case "inver grover hgts": 
				case "inver grover":
					ctlCity.Text = "Inver Grove Hgts.";
					break;

				case "mpls":
				case "mpls.":
					ctlCity.Text = "Minneapolis";
					break;

				case "saint cloud": 
				case "st cloud":
					ctlCity.Text = "St. Cloud";
					break;

				case "st louis park":
					ctlCity.Text = "St. Louis Park";
					break;

				case "st paul":
				case "st.paul":
				case "saint paul":
					ctlCity.Text = "St. Paul";
					break;
			} 
		}

		/// <summary>
		/// Rebuilds the photo album: the voter's default image goes first, then every other loaded
		/// image in table order, and the panel is arranged once at the end.
		/// </summary>
		public void BuildAlbum()
		{
			// Returns without clearing the album when the image table has not been loaded.
			if (sqlvoterimage == null) return;
			if (sqlvoterimage.dtable == null) return;

			Panelalbum.Clear();

			if (sqlvoter.VoterImageKey.Data != 0)
			{
				ExtDesk_PictureBox Picturebox = new ExtDesk_PictureBox(context);
				Panelalbum.Add(Picturebox);
				Picturebox.SizeMode = PictureBoxSizeMode.AutoSize;

				// If the default key matches no loaded row, a picture box is still added but gets
				// no image.
				sqlvoterimage.FindRow(sqlvoter.VoterImageKey.Data);
				if (sqlvoterimage.drow != null) Picturebox.ImageExt = ExtDesk_DescImage_Extend.GetImage(sqlvoterimage.Image);
				// Original size is recorded after the image is set, since AutoSize resizes the box
				// to the image.
				Picturebox.OriginalWidth = Picturebox.Width;
				Picturebox.OriginalHeight = Picturebox.Height;
	}

			// GetData(i) loads row i into the image table's fields before they are read.
			for (int i=0; i<sqlvoterimage.dtable.Rows.Count; i++)
			{
				sqlvoterimage.GetData(i);

				// Skip the ones we just did
				if (sqlvoter.VoterImageKey.Data != 0 &&
					sqlvoterimage.VoterImageKey.Data == sqlvoter.VoterImageKey.Data) continue;

                ExtDesk_PictureBox Picturebox = new ExtDesk_PictureBox(context);
				Panelalbum.Add(Picturebox);
				Picturebox.SizeMode = PictureBoxSizeMode.AutoSize;
				Picturebox.ImageExt = ExtDesk_DescImage_Extend.GetImage(sqlvoterimage.Image);
				Picturebox.OriginalWidth = Picturebox.Width;
				Picturebox.OriginalHeight = Picturebox.Height;
			}

			Panelalbum.Arrange();
		}

		public void BuildContextMenuStrip_Voter(object objStrip)
		{
			ExtDesk_ContextMenuStrip strip = (ExtDesk_ContextMenuStrip)objStrip;
			// Each of the three menu items starts checked unless the user's registry cache, keyed
			// by the card menu key and the tab page key, stores false.
			ctlShowPage_Dashboard = strip.CreateMenuItem("Dashboard", TrlCore_Enum_Key.TabPage_Voter_Dashboard, OnContextMenuItemClicked);
			ctlShowPage_Dashboard.CheckOnClick = true;
			ctlShowPage_Dashboard.Checked = ExtCore_User.GetRegistryFromCacheNewBool(context, (int)TrlCore_Enum_Key.VoterCardContextMenu, (int)TrlCore_Enum_Key.TabPage_Voter_Dashboard, true);

			ctlShowPage_General = strip.CreateMenuItem("General", TrlCore_Enum_Key.TabPage_Voter_General, OnContextMenuItemClicked);
			ctlShowPage_General.CheckOnClick = true;
			ctlShowPage_General.Checked = ExtCore_User.GetRegistryFromCacheNewBool(context, (int)TrlCore_Enum_Key.VoterCardContextMenu, (int)TrlCore_Enum_Key.TabPage_Voter_General, true);

			ctlShowPage_Household = strip.CreateMenuItem("Household", TrlCore_Enum_Key.TabPage_Voter_Household, OnContextMenuItemClicked);
			ctlShowPage_Household.CheckOnClick = true;
			ctlShowPage_Household.Checked = ExtCore_User.GetRegistryFromCacheNewBool(context, (int)TrlCore_Enum_Key.VoterCardContextMenu, (int)TrlCore_Enum_Key.TabPage_Voter_Household, true);

		}

		public void OnContextMenuItemClicked(object sender, EventArgs eventargs)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// The item's Tag holds the tab page key, which is used as the registry entry id, so
			// the saved Checked state is read back by BuildContextMenuStrip_Voter next time.
			int intPageId = (int)item.Tag;
			ExtCore_User.SetRegistryBool(context, (int)TrlCore_Enum_Key.VoterCardContextMenu, intPageId, item.Checked);
		}

		/// <summary>
		/// Age is the year difference, reduced by one when this year's birthday has not yet been
		/// reached; e.g. current month 3 and birth month 7 falls to the else branch and decrements.
		/// Nothing is shown when no birthday is set.
		/// </summary>
		public void CalculateAge()
		{
			if (ctlBirthday.Checked == false) return;

			DateTime now=DateTime.Now;
			int nAge=now.Year-ctlBirthday.Value.Year;

			if (now.Month>ctlBirthday.Value.Month)
				{ctlAgeLabel.Text="Age: "+nAge.ToString();}
			else if (now.Month==ctlBirthday.Value.Month && now.Day>=ctlBirthday.Value.Day)
				{ctlAgeLabel.Text="Age: "+nAge.ToString();}
			else
				{nAge--; ctlAgeLabel.Text="Age: "+nAge.ToString();}
		}

		public override void Cancel_After()
		{
			ExtCore_SqlConn sqlconn = null;
	
			// Only a card that took the lock releases it; the id is also removed from the global
			// lock list so the record can be opened for editing again.
			if (FlgLocked==true)
			{
				TrlCore_SqlTable_VoterLock.UnLock(context,sqlconn,sqlvoter.RecordID);
				context.global.VoterLocks.Remove(sqlvoter.RecordID);
			}
		}

		public void CheckCtrLimits()
		{
			decimal decTotal=CheckCtrLimits_AddTotals();
		}

		public decimal CheckCtrLimits_AddTotals()
		{
			decimal			decResult;
	
			decResult=decimal.Zero;
	
			return decResult;
		}

		#region - CompleteInitialization -

		public override void CompleteInitialization()
		{
			// A new contributor type of 0 defaults to Individual.
			if (ctlContributorType!=null)
			{
				if (sqlvoter.ContributorTypeId.Data==0)
					ctlContributorType.SelectedIndex=ctlContributorType.FindIndex_Id((int) TrlCore_Enum_ContributorType.Individual);
			}
			// Read-only cards disable editing after setup, then the tab control is laid out again.
			if (ReadOnlyFlag== true)
			{
				DisableEditOperations();
			}
			TabControl.PerformLayout();
		}

		#endregion

		#region - Admin Page - 

		/// <summary>
		/// Adds the row-update activity tab only when the preference allows it; content is not
		/// built here but through the registered callbacks.
		/// </summary>
		public void CreatePage_ActivityRow(ExtDesk_TabControl tabcontrol)
		{
			ExtDesk_TabPage tabpage;

			if (Prefer.ShowAdminActivityRowPage==false) return;

			tabpage=tabcontrol.CreateTabPage("[Int] Row Update Activity",(int)TrlCore_Enum_Key.TabPage_Voter_Admin_ActivityRow);
			// Selects this tab when it matches the admin tab requested at startup.
			if (InitialTabPageId_Admin==tabpage.TabPageId) tabcontrol.SelectedTab=tabpage;
			tabpage.RegisterIsDataPresent(IsDataPresent_Admin_RowUpdateActivity);
			tabpage.RegisterBuildPage(CreatePage_ActivityRow_BuildPage);
		}

		public void CreatePage_ActivityRow_BuildPage(ExtDesk_TabPage tabpage)
		{
			ExtDesk_DataGridUnit_UpdateHeader datagridupdateheader;
			ExtDesk_Compact_LoadUpdateHeaders s;
			ExtCore_SqlTable_UpdateHeader sqlupdateheader;

			// The grid shows transaction and session columns but not table columns, since every
			// row belongs to the voter table.
			datagridupdateheader=new ExtDesk_DataGridUnit_UpdateHeader(context);
			datagridupdateheader.IncludeTableColumns=false;
			datagridupdateheader.IncludeTransactionColumns=true;
			datagridupdateheader.IncludeSessionColumns=true;
			datagridupdateheader.LocationId=(int)TrlCore_Enum_Location.CardPage_Private_Voter_FullScreen;
			datagridupdateheader.SpecifyParentForm(formContainer);
			datagridupdateheader.SpecifyOwner(this);
			datagridupdateheader.Prepare();

			sqlupdateheader=datagridupdateheader.sqlupdateheader;

			// A saved record (ContactId not 0) loads its update headers through a modal loader for
			// this table name and row key; a new record gets an empty grid.
			if (sqlvoter.ContactId.Data != 0)
			{
				s = new ExtDesk_Compact_LoadUpdateHeaders(context, this);
				s.TableName = sqlvoter.TableName;
				s.RowKey = sqlvoter.ContactId.Data;
				s.sqlupdateheader = sqlupdateheader;
				s.LaunchAsModalDialog();
				s.FreeResources();
			}

			// PrepareAfter runs only after the grid is placed on the tab page.
			tabpage.PlacePanel(datagridupdateheader);
			datagridupdateheader.PrepareAfter();
		}

		/// <summary>
		/// Adds the transaction activity tab only when the preference allows it, with the same lazy
		/// build and initial-selection rule as the row-update tab.
		/// </summary>
		public void CreatePage_ActivityTran(ExtDesk_TabControl tabcontrol)
		{
			ExtDesk_TabPage tabpage;

			if (Prefer.ShowAdminActivityTranPage==false) return;

			tabpage=tabcontrol.CreateTabPage("[Int] Activity",(int)TrlCore_Enum_Key.TabPage_Voter_Admin_ActivityTran);
			if (InitialTabPageId_Admin==tabpage.TabPageId) tabcontrol.SelectedTab=tabpage;
			tabpage.RegisterIsDataPresent(IsDataPresent_Admin_Activity);
			tabpage.RegisterBuildPage(CreatePage_ActivityTran_BuildPage);
		} 

		public void CreatePage_ActivityTran_BuildPage(ExtDesk_TabPage tabpage)
		{

			// The grid and its table are kept in card fields, so code outside this method can
			// reach the loaded transactions.
			Datagridupdatetransaction=new ExtDesk_DataGridUnit_UpdateTransaction(context);
			Datagridupdatetransaction.SpecifyParentForm(formContainer);
			Datagridupdatetransaction.SpecifyOwner(this);
			Datagridupdatetransaction.Prepare();
			sqlupdatetransaction=Datagridupdatetransaction.sqlupdatetransaction;

			if (sqlvoter.ContactId.Data != 0)
			{
				// Transactions are loaded by voter id, and only when the record has been saved.
				ExtDesk_Compact_LoadUpdateTransactions s = new ExtDesk_Compact_LoadUpdateTransactions(context, this);
				s.VoterId = sqlvoter.ContactId.Data;
				s.sqlupdatetransaction = sqlupdatetransaction;
				s.LaunchAsModalDialog();
				s.FreeResources();
			}

			// The panel receives the same grid and table before Prepare, and the grid's
			// PrepareAfter runs last, after the panel is placed.
			ExtDesk_Panel_UpdateTransaction panelupdatetransaction = new ExtDesk_Panel_UpdateTransaction(context);
			tabpage.PlacePanel(panelupdatetransaction);
			panelupdatetransaction.DataGridUpdateTransaction = Datagridupdatetransaction;
			panelupdatetransaction.sqlupdatetransaction = sqlupdatetransaction;
			panelupdatetransaction.Prepare();

			Datagridupdatetransaction.PrepareAfter();
		}
		#endregion
	}
}
