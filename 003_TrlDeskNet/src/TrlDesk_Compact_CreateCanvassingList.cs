/*
 * Builds a canvassing list in the database from the loaded voter rows, with the list options
 * restored from and saved to per-user registry values. PrepareControls lays out the panel, fills
 * the script, assignee group and assignee choices, and restores the saved settings. ActionProcess
 * inserts a list header, optionally orders voters by address and renumbers them, then sends
 * address ids and voter entries in batches of 100 through the TrlCore_SqlProc calls. Each batch
 * runs in its own audit transaction inside ExtDesk_SqlRecovery.Execute. A final transaction sets
 * the list status and assignment rows, and a summary is then shown.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
	////////////////////////////
	// Create canvassing list //
	////////////////////////////
	public class TrlDesk_Compact_CreateCanvassingList : TrlDesk_Panel_Process {
		/// <summary>
		/// Registry keys that carry the panel settings between runs. PrepareControls reads all six.
		/// ActionProcess writes the first four when the header is inserted, and writes the lawn
		/// sign pair only in the final transaction and only when those controls changed.
		/// </summary>
		private const int intRegistry_AssignedScriptId = 48994;
		private const int intRegistry_InitialStatusOpen = 49020;
		private const int intRegistry_GroupByAddress = 48995;
		private const int intRegistry_OddEvenOrder = 48996;
		private const int intRegistry_IncludeLawnSign = 56330;
		private const int intRegistry_LawnSignQuestion = 56329;

		/// <summary>
		/// The header is inserted with the initial status and is moved to Ready or Closed only
		/// after all voter batches. A run that stops partway leaves the header at the initial
		/// status.
		/// </summary>
		private const int intStatusId_Initial = 48952;
		private const int intStatusId_Ready = 48945;
		private const int intStatusId_Closed = 48944;

		///////////////////
		// Class members //
		///////////////////
		private ExtDesk_GroupBox groupbox1 {
			get; set;
		}
		public ExtDesk_TextBox ctlName {
			get; set;
		}
		public ExtDesk_ComboBox ctlScript {
			get; set;
		}

		private ExtDesk_GroupBox groupbox2 {
			get; set;
		}
		public ExtDesk_CheckBox ctlIncludeLawnSignSection {
			get; set;
		}
		public ExtDesk_TextBox ctlLawnSignQuestion {
			get; set;
		}

		private ExtDesk_GroupBox groupbox3 {
			get; set;
		}
		public ExtDesk_CheckBox ctlGroupByAddress {
			get; set;
		}
		public ExtDesk_CheckBox ctlOddEvenOrder {
			get; set;
		}
		public ExtDesk_CheckBox ctlInitialStatusOpen {
			get; set;
		}

		private ExtDesk_GroupBox groupbox4 {
			get; set;
		}
		public ExtDesk_ComboBox ctlAssigneeGroup {
			get; set;
		}
		public ExtDesk_CheckedListPanel ctlAssignee {
			get; set;
		}
		public ExtDesk_Button ctlAddAssignee {
			get; set;
		}

		/// <summary>
		/// Read but never assigned in this class, so it must be set before ActionProcess runs. Its
		/// view rows are the voters that go onto the list.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter {
			get; set;
		}
		/// <summary>
		/// ActionProcess creates this table and the next two fresh on every run. It creates
		/// sqllistaddress only when grouping by address.
		/// </summary>
		public TrlCore_SqlTable_ListHeader sqllistheader {
			get; set;
		}
		public TrlCore_SqlTable_ListVoter sqllistvoter {
			get; set;
		}
		public TrlCore_SqlTable_ListAssignment sqllistassignment {
			get; set;
		}
		public TrlCore_SqlTable_ListAddress sqllistaddress {
			get; set;
		}

		public TrlDesk_Compact_CreateCanvassingList(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner) {
			WindowId = 51592;
			WindowPreferenceVersion = 1;
		}
		/// <summary>
		/// Returns Abort for a blank name. Returns Cancel if the data load is cancelled, no
		/// connection opens, or any recovery block reports Fail. Otherwise it returns OK after
		/// showing the summary.
		/// </summary>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs) {
			int intScriptId, intRecordsCreated, intIndex;
			// Batch size for both procedure calls. In the address phase it is also the step
			// between starting sequences, so batches start at 1, 101, 201 and so on.
			int intCallInterval = 100;
			DateTime datetimeNow = DateTime.Now;
			int intSequenceAddress = 0;
			StringBuilder sbList;
			string strName, strDescription;
			// Counts the voter entries queued for the list. This is the number reported in the
			// summary.
			int intSequence = 0;
			int intCount = 0;
			int intRow;
			int intListHeaderID;
			ExtDesk_ListBoxItem listboxitem;
			int intAddressId;
			int intSequenceVoter = 0;
			DataRow datarow;
			ExtCore_ArrayList arrlistRows = null;
			ExtCore_ArrayList arrlistAddressIds = null;
			ExtCore_SqlConn sqlconn;
			SqlResult rc = SqlResult.OK;

			// A whitespace-only name is rejected before anything is disabled or loaded.
			if (ctlName.Text.Trim() == "") {
				ExtDesk_Util.DisplayError("Please supply a list name.");
				return DialogResult.Abort;
			}

			//////////////////////////////////////////////
			// Read the Person table into memory first. //
			//////////////////////////////////////////////
			groupbox1.Enabled = false;
			groupbox2.Enabled = false;
			groupbox3.Enabled = false;
			groupbox4.Enabled = false;

			// Open/Close bracket the column requests so the voter data holds at least these
			// columns. Contact id and the name parts feed the entry strings and the progress text.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.LastName);
			sqlvoter.EnsureSelected(sqlvoter.FirstName);
			sqlvoter.EnsureSelected(sqlvoter.MiddleName);

			// Sequence and the home address columns are needed only for walk-list ordering and for
			// the contact-address-sequence entries.
			if (ctlGroupByAddress.Checked) {
				sqlvoter.EnsureSelected(sqlvoter.Sequence);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.AddressId);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetName);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetNumber);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetFraction);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
				sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.County);
			}

			sqlvoter.EnsureDataPresentClose();
			// A cancelled load returns before any database write.
			if (sqlvoter.EnsureDataPresentCancelled)
				return DialogResult.Cancel;

			/////////////////////////////////////////////
			// Get the voters in walk-list order along //
			// with the list of their address ids.     //
			/////////////////////////////////////////////
			if (ctlGroupByAddress.Checked) {
				// Returns the rows in walk-list order and, through the out argument, the address
				// ids that the address batches walk. The odd/even checkbox is passed straight
				// through.
				arrlistRows = sqlvoter.GetVoterListInWalkListOrder(ctlOddEvenOrder.Checked, false, out arrlistAddressIds);

				sqllistaddress = new TrlCore_SqlTable_ListAddress(context);
				sqllistaddress.SelectAll();
			}

			sqllistheader = new TrlCore_SqlTable_ListHeader(context);
			sqllistheader.SelectAll();

			sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
			sqllistvoter.SelectAll();

			sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);
			sqllistassignment.SelectAll();

			// A null connection aborts before the header is written.
			sqlconn = OpenBulkConnection(sqlvoter.sqldatabase, "Create canvassing list");
			if (sqlconn == null)
				return DialogResult.Cancel;

			////////////////////////////////////////////////////////////////////////////
			// Use a transaction to prevent deadlocks on inserting/updating audit log //
			////////////////////////////////////////////////////////////////////////////
			try {
				// First transaction: inserts the header, which supplies the ListHeaderId that
				// every later batch uses, and saves four settings. Those writes stay committed
				// even if later batches fail.
				rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
					sqllistheader.BeginAuditTran(sqlconn, 0, 0, null);

					sqllistheader.Description.Text = ctlName.Text;

					// -1 means no script. The blank first entry added by LoadScript carries id -1,
					// so choosing it leaves ScriptAttributeId unset.
					intScriptId = -1;
					if (ctlScript.SelectedIndex != -1)
						intScriptId = ctlScript.GetId();
					if (intScriptId != -1)
						sqllistheader.ScriptAttributeId.Data = intScriptId;

					sqllistheader.DateCreated.Data = datetimeNow;
					sqllistheader.ListStatusId.Data = intStatusId_Initial;

					// When unchecked, the lawn sign fields are left at their initialized values.
					if (ctlIncludeLawnSignSection.Checked) {
						sqllistheader.IncludeLawnSignQuestion.Data = true;
						sqllistheader.LawnSignQuestion.Text = ctlLawnSignQuestion.Text;
					}
					sqllistheader.SqlInsert(sqlconn);

					ExtCore_User.SetRegistryInt(context, sqlconn, intRegistry_AssignedScriptId, 0, intScriptId);
					ExtCore_User.SetRegistryBool(context, sqlconn, intRegistry_InitialStatusOpen, 0, ctlInitialStatusOpen.Checked);
					ExtCore_User.SetRegistryBool(context, sqlconn, intRegistry_GroupByAddress, 0, ctlGroupByAddress.Checked);
					ExtCore_User.SetRegistryBool(context, sqlconn, intRegistry_OddEvenOrder, 0, ctlOddEvenOrder.Checked);

					sqllistheader.CommitAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
						, "Created List Header: " + sqllistheader.GetDescription());
					return SqlResult.OK;
				});
				if (rc == SqlResult.Fail)
					return DialogResult.Cancel;

				/////////////////////////////////////////////
				// Number the voters in walk-list order    //
				/////////////////////////////////////////////
				if (ctlGroupByAddress.Checked) {
					// Gives each walk-order row a Sequence from 1 upward, so the third row gets 3.
					// SetData stores the value back, and the voter loop below reads it into the
					// entry string.
					for (intIndex = 0; intIndex < arrlistRows.Count; intIndex++) {
						datarow = (DataRow)arrlistRows[intIndex];
						sqlvoter.GetData(datarow);
						intSequenceVoter++;
						sqlvoter.Sequence.Data = intSequenceVoter;
						sqlvoter.SetData();
					}
				}

				sbList = new StringBuilder(4000);

				//////////////////////////////////////
				// Create list address sequences    //
				//                                  //
				// With deadlock logic              //
				//////////////////////////////////////
				if (ctlGroupByAddress.Checked) {
					Reset(arrlistRows.Count);
					sbList.Clear();
					intCount = 0;
					intSequenceAddress = 1;

					intIndex = 0;
					// Zero address ids are skipped. Every 100 non-zero ids are flushed with their
					// starting sequence. For example, 250 ids produce calls starting at 1 (100
					// ids), 101 (100 ids) and then 201 (50 ids) in the trailing call below.
					while (intIndex < arrlistAddressIds.Count) {
						Step("Processing " + intIndex + " of " + arrlistAddressIds.Count + " addresses...");

						intAddressId = (int)arrlistAddressIds[intIndex];
						if (intAddressId != 0) {
							ExtCore_StringBuilder.AppendList_Integer(context, sbList, intAddressId);
							intCount++;
							if (intCount == intCallInterval) {
								rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
									sqllistheader.BeginAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
										, "Loading List: " + sqllistheader.GetDescription());
									intRecordsCreated = TrlCore_SqlProc_CreateCanvasAddressRecord.Call(context, sqlconn, sqllistheader.ListHeaderId.Data, intSequenceAddress, sbList.ToString());
									sqllistheader.CommitAuditTran(sqlconn);
									return SqlResult.OK;
								});
								// Breaking on Fail leaves the unsent ids in sbList. The rc check
								// below keeps them from being sent.
								if (rc == SqlResult.Fail)
									break;

								sbList.Clear();
								intCount = 0;
								intSequenceAddress += intCallInterval;
							}
						}

						intIndex++;
					}

					// Sends the last partial batch, if any, unless an earlier batch failed.
					if (rc != SqlResult.Fail && sbList.Length != 0) {
						rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
							sqllistheader.BeginAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
								, "Loading List: " + sqllistheader.GetDescription());
							intRecordsCreated = TrlCore_SqlProc_CreateCanvasAddressRecord.Call(context, sqlconn, sqllistheader.ListHeaderId.Data, intSequenceAddress, sbList.ToString());
							sqllistheader.CommitAuditTran(sqlconn);
							return SqlResult.OK;
						});
					}
					if (rc == SqlResult.Fail)
						return DialogResult.Cancel;
				}

				// The voter phase walks every view row, not only the walk-order rows, and filters
				// them below.
				Reset(sqlvoter.ViewRowCount);
				sbList.Clear();
				intCount = 0;

				for (intRow = 0; intRow < sqlvoter.ViewRowCount; intRow++) {
					// Cancelling stops the loop, but rc is still not Fail. The queued entries are
					// flushed and the list is finished with the voters added so far.
					if (CancelFlag) {
						break;
					}

					sqlvoter.GetDataThruView(intRow);

					Step("Processing " + sqlvoter.GetLastFirstMiddle() + "...");

					// Excluded rows are skipped. When grouping, voters with no home address id are
					// skipped too, because no address record exists for them.
					if (!sqlvoter.RowIncluded) {
						continue;
					}

					if (ctlGroupByAddress.Checked)
						if (sqlvoter.sqladdressHome.AddressId.Data == 0)
							continue;

					////////////////////////////////////////////////////////////
					// Add this person as contact-address-sequence.           //
					//                                                        //
					// Without address-ordering, the address id is 0 and the  //
					// voters are numbered in view order.                     //
					////////////////////////////////////////////////////////////
					strName = "";
					// Builds "contact-address-sequence". Contact 512 at address 77 with Sequence 3
					// gives "512-77-3". Without grouping it gives "512-0-n", where n is a running
					// counter that starts at 1 because the renumbering loop did not run.
					strName += sqlvoter.ContactId.Data;
					strName += "-";
					if (ctlGroupByAddress.Checked) {
						strName += sqlvoter.sqladdressHome.AddressId.Data;
						strName += "-";
						strName += sqlvoter.Sequence.Data;
					}
					else {
						strName += "0-";
						intSequenceVoter++;
						strName += intSequenceVoter;
					}

					ExtCore_StringBuilder.AppendList(context, sbList, strName);
					intCount++;
					// Each entry carries its own sequence, so this procedure gets no starting
					// number, unlike the address phase.
					if (intCount == intCallInterval) {
						rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
							sqllistheader.BeginAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
								, "Loading List: " + sqllistheader.GetDescription());
							intRecordsCreated = TrlCore_SqlProc_CreateCanvasVoterRecord.Call(context, sqlconn, sqllistheader.ListHeaderId.Data, sbList.ToString());
							sqllistheader.CommitAuditTran(sqlconn);
							return SqlResult.OK;
						});
						if (rc == SqlResult.Fail) {
							break;
						}

						sbList.Clear();
						intCount = 0;
					}

					intSequence++;
				}

				if (rc != SqlResult.Fail && sbList.Length != 0) {
					rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
						sqllistheader.BeginAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
							, "Loading List: " + sqllistheader.GetDescription());
						intRecordsCreated = TrlCore_SqlProc_CreateCanvasVoterRecord.Call(context, sqlconn, sqllistheader.ListHeaderId.Data, sbList.ToString());
						sqllistheader.CommitAuditTran(sqlconn);
						return SqlResult.OK;
					});
				}
				if (rc == SqlResult.Fail)
					return DialogResult.Cancel;

				////////////////////////////////////////////////////////////////
				// Set the status and the assignments of the finished list.   //
				////////////////////////////////////////////////////////////////
				rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate () {
					sqllistheader.BeginAuditTran(sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data
						, "List Created: " + sqllistheader.GetDescription());

					intListHeaderID = sqllistheader.ListHeaderId.Data;
					sqllistheader.SqlInitialize();

					if (ctlInitialStatusOpen.Checked)
						sqllistheader.ListStatusId.Data = intStatusId_Ready;
					else
						sqllistheader.ListStatusId.Data = intStatusId_Closed;

					// Each checked assignee gets one assignment row. Right after the reset,
					// PrimaryListAssignmentId reads 0, so the first row inserted becomes the
					// primary assignment.
					for (intIndex = 0; intIndex < ctlAssignee.Items.Count; intIndex++) {
						listboxitem = ctlAssignee.GetItem(intIndex);

						if (!listboxitem.Checked)
							continue;

						sqllistassignment.SqlInitialize();
						sqllistassignment.ListHeaderId.Data = intListHeaderID;
						sqllistassignment.DateAssigned.Data = datetimeNow;
						sqllistassignment.AssignedToContactId.Data = listboxitem.ID;

						sqllistassignment.SqlInsert(sqlconn);

						if (sqllistheader.PrimaryListAssignmentId.Data == 0)
							sqllistheader.PrimaryListAssignmentId.Data = sqllistassignment.ListAssignmentId.Data;
					}

					sqllistheader.SqlUpdate(sqlconn, intListHeaderID);

					// The lawn sign settings are saved only when the checkbox differs from its
					// checkpoint or the question text was modified since PrepareControls set them.
					if (ctlIncludeLawnSignSection.IsUpdated_Unbound() || ctlLawnSignQuestion.Modified) {
						ExtCore_User.SetRegistryBool(context, sqlconn, intRegistry_IncludeLawnSign, ctlIncludeLawnSignSection.Checked);
						ExtCore_User.SetRegistry(context, sqlconn, intRegistry_LawnSignQuestion, ctlLawnSignQuestion.Text);
					}

					sqllistheader.CommitAuditTran(sqlconn, 0, 0, null);
					return SqlResult.OK;
				});
				if (rc == SqlResult.Fail)
					return DialogResult.Cancel;
			}
			finally {
				// Closes the connection on every path out of the try, including the early Cancel
				// returns.
				sqlconn.Close();
			}

			// Uses the plural voter title in lower case, followed by the count from the voter
			// loop.
			strDescription = "List \"" + ctlName.Text + "\" created -- contains " + intSequence + " " + context.@global.VoterTitlePlural.ToLower() + ".";

			// Closed lists get an extra note telling the user to open the list before using it.
			if (!ctlInitialStatusOpen.Checked)
				strDescription += "\r\n\r\n\r\nThe status is not currently set to OPEN.  If you intend to use this list immediately, you will need to set the Status to OPEN from the Canvass List screen.";

			ExtCore_Util.DisplayResult(context, this, strDescription);

			return DialogResult.OK;
		}
		/// <summary>
		/// Adds every user returned by GetUsers unchecked, keyed by contact id. ActionProcess
		/// writes that id as AssignedToContactId.
		/// </summary>
		public void LoadAssignee() {
			TrlCore_SqlTable_User sqluser;
			int intCount;
			string strName;

			sqluser = context.@global.GetUsers(true);

			for (intCount = 0; intCount < sqluser.dtable.Rows.Count; intCount++) {
				sqluser.GetData(intCount);

				strName = sqluser.sqlvoter.GetLastFirstMiddle();
				ctlAssignee.AddFull(strName, sqluser.sqlvoter.ContactId.Data, false);
			}
		}
		/// <summary>
		/// Loads the groups ordered by name. PrepareControls then selects index 0 and makes the box
		/// read-only, so new assignees go into the first group by name.
		/// </summary>
		public void LoadAssigneeGroup() {
			TrlCore_SqlTable_ListAssigneeGroup sqllistassigneegroup;
			int intCount;

			sqllistassigneegroup = new TrlCore_SqlTable_ListAssigneeGroup(context);
			sqllistassigneegroup.SelectColumn(sqllistassigneegroup.ListAssigneeGroupId);
			sqllistassigneegroup.SelectColumn(sqllistassigneegroup.Name);

			sqllistassigneegroup.SetOrder(sqllistassigneegroup.Name);
			sqllistassigneegroup.SqlLoad(null);

			ctlAssigneeGroup.BeginUpdate();
			try {
				for (intCount = 0; intCount < sqllistassigneegroup.dtable.Rows.Count; intCount++) {
					sqllistassigneegroup.GetData(intCount);

					ctlAssigneeGroup.Add(sqllistassigneegroup.Name.Text, sqllistassigneegroup.ListAssigneeGroupId.Data);
				}
			}
			finally {
				ctlAssigneeGroup.EndUpdate();
			}
		}
		/// <summary>
		/// Lists only folder attributes flagged as canvassing scripts, ordered by name and then id.
		/// </summary>
		public void LoadScript() {
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute;

			int intCount;

			sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);
			sqlvoterattribute.Where(sqlvoterattribute.IsFolder, "=", "1");
			sqlvoterattribute.WhereAnd(sqlvoterattribute.CanvassingScript, "=", "1");

			sqlvoterattribute.SetOrder(sqlvoterattribute.AttributeName, sqlvoterattribute.AttributeId);
			sqlvoterattribute.SqlLoad(null);

			ctlScript.BeginUpdate();
			try {
				// The blank entry with id -1 matches the registry default and the "no script"
				// value in ActionProcess.
				ctlScript.Add("", -1);
				for (intCount = 0; intCount < sqlvoterattribute.dtable.Rows.Count; intCount++) {
					sqlvoterattribute.GetData(intCount);

					ctlScript.Add(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
				}
			}
			finally {
				ctlScript.EndUpdate();
			}
		}
		/// <summary>
		/// Checking enables the question and resets it to the default text. Unchecking disables it
		/// and clears it.
		/// </summary>
		public void OnCheckedChanged_IncludeLawnSignSection(object sender, EventArgs eventargs) {
			if (ctlIncludeLawnSignSection.Checked) {
				ctlLawnSignQuestion.Enabled = true;
				ctlLawnSignQuestion.Assign("Lawn Sign?");
			}
			else {
				ctlLawnSignQuestion.Enabled = false;
				ctlLawnSignQuestion.Assign("");
			}
		}
		/// <summary>
		/// Picks a voter in a modal dialog and rejects one whose id is already in the panel.
		/// Otherwise it inserts an assignee row in the selected group in its own audit transaction
		/// and adds the voter to the panel as checked.
		/// </summary>
		public void OnClickNew_Assignee(object sender, EventArgs eventargs) {
			TrlDesk_Compact_FindVoter dialog;
			TrlCore_SqlTable_ListAssignee sqllistassignee;
			int intVoterID;
			ExtCore_SqlConn sqlconn = null;

			dialog = new TrlDesk_Compact_FindVoter(context, this);

			dialog.LaunchAsModalDialog();
			try {
				if (dialog.DialogResult == DialogResult.Cancel)
					return;

				intVoterID = dialog.VoterID;

				ExtDesk_ListBoxItem listboxitem = ctlAssignee.FindItem(intVoterID);
				if (listboxitem != null) {
					ExtDesk_Util.DisplayError(context.@global.VoterTitle + "\"" + dialog.sqlvoter.GetLastFirstMiddle() + "\"" + " already in list");
					return;
				}

				sqllistassignee = new TrlCore_SqlTable_ListAssignee(context);
				sqllistassignee.SelectAll();

				sqllistassignee.BeginAuditTran(ref sqlconn, 0, 0, null);
				sqllistassignee.ListAssigneeGroupId.Data = ctlAssigneeGroup.GetId();
				sqllistassignee.VoterId.Data = intVoterID;
				sqllistassignee.SqlInsert(sqlconn);
				sqllistassignee.CommitAuditTran(ref sqlconn, sqllistassignee.TableId, sqllistassignee.ListAssigneeId.Data
					, "Created List Assignee Record");

				ctlAssignee.AddFullInSequence(dialog.sqlvoter.GetLastFirstMiddle(), intVoterID, true);
				ctlAssignee.ShowAll();
			}
			finally {
				// Releases the dialog on every exit, including cancel and the duplicate case.
				dialog.FreeResources();
			}
		}
		/// <summary>
		/// Builds the four groups in one column and then restores each setting from the registry.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
			Text = "Create Canvassing List";

			layout.OpenSection();
			layout.OpenColumn();

			groupbox1 = layout.OpenGroup();
			ctlName = layout.CreateTextBox("List Name", 200, 255);
			ctlScript = layout.CreateComboBox("Script", 200, 255);
			layout.CloseGroup();

			groupbox2 = layout.OpenGroup();
			ctlIncludeLawnSignSection = layout.CreateCheckBox("Include lawn sign section", 300);
			ctlLawnSignQuestion = layout.CreateTextBox("Question:", layout.intLabelWidthDefault, 200, 40, 255, true);
			layout.CloseGroup();

			groupbox3 = layout.OpenGroup();
			ctlGroupByAddress = layout.CreateCheckBox("Group by Address", 300);
			// Pulls each checkbox 5 units up to tighten the spacing between the stacked boxes.
			layout.y -= 5;
			ctlOddEvenOrder = layout.CreateCheckBox("Odd/Even Address Order", 300);
			layout.y -= 5;
			ctlInitialStatusOpen = layout.CreateCheckBox("Set Initial Status to Open", 300);
			layout.CloseGroup();

			groupbox4 = layout.OpenGroup();
			ctlAssigneeGroup = layout.CreateComboBox("Assignee Group", 200, 255);
			layout.CreateLabel("Assigned To", layout.intLabelWidth);
			ctlAssignee = layout.CreateCheckedListPanel(200, 100);
			layout.CloseGroup();

			layout.CloseColumn();
			layout.CloseSection();

			// Gives the four groups a common width.
			layout.SyncWidths(groupbox1, groupbox2, groupbox3, groupbox4);

			IncludeProgressBar = true;

			LoadScript();
			ctlScript.AutoSizeDropDownWidth();
			// A missing value gives -1, which selects the blank script entry.
			int intRegisteredScriptId = ExtCore_User.GetRegistryInt(context, intRegistry_AssignedScriptId, 0, -1);
			ctlScript.SetIndex_Id(intRegisteredScriptId);

			ctlInitialStatusOpen.Checked = ExtCore_User.GetRegistryBool(context, intRegistry_InitialStatusOpen, false);
			// Defaults when nothing is saved: group by address and odd/even order on, initial
			// status open off.
			ctlGroupByAddress.Checked = ExtCore_User.GetRegistryBool(context, intRegistry_GroupByAddress, true);
			ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, intRegistry_OddEvenOrder, true);

			bool flag = ExtCore_User.GetRegistryBool(context, intRegistry_IncludeLawnSign, true);
			ctlIncludeLawnSignSection.Checked = flag;
			// The checkpoint records the restored state as the baseline that IsUpdated_Unbound
			// compares against in ActionProcess.
			ctlIncludeLawnSignSection.Checkpoint();

			string LawnSignQuestion = ExtCore_User.GetRegistry(context, intRegistry_LawnSignQuestion, "Lawn Sign?");
			ctlLawnSignQuestion.Text = LawnSignQuestion;
			ctlLawnSignQuestion.Checkpoint();

			// The handler is registered after the restore, so restoring the checkbox does not
			// overwrite the saved question text.
			ctlIncludeLawnSignSection.RegisterCheckedChanged(OnCheckedChanged_IncludeLawnSignSection);

			LoadAssigneeGroup();
			ctlAssigneeGroup.SelectedIndex = 0;
			ctlAssigneeGroup.ReadOnly = true;

			LoadAssignee();
		}
		/// <summary>
		/// Hides the show-selected-only button before PrepareAfter finishes setting up the assignee
		/// panel.
		/// </summary>
		public override void PrepareControls_After() {
			ctlAssignee.ShowSelectedOnlyButton = false;

			ctlAssignee.PrepareAfter();
		}
	}
}
