/*
 * Collects check printing options: an x and y calibration offset, a check format, and which fields
 * to print. These are loaded from registry values under the Check_5166_Quality key, and
 * ActionProcess_SaveParameters writes them back there. When IsBatch is set before PrepareControls,
 * two triple formats are added to the format list. Batch mode also adds a column with a starting
 * check number, a summary label built by SetBatchCheckLabel from BatchCount, BatchAccountName and
 * BatchBankName, and an agreement box that ActionProcess requires. The summary is rebuilt when the
 * starting number or the format changes, except while Initializing is set.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_PrintCheck : TrlDesk_Panel_Process
    {
        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
        /// <summary>
        /// Must be set before PrepareControls. It decides which formats are offered, whether the
        /// batch controls are created, and whether ActionProcess checks ctlIAgree.
        /// ctlStartingCheckNumber, ctlBatchPrintLabel and ctlIAgree exist only in batch mode.
        /// </summary>
        public bool IsBatch = false;
        public int BatchCount = 0;
        /// <summary>
        /// Only the initial value of the starting check box. SetBatchCheckLabel later reads the
        /// box, not this field.
        /// </summary>
        public int BatchStartingCheck = 0;
        public string BatchAccountName = "";
        public string BatchBankName = "";

        ExtDesk_CheckBox ctlAccountNumber;
        ExtDesk_CheckBox ctlBankName;
        ExtDesk_CheckBox ctlCheckMemo;
        ExtDesk_CheckBox ctlCheckNumber;
        ExtDesk_CheckBox ctlIAgree;
        ExtDesk_CheckBox ctlPayeeAddress;
        ExtDesk_CheckBox ctlPayerName;

        ExtDesk_ComboBox ctlCheckFormat;

        public ExtDesk_IntegerBox ctlStartingCheckNumber;

        ExtDesk_Label ctlBatchPrintLabel;
        /// <summary>
        /// Calibration offset lists; their entries come from PrepareControls_CalibrateCheck.
        /// </summary>
        ExtDesk_ListBox ctlInt_x;
        ExtDesk_ListBox ctlInt_y;
        ExtDesk_PictureBox PictureBox1;

        public TrlDesk_Compact_PrintCheck(
                TrlCore_Context context,
                System.Windows.Forms.Control controlOwner
            ) : base(context, controlOwner)
        {
            this.WindowId = (int)TrlCore_Enum_CompactWin.PrintCheck;
            this.WindowPreferenceVersion = 1;
        }

        public override System.Windows.Forms.DialogResult ActionProcess(
                Object sender,
                EventArgs evArgs
            )
        {
            // Settings are saved before the batch agreement check, so they are stored even when
            // Abort is returned.
            this.ActionProcess_SaveParameters();

            if (this.IsBatch)
            {
                // In batch mode, an unchecked agreement box shows a message and returns Abort;
                // every other path returns OK.
                if (!this.ctlIAgree.Checked)
                {
                    System.Windows.Forms.MessageBox.Show("Please check, I agree.");
                    return System.Windows.Forms.DialogResult.Abort;
                }
            }

            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Nine values go under the Check_5166_Quality key: three ints (format id, y id, x id) and
        /// six bools. Close runs only after all writes succeed, and Cleanup runs in finally whether
        /// or not a write throws. The combo and list ids are stored, not their positions.
        /// </summary>
        public void ActionProcess_SaveParameters()
        {
            this.context.global.sqlregistry.OpenForUpdate();

            try
            {
                this.context.global.sqlregistry.SetRegistryInt(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CheckFormat,
                    this.ctlCheckFormat.GetId()
                );

                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CommitteeName,
                    ctlPayerName.Checked
                );

                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.BankName,
                    ctlBankName.Checked
                );

                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CheckNumber,
                    ctlCheckNumber.Checked
                );

                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.PayeeAddress,
                    ctlPayeeAddress.Checked
                );

                // The account number box is disabled, so this writes back the value that was
                // loaded for it.
                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.AccountNumber,
                    ctlAccountNumber.Checked
                );

                this.context.global.sqlregistry.SetRegistryBool(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CheckMemo,
                    ctlCheckMemo.Checked
                );

                this.context.global.sqlregistry.SetRegistryInt(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.int_y,
                    ctlInt_y.GetId()
                );

                this.context.global.sqlregistry.SetRegistryInt(0,
                    (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.int_x,
                    ctlInt_x.GetId()
                );
                
                this.context.global.sqlregistry.Close();
            }
            finally
            {
                this.context.global.sqlregistry.Cleanup();
            }

            // Blocks the calling thread for 100 ms after the registry is released.
            Thread.Sleep(100);
        }

        public void OnChange_UpdateBatchLabel(Object sender, EventArgs evArgs)
        {
            // Changes made while the panel is being set up are ignored here; SetBatchCheckLabel is
            // called directly once its controls exist.
            if (this.Initializing) return;
            this.SetBatchCheckLabel();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.y += 5;

            layout.OpenColumn();

            ExtDesk_GroupBox GroupBoxPosition = layout.OpenGroup("Calibrate Check");
            layout.CreateLabel("Left X", 40, false);

            this.ctlInt_x = layout.CreateListBox(50, 50);
            layout.CreateLabel("Top Y", 40, false);
            this.ctlInt_y = layout.CreateListBox(50, 50);

            // The lists must be filled before the saved registry values are passed to SetIndex.
            PrepareControls_CalibrateCheck();
            ctlInt_y.SetIndex(context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.int_y));
            ctlInt_x.SetIndex(context.global.GetSqlRegistryInt(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.int_x));

            // The reference picture is read from the check_x_y.bmp resource, and the picture box
            // is sized to the bitmap.
            Bitmap myBitmap = new(TrlDesk_Resource.GetStream(this.context, "check_x_y.bmp"));
            this.PictureBox1 = layout.CreatePictureBox(myBitmap.Width, myBitmap.Height);
            this.PictureBox1.ImageExt = myBitmap;
            layout.CloseGroup();

            ExtDesk_GroupBox GroupBoxCheckFormat = layout.OpenGroup("Check Format");
            this.ctlCheckFormat = layout.CreateComboBox("Check Format", 165, 100);
            // Each format's id is a TrlCore_Enum_CheckFormat value. That id is what gets saved to the registry
            // and compared in SetBatchCheckLabel.
            this.ctlCheckFormat.Add("Single Top Check (format 1)", (int)TrlCore_Enum_CheckFormat.Top_Format1);
            this.ctlCheckFormat.Add("Single Top Check (format 2)", (int)TrlCore_Enum_CheckFormat.Top_Format2);
            this.ctlCheckFormat.Add("Single Top Check (Deluxe 81064)", (int)TrlCore_Enum_CheckFormat.Top_Deluxe81064);
            this.ctlCheckFormat.Add("Single Middle Check (format 1)", (int)TrlCore_Enum_CheckFormat.Middle_Format1);
            this.ctlCheckFormat.Add("Single Middle Check (format 2)", (int)TrlCore_Enum_CheckFormat.Middle_Format2);
            this.ctlCheckFormat.Add("Single Bottom Check", (int)TrlCore_Enum_CheckFormat.Bottom);
            // The triple formats exist only in batch mode, so SetBatchCheckLabel's triple branch
            // can be reached only there.
            if (IsBatch)
            {
                this.ctlCheckFormat.Add("Triple (Top/Middle/Bottom) Check (Deluxe DLA104)", (int)TrlCore_Enum_CheckFormat.Triple_Format1);
                this.ctlCheckFormat.Add("Triple (Top/Middle/Bottom) Check (format 2)", (int)TrlCore_Enum_CheckFormat.Triple_Format2);
            }

            this.ctlCheckFormat.AutoSizeDropDownWidth();
            // Restores the saved format id, passing 2 as the last argument. If nothing ends up
            // selected, index 1, the second entry "Single Top Check (format 2)", is chosen.
            this.ctlCheckFormat.SetIndex_Registry(
                (int)TrlCore_Enum_Key.Check_5166_Quality,
                (int)TrlCore_Enum_Key.CheckFormat,
                2);

            if (this.ctlCheckFormat.SelectedIndex == -1) this.ctlCheckFormat.SelectedIndex = 1;
            // Only batch mode recomputes the summary when the format changes.
            if (this.IsBatch) this.ctlCheckFormat.RegisterSelectedIndexChanged(this.OnChange_UpdateBatchLabel);
            layout.CloseGroup();

            ExtDesk_GroupBox GroupboxInclude = layout.OpenGroup("Include on Check");
            this.ctlPayerName = layout.CreateCheckBox("Payer Name", 150, false);
            // Each checkbox starts from its registry bool and is written back under the same key
            // by ActionProcess_SaveParameters.
            this.ctlPayerName.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CommitteeName);

            this.ctlBankName = layout.CreateCheckBox("Bank Name", 120);
            this.ctlBankName.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.BankName);

            this.ctlCheckNumber = layout.CreateCheckBox("Check Number", 150, false);
            this.ctlCheckNumber.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CheckNumber);

            this.ctlPayeeAddress = layout.CreateCheckBox("Payee Address", 120);
            this.ctlPayeeAddress.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.PayeeAddress);

            this.ctlAccountNumber = layout.CreateCheckBox("Account Number", 150, false);
            this.ctlAccountNumber.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.AccountNumber);
            // Disabled so the user can't change it, while its loaded value still gets saved.
            this.ctlAccountNumber.Enabled = false;

            this.ctlCheckMemo = layout.CreateCheckBox("Check Memo", 120, false);
            this.ctlCheckMemo.Checked = context.global.GetSqlRegistryBool(null, (int)TrlCore_Enum_Key.Check_5166_Quality, (int)TrlCore_Enum_Key.CheckMemo);

            layout.CloseGroup();
            layout.CloseColumn();

            if (this.IsBatch)
            {
                layout.OpenColumn();
                ExtDesk_GroupBox GroupBoxBatchPrinting = layout.OpenGroup("Batch Check Processing");
                layout.y += 5;
                this.ctlStartingCheckNumber = layout.CreateIntegerBox("Starting Check", 90, 50);
                // The box is filled before its TextChanged handler is registered and before the
                // first label is built.
                this.ctlStartingCheckNumber.Data = this.BatchStartingCheck;
                this.ctlStartingCheckNumber.RegisterTextChanged(this.OnChange_UpdateBatchLabel);

                layout.y += 10;
                this.ctlBatchPrintLabel = layout.CreateLabel("", 300, 153);
                // First summary text, built once the starting number box holds BatchStartingCheck.
                this.SetBatchCheckLabel();

                layout.NewLine();
                this.ctlIAgree = layout.CreateCheckBox("I Agree the above is accurate, Preview my Checks...", 300, false);

                layout.CloseGroup();
                layout.CloseColumn();
            }
        }

        public void PrepareControls_CalibrateCheck()
        {
            // Both lists get the same 31 entries, from "+15" down to "-15". Each id is twice the
            // displayed step: "+ 7" gives 14, "  0" gives 0, "-15" gives -30.
            this.ctlInt_y.Add("+15", 30);
            this.ctlInt_y.Add("+14", 28);
            this.ctlInt_y.Add("+13", 26);
            this.ctlInt_y.Add("+12", 24);
            this.ctlInt_y.Add("+11", 22);
            this.ctlInt_y.Add("+10", 20);

            this.ctlInt_y.Add("+ 9", 18);
            this.ctlInt_y.Add("+ 8", 16);
            this.ctlInt_y.Add("+ 7", 14);
            this.ctlInt_y.Add("+ 6", 12);
            this.ctlInt_y.Add("+ 5", 10);
            this.ctlInt_y.Add("+ 4", 8);
            this.ctlInt_y.Add("+ 3", 6);
            this.ctlInt_y.Add("+ 2", 4);
            this.ctlInt_y.Add("+ 1", 2);
            this.ctlInt_y.Add("  0", 0);
            this.ctlInt_y.Add("- 1", -2);
            this.ctlInt_y.Add("- 2", -4);
            this.ctlInt_y.Add("- 3", -6);
            this.ctlInt_y.Add("- 4", -8);
            this.ctlInt_y.Add("- 5", -10);
            this.ctlInt_y.Add("- 6", -12);
            this.ctlInt_y.Add("- 7", -14);
            this.ctlInt_y.Add("- 8", -16);
            this.ctlInt_y.Add("- 9", -18);

            this.ctlInt_y.Add("-10", -20);
            this.ctlInt_y.Add("-11", -22);
            this.ctlInt_y.Add("-12", -24);
            this.ctlInt_y.Add("-13", -26);
            this.ctlInt_y.Add("-14", -28);
            this.ctlInt_y.Add("-15", -30);

            this.ctlInt_x.Add("+15", 30);
            this.ctlInt_x.Add("+14", 28);
            this.ctlInt_x.Add("+13", 26);
            this.ctlInt_x.Add("+12", 24);
            this.ctlInt_x.Add("+11", 22);
            this.ctlInt_x.Add("+10", 20);

            this.ctlInt_x.Add("+ 9", 18);
            this.ctlInt_x.Add("+ 8", 16);
            this.ctlInt_x.Add("+ 7", 14);
            this.ctlInt_x.Add("+ 6", 12);
            this.ctlInt_x.Add("+ 5", 10);
            this.ctlInt_x.Add("+ 4", 8);
            this.ctlInt_x.Add("+ 3", 6);
            this.ctlInt_x.Add("+ 2", 4);
            this.ctlInt_x.Add("+ 1", 2);
            this.ctlInt_x.Add("  0", 0);
            this.ctlInt_x.Add("- 1", -2);
            this.ctlInt_x.Add("- 2", -4);
            this.ctlInt_x.Add("- 3", -6);
            this.ctlInt_x.Add("- 4", -8);
            this.ctlInt_x.Add("- 5", -10);
            this.ctlInt_x.Add("- 6", -12);
            this.ctlInt_x.Add("- 7", -14);
            this.ctlInt_x.Add("- 8", -16);
            this.ctlInt_x.Add("- 9", -18);

            this.ctlInt_x.Add("-10", -20);
            this.ctlInt_x.Add("-11", -22);
            this.ctlInt_x.Add("-12", -24);
            this.ctlInt_x.Add("-13", -26);
            this.ctlInt_x.Add("-14", -28);
            this.ctlInt_x.Add("-15", -30);
        }

        public void SetBatchCheckLabel()
        {
            string x = "";

            // Last check number = start + BatchCount − 1; for example, start 1001 with 5 checks
            // ends at 1005.
            int endingcheck = this.ctlStartingCheckNumber.Data + (this.BatchCount - 1);
            x += "I understand I will be printing " + this.BatchCount.ToString() +
                " checks from my account [ " + this.BatchAccountName +
                " ] at " + this.BatchBankName +
                ", starting with check number " + this.ctlStartingCheckNumber.Data.ToString() +
                " and ending in check number " + endingcheck.ToString() +
                ". ";

            int TilTotal, intPages, TilLeft;
            int intCheckFormatType = this.ctlCheckFormat.GetId();
            // Triple formats print three checks per page. The page count is BatchCount / 3, and
            // the unused slots on the last page are 3 minus the remainder. Example: 2 checks gives
            // 0 pages, raised to 1, with a remainder of 2, so the label reads "1 full page(s)" and
            // "1 unused checks".
            if (intCheckFormatType == (int)TrlCore_Enum_CheckFormat.Triple_Format1 ||
                intCheckFormatType == (int)TrlCore_Enum_CheckFormat.Triple_Format2)
            {
                intPages = this.BatchCount / 3;
                TilTotal = this.BatchCount % 3;
                TilLeft = 3 - TilTotal;

                if (intPages == 0) intPages = 1;

                x += "This will require " + intPages.ToString() + " full page(s). ";
                if (TilTotal > 0) x += "Your last page will have " + TilLeft.ToString() + " unused checks.";
            }
            else
            {
                // Every other format is treated as one check per page, so the page count equals
                // BatchCount.
                x += "This will require " + this.BatchCount.ToString() + " full pages. ";
            }

            this.ctlBatchPrintLabel.Text = x;
        }

        /// <summary>
        /// Performs no checks for this panel.
        /// </summary>
        public override void VerifyParameters()
        {

        }
    }
}
