/*
 * Maintains one stored email template on an HTML editor card: it loads the record, lets the
 * operator edit the name, subject, HTML and text, and writes the changes back. Each content save
 * first inserts a template copy row and then updates the template so that it points at that copy,
 * inside one audited transaction. Other paths save the current content before they replace it:
 * inserting another template, restoring a saved copy, turning content filtering on and sending a
 * test. The shared template record is created in PrepareControlsAsync_After, and almost every
 * other method reads it, so that method must run first. Two baseline strings, for HTML and text,
 * record what was last loaded or saved and feed the warning about a text version that was not
 * updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	///		Template maintenance.
	/// </summary>
	public class TrlDesk_Card_Email_Writer_Template : TrlDesk_Card_Email_Writer
	{
		#region Properties

		/// <summary>
		/// Keyword-to-field tuples, appended in call order by every MapField overload.
		/// </summary>
		private ExtCore_ArrayList ArraylistTuples {get;set;}
		#endregion Properties

		#region Fields

		                                                                   /// <summary>
		                                                                   /// Contact id stored by both Launch overloads.
		                                                                   /// </summary>
		                                                                   int                VoterID                       = 0                                                                                                                                  ;
        public                                     ExtDesk_Button                           ctlTest                                                                                                                                                                        ;
        private                       ExtDesk_ToolStripButton                           ctlDelete                                                                                                                                                                        ;
        private                       ExtDesk_ToolStripButton                     ctlSavedCopies                                                                                                                                                                        ;
        private                       ExtDesk_ToolStripButton                           ctlSaveAs                                                                                                                                                                        ;
        /// <summary>
        /// Bold label in the tool strip that shows the loaded template's name. It hides the base
        /// member; base.ctlTemplateName is the editable box that saving and validation read.
        /// </summary>
        private                        ExtDesk_ToolStripLabel                      ctlTemplateName                                                                                                                                                                        ;
        /// <summary>
        /// Exists only when the user is a developer and the primary database is licensed, which is
        /// why every use of it sits behind that same pair of checks.
        /// </summary>
        public              ExtDesk_ToolStripCheckBox          ctlPublishForClientUse                                                                                                                                                                        ;
        public                 ExtDesk_ToolStripMenuItem     MenuitemInsertTrailBlazerTemplate                                                                                                                                                                        ;
        public                 ExtDesk_ToolStripMenuItem               MenuitemSaveAsTemplate                                                                                                                                                                        ;
        /// <summary>
        /// Set by ActionCancel just before the card closes, so that OnFormClosing skips its own
        /// discard prompt.
        /// </summary>
        private                                           bool                    CancelInProgress                                                                                                                                                                        ;
        /// <summary>
        /// Baseline HTML from the last load, insert, restore or save. VerifyTextVersionUpdated
        /// compares it with the editor to detect HTML edits.
        /// </summary>
        public                                         string      HTMLTextBeforeUpdating                       = null                                                                                                                                                     ;
        /// <summary>
        /// Baseline text version, set on the same occasions as the HTML baseline except
        /// GetEditorAsync.
        /// </summary>
        public                                         string            TextBeforeUpdating                       = null                                                                                                                                                     ;
        /// <summary>
        /// Id of the template to load; 0 means a new template, which also leaves the Delete button
        /// disabled.
        /// </summary>
        public                                            int                    TemplateID                       = 0                                                                                                                                                     ;
        /// <summary>
        /// Full merge data set, loaded by Launch_Read and walked row by row by Launch_AddMergeData.
        /// </summary>
        TrlCore_SqlTable_EmailDataMerge   sqlMergeData;
		/// <summary>
		/// Created in the constructor and replaced in Launch_Read by the instance whose voter
		/// contact id is used for merge mappings.
		/// </summary>
		TrlCore_SqlTable_EmailMessage sqlemailmessage;
		/// <summary>
		/// Working template record, created and read in PrepareControlsAsync_After. Saves compare
		/// the controls against it, and UpdatesOccurred treats it as the last saved state.
		/// </summary>
		public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
		#endregion Fields

		#region Constructors

		/// <summary>
		///		Creator.
		/// </summary>
		public TrlDesk_Card_Email_Writer_Template
			(
				TrlCore_Context                 context
			,	ExtDesk_Form                formCreator
			)
			: base(context, formCreator)
		{
			// Creates a message table at once so that the field is never null before Launch_Read
			// replaces it.
			sqlemailmessage				= new TrlCore_SqlTable_EmailMessage(context);

			this.WindowId				= 52024;
			this.WindowPreferenceVersion= 1;
			this.Text					= "Create email";

			// Template editing shows no sender, recipient, CC or merge panels, but keeps
			// attachments and the HTML editor turned on.
			AllowAttachments			= true;
			ShowFromAndTo				= false;
			ShowCC						= false;
			ShowDataMerge				= false;
			EnableEditor				= true;

			this.TreeNodeImage			= ExtDesk_Icon.mail_item16;
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		///		Cancel editing, verifying intent if updates would be discarded.
		/// </summary>
		public override async Task<int> ActionCancel()
		{
			// A single wording serves both prompt branches below.
			string			strMessage	= "Any updates will be discarded.  Do you wish to proceed?";

			if (EditorActive == true)
			{
				// A template with id 0 has never been saved, so the prompt is shown
				// unconditionally. The UpdatesOccurred comparison is run only for a stored record.
				if (sqlemailtemplate.EmailTemplateId.Data == 0)
				{
					DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
					(
						this
						,	strMessage
					);

					if (dialogresult == DialogResult.Cancel)
					{
						return(0);
					}
                }
				else
				{
					// For a stored template the prompt appears only when the controls differ from
					// the record. Closing an unchanged template therefore asks nothing.
					if (await UpdatesOccurred() == true)
					{
						DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
						(
							this
						,	strMessage
						);

						if (dialogresult == DialogResult.Cancel)
						{
							return(0);
						}
					}
				}
			}

			// Must be set before ReturnToParentForm so that the closing handler sees it and does
			// not prompt a second time.
			CancelInProgress	= true;

			OnFormClosing_Cleanup();
			ReturnToParentForm(DialogResult.OK);

			return(0);
		}
			
		/// <summary>
		///		Toggle content filtering, verifying intent.
		/// </summary>
		public override async Task<int> ActionFilterContent()
		{
			DialogResult	dialogresult;
			string			strMessage;

			// Checked already holds the new state when this runs, so true means the operator has
			// just turned filtering on.
			if (ctlFilterContent.Checked == true)
			{
				strMessage	 = "Content will be filtered and/or adjusted to conform with standards and supported features of the HTML email editor.  ";
				strMessage	+= "This may produce unexpected results, so as a precaution a copy of the content will be saved prior to this action, ";
				strMessage	+= "allowing you to restore content if necessary (see the 'Saved Copies' button).";

				// Declining puts the checkbox back, so the control never shows a state the
				// operator rejected.
				dialogresult	= ExtDesk_MessageBox.VerifyIntent(this, strMessage);
				if (dialogresult != DialogResult.OK)
				{
                    ctlFilterContent.Checked = false;
                    return(0);
				}

				try
				{
					SqlResult		sqlresult;

					// Clearing the box during the save makes SaveTemplate record the unfiltered
					// state, which it reads from ctlFilterContent.Checked, in both the copy and
					// the template fields. The copy can then be restored through Saved Copies.
					ctlFilterContent.Checked	= false;

					// Any non-OK result abandons the switch. The finally block still sets the box
					// back to checked.
					sqlresult				= await SaveTemplate(51178);
					if (sqlresult != 0)
					{
						return(0);
                    }
				}
				finally
				{
					// Runs on both success and early return, so the checkbox always ends up
					// checked on this branch.
					ctlFilterContent.Checked = true;
                }

				// Reinitializes the editor from the stored template's filter flag and HTML, and
				// resets the HTML baseline.
				await GetEditorAsync();
			}
			else
			{
				// Turning filtering off only asks for confirmation; nothing is saved and the
				// editor is not reloaded.
				strMessage	 = "By setting content filtering off, the HTML email editor will bypass normal filtering and adjusting of content intended to standardize content and optimize the editing experience.  ";
				strMessage	+= "Where content has been created with a previous editor or from an external source, it may be necessary to set content filtering off in order to maintain existing formatting.";

				dialogresult	= ExtDesk_MessageBox.VerifyIntent(this, strMessage);

				if (dialogresult != DialogResult.OK)
				{
                    ctlFilterContent.Checked = true;
                    return(0);
				}
			}

			return(0);
        }
			
		/// <summary>
		///		Save the template.
		/// </summary>
		public override async Task<int> ActionSave()
		{
			// Saving here requires a template already stored; id 0 raises an exception instead of
			// inserting a row.
			if (sqlemailtemplate.EmailTemplateId.Data == 0)
			{
				throw new ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Email_Writer_Template.CS", "ActionSave", 146);
            }

			// A blank or duplicate name shows its own error, and the save is skipped.
			int		rc	= ValidateTemplateName();
			if (rc != 0)
			{
				return(0);
			}

            // The result is not inspected. SaveTemplate has already recorded any failure by
            // restoring the earlier copy reference.
            await SaveTemplate(51158);

			return(0);
		}
			
		/// <summary>
		///		Save, copying contents to email document.
		/// </summary>
		public override async Task<int> ActionSaveAndCloseTemplate()
		{
			if (sqlemailtemplate.EmailTemplateId.Data == 0)
			{
				throw new ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Email_Writer_Template.CS", "ActionSaveAndCloseTemplate", 163);
            }

			// The editor-ready check comes first because the later steps read editor content.
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return(0);
            }

			rc	= ValidateTemplateName();
			if (rc != 0)
			{
				return(0);
			}

			// Opens a confirmation dialog whose save callback is ActionSaveTemplateAs_Delegate.
			// Only an OK result lets the card close.
			DialogResult	dialogresult= ActionSaveTemplateAs_Detail();

			if (dialogresult != DialogResult.OK)
			{
				return(0);
            }

			OnFormClosing_Cleanup();
			ReturnToParentForm(DialogResult.OK);

			return(0);
		}
			
		/// <summary>
		///		Save as.
		/// </summary>
		public override async Task<int> ActionSaveTemplateAs()
        {
			#region Create new template, copying specified fields from this one.
			// The new-template dialog receives a snapshot of the current fields, and the record
			// being edited here is left untouched.
			TrlDesk_Compact_EmailTemplate   compactemailtemplatesave	= new TrlDesk_Compact_EmailTemplate(context, this);

			compactemailtemplatesave.SaveAs				= true;
			compactemailtemplatesave.TemplateText		= ctlText.Text;

			// With the editor active the HTML comes from GetHtmlAsync; otherwise the raw source is
			// taken.
			if (EditorActive == true)
			{
				compactemailtemplatesave.TemplateHtml	= await ctlWebBrowserEditor.GetHtmlAsync();
            }
			else
			{
				compactemailtemplatesave.TemplateHtml	= await ctlWebBrowserEditor.GetSourceAsync();
			}

			compactemailtemplatesave.Subject			= ctlSubject.Text;

			compactemailtemplatesave.FilterContent		= ctlFilterContent.Checked;
			compactemailtemplatesave.AutoGenerateTextVersion	= ctlAutoGenerateTextVersion.Checked;

			compactemailtemplatesave.DocumentType		= 2;

			// Prepare must run before the modal launch so that the dialog starts with the values
			// assigned above.
			compactemailtemplatesave.Prepare();
			compactemailtemplatesave.LaunchAsModalDialog();

			// The finally block frees the dialog on cancel and on success alike.
			try
			{
				if (compactemailtemplatesave.DialogResult == DialogResult.Cancel)
				{
					return(0);
				}

				MessageBox.Show("Template \"" + compactemailtemplatesave.ctlMessageName.Text + "\" created.");
			}
			finally
			{
				compactemailtemplatesave.FreeResources();
			}
			#endregion Create new template, copying specified fields from this one.

			return(0);
		}
			
		/// <summary>
		///		Save as delegate.
		/// </summary>
		public async Task<int> ActionSaveTemplateAs_Delegate()
		{
			bool						flgUpdated					= false;
			// The copy row object is built before the comparison so that the transaction delegate
			// can fill it in.
			TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopy= new TrlCore_SqlTable_EmailTemplateCopy(context);

			sqlemailtemplatecopy.SelectAll();

			#region Compare and update
			// Each AssignIfDifferent sets flgUpdated only when the value changes. For example,
			// editing only the subject leaves every later call false, yet one true is enough to
			// trigger the write.
			sqlemailtemplate.Name.AssignIfDifferent			(base.ctlTemplateName.Text, ref flgUpdated);

			sqlemailtemplate.Subject.AssignIfDifferent		(ctlSubject.Text, ref flgUpdated);

			sqlemailtemplate.BodyText.AssignIfDifferent		(ctlText.Text, ref flgUpdated);
			sqlemailtemplate.BodyTextLength.AssignIfDifferent(ctlText.Text.Length, ref flgUpdated);

			// The HTML is read once and reused for the template, its length and the copy, so all
			// three agree.
			string		strHtml							= await ctlWebBrowserEditor.GetHtmlAsync();

			sqlemailtemplate.BodyHtml.AssignIfDifferent		(strHtml, ref flgUpdated);
			sqlemailtemplate.BodyHtmlLength.AssignIfDifferent(strHtml.Length, ref flgUpdated);

			sqlemailtemplate.AutoGenerateTextVersion.AssignIfDifferent(ctlAutoGenerateTextVersion.Checked, ref flgUpdated);
			sqlemailtemplate.FilterContent.AssignIfDifferent(ctlFilterContent.Checked, ref flgUpdated);

			#region Global high security update
			// The publish flag is compared only where its checkbox was created.
			if (context.global.Developer == true)
			{
				if (context.global.sqldatabasePrimary.IsLicense == true)
				{
					sqlemailtemplate.PublishForClientUse.AssignIfDifferent(ctlPublishForClientUse.CheckBox.Checked, ref flgUpdated);
				}
			}
			#endregion Global high security update
            #endregion Compare and update

			// With nothing changed, no transaction runs and no copy row is written.
			if (flgUpdated == true)
			{
				#region Process in a transaction
				SqlResult		sqlresult					= ProcessTransaction(sqlemailtemplate.sqldatabase, delegate(ExtCore_SqlConn sqlconn)
				{
					#region Start BEGIN/AUDIT/END transaction management
					// The audit uses TemplateID rather than the record's own id.
					sqlemailtemplate.BeginAuditTran		(sqlconn, 11062, TemplateID, "Save Email Template: " + sqlemailtemplate.GetDescription());
					#endregion Start BEGIN/AUDIT/END transaction management

					#region Write template copy
					sqlemailtemplatecopy.BodyHtml.Text				= strHtml;
					sqlemailtemplatecopy.BodyHtmlLength.Data		= strHtml.Length;
					sqlemailtemplatecopy.BodyText.Text				= this.ctlText.Text;
					sqlemailtemplatecopy.BodyTextLength.Data		= this.ctlText.Text.Length;			
					sqlemailtemplatecopy.EmailTemplateId.Data		= sqlemailtemplate.EmailTemplateId.Data;
					sqlemailtemplatecopy.TimeCreated.Data			= DateTime.Now;
					sqlemailtemplatecopy.CreateVoterId.Data			= context.global.LogonUserIdFromVoterTable;
					// The operation code is fixed here, unlike SaveTemplate, which takes it as a
					// parameter.
					sqlemailtemplatecopy.EmailOperationId.Data		= 51158;
					sqlemailtemplatecopy.FilterContent.Data			= ctlFilterContent.Checked;

					// Inserting the copy fills in EmailTemplateCopyId, which the next line stores
					// on the template.
					sqlemailtemplatecopy.SqlInsert(sqlconn);

					sqlemailtemplate.EmailTemplateCopyId.Data	= sqlemailtemplatecopy.EmailTemplateCopyId.Data;
					#endregion Write template copy

					#region Save email template -- must be after template copy because it saves template copy reference
					sqlemailtemplate.SqlUpdate(sqlconn, sqlemailtemplate.EmailTemplateId.Data);
					#endregion Save email template -- must be after template copy because it saves template copy reference

					#region Commit BEGIN/AUDIT/END transaction management
					sqlemailtemplate.CommitAuditTran	(sqlconn);
					#endregion Commit BEGIN/AUDIT/END transaction management

					return(0);
				});

				// A failed transaction returns without resetting modified flags, so the pending
				// values remain on the record.
				if (sqlresult != SqlResult.OK)
				{
					return(0);
				}
				#endregion Process in a transaction

				#region Cleanup
				// After a commit the modified flags are cleared and open lists showing this
				// template are refreshed. The editor baselines are left unchanged here.
				sqlemailtemplate.ResetModifiedFlags();
				globalDesk.UpdateRowsInRelatedLists(sqlemailtemplate);
            #endregion Cleanup
			}

			return(0);
		}
			
		/// <summary>
		///		Save template before closing.
		/// </summary>
		public DialogResult ActionSaveTemplateAs_Detail()
		{
			// A blank name stops the save before the dialog opens, and Abort is returned.
			if (base.ctlTemplateName.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError("Please supply a template name.");
				return DialogResult.Abort;
			}

			#region Allow operator to verify save-as arguments
			ExtDesk_Compact_SaveDataAsync		compactsavedataasync	= new ExtDesk_Compact_SaveDataAsync(context, this);

			// The dialog invokes this callback to perform the actual save.
			compactsavedataasync.EventHandler_Save	= ActionSaveTemplateAs_Delegate;

			compactsavedataasync.LaunchAsModalDialog();
			compactsavedataasync.FreeResources();
			#endregion Allow operator to verify save-as arguments

			// Returns OK whenever the name is not blank; the dialog's own result is not checked.
			return DialogResult.OK;
		}
			
		/// <summary>
		///		Create a merge table to facilitate email message data merge.
		///	</summary>
		public void CreateMergeTable()
        {
			// Builds a throwaway campaign record whose only purpose is to carry the keyword set.
			// LoadMergeWords combines it with the message instance. Launch_Read picks the message
			// instance with the same code.
			TrlCore_SqlTable_EmailCampaign	sqlemailcampaign			= new TrlCore_SqlTable_EmailCampaign(context);

			sqlemailcampaign.SelectAll();
			sqlemailcampaign.MergeKeywordSet.Data				= 52510;

			LoadMergeWords(sqlemailcampaign, sqlemailmessage);
        }
			
		/// <summary>
		///		Create test campaign for one or more specified operators.
		///	</summary>
		public int CreateTestCampaign(TrlCore_SqlTable_User sqluser)
		{
			TrlCore_SqlTable_EmailMessage			sqlemailmessageTest;
			string									strSuffix;
			int										intRow;
			// Kept outside the delegate so that the new campaign id can be returned after the
			// transaction.
			TrlCore_SqlTable_EmailCampaign			sqlemailcampaignTest= null;
			TrlCore_SqlTable_Voter					sqlvoterTest		= sqluser.sqlvoter;

			#region Create campaign and message headers
			// The campaign and every recipient message row are inserted in one transaction, so a
			// failure leaves none of them.
			SqlResult		sqlresult	= ProcessTransaction(sqlemailtemplate.sqldatabase, delegate(ExtCore_SqlConn sqlconn)
			{
				sqlemailcampaignTest		= new TrlCore_SqlTable_EmailCampaign(context);

				sqlemailcampaignTest.SelectAll();

				sqlemailmessageTest			= new TrlCore_SqlTable_EmailMessage(context);
				sqlemailmessageTest.SelectAll();

				#region Instantiate email campaign
				// TestCount has already been incremented by OnClick_Test. A count that was 2
				// becomes 3, which gives the suffix " [Test 3]" on both the campaign name and the
				// subject.
				strSuffix	= " [Test " + sqlemailtemplate.TestCount.Data.ToString() + "]";

				sqlemailcampaignTest.BeginAuditTran		(sqlconn, 0, 0, "Create test email campaign");

				sqlemailcampaignTest.SenderName.AssignIfDifferent		(context.global.sqlcommitteeLogon.SmtpSenderName.Text);
				sqlemailcampaignTest.SenderOrganization.AssignIfDifferent(context.global.sqlcommitteeLogon.SmtpOrganizationName.Text);
				sqlemailcampaignTest.AddressFrom.AssignIfDifferent		(context.global.sqlcommitteeLogon.SmtpFromAddress.Text);
				sqlemailcampaignTest.AddressReply.AssignIfDifferent		(context.global.sqlcommitteeLogon.SmtpReplyAddress.Text);
				sqlemailcampaignTest.BodyHtml.Text						= sqlemailtemplate.BodyHtml.Text;
				sqlemailcampaignTest.BodyText.Text						= sqlemailtemplate.BodyText.Text;
				sqlemailcampaignTest.CampaignName.Text					= sqlemailtemplate.Name.Text + strSuffix;
				sqlemailcampaignTest.MergeKeywordSet.Data				= 53624;
				sqlemailcampaignTest.CommitteeId.Data					= context.global.sqlcommitteeLogon.CommitteeId.Data;
				sqlemailcampaignTest.DateCreated.Data					= DateTime.Now;
				// The scheduled time is set one hour in the past.
				sqlemailcampaignTest.DateScheduled_Obsolete.Data		= DateTime.Now.AddHours(-1);
				sqlemailcampaignTest.Subject.Text						= sqlemailtemplate.Subject.Text + strSuffix;
				// A zero event id is stored as null rather than as 0.
				sqlemailcampaignTest.EventId.AssignIfDifferent_NullIfZero(sqlemailtemplate.EventId.Data);
				sqlemailcampaignTest.TestRun.Data						= true;
				sqlemailcampaignTest.CreateContactId.Data				= context.global.LogonUserIdFromVoterTable;
				sqlemailcampaignTest.CampaignSourceId.Data				= 51226;		// email template
				sqlemailcampaignTest.ListBuilt.Data						= true;

				sqlemailcampaignTest.SqlInsert							(sqlconn);
				#endregion Instantiate email campaign

				#region Insert recipients

				// When all three conditions hold (developer flag, user id 5 and a database named
				// testingdatabase), the recipient list is replaced by a fixed set of five
				// addresses under one fixed contact id. The selected users are ignored in that
				// case.
				if (context.global.Developer == true				&&
					context.global.UserId == 5						&&
					sqlemailcampaignTest.sqldatabase.DatabaseNameProperty.ToLower() == "testingdatabase")
                {
					#region Create personal message header
					// The message row is initialized once. Each following insert changes only
					// AddressTo, so every row shares the other header values.
					sqlemailmessageTest.SqlInitialize();
					sqlemailmessageTest.CampaignId.Data			= sqlemailcampaignTest.EmailCampaignId.Data;
					sqlemailmessageTest.VoterId.Data			= 204;
					sqlemailmessageTest.CreateVoterId.Data		= context.global.LogonUserIdFromVoterTable;
					sqlemailmessageTest.SetToDomain();
					sqlemailmessageTest.BulkMail.Data			= true;
					sqlemailmessageTest.DateCreated.Data		= DateTime.Now;
					sqlemailmessageTest.OutboundMail.Data		= true;
					sqlemailmessageTest.Subject.Text			= "";

					sqlemailmessageTest.AddressTo.Text			= "developer@company.example";
					sqlemailmessageTest.SqlInsert				(sqlconn);
					#endregion Create personal message header

					#region Create personal message header
					sqlemailmessageTest.AddressTo.Text			= "testmailbox@aol.com";
					sqlemailmessageTest.SqlInsert				(sqlconn);
					#endregion Create personal message header

					#region Create personal message header
					sqlemailmessageTest.AddressTo.Text			= "testmailbox@gmail.com";
					sqlemailmessageTest.SqlInsert				(sqlconn);
					#endregion Create personal message header

					#region Create personal message header
					sqlemailmessageTest.AddressTo.Text			= "testmailbox@hotmail.com";
					sqlemailmessageTest.SqlInsert				(sqlconn);
					#endregion Create personal message header

					#region Create personal message header
					sqlemailmessageTest.AddressTo.Text			= "testmailbox@yahoo.com";
					sqlemailmessageTest.SqlInsert				(sqlconn);
                    #endregion Create personal message headers
                }
                else
                {
					// Every user row is loaded in turn. sqlvoterTest was taken from
					// sqluser.sqlvoter before the loop, so it reflects the current row after
					// GetData.
					for (intRow = 0; intRow < sqluser.dtable.Rows.Count; intRow++)
					{
						sqluser.GetData(intRow);

						// Rows the operator did not include are skipped.
						if (sqluser.RowIncluded == false)
						{
						}
						else
						{
							#region Create personal message header
							// Contacts without an email address get no message row.
							if (sqlvoterTest.EmailAddress.Text == "")
							{
							}
							else
							{
								// Reinitializing on each row keeps values from the previous
								// recipient out of the next insert.
								sqlemailmessageTest.SqlInitialize();
								sqlemailmessageTest.CampaignId.Data			= sqlemailcampaignTest.EmailCampaignId.Data;
								sqlemailmessageTest.VoterId.Data			= sqlvoterTest.ContactId.Data;
								sqlemailmessageTest.CreateVoterId.Data		= context.global.LogonUserIdFromVoterTable;
								sqlemailmessageTest.AddressTo.Text			= sqlvoterTest.EmailAddress.Text;
								sqlemailmessageTest.SetToDomain();
								sqlemailmessageTest.BulkMail.Data			= true;
								sqlemailmessageTest.DateCreated.Data		= DateTime.Now;
								sqlemailmessageTest.OutboundMail.Data		= true;
								sqlemailmessageTest.Subject.Text			= "";

								sqlemailmessageTest.SqlInsert				(sqlconn);
							}
							#endregion Create personal message header
						}
					}
				}
				#endregion Insert recipients

				#region Complete transaction
				sqlemailcampaignTest.CommitAuditTran(sqlconn);
				#endregion Complete transaction

				return(0);
			});
			#endregion Create campaign and message headers

			// Any transaction failure returns 0 rather than a campaign id.
			if (sqlresult != SqlResult.OK)
			{
				return(0);
			}

            return sqlemailcampaignTest.EmailCampaignId.Data;
        }
			
		/// <summary>
		///		Verify that all required data has been provided.
		/// </summary>
		public bool DataMissing()
		{
			// An empty text version is built from the content before validation. This is a side
			// effect even when the check later fails.
			if (ctlText.Text == "")
			{
				BuildTextEmail();
			}

			// The check reads the Subject property, not ctlSubject, trimmed so that whitespace
			// alone counts as missing.
			if (Subject.Trim() == "")
			{
				ExtDesk_Util.DisplayError("Please enter a subject.");
				return(true);
			}

			return(false);
        }
			
		/// <summary>
		///	Initialize the editor with content after control is readied.
		/// </summary>
		public override async Task<int> GetEditorAsync()
		{
			// The editor must be initialized with the template's filter setting before its HTML
			// can be set.
			await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplate.FilterContent.Data);
            await base.SetHtmlAsync(sqlemailtemplate.BodyHtml.Text);
			// Only the HTML baseline is reset here; TextBeforeUpdating keeps its previous value.
			this.HTMLTextBeforeUpdating		= sqlemailtemplate.BodyHtml.Text;
			return(0);
			}

		/// <summary>
		///		Open the gallery.
		/// </summary>
		public void Invoke_OpenGallery(string strMessage)
        {
			MessageBox.Show("Open gallery here");
        }
			
		/// <summary>
		///		Is message scheduled or sent?
		///	</summary>
		public override bool IsScheduledSendingOrSent()
        {
			return false;
		}

		/// <summary>
		///		Set up for launch.
		/// </summary>
		/// <param name="intVoterId">
		///		Email recipient contact.
		///	</param>
		/// <param name="strAddressTo">
		///		To address.
		/// </param>
		public void Launch(int intVoterId, string strAddressTo)
        {
			VoterID						= intVoterId;

			// Launch_Read has to come first because it replaces sqlemailmessage, which
			// CreateMergeTable passes on.
			Launch_Read(intVoterId);
			CreateMergeTable();
		}
			
		/// <summary>
		///		Set up for launch.
		/// </summary>
		/// <param name="intVoterId">
		///		Email recipient contact.
		///	</param>
		/// <param name="strAddressTo">
		///		To address.
		/// </param>
		/// <param name="strAddressCc">
		///		CC address.
		///	</param>
		public void Launch(int intVoterId, string strAddressTo, string strAddressCc)
		{
			VoterID						= intVoterId;

			Launch_Read(intVoterId);
			CreateMergeTable();
		}
			
		/// <summary>
		///		Add field map for specified table.
		/// </summary>
		public void Launch_AddFieldMap(ExtCore_SqlTable sqltable)
		{
			#region Obtain all descriptive objects in primary table
			// Only fields that are selected and not hidden get a keyword, which is their display
			// name.
			for (int intLoop = 0; intLoop < sqltable.FieldList.Count; intLoop++)
			{
				ExtCore_DescObj		descobjx	= sqltable.FieldList[intLoop];

				if (descobjx.Selected == false)
				{
					continue;
				}

				#region Ignore hidden fields
				if (descobjx.Hidden == true)
				{
					continue;
				}
				#endregion Ignore hidden fields

				MapField(descobjx.DisplayName, descobjx);
			}
			#endregion Obtain all descriptive objects in primary table

			#region Obtain descriptive objects from joins.
			// Each join's table is processed the same way through recursion, so fields of nested
			// joins are mapped too.
			for (int intLoop = 0; intLoop < sqltable.JoinList.Count; intLoop++)
			{
				ExtCore_SqlJoin		sqljoinx	= sqltable.JoinList[intLoop];
				Launch_AddFieldMap	(sqljoinx.sqltable);
			}
			#endregion Obtain descriptive objects from joins.
		}
			
		/// <summary>
		///		Add mail data field maps.
		///	</summary>
		public void Launch_AddMergeData()
		{
			// Relies on Launch_Read having loaded sqlMergeData. Each row maps its trimmed item
			// name, reference id and merge id against the message's voter contact id.
			for (int intRow = 0; intRow < sqlMergeData.dtable.Rows.Count; intRow ++)
			{
				sqlMergeData.GetData(intRow);

				MapField(sqlMergeData.MergeItemName.Text.Trim(), sqlMergeData.dstrRefId.Text, sqlMergeData.MergeId.Data, sqlemailmessage.sqlvoter.ContactId);
			}
		}
			
		/// <summary>
		///		Set up for launch.
		///	</summary>
		public void Launch_Read(int intId)
		{
			// The same keyword-set code is used by CreateMergeTable, so the message instance and
			// the merge words line up.
			sqlemailmessage		= TrlCore_SqlTable_EmailMessage.GetInstanceForEmail(context, context.global.sqldatabasePrimary, 52510);
			sqlMergeData	= new TrlCore_SqlTable_EmailDataMerge(context, true);
			sqlMergeData.CreateDataTable();
			// A null first argument together with true loads the full data set, as the existing
			// comment says.
			sqlMergeData.SqlLoad(null, true);		// Load the full mail data set
		}
			
		/// <summary>
		///		Create a mapping between a keyword and a named table.field.
		/// </summary>
		/// <param name="strKeyword">
		///		Mail data merge keyword.
		///	</param>
		/// <param name="descobjx">
		///		Mapped descriptive object.
		///	</param>
		public void MapField(string strKeyword, ExtCore_DescObj descobjx)
		{
			// Appends rather than replaces, so mapping the same keyword twice leaves two tuples.
			ExtCore_Tuple	tuple	= new ExtCore_Tuple(context, strKeyword, descobjx);

			ArraylistTuples.Add(tuple);
		}					
			
		/// <summary>
		///		Create a mapping between a keyword and two named tables.fields.
		/// </summary>
		/// <param name="strKeyword">
		///		Mail data merge keyword.
		///	</param>
		/// <param name="descobjx">
		///		Mapped descriptive object.
		///	</param>
		/// <param name="descobj2x">
		///		Mapped descriptive object.
		///	</param>
		public void MapField(string strKeyword, ExtCore_DescObj descobjx, ExtCore_DescObj descobj2x)
		{
			ExtCore_Tuple	tuple	= new ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);

			ArraylistTuples.Add(tuple);
		}					
			
		/// <summary>
		///		Map merge field using C# string formatting, where descriptive object provides data.
		/// </summary>
		public void MapField(string strKeyword, ExtCore_DescObj descobjx, string strFormat)
		{
			ExtCore_Tuple	tuple	= new ExtCore_Tuple(context, strKeyword, descobjx, strFormat);

			ArraylistTuples.Add(tuple);
		}					
			
		/// <summary>
		///		Create a mapping between a keyword and a named tables identified by union ID (see TrlCore_SqlTable_EmailDataMerge.RefId).
		/// </summary>
		/// <param name="strKeyword">
		///		Mail data merge keyword.
		///	</param>
		/// <param name="strRefID">
		///		Union reference ID.
		///	</param>
		///	<param name="intQuaryID">
		///		Union ID.
		///	</param>
		/// <param name="descobjx">
		///		Mapped descriptive object.
		///	</param>
		public void MapField(string strKeyword, string strRefID, int intQuaryID, ExtCore_DescObj descobjx)
		{
			ExtCore_Tuple	tuple	= new ExtCore_Tuple(context, strKeyword, strRefID, intQuaryID, descobjx);

			ArraylistTuples.Add(tuple);
		}					
			
		/// <summary>
		///		Delete template.
		/// </summary>
		public void OnClick_Delete(object sender, EventArgs evArgs)
		{
            #region Verify template can be deleted
            // A nonzero use count blocks deletion outright, before any prompt appears.
            if (sqlemailtemplate.UseCount.Data != 0)
			{
				ExtDesk_Util.DisplayError("Email template \"" + sqlemailtemplate.GetDescription() + "\" cannot be deleted.  It is the specified template for either an email auto-responder or an individual's email signature.");
				return;
			}
 			#endregion Verify template can be deleted

			#region Allow operator to verify update request
			DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
			(
				this
			,	"Email template \"" + sqlemailtemplate.GetDescription() + "\" will be deleted.  Do you wish to proceed?"
			);

			if (dialogresult != DialogResult.OK)
			{
				return;
			}
 			#endregion Allow operator to verify update request

			#region Delete headers in child system
			// The order inside the transaction matters. The template's copy reference is cleared
			// and saved first, then every copy row for this template is deleted, and only then the
			// template itself. No step removes a row that is still referenced.
			SqlResult		sqlresult	= ProcessTransaction(sqlemailtemplate.sqldatabase, delegate(ExtCore_SqlConn sqlconn)
			{
				TrlCore_SqlTable_EmailTemplateCopy	sqlemailtemplatecopy;

                sqlemailtemplatecopy		= new TrlCore_SqlTable_EmailTemplateCopy(context);

				sqlemailtemplate.BeginAuditTran	(sqlconn, 11062, sqlemailtemplate.EmailTemplateId.Data, "Delete Email Template: " + sqlemailtemplate.GetDescription());

				sqlemailtemplate.EmailTemplateCopyId.NullValue	= true;

				sqlemailtemplate.SqlUpdate		(sqlconn, sqlemailtemplate.EmailTemplateId.Data);
				sqlemailtemplatecopy.AltWhere	(sqlemailtemplatecopy.EmailTemplateId, "=", sqlemailtemplate.EmailTemplateId.Data);

				sqlemailtemplatecopy.SqlDelete	(sqlconn);

				sqlemailtemplate.SqlDelete		(sqlconn, sqlemailtemplate.EmailTemplateId.Data);
				sqlemailtemplate.CommitAuditTran(sqlconn);

				return(0);
			});

			// Compares the result with 0; any other value skips the cleanup and leaves the card
			// open.
			if (sqlresult != 0)
			{
				return;
			}
 			#endregion Delete headers in child system

			#region Clean up
			// Open lists are updated and the card closes before the confirmation appears. The
			// description still comes from the in-memory record.
			globalDesk.DeleteRowsInRelatedLists(sqlemailtemplate);
 
            OnFormClosing_Cleanup();
			ReturnToParentForm(DialogResult.OK);

			ExtCore_Util.DisplayResult(context, "Email template \"" + sqlemailtemplate.GetDescription() + "\" deleted.");
 			#endregion Clean up
		}
			
		/// <summary>
		///		On click event handler for Insert Template.
		/// </summary>
		public override async Task<int> OnClick_InsertTemplate(object sender, EventArgs evArgs)
		{
			// Each editor-dependent handler checks readiness first and does nothing when that
			// check returns nonzero.
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return(0);
            }

            #region User select template to import
            // DocumentType 2 matches the value used by the other template dialogs on this card.
            TrlDesk_Compact_EmailTemplate_Select	compactemailtemplateselect	= new TrlDesk_Compact_EmailTemplate_Select(context, this)
			{
				DocumentType	= 2
			};

            await compactemailtemplateselect.PrepareAsync();
			compactemailtemplateselect.LaunchAsModalDialog();

			try
			{
				string				strMessage					= "Imported template document will replace existing content.  Would you like to proceed?";

				if (compactemailtemplateselect.DialogResult == DialogResult.Cancel)
				{
					return(0);
				}

				// The replacement prompt is shown only when the editor body is not null.
				if (await ctlWebBrowserEditor.GetBodyInnerHtmlAsync()	!= null)
				{
					DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
					(
						this
					,	strMessage
					);

					if (dialogresult == DialogResult.Cancel)
					{
						return(0);
					}
				}

				// Changed content is saved as a copy before it is overwritten, so the replaced
				// version stays restorable.
				if (await UpdatesOccurred() == true)
				{
					#region Save contents of current template into template copy pre-replacement
					SqlResult		sqlresult	= await SaveTemplate(51160);
					if (sqlresult != SqlResult.OK)
					{
						return(0);
					}
					#endregion Save contents of current template into template copy pre-replacement
				}

				#region Refresh contents
				// The editor is reinitialized with the imported template's filter flag before its
				// HTML is set, and the checkbox is then matched without firing its handler.
				await ctlWebBrowserEditor.GetCKEditorAsync(compactemailtemplateselect.FilterContent);
				await base.SetHtmlAsync(compactemailtemplateselect.TemplateHtml);

				ctlSubject.Text							= compactemailtemplateselect.Subject;
				Subject									= ctlSubject.Text;

				ctlText.Text							= compactemailtemplateselect.TemplateText;

				ctlFilterContent.AssignWithoutFiringEvents(compactemailtemplateselect.FilterContent);

				// Both baselines now describe the imported content, so only edits made after the
				// import count as changes.
				HTMLTextBeforeUpdating					= compactemailtemplateselect.TemplateHtml;
				TextBeforeUpdating						= compactemailtemplateselect.TemplateText;
				#endregion Refresh contents
            }
			finally
			{
				compactemailtemplateselect.FreeResources();
			}
            #endregion User select template to import

            return(0);
		}
			
		/// <summary>
		///		On click event handler for Insert TrailBlazer Template.
		/// </summary>
		public async Task<int> OnClick_InsertTrailBlazerTemplate(object sender, EventArgs evArgs)
		{
			// The dialog object is constructed before the readiness check; an early return leaves
			// it unlaunched.
			TrlDesk_Compact_EmailTemplate	compactemailtemplatesave	= new TrlDesk_Compact_EmailTemplate(context, this);
			int								rc							= VerifyCKEditorReady();

			if (rc != 0)
			{
				return(0);
			}

			compactemailtemplatesave.DocumentType					= 2;
			compactemailtemplatesave.GetTrailBlazerTemplates		= true;

			compactemailtemplatesave.LaunchAsModalDialog();

			TrlCore_SqlTable_EmailTemplate	sqlemailtemplateInsert;

			try
			{
				if (compactemailtemplatesave.DialogResult == DialogResult.Cancel)
				{
					return(0);
				}

                // The selected record is captured before FreeResources runs and is used after the
                // dialog has been freed.
                sqlemailtemplateInsert       = compactemailtemplatesave.sqlemailtemplate;
			}
			finally
			{
				compactemailtemplatesave.FreeResources();
			}

            #region Refresh contents
			string				strMessage					= "Imported template document will replace existing content.  Would you like to proceed?";

			if (await ctlWebBrowserEditor.GetBodyInnerHtmlAsync()	!= null)
			{
				DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
				(
					this
				,	strMessage
				);

				if (dialogresult == DialogResult.Cancel)
				{
					return(0);
				}
			}

			// Unsaved changes are kept as a copy before they are replaced, as in
			// OnClick_InsertTemplate.
			if (await UpdatesOccurred() == true)
			{
				#region Save contents of current template into template copy pre-replacement
				SqlResult		sqlresult	= await SaveTemplate(51160);
				if (sqlresult != SqlResult.OK)
				{
					return(0);
				}
				#endregion Save contents of current template into template copy pre-replacement
			}

			#region Insert template
			await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplateInsert.FilterContent.Data);
            await base.SetHtmlAsync(sqlemailtemplateInsert.BodyHtml.Text);

			ctlSubject.Text							= sqlemailtemplateInsert.Subject.Text;
			Subject									= ctlSubject.Text;

			ctlText.Text							= sqlemailtemplateInsert.BodyText.Text;

			// Unlike OnClick_InsertTemplate, this path leaves both baselines at their previous
			// values.
			ctlFilterContent.AssignWithoutFiringEvents(sqlemailtemplateInsert.FilterContent.Data);
			#endregion Insert template
            #endregion Refresh contents

			return(0);
		}
			
		/// <summary>
		///		On click event handler for Save.
		/// </summary>
		private void OnClick_Save(object sender, EventArgs evArgs)
		{
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return;
			}

			// The returned task is not awaited.
			ActionSave();
		}
			
		/// <summary>
		///		On click event handler for Saved copies
		/// </summary>
		public void OnClick_SavedCopies(object sender, EventArgs evArgs)
		{
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return;
			}

			TrlDesk_Compact_EmailTemplateCopy	compactemailtemplatecopy= new TrlDesk_Compact_EmailTemplateCopy(context, this);
			// The dialog receives the template record and this card, so it can work with both.
			compactemailtemplatecopy.sqlemailtemplate					= sqlemailtemplate;
			compactemailtemplatecopy.Cardemailwritertemplate			= this;

			compactemailtemplatecopy.LaunchAsModalDialog();

			compactemailtemplatecopy.FreeResources();
		}
			
		/// <summary>
		///		On click event handler for Make this template your signature.
		/// </summary>
		public async Task<int> OnClick_SaveSignature(object sender, EventArgs evArgs)
		{
			#region Locals
			// Taken from the desktop global, so the user row updated below is the logged-on user's
			// own.
			TrlCore_SqlTable_User					sqluserLogon			= context.GlobalDesk().sqluserLogon;
			#endregion Locals

			int						rc				= VerifyCKEditorReady();
			if (rc != 0)
			{
				return(0);
			}

			#region Verify operator's intent
			DialogResult		dialogresult	= ExtDesk_MessageBox.VerifyIntent
			(
				this
			,	"The contents of this email message will be saved as your signature template, and be used as the initial content for new messages.  Do you wish to proceed?"
			);

			if (dialogresult != DialogResult.OK)
			{
				return(0);
			}
			#endregion Verify operator's intent

			#region Save email template
			TrlCore_SqlTable_EmailTemplate		sqlemailtemplateSave	= new TrlCore_SqlTable_EmailTemplate(context);

			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.EmailTemplateId);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.MessageType);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.BodyHtml);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.BodyText);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.CreateVoterId);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.DateCreated);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.Name);
			sqlemailtemplateSave.SelectColumn(sqlemailtemplateSave.Subject);

            // A nonzero signature id means an existing signature template is tried first. The read
            // result decides between updating it and falling through to creation.
            if (sqluserLogon.SignatureEmailTemplateId.Data != 0)
            {
                #region Update existing template
                rc  = sqlemailtemplateSave.SqlReadConditional(null, sqluserLogon.SignatureEmailTemplateId.Data);

                if (rc == 0)
                {
                    string      strHtml;

                    SqlResult   sqlresult   = await ProcessTransactionAsync(sqluserLogon.sqldatabase, async delegate(ExtCore_SqlConn sqlconn)
                    {
                        sqlemailtemplateSave.BeginAuditTran	    (sqlconn, 11062, sqluserLogon.SignatureEmailTemplateId.Data, "Update email signature template");

                        sqlemailtemplateSave.Subject.Text		= ctlSubject.Text;

                        if (EditorActive == true)
                        {
                            // The editor source is used when editing is active; otherwise the
                            // stored template HTML is saved as the signature.
                            strHtml	    = await ctlWebBrowserEditor.GetSourceAsync();
                        }
                        else
                        {
                            strHtml= sqlemailtemplate.BodyHtml.Text;
							}
						
						sqlemailtemplateSave.BodyHtml.Text	= strHtml;
						sqlemailtemplateSave.BodyText.Text	= ctlText.Text;

						sqlemailtemplateSave.SqlUpdate      (sqlconn, sqlemailtemplateSave.EmailTemplateId.Data);
						sqlemailtemplateSave.CommitAuditTran(sqlconn);

						return(0);
					});

					if (sqlresult != SqlResult.OK)
					{
						return(0);
					}
                }
                else                    // mark not found -- user will be updated next
                {
                    // Resetting to 0 here sends control into the creation block below, which also
                    // updates the user row.
                    sqluserLogon.SignatureEmailTemplateId.Data  = 0;
                }
                #endregion Update existing template
            }
            
            if (sqluserLogon.SignatureEmailTemplateId.Data == 0)
			{
				#region Create new email template
				// The new template and the user's pointer to it are written in one transaction, so
				// neither is saved without the other.
				SqlResult		sqlresult	= await ProcessTransactionAsync(sqluserLogon.sqldatabase, async delegate(ExtCore_SqlConn sqlconn)
				{
					string		strHtml;

					sqlemailtemplateSave.BeginAuditTran			(sqlconn, 0, 0, null);

					sqlemailtemplateSave.Name.Text				= "Signature - " + sqluserLogon.sqlvoter.LastName.Text + ", " + sqluserLogon.sqlvoter.FirstName.Text;
					sqlemailtemplateSave.Subject.Text			= ctlSubject.Text;
					sqlemailtemplateSave.DateCreated.Data		= DateTime.Now;
					sqlemailtemplateSave.MessageType.Data		= 2;		// signature

					if (EditorActive == true)
					{
						strHtml	    = await ctlWebBrowserEditor.GetSourceAsync();
                    }
					else
					{
						strHtml= sqlemailtemplate.BodyHtml.Text;
					}

					sqlemailtemplateSave.BodyHtml.Text			= strHtml;
					sqlemailtemplateSave.BodyText.Text			= ctlText.Text;
					sqlemailtemplateSave.CreateVoterId.Data		= sqluserLogon.VoterId.Data;
					sqlemailtemplateSave.SqlInsert				(sqlconn);

					// The insert has filled in EmailTemplateId, so the user row receives the new
					// id in the same transaction.
					sqluserLogon.SignatureEmailTemplateId.Data	= sqlemailtemplateSave.EmailTemplateId.Data;
					sqluserLogon.SqlUpdate                  (sqlconn, sqluserLogon.UserId.Data);

					// The audit details are supplied at commit here, because the new id was
					// unknown at begin.
					sqlemailtemplateSave.CommitAuditTran		(sqlconn, 11062, sqluserLogon.SignatureEmailTemplateId.Data, "Create email signature template");

					return(0);
				});

				if (sqlresult != SqlResult.OK)
				{
					return(0);
				}
				#endregion Create new email template
			}
			#endregion Save email template

			#region Notify global of signature template update
			// The global signature values take the saved record's content, whichever branch wrote
			// it.
			context.global.SignatureEmailTemplateHtml		= sqlemailtemplateSave.BodyHtml.Text;
			context.global.SignatureEmailTemplateText		= sqlemailtemplateSave.BodyText.Text;
			#endregion Notify global of signature template update

			#region Clean up
			ExtCore_Util.DisplayResult(context, "The current message content has been saved as your current signature template.");
			#endregion Clean up
			
			return(0);
		}
			
		/// <summary>
		///		On click event handler for Save as.
		/// </summary>
		private void OnClick_SaveTemplate(object sender, EventArgs evArgs)
		{
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return;
			}

			// The returned task is not awaited.
			ActionSaveTemplateAs();
		}
			
		/// <summary>
		///		On click event handler for Test.
		/// </summary>
		public async Task<int> OnClick_Test(object sender, EventArgs evArgs)
		{
			int		rc	= VerifyCKEditorReady();
			if (rc != 0)
			{
				return(0);
            }

			// Returns 1 when the operator cancels the text-version warning.
			rc	= await VerifyTextVersionUpdated();
			if (rc != 0)
			{
				return(0);
            }

            if (DataMissing() == true)
            {
				return(0);
			}

			#region Get distribution list
			// Collects the users who will receive the test.
			TrlDesk_Compact_TestEmail	compacttestemail= new TrlDesk_Compact_TestEmail(context, this);
			DialogResult				dialogresult	= compacttestemail.LaunchAsModalDialog();
			int							intTestCampaignID;

			try
			{
				if (dialogresult != DialogResult.OK)
				{
					return(0);
				}

				// Incremented before the save and before the campaign is built, so the new value
				// appears in the test suffix.
				sqlemailtemplate.TestCount.Data++;

				if (await UpdatesOccurred() == true)
				{
					// Changed content is saved as a copy before the test is built from the stored
					// record.
					SqlResult	sqlresult	= await SaveTemplate(51161);
					if (sqlresult != SqlResult.OK)
					{
						return(0);
					}
				}

				#region Create test campaign
				// Builds the campaign from sqlemailtemplate, not from the controls, so it uses the
				// content as just saved.
				intTestCampaignID	= CreateTestCampaign(compacttestemail.sqluser);
				#endregion Create test campaign
			}
			finally
			{
				compacttestemail.FreeResources();
			}
          #endregion Get distribution list

			#region Instantiate test/spinner window campaign
			// The progress window runs the campaign by id and reports a nonzero ReturnCode on
			// failure.
			TrlDesk_Compact_MailSpin	compactmailspin		= new TrlDesk_Compact_MailSpin(context, null);

			compactmailspin.CampaignID				= intTestCampaignID;
			compactmailspin.SuccessMessage			= "A test run of template \"" + sqlemailtemplate.Name.Text + "\" has been submitted for sending -- thank you!";

			compactmailspin.CloseFormOnError		= true;
			compactmailspin.LaunchAsModalDialog();

			try
			{
				if (compactmailspin.ReturnCode != 0)
				{
					// On failure the window's container is closed and the campaign's stored
					// ErrorMessage is read back for display.
					compactmailspin.formContainer.Close();		// ultimate parent

					compactmailspin.FreeResources();

					#region Display error
					TrlCore_SqlTable_EmailCampaign	sqlemailcampaignError	= new TrlCore_SqlTable_EmailCampaign(context);

					sqlemailcampaignError.SelectColumn(sqlemailcampaignError.ErrorMessage);
					sqlemailcampaignError.SqlRead(null, intTestCampaignID);

					string		strMessage	= sqlemailcampaignError.ErrorMessage.Text;

					ExtDesk_Util.DisplayError(strMessage);

					return(0);
					#endregion Display error
				}
            }
			finally
			{
				compactmailspin.FreeResources();
            }
			#endregion Instantiate test/spinner window campaign

			#region Present post-transaction update
			// Reapplies enable states, then moves focus through the editor to the Test button.
			SetControlsEnableState();
			ctlWebBrowserEditor.Focus();
			ctlTest.Focus();
            #endregion Present post-transaction update

			return(0);
		}
			
		/// <summary>
		///		On attempting close of parent form.
		/// </summary>
		public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
		{
			// ActionCancel has already handled any confirmation, so closing proceeds without a
			// prompt.
			if (CancelInProgress == true)
			{
				return;
			}

			#region Seriousness
			if (context.global.ShutdownRequested_UnableToReconnect == true)
			{
				return;
			}

			// Processing works as a reentrancy guard. While another operation holds it, closing
			// goes ahead without a prompt. The finally block always clears it again.
			if (context.global.Processing == true)
			{
				return;
			}
			context.global.Processing	= true;

			try
			{
				#region Verify intent
				DialogResult	dialogresult;

				dialogresult	= ExtDesk_MessageBox.VerifyIntent
				(
					this
				,	"Any updates to message content will be discarded.  Do you wish to proceed?"
				);

				if (dialogresult == DialogResult.Cancel)
				{
					// Cancelling the prompt keeps the form open by setting Cancel on the closing
					// arguments.
					formclosingeventargs.Cancel	= true;

					return;
				}
				#endregion Verify intent

				OnFormClosing_Cleanup();
				return;
			}
			catch (Exception ex)
			{
				// During a shutdown that cannot reconnect the exception is rethrown; otherwise it
				// is handed to the shared handler and closing continues.
				if (context.global.ShutdownRequested_UnableToReconnect == true)
				{
					throw;
				}

				ExtCore_Util.ProcessException_Core(context, ex);
			}
			finally
			{
				context.global.Processing	= false;
			}
			#endregion Seriousness
		}

		/// <summary>
		///		Load template and set contents after controls are prepared.
		/// </summary>
		protected override async Task<int> PrepareControlsAsync_After()
		{
			#region Clear global variable reference to ensure refresh after an administrative update
			context.global.GetLogonCommittee();
			#endregion Clear global variable reference to ensure refresh after an administrative update

			#region Instantiate SQL table
			sqlemailtemplate					= new TrlCore_SqlTable_EmailTemplate(context);

			// Only these columns are read and written. UpdatesOccurred, SaveTemplate and the
			// delete check rely on Name, Subject, bodies, FilterContent, UseCount and
			// EmailTemplateCopyId being among them.
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.EmailTemplateId);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.Name);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.Subject);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.BodyHtml);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.BodyHtmlLength);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.BodyText);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.BodyTextLength);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.CreateVoterId);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.DateCreated);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.EventId);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.MessageType);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.TestCount);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.UseCount);
			sqlemailtemplate.SelectColumn		(sqlemailtemplate.AutoGenerateTextVersion);
            sqlemailtemplate.SelectColumn       (sqlemailtemplate.EmailTemplateCopyId);
            sqlemailtemplate.SelectColumn       (sqlemailtemplate.FilterContent);

			#region Global high security update
			// The publish column is added under the same condition that creates its checkbox.
			if (context.global.Developer == true)
			{
				if (context.global.sqldatabasePrimary.IsLicense == true)
				{
					sqlemailtemplate.SelectColumn(sqlemailtemplate.PublishForClientUse);
				}
			}
			#endregion Global high security update
            #endregion Instantiate SQL table

            #region Set contents -- 0 = new
            if (TemplateID == 0)
			{
				// A new template always starts with filtering on and with an automatically
				// generated text version.
				await ctlWebBrowserEditor.GetCKEditorAsync(true);

				EditorActive									= true;
				ctlAutoGenerateTextVersion.Checked				= true;
				ctlFilterContent.AssignWithoutFiringEvents		(true);

				this.Text										= "New Template";
			}
			else
			{
				#region Retrieve template
				// A failed read shows an error, but the card still opens with the empty record's
				// values.
				int		rc	= sqlemailtemplate.SqlRead(null, TemplateID);

				if (rc != 0)
				{
					ExtDesk_Util.DisplayError("Template ID " + TemplateID.ToString() + " not found.");
				}
				#endregion Retrieve template

				#region Set contents
				// Both name controls are filled: the editable base box and the bold tool-strip
				// label.
				base.ctlTemplateName.Text						= sqlemailtemplate.Name.Text;
				ctlSubject.Text									= sqlemailtemplate.Subject.Text;

				// The editor is initialized before its HTML is set below, and EditorActive is set
				// in between.
				await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplate.FilterContent.Data);
				EditorActive									= true;

				ctlText.Text									= sqlemailtemplate.BodyText.Text;
				ctlAutoGenerateTextVersion.Checked				= sqlemailtemplate.AutoGenerateTextVersion.Data;

				this.Text										= sqlemailtemplate.Name.Text;
				ctlFilterContent.AssignWithoutFiringEvents(sqlemailtemplate.FilterContent.Data);

				#region Global high security update
				if (context.global.Developer == true)
				{
					if (context.global.sqldatabasePrimary.IsLicense == true)
					{
						ctlPublishForClientUse.CheckBox.Checked	= sqlemailtemplate.PublishForClientUse.Data;
					}
				}
				#endregion Global high security update

				ctlTemplateName.Text							= sqlemailtemplate.Name.Text;

				// The HTML is set last, once the editor is ready.
				await base.SetHtmlAsync							(sqlemailtemplate.BodyHtml.Text);
				#endregion Set contents
			}
			#endregion Set contents -- 0 = new

			#region Clean-up
			// Depends on the buttons created by the tool-strip preparation, which this method
			// dereferences.
			SetControlsEnableState();
			#endregion Clean-up

			return(0);
		}
			
		/// <summary>
		///		Initialize file tool strip lite -- edit and save buttons.
		///	</summary>
		public override void PrepareControls_ToolStripFile_Detail()
		{
			#region Edit
			// SetControlsEnableState toggles these three buttons, so they have to exist before it
			// runs.
			ctlEdit					= ctlToolStripFile.AddButton
			(
				"Edit"
			,	"Enter edit mode so that the template contents can be updated."
			,	ExtDesk_Icon.edit16
			,	OnClick_Edit
			);
			#endregion Edit

			#region Save
			// Wired to the base class Save handler, not to the private OnClick_Save in this class.
			ctlSave_ToolStripButton	= ctlToolStripFile.AddButton
			(
				"Save"
			,	"Save the template"
			,	ExtDesk_Icon.save16
			,	base.OnClick_Save
			);
			#endregion Save

			#region Insert template
			ctlToolStripFile.AddSeparator();

			ctlInsertTemplate		= ctlToolStripFile.AddButton
			(
				"Insert Template"
			,	"Replace the current template contents with the contents of a previously created template."
			,	ExtDesk_Icon.insert_doc16
			,	OnClick_InsertTemplate
			);
			#endregion Insert template
        }
			
		/// <summary>
		///		Prepare the tool strip.
		/// </summary>
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			#region File/Edit items
			base.PrepareToolStrip_FileEdit();
			#endregion File/Edit items

			#region Action items
			ctlDelete					= toolstrip.AddButton
			(
				null
			,	"Delete this email template."
			,	ExtDesk_Icon.delete_x16
			,	OnClick_Delete
			);

			// A template that has not been stored yet cannot be deleted.
			if (TemplateID == 0)
			{
				ctlDelete.Enabled		= false;
			}

			toolstrip.AddSeparator();
			#endregion Action items

			#region Help item
			base.PrepareToolStrip_Help();
			#endregion Help item

			#region Saved copies
			
			toolstrip.AddSeparator();

			ctlSavedCopies				= toolstrip.AddButton
			(
				"Saved Copies"
			,	"List all saved copies, from which you can display or restore a particular copy."
			,	ExtDesk_Icon.sent_mail16
			,	OnClick_SavedCopies
			);

			toolstrip.AddSeparator();
			#endregion Saved copies

			#region Global high security update
			if (context.global.Developer == true)
			{
				if (context.global.sqldatabasePrimary.IsLicense == true)
				{
					// Created only for a developer on a licensed primary database; otherwise the
					// field stays unset.
					ctlPublishForClientUse				= toolstrip.AddCheckBox
					(
						"Publish for Client Use"
					,	"Make this template available for client use."
					);

					toolstrip.AddSeparator();
				}
			}
			#endregion Global high security update

			#region User defined arguments
			// Starts empty; PrepareControlsAsync_After fills it with the template name.
			ctlTemplateName								= toolstrip.AddLabel("", null);
			ctlTemplateName.SetFontBold();
            #endregion User defined arguments

            #region Additional File menu items
            // This menu item calls OnClick_InsertTemplate. SetControlsEnableState enables and
            // disables it together with the Insert Template button.
            MenuitemInsertTrailBlazerTemplate			= base.MenuButton_File.Add
			(
				"Insert template..."
			,	OnClick_InsertTemplate
			);

            base.MenuButton_File.CreateDivider();

			base.MenuButton_File.Add("Save",							OnClick_Save);
			MenuitemSaveAsTemplate						= base.MenuButton_File.Add
			(
				"Save a copy as another template..."
			,	OnClick_SaveTemplate
			);

			base.MenuButton_File.CreateDivider();

			base.MenuButton_File.Add					("Make this template your signature", OnClick_SaveSignature);
			#endregion Additional File menu items

			#region Additional Edit menu items
			// The whole Edit menu is disabled for this card.
			base.MenuButton_Edit.Enabled				= false;
			#endregion Additional Edit menu items
        }
			
		/// <summary>
		///		Restore to a previously saved copy.
		/// </summary>
		public async Task<int> RestoreCopy(int intEmailTemplateCopyID)
		{
			#region Save contents of current template into template copy pre-replacement
			// Changed content is saved as a copy first, so restoring never loses the current
			// version.
			if (await UpdatesOccurred() == true)
			{
				SqlResult		sqlresult	= await SaveTemplate(51159);

				if (sqlresult != SqlResult.OK)
				{
					return(0);
				}
			}
			#endregion Save contents of current template into template copy pre-replacement

			#region Read template copy
			TrlCore_SqlTable_EmailTemplateCopy		sqlemailtemplatecopy	= new TrlCore_SqlTable_EmailTemplateCopy(context);

			sqlemailtemplatecopy.SelectColumn	    (sqlemailtemplatecopy.EmailTemplateCopyId);
			sqlemailtemplatecopy.SelectColumn	    (sqlemailtemplatecopy.BodyHtml);
			sqlemailtemplatecopy.SelectColumn	    (sqlemailtemplatecopy.BodyText);
			sqlemailtemplatecopy.SelectColumn	    (sqlemailtemplatecopy.TimeCreated);
			sqlemailtemplatecopy.SelectColumn	    (sqlemailtemplatecopy.FilterContent);

			// The read result is not checked before the fields are used.
			sqlemailtemplatecopy.SqlRead			(null, intEmailTemplateCopyID);
			#endregion Read template copy

			#region Initialize contents
			// Uses the copy's own filter setting, so the editor is configured the way it was when
			// the copy was made.
			await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplatecopy.FilterContent.Data);
            await base.SetHtmlAsync(sqlemailtemplatecopy.BodyHtml.Text);

			// The subject and name are not part of a copy and stay as they are.
			ctlText.Text										= sqlemailtemplatecopy.BodyText.Text;

			ctlFilterContent.AssignWithoutFiringEvents			(sqlemailtemplatecopy.FilterContent.Data);

			// The baselines become the restored content, so VerifyTextVersionUpdated will measure
			// later edits against it.
			HTMLTextBeforeUpdating								= sqlemailtemplatecopy.BodyHtml.Text;
			TextBeforeUpdating									= sqlemailtemplatecopy.BodyText.Text;
			#endregion Initialize contents

			#region Present results
			// "D" gives the long date and "t" the short time, both in the current culture.
			ExtCore_Util.DisplayResult(context, "This template has been restored from a copy saved on " + sqlemailtemplatecopy.TimeCreated.Data.ToString("D") + " at " + sqlemailtemplatecopy.TimeCreated.Data.ToString("t") + ".");
			#endregion Present results

			return(0);
		}
			
		/// <summary>
		///		Save template, writing a template copy.
		/// </summary>
		/// <param name="intEmailOperationId">
		///		Email operation causing save.
		///	</param>
		public async Task<SqlResult> SaveTemplate(int intEmailOperationId)
		{
			#region Locals
			string								strHtml;
			// The name is trimmed before comparison, so trailing spaces alone never count as a
			// change.
			string								strName				= base.ctlTemplateName.Text.Trim();
			TrlCore_SqlTable_EmailTemplateCopy	sqlemailtemplatecopy= new TrlCore_SqlTable_EmailTemplateCopy(context);

			sqlemailtemplatecopy.SelectAll();
			#endregion Locals

			#region Safety
			// The progress window opened here is always closed by the finally block, even when the
			// transaction fails.
			NewProgressOpen(10);
			NewProgressStep("Saving email template...");
			try
			{
				#endregion Safety

				#region Compare and update
				// The raw editor source is saved, which is also what UpdatesOccurred compares
				// against.
				string		strHtmlx	= await ctlWebBrowserEditor.GetSourceAsync();
				strHtml					= strHtmlx;

				bool						flgUpdated					= false;

				sqlemailtemplate.Name.AssignIfDifferent			(strName, ref flgUpdated);

				sqlemailtemplate.Subject.AssignIfDifferent		(ctlSubject.Text, ref flgUpdated);

				sqlemailtemplate.BodyText.AssignIfDifferent		(ctlText.Text, ref flgUpdated);
				sqlemailtemplate.BodyTextLength.AssignIfDifferent(ctlText.Text.Length, ref flgUpdated);

				sqlemailtemplate.BodyHtml.AssignIfDifferent		(strHtml, ref flgUpdated);
				sqlemailtemplate.BodyHtmlLength.AssignIfDifferent(strHtml.Length, ref flgUpdated);

				sqlemailtemplate.AutoGenerateTextVersion.AssignIfDifferent(ctlAutoGenerateTextVersion.Checked, ref flgUpdated);
				sqlemailtemplate.FilterContent.AssignIfDifferent			(ctlFilterContent.Checked, ref flgUpdated);

				#region Global high security update
				if (context.global.Developer == true)
				{
					if (context.global.sqldatabasePrimary.IsLicense == true)
					{
						sqlemailtemplate.PublishForClientUse.AssignIfDifferent(ctlPublishForClientUse.Checked, ref flgUpdated);
					}
				}
				#endregion Global high security update
				#endregion Compare and update

				if (flgUpdated == true)
				{
					// Remembers the copy reference before the transaction changes it, so a failure
					// can restore it.
					int saveEmailTemplateCopyId = sqlemailtemplate.EmailTemplateCopyId.Data;

					#region Process in a transaction
					SqlResult		sqlresult					= await ProcessTransactionAsync(sqlemailtemplate.sqldatabase, async delegate(ExtCore_SqlConn sqlconn)
					{
						#region Start BEGIN/AUDIT/END transaction management
						// Unlike the delegate path, the audit here uses the table's own id and the
						// record's template id.
						sqlemailtemplate.BeginAuditTran		(sqlconn, sqlemailtemplate.TableId, sqlemailtemplate.EmailTemplateId.Data, "Save email template: " + sqlemailtemplate.GetDescription());
						#endregion Start BEGIN/AUDIT/END transaction management

						#region Write template copy
						sqlemailtemplatecopy.BodyHtml.Text				= strHtml;
						sqlemailtemplatecopy.BodyHtmlLength.Data		= strHtml.Length;
						sqlemailtemplatecopy.BodyText.Text				= this.ctlText.Text;
						sqlemailtemplatecopy.BodyTextLength.Data		= this.ctlText.Text.Length;			
						sqlemailtemplatecopy.EmailTemplateId.Data		= sqlemailtemplate.EmailTemplateId.Data;
						sqlemailtemplatecopy.TimeCreated.Data			= DateTime.Now;
						sqlemailtemplatecopy.CreateVoterId.Data			= context.global.LogonUserIdFromVoterTable;
						// The caller's operation code labels each copy, so copies show which
						// action triggered them.
						sqlemailtemplatecopy.EmailOperationId.Data		= intEmailOperationId;
						sqlemailtemplatecopy.FilterContent.Data			= ctlFilterContent.Checked;

						sqlemailtemplatecopy.SqlInsert					(sqlconn);

						sqlemailtemplate.EmailTemplateCopyId.Data	= sqlemailtemplatecopy.EmailTemplateCopyId.Data;
						#endregion Write template copy

						#region Save email template -- must be after template copy because it saves template copy reference
						sqlemailtemplate.SqlUpdate(sqlconn, sqlemailtemplate.EmailTemplateId.Data);
						#endregion Save email template -- must be after template copy because it saves template copy reference

						#region Commit BEGIN/AUDIT/END transaction management
						sqlemailtemplate.CommitAuditTran	(sqlconn);
						#endregion Commit BEGIN/AUDIT/END transaction management

						return(0);
					});

                    if (sqlresult != SqlResult.OK)
                    {
                        #region Cleanup
                        // On failure the template's in-memory copy reference returns to its
                        // earlier value, so it does not point at a copy that was rolled back.
                        sqlemailtemplate.EmailTemplateCopyId.AssignNullIfZero(saveEmailTemplateCopyId);

						return(SqlResult.Fail);
                        #endregion Cleanup
                    }
					#endregion Process in a transaction

					#region Cleanup
					// The baselines move forward only after a successful commit.
					HTMLTextBeforeUpdating		= strHtml;
					TextBeforeUpdating			= ctlText.Text;
					
					globalDesk.UpdateRowsInRelatedLists(sqlemailtemplate);
				#endregion Cleanup
				}

				// Reached both after a successful write and when nothing changed, so the editor's
				// modified flag is cleared in both cases.
				ctlWebBrowserEditor.Modified = false;

				return SqlResult.OK;
			}
			finally
			{
				NewProgressClose();
			}
		}
			
		/// <summary>
		///		Set up control based upon operator selections or workflow design.
		///	</summary>
		public override void SetControlsEnableState()
		{
			// EditorActive chooses between a fully editable card and a read-only view with Edit as
			// the only action.
			if (EditorActive == true)
			{
				base.ctlTemplateName.ReadOnly				= false;
				ctlSubject.ReadOnly							= false;
				this.ctlText.ReadOnly						= false;
				this.ctlText.BackColor						= Color.White;

				ctlEdit.Enabled								= false;
				ctlSave_ToolStripButton.Enabled				= true;
				ctlInsertTemplate.Enabled					= true;
				MenuitemInsertTrailBlazerTemplate.Enabled	= true;

				#region Set text version of HTML
				#region Text data
				ctlAutoGenerateTextVersion.Enabled			= true;

				// With automatic generation on, the text box is read-only and the Generate button
				// is disabled; with it off, the text can be edited by hand.
				if (ctlAutoGenerateTextVersion.Checked == true)
				{
					ctlGenerateText.Enabled					= false;
					ctlText.ReadOnly						= true;
					ctlText.BackColor						= ctlText.ReadOnlyBackColor;
				}
				else
				{
					ctlGenerateText.Enabled					= true;
					ctlText.ReadOnly						= false;
					ctlText.BackColor						= Color.White;
				}
				#endregion Text data

				#region Merge words
				ctlcomboMergeWords.Enabled					= true;
				#endregion Merge words

                #region Create link control
				// The link control is optional and touched only when it exists.
				if (ctlCreateLink != null)
				{
					ctlCreateLink.Enabled					= true;
				}
				#endregion Create link control

				ctlSave.Enabled								= true;
				ctlSaveAndClose.Enabled						= true;
				#endregion Set text version of HTML
			}
			else
			{
				base.ctlTemplateName.ReadOnly				= true;
				ctlSubject.ReadOnly							= true;
				this.ctlText.ReadOnly						= true;

				ctlEdit.Enabled								= true;
				ctlSave_ToolStripButton.Enabled				= false;
				ctlInsertTemplate.Enabled					= false;
				MenuitemInsertTrailBlazerTemplate.Enabled	= false;

				ctlAutoGenerateTextVersion.Enabled			= false;
				ctlGenerateText.Enabled						= false;
				ctlcomboMergeWords.Enabled					= false;

				if (ctlCreateLink != null)
				{
					ctlCreateLink.Enabled					= false;
				}

				ctlSave.Enabled								= false;
				ctlSaveAndClose.Enabled						= false;
			}

			// Test stays enabled in both modes whenever the button exists.
			if (ctlTest != null)
			{
				this.ctlTest.Enabled					= true;
			}
		}
			
		/// <summary>
		///		Determine whether the template has been updated since it was read.
		///	</summary>
		/// <returns>
		///		true = updates occurred
		///		false = no updates
		/// </returns>
		public async Task<bool> UpdatesOccurred()
		{
			// Checks are ordered from cheap to costly, so name and subject differences return
			// before the editor is queried.
			if (base.ctlTemplateName.Text != sqlemailtemplate.Name.Text)
			{
				return true;
			}

			if (ctlSubject.Text != sqlemailtemplate.Subject.Text)
			{
				return true;
			}

			string			strHtml			= await ctlWebBrowserEditor.GetSourceAsync();
			string			strHtmlStored	= sqlemailtemplate.BodyHtml.Text;
			
			// Only the stored HTML is trimmed at the end. For example, stored "<p>a</p>\n" becomes
			// "<p>a</p>" and matches editor source "<p>a</p>", while trailing whitespace in the
			// editor source still counts as a change.
			strHtmlStored	= strHtmlStored.TrimEnd();

			if (strHtml != strHtmlStored)
			{
				// On an HTML mismatch both versions and their lengths are written to the console.
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("UpdatesOccurred", @"C:\Users\developer\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Email_Writer_Template.CS", 1487) + '\n' + strHtml + ',' + strHtml.Length.ToString() + '\n' + sqlemailtemplate.BodyHtml.Text + ',' + sqlemailtemplate.BodyHtml.Text.Length.ToString());

				return true;
			}

			// Text is trimmed on both sides, so trailing whitespace alone is not a change.
			if (ctlText.Text.TrimEnd() != sqlemailtemplate.BodyText.Text.TrimEnd())
			{
				return true;
			}

			if (ctlFilterContent.Checked != sqlemailtemplate.FilterContent.Data)
			{
				return true;
			}

			return false;
		}
			
		/// <summary>
		///		Validate template name.
		///	</summary>
		/// <returns>
		///		0 = Success
		///		1 = Error
		/// </returns>
		public int ValidateTemplateName()
		{
			#region Locals
			TrlCore_SqlTable_EmailTemplate			sqlemailtemplatex;
			string									strName				= base.ctlTemplateName.Text.Trim();
			#endregion Locals

			#region Name required
			if (strName == "")
			{
				ExtDesk_Util.DisplayError(this, "Please provide a template name.");
				return(1);
            }
			#endregion Name required

            #region Template name must be unique
            // The uniqueness query runs only when the name differs ignoring case. Renaming
            // "Welcome" to "welcome" skips it.
            if (strName.ToLower() != sqlemailtemplate.Name.Text.ToLower())
            {
                sqlemailtemplatex   = new TrlCore_SqlTable_EmailTemplate(context);
				sqlemailtemplatex.SelectColumn		(sqlemailtemplatex.EmailTemplateId);
				// Looks for another template with this name, excluding the current record's own
				// id.
				sqlemailtemplatex.AltWhere			(sqlemailtemplatex.Name,"=",strName);
				sqlemailtemplatex.AltWhereAnd		(sqlemailtemplatex.EmailTemplateId,"<>",sqlemailtemplate.EmailTemplateId.Data);

                int     rc  = sqlemailtemplatex.SqlReadConditional(null);

                // A return code of 0 means a matching row was found, so the name is already taken.
                if (rc == 0)
                {
                    ExtDesk_Util.DisplayError(this, "A template of name \"" + strName + "\" already exists.  Please supply a unique template name.");
                    return(1);
                }
            }
            #endregion  Template name must be unique

            return(0);
		}

		/// <summary>
		///		Verify text version updated.
		/// </summary>
		public async Task<int> VerifyTextVersionUpdated()
		{
			#region Locals
			string		strHtml;
			#endregion Locals

            #region Case -- text version is generated
            // An automatically generated text version cannot fall out of step, so no check is
            // needed.
            if (ctlAutoGenerateTextVersion.Checked == true)
			{
				return(0);
			}
			#endregion Case -- text version is generated

			#region Get HTML
			strHtml		= await ctlWebBrowserEditor.GetSourceAsync();
			#endregion Get HTML

			#region Prompt if conflicting
			// A prompt appears only when the HTML changed since the baseline while the text did
			// not. Editing both, or only the text, passes silently.
			if (strHtml != this.HTMLTextBeforeUpdating)
			{
				if (ctlText.Text == this.TextBeforeUpdating)
				{
					DialogResult	dialogresult	= ExtDesk_MessageBox.VerifyIntent
					(
						this
					,	"You have updated the normal HTML version of this template, but have not updated the text version.  You may want to do so before using this template, as the text version may be inconsistent with the normal HTML version.  Press OK if you'd like to proceed as is.  Press Cancel if you'd like to cancel the operation so that you can update the Text version."
					);
				
					if (dialogresult != DialogResult.OK)
					{
						// Returning 1 tells the caller to stop so that the operator can update the
						// text version.
						return(1);
					}
				}
			}
			#endregion Prompt if conflicting

			return(0);
		}
		#endregion Methods
	}
}
