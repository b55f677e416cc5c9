/*
 * Lists asset locations by ID and description and opens a modal card for a new one. Both
 * constructors set up the same table, icon and titles. One also passes the creating form to the
 * base class, and that one is the constructor Launch uses. SetSqlSelect and SetHeading both work
 * on the single location table object held in sqlassetlocation.
 */
using ExtCore;
using ExtDeskNet;
using System.Collections.Generic;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_AssetLocation : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_AssetLocation sqlassetlocation { get; set; }

        /// <summary>
        /// Passes the creating form to the base constructor instead of setting formCreator
        /// afterwards. Its body repeats the other constructor, so a change to one needs the same
        /// change in the other.
        /// </summary>
        public TrlDesk_List_AssetLocation(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            this.AllowExport = context.global.AllowExport;
            sqlassetlocation = new TrlCore_SqlTable_AssetLocation(context);
            this.sqltable = sqlassetlocation;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Asset Location List";
            this.LaunchProgressMessage = "Preparing asset location list...";
        }

        /// <summary>
        /// Same setup without a creating form, for callers that have none.
        /// </summary>
        public TrlDesk_List_AssetLocation(TrlCore_Context context) : base(context)
        {
            this.AllowExport = context.global.AllowExport;
            sqlassetlocation = new TrlCore_SqlTable_AssetLocation(context);
            this.sqltable = sqlassetlocation;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Asset Location List";
            this.LaunchProgressMessage = "Preparing asset location list...";
        }

        /// <summary>
        /// Opens an empty card with RecordID 0 as a modal dialog. FreeResources runs only after the
        /// dialog closes.
        /// </summary>
        public override void ActionOpenNew()
        {
            var newcard = new TrlDesk_Card_AssetLocation(context, this) { RecordID = 0 };
            newcard.LaunchAsModalDialog();
            newcard.FreeResources();
        }

        /// <summary>
        /// The sender is cast to TrlDesk_Form and handed to the constructor as the creating form.
        /// An InvalidCastException is thrown if the sender is not that type.
        /// </summary>
        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_AssetLocation panel = new TrlDesk_List_AssetLocation(context, (TrlDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Asset Locations");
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

            // The include column is created here even though the constructors never set
            // ShowIncludeColumn. SetSqlSelect selects the Include field that backs it.
            this.CreateIncludeColumn();

            this.CreateLinkColumn(sqlassetlocation.AssetLocationId, "Asset Location ID", 50);
            this.CreateLinkColumn(sqlassetlocation.Description, "Location", 250);
        }

        public override void SetSqlSelect()
        {
            this.SelectClear();

            this.SelectColumn(sqlassetlocation.Include);

            this.SelectColumn(sqlassetlocation.AssetLocationId);
            this.SelectColumn(sqlassetlocation.Description);
        }
    }
}
