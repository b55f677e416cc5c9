using ExtCore;
using System;
using System.Windows.Forms;
using System.Resources;
using System.Security.Policy;

#nullable disable

namespace ExtDeskNet
    {
    public class ExtDesk_Compact_TranslateSql : ExtDesk_Panel_Info
        {
        public ExtDesk_GroupBox GroupBox1;
        public ExtDesk_GroupBox GroupBox2;
        public ExtDesk_RichTextPanel ctlActualSQL;
        public ExtDesk_RichTextPanel ctlSymbolicSQL;

        public ExtCore_SqlTable sqltableBase;
        
        public ExtDesk_Compact_TranslateSql(ExtCore_Context context, Control controlOwner)
            : base(context, controlOwner)
            {
            this.WindowId = 54112;
            this.WindowPreferenceVersion = 1;
            }

        public static void Launch(object sender, EventArgs evArgs)
            {
            ExtDesk_Compact_TranslateSql panel = new ExtDesk_Compact_TranslateSql(sender.GetContext(), null);
            panel.Prepare();
            panel.LaunchAsModalDialog();
            panel.FreeResources();
            }

        public void OnClickTranslate_Full(object sender, EventArgs eventargs)
            {
            ctlSymbolicSQL.Text = ExtCore_SqlText.Translate_ToSymbolic_UsingRegex(context, ctlActualSQL.Text, true);
            return;
            }

        public void OnClickTranslate_Trim(object sender, EventArgs eventargs)
            {
            ctlSymbolicSQL.Text = ExtCore_SqlText.Translate_ToSymbolic_UsingRegex(context, ctlActualSQL.Text, false);
            return;
            }

        protected override void OnSizeChanged(EventArgs eventargs)
            {
            base.OnSizeChanged(eventargs);

            if (GroupBox1 == null)
                return;

            GroupBox1.Width = PanelMain.Width - 20;
            GroupBox2.Width = PanelMain.Width - 20;

            GroupBox1.Height = (PanelMain.Height - 20) / 2;
            GroupBox2.Height = (PanelMain.Height - 20) / 2;
            GroupBox2.Top = GroupBox1.Bottom + 5;
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            this.Text = "Translate SQL";
            this.SupportsResizing = true;

            layout.OpenColumn();

            GroupBox1 = layout.OpenGroup("Actual SQL");
            ctlActualSQL = layout.CreateRichTextPanel(500, 140, true);
            layout.CloseGroup();

            layout.NewLine();
            GroupBox2 = layout.OpenGroup("SQL with names translated to readable form");
            ctlSymbolicSQL = layout.CreateRichTextPanel(500, 140, true);
            layout.CloseGroup();

            layout.CloseColumn();

            ctlActualSQL.AnchorAllSides();
            ctlSymbolicSQL.AnchorAllSides();

            ctlSymbolicSQL.ToolStrip.AddSeparator();
            ctlSymbolicSQL.ToolStrip.AddSeparator();
            ctlSymbolicSQL.ToolStrip.AddButton("Translate (Full)", "Translate the above SQL into a readable form that includes the actual table and column names.", null, OnClickTranslate_Full);
            ctlSymbolicSQL.ToolStrip.AddButton("Translate (Trim)", "Translate the above SQL into a readable form.", null, OnClickTranslate_Trim);
            }

        protected override DialogResult Validate(object sender, EventArgs args)
            {
            return DialogResult.OK;
            }
        }
    }
