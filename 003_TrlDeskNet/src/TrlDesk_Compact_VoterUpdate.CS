using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Threading.Tasks;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_VoterUpdate : TrlDesk_Panel_Process
    {
        private bool FlgCancel = false;
        private bool RowUpdated;

        private ExtCore_ArrayList ArrayListCheckBoxes;
        private ExtDesk_CheckedListPanel ctlOperation;
        private ExtDesk_Label ctlLabel;
        private ExtDesk_ProgressBar ctlProgress;
        public TrlCore_SqlTable_Log sqllog;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlDesk_Compact_VoterUpdate(TrlCore_Context context,
                          Control core_controlOwner)
            : base(context, core_controlOwner)
        {
            ArrayListCheckBoxes = new ExtCore_ArrayList(context);
            WindowId = 51887;
            WindowPreferenceVersion = 1;
            TreeNodeImage = ExtDesk_Icon.contact16a;
        }

        public override async Task<int> ActionCancel()
        {
            if (ProcessingActionButton)
            {
                FlgCancel = true;
                return 0;
            }

            StandardCancel();
            return 0;
        }

        public override DialogResult ActionProcess(object sender,
                           EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;
            int intRowsUpdated = 0;
            int intRowsRead = 0;
            int intCount;
            string strMessageBox;
            ExtCore_SqlConn sqlconnSelect = null;

            strMessageBox = "All " + context.global.VoterTitlePlural.ToLower() + " in database may potentially be updated.  Do you wish to proceed?";
            if (ExtDesk_MessageBox.VerifyIntent(this, strMessageBox) == DialogResult.Cancel) return DialogResult.Abort;


            // First, see if any of the operations are internal log changes.  If so, 
            for (int x = 0; x < ctlOperation.Items.Count; x++)
            {
                ExtDesk_ListBoxItem lbi = (ExtDesk_ListBoxItem)ctlOperation.Items[x];
                if (lbi.Checked)
                {
                    if (lbi.Text == "[Internal] Move Prism Log Hours to UserDecimal001 field")
                    {
                        ActionProcess_Logs();
                        return DialogResult.OK;
                    }
                    else
                    {
                        ExtCore_Console.WriteLine(context,
                            ExtCore_Debug.GetSourceLoc() + " list box item " + lbi.Text);
                    }
                }
            }

            Button_Process.Enabled = false;
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlconnSelect = sqlvoter.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false);

            sqlvoter.SelectColumn(sqlvoter.ContactId);

            // Go through checked box database select startup
            for (int i = 0; i < ctlOperation.Items.Count; i++)
            {
                ExtDesk_ListBoxItem lbi = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                if (lbi.Checked)
                {
                    ExtCore_Tuple tuple = (ExtCore_Tuple)lbi.Tag;
                    ExtCore_Delegate_NoParms delegateSelect = (ExtCore_Delegate_NoParms)tuple.Object1;
                    delegateSelect();
                }
            }

            sqlvoter.CreateDataTable();

            intCount = sqlvoter.GetCountNet20(sqlconnSelect, out sqlvoter.SPID);
            ctlProgress.Minimum = 0;
            ctlProgress.Maximum = intCount;
            ctlProgress.Value = 0;

            sqlvoter.OpenReader(sqlconnSelect);

            try
            {
                sqlvoter.BeginAuditTran(100,
                        ref sqlconn, 0, 0, "Mass update of all " + 
                        context.global.VoterTitlePlural.ToLower());

                while (sqlvoter.ReadNext(sqlconnSelect))
                {
                    if (FlgCancel) break;
                    RowUpdated = false;
                    for (int i = 0; i < ctlOperation.Items.Count; i++)
                    {
                        ExtDesk_ListBoxItem lbi = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                        if (lbi.Checked)
                        {
                            ExtCore_Tuple tuple = (ExtCore_Tuple)lbi.Tag;
                            ExtCore_Delegate_SqlConn delegateUpdate = (ExtCore_Delegate_SqlConn)tuple.Object2;
                            delegateUpdate(sqlconn);
                        }
                    }

                    if (RowUpdated)
                    {
                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                        intRowsUpdated++;
                    }

                    ctlProgress.PerformStep();
                    ExtCore_Application.DoEvents(context);
                    intRowsRead++;
                    ctlLabel.Text = ExtCore_Int32.GetFormatted(context, intRowsRead) + " of " + ExtCore_Int32.GetFormatted(context, intCount) + " records processed, " + ExtCore_Int32.GetFormatted(context, intRowsUpdated) + " records updated.";
                }

                sqlvoter.CommitAuditTran(ref sqlconn);
            }

            finally
            {
                sqlvoter.CloseReader(sqlconnSelect);
                sqlconnSelect.Close();
                sqlvoter.sqldatabase.ProgressControlSet = null;
                FlgCancel = false;
                Button_Process.Enabled = true;
            }

            MessageBox.Show("Operation complete -- " + intRowsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");

            return DialogResult.OK;
        }

        public DialogResult ActionProcess_Logs()
        {
            ExtCore_SqlConn sqlconn = null;
            int intRowsUpdated = 0;
            int intRowsRead = 0;
            int intCount;
            ExtCore_SqlConn sqlconnSelect = null;

            Button_Process.Enabled = false;
            sqllog = new TrlCore_SqlTable_Log(context);
            sqlconnSelect = sqllog.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false);

            // Go through checked box database select startup
            for (int i = 0; i < ctlOperation.Items.Count; i++)
            {
                ExtDesk_ListBoxItem lbi = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                if (lbi.Checked)
                {
                    ExtCore_Tuple tuple = (ExtCore_Tuple)lbi.Tag;
                    ExtCore_Delegate_NoParms delegateSelect = (ExtCore_Delegate_NoParms)tuple.Object1;
                    delegateSelect();
                }
            }

            sqllog.CreateDataTable();

            intCount = sqllog.GetCountNet20(sqlconnSelect, out sqllog.SPID);
            ctlProgress.Minimum = 0;
            ctlProgress.Maximum = intCount;
            ctlProgress.Value = 0;

            sqllog.OpenReader(sqlconnSelect);

            try
            {
                sqllog.BeginAuditTran(100, ref sqlconn, 0, 0, "Copy Log note hours into UserDecimal001");

                while (sqllog.ReadNext(sqlconnSelect))
                {
                    if (sqllog.Content.Text == "") continue;
                    if (FlgCancel) break;
                    RowUpdated = false;
                    for (int i = 0; i < ctlOperation.Items.Count; i++)
                    {
                        ExtDesk_ListBoxItem lbi = (ExtDesk_ListBoxItem)ctlOperation.Items[i];
                        if (lbi.Checked)
                        {
                            ExtCore_Tuple tuple = (ExtCore_Tuple)lbi.Tag;
                            ExtCore_Delegate_SqlConn delegateUpdate = (ExtCore_Delegate_SqlConn)tuple.Object2;
                            delegateUpdate(sqlconn);
                        }
                    }

                    if (RowUpdated)
                    {
                        sqllog.SqlUpdate(sqlconn, sqllog.OwnerId.Data);
                        sqllog.CheckpointIfLimitReached(ref sqlconn);
                        intRowsUpdated++;
                    }

                    ctlProgress.PerformStep();
                    ExtCore_Application.DoEvents(context);
                    intRowsRead++;
                    ctlLabel.Text = ExtCore_Int32.GetFormatted(context, intRowsRead) + " of " + ExtCore_Int32.GetFormatted(context, intCount) + " records processed, " + ExtCore_Int32.GetFormatted(context, intRowsUpdated) + " records updated.";
                }

                sqllog.CommitAuditTran(ref sqlconn);
            }

            finally
            {
                sqllog.CloseReader(sqlconnSelect);
                sqlconnSelect.Close();
                sqllog.sqldatabase.ProgressControlSet = null;
                FlgCancel = false;
                Button_Process.Enabled = true;
            }

            MessageBox.Show("Operation complete -- " + intRowsUpdated.ToString() + " logs updated.");

            return DialogResult.OK;
        }

        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_Form winformLaunching;

            context = (TrlCore_Context)sender.GetContext();

            winformLaunching = new TrlDesk_Compact_VoterUpdate(context, (Control)sender);
            winformLaunching.LaunchAsModalDialog();
            winformLaunching.FreeResources();
        }

        public void LoadOperations()
        {
            LoadOperations_Detail("Correct ContributorTypeId", 22814,
                    Select_CorrectContributorTypeId, Update_CorrectContributorTypeId);
            LoadOperations_Detail("Fix Phone Number Fields", 23014,
                    Select_FixPhone, Update_FixPhone);
            if (context.global.Developer)
            {
                LoadOperations_Detail("[Internal] Clear Bounced/Unsubscribed Flags", 23152,
                        Select_ClearBouncedAndUnsubscribedFlags, Update_ClearBouncedAndUnsubscribedFlags);
                LoadOperations_Detail("[Internal] Move Affidavit Number to Set VoterID Numbers", 25306,
                        Select_VoterIDNumber, Update_VoterIDNumber);
                LoadOperations_Detail("[Internal] Set Default Display Addresses", 21735,
                        Select_FixDefaultDisplayAddress, Update_SetDefaultDisplayAddress);
                LoadOperations_Detail("[Internal] Trim Employee ID", 22552,
                        Select_TrimEmployeeID, Update_TrimEmployeeID);
                LoadOperations_Detail("[Internal] Remove Leading 0 on SOS Voter", 103712,
                        Select_DropLeading0VoterNumber, Update_DropLeading0VoterNumber);
            }
        }
        public void LoadOperations_Detail(string strLabel,
                               int intId,
                               ExtCore_Delegate_NoParms delegateSelect,
                               ExtCore_Delegate_SqlConn delegatesqlconnUpdate)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, delegateSelect, delegatesqlconnUpdate);
            ctlOperation.AddFull(strLabel, 
                            intId, 
                            tuple,
                            false);
        }

        public void OnCheckCountChanged(Object sender, EventArgs eventargs)
        {
            if (ctlOperation.CheckCount == 0) Button_Process.Enabled = false;
            else Button_Process.Enabled = true;
        }
        protected override void PrepareControls(ExtDesk_Panel core_panel,
                               ExtDesk_Layout layout)
        {
            Text = context.global.VoterTitle + " Update Utility";

            layout.OpenSection();

            layout.OpenColumn();

            layout.y += 5;

            ExtDesk_GroupPanel panel = layout.OpenGroupPanel("Operation",
                            ExtDesk_Icon.user_properties24, 500, 150);

            layout.y += 5;

            ctlOperation = layout.CreateCheckedListPanel(450, 120);
            LoadOperations();
            ctlOperation.PrepareAfter();

            ctlOperation.AnchorAllSides();

            layout.CloseGroupPanel();
            panel.HeaderOnly = true;
            panel.AnchorAllSides();

            layout.CloseColumn();

            layout.CloseSection();

            layout.OpenSection();

            layout.OpenColumn();

            layout.y += 3;

            panel = layout.OpenGroupPanel("Progress",
                            ExtDesk_Icon.progress_bar_24, 500, 90);

            layout.y += 5;

            ctlProgress = layout.CreateProgressBar(260, 12);
            ctlProgress.Step = 1;

            layout.NewLine();

            layout.y += 5;

            ctlLabel = layout.CreateLabel("Waiting for operation selection...", 260, 40);

            layout.NewLine();

            layout.CloseGroupPanel();
            panel.HeaderOnly = true;
            panel.AnchorAllButTop();


            layout.CloseColumn();

            layout.CloseSection();

            Button_Process.Enabled = false;

            ctlOperation.RegisterCheckedCountChanged(OnCheckCountChanged);

            Button_Cancel.Extension.PerformLockProcessing = false;
        }
        public void PrepareData()
        {
        }

        public void Select_ClearBouncedAndUnsubscribedFlags()
        {
            sqlvoter.EnsureSelected(sqlvoter.EmailBounced);
            sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailBounced);
            sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
        }
        public void Select_CorrectContributorTypeId()
        {
            sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
        }
        public void Select_DropLeading0VoterNumber()
        {
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
        }
        public void Select_FixDefaultDisplayAddress()
        {
            sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
            sqlvoter.EnsureSelected(sqlvoter.DefaultDisplayAddressType);
        }
        public void Select_FixPhone()
        {
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusFax);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
            sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
            sqlvoter.EnsureSelected(sqlvoter.PhoneFax);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirect);

            sqlvoter.EnsureSelected(sqlvoter.PhoneAltExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusFaxExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneCellExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneFaxExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2Ext);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirectExt);
        }
        public void Select_MovePrismLogHours()
        {
            sqllog.EnsureSelected(sqllog.LogId);
            sqllog.EnsureSelected(sqllog.OwnerId);
            sqllog.EnsureSelected(sqllog.Content);
            sqllog.EnsureSelected(sqllog.LogTypeId);
            sqllog.EnsureSelected(sqllog.UserDecimal001);
        }

        public void Select_TrimEmployeeID()
        {
            sqlvoter.EnsureSelected(sqlvoter.EmployeeId);
        }
        public void Select_VoterIDNumber()
        {
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.AffidavitNumber);
        }


        public void Update_ClearBouncedAndUnsubscribedFlags(ExtCore_SqlConn sqlconn)
        {
            bool flgChanged = false;

            sqlvoter.EmailBounced.AssignIfDifferent(false, ref flgChanged);
            sqlvoter.EmailUnsubscribed.AssignIfDifferent(false, ref flgChanged);
            sqlvoter.AltEmailBounced.AssignIfDifferent(false, ref flgChanged);
            sqlvoter.AltEmailUnsubscribed.AssignIfDifferent(false, ref flgChanged);

            if (flgChanged) RowUpdated = true;
        }

        public void Update_CorrectContributorTypeId(ExtCore_SqlConn sqlconn)
        {
            if (sqlvoter.ContributorTypeId.Data == 0)
            {
                sqlvoter.ContributorTypeId.Data = 1;
                RowUpdated = true;
            }
        }
        public void Update_DropLeading0VoterNumber(ExtCore_SqlConn sqlconn)
        {
            string strNumber = sqlvoter.VoterNumber.Text.Trim();

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " voter number before " + strNumber);

            strNumber = strNumber.TrimStart(new Char[] { '0' });
            sqlvoter.VoterNumber.AssignIfDifferent(strNumber, ref RowUpdated);

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " voter number after " + sqlvoter.VoterNumber.Text);
        }

        public void Update_FixPhone(ExtCore_SqlConn sqlconn)
        {
            Update_FixPhone_Detail(sqlvoter.PhoneAlt, sqlvoter.PhoneAltExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneBusFax, sqlvoter.PhoneBusFaxExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneBus, sqlvoter.PhoneBusExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneCell, sqlvoter.PhoneCellExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneFax, sqlvoter.PhoneFaxExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneHome, sqlvoter.PhoneHomeExt, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneAlt2, sqlvoter.PhoneAlt2Ext, ref RowUpdated);
            Update_FixPhone_Detail(sqlvoter.PhoneBusDirect, sqlvoter.PhoneBusDirectExt, ref RowUpdated);
        }

        public void Update_FixPhone_Detail(ExtCore_DescString descstr,
            ExtCore_DescString descstrExtension, ref bool flgUpdate)
        {
            string strNew, strExt;

            strNew = ExtCore_Phone.GetStoredFromUnknownFormat(context, descstr.Text, out strExt);
            if (strNew != descstr.Text)
            {
                if (strExt != "") descstr.Text = strNew.Substring(0, strNew.LastIndexOf(strExt));
                else descstr.Text = strNew;
                flgUpdate = true;
            }

            if (descstrExtension.Text.TrimEnd() == "(   )    -")
            {
                descstrExtension.Text = "";
                flgUpdate = true;
            }

            if (strExt != "")
            {
                descstrExtension.Text = "x" + strExt + " " + descstrExtension.Text;
                descstrExtension.Text = descstrExtension.Text.TrimEnd();
                flgUpdate = true;
            }
        }

        public void Update_MovePrismLogHours(ExtCore_SqlConn sqlconn)
        {
            string strText;
            bool flgError;
            decimal decHours;

            decHours = 0;

            // For this to be valid, the log type must be one of the 
            // Prism 44395-44400 types, or the voting type

            if ((sqllog.LogTypeId.Data == 44395
                || sqllog.LogTypeId.Data == 44396
                || sqllog.LogTypeId.Data == 44397
                || sqllog.LogTypeId.Data == 44398
                || sqllog.LogTypeId.Data == 44399
                || sqllog.LogTypeId.Data == 44400
                )
                || sqllog.LogTypeId.Data == 8
                )
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " log id = " + sqllog.LogId.Data.ToString());
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " log text = " + sqllog.Content.Text);
                try
                {
                    strText = sqllog.Content.Text.Trim();
                    decHours = ExtCore_Decimal.Parse(context, strText, out flgError);
                    if (!flgError) sqllog.UserDecimal001.Data = decHours;
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " dec after = " + decHours.ToString());

                }
                finally
                {
                }
                RowUpdated = true;
            }
        }

        public void Update_SetDefaultDisplayAddress(ExtCore_SqlConn sqlconn)
        {
            if (sqlvoter.AddressDefaultDisplayId.Data != 0) return;


            // There is no default display address.
            // If there is only 1 address assigned, proceed.
            TrlCore_SqlTable_VoterAddress sqladdress = new TrlCore_SqlTable_VoterAddress(context, true);
            sqladdress.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
            if (sqladdress.dtable.Rows.Count != 1) return;


            // There is 1 row only.  We can set that as the default display address
            sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;


            // Find an available address type to use
            if (sqladdress.Flag_MainWork.Data) sqlvoter.DefaultDisplayAddressType.Data = 3;
            else if (sqladdress.Flag_OtherWork.Data) sqlvoter.DefaultDisplayAddressType.Data = 4;
            else if (sqladdress.Flag_MainHome.Data) sqlvoter.DefaultDisplayAddressType.Data = 1;
            else if (sqladdress.Flag_OtherHome.Data) sqlvoter.DefaultDisplayAddressType.Data = 2;
            else
            {
                // No address type can be set; something is not right.
                // This will fail in a database check, so that will show "right" at least
            }


            // Update the default address flag for the selected address
            sqladdress.Flag_DefaultDisplay.Data = true;
            sqladdress.SqlUpdate(sqlconn, sqladdress.ContactAddressId.Data);
            RowUpdated = true;
        }

        public void Update_TrimEmployeeID(ExtCore_SqlConn sqlconn)
        {
            string strNew = sqlvoter.EmployeeId.Text.Trim();
            sqlvoter.EmployeeId.AssignIfDifferent(strNew, ref RowUpdated);
        }
        public void Update_VoterIDNumber(ExtCore_SqlConn sqlconn)
        {
            sqlvoter.VoterNumber.AssignIfDifferent(sqlvoter.AffidavitNumber, ref RowUpdated);
        }


        public override void VerifyParameters()
        {
        }
    }
}
