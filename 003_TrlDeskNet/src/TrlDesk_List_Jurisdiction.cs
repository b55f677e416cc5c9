/*
 * Lists jurisdictions with their type, nation, state and district names from joined tables. Both
 * constructors build the same jurisdiction table, join its search tables and make it the list's
 * sqltable. The constructor that takes a form passes it to the base and also enables the internal
 * File menu. The New button opens a blank jurisdiction card modally, and it is hidden unless the
 * database name is license.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Jurisdiction : TrlDesk_Panel_List
    {

        /// <summary>
        /// Jurisdiction table whose joined tables supply every display column.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Jurisdiction sqljurisdiction { get; set; }

        public TrlDesk_List_Jurisdiction(TrlCore.TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {

            sqljurisdiction = new TrlCore_SqlTable_Jurisdiction(context);

            EnableMenuFileInternal = true;

            // The name is compared in lower case, so any casing of license keeps the New button
            // visible.
            if (sqljurisdiction.sqldatabase.DatabaseNameProperty.ToLower() != "license")
                ShowNewButton = false;

            AllowExport = context.global.AllowExport;

            sqljurisdiction.JoinSearchTables();

            sqltable = sqljurisdiction;

            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Jurisdiction List";
            LaunchProgressMessage = "Preparing jurisdiction list...";

        }

        /// <summary>
        /// Unlike the other constructor, this one leaves EnableMenuFileInternal unchanged and sets
        /// no form creator.
        /// </summary>
        public TrlDesk_List_Jurisdiction(TrlCore.TrlCore_Context context)
            : base(context)
        {
            sqljurisdiction = new TrlCore_SqlTable_Jurisdiction(context);

            if (sqljurisdiction.sqldatabase.DatabaseNameProperty.ToLower() != "license")
                ShowNewButton = false;

            AllowExport = context.global.AllowExport;

            sqljurisdiction.JoinSearchTables();

            sqltable = sqljurisdiction;

            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Jurisdiction List";
            LaunchProgressMessage = "Preparing jurisdiction list...";

        }
        /// <summary>
        /// RecordID 0 opens the card for a new record. The modal call returns after the card
        /// closes, and the card's resources are then freed.
        /// </summary>
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card ctl = new TrlDesk_Card_Jurisdiction(context, this);
            ctl.RecordID = 0;
            ctl.LaunchAsModalDialog();
            ctl.FreeResources();

            return;
        }




        /// <summary>
        /// The sender is passed to the constructor as the creating form, rather than being assigned
        /// afterwards.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List ctllist = new TrlDesk_List_Jurisdiction(context, (ExtDesk_Form)sender);
            ctllist.LaunchAsMDIForm(true);
        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Jurisdictions");
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            return;
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Only developer sessions get the upgrade item; for everyone else this override adds
            // nothing.
            if (context.global.Developer)
                menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);

            return;
        }


        public override void SetHeading()
        {

            DeleteAllColumns();

            CreateIncludeColumn();

            // IsMaster only decides whether the ID is a clickable link or plain text. The other
            // six columns are identical in both branches.
            if (sqljurisdiction.IsMaster)
            {
                CreateLinkColumn(sqljurisdiction.JurisdictionId, "ID", 50);
                CreateTextBoxColumn(sqljurisdiction.sqljurisdictiontype.JurisdictionTypeDescription, "Jurisdiction Type", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlnation.NationName, "Nation", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlstate.StateName, "State Name", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlcongressionaldistrict.CD, "Congressional District", 60);
                CreateTextBoxColumn(sqljurisdiction.sqlstatesenatedistrict.SenateDistrict, "State Senate District", 60);
                CreateTextBoxColumn(sqljurisdiction.sqlstatehousedistrict.HouseDistrict, "State House District", 60);
            }
            else
            {
                CreateTextBoxColumn(sqljurisdiction.JurisdictionId, "ID", 50);
                CreateTextBoxColumn(sqljurisdiction.sqljurisdictiontype.JurisdictionTypeDescription, "Jurisdiction Type", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlnation.NationName, "Nation", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlstate.StateName, "State Name", 150);
                CreateTextBoxColumn(sqljurisdiction.sqlcongressionaldistrict.CD, "Congressional District", 60);
                CreateTextBoxColumn(sqljurisdiction.sqlstatesenatedistrict.SenateDistrict, "State Senate District", 60);
                CreateTextBoxColumn(sqljurisdiction.sqlstatehousedistrict.HouseDistrict, "State House District", 60);
            }

        }

        /// <summary>
        /// NationCode and StateCode are selected although SetHeading shows only the names.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqljurisdiction.Include);

            SelectColumn(sqljurisdiction.JurisdictionId);
            SelectColumn(sqljurisdiction.sqljurisdictiontype.JurisdictionTypeDescription);
            SelectColumn(sqljurisdiction.sqlnation.NationCode);
            SelectColumn(sqljurisdiction.sqlnation.NationName);
            SelectColumn(sqljurisdiction.sqlstate.StateCode);
            SelectColumn(sqljurisdiction.sqlstate.StateName);
            SelectColumn(sqljurisdiction.sqlcongressionaldistrict.CD);
            SelectColumn(sqljurisdiction.sqlstatesenatedistrict.SenateDistrict);
            SelectColumn(sqljurisdiction.sqlstatehousedistrict.HouseDistrict);
        }
    }
}
