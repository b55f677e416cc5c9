namespace TrlDeskNet;

using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using ExtCore;

/* ############################################################################################# */
public class TrlDesk_DataGridUnit_VenueSection : TrlDesk_DataGridUnit
{
    /* ########################################################################### */
    public TrlDesk_Card_VenueChart Cardvenuechart;
    public TrlCore.TrlCore_SqlTable_VenueSection sqlvenuesection;
    public TrlCore.TrlCore_SqlTable_VenueChart sqlvenuechartowner;

    /* ########################################################################### */
    public TrlDesk_DataGridUnit_VenueSection(
      TrlCore_Context context
      )
      : base(context)
    {
        AllowFormatSave = true;
        AllowFormatDefault = true;
        ShowToolStrip = true;
        ShowNewButton = true;
        ShowRefreshButton = true;
        ShowSortFilterFormatButtons = true;
        ShowIncludeColumn = true;
        AllowExport = context.@global.AllowExport;
        ShowSummary = true;
        MultiSelect = true;
        PrepareBase();
    }

    /* ########################################################################### */
    public override void ActionNew()
    {
        if (Cardvenuechart.IsUpdated())
        {
            ExtDesk_Util.DisplayError(this, "Please save venue before creating a section record.");
            return;
        }
        //
        TrlDesk_Card_VenueSection node =
          new TrlDesk_Card_VenueSection(context, panelformOwner);
        node.RecordID = 0;
        node.sqlvenuechartowner = sqlvenuechartowner;
        node.RegisterRecordCreated(OnRecordCreated);
        node.RegisterRecordUpdated(OnRecordUpdated);
        node.RegisterRecordDeleted(OnRecordDeleted);
        node.Prepare();
        //
        node.LaunchAsMDIForm(/*nodeOwner*/ null);
    }

    /* ########################################################################### */
    public override void ActionRefresh()
    {
        if (sqlvenuechartowner.VenueId.Data == 0)
            return;
        sqlvenuesection.SqlClear();
        sqlvenuesection.VerifyColumnsInSyncWithDescriptors();
        sqlvenuesection.SelectRebuild();
        sqlvenuesection.VerifyColumnsInSyncWithDescriptors();
        //
        TrlDesk_Compact_LoadVenueSections formcurrent =
          new TrlDesk_Compact_LoadVenueSections(context, this);
        formcurrent.VenueChartId = sqlvenuechartowner.VenueChartId.Data;
        formcurrent.sqlvenuesection = sqlvenuesection;
        formcurrent.LaunchAsModalDialog();
        formcurrent.FreeResources();
        //
        SetAutoSizeRowsAsAppropriate();
        PrepareSummaryGrid_Refresh();
        SetCaptionText("Venue Sections");
    }

    /* ########################################################################### */
    public void OnRecordCreated(
      ExtCore_SqlConn sqlconn,
      ExtCore_SqlTable sqltable,
      ExtCore_SqlTable sqltableAddedParm
      )
    {
        bool FlagChanged = false;
        if (sqltable == sqlvenuesection)
            throw new ExtCore_Exception();
        sqlvenuesection.SqlInitialize();
        sqlvenuesection.CopySelectedIfDifferent(sqltable, false, ref FlagChanged);
        sqlvenuesection.Include.Data = true;
        sqlvenuesection.CreateDataRow();
        PrepareSummaryGrid_Refresh();
        if (EventHandler_RecordCreated != null)
            EventHandler_RecordCreated(sqlconn, sqlvenuesection, null);
    }

    /* ########################################################################### */
    public void OnRecordDeleted(
      ExtCore_SqlConn sqlconn,
      ExtCore_SqlTable sqltable,
      ExtCore_SqlTable sqltableAddedParm
      )
    {
        if (sqltable == sqlvenuesection)
            throw new ExtCore_Exception();
        sqlvenuesection.RemoveCurrentDataRow();
        PrepareSummaryGrid_Refresh();
        if (EventHandler_RecordDeleted != null)
        {
            EventHandler_RecordDeleted(
              sqlconn,
              sqlvenuesection,
              null
              );
        }
    }

    /* ########################################################################### */
    public void OnRecordUpdated(
      ExtCore_SqlConn sqlconn,
      ExtCore_SqlTable sqltable,
      ExtCore_SqlTable sqltableAddedParm
      )
    {
        bool FlagChanged = false;
        if (sqltable == sqlvenuesection)
            throw new ExtCore_Exception();
        // row was updated, update grid data
        sqlvenuesection.CopySelectedIfDifferent(sqltable, true, ref FlagChanged);
        sqlvenuesection.SetData();
        PrepareSummaryGrid_Refresh();
        if (EventHandler_RecordUpdated != null)
        {
            EventHandler_RecordUpdated(
              sqlconn,
              sqlvenuesection,
              null
              );
        }
    }

    /* ########################################################################### */
    public void OpenExisting(
      int intRow,
      int intId
      )
    {
        TrlDesk_Card_VenueSection cardedit =
          new TrlDesk_Card_VenueSection(context, Cardvenuechart);
        cardedit.RecordID = intId;
        cardedit.RegisterRecordCreated(OnRecordCreated);
        cardedit.RegisterRecordUpdated(OnRecordUpdated);
        cardedit.RegisterRecordDeleted(OnRecordDeleted);
        cardedit.sqlvenuechartowner = sqlvenuechartowner;
        cardedit.LaunchAsMDIForm(/*nodeOwner*/ null);
    }

    /* ########################################################################### */
    public void Prepare()
    {
        if (sqlvenuechartowner == null)
            throw new ExtCore_Exception();
        Prepare_CreateTable();
        Prepare_Format(sqlvenuesection);
        CaptionText = "Venue Sections";
        PrepareSummaryGrid();
        PrepareHandlers();
    }

    /* ########################################################################### */
    public override ExtCore_SqlTable/*implements*/ Prepare_CreateTable()
    {
        if (sqlvenuesection != null)
        {
            throw new ExtCore_Exception("redundant Prepare Table request");
        }
        // 
        sqlvenuesection = new TrlCore_SqlTable_VenueSection(context);
        sqlvenuesection.SetOwner(panelformOwner);
        return sqlvenuesection;
    }

    /* ########################################################################### */
    public override void /*implements */ Prepare_SystemFormat()
    {
        DeleteAllColumns();
        CreateIncludeColumn();
        CreateLinkColumn(sqlvenuesection.VenueSectionId, "Venue Section ID", 50,
          OpenExisting);
        CreateLinkColumn(sqlvenuesection.SectionLabel, "Section Label", 200,
          OpenExisting, sqlvenuesection.VenueSectionId);
    }

    /* ########################################################################### */
    public override void /*implements */ Prepare_SystemSelect()
    {
        sqlvenuesection.SelectColumn(sqlvenuesection.Include);
        sqlvenuesection.SelectColumn(sqlvenuesection.VenueSectionId);
        sqlvenuesection.SelectColumn(sqlvenuesection.SectionLabel);
    }
}
