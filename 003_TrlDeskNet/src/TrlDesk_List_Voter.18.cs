/*
 * Menu handlers for the voter list panel that run batch edits over the rows of sqlvoter's current
 * view, plus a few small actions. The batch handlers share one sequence: refuse an empty view, ask
 * the user to confirm, load the columns they use inside an
 * EnsureDataPresentOpen/EnsureDataPresentClose pair, then walk the rows with a progress form that
 * a finally block closes. Each row is loaded into sqlvoter's current-record buffer, so the fields
 * read after a load describe that row only until the next load. The name-splitting handlers commit
 * each changed row in its own audit transaction, while the unsubscribe and organization handlers
 * share one transaction across the batch and checkpoint it as they go.
 */
namespace TrlDeskNet {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms; 
	using System.Data;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	public	partial class	TrlDesk_List_Voter : TrlDesk_Panel_List {

		//	PROPERTIES ..................................................

//	None

		//	LIST METHODS -- HANDLERS --------------------------------

		public	void	OnClickSplitFirstName( object	sender, System.EventArgs	evArgs ) {

			// Splits FirstName into first and middle names through sqlvoter.SplitFirstName, for
			// included rows with ContributorTypeId 1 that have a last and a first name but no
			// middle name. sqlconn starts null and is passed by ref to each per-row audit
			// transaction.
			int	xcount						= 0;
			string	xmsg;
			bool	wr;
			ExtCore.ExtCore_SqlConn			sqlconn	= null;


			// An empty view is reported and the handler ends before any prompt or data loading.
			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			xmsg	= "For all included " +  context.global.VoterTitlePlural.ToLower() + " in the current list, "
						+ " first names will be split where appropriate into first and middle names."
						+ "  Do you wish to proceed?";

			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			// Every column read or written in the loop is selected here in one open/close pair, so
			// that rows loaded later in the loop carry them.
			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();

			// The progress bar is sized to all view rows, not only included ones, because
			// ProgressStep runs before the inclusion filters.
			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				for (int xrow = 0; xrow < sqlvoter.ViewRowCount; xrow++) {

					sqlvoter.GetDataThruView(xrow);
					this.ProgressStep();
					// Cancelling stops the loop at this row; rows already split stay committed,
					// since each was committed on its own, and the summary below still reports
					// them.
					if (this.ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}
					// Only rows whose ContributorTypeId is exactly 1 are changed; any other value
					// skips the row without a write.
					if (sqlvoter.ContributorTypeId.Data != 1) {
						continue;
					}

					// The counts shown are taken before this row is handled: at xrow 5 with 2
					// splits done so far it reads 5 processed, 2 updates.
					xmsg	= "Splitting first names -- " + xrow.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + xcount.ToString() + " updates occurred.";
					ProgressMessage(xmsg);

					// A row needs a last name, a first name and an empty middle name; a row whose
					// middle name is already set is left alone so that value is not overwritten.
					if (sqlvoter.LastName.Text == "")
						continue;

					if (sqlvoter.FirstName.Text == "")
						continue;

					if (sqlvoter.MiddleName.Text != "")
						continue;

					// SplitFirstName works on the current buffer; a false result skips the row, so
					// nothing is written or counted for it.
					wr	= sqlvoter.SplitFirstName();

					if (wr == false)
						continue;

					xmsg = "Split " + context.global.VoterTitle + " First Name: " + sqlvoter.GetDescription();
					// Each split row gets its own audit transaction, whose message is built with
					// GetDescription after the split has changed the buffer.
					sqlvoter.BeginAuditTran(/* ref */ ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, xmsg);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					// SetData runs only after SqlUpdate returns, still inside the transaction that
					// CommitAuditTran then closes; an exception in between skips the commit and
					// leaves through the finally block.
					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(/* ref */ ref sqlconn);

					xcount++;

				}
			} finally {
				// The finally block closes the progress form on cancel, normal end or exception;
				// the summary below runs only when no exception escaped.
				this.ProgressClose();
			}

			xmsg = "Split operation complete, names updated for " + xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
			ExtCore.ExtCore_Util.DisplayResult(context, xmsg);

			return;
		}

