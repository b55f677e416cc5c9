/*
 * Lists asset networks by ID, description and IP address and opens a modal card for a new one. It
 * follows the same pattern as the location list: two constructors with the same setup, one of
 * which also passes the creating form to the base class and is used by Launch. SetSqlSelect and
 * SetHeading share the single network table object held in sqlassetnetwork.
 */
using ExtCore;
using ExtDeskNet;
using System.Collections.Generic;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_AssetNetwork : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_AssetNetwork sqlassetnetwork { get; set; }

        /// <summary>
        /// Hands the creating form to the base constructor. The remaining setup matches the other
        /// constructor, so both must be kept in step when either changes.
        /// </summary>
        public TrlDesk_List_AssetNetwork(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            this.AllowExport = context.global.AllowExport;
            sqlassetnetwork = new TrlCore_SqlTable_AssetNetwork(context);
            this.sqltable = sqlassetnetwork;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Asset Network List";
            this.LaunchProgressMessage = "Preparing asset network list...";
        }

        /// <summary>
        /// Same setup without a creating form.
        /// </summary>
        public TrlDesk_List_AssetNetwork(TrlCore_Context context) : base(context)
        {
            this.AllowExport = context.global.AllowExport;
            sqlassetnetwork = new TrlCore_SqlTable_AssetNetwork(context);
            this.sqltable = sqlassetnetwork;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Asset Network List";
            this.LaunchProgressMessage = "Preparing asset network list...";
        }

        /// <summary>
        /// Opens an empty card with RecordID 0 modally. FreeResources runs only after the card
        /// closes.
        /// </summary>
        public override void ActionOpenNew()
        {
            var newcard = new TrlDesk_Card_AssetNetwork(context, this) { RecordID = 0 };
            newcard.LaunchAsModalDialog();
            newcard.FreeResources();
        }

        /// <summary>
        /// The sender must be a TrlDesk_Form holding a TrlCore_Context, or one of the casts throws
        /// InvalidCastException.
        /// </summary>
        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_AssetNetwork panel = new TrlDesk_List_AssetNetwork(context, (TrlDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Asset Networks");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            this.DeleteAllColumns();

            this.CreateIncludeColumn();

            this.CreateLinkColumn(sqlassetnetwork.AssetNetworkId, "Asset Network ID", 50);
            this.CreateLinkColumn(sqlassetnetwork.Description, "Network", 250);
            // IP address is plain text rather than a link. Only the ID and description columns act
            // as links to the record.
            this.CreateTextBoxColumn(sqlassetnetwork.IPAddress, "IP Address", 100);
        }

        public override void SetSqlSelect()
        {
            this.SelectClear();

            this.SelectColumn(sqlassetnetwork.Include);

            this.SelectColumn(sqlassetnetwork.AssetNetworkId);
            this.SelectColumn(sqlassetnetwork.Description);
            this.SelectColumn(sqlassetnetwork.IPAddress);
        }
    }
}
