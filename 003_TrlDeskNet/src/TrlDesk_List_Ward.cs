/*
 * Lists wards with their city, state and campaign counts, and each count column gets a summary
 * total. Both constructors tie editing to the ward table's database: when it is licensed editing
 * is allowed, otherwise the New button is hidden. The form constructor, used by Launch, also turns
 * on summaries and the internal File menu. In that menu, developers get an entry that walks every
 * city and has a ward table load wards for each one. SetSqlSelect and SetHeading read city, state
 * and nation fields through the ward table's sqlcity chain.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Ward : TrlDesk_Panel_List
    {
        TrlCore_SqlTable_Ward sqlward { get; set; }

        /// <summary>
        /// Form-based list; it is the only constructor that enables the internal File menu and
        /// summaries.
        /// </summary>
        public TrlDesk_List_Ward(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            sqlward = new TrlCore.TrlCore_SqlTable_Ward(context);

            EnableMenuFileInternal = true;
            // Licensing decides the mode: licensed allows editing, and unlicensed keeps the list
            // read-only with no New button.
            if (sqlward.sqldatabase.IsLicense)
                AllowEdit = true;
            else
                ShowNewButton = false;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;
            sqlward.JoinSearchTables();

            this.sqltable = sqlward;
            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Ward List";
            LaunchProgressMessage = "Preparing ward list...";
        }
        /// <summary>
        /// Context-only variant titled "Results by Ward"; it has no internal File menu and no
        /// summary flag.
        /// </summary>
        public TrlDesk_List_Ward(TrlCore_Context context) : base(context)
        {
            sqlward = new TrlCore.TrlCore_SqlTable_Ward(context);
            if (sqlward.sqldatabase.IsLicense)
                AllowEdit = true;
            else
                ShowNewButton = false;
            AllowExport = context.global.AllowExport;
            sqlward.JoinSearchTables();

            this.sqltable = sqlward;
            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Results by Ward";
            LaunchProgressMessage = "Preparing ward list...";
        }
        /// <summary>
        /// Empty override: the new-record action does nothing from this list.
        /// </summary>
        public override void ActionOpenNew()
        {
        }
        public static new void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List SwitchboardPanel = new TrlDesk_List_Ward(context, (ExtDesk_Form)sender);
            SwitchboardPanel.LaunchAsMDIForm(true);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Results by Ward");
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Both internal entries are added only in developer sessions.
            if (context.global.Developer)
            {
                menufileinternalsi.Add("[Internal] Upgrade contents", OnClickUpgrade);
                menufileinternalsi.Add("[Internal] Load wards", OnClickLoadWards);
            }
        }
        /// <summary>
        /// Loads every city with its state and nation codes, sorted by city, then passes each one
        /// to LoadWards on a local ward table. That local table shadows the list's own sqlward, so
        /// the grid's table object is left as it was.
        /// </summary>
        public void OnClickLoadWards(object sender, EventArgs args)
        { 
            TrlCore_SqlTable_City sqlcity = new TrlCore_SqlTable_City(context);
            sqlcity.Join_State();
            sqlcity.sqlstate.Join_Nation();
            sqlcity.SelectColumn(sqlcity.CityId);
            sqlcity.SelectColumn(sqlcity.City);
            sqlcity.SelectColumn(sqlcity.sqlstate.StateCode);
            sqlcity.SelectColumn(sqlcity.sqlstate.sqlnation.NationCode);
            sqlcity.SetOrder(sqlcity.City);
            sqlcity.SqlLoad();
            TrlCore_SqlTable_Ward sqlward = new TrlCore_SqlTable_Ward(context);

            // One progress step per loaded city.
            ProgressOpen(sqlcity.dtable.Rows.Count);
            
            try
            {
                for (int i = 0; i < sqlcity.dtable.Rows.Count; i++)
                {
                    // Cancel is checked before each step; the remaining cities are skipped, and
                    // "Wards loaded." is still shown.
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    ProgressStep();

                    // Copies row i into sqlcity's fields before sqlcity is handed to LoadWards.
                    sqlcity.GetData(i);
                    sqlward.LoadWards(sqlcity);
                }
            }
            finally
            {
                ProgressClose();
            }
            
            ExtDesk_MessageBox.DisplayResult(this, "Wards loaded.");
        }
        /// <summary>
        /// Each of the seven count columns is followed at once by ActivateSummary_Total.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlward.WardId, "ID", 50);
            CreateTextBoxColumn(sqlward.sqlcity.sqlstate.StateCode, "State Code", 50);
            CreateTextBoxColumn(sqlward.sqlcity.City, "City", 250);
            CreateTextBoxColumn(sqlward.Ward, "Ward", 150);
            CreateTextBoxColumn_Format0(sqlward.ContactCount, "Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.TargetContactCount, "Target Voter Count", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.CanvassingCompleted, "Canvassing Completed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.FavorablesIdentified, "Favorables Identified", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.LawnSignsInstalled, "Lawn Signs Installed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.PetitionsSigned, "Petitions Signed", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.VotedCount, "Voted (Poll Watch)", 80);
            ActivateSummary_Total();
        }
        public override void SetSqlSelect()
        {
            // NationName and StateName are loaded but get no grid column.
            SelectClear();
            SelectColumn(sqlward.Include);
            SelectColumn(sqlward.WardId);
            SelectColumn(sqlward.sqlcity.sqlstate.sqlnation.NationName);
            SelectColumn(sqlward.sqlcity.sqlstate.StateCode);
            SelectColumn(sqlward.sqlcity.sqlstate.StateName);
            SelectColumn(sqlward.sqlcity.City);
            SelectColumn(sqlward.Ward);
            SelectColumn(sqlward.ContactCount);
            SelectColumn(sqlward.TargetContactCount);
            SelectColumn(sqlward.CanvassingCompleted);
            SelectColumn(sqlward.FavorablesIdentified);
            SelectColumn(sqlward.LawnSignsInstalled);
            SelectColumn(sqlward.PetitionsSigned);
            SelectColumn(sqlward.VotedCount);
        }
    }
}