		public	void	OnClickSplitFirstName_hasSuffix_Prefix( object	sender, System.EventArgs	evArgs ) {

			// Moves a title or suffix found inside FirstName into the Title and Suffix fields,
			// using ExtCore_Util.ExtractNameParts_LastorFirst_SuffixPrefix. The three output
			// strings are declared once and reused across rows through ref.
			int			xcount				= 0;
			string		xmsg				= "";
			string		xFirst				= "";
			string		xSuffix				= "";
			string		xTitle				= "";
			bool		xupdated			= false;
			ExtCore.ExtCore_SqlConn			sqlconn	= null;

			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			xmsg	= "For all included " +  context.global.VoterTitlePlural.ToLower() + " in the current list, "
						+ " first names will be split where appropriate into Firstand Suffix or Title.  Do you wish to proceed?";

			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.Suffix);
				sqlvoter.EnsureSelected(sqlvoter.Title);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();

			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				for (int xrow = 0; xrow < sqlvoter.ViewRowCount; xrow++) {

					sqlvoter.GetDataThruView(xrow);
					// xupdated is reset for each row so a change found on an earlier row cannot
					// cause a write here.
					xupdated = false;

					this.ProgressStep();
					if (this.ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}
					if (sqlvoter.ContributorTypeId.Data != 1) {
						continue;
					}

					xmsg	= "Splitting names -- " + xrow.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + xcount.ToString() + " updates occurred.";
					ProgressMessage(xmsg);

					if (sqlvoter.FirstName.Text == "")
						continue;

					// The extractor fills the first-name part, the title and the suffix through
					// ref parameters from the current FirstName text.
					ExtCore.ExtCore_Util.ExtractNameParts_LastorFirst_SuffixPrefix( context, sqlvoter.FirstName.Text, ref xFirst, ref xTitle, ref xSuffix);

					// FirstName is replaced whenever the extracted part differs from it, even when
					// that part is empty.
					if (xFirst != sqlvoter.FirstName.Text ) {
						sqlvoter.FirstName.Text = xFirst;
						xupdated = true;
					}

					// Suffix and Title are written only when the extractor found one, so a stored
					// value is never cleared; a found suffix equal to the stored one causes no
					// write either.
					if ( xSuffix != "" ) {
						if ( xSuffix != sqlvoter.Suffix.Text ) {
							sqlvoter.Suffix.Text = xSuffix;
							xupdated = true;
						}
					}

					if ( xTitle != "" ) {
						if ( xTitle != sqlvoter.Title.Text ) {
							sqlvoter.Title.Text = xTitle;
							xupdated = true;
						}
					}

					// A row is written only if at least one of the three fields changed.
					if (xupdated == false )
						continue;

					xmsg = "Split " + context.global.VoterTitle + " First Name: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(/* ref */ ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, xmsg);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(/* ref */ ref sqlconn);

					xcount++;

				}
			} finally {
				this.ProgressClose();
			}

			xmsg = "Split operation complete, names updated for " + xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
			ExtCore.ExtCore_Util.DisplayResult(context, xmsg);

			return;
		}

		public	void	OnClickSplitLastName_hasSuffix_Prefix( object	sender, System.EventArgs	evArgs ) {

			// Same scheme as the first-name variant, applied to LastName; here an empty extracted
			// last name is ignored, so LastName is never blanked.
			int			xcount				= 0;
			string		xmsg				= "";
			string		xLast				= "";
			string		xSuffix				= "";
			string		xTitle				= "";
			bool		xupdated			= false;
			ExtCore.ExtCore_SqlConn			sqlconn	= null;

			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			xmsg	= "For all included " +  context.global.VoterTitlePlural.ToLower() + " in the current list, "
						+ " last names will be split where appropriate into Last and Suffix or Title.  Do you wish to proceed?";

			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.Suffix);
				sqlvoter.EnsureSelected(sqlvoter.Title);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();

			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				for (int xrow = 0; xrow < sqlvoter.ViewRowCount; xrow++) {

					sqlvoter.GetDataThruView(xrow);
					xupdated = false;

					this.ProgressStep();
					if (this.ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}
					if (sqlvoter.ContributorTypeId.Data != 1) {
						continue;
					}

					xmsg	= "Splitting names -- " + xrow.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + xcount.ToString() + " updates occurred.";
					ProgressMessage(xmsg);

					if (sqlvoter.LastName.Text == "")
						continue;

					ExtCore.ExtCore_Util.ExtractNameParts_LastorFirst_SuffixPrefix( context, sqlvoter.LastName.Text, ref xLast, ref xTitle, ref xSuffix);

					if ( xLast != "" ) {
						if (xLast != sqlvoter.LastName.Text ) {
							sqlvoter.LastName.Text = xLast;
							xupdated = true;
						}
					}

					if ( xSuffix != "" ) {
						if ( xSuffix != sqlvoter.Suffix.Text ) {
							sqlvoter.Suffix.Text = xSuffix;
							xupdated = true;
						}
					}

					if ( xTitle != "" ) {
						if ( xTitle != sqlvoter.Title.Text ) {
							sqlvoter.Title.Text = xTitle;
							xupdated = true;
						}
					}

					if (xupdated == false )
						continue;

					// The audit message says Last Name so the audit trail tells this handler's
					// writes apart from the first-name splits.
					xmsg = "Split " + context.global.VoterTitle + " Last Name: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(/* ref */ ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, xmsg);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(/* ref */ ref sqlconn);

					xcount++;

				}
			} finally {
				this.ProgressClose();
			}

			xmsg = "Split operation complete, names updated for " + xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
			ExtCore.ExtCore_Util.DisplayResult(context, xmsg);

			return;
		}

		public	void	OnClickSplitLastNameForQuarevia( object	sender, System.EventArgs	evArgs ) {

			// Splits a lone LastName into first and last names and a title via
			// SplitLastNameForQuarevia, only for included rows of type 1 that have a last name and
			// no first name, middle name or title.
			int	xcount						= 0;
			string	xmsg;
			bool	wr;
			ExtCore.ExtCore_SqlConn			sqlconn	= null;


			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			xmsg	= "For all included " +  context.global.VoterTitlePlural.ToLower() + " in the current list, "
						+ " last names will be split where appropriate into first and last names; and titles."
						+ "  Do you wish to proceed?";

			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.Title);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();

			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				for (int xrow = 0; xrow < sqlvoter.ViewRowCount; xrow++) {

					sqlvoter.GetDataThruView(xrow);
					this.ProgressStep();
					if (this.ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}
					if (sqlvoter.ContributorTypeId.Data != 1) {
						continue;
					}

					xmsg	= "Splitting last names -- " + xrow.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + xcount.ToString() + " updates occurred.";
					ProgressMessage(xmsg);

					// These guards limit the split to records whose whole name sits in LastName;
					// any filled first, middle or title field skips the row.
					if (sqlvoter.LastName.Text == "")
						continue;

					if (sqlvoter.FirstName.Text != "")
						continue;

					if (sqlvoter.MiddleName.Text != "")
						continue;

					if (sqlvoter.Title.Text != "")
						continue;

					wr	= sqlvoter.SplitLastNameForQuarevia();

					if (wr == false)
						continue;

					xmsg = "Split " + context.global.VoterTitle + " Last Name: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(/* ref */ ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, xmsg);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(/* ref */ ref sqlconn);

					xcount++;

				}
			} finally {
				this.ProgressClose();
			}

			xmsg = "Split operation complete, names updated for " + xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
			ExtCore.ExtCore_Util.DisplayResult(context, this, xmsg);

			return;
		}

		public	void	OnClickSplitLastNameForHSReunion( object	sender, System.EventArgs	evArgs ) {

			// Splits a lone LastName into first, last and prior last names via
			// SplitLastNameHSReunion; rows with a first, middle or prior last name already set are
			// skipped.
			int		xcount						= 0;
			string	xmsg;
			bool	wr;
			ExtCore.ExtCore_SqlConn			sqlconn	= null;


			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}

			xmsg	= "For all included " +  context.global.VoterTitlePlural.ToLower() + " in the current list, "
						+ " last names will be split where appropriate into first, last, and prior last names."
						+ "  Do you wish to proceed?";

			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.ContactId);
				sqlvoter.EnsureSelected(sqlvoter.LastName);
				sqlvoter.EnsureSelected(sqlvoter.FirstName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.MiddleName);
				sqlvoter.EnsureSelected(sqlvoter.PriorLastName);
				sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();

			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				for (int xrow = 0; xrow < sqlvoter.ViewRowCount; xrow++) {

					sqlvoter.GetDataThruView(xrow);
					this.ProgressStep();
					if (this.ProgressForm.Cancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}
					if (sqlvoter.ContributorTypeId.Data != 1) {
						continue;
					}

					xmsg	= "Splitting last names -- " + xrow.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + xcount.ToString() + " updates occurred.";
					ProgressMessage(xmsg);

					if (sqlvoter.LastName.Text == "")
						continue;

					if (sqlvoter.FirstName.Text != "")
						continue;

					if (sqlvoter.MiddleName.Text != "")
						continue;

					if (sqlvoter.PriorLastName.Text != "")
						continue;

					wr	= sqlvoter.SplitLastNameHSReunion();

					if (wr == false)
						continue;

					xmsg = "Split " + context.global.VoterTitle + " Last Name: " + sqlvoter.GetDescription();
					sqlvoter.BeginAuditTran(/* ref */ ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, xmsg);

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					sqlvoter.SetData();

					sqlvoter.CommitAuditTran(/* ref */ ref sqlconn);

					xcount++;

				}
			} finally {
				this.ProgressClose();
			}

			xmsg = "Split operation complete, names updated for " + xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
			ExtCore.ExtCore_Util.DisplayResult(context, this, xmsg);

			return;
		}

		public	void	OnClickUnsubscribe( object	sender, System.EventArgs	evArgs ) {

			// Clears the newsletter list flags and sets the unsubscribed flags for both email
			// addresses of each included row, writing all rows under one shared audit transaction.
			ExtCore.ExtCore_SqlConn	xconn				= null;
			bool					wr;
			int						xcount				= 0;

			string	xmsg	= "This function will unsubscribe (that is set the unsubscribed flag to true and the subscribed flad to false) all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.  Do you wish to proceed?";
			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue == DialogResult.Cancel)
				return;

			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}


			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
				sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
				sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
				sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
				sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
				sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
			 sqlvoter.EnsureDataPresentClose();

			// If the user cancelled the column load, the handler ends before any progress form or
			// transaction is opened.
			if (sqlvoter.EnsureDataPresentCancelled)
				return;

			this.ProgressOpen(sqlvoter.ViewRowCount);

			try {
				// One audit transaction covers the whole batch; it opens inside the try so the
				// finally block still closes the progress form if it throws, and xconn goes by ref
				// so the call can open it.
				sqlvoter.BeginAuditTran(100, /* ref */ ref xconn, 0, 0, "Unsubscribe " + context.global.VoterTitlePlural + " from Newsletter");

				for (int xx = 0; xx < sqlvoter.ViewRowCount; xx++) {

					sqlvoter.GetDataThruView(xx);
					// The message shows the zero-based index of the row being handled against the
					// view count, so the first row reads 0 of 250 for a 250-row view.
					ProgressMessage(xx.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
					// A cancel breaks out to CommitAuditTran, so rows updated before the cancel
					// are committed.
					if (this.ProgressCancel) {
						break;
					}

					if (sqlvoter.RowIncluded == false) {
						continue;
					}

					wr = false;

					// wr records whether this row actually changed; flags already cleared or set
					// leave it false, so such rows are neither written nor counted.
					if (sqlvoter.EmailListFlag.Data == true) {
						sqlvoter.EmailListFlag.Data = false;
						wr = true;
					}

					// The unsubscribed flag is set only when that address is filled, while the
					// list flag is cleared whether or not an address exists.
					if (sqlvoter.EmailAddress.Text != "") {
						if (sqlvoter.EmailUnsubscribed.Data == false) {
							sqlvoter.EmailUnsubscribed.Data = true;
							wr = true;
						}
					}

					if (sqlvoter.AltEmailListFlag.Data == true) {
						sqlvoter.AltEmailListFlag.Data = false;
						wr = true;
					}

					if (sqlvoter.AltEmailAddress.Text != "") {
						if (sqlvoter.AltEmailUnsubscribed.Data == false) {
							sqlvoter.AltEmailUnsubscribed.Data = true;
							wr = true;
						}
					}

					if (wr == true) {
						sqlvoter.SqlUpdate(xconn, sqlvoter.ContactId.Data);
						// After each write the connection may be checkpointed, which is why xconn
						// is passed by ref again.
						sqlvoter.CheckpointIfLimitReached(ref xconn);
						xcount++;
					}

					ProgressStep();

				}

				sqlvoter.CommitAuditTran(/* ref */ ref xconn);

			
			}  finally {
				this.ProgressClose();
			}

			ExtCore.ExtCore_Util.DisplayResult(context, this, xcount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " unsubscribed."); 

			return;
		}

		public	void	OnClickUpdate( object	sender, System.EventArgs evArgs ) {

			// Applies the panel's changes first and only then returns OK to the parent form, so
			// the parent sees the applied state.
			OnClickApply(sender, evArgs);
			ReturnToParentForm(DialogResult.OK);

			return;
		}

		public	void	OnClickUpdateOrgAdHoc( object	sender, System.EventArgs	evArgs ) {

			// Sets OrgTypeId on the organization linked to each included contact when it is 0,
			// under one audit transaction with checkpoints.
			ExtCore.ExtCore_SqlConn			xconn				= null;
			int						xcount				= 0;


			if (sqlvoter.ViewRowCount == 0 ) {
				TrlCore.TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}


			string	xmsg	= "This routine will perform an ad-hoc update on the Organization records linked to the Contact records.  Do you wish to proceed?";
			DialogResult		xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			// Both prompts require an explicit OK; any other answer, not only Cancel, ends the
			// handler.
			if (xcontinue != DialogResult.OK)
				return;

			xmsg	= "You'll want to review 'TrlCore/List/Voter.OnClickUpdateOrgAdHoc before proceeding.  Do you wish to proceed?";
			xcontinue = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, xmsg);
			if (xcontinue != DialogResult.OK)
				return;


			sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
				sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgTypeId);
			sqlvoter.EnsureDataPresentClose();

			if (sqlvoter.EnsureDataPresentCancelled)
				return;

			// Unlike the other handlers, this one walks every row of the underlying data table
			// rather than the view, loading each with GetData.
			this.ProgressOpen(sqlvoter.dtable.Rows.Count);

			try {
				sqlvoter.BeginAuditTran(100, /* ref */ ref xconn, 0, 0, "Mass ad-hoc update");


				for (int xrow = 0; xrow < sqlvoter.dtable.Rows.Count; xrow++) {

					// A nonzero result from GetData skips that row.
					int	xx = sqlvoter.GetData(xrow);
					if (xx != 0)
						continue;

					if (this.ProgressCancel) {
						break;
					}


					if (sqlvoter.RowIncluded == false)
						continue;

					// Only organizations whose OrgTypeId is still 0 are changed; a row with any
					// nonzero type is left alone.
					if (sqlvoter.sqlorg.OrgTypeId.Data != 0)
						continue;

					sqlvoter.sqlorg.OrgTypeId.Data = 47838;
					// The write goes through sqlorg keyed by OrgId, so it updates the organization
					// record rather than the contact; xcount counts these writes.
					sqlvoter.sqlorg.SqlUpdate(xconn, sqlvoter.sqlorg.OrgId.Data);
					xcount++;

					sqlvoter.CheckpointIfLimitReached(ref xconn);

					ProgressStep();

				}

				sqlvoter.CommitAuditTran(/* ref */ ref xconn);


			}  finally {
				this.ProgressClose();
			}


			ExtCore.ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + xcount.ToString() + " contacts updated."); 

			return;
		}
		
		public	void	OnClickUpdateWithFECInfo( object sender, System.EventArgs evArgs ) {

			// Allowed only when the database is the license database; otherwise an error is shown
			// and no form is created.
			if (sqlvoter.sqldatabase.IsLicense == false) {
				ExtDeskNet.ExtDesk_Util.DisplayError("This function is used only with the License database.");
				return;
			}

			// The dialog gets this panel's sqlvoter so it works on the same loaded list;
			// FreeResources runs once the modal dialog has closed.
			TrlDesk_Compact_UpdateVotersWithFecInfo	xform = new TrlDesk_Compact_UpdateVotersWithFecInfo(context, this);
			xform.sqlvoter = sqlvoter;

			xform.LaunchAsModalDialog();
			xform.FreeResources();

			return;
		}

		public	void	OnClickUseIcon_attach16( object sender, System.EventArgs evArgs ) {

			// Sets the shared search icon on globalDesk and confirms with a message; no list data
			// is touched.
			base.globalDesk.ActiveSearchIcon = ExtDeskNet.ExtDesk_Icon.attach_16;

			ExtCore.ExtCore_Util.DisplayResult(context, this, "context.global.ActiveSearchIcon set" );

			return;
		}

	}

}
