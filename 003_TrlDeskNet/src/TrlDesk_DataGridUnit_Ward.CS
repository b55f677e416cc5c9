namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Ward : TrlDesk_DataGridUnit
    {
        //
        //=============
        // definitions
        //=============
        //
        public int CityId { get; set; }
        public string City { get; set; }
        //
        public TrlCore.TrlCore_SqlTable_Ward sqlward { get; set; }
        //
        //=============
        // constructor
        //=============
        //
        public TrlDesk_DataGridUnit_Ward(TrlCore.TrlCore_Context context) : base(context)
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
            sqlward.SqlClear();
            TrlDesk_Compact_LoadWards panel = new TrlDesk_Compact_LoadWards(context, this);
            panel.CityId = CityId;
            panel.sqlward = sqlward;
            panel.LaunchAsModalDialog(); panel.FreeResources();
            //
            SetAutoSizeRowsAsAppropriate();
            //
            PrepareSummaryGrid_Refresh();
            SetCaptionWithCount("Wards");
        }
        //
        //=============
        // preparation
        //=============
        //
        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlward);
            //
            datatable = sqlward.dtable; // WARNING: Critical for data grid unit base functionality
            //
            SetCaptionWithCount("Wards");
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
            if (sqlward != null) throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");
            //
            // create table
            //
            sqlward = new TrlCore.TrlCore_SqlTable_Ward(context);
            //
            // join tables
            //
                sqlward.Join_City();
                    sqlward.sqlcity.Join_State();
                        sqlward.sqlcity.sqlstate.Join_Nation();
            //
            sqlward.SetOwner(panelformOwner);
            //
            return sqlward;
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
            CreateLinkColumn(sqlward.WardId, "Ward ID", 60);
            CreateLinkColumn(sqlward.Ward, "Ward", 100);
            CreateTextBoxColumn_Format0(sqlward.ContactCount, "Voter Count", 80); ActivateSummary_Total();
            
            CreateTextBoxColumn_Format0(sqlward.TargetContactCount, "Target Voter Count", 80);ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.CanvassingCompleted, "Canvassing Completed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.FavorablesIdentified, "Favorables Identified", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.LawnSignsInstalled, "Lawn Signs Installed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.PetitionsSigned, "Petitions Signed", 80); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlward.VotedCount, "Voted (Poll Watch)", 80); ActivateSummary_Total();
        }
        //
        //
        //
        //
        public override void Prepare_SystemSelect()
        {
            sqlward.SelectColumn(sqlward.Include);
            sqlward.SelectColumn(sqlward.WardId);
            sqlward.SelectColumn(sqlward.Ward);
            sqlward.SelectColumn(sqlward.ContactCount);
            sqlward.SelectColumn(sqlward.TargetContactCount);
            sqlward.SelectColumn(sqlward.CanvassingCompleted);
            sqlward.SelectColumn(sqlward.FavorablesIdentified);
            sqlward.SelectColumn(sqlward.LawnSignsInstalled);
            sqlward.SelectColumn(sqlward.PetitionsSigned);
            sqlward.SelectColumn(sqlward.VotedCount);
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
            SetCaptionText("Wards [" + sqlward.dataview.Count.ToString()+" records found]");
        }
    }
}
