using System;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Shows SQL select.
    /// </summary>
    public class ExtDesk_Compact_SQL: ExtDesk_Panel_Form
    {
        public ExtDesk_RichTextPanel ctlSQL;
        public ExtDesk_RichTextPanel ctlTranslatedSQL;
        
        /// <summary>
        /// SQL Select Statement
        /// </summary>
        public string SQLText;
        
        /// <summary>
        /// Create the class.
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="controlOwner">Owner of the displayed window.</param>
        public ExtDesk_Compact_SQL(ExtCore_Context context, Control controlOwner) : base(context,(object)controlOwner)
        {
            // Window size id used to size the window,
            // and to provide a place to store the window size in the registry.
            WindowId = 51962;
            WindowPreferenceVersion = 1;
        }
        
        /// <summary>
        /// Make the controls.
        /// </summary>
        /// <param name="panel">The panel control that will be the parent of the controls we are creating</param>
        /// <param name="layout">Layout object used for placing controls on the panel</param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            bool flgDisplaySecondBox = false;
            Text = "Generated SQL";

            int numLines = 240;
            SupportsResizing = true;
            // The second box is shown only when the SQL contains "_QS". Both boxes then share the
            // height, 180 each instead of 240 for one.
            if (SQLText.IndexOf("_QS") != -1)
            {
                flgDisplaySecondBox = true;
                numLines = 180;
            }

            layout.OpenColumn();
            {
                ctlSQL = layout.CreateRichTextPanel(400, numLines, true, false);
                ctlSQL.SetReadOnly(true);
                ctlSQL.richtextbox.BackColor = Color.White;
                ctlSQL.AnchorAllSides();
                ctlSQL.Text = SQLText;

                layout.NewLine();

                if (flgDisplaySecondBox)
                {
                    ctlSQL.ToolStrip.AddLabel("SQL Before Translation", "").SetFontBold();
                    
                    ctlTranslatedSQL = layout.CreateRichTextPanel(400, numLines, true, false);
                    ctlTranslatedSQL.SetReadOnly(true);
                    ctlTranslatedSQL.richtextbox.BackColor = Color.White;
                    ctlTranslatedSQL.AnchorAllButTop();
                    // Shows the same SQL after GetSql_ReplaceVariables fills in its variables,
                    // next to the original text above it.
                    ctlTranslatedSQL.Text =  ExtCore_DateRange.GetSql_ReplaceVariables(context, SQLText);

                    ctlTranslatedSQL.ToolStrip.AddSeparator();
                    ctlTranslatedSQL.ToolStrip.AddLabel("SQL After Translation", "").SetFontBold();
                }
            }
            layout.CloseColumn();

            CreateControlButton_Close();
        }
    }
}
