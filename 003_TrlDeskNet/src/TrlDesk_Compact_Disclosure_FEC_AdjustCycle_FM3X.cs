/*
 * Lets a user view and change 48 stored decimal adjustments to Form 3x cycle-to-date totals in one
 * modal dialog. Launch builds the panel and shows it modally. The base panel then calls
 * PrepareControls, which lays the boxes out in two columns, fills each from its numbered registry
 * key and adds a Reset All button. When the user confirms, ActionProcess writes every box back to
 * the same key inside one audit transaction. Each box is tied to its key only by matching field,
 * load and save lines, so adding or moving a line means editing the declaration, layout, load,
 * save and reset code together.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using Janus.Windows.CalendarCombo;
using ExtCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Overrides the hooks of the process panel base class: PrepareControls builds and loads the
    /// form, VerifyParameters has nothing to check, and ActionProcess saves. The boxes on the
    /// screen are the only state shared between these steps.
    /// </summary>
    public class TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlForm1CmmtEmailChanged;
        public ExtDesk_CheckBox ctlForm1CmmtIsLobbyistRegistrantPAC;
        public ExtDesk_CheckBox ctlForm1CmmtNameChanged;
        public ExtDesk_CheckBox ctlForm1CmmtWebsiteChanged;
        /// <summary>
        /// Each ctlForm3x_NNN box maps to registry key 48330 + NNN in both the load and the save
        /// code. For example, ctlForm3x_076_6c uses key 48406, ctlForm3x_080_11ai uses 48410, and
        /// ctlForm3x_123_38_net uses 48453. A new box that breaks this pattern must still get a key
        /// that no other box uses, or two lines would overwrite each other's stored value.
        /// </summary>
        public ExtDesk_DecimalBox ctlForm3x_076_6c;
        public ExtDesk_DecimalBox ctlForm3x_077_6d;
        public ExtDesk_DecimalBox ctlForm3x_078_7;
        public ExtDesk_DecimalBox ctlForm3x_079_8;
        public ExtDesk_DecimalBox ctlForm3x_080_11ai;
        public ExtDesk_DecimalBox ctlForm3x_081_11aii;
        /// <summary>
        /// Fields ending in _total or _net get a leading "*" in their labels, which marks them as
        /// total lines. They are stored and reset exactly like the detail lines, so nothing here
        /// keeps a total in step with its details.
        /// </summary>
        public ExtDesk_DecimalBox ctlForm3x_082_11aiii_total;
        public ExtDesk_DecimalBox ctlForm3x_083_11b;
        public ExtDesk_DecimalBox ctlForm3x_084_11c;
        public ExtDesk_DecimalBox ctlForm3x_085_11d;
        public ExtDesk_DecimalBox ctlForm3x_086_12;
        public ExtDesk_DecimalBox ctlForm3x_087_13;
        public ExtDesk_DecimalBox ctlForm3x_088_14;
        public ExtDesk_DecimalBox ctlForm3x_089_15;
        public ExtDesk_DecimalBox ctlForm3x_090_16;
        public ExtDesk_DecimalBox ctlForm3x_091_17;
        public ExtDesk_DecimalBox ctlForm3x_092_18a;
        public ExtDesk_DecimalBox ctlForm3x_093_18b;
        public ExtDesk_DecimalBox ctlForm3x_094_18c;
        public ExtDesk_DecimalBox ctlForm3x_095_19_total;
        public ExtDesk_DecimalBox ctlForm3x_096_20_total;
        public ExtDesk_DecimalBox ctlForm3x_097_21ai;
        public ExtDesk_DecimalBox ctlForm3x_098_21aii;
        public ExtDesk_DecimalBox ctlForm3x_099_21b;
        public ExtDesk_DecimalBox ctlForm3x_100_21c;
        public ExtDesk_DecimalBox ctlForm3x_101_22;
        public ExtDesk_DecimalBox ctlForm3x_102_23;
        public ExtDesk_DecimalBox ctlForm3x_103_24;
        public ExtDesk_DecimalBox ctlForm3x_104_25;
        public ExtDesk_DecimalBox ctlForm3x_105_26;
        public ExtDesk_DecimalBox ctlForm3x_106_27;
        public ExtDesk_DecimalBox ctlForm3x_107_28a;
        public ExtDesk_DecimalBox ctlForm3x_108_28b;
        public ExtDesk_DecimalBox ctlForm3x_109_28c;
        public ExtDesk_DecimalBox ctlForm3x_110_28d;
        public ExtDesk_DecimalBox ctlForm3x_111_29;
        public ExtDesk_DecimalBox ctlForm3x_112_30ai;
        public ExtDesk_DecimalBox ctlForm3x_113_30aii;
        public ExtDesk_DecimalBox ctlForm3x_114_30b;
        public ExtDesk_DecimalBox ctlForm3x_115_30c;
        public ExtDesk_DecimalBox ctlForm3x_116_31_total;
        public ExtDesk_DecimalBox ctlForm3x_117_32_total;
        public ExtDesk_DecimalBox ctlForm3x_118_33_total;
        public ExtDesk_DecimalBox ctlForm3x_119_34_total;
        public ExtDesk_DecimalBox ctlForm3x_120_35_net;
        public ExtDesk_DecimalBox ctlForm3x_121_36_total;
        public ExtDesk_DecimalBox ctlForm3x_122_37;
        public ExtDesk_DecimalBox ctlForm3x_123_38_net;
        public ExtDesk_DecimalBox ctlForm3x_124_SchH;
        
        /// <summary>
        /// Passes context and owner to the base panel and sets only identity and display settings.
        /// The controls are not created here; they are built later in PrepareControls.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X(TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
        {
            // Window id, preference version and tree icon are read by the base panel machinery.
            // This class sets them but never reads them.
            base.WindowId = 51622;
            base.WindowPreferenceVersion = 1;
            base.TreeNodeImage = ExtDesk_Icon.balance16;
        }

        /// <summary>
        /// Saves all 48 boxes in a fixed order, from 6c (key 48406) up to 38 (key 48453). Each
        /// write sends the box's current Data value as it stands, because VerifyParameters does no
        /// checking first. A zero from Reset All is therefore stored as zero, not skipped.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // Starts null and is filled through the ref parameter of BeginAuditTran. Every write
            // below then uses that same connection, so all of them belong to one transaction.
            ExtCore_SqlConn dbc = null;
            
            // The text passed here labels the audit transaction. The two zero arguments are passed
            // as they stand.
            this.context.global.sqldatabasePrimary.BeginAuditTran(ref dbc, 0, 0, "Set FEC Cycle-To-Date Registry");

            // 6c
            this.context.global.SetRegistryDecimal(dbc, 48406, this.ctlForm3x_076_6c.Data);
            // 6d
            this.context.global.SetRegistryDecimal(dbc, 48407, this.ctlForm3x_077_6d.Data);
            // 7
            this.context.global.SetRegistryDecimal(dbc, 48408, this.ctlForm3x_078_7.Data);
            // 8
            this.context.global.SetRegistryDecimal(dbc, 48409, this.ctlForm3x_079_8.Data);

            // 11ai
            this.context.global.SetRegistryDecimal(dbc, 48410, this.ctlForm3x_080_11ai.Data);
            // 11aii
            this.context.global.SetRegistryDecimal(dbc, 48411, this.ctlForm3x_081_11aii.Data);
            // 11aiii
            this.context.global.SetRegistryDecimal(dbc, 48412, this.ctlForm3x_082_11aiii_total.Data);
            // 11b
            this.context.global.SetRegistryDecimal(dbc, 48413, this.ctlForm3x_083_11b.Data);
            // 11c
            this.context.global.SetRegistryDecimal(dbc, 48414, this.ctlForm3x_084_11c.Data);
            // 11d
            this.context.global.SetRegistryDecimal(dbc, 48415, this.ctlForm3x_085_11d.Data);
            // 12
            this.context.global.SetRegistryDecimal(dbc, 48416, this.ctlForm3x_086_12.Data);
            // 13
            this.context.global.SetRegistryDecimal(dbc, 48417, this.ctlForm3x_087_13.Data);
            // 14
            this.context.global.SetRegistryDecimal(dbc, 48418, this.ctlForm3x_088_14.Data);
            // 15
            this.context.global.SetRegistryDecimal(dbc, 48419, this.ctlForm3x_089_15.Data);
            // 16
            this.context.global.SetRegistryDecimal(dbc, 48420, this.ctlForm3x_090_16.Data);
            // 17
            this.context.global.SetRegistryDecimal(dbc, 48421, this.ctlForm3x_091_17.Data);

            // 18a
            this.context.global.SetRegistryDecimal(dbc, 48422, this.ctlForm3x_092_18a.Data);
            // 18b
            this.context.global.SetRegistryDecimal(dbc, 48423, this.ctlForm3x_093_18b.Data);
            // 18c
            this.context.global.SetRegistryDecimal(dbc, 48424, this.ctlForm3x_094_18c.Data);

            // 19_total
            this.context.global.SetRegistryDecimal(dbc, 48425, this.ctlForm3x_095_19_total.Data);
            // 20_total
            this.context.global.SetRegistryDecimal(dbc, 48426, this.ctlForm3x_096_20_total.Data);
            
            // 21ai
            this.context.global.SetRegistryDecimal(dbc, 48427, this.ctlForm3x_097_21ai.Data);
            // 21aii
            this.context.global.SetRegistryDecimal(dbc, 48428, this.ctlForm3x_098_21aii.Data);
            // 21b
            this.context.global.SetRegistryDecimal(dbc, 48429, this.ctlForm3x_099_21b.Data);
            // 21c
            this.context.global.SetRegistryDecimal(dbc, 48430, this.ctlForm3x_100_21c.Data);
            // 22
            this.context.global.SetRegistryDecimal(dbc, 48431, this.ctlForm3x_101_22.Data);
            // 23
            this.context.global.SetRegistryDecimal(dbc, 48432, this.ctlForm3x_102_23.Data);
            // 24
            this.context.global.SetRegistryDecimal(dbc, 48433, this.ctlForm3x_103_24.Data);
            // 25
            this.context.global.SetRegistryDecimal(dbc, 48434, this.ctlForm3x_104_25.Data);
            // 26
            this.context.global.SetRegistryDecimal(dbc, 48435, this.ctlForm3x_105_26.Data);
            // 27
            this.context.global.SetRegistryDecimal(dbc, 48436, this.ctlForm3x_106_27.Data);

            // 28a
            this.context.global.SetRegistryDecimal(dbc, 48437, this.ctlForm3x_107_28a.Data);
            // 28b
            this.context.global.SetRegistryDecimal(dbc, 48438, this.ctlForm3x_108_28b.Data);
            // 28c
            this.context.global.SetRegistryDecimal(dbc, 48439, this.ctlForm3x_109_28c.Data);
            // 28d
            this.context.global.SetRegistryDecimal(dbc, 48440, this.ctlForm3x_110_28d.Data);

            // 29
            this.context.global.SetRegistryDecimal(dbc, 48441, this.ctlForm3x_111_29.Data);
            // 30ai
            this.context.global.SetRegistryDecimal(dbc, 48442, this.ctlForm3x_112_30ai.Data);
            // 30aii
            this.context.global.SetRegistryDecimal(dbc, 48443, this.ctlForm3x_113_30aii.Data);
            // 30b
            this.context.global.SetRegistryDecimal(dbc, 48444, this.ctlForm3x_114_30b.Data);
            // 30c
            this.context.global.SetRegistryDecimal(dbc, 48445, this.ctlForm3x_115_30c.Data);

            // 31_total
            this.context.global.SetRegistryDecimal(dbc, 48446, this.ctlForm3x_116_31_total.Data);
            // 32_total
            this.context.global.SetRegistryDecimal(dbc, 48447, this.ctlForm3x_117_32_total.Data);
            // 33_total
            this.context.global.SetRegistryDecimal(dbc, 48448, this.ctlForm3x_118_33_total.Data);
            // 34_total
            this.context.global.SetRegistryDecimal(dbc, 48449, this.ctlForm3x_119_34_total.Data);
            // 35_net
            this.context.global.SetRegistryDecimal(dbc, 48450, this.ctlForm3x_120_35_net.Data);
            // 36_total
            this.context.global.SetRegistryDecimal(dbc, 48451, this.ctlForm3x_121_36_total.Data);

            // 37
            this.context.global.SetRegistryDecimal(dbc, 48452, this.ctlForm3x_122_37.Data);
            
            // 38_net
            this.context.global.SetRegistryDecimal(dbc, 48453, this.ctlForm3x_123_38_net.Data);

            // Runs only after all 48 SetRegistryDecimal calls return. If one of those calls
            // throws, control never reaches this commit.
            this.context.global.sqldatabasePrimary.CommitAuditTran(ref dbc);

            // Returns OK unconditionally. This method has no path that returns any other result.
            return DialogResult.OK;
        }

        /// <summary>
        /// Static entry point with an event-handler signature, so it can be wired directly to a
        /// menu or button event. It gets the context from the sender, then builds, shows and
        /// disposes the panel in that order.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_Form panel;

            // GetContext is called on the sender, and its result is cast to TrlCore_Context. That
            // cast requires the sender to yield a TrlCore_Context.
            context = (TrlCore_Context)sender.GetContext();

            // Passes a null controlOwner, so the panel is created without an owning control.
            panel = new TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X(context, null);
            // Blocks until the dialog closes. PrepareControls and ActionProcess run through the
            // base class while the dialog is open.
            panel.LaunchAsModalDialog();
            // Runs only after the modal dialog has returned, so the panel's resources are released
            // once the user is finished with it.
            panel.FreeResources();
        }

        /// <summary>
        /// Handler for the Reset All button, which is added at the end of PrepareControls. It sets
        /// the same 48 boxes that ActionProcess saves to zero, but only on screen. The stored
        /// values change only if the user then confirms and ActionProcess writes the zeros.
        /// </summary>
        public void OnClickReset(object sender, EventArgs evArgs)
        {
            // Zero here means no adjustment for the line. It also replaces whatever value
            // PrepareControls loaded from the registry.
            this.ctlForm3x_076_6c.Data = 0;
            this.ctlForm3x_077_6d.Data = 0;
            this.ctlForm3x_078_7.Data = 0;
            this.ctlForm3x_079_8.Data = 0;
            this.ctlForm3x_080_11ai.Data = 0;
            this.ctlForm3x_081_11aii.Data = 0;
            // Total lines are cleared along with the detail lines, so after a reset nothing
            // remains from either kind.
            this.ctlForm3x_082_11aiii_total.Data = 0;
            this.ctlForm3x_083_11b.Data = 0;
            this.ctlForm3x_084_11c.Data = 0;
            this.ctlForm3x_085_11d.Data = 0;
            this.ctlForm3x_086_12.Data = 0;
            this.ctlForm3x_087_13.Data = 0;
            this.ctlForm3x_088_14.Data = 0;
            this.ctlForm3x_089_15.Data = 0;
            this.ctlForm3x_090_16.Data = 0;
            this.ctlForm3x_091_17.Data = 0;
            this.ctlForm3x_092_18a.Data = 0;
            this.ctlForm3x_093_18b.Data = 0;
            this.ctlForm3x_094_18c.Data = 0;
            this.ctlForm3x_095_19_total.Data = 0;
            this.ctlForm3x_096_20_total.Data = 0;
            this.ctlForm3x_097_21ai.Data = 0;
            this.ctlForm3x_098_21aii.Data = 0;
            this.ctlForm3x_099_21b.Data = 0;
            this.ctlForm3x_100_21c.Data = 0;
            this.ctlForm3x_101_22.Data = 0;
            this.ctlForm3x_102_23.Data = 0;
            this.ctlForm3x_103_24.Data = 0;
            this.ctlForm3x_104_25.Data = 0;
            this.ctlForm3x_105_26.Data = 0;
            this.ctlForm3x_106_27.Data = 0;
            this.ctlForm3x_107_28a.Data = 0;
            this.ctlForm3x_108_28b.Data = 0;
            this.ctlForm3x_109_28c.Data = 0;
            this.ctlForm3x_110_28d.Data = 0;
            this.ctlForm3x_111_29.Data = 0;
            this.ctlForm3x_112_30ai.Data = 0;
            this.ctlForm3x_113_30aii.Data = 0;
            this.ctlForm3x_114_30b.Data = 0;
            this.ctlForm3x_115_30c.Data = 0;
            this.ctlForm3x_116_31_total.Data = 0;
            this.ctlForm3x_117_32_total.Data = 0;
            this.ctlForm3x_118_33_total.Data = 0;
            this.ctlForm3x_119_34_total.Data = 0;
            this.ctlForm3x_120_35_net.Data = 0;
            this.ctlForm3x_121_36_total.Data = 0;
            this.ctlForm3x_122_37.Data = 0;
            this.ctlForm3x_123_38_net.Data = 0;
        }

        /// <summary>
        /// Builds the form and then loads it, in that order. The Data assignments that fill the
        /// boxes need the controls created first; reversing the order would dereference null
        /// fields. The Reset All button is added last, after the boxes are filled.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // This dbc stays null, and every GetSqlRegistryDecimal call below receives it. The
            // reads are not part of any transaction opened in this method.
            ExtCore_SqlConn dbc = null;

            // Sets the dialog caption. The group title below gives the longer description of the
            // form.
            this.Text = "Form 3x Adjustments";

            // Every box and the footnote label sit inside this group, which is closed only after
            // the second column ends.
            layout.OpenGroup("Adjust FEC Form 3x Cycle-To-Date Totals");



            layout.OpenColumn();


            // All 48 boxes are created with the same arguments after the label: 180, 2, true and
            // true. A new box should use the same values so it matches the others.
            this.ctlForm3x_076_6c = layout.CreateDecimalBox("Adjust 6c By", 180, 2, true, true);
            this.ctlForm3x_077_6d = layout.CreateDecimalBox("Adjust 6d By", 180, 2, true, true);
            this.ctlForm3x_078_7 = layout.CreateDecimalBox("Adjust 7 By", 180, 2, true, true);
            this.ctlForm3x_079_8 = layout.CreateDecimalBox("Adjust 8 By", 180, 2, true, true);
            this.ctlForm3x_080_11ai = layout.CreateDecimalBox("Adjust 11ai By", 180, 2, true, true);
            this.ctlForm3x_081_11aii = layout.CreateDecimalBox("Adjust 11aii By", 180, 2, true, true);
            // The leading "*" points to the footnote label at the bottom of the group.
            this.ctlForm3x_082_11aiii_total = layout.CreateDecimalBox("*Adjust 11aiii By", 180, 2, true, true);
            this.ctlForm3x_083_11b = layout.CreateDecimalBox("Adjust 11b By", 180, 2, true, true);
            this.ctlForm3x_084_11c = layout.CreateDecimalBox("Adjust 11c By", 180, 2, true, true);
            this.ctlForm3x_085_11d = layout.CreateDecimalBox("Adjust 11d By", 180, 2, true, true);
            this.ctlForm3x_086_12 = layout.CreateDecimalBox("Adjust 12 By", 180, 2, true, true);
            this.ctlForm3x_087_13 = layout.CreateDecimalBox("Adjust 13 By", 180, 2, true, true);
            this.ctlForm3x_088_14 = layout.CreateDecimalBox("Adjust 14 By", 180, 2, true, true);
            this.ctlForm3x_089_15 = layout.CreateDecimalBox("Adjust 15 By", 180, 2, true, true);
            this.ctlForm3x_090_16 = layout.CreateDecimalBox("Adjust 16 By", 180, 2, true, true);
            this.ctlForm3x_091_17 = layout.CreateDecimalBox("Adjust 17 By", 180, 2, true, true);
            this.ctlForm3x_092_18a = layout.CreateDecimalBox("Adjust 18a By", 180, 2, true, true);
            this.ctlForm3x_093_18b = layout.CreateDecimalBox("Adjust 18b By", 180, 2, true, true);
            this.ctlForm3x_094_18c = layout.CreateDecimalBox("Adjust 18c By", 180, 2, true, true);
            this.ctlForm3x_095_19_total = layout.CreateDecimalBox("*Adjust 19 By", 180, 2, true, true);
            this.ctlForm3x_096_20_total = layout.CreateDecimalBox("*Adjust 20 By", 180, 2, true, true);
            this.ctlForm3x_097_21ai = layout.CreateDecimalBox("Adjust 21a1 By", 180, 2, true, true);


            this.ctlForm3x_098_21aii = layout.CreateDecimalBox("Adjust 21aii By", 180, 2, true, true);
            this.ctlForm3x_099_21b = layout.CreateDecimalBox("Adjust 21b By", 180, 2, true, true);


            // Closing this column before opening the next makes the second column start beside the
            // first rather than below it.
            layout.CloseColumn();

            layout.OpenColumn();

            this.ctlForm3x_100_21c = layout.CreateDecimalBox("Adjust 21c By", 180, 2, true, true);
            this.ctlForm3x_101_22 = layout.CreateDecimalBox("Adjust 22 By", 180, 2, true, true);
            this.ctlForm3x_102_23 = layout.CreateDecimalBox("Adjust 23 By", 180, 2, true, true);
            this.ctlForm3x_103_24 = layout.CreateDecimalBox("Adjust 24 By", 180, 2, true, true);
            this.ctlForm3x_104_25 = layout.CreateDecimalBox("Adjust 25 By", 180, 2, true, true);
            this.ctlForm3x_105_26 = layout.CreateDecimalBox("Adjust 26 By", 180, 2, true, true);
            this.ctlForm3x_106_27 = layout.CreateDecimalBox("Adjust 27 By", 180, 2, true, true);
            this.ctlForm3x_107_28a = layout.CreateDecimalBox("Adjust 28a By", 180, 2, true, true);
            this.ctlForm3x_108_28b = layout.CreateDecimalBox("Adjust 28b By", 180, 2, true, true);
            this.ctlForm3x_109_28c = layout.CreateDecimalBox("Adjust 28c By", 180, 2, true, true);
            this.ctlForm3x_110_28d = layout.CreateDecimalBox("Adjust 28d By", 180, 2, true, true);
            this.ctlForm3x_111_29 = layout.CreateDecimalBox("Adjust 29 By", 180, 2, true, true);
            this.ctlForm3x_112_30ai = layout.CreateDecimalBox("Adjust 30ai By", 180, 2, true, true);
            this.ctlForm3x_113_30aii = layout.CreateDecimalBox("Adjust 30aii By", 180, 2, true, true);
            this.ctlForm3x_114_30b = layout.CreateDecimalBox("Adjust 30b By", 180, 2, true, true);
            this.ctlForm3x_115_30c = layout.CreateDecimalBox("Adjust 30c By", 180, 2, true, true);
            this.ctlForm3x_116_31_total = layout.CreateDecimalBox("*Adjust 31 By", 180, 2, true, true);
            this.ctlForm3x_117_32_total = layout.CreateDecimalBox("*Adjust 32 By", 180, 2, true, true);

            this.ctlForm3x_118_33_total = layout.CreateDecimalBox("*Adjust 33 By", 180, 2, true, true);
            this.ctlForm3x_119_34_total = layout.CreateDecimalBox("*Adjust 34 By", 180, 2, true, true);
            this.ctlForm3x_120_35_net = layout.CreateDecimalBox("*Adjust 35 By", 180, 2, true, true);
            this.ctlForm3x_121_36_total = layout.CreateDecimalBox("*Adjust 36 By", 180, 2, true, true);
            this.ctlForm3x_122_37 = layout.CreateDecimalBox("Adjust 37 By", 180, 2, true, true);
            // Last box created. Its key, 48453, is also the last one loaded and saved.
            this.ctlForm3x_123_38_net = layout.CreateDecimalBox("*Adjust 38 By", 180, 2, true, true);

            layout.CloseColumn();

            // Footnote for the starred labels. It is placed after both columns and before the
            // group closes.
            layout.CreateLabel("* is a total line, adjusting detail MAY already cause adjustment", 100, 100);

            // The group is complete at this point, so every ctlForm3x field used by the loads
            // below has already been assigned.
            layout.CloseGroup();

            // 6c
            this.ctlForm3x_076_6c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48406);
            // 6d
            this.ctlForm3x_077_6d.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48407);
            // 7
            this.ctlForm3x_078_7.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48408);
            // 8
            this.ctlForm3x_079_8.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48409);

            // 11ai
            this.ctlForm3x_080_11ai.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48410);
            // 11aii
            this.ctlForm3x_081_11aii.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48411);
            // 11aiii
            this.ctlForm3x_082_11aiii_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48412);
            // 11b
            this.ctlForm3x_083_11b.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48413);
            // 11c
            this.ctlForm3x_084_11c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48414);
            // 11d
            this.ctlForm3x_085_11d.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48415);
            // 12
            this.ctlForm3x_086_12.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48416);
            // 13
            this.ctlForm3x_087_13.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48417);
            // 14
            this.ctlForm3x_088_14.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48418);
            // 15
            this.ctlForm3x_089_15.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48419);
            // 16
            this.ctlForm3x_090_16.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48420);
            // 17
            this.ctlForm3x_091_17.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48421);

            // 18a
            this.ctlForm3x_092_18a.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48422);
            // 18b
            this.ctlForm3x_093_18b.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48423);
            // 18c
            this.ctlForm3x_094_18c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48424);

            // 19_total
            this.ctlForm3x_095_19_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48425);
            // 20_total
            this.ctlForm3x_096_20_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48426);

            // 21ai
            this.ctlForm3x_097_21ai.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48427);
            // 21aii
            this.ctlForm3x_098_21aii.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48428);
            // 21b
            this.ctlForm3x_099_21b.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48429);
            // 21c
            this.ctlForm3x_100_21c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48430);
            // 22
            this.ctlForm3x_101_22.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48431);
            // 23
            this.ctlForm3x_102_23.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48432);
            // 24
            this.ctlForm3x_103_24.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48433);
            // 25
            this.ctlForm3x_104_25.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48434);
            // 26
            this.ctlForm3x_105_26.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48435);
            // 27
            this.ctlForm3x_106_27.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48436);

            // 28a
            this.ctlForm3x_107_28a.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48437);
            // 28b
            this.ctlForm3x_108_28b.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48438);
            // 28c
            this.ctlForm3x_109_28c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48439);
            // 28d
            this.ctlForm3x_110_28d.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48440);

            // 29
            this.ctlForm3x_111_29.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48441);
            // 30ai
            this.ctlForm3x_112_30ai.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48442);
            // 30aii
            this.ctlForm3x_113_30aii.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48443);
            // 30b
            this.ctlForm3x_114_30b.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48444);
            // 30c
            this.ctlForm3x_115_30c.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48445);
            // 31_total
            this.ctlForm3x_116_31_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48446);
            // 32_total
            this.ctlForm3x_117_32_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48447);

            // 33_total
            this.ctlForm3x_118_33_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48448);
            // 34_total
            this.ctlForm3x_119_34_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48449);
            // 35_net
            this.ctlForm3x_120_35_net.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48450);
            // 36_total
            this.ctlForm3x_121_36_total.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48451);
            // 37
            this.ctlForm3x_122_37.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48452);
            // 38_net
            this.ctlForm3x_123_38_net.Data = this.context.global.GetSqlRegistryDecimal(dbc, 48453);

            // Added after the values are loaded. Pressing the button discards the loaded values
            // from the screen but does not write anything to storage.
            this.CreateControlButton("Reset All", this.OnClickReset);
        }

        /// <summary>
        /// Nothing is validated here, so ActionProcess saves whatever values are in the boxes.
        /// </summary>
        public override void VerifyParameters()
        {
            // void - no prep work needed
        }
    }
}
