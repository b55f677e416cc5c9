using System;
using System.Drawing.Printing;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_PrintDocument : PrintDocument
  {
    public ExtCore.ExtCore_Context context { get; set; }
    public ExtDesk_Global globalDesk { get; set; }
    public bool HandlerActive_BeginPrint;
    public bool HandlerActive_EndPrint;
    public bool HandlerActive_PrintPage;
    //
    public bool Processing;
    public int PageCount
    {
      get => _PageCount;
      set => _PageCount = value;
    }
    int _PageCount;
    public int ReportId;
    public int ReportPreferenceVersion;
    public Margins CheckpointMargins;
    //
    public PrintEventHandler EventHandler_BeginPrint;
    public PrintEventHandler EventHandler_EndPrint;
    public PrintPageEventHandler EventHandler_PrintPage;
    //
    public ExtDesk_PrintDocument(ExtCore_Context context)
    {
      this.context = context;
      this.globalDesk = context.GlobalDesk();
    }
    //
    public void CheckpointPreferences()
    {
      var marginsDefault = DefaultPageSettings.Margins;
      if (CheckpointMargins == null)
        CheckpointMargins = new Margins(0, 0, 0, 0);
      CheckpointMargins.Left = marginsDefault.Left;
      CheckpointMargins.Right = marginsDefault.Right;
      CheckpointMargins.Top = marginsDefault.Top;
      CheckpointMargins.Bottom = marginsDefault.Bottom;
    }
    //
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (HandlerActive_BeginPrint)
        {
          EventHandler_BeginPrint -= EventHandler_BeginPrint;
          BeginPrint -= WrapBeginPrint;
          HandlerActive_BeginPrint = false;
        }
        //
        if (HandlerActive_EndPrint)
        {
          EventHandler_EndPrint -= EventHandler_EndPrint;
          EndPrint -= WrapEndPrint;
          HandlerActive_EndPrint = false;
        }
        //
        if (HandlerActive_PrintPage)
        {
          EventHandler_PrintPage -= EventHandler_PrintPage;
          PrintPage -= WrapPrintPage;
          HandlerActive_PrintPage = false;
        }
      }
      base.Dispose(disposing);
    }
    //
    public void ProcessPreferences()
    {
      if (ReportId == 0)
        throw new ExtCore_Exception("ReportId not set");
      if (ReportPreferenceVersion == 0)
        throw new ExtCore_Exception("ReportPreferenceVersion not set");
      //
      Margins marginsPreference;
      ExtDesk_SqlTableExtension_ReportPreference.GetDefaultPreference(context, null, ReportId, ReportPreferenceVersion, out marginsPreference);
      if (marginsPreference == null)
      {
        var marginsDefault = globalDesk.DefaultPrintMargins;
        marginsPreference = new Margins(marginsDefault.Left, marginsDefault.Right, marginsDefault.Top, marginsDefault.Bottom);
      }
      DefaultPageSettings.Margins = marginsPreference;
      CheckpointPreferences();
    }
    //
    public void ProcessPreferences(Margins marginsDefault)
    {
      if (ReportId == 0)
        throw new ExtCore_Exception("ReportId not set");
      if (ReportPreferenceVersion == 0)
        throw new ExtCore_Exception("ReportPreferenceVersion not set");
      //
      Margins marginsPreference;
      ExtDesk_SqlTableExtension_ReportPreference.GetDefaultPreference(context, null, ReportId, ReportPreferenceVersion, out marginsPreference);
      if (marginsPreference == null)
      {
        marginsPreference = new Margins(marginsDefault.Left, marginsDefault.Right, marginsDefault.Top, marginsDefault.Bottom);
      }
      DefaultPageSettings.Margins = marginsPreference;
      CheckpointPreferences();
    }
    //
    public void RegisterBeginPrint(PrintEventHandler eventhandler)
    {
      if (HandlerActive_BeginPrint)
        throw new ExtCore_Exception();
      EventHandler_BeginPrint += eventhandler;
      BeginPrint += WrapBeginPrint;
      HandlerActive_BeginPrint = true;
    }
    //
    public void RegisterEndPrint(PrintEventHandler eventhandler)
    {
      if (HandlerActive_EndPrint)
        throw new ExtCore_Exception();
      EventHandler_EndPrint += eventhandler;
      EndPrint += WrapEndPrint;
      HandlerActive_EndPrint = true;
    }
    //
    public void RegisterPrintPage(PrintPageEventHandler eventhandler)
    {
      if (HandlerActive_PrintPage)
        throw new ExtCore_Exception();
      EventHandler_PrintPage += eventhandler;
      PrintPage += WrapPrintPage;
      HandlerActive_PrintPage = true;
    }
    //
    public void SaveReportPreferences()
    {
      bool somethingChanged = false;
      //
      if (ReportId == 0)
        return;
      //
      if (CheckpointMargins == null)
        CheckpointMargins = new Margins(0, 0, 0, 0);
      var marginsDefault = DefaultPageSettings.Margins;
      if (marginsDefault.Left != CheckpointMargins.Left || marginsDefault.Right != CheckpointMargins.Right ||
          marginsDefault.Top != CheckpointMargins.Top || marginsDefault.Bottom != CheckpointMargins.Bottom)
        somethingChanged = true;
      //
      if (!somethingChanged)
        return;
      var table = new ExtCore_SqlTable_ReportPreference(context);
      if (table.sqldatabase.PrimaryConnectionLocked)
        return;
      table.SelectColumn(table.MarginLeft);
      table.SelectColumn(table.MarginRight);
      table.SelectColumn(table.MarginTop);
      table.SelectColumn(table.MarginBottom);
      table.SelectColumn(table.UserId);
      table.SelectColumn(table.ReportId);
      table.SelectColumn(table.PreferenceVersion);
      table.SelectColumn(table.ReportPreferenceId);
      ExtCore_SqlConn conn = null;
      table.BeginAuditTran(ref conn, table.TableId, 0, "Set report preference");
      table.AltWhere(table.UserId, "=", context.global.LogonUserIdFromUserTable);
      table.AltWhereAnd(table.ReportId, "=", ReportId);
      if (table.SqlReadConditional(conn) == 0)
      {
        var datachanged = false;
        table.MarginLeft.AssignIfDifferent(marginsDefault.Left, ref datachanged);
        table.MarginRight.AssignIfDifferent(marginsDefault.Right, ref datachanged);
        table.MarginTop.AssignIfDifferent(marginsDefault.Top, ref datachanged);
        table.MarginBottom.AssignIfDifferent(marginsDefault.Bottom, ref datachanged);
        table.PreferenceVersion.AssignIfDifferent(ReportPreferenceVersion, ref datachanged);
        table.SqlUpdate(conn, table.ReportPreferenceId.Data);
      }
      else
      {
        table.ReportId.Data = ReportId;
        table.UserId.Data = context.global.LogonUserIdFromUserTable;
        table.MarginLeft.Data = marginsDefault.Left;
        table.MarginRight.Data = marginsDefault.Right;
        table.MarginTop.Data = marginsDefault.Top;
        table.MarginBottom.Data = marginsDefault.Bottom;
        table.PreferenceVersion.Data = ReportPreferenceVersion;
        table.SqlInsert(conn);
      }
      context.global.GetReportPreferenceRecords_Refresh(conn);
      table.CommitAuditTran(ref conn);
      CheckpointPreferences();
    }
    //
    public void WrapBeginPrint(object sender, PrintEventArgs eventargs)
    {
      try
      {
        EventHandler_BeginPrint(sender, eventargs);
      }
      catch (Exception e)
      {
        // If sql has disconnect, potentially that could result in an exception that we do NOT want to process.
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;
        //
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }
    //
    public void WrapEndPrint(object sender, PrintEventArgs eventargs)
    {
      try
      {
        EventHandler_EndPrint(sender, eventargs);
      }
      catch (Exception e)
      {
        // If sql has disconnect, potentially that could result in an exception that we do NOT want to process.
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;
        //
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }
    //
    public void WrapPrintPage(object sender, PrintPageEventArgs eventargs)
    {
      try
      {
        EventHandler_PrintPage(sender, eventargs);
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;
        //
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }
  }
}
