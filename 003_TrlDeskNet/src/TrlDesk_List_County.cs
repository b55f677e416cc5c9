/*
 * Shows one grid row per state county with its campaign tallies: voter, target voter, canvassing,
 * favorables, lawn signs, petitions and poll-watch voted counts. The constructor creates the
 * county table, joins its search tables and hands it to the base list as sqltable. SetSqlSelect
 * picks the fields that are read, and SetHeading lays the grid columns over them, with a summary
 * total under each count column. Whether rows are editable depends on the database licence flag,
 * and the New action does nothing in this list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_County : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed handle on the same object that is stored in the base sqltable, so the county
        /// fields can be named without a cast.
        /// </summary>
        TrlCore_SqlTable_StateCounty sqlcounty { get; set; }

        /// <summary>
        /// Constructor used by Launch. Beyond the setup it shares with the other constructor, it
        /// also turns on the internal File submenu and the summary totals.
        /// </summary>
        public TrlDesk_List_County(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            sqlcounty = new TrlCore_SqlTable_StateCounty(context);

            EnableMenuFileInternal = true;
            // With a licence the rows become editable; without one, editing keeps its base setting
            // and the New button is hidden.
            if (sqlcounty.sqldatabase.IsLicense)
                AllowEdit = true;
            else
                ShowNewButton = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            // The joins run before the table is handed to the base list, so SetSqlSelect and
            // SetHeading can reach the state and nation fields through sqlstate.
            sqlcounty.JoinSearchTables();
            sqltable = sqlcounty;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Results by County";
            LaunchProgressMessage = "Preparing county list...";
        }

        /// <summary>
        /// Constructor with no creator form. It leaves the internal menu and summary flags at their
        /// base values and uses a different launch title.
        /// </summary>
        public TrlDesk_List_County(TrlCore_Context context) : base(context)
        {
            sqlcounty = new TrlCore_SqlTable_StateCounty(context);

            if (sqlcounty.sqldatabase.IsLicense)
                AllowEdit = true;
            else
                ShowNewButton = false;
            AllowExport = context.global.AllowExport;

            sqlcounty.JoinSearchTables();
            sqltable = sqlcounty;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "County List";
            LaunchProgressMessage = "Preparing county list...";
        }

        /// <summary>
        /// Empty override, so the New action has no effect for counties.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        /// <summary>
        /// The sender is cast to ExtDesk_Form, so it must be one; it supplies both the context and
        /// the creator form.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List form = new TrlDesk_List_County(context, (ExtDesk_Form)sender);
            form.LaunchAsMDIForm(true, null);
        }

        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Sets this title whichever constructor built the panel.
            SetWindowTitle("Results by County");
        }

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The upgrade item is added only for developer sessions; other users get nothing in
            // the internal submenu.
            if (context.global.Developer)
            {
                menufileinternalsi.Add("[Internal] Upgrade contents", OnClickUpgrade);
            }
        }

        public override void SetHeading()
        {
            // Clears any existing columns before building them, so calling this again starts from
            // an empty grid.
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlcounty.StateCountyKey, "ID", 50);
            CreateTextBoxColumn(sqlcounty.sqlstate.StateCode, "State Code", 50);
            CreateLinkColumn(sqlcounty.CountyName, "County", 250);
            CreateLinkColumn(sqlcounty.CountyCode, "County Code", 100);
            // Each ActivateSummary_Total follows the count column it totals, so seven columns,
            // from Voter Count through Voted, get summary sums; the ID, state and county columns
            // get none.
            CreateTextBoxColumn_Format0(sqlcounty.ContactCount, "Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.TargetContactCount, "Target Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.CanvassingCompleted, "Canvassing Completed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.FavorablesIdentified, "Favorables Identified", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.LawnSignsInstalled, "Lawn Signs Installed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.PetitionsSigned, "Petitions Signed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcounty.VotedCount, "Voted (Poll Watch)", 80);
            ActivateSummary_Total();
        }

        public override void SetSqlSelect()
        {
            // Also selects the nation and state names, which no grid column shows, alongside every
            // field that SetHeading uses.
            SelectClear();
            SelectColumn(sqlcounty.Include);
            SelectColumn(sqlcounty.StateCountyKey);
            SelectColumn(sqlcounty.sqlstate.sqlnation.NationName);
            SelectColumn(sqlcounty.sqlstate.StateCode);
            SelectColumn(sqlcounty.sqlstate.StateName);
            SelectColumn(sqlcounty.CountyName);
            SelectColumn(sqlcounty.CountyCode);
            SelectColumn(sqlcounty.ContactCount);
            SelectColumn(sqlcounty.TargetContactCount);
            SelectColumn(sqlcounty.CanvassingCompleted);
            SelectColumn(sqlcounty.FavorablesIdentified);
            SelectColumn(sqlcounty.LawnSignsInstalled);
            SelectColumn(sqlcounty.PetitionsSigned);
            SelectColumn(sqlcounty.VotedCount);
        }
    }
}
