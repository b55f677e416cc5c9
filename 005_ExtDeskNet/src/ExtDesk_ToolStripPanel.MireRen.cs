/*
 * A ToolStripPanel that keeps an ExtDesk_Control_Extension in its base Tag and exposes Tag through
 * it. It adds ExtDesk_ToolStrip children via AddToolStrip. In developer mode it attaches a context
 * menu with a properties dialog and a dump dialog. Disposal deregisters the extension.
 */
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripPanel : ToolStripPanel
    {
        public ExtDesk_ToolStripMenuItem menuitemPropertiesStrip;

        public ExtCore.ExtCore_Context context { get; set; }


        /// <summary>
        /// Uses the control extension type, not the ToolStripItem extension that ExtDesk items use.
        /// </summary>
        public ExtDesk_Control_Extension Extension
        {

            get
            {
                return (ExtDesk_Control_Extension)base.Tag;
            }
        }

        public object Tag
        {
            get
            {
                return Extension.Tag;
            }

            set
            {
                Extension.Tag = value;
            }
        }

        public static int AssumedHeight_Static = 27;
        public int AssumedHeight = 27;

        /// <summary>
        /// The extension is stored before SetupContextMenu, so it exists before anything reads Tag
        /// during setup.
        /// </summary>
        public ExtDesk_ToolStripPanel(ExtCore.ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this);

            Cursor = Cursors.Default;
            SetupContextMenu();
        }

        /// <summary>
        /// Tooltips are enabled on each new strip before it is added to Controls.
        /// </summary>
        public ExtDesk_ToolStrip AddToolStrip()
        {
            ExtDesk_ToolStrip toolstrip = new ExtDesk_ToolStrip(context);
            toolstrip.ShowItemToolTips = true;
            Controls.Add(toolstrip);
            return toolstrip;
        }

        /// <summary>
        /// Outside developer mode this returns an empty strip. SetupContextMenu calls it only in
        /// developer mode, and it keeps the properties item in menuitemPropertiesStrip.
        /// </summary>
        public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            ExtDesk_ContextMenuStrip extdesk_contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            if (context.global.Developer)
            {
                menuitemPropertiesStrip = extdesk_contextmenustrip.CreateMenuItem("[Internal] ToolStripPanel Properties...", null,
                new EventHandler(OnControlProperties));
                menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;

                extdesk_contextmenustrip.CreateDivider();
                extdesk_contextmenustrip.CreateMenuItem("[Internal] Dump", null,
                                new EventHandler(OnClickDump));
            }

            return extdesk_contextmenustrip;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                Extension.Deregister();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Prepare is called before ctlDump is written. The dialog is modeless, owned by the
        /// panel's top-level control.
        /// </summary>
        protected void OnClickDump(object sender, EventArgs evArgs)
        {
            ExtDesk_Card_Dump explorer_dialog = new ExtDesk_Card_Dump(context)
            {
                Text = "Toolstrippanel \"" + Text + "\" Dump"
            };

            explorer_dialog.Prepare();
            explorer_dialog.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump(context, this, "toolstrippanel");
            explorer_dialog.LaunchAsModelessDialog(TopLevelControl);
        }

        /// <summary>
        /// Casts TopLevelControl to ExtDesk_Form, so the panel must be hosted in one. FreeResources
        /// runs after the modal dialog closes.
        /// </summary>
        public void OnControlProperties(object sender, EventArgs eventargs)
        {
            ExtDesk_Compact_PropertyGrid compact_property_grid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
            compact_property_grid.LaunchAsModalDialog();
            compact_property_grid.FreeResources();
        }

        public void SetupContextMenu()
        {
            if (context.global.Developer)
            {
                this.SetContextMenuStrip(CreateContextMenuStrip());
            }
        }
    }
}
