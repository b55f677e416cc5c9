/*
 * Shows a modal dialog for editing stored amounts for the lines of the FEC Form 3 "Column B -
 * Cycle-To-Date" totals, one decimal box per line from 6a through 22. Launch builds the panel and
 * shows it. PrepareControls lays out the boxes in two columns and fills each one from the registry
 * value stored under its matching CyclePriorTotal id. ActionProcess writes every box back to that
 * same id inside one audit transaction. The Reset All button only zeroes the boxes on screen, so
 * the registry changes only when ActionProcess runs.
 */
using System;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Dialog panel built on TrlDesk_Panel_Process. Its overrides supply the layout, the save step
    /// and an empty check step. Each Form 3 line is handled in five places: a field, a layout call,
    /// a load, a save and a reset. Adding or removing a line means touching all five and keeping
    /// the same registry id in the load and the save.
    /// </summary>
    public class TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3 : TrlDesk_Panel_Process
    {      
        public ExtDesk_CheckBox ctlForm1CmmtEmailChanged;
        public ExtDesk_CheckBox ctlForm1CmmtIsLobbyistRegistrantPAC;
        public ExtDesk_CheckBox ctlForm1CmmtNameChanged;
        public ExtDesk_CheckBox ctlForm1CmmtWebsiteChanged;
        /// <summary>
        /// One decimal box per Form 3 line, 31 in all. The text after the last underscore names the
        /// line the box edits, such as 6a, 11aiii or 22. The boxes are assigned only in
        /// PrepareControls, so they are null before it runs, and every method below that reads or
        /// writes Data depends on that having happened.
        /// </summary>
        public ExtDesk_DecimalBox ctlForm3_63_6a;
        public ExtDesk_DecimalBox ctlForm3_64_6b;
        public ExtDesk_DecimalBox ctlForm3_65_6c;
        public ExtDesk_DecimalBox ctlForm3_66_7a;
        public ExtDesk_DecimalBox ctlForm3_67_7b;
        public ExtDesk_DecimalBox ctlForm3_68_7c;
        public ExtDesk_DecimalBox ctlForm3_69_11ai;
        public ExtDesk_DecimalBox ctlForm3_70_11aii;
        public ExtDesk_DecimalBox ctlForm3_71_11aiii;
        public ExtDesk_DecimalBox ctlForm3_72_11b;
        public ExtDesk_DecimalBox ctlForm3_73_11c;
        public ExtDesk_DecimalBox ctlForm3_74_11d;
        public ExtDesk_DecimalBox ctlForm3_75_11e;
        public ExtDesk_DecimalBox ctlForm3_76_12;
        public ExtDesk_DecimalBox ctlForm3_77_13a;
        public ExtDesk_DecimalBox ctlForm3_78_13b;
        public ExtDesk_DecimalBox ctlForm3_79_13c;
        public ExtDesk_DecimalBox ctlForm3_80_14;
        public ExtDesk_DecimalBox ctlForm3_81_15;
        public ExtDesk_DecimalBox ctlForm3_82_16;
        public ExtDesk_DecimalBox ctlForm3_83_17;
        public ExtDesk_DecimalBox ctlForm3_84_18;
        public ExtDesk_DecimalBox ctlForm3_85_19a;
        public ExtDesk_DecimalBox ctlForm3_86_19b;
        public ExtDesk_DecimalBox ctlForm3_87_19c;
        public ExtDesk_DecimalBox ctlForm3_88_20a;
        public ExtDesk_DecimalBox ctlForm3_89_20b;
        public ExtDesk_DecimalBox ctlForm3_90_20c;
        public ExtDesk_DecimalBox ctlForm3_91_20d;
        public ExtDesk_DecimalBox ctlForm3_92_21;
        public ExtDesk_DecimalBox ctlForm3_93_22;

        /// <summary>
        /// Passes the context and owner to the base panel and sets the identity values it uses for
        /// this dialog. No controls exist yet at this point.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3(TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            // WindowId identifies this dialog to the base panel; it comes from the TrlCore_Enum_CompactWin
            // enum entry for this dialog.
            WindowId = (int)TrlCore_Enum_CompactWin.Discl_FEC_AdjustCycle_FM3;
            // Sets the preference version and tree icon the base panel keeps for this window.
            WindowPreferenceVersion = 1;
            TreeNodeImage = ExtDesk_Icon.balance16;
        }

        /// <summary>
        /// Saves all 31 box values to the registry and reports OK. No value is checked or
        /// transformed on the way. Whatever each box holds, whether loaded, typed, reset to zero or
        /// negative, is stored as it is.
        /// </summary>
        public override System.Windows.Forms.DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            // Starts as null and is filled by BeginAuditTran through ref. Every write below then
            // reuses this one connection.
            ExtCore_SqlConn sqlconn = null;
            // Opens an audit transaction under the label "Set FEC Cycle-To-Date Registry". This
            // must come before the writes, because they need the connection it fills in, and it
            // groups all 31 writes under that one label.
            context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, "Set FEC Cycle-To-Date Registry");
            // Each call stores one box under the id for the same Form 3 line. For example, 250.00
            // in the 6a box goes to FEC_Form3_6a_CyclePriorTotal. A box left untouched writes back
            // the value it was loaded with, so unchanged lines keep their stored amount.
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6a_CyclePriorTotal, ctlForm3_63_6a.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6b_CyclePriorTotal, ctlForm3_64_6b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6c_CyclePriorTotal, ctlForm3_65_6c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7a_CyclePriorTotal, ctlForm3_66_7a.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7b_CyclePriorTotal, ctlForm3_67_7b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7c_CyclePriorTotal, ctlForm3_68_7c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11ai_CyclePriorTotal, ctlForm3_69_11ai.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11aii_CyclePriorTotal, ctlForm3_70_11aii.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11aiii_CyclePriorTotal, ctlForm3_71_11aiii.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11b_CyclePriorTotal, ctlForm3_72_11b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11c_CyclePriorTotal, ctlForm3_73_11c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11d_CyclePriorTotal, ctlForm3_74_11d.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11e_CyclePriorTotal, ctlForm3_75_11e.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_12_CyclePriorTotal, ctlForm3_76_12.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13a_CyclePriorTotal, ctlForm3_77_13a.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13b_CyclePriorTotal, ctlForm3_78_13b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13c_CyclePriorTotal, ctlForm3_79_13c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_14_CyclePriorTotal, ctlForm3_80_14.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_15_CyclePriorTotal, ctlForm3_81_15.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_16_CyclePriorTotal, ctlForm3_82_16.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_17_CyclePriorTotal, ctlForm3_83_17.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_18_CyclePriorTotal, ctlForm3_84_18.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19a_CyclePriorTotal, ctlForm3_85_19a.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19b_CyclePriorTotal, ctlForm3_86_19b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19c_CyclePriorTotal, ctlForm3_87_19c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20a_CyclePriorTotal, ctlForm3_88_20a.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20b_CyclePriorTotal, ctlForm3_89_20b.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20c_CyclePriorTotal, ctlForm3_90_20c.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20d_CyclePriorTotal, ctlForm3_91_20d.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_21_CyclePriorTotal, ctlForm3_92_21.Data);
            context.global.SetRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_22_CyclePriorTotal, ctlForm3_93_22.Data);
            // Commits only after the last of the 31 writes, using the same connection that the
            // begin call filled.
            context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);
            // Always returns OK, since this method has no path that rejects the input.
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Event-handler entry point that opens this dialog. Its signature matches EventHandler, so
        /// it can be wired to a menu or button directly.
        /// </summary>
        public static void Launch(Object sender, EventArgs eventargs)
        {
            // Gets the context from the sender through GetContext and casts it to TrlCore_Context.
            // The sender therefore has to carry a TrlCore context, or the cast throws.
            var context = (TrlCore_Context)sender.GetContext();
        
            // Created with a null owner control and held through the ExtDesk_Panel_Form base type,
            // which is all Launch needs.
            ExtDesk_Panel_Form panel = new TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3(context, null);
            panel.LaunchAsModalDialog();
            // Runs after LaunchAsModalDialog returns, so the panel's resources are freed once the
            // dialog has closed, whichever way it was closed.
            panel.FreeResources();
        }

        /// <summary>
        /// Handler for the Reset All button added in PrepareControls. It sets every box to zero on
        /// screen only. The registry keeps its old values unless the user then confirms, which runs
        /// ActionProcess and stores the zeros. The list must cover the same 31 boxes as the load
        /// and save code, or a missed box keeps its old value after a reset.
        /// </summary>
        public void OnClickReset(Object sender, EventArgs evArgs)
        {
            ctlForm3_63_6a.Data = 0;
            ctlForm3_64_6b.Data = 0;
            ctlForm3_65_6c.Data = 0;
            ctlForm3_66_7a.Data = 0;
            ctlForm3_67_7b.Data = 0;
            ctlForm3_68_7c.Data = 0;
            ctlForm3_69_11ai.Data = 0;
            ctlForm3_70_11aii.Data = 0;
            ctlForm3_71_11aiii.Data = 0;
            ctlForm3_72_11b.Data = 0;
            ctlForm3_73_11c.Data = 0;
            ctlForm3_74_11d.Data = 0;
            ctlForm3_75_11e.Data = 0;
            ctlForm3_76_12.Data = 0;
            ctlForm3_77_13a.Data = 0;
            ctlForm3_78_13b.Data = 0;
            ctlForm3_79_13c.Data = 0;
            ctlForm3_80_14.Data = 0;
            ctlForm3_81_15.Data = 0;
            ctlForm3_82_16.Data = 0;
            ctlForm3_83_17.Data = 0;
            ctlForm3_84_18.Data = 0;
            ctlForm3_85_19a.Data = 0;
            ctlForm3_86_19b.Data = 0;
            ctlForm3_87_19c.Data = 0;
            ctlForm3_88_20a.Data = 0;
            ctlForm3_89_20b.Data = 0;
            ctlForm3_90_20c.Data = 0;
            ctlForm3_91_20d.Data = 0;
            ctlForm3_92_21.Data = 0;
            ctlForm3_93_22.Data = 0;
        }

        /// <summary>
        /// Builds the dialog's controls, loads their starting values and adds the reset button, in
        /// that order. The boxes must exist before their Data is set, and that is why the loads
        /// come after the layout calls.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Null connection handed to every registry read below. Unlike ActionProcess, no
            // transaction is opened for loading.
            ExtCore_SqlConn sqlconn = null;

            // Sets the dialog caption. The group title below names the Form 3 column whose lines
            // are edited.
            Text = "Form 3 Adjustments";
            layout.OpenGroup("Adjust FEC Form 3 \"Column B - Cycle-To-Date\" Totals");
            layout.NewLine();
            layout.OpenColumn();
            // Every box is created with the same arguments, 180, 2, true, true. New lines should
            // use the same arguments so that all boxes match.
            ctlForm3_63_6a = layout.CreateDecimalBox("Adjust 6a By", 180, 2, true, true);
            ctlForm3_64_6b = layout.CreateDecimalBox("Adjust 6b By", 180, 2, true, true);
            ctlForm3_65_6c = layout.CreateDecimalBox("Adjust 6c By", 180, 2, true, true);
            ctlForm3_66_7a = layout.CreateDecimalBox("Adjust 7a By", 180, 2, true, true);
            ctlForm3_67_7b = layout.CreateDecimalBox("Adjust 7b By", 180, 2, true, true);
            ctlForm3_68_7c = layout.CreateDecimalBox("Adjust 7c By", 180, 2, true, true);
            ctlForm3_69_11ai = layout.CreateDecimalBox("Adjust 11ai By", 180, 2, true, true);            
            ctlForm3_70_11aii = layout.CreateDecimalBox("Adjust 11aii By", 180, 2, true, true);
            ctlForm3_71_11aiii = layout.CreateDecimalBox("Adjust 11aiii By", 180, 2, true, true);
            ctlForm3_72_11b = layout.CreateDecimalBox("Adjust 11b By", 180, 2, true, true);
            ctlForm3_73_11c = layout.CreateDecimalBox("Adjust 11c By", 180, 2, true, true);           
            ctlForm3_74_11d = layout.CreateDecimalBox("Adjust 11d By", 180, 2, true, true);
            ctlForm3_75_11e = layout.CreateDecimalBox("Adjust 11e By", 180, 2, true, true);
            ctlForm3_76_12 = layout.CreateDecimalBox("Adjust 12 By", 180, 2, true, true);
            ctlForm3_77_13a = layout.CreateDecimalBox("Adjust 13a By", 180, 2, true, true);            
            ctlForm3_78_13b = layout.CreateDecimalBox("Adjust 13b By", 180, 2, true, true);
            ctlForm3_79_13c = layout.CreateDecimalBox("Adjust 13c By", 180, 2, true, true);            
            layout.CloseColumn();
            layout.OpenColumn();
            ctlForm3_80_14 = layout.CreateDecimalBox("Adjust 14 By", 180, 2, true, true);
            ctlForm3_81_15 = layout.CreateDecimalBox("Adjust 15 By", 180, 2, true, true);
            ctlForm3_82_16 = layout.CreateDecimalBox("Adjust 16 By", 180, 2, true, true);            
            ctlForm3_83_17 = layout.CreateDecimalBox("Adjust 17 By", 180, 2, true, true);
            ctlForm3_84_18 = layout.CreateDecimalBox("Adjust 18 By", 180, 2, true, true);
            ctlForm3_85_19a = layout.CreateDecimalBox("Adjust 19a By", 180, 2, true, true);            
            ctlForm3_86_19b = layout.CreateDecimalBox("Adjust 19b By", 180, 2, true, true);
            ctlForm3_87_19c = layout.CreateDecimalBox("Adjust 19c By", 180, 2, true, true);
            ctlForm3_88_20a = layout.CreateDecimalBox("Adjust 20a By", 180, 2, true, true);            
            ctlForm3_89_20b = layout.CreateDecimalBox("Adjust 20b By", 180, 2, true, true);
            ctlForm3_90_20c = layout.CreateDecimalBox("Adjust 20c By", 180, 2, true, true);            
            ctlForm3_91_20d = layout.CreateDecimalBox("Adjust 20d By", 180, 2, true, true);
            ctlForm3_92_21 = layout.CreateDecimalBox("Adjust 21 By", 180, 2, true, true);
            ctlForm3_93_22 = layout.CreateDecimalBox("Adjust 22 By", 180, 2, true, true);         
            layout.CloseColumn();          
            // Closes the group that was opened above. The open and close calls must stay nested in
            // this order: group, then column, then column.
            layout.CloseGroup();

            // Fills each box from the registry id that ActionProcess writes it back to. Opening
            // the dialog and confirming without edits therefore stores the same values again.
            ctlForm3_63_6a.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6a_CyclePriorTotal);
            ctlForm3_64_6b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6b_CyclePriorTotal);
            ctlForm3_65_6c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_6c_CyclePriorTotal);
            ctlForm3_66_7a.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7a_CyclePriorTotal);
            ctlForm3_67_7b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7b_CyclePriorTotal);
            ctlForm3_68_7c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_7c_CyclePriorTotal);
            ctlForm3_69_11ai.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11ai_CyclePriorTotal);
            ctlForm3_70_11aii.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11aii_CyclePriorTotal);
            ctlForm3_71_11aiii.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11aiii_CyclePriorTotal);
            ctlForm3_72_11b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11b_CyclePriorTotal);
            ctlForm3_73_11c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11c_CyclePriorTotal);           
            ctlForm3_74_11d.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11d_CyclePriorTotal);
            ctlForm3_75_11e.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_11e_CyclePriorTotal);
            ctlForm3_76_12.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_12_CyclePriorTotal);
            ctlForm3_77_13a.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13a_CyclePriorTotal);           
            ctlForm3_78_13b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13b_CyclePriorTotal);
            ctlForm3_79_13c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_13c_CyclePriorTotal);         
            ctlForm3_80_14.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_14_CyclePriorTotal);
            ctlForm3_81_15.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_15_CyclePriorTotal);
            ctlForm3_82_16.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_16_CyclePriorTotal);            
            ctlForm3_83_17.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_17_CyclePriorTotal);
            ctlForm3_84_18.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_18_CyclePriorTotal);
            ctlForm3_85_19a.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19a_CyclePriorTotal);           
            ctlForm3_86_19b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19b_CyclePriorTotal);
            ctlForm3_87_19c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_19c_CyclePriorTotal);
            ctlForm3_88_20a.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20a_CyclePriorTotal);            
            ctlForm3_89_20b.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20b_CyclePriorTotal);
            ctlForm3_90_20c.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20c_CyclePriorTotal);           
            ctlForm3_91_20d.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_20d_CyclePriorTotal);
            ctlForm3_92_21.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_21_CyclePriorTotal);
            ctlForm3_93_22.Data = context.global.GetSqlRegistryDecimal(sqlconn, (int)TrlTyp_RegistryId.FEC_Form3_22_CyclePriorTotal);

            // Adds the Reset All button and wires it to OnClickReset. It is created after the
            // boxes are filled, so a reset acts on boxes that already exist.
            CreateControlButton("Reset All", new System.EventHandler(OnClickReset));
        }

        /// <summary>
        /// Adds no checks of its own, so no box value is rejected by this panel before
        /// ActionProcess stores it.
        /// </summary>
        public override void VerifyParameters()
        {
        }

    }
}
