/*
 * Holds the desktop layer's shared state for a context: UI defaults, injected platform services, a
 * cached window-preference table and callbacks the host can supply. Initialize fills in the screen
 * size, panel colour and button height, and sets context.global hooks. Several methods walk the
 * open-window tree under formMain.ctlOpenWindows recursively. Some find list panels bound to a
 * table so their rows can be updated or deleted, and others broadcast a notification to every
 * panel form. The extension GlobalDesk casts a context's Appl_Global_Object back to this type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using Syncfusion.Licensing;

namespace ExtDeskNet
{
    public abstract partial class ExtDesk_Global
    {
        public static bool KeepResources { get; set; } = true;

        public ExtCore.ExtCore_Context context { get; set; }
        
        public System.Drawing.Bitmap ActiveSearchIcon { get; set; }    

        public int ButtonHeight { get; set; }

        public System.Drawing.Bitmap CurrencyIcon { get; set; }

        public DateTime datetimeLastClick { get; set; }

        public System.Drawing.Color DefaultLinkColor { get; set; }

        public object DefaultPallette { get; set; }

        public Margins DefaultPrintMargins { get; set; }

        public System.Drawing.Color DefaultVisitedLinkColor { get; set; }

        public ExtCore.ExtCore_Delegate_FavoriteInUse Delegate_FavoriteSearch_IsInUse { get; set; }

        /// <summary>
        /// Same signature as the abstract GetInstanceBySerializationName, which subclasses
        /// implement to build a control from a class name.
        /// </summary>
        public delegate Control ExtDesk_Delegate_GetInstanceBySerializationName(string strClassName);

        public object DragSourceObject { get; set; }

        public ExtDesk_Delegate_GetWindowArea EventHandler_GetMainMenuWindowArea { get; set; }

        public ExtDesk_Delegate_GetWindowState EventHandler_GetMainMenuWindowState { get; set; }

        public ExtCore.ExtCore_Delegate_NoParms_ReturnSize EventHandler_GetMdiClientSize { get; set; }

        public ExtDesk_Delegate_SetImage EventHandler_SetImage { get; set; }

        public ExtDesk_Injection Injection { get; set; }

        public ExtDesk_Injection_Application Injection_Application { get; set; }

        public System.Windows.Forms.MdiClient MdiClient { get; set; }

        public ExtDesk_Panel MdiPanel { get; set; }

        public ExtDesk_Panel panelChildForms { get; set; }

        public ExtDesk_Enum_FormType FormTypeToUseForContributionCard { get; set; } = ExtDesk_Enum_FormType.Modeless;

        public FormWindowState FormWindowState { get; set; } = FormWindowState.Maximized;

        /// <summary>
        /// formMain's ctlOpenWindows tree, the same tree Notify and GetPanelListList start from.
        /// </summary>
        public ExtDesk_WindowTreeView OpenWindows
        {
            get
            {
                return formMain.ctlOpenWindows;
            }
        }

        public ExtCore.ExtCore_ArrayList PanelForms { get; set; }

        public int PrimaryScreenHeight { get; set; }

        public int PrimaryScreenWidth { get; set; }

        public object SaveNativeCellStyle { get; set; }

        public object SaveNativeControl { get; set; }

        public ExtCore.ExtCore_SqlTable_WindowPreference sqlwindowpreference { get; set; }

        private AssemblyName _assemblyname { get; set; }

        /// <summary>
        /// Fetches and caches on first use the name of the assembly that declares ExtDesk_Global,
        /// not a derived type's assembly; AssemblyName and AssemblyVersion both read it.
        /// </summary>
        private AssemblyName assemblyname
        {
            get
            {
                if (_assemblyname == null)
                {
                    _assemblyname = typeof(ExtDesk_Global).Assembly.GetName();
                }
                return _assemblyname;
            }
        }


        // Cached info

        /// <summary>
        /// Name of assembly program, with version.
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyname.FullName; }
        }

        public string AssemblyVersion
        {
            get { return assemblyname.Version.ToString(); }
        }

        public System.Drawing.Color BackColor { get; set; } = SystemColors.Control;

        public ExtDesk_Enum_WindowManagementStyle WindowManagementStyle { get; set; } = ExtDesk_Enum_WindowManagementStyle.MDI;

        /// <summary>
        /// Stores the context and registers the Syncfusion license when the object is created.
        /// </summary>
        public ExtDesk_Global(ExtCore.ExtCore_Context context)
        {
            this.context = context;
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
        }

        public abstract Control GetInstanceBySerializationName(string strClassName);

        /// <summary>
        /// Requires a saved table (TableId not 0). Every open list panel showing the same table
        /// drops the row whose id matches the table's identity value.
        /// </summary>
        public void DeleteRowsInRelatedLists(ExtCore.ExtCore_SqlTable sqltable)
        {
            if (sqltable.TableId == 0)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            int intI;
            ExtCore.ExtCore_ArrayList ary = GetPanelListList(sqltable.TableId);
            for (intI = 0; intI < ary.Count; intI++)
            {
                ((ExtDesk_Panel_List)ary[intI]).DeleteRowByID(sqltable.descintegerIdentity.Data);
            }
        }

        /// <summary>
        /// Builds the preference query for sqlparmUserId, applies WhereOrNull on UserId, and queues
        /// it on the group read. TimeWhenLoaded then starts the staleness clock used by the
        /// overloads below.
        /// </summary>
        public void GetWindowPreferenceRecords(ExtCore.ExtCore_SqlGroupRead sqlgroupread, ExtCore.ExtCore_SqlParm sqlparmUserId)
        {
            sqlwindowpreference = new ExtCore.ExtCore_SqlTable_WindowPreference(context);
            sqlwindowpreference.SelectAll();
            sqlwindowpreference.Where(sqlwindowpreference.UserId, "=", sqlparmUserId);
            sqlwindowpreference.WhereOrNull(sqlwindowpreference.UserId);

            sqlgroupread.Read(sqlwindowpreference, sqlwindowpreference.SetSqlSelect());
            sqlwindowpreference.TimeWhenLoaded = DateTime.Now;
        }

        /// <summary>
        /// Returns the shared cached table, refreshing it only under the conditions below; it
        /// throws until the group-read overload has created it.
        /// </summary>
        public ExtCore.ExtCore_SqlTable_WindowPreference GetWindowPreferenceRecords(ExtCore.ExtCore_SqlConn sqlconn)
        {
            if (sqlwindowpreference == null)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            // Without a connection of its own and with the primary connection locked, the cached
            // rows are returned unrefreshed, however old.
            if (sqlconn == null && sqlwindowpreference.sqldatabase.PrimaryConnectionLocked)   // in use -- can't be refreshed now
            {
                // Return last pull -- that is, don't refresh it.
            }
            else
            {
                TimeSpan span = DateTime.Now.Subtract(sqlwindowpreference.TimeWhenLoaded);
                // Reloads only when the data is over 240 minutes old: loaded at 09:00, a call at
                // 12:59 gets the cache and one at 13:01 reloads. The reload filters on
                // context.global.LogonUserIdFromUserTable, not on the original parameter.
                if (span.TotalMinutes > 240)
                {

                    sqlwindowpreference.SqlClear();
                    sqlwindowpreference.AltWhere(sqlwindowpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
                    sqlwindowpreference.WhereOrNull(sqlwindowpreference.UserId);

                    // DoEvents is off during the load and restored in finally even if it throws.
                    // TimeWhenLoaded only advances after a successful load, so a failed one is
                    // tried again on the next call.
                    sqlwindowpreference.DoEvents = false;
                    try
                    {
                        sqlwindowpreference.SqlLoad(sqlconn);
                    }
                    finally
                    {
                        sqlwindowpreference.DoEvents = true;
                    }
                    sqlwindowpreference.TimeWhenLoaded = DateTime.Now;
                }
            }

            return sqlwindowpreference;
        }

        /// <summary>
        /// Same rules as the synchronous overload but awaits SqlLoad_Async; DoEvents is restored
        /// once the await completes or faults.
        /// </summary>
        public async Task<ExtCore.ExtCore_SqlTable_WindowPreference> GetWindowPreferenceRecordsAsync(ExtCore.ExtCore_SqlConn sqlconn)
        {
            if (sqlwindowpreference == null)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            if (sqlconn == null && sqlwindowpreference.sqldatabase.PrimaryConnectionLocked)   // in use -- can't be refreshed now
            {
                // Return last pull -- that is, don't refresh it.
            }
            else
            {
                TimeSpan span = DateTime.Now.Subtract(sqlwindowpreference.TimeWhenLoaded);
                if (span.TotalMinutes > 240)
                {

                    sqlwindowpreference.SqlClear();
                    sqlwindowpreference.AltWhere(sqlwindowpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
                    sqlwindowpreference.WhereOrNull(sqlwindowpreference.UserId);

                    sqlwindowpreference.DoEvents = false;
                    try
                    {
                        await sqlwindowpreference.SqlLoad_Async(sqlconn);
                    }
                    finally
                    {
                        sqlwindowpreference.DoEvents = true;
                    }
                    sqlwindowpreference.TimeWhenLoaded = DateTime.Now;
                }
            }

            return sqlwindowpreference;
        }

        public void GetWindowPreferenceRecords_MultiMonitorIssue()
        {
            int intHeight = Screen.PrimaryScreen.Bounds.Height;
            int intWidth = Screen.PrimaryScreen.Bounds.Width;

            for (int intRow = 0; intRow < sqlwindowpreference.dtable.Rows.Count; intRow++)
            {
                sqlwindowpreference.GetData(intRow);
            }

        }


        /// <summary>
        /// Reloads regardless of age or the connection lock; sqlwindowpreference must already
        /// exist.
        /// </summary>
        public void GetWindowPreferenceRecords_Refresh(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlwindowpreference.SqlClear();
            sqlwindowpreference.AltWhere(sqlwindowpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
            sqlwindowpreference.WhereOrNull(sqlwindowpreference.UserId);

            sqlwindowpreference.SqlLoad(sqlconn);
            sqlwindowpreference.TimeWhenLoaded = DateTime.Now;
        }

        public System.Drawing.Rectangle GetMainMenuWindowArea()
        {
            // Fallback when the host supplies no handler: a rectangle at 0,0 with width 768 and
            // height 1024.
            if (EventHandler_GetMainMenuWindowArea == null)
            {
                return new System.Drawing.Rectangle(0, 0, 768, 1024);
            }
            return EventHandler_GetMainMenuWindowArea();
        }

        public FormWindowState GetMainMenuWindowState()
        {
            // Normal unless the host has set a handler.
            if (EventHandler_GetMainMenuWindowState == null)
            {
                return System.Windows.Forms.FormWindowState.Normal;
            }
            return EventHandler_GetMainMenuWindowState();
        }

        /// <summary>
        /// Starts at the root nodes of formMain's window tree and returns a new list, which is
        /// empty when no panel matches.
        /// </summary>
        public ExtCore.ExtCore_ArrayList GetPanelListList(int intTableID)
        {
            ExtDesk_Form_Menu frmMain;
            ExtCore.ExtCore_ArrayList ary = new ExtCore.ExtCore_ArrayList(context);
            frmMain = formMain;
            GetPanelListList(frmMain.ctlOpenWindows.Nodes, intTableID, ary);
            return ary;
        }

        /// <summary>
        /// Depth-first walk. A Placeholder node is skipped together with all its children, and only
        /// ExtDesk_Panel_List panels whose table id equals intTableID are added.
        /// </summary>
        public void GetPanelListList(System.Windows.Forms.TreeNodeCollection treenodecollection, int intTableID, ExtCore.ExtCore_ArrayList arraylist)
        {
            ExtDesk_WindowTreeNode treenodeCurrent;
            for (int intI = 0; intI < treenodecollection.Count; intI++)
            {
                treenodeCurrent = ((ExtDesk_WindowTreeNode)treenodecollection[intI]);
                if (treenodeCurrent.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
                {
                    continue;
                }
                ExtDesk_Panel_Form panelformCurrent = treenodeCurrent.WindowForm.panelform;
                if (panelformCurrent != null)
                {
                    if (panelformCurrent is ExtDesk_Panel_List)
                    {
                        if (((ExtDesk_Panel_List)panelformCurrent).sqltable.TableId == intTableID)
                        {
                            arraylist.Add(panelformCurrent);
                        }
                    }
                }
                if (treenodeCurrent.Nodes.Count > 0)
                {
                    GetPanelListList(treenodeCurrent.Nodes, intTableID, arraylist);
                }
            }
        }

        /// <summary>
        /// Captures the primary screen size once; later screen changes do not update
        /// PrimaryScreenWidth or PrimaryScreenHeight.
        /// </summary>
        public virtual void Initialize()
        {
            PanelForms = new ExtCore.ExtCore_ArrayList(context);
            PrimaryScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            PrimaryScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            context.global.Assembly = Assembly.GetExecutingAssembly();

            context.global.TableExtensions = new ExtDesk_SqlTableExtensions(context);

            context.global.DatabaseList = new List<ExtCore.ExtCore_SqlDatabase>();

            datetimeLastClick = DateTime.MinValue;

            // A throwaway panel, and below it a button, each disposed at once, supply the default
            // back colour and button height.
            using (ExtDesk_Panel panel = new ExtDesk_Panel(context))
            {
                this.BackColor = panel.BackColor;
            }

            // Sets the exception handler, then adds the SQL fill and progress form factories with
            // +=, so each further Initialize call adds them again.
            context.global.ExceptionHandler = new ExtCore.ExtCore_Delegate_Exception(context.global.ProcessException);

            // Windows for SQL compact and Windows Progress and CE form
            context.global.Delegate_GetICompactSqlFill += new ExtCore.ExtCore_Delegate_ICompactSqlFill(ExtDesk_Compact_SqlFill.GetInstance);
            context.global.Delegate_GetIProgressForm += new ExtCore.ExtCore_Delegate_IProgressForm(ExtDesk_Compact_Progress.GetInstance);

            using (ExtDesk_Button control = new ExtDesk_Button(context))
            {
                ButtonHeight = control.Height;
            }

            ActiveSearchIcon = ExtDesk_Icon.lightning_bolt_16;

            // Margins are in hundredths of an inch: half an inch left, right and bottom, and a
            // quarter inch at the top.
            DefaultPrintMargins = new Margins(50, 50, 25, 50);
        }

        /// <summary>
        /// Broadcasts intNotificationId and objValue to every panel form in the open-window tree
        /// except the publisher.
        /// </summary>
        public void Notify(ExtDesk_Panel_Form panelformPublisher, int intNotificationId, object objValue)
        {
            ExtDesk_Form_Menu frmMain = formMain;
            Notify(frmMain.ctlOpenWindows.Nodes, panelformPublisher, intNotificationId, objValue);
        }

        /// <summary>
        /// Placeholders are skipped with their children, and a node without a form throws with the
        /// node's text. The publisher is not notified but its child nodes still are. Unlike
        /// GetPanelListList, this does not descend into a node whose form has no panelform.
        /// </summary>
        public void Notify(System.Windows.Forms.TreeNodeCollection treenodecollection, ExtDesk_Panel_Form panelformPublisher, int intNotificationId, object objValue)
        {
            ExtDesk_WindowTreeNode treenodeCurrent;
            for (int intI = 0; intI < treenodecollection.Count; intI++)
            {
                treenodeCurrent = (ExtDesk_WindowTreeNode)treenodecollection[intI];
                if (treenodeCurrent.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
                {
                    continue;
                }
                ExtDesk_Form form = treenodeCurrent.WindowForm;
                if (form == null)
                {
                    throw new ExtCore.ExtCore_Exception("form = null, treenode = " + treenodeCurrent.Text);
                }
                ExtDesk_Panel_Form panelformCurrent = form.panelform;
                if (panelformCurrent != null)
                {
                    if (panelformCurrent != panelformPublisher)
                    {
                        panelformCurrent.ProcessNotification(intNotificationId, objValue);
                    }
                    if (treenodeCurrent.Nodes.Count > 0)
                    {
                        Notify(treenodeCurrent.Nodes, panelformPublisher, intNotificationId, objValue);
                    }
                }
            }
        }

        /// <summary>
        /// Only changes the FormWindowState property, which defaults to Maximized.
        /// </summary>
        public void SetWindowState_Maximized()
        {
            FormWindowState = FormWindowState.Maximized;
        }


        public void SetWindowState_Normal()
        {
            FormWindowState = FormWindowState.Normal;
        }


        /// <summary>
        /// Same lookup as DeleteRowsInRelatedLists, but each matching list panel refreshes its row
        /// from the whole sqltable.
        /// </summary>
        public void UpdateRowsInRelatedLists(ExtCore.ExtCore_SqlTable sqltable)
        {

            if (sqltable.TableId == 0)
            {
                throw new ExtCore.ExtCore_Exception();
            }

            int intI;
            ExtCore.ExtCore_ArrayList ary = GetPanelListList(sqltable.TableId);
            for (intI = 0; intI < ary.Count; intI++)
            {
                ((ExtDesk_Panel_List)ary[intI]).UpdateRowByID(sqltable);
            }
        }
    }

    public static class ExtCore_Context_ExtensionMethods
    {
        /// <summary>
        /// Throws InvalidCastException if Appl_Global_Object holds another type; a null object
        /// gives null.
        /// </summary>
        public static ExtDesk_Global GlobalDesk(this ExtCore.ExtCore_Context context)
        {
            return (ExtDesk_Global)context.Appl_Global_Object;
        }
    }
}
