/*
 * Shows cities in a grid with per-city voter and campaign activity counts, and each count column
 * has a total. Both constructors bind the list to a city table joined to its search tables and
 * give it to the base list as sqltable. SetSqlSelect and SetHeading then define the query columns
 * and grid columns that the base list uses. Editing depends on the database license, and
 * developers get internal file-menu actions, one of which loads a state's cities.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_City : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_City sqlcity { get; set; }

        /// <summary>
        /// Launch uses this constructor. Unlike the context-only constructor, it enables the
        /// internal file menu and grand totals and sets the launch title to "Results by City".
        /// </summary>
        public TrlDesk_List_City(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            sqlcity = new TrlCore_SqlTable_City(context);

            EnableMenuFileInternal = true;

            // An unlicensed database leaves AllowEdit at its base value and hides the New button
            // instead.
            if (sqlcity.sqldatabase.IsLicense)
            {
                AllowEdit = true;
            }
            else
            {
                ShowNewButton = false;
            }

            ShowSummary_All = true;

            AllowExport = context.global.AllowExport;
            // The joins are set up before the table goes to the base list, which lets SetSqlSelect
            // and SetHeading read state and nation columns through sqlcity.sqlstate.
            sqlcity.JoinSearchTables();
            sqltable = sqlcity;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Results by City";
            LaunchProgressMessage = "Preparing city list...";
        }

        /// <summary>
        /// This context-only variant binds the table the same way and applies the same license
        /// rule. It adds no internal menu or grand totals and sets the title to "City List".
        /// </summary>
        public TrlDesk_List_City(TrlCore_Context context) : base(context)
        {
            sqlcity = new TrlCore_SqlTable_City(context);

            if (sqlcity.sqldatabase.IsLicense)
            {
                AllowEdit = true;
            }
            else
            {
                ShowNewButton = false;
            }

            AllowExport = context.global.AllowExport;
            sqlcity.JoinSearchTables();
            sqltable = sqlcity;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "City List";
            LaunchProgressMessage = "Preparing city list...";
        }

        /// <summary>
        /// This override is left empty, so the New action does nothing for cities.
        /// </summary>
        public override void ActionOpenNew()
        {
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_List list;

            // The sender supplies the context and also becomes the form creator, so it must be an
            // ExtDesk_Form.
            context = (TrlCore_Context)sender.GetContext();
            list = new TrlDesk_List_City(context, (ExtDesk_Form)sender);

            list.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Both constructors end up with the same window title, whatever LaunchTitle was set
            // to.
            SetWindowTitle("Results by City");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Internal items appear only in developer sessions; other users get no file-menu
            // additions here.
            if (context.global.Developer)
            {
                menufileinternalsi.Add("[Internal] Upgrade contents", OnClickUpgrade);
                menufileinternalsi.Add("[Internal] Load cities, New Jersey", OnClickLoadCities_NewJersey);
            }
        }

        public void OnClickLoadCities_NewJersey(Object sender, EventArgs args)
        {
            TrlCore_SqlTable_State sqlstate;

            sqlstate = new TrlCore_SqlTable_State(context);

            // Only StateId is selected. A single state row is then read by a fixed key without
            // passing a connection, and the cities are loaded through that state table.
            sqlstate.SelectColumn(sqlstate.StateId);
            sqlstate.SqlRead((ExtCore_SqlConn)null, 44);

            sqlstate.LoadCities_NewJersey();

            ExtDesk_MessageBox.DisplayResult(this, "New Jersey cities loaded.");
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlcity.CityId, "ID", 50);
            CreateTextBoxColumn(sqlcity.sqlstate.StateCode, "State Code", 50);
            CreateLinkColumn(sqlcity.City, "City", 250);
            // Each ActivateSummary_Total is called right after one count column, so each total
            // pairs with the column created just before it.
            CreateTextBoxColumn_Format0(sqlcity.ContactCount, "Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.TargetContactCount, "Target Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.CanvassingCompleted, "Canvassing Completed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.FavorablesIdentified, "Favorables Identified", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.LawnSignsInstalled, "Lawn Signs Installed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.PetitionsSigned, "Petitions Signed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlcity.VotedCount, "Voted (Poll Watch)", 80);
            ActivateSummary_Total();
        }

        public override void SetSqlSelect()
        {
            // This selects every column SetHeading shows, plus the nation and state names, which
            // are fetched but get no grid column.
            SelectClear();
            SelectColumn(sqlcity.Include);
            SelectColumn(sqlcity.CityId);
            SelectColumn(sqlcity.sqlstate.sqlnation.NationName);
            SelectColumn(sqlcity.sqlstate.StateCode);
            SelectColumn(sqlcity.sqlstate.StateName);
            SelectColumn(sqlcity.City);
            SelectColumn(sqlcity.ContactCount);
            SelectColumn(sqlcity.TargetContactCount);
            SelectColumn(sqlcity.CanvassingCompleted);
            SelectColumn(sqlcity.FavorablesIdentified);
            SelectColumn(sqlcity.LawnSignsInstalled);
            SelectColumn(sqlcity.PetitionsSigned);
            SelectColumn(sqlcity.VotedCount);
        }
    }
}
