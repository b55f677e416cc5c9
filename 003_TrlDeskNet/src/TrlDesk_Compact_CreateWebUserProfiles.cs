/*
 * Creates web user profiles for the checked voters in the current list. A voter qualifies only if
 * it has no linked user and has a non-blank email address. After the access checks and a
 * confirmation prompt, the needed voter columns are loaded. Then every row of the voter table is
 * walked under a progress form. For each qualifying voter, a user whose logon id equals the email
 * is looked up. If none is found, a user is inserted, its new id is written back onto the voter,
 * and both changes are committed in one audit transaction per voter.
 */
#region

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

#endregion

namespace TrlDeskNet {
    public class TrlDesk_Compact_CreateWebUserProfiles: TrlDesk_Panel_Process {
        #region Object Properties

        public ExtDesk_RichTextPanel       ctlNote;
        /// <summary>
        /// Not assigned in this class; ActionProcess reads its rows, IncludedCount and column
        /// objects, so the owner must set it before processing.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        #endregion

        #region Methods

        public TrlDesk_Compact_CreateWebUserProfiles(TrlCore_Context context,Control controlOwner): base(context,controlOwner) {
            base.WindowId = 52935;
            base.WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender,EventArgs evArgs) {
            int irow, ierr;
            ExtCore_SqlConn sqlconn = null;
            string desc;
            DialogResult result;
            TrlCore_SqlTable_User sqluser;
            int created_records = 0;

            // Non-developers get an exception rather than a dialog result.
            if (!context.global.Developer) {
                throw new ExtCore_Exception(null,@"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_CreateWebUserProfiles.CS","ActionProcess",35);
            }
            // Only two fixed user ids may go further; everyone else sees a message and gets Abort.
            if (context.global.UserId != 5 && context.global.UserId != 43955) {
                ExtDesk_Util.DisplayError("For the moment, this function is restricted in use to Alex and Sam");
                return  DialogResult.Abort;
                }
            // An empty list returns Cancel before the confirmation prompt is shown.
            if (sqlvoter.ViewRowCount == 0) {
                ExtDesk_Util.DisplayEmptyListError(this);
                return  DialogResult.Cancel;
                }
            // The prompt counts only included rows. The loop below visits every row and filters on
            // RowIncluded itself.
            result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(sqlvoter.IncludedCount + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
            if (result == DialogResult.Cancel) {
                return  DialogResult.Abort;
                }

            // The Open/Close pair brackets the columns the loop reads. If the user cancels the
            // data load, processing stops with Cancel and nothing is written.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.LastFirstMiddleName);
            sqlvoter.EnsureSelected(sqlvoter.UserId);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) {
                return  DialogResult.Cancel;
                }

            // One user table object is reused for every voter; each iteration sets its logon-id
            // condition before reading.
            sqluser = new TrlCore_SqlTable_User(context);
            sqluser.SelectColumn(sqluser.UserId);
            sqluser.SelectColumn(sqluser.AllowAccessProfile);
            sqluser.SelectColumn(sqluser.VoterId);
            sqluser.SelectColumn(sqluser.UserName);
            sqluser.SelectColumn(sqluser.CreateDate);
            sqluser.SelectColumn(sqluser.LogonUserId);

            // The progress form is sized to all rows, but ProgressStep runs only for included rows
            // that loaded without error.
            ProgressOpen(sqlvoter.dtable.Rows.Count);
            try {
                for (irow = 0; irow <= sqlvoter.dtable.Rows.Count - 1; irow++) {
                	// Cancel is checked before each row; profiles already committed for earlier
                	// voters remain.
                	if (ProgressForm.Cancel) {
                        break;
                        }
	                // Rows whose GetData returns nonzero are skipped without a message.
	                ierr = sqlvoter.GetData(irow);
	                if (ierr != 0) {
	                    }
	                else if (sqlvoter.RowIncluded) {
                        ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");
                        // Voters already linked to a user are skipped, as are voters whose email
                        // is blank after trimming. The lookup and the stored logon id use the
                        // email untrimmed.
                        if (sqlvoter.UserId.Data != 0) {
                            }
                        else if (sqlvoter.EmailAddress.Text.Trim() == "") {
                            }
                        else {
                            sqluser.AltWhere(sqluser.LogonUserId, "=", sqlvoter.EmailAddress.Text);

                            // Only a nonzero result leads to an insert; a zero result leaves the
                            // voter unchanged, so no second profile is created for the same logon
                            // id.
                            ierr = sqluser.SqlReadConditional(sqlconn);
                            if (ierr == 0) {
                                }
                            else {
			                    desc = "Create web user profile for " + sqlvoter.GetDescription();
			                    // Each voter gets its own audit transaction, with sqlconn passed
			                    // by ref and reused across voters.
			                    sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, desc);
			                    sqluser.SqlInitialize();
			                    sqluser.AllowAccessProfile.Data = true;
			                    sqluser.VoterId.Data = sqlvoter.ContactId.Data;
			                    sqluser.UserName.Text = sqlvoter.LastFirstMiddleName.Text;
                                sqluser.CreateDate.Data = DateTime.Now;
                                sqluser.LogonUserId.Text = sqlvoter.EmailAddress.Text;
                               
                                sqluser.SqlInsert(sqlconn);
                                // UserId is read back after SqlInsert and stored on the voter, so
                                // a later run skips this voter at the UserId check.
                                sqlvoter.UserId.Data = sqluser.UserId.Data;
                                sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);
			                    sqlvoter.CommitAuditTran(ref sqlconn);
			                    // SetData pushes the updated voter fields back into the current
			                    // row.
			                    sqlvoter.SetData();
                                created_records++;
                                }
			                }
	                    }
	                }
            	}
            finally {
                // Runs even if an insert or update throws, so the progress form is always closed.
                ProgressClose();
                }

            // The count covers only profiles actually inserted, not skipped voters.
            ExtCore_Util.DisplayResult(context, this, "Windows user profiles created for " + created_records + " " + context.global.VoterTitlePlural.ToLower());
            return  DialogResult.OK;
            } //ActionProcess

        /// <summary>
        /// Builds a single read-only note explaining what the process does.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            string s;

            this.Text = "Create Windows user profiles";
            layout.OpenColumn();
            ctlNote = layout.CreateRichTextPanel(300, 80, true);
            layout.CloseColumn();

            s = "This function will create if not currently existing user profile records for all checked voters in the current list.  ";
            s += "For each profile, the email address will be used as the user id, and the password will be left blank.";
            ctlNote.SetText(s);

            } //PrepareControls

        #endregion

        //TrlDesk_Compact_CreateWebUserProfiles
        }
    } //Namespace
