/*
 * Shows a grid of assets with their type, location and network descriptions taken from joined
 * lookup tables. A modal card opens for a new asset. The constructor joins the lookup tables into
 * the asset table before handing it to the base list, which lets SetHeading and SetSqlSelect reach
 * the joined tables' columns. Launch opens the list as an MDI child of the calling form.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Asset : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_Asset sqlasset { get; set; }

        public TrlDesk_List_Asset(TrlCore_Context context) : base(context)
        {
            this.ShowIncludeColumn = true;
            this.ShowSummary_All = true;
            this.AllowExport = context.global.AllowExport;

            // JoinSearchTables is called before the table is given to the base list. SetHeading
            // and SetSqlSelect both read columns through sqlassettype, sqlassetlocation and
            // sqlassetnetwork on this object.
            sqlasset = new TrlCore_SqlTable_Asset(context);
            sqlasset.JoinSearchTables();

            this.sqltable = sqlasset;

            this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;

            this.LaunchTitle = "Asset List";
            this.LaunchProgressMessage = "Preparing asset list...";
        }

        /// <summary>
        /// Opens an empty card with RecordID 0. Because it runs as a modal dialog, this method
        /// returns only after the card closes.
        /// </summary>
        public override void ActionOpenNew()
        {
            var newcard = new TrlDesk_Card_Asset(context, this) { RecordID = 0 };
            newcard.Prepare();
            newcard.LaunchAsModalDialog();
        }

        /// <summary>
        /// The sender must be a TrlDesk_Form that yields a TrlCore_Context, or the casts throw
        /// InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_Asset panel = new TrlDesk_List_Asset(context);
            panel.formCreator = (TrlDesk_Form)sender;
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Asset List");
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

            this.CreateLinkColumn(sqlasset.AssetId, "ID", 35);
            this.CreateLinkColumn(sqlasset.Description, "Description", 280);

            // Type and location are shown as plain text columns holding the joined tables'
            // descriptions. Only the asset's own ID and description are link columns.
            this.CreateTextBoxColumn(sqlasset.sqlassettype.Description, "Type", 100);
            this.CreateTextBoxColumn(sqlasset.sqlassetlocation.Description, "Location", 180);

            this.CreateTextBoxColumn(sqlasset.SerialNumber, "Serial Number", 120);
            this.CreateTextBoxColumn_Date(sqlasset.DateAcquired, "Date Acquired");

            this.CreateTextBoxColumn(sqlasset.ServiceTag, "Service Tag", 70);
            this.CreateTextBoxColumn_Date(sqlasset.ServiceContractEndDate, "Service Contract End Date");

            this.CreateTextBoxColumn(sqlasset.ComputerName, "Computer Name", 130);
            this.CreateTextBoxColumn(sqlasset.sqlassetnetwork.Description, "Network", 180);
            this.CreateTextBoxColumn(sqlasset.IPAddress, "IP Address", 100);
        }

        public override void SetSqlSelect()
        {
            this.SelectClear();

            this.SelectColumn(sqlasset.Include);

            this.SelectColumn(sqlasset.AssetId);
            this.SelectColumn(sqlasset.ComputerName);
            this.SelectColumn(sqlasset.Description);
            this.SelectColumn(sqlasset.IPAddress);
            this.SelectColumn(sqlasset.SerialNumber);
            this.SelectColumn(sqlasset.DateAcquired);
            // The note is loaded here but SetHeading creates no column for it. The joined IDs
            // selected below are likewise loaded without being shown.
            this.SelectColumn(sqlasset.Note);
            this.SelectColumn(sqlasset.ServiceContractEndDate);
            this.SelectColumn(sqlasset.ServiceTag);

            this.SelectColumn(sqlasset.sqlassetlocation.AssetLocationId);
            this.SelectColumn(sqlasset.sqlassetlocation.Description);

            this.SelectColumn(sqlasset.sqlassetnetwork.AssetNetworkId);
            this.SelectColumn(sqlasset.sqlassetnetwork.Description);

            this.SelectColumn(sqlasset.sqlassettype.AssetTypeId);
            this.SelectColumn(sqlasset.sqlassettype.Description);
        }
    }
}
