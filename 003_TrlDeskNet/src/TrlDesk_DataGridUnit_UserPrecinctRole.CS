namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_UserPrecinctRole : TrlDesk_DataGridUnit
    {
        //
        //=============
        // definitions
        //=============
        //
        public int UserId { get; set; }
        //
        public TrlCore.TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole { get; set; }
        //
        public TrlCore.TrlCore_SqlTable_Precinct sqlprecinct
        {
            get
            {
                return sqluserprecinctrole.sqlprecinct;
            }
        }
        //
        //=============
        // constructor
        //=============
        //
        public TrlDesk_DataGridUnit_UserPrecinctRole(TrlCore.TrlCore_Context context) : base(context)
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
            ShowNewButton = true;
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
        public override void ActionNew()
        {
            //
            //
            sqlprecinct.SqlClear();
            TrlDesk_Compact_CreateUserPrecinctRoles panel = new TrlDesk_Compact_CreateUserPrecinctRoles(context, this);
            panel.GridRoles = this; 
            panel.LaunchAsModalDialog();
        }
        //
        //
        public override void ActionRefresh()
        {
            //
            sqluserprecinctrole.SqlClear();
            TrlDesk_Compact_LoadUserPrecinctRoles panel = new TrlDesk_Compact_LoadUserPrecinctRoles(context, this);
            panel.UserId = UserId;
            panel.sqluserprecinctrole = sqluserprecinctrole;
            panel.LaunchAsModalDialog(); panel.FreeResources();
            //
            sqluserprecinctrole.UpdateVirtualColumns();
            //
            SetAutoSizeRowsAsAppropriate();
            //
            PrepareSummaryGrid_Refresh();
            SetCaptionWithCount("Precinct Roles");
        }
        //
        //=============
        // preparation
        //=============
        //
        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqluserprecinctrole);
            //
            datatable = sqluserprecinctrole.dtable; // WARNING: Critical for data grid unit base functionality
            //
            SetCaptionWithCount("Precinct Roles");
            MinimumColumnHeadersHeight = 40;
            //
            PrepareSummaryGrid();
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
            if (sqluserprecinctrole != null) throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");
            //
            // create table
            //
            sqluserprecinctrole = new TrlCore.TrlCore_SqlTable_UserPrecinctRole(context);
            //
            // join tables
            //
              sqluserprecinctrole.Join_Precinct();
            //
            sqluserprecinctrole.SetOwner(panelformOwner);
            sqluserprecinctrole.SetOrder(sqlprecinct.PrecinctName, sqlprecinct.PrecinctId);
            //
            return sqluserprecinctrole;
        }
        //
        //
        //
        //
        public override void Prepare_SystemFormat()
        {
            WordWrapSetting = true;
            //
            DeleteAllColumns();
            //
            CreateIncludeColumn();
            //
            CreateLinkColumn(sqluserprecinctrole.UserPrecinctRoleId, "Precinct Role ID", 60);
            CreateLinkColumn(sqlprecinct.PrecinctId, "Precinct ID", 60);
            CreateLinkColumn(sqlprecinct.PrecinctName, "Precinct Name", 180, true);
            CreateLinkColumn(sqlprecinct.PrecinctCode, "Precinct Code", 80);

            CreateTextBoxColumn_Format0(sqlprecinct.UseCount, "Address Count", 70); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlprecinct.ContactCount, context.global.VoterTitle +" Count", 70); ActivateSummary_Total();
            CreateCheckBoxColumn(sqluserprecinctrole.PollWatcher, "Poll Watcher",80);
            CreateTextBoxColumn(sqlprecinct.PollLocation, "Poll Location", 120, true);
            CreateTextBoxColumn(sqlprecinct.PollAddress, "Poll Address", 280, true);
            

        }
        //
        //
        //
        //
        public override void Prepare_SystemSelect()
        {
            
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.Include);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.UserPrecinctRoleId);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.UserId);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.PrecinctId);
            sqluserprecinctrole.SelectColumn(sqluserprecinctrole.PollWatcher);

            sqluserprecinctrole.SelectColumn(sqlprecinct.PrecinctId);
            sqluserprecinctrole.SelectColumn(sqlprecinct.PrecinctName);
            sqluserprecinctrole.SelectColumn(sqlprecinct.PrecinctCode);
            sqluserprecinctrole.SelectColumn(sqlprecinct.UseCount);
            sqluserprecinctrole.SelectColumn(sqlprecinct.ContactCount);
            sqluserprecinctrole.SelectColumn(sqlprecinct.PollLocation);
            sqluserprecinctrole.SelectColumn(sqlprecinct.PollAddress);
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
            SetCaptionText("Precinct Roles [" + sqluserprecinctrole.dataview.Count.ToString() + " records found]");
        }
    }
}
