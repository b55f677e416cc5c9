namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Precinct : TrlDesk_DataGridUnit
    {
        //
        //=============
        // definitions
        //=============
        //
        public int WardId { get; set; }
        public string Ward { get; set; }
        //
        public TrlCore.TrlCore_SqlTable_Precinct sqlprecinct { get; set; }
        //
        //=============
        // constructor
        //=============
        //
        public TrlDesk_DataGridUnit_Precinct(TrlCore.TrlCore_Context context) : base(context)
        {
            if (context.global.Developer) Debug = true;
            //
            //==============
            // declarations
            //==============
            //
            // capabilities (right) - AFTER constructor base
            //
            AllowExport = context.global.AllowExport;
            //
            // Controls
            //
            ShowNewButton = false;
            ShowToolStrip = true;
            ShowRefreshButton = true;
            ShowSortFilterFormatButtons = false;
            //
            ShowIncludeColumn = true;
            //
            // Application
            //
            AllowFormatSave = false; // will create config table
            AllowFormatDefault = false;
            //
            ShowSummary = true;
            //
            MultiSelect = true;
            //
            //=============
            // Preparation
            //=============
            //
            PrepareBase();
        }
        //
        //=========
        // actions
        //=========
        //
        //
        public override void ActionRefresh()
        {
            //
            sqlprecinct.SqlClear();
            TrlDesk_Compact_LoadPrecincts panel = new TrlDesk_Compact_LoadPrecincts(context, this);
            panel.WardId = WardId;
            panel.sqlprecinct = sqlprecinct;
            panel.LaunchAsModalDialog(); panel.FreeResources();
            //
            sqlprecinct.UpdateVirtualColumns();
            //
            SetAutoSizeRowsAsAppropriate();
            //
            PrepareSummaryGrid_Refresh();
            SetCaptionWithCount("Precincts");
        }
        //
        //=============
        // preparation
        //=============
        //
        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlprecinct);
            //
            datatable = sqlprecinct.dtable; // WARNING: Critical for data grid unit base functionality
            //
            SetCaptionWithCount("Precincts");
            //
            PrepareHandlers();
        }
        //
        //
        //
        //
        public override ExtCore.ExtCore_SqlTable Prepare_CreateTable()
        {
            //
            // WARNING: Refresh is a bit odd here in that panel recreates capabilities
            //          because it is called from refresh operator
            //
            if (sqlprecinct != null) throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");
            //
            // create table
            //
            sqlprecinct = new TrlCore.TrlCore_SqlTable_Precinct(context);
            //
            sqlprecinct.SetOwner(panelformOwner);
            //
            return sqlprecinct;
        }
        //
        //
        //
        //
        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            //
            CreateIncludeColumn();
            //
            CreateLinkColumn( sqlprecinct.PrecinctId, "Precinct ID", 50);
            CreateLinkColumn( sqlprecinct.PrecinctName, "Precinct Name", 160);
            CreateTextBoxColumn_Format0(sqlprecinct.UseCount, "Address Count", 70); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlprecinct.ContactCount, context.global.VoterTitle +" Count", 70); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlprecinct.TargetContactCount, "Target "+context.global.VoterTitle +" Count", 70);  ActivateSummary_Total();
            CreateCheckBoxColumn(sqlprecinct.ElectionAnalysisEnabled, "Election Analysis Enabled", 60);
            CreateCheckBoxColumn(sqlprecinct.PollWatchEnabled, "Poll Watching Enabled", 60);
            CreateSeparator();
            CreateTextBoxColumn_Format2(sqlprecinct.CanvassingGoal, "Canvassing Goal (% of Target)", 80);
            CreateTextBoxColumn_Format0(sqlprecinct.CanvassingCompleted, "Canvassing Completed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlprecinct.CanvassingCompletedPercentage, "Canvassing Completed (% of Goal)", 80);
            CreateSeparator();
            CreateTextBoxColumn_Format2(sqlprecinct.FavorablesGoal, "Favorables Goal (% of Target)", 80);
            CreateTextBoxColumn_Format0(sqlprecinct.FavorablesIdentified, "Favorables Identified", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlprecinct.FavorablesIdentifiedPercentage, "Favorables Identified (% of Goal)", 80);
            CreateSeparator();
            CreateTextBoxColumn_Format2(sqlprecinct.LawnSignsGoal, "Lawn Signs Goal (% of Target)", 80);
            CreateTextBoxColumn_Format0(sqlprecinct.LawnSignsInstalled, "Lawn Signs Installed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlprecinct.LawnSignsInstalledPercentage, "Lawn Signs Installed (% of Goal)", 80);
            CreateSeparator();
            CreateTextBoxColumn_Format0(sqlprecinct.PetitionsSigned, "Petitions Signed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlprecinct.VotedCount, "Voted (Poll Watch)", 80); ActivateSummary_Total();
        }
        //
        //
        //
        //
        public override void Prepare_SystemSelect()
        {
            sqlprecinct.SelectColumn(sqlprecinct.Include);
            sqlprecinct.SelectColumn(sqlprecinct.PrecinctId);
            sqlprecinct.SelectColumn(sqlprecinct.PrecinctName);

            sqlprecinct.SelectColumn(sqlprecinct.UseCount);
            sqlprecinct.SelectColumn(sqlprecinct.ContactCount);
            sqlprecinct.SelectColumn(sqlprecinct.TargetContactCount);
            sqlprecinct.SelectColumn(sqlprecinct.ElectionAnalysisEnabled);
            sqlprecinct.SelectColumn(sqlprecinct.PollWatchEnabled);
            sqlprecinct.SelectColumn(sqlprecinct.CanvassingGoal);
            sqlprecinct.SelectColumn(sqlprecinct.CanvassingCompleted);
            sqlprecinct.SelectColumn(sqlprecinct.CanvassingCompletedPercentage);
            sqlprecinct.SelectColumn(sqlprecinct.FavorablesGoal);
            sqlprecinct.SelectColumn(sqlprecinct.FavorablesIdentified);
            sqlprecinct.SelectColumn(sqlprecinct.FavorablesIdentifiedPercentage);
            sqlprecinct.SelectColumn(sqlprecinct.LawnSignsGoal);
            sqlprecinct.SelectColumn(sqlprecinct.LawnSignsInstalled);
            sqlprecinct.SelectColumn(sqlprecinct.LawnSignsInstalledPercentage);
            sqlprecinct.SelectColumn(sqlprecinct.PetitionsSigned);
            sqlprecinct.SelectColumn(sqlprecinct.VotedCount);
        }
        //
        //
        //
        //
        public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }
        //
        //
        //
        public void SetTitle()
        {
            SetCaptionText("Precincts [" + sqlprecinct.dataview.Count.ToString()+" records found]");
        }
    }
}
