/*
 * Lists the .NET types found in assemblies the user checks in a checked list box. The user ticks
 * file names, and Load resolves each name to a full path and loads it with Assembly.LoadFrom.
 * Load_Assembly then appends one DataTable row per namespaced type, holding the full name, the
 * Type, the base-type name and the base Type, and the table is bound to the grid. Loaded
 * assemblies are kept in AssemblyList, which ActionExport later reads to write three text files.
 * PrepareGrid creates the four DataTable columns before its first Load, and ActionRefresh clears
 * the table before loading again because Load only appends.
 */
using System.Collections;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Data;

namespace TrlDeskNet
{
    /// <summary>
    /// Rows come from reflection over loaded assemblies rather than from a database query.
    /// </summary>
    public class TrlDesk_Int_List_Class : TrlDesk_Panel_List
    {
        /// <summary>
        /// Created and filled in PrepareControls; Load shows a message and returns early while this
        /// is still null.
        /// </summary>
        public ExtDesk_CheckedListBox
            ctlAssemblies;
        /// <summary>
        /// One row per type, with the four columns created in PrepareGrid.
        /// </summary>
        public ExtCore_DataTable
            Datatable { set; get; }
        /// <summary>
        /// Rebuilt by every Load with the checked assemblies in list order; ActionExport walks it,
        /// so it reflects the most recent Load.
        /// </summary>
        ArrayList
            AssemblyList;

        // -----------------------
        public TrlDesk_Int_List_Class(TrlCore_Context context, ExtDesk_Form formParent) : base(context, formParent)
        {
            this.Datatable = new ExtCore_DataTable(context);
            this.LoadDataGridAtStartup = false;
            this.EnableMenuFile = true;
        }
        // ---------------------
        public override void ActionClear()
        {
            // Only unchecks every item; rows already in Datatable stay until the next refresh.
            for (int i = 0; i < this.ctlAssemblies.Items.Count; i++)
            {
                this.ctlAssemblies.SetItemChecked(i, false);
            }
        }
        // -----
        public override void ActionExport()
        {
            // FileInfo.CreateText creates or overwrites each of the three files in the current
            // working directory, so each export replaces the previous output.
            Assembly
                assembly;

            FileInfo
                fileinfo;
            StreamWriter
                writer1, writer2, writer3;

            fileinfo = new FileInfo("TYPELIST.TXT");
            writer1 = fileinfo.CreateText();

            fileinfo = new FileInfo("TYPELIST.ALT.TXT");
            writer2 = fileinfo.CreateText();

            fileinfo = new FileInfo("TYPELIST.ERR");
            writer3 = fileinfo.CreateText();

            // Each loaded assembly writes into the same three writers in turn, so all assemblies
            // end up in one set of files.
            for (int i = 0; i < this.AssemblyList.Count; i++)
            {
                assembly = (Assembly)this.AssemblyList[i];
                ExtCore_Assembly.ExportTypes(context, assembly, writer1, writer2, writer3);
            }
            // Close flushes each writer; output still buffered at that point would otherwise not
            // reach the files.
            writer1.Close();
            writer2.Close();
            writer3.Close();

            MessageBox.Show("Export complete -- see TYPELIST... files in current directory.");
        }
        // -----
        public void ActionOpenExistingClass(object objWork)
        {
            // Takes the object handed over by the grid's open-existing registration and casts it
            // to Type.
            if (objWork == null)
            { return; }

            Type
                type;
            type = (Type)objWork;

            // do nothing for now
        }
        // -----
        public override void ActionPrint()
        {
            this.StandardPrint();
        }
        // -----
        public override void ActionRefresh()
        {
            // Load appends rows without removing any, so clearing first keeps types from an
            // earlier load out of the result.
            this.Datatable.Clear();
            this.Load();
        }
        // ----
        public void Load()
        {
            if (this.ctlAssemblies == null)
            {
                MessageBox.Show("ctlAssemlies == null - Int/Form/List.Load() returning");
                return;
            }

            // A fresh list each time, so assemblies unchecked since the last load are dropped from
            // later exports.
            this.AssemblyList = new ArrayList();

            ExtDesk_ListBoxItem
                item;
            Assembly
                assembly;
            string
                strWork, strWork2;
            for (int i = 0; i < this.ctlAssemblies.Items.Count; i++)
            {
                item = (ExtDesk_ListBoxItem)this.ctlAssemblies.Items[i];

                Console.WriteLine(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Int\\TrlDesk_Int_List_Class.CS", 115) + " strName = " + item.Text);
                if (item.Checked)
                {
                    strWork2 = item.Text;
                    Console.WriteLine(ExtCore_Debug.GetSourceLoc("Load", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Int\\TrlDesk_Int_List_Class.CS", 120) + " - checked");
                    // Only names beginning with "System." go to the framework directory;
                    // everything else goes to the other fixed directory. For example,
                    // "System.Data.dll" takes the first branch, while "System.dll" has no dot
                    // after "System" and takes the second.
                    if (strWork2.StartsWith("System."))
                    {
                        strWork = "C:\\WINNT\\Microsoft.NET\\Framework\\v2.0.50727\\" + strWork2;
                    }
                    else
                        strWork = "C:\\BIMEDIT\\DEVELOP\\DLL\\" + strWork2;

                    // LoadFrom throws if the file is missing or not an assembly. The exception
                    // leaves Load, and rows already added for earlier assemblies stay in
                    // Datatable.
                    assembly = Assembly.LoadFrom(strWork);

                    // Types are read before the assembly is added to AssemblyList, so an assembly
                    // whose GetTypes throws is never exported.
                    Load_Assembly(assembly);

                    this.AssemblyList.Add(assembly);

                }
            }
            this.DataGridUnit.datagridview.DataSource = this.Datatable;
        }
        // ----
        public void Load_Assembly(Assembly assembly)
        {
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("Load_Assembly", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Int\\TrlDesk_Int_List_Class.CS", 144));
            Type[] types;

            // GetTypes returns every type defined in the assembly, nested and non-public ones
            // included. It can throw ReflectionTypeLoadException when some types cannot be loaded.
            types = assembly.GetTypes();

            Type
                baseType;
            string
                strBase;
            DataRow
                row;
            foreach (Type type in types)
            {
                Console.WriteLine(ExtCore_Debug.GetSourceLoc("Load_Assembly", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Int\\TrlDesk_Int_List_Class.CS", 151));
                // Types with no namespace are skipped entirely, so they get no row.
                if (type.Namespace == null)
                {
                    continue;
                }

                Console.WriteLine(ExtCore_Debug.GetSourceLoc("Load_Assembly", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Int\\TrlDesk_Int_List_Class.CS", 154));

                baseType = type.BaseType;
                // BaseType is null for interfaces and System.Object. In that case the base name is
                // stored as an empty string and the BaseType cell is left unset.
                strBase = "";
                if (baseType != null)
                    strBase = baseType.FullName;

                row = this.Datatable.NewRow();
                row[ExtCore_NetType._CL_FullName] = type.FullName;
                row[ExtCore_NetType._CL_Type] = type;
                row[ExtCore_NetType._CL_BaseName] = strBase;
                if (baseType != null)
                    row[ExtCore_NetType._CL_BaseType] = baseType;

                this.Datatable.Rows.Add(row);
            }
        }
        // -----
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Class List";

            // The list box is 200 by 150, and each entry is a bare file name that Load later turns
            // into a full path.
            ctlAssemblies = layout.CreateCheckedListBox(200, 150);

            this.ctlAssemblies.Add("DnDns.dll", 0);
            this.ctlAssemblies.Add("Twilio.Api.dll", 0);
            this.ctlAssemblies.Add("Twilio.Mvc.dll", 0);
            this.ctlAssemblies.Add("Twilio.Twiml.dll", 0);
            this.ctlAssemblies.Add("RestSharp.dll", 0);
            this.ctlAssemblies.Add("CMPCDotNet.dll", 0);
            this.ctlAssemblies.Add("LAcheck.dll", 0);
            this.ctlAssemblies.Add("shdocvw.dll", 0);
            this.ctlAssemblies.Add("AxShDocVw.DLL", 0);
            this.ctlAssemblies.Add("MsHtmHstInterop.dll", 0);
            this.ctlAssemblies.Add("MSHTML.dll", 0);
            this.ctlAssemblies.Add("ComponentGo.Calendars.dll", 0);
            this.ctlAssemblies.Add("Interop.Dsofile.dll", 0);
            this.ctlAssemblies.Add("excel.dll", 0);
            this.ctlAssemblies.Add("devBiz.Licensing.dll", 0);
            this.ctlAssemblies.Add("devBiz.Net.Dns.dll", 0);
            this.ctlAssemblies.Add("devBiz.Net.Mail.dll", 0);
            this.ctlAssemblies.Add("devBiz.Net.Mail.Imap.dll", 0);
            this.ctlAssemblies.Add("devBiz.Net.Mail.MXValidate.dll", 0);
            this.ctlAssemblies.Add("devBiz.Net.Sockets.dll", 0);
            this.ctlAssemblies.Add("devBiz.Security.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.ButtonBar.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.CalendarCombo.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.Common.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.ExplorerBar.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.GridEX.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.Schedule.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.TimeLine.v2.dll", 0);
            this.ctlAssemblies.Add("Janus.Windows.UI.v2.dll", 0);
            this.ctlAssemblies.Add("Interop.MapPoint.dll", 0);
            this.ctlAssemblies.Add("MapPointApp.dll", 0);
            this.ctlAssemblies.Add("AxInterop.MapPoint.dll", 0);
            this.ctlAssemblies.Add("System.Configuration.dll", 0);
            this.ctlAssemblies.Add("System.Configuration.Install.dll", 0);
            this.ctlAssemblies.Add("System.dll", 0);
            this.ctlAssemblies.Add("System.Data.dll", 0);
            this.ctlAssemblies.Add("System.Deployment.dll", 0);
            this.ctlAssemblies.Add("System.Design.dll", 0);
            this.ctlAssemblies.Add("System.DirectoryServices.dll", 0);
            this.ctlAssemblies.Add("System.dll", 0);
            this.ctlAssemblies.Add("System.Drawing.Design.dll", 0);
            this.ctlAssemblies.Add("System.Drawing.dll", 0);
            this.ctlAssemblies.Add("System.EnterpriseServices.dll", 0);
            this.ctlAssemblies.Add("System.Management.dll", 0);
            this.ctlAssemblies.Add("System.Messaging.dll", 0);
            this.ctlAssemblies.Add("System.Runtime.Remoting.dll", 0);
            this.ctlAssemblies.Add("System.Runtime.Serialization.Formatters.Soap.dll", 0);
            this.ctlAssemblies.Add("System.Security.dll", 0);
            this.ctlAssemblies.Add("System.ServiceProcess.dll", 0);
            this.ctlAssemblies.Add("System.Web.dll", 0);
            this.ctlAssemblies.Add("System.Web.RegularExpressions.dll", 0);
            this.ctlAssemblies.Add("System.Web.Services.dll", 0);
            this.ctlAssemblies.Add("System.Windows.Forms.dll", 0);
            this.ctlAssemblies.Add("System.XML.dll", 0);
            this.ctlAssemblies.Add("TY006922.dll", 0);

            // Set only after all items are added.
            ctlAssemblies.Initializing = false;
        }
        // -----
        public override void PrepareGrid()
        {
            // These four column keys are the ones Load_Assembly writes to, so they have to exist
            // before the first Load below.
            this.Datatable.CreateColumn(ExtCore_NetType._CL_FullName,
                typeof(string));
            this.Datatable.CreateColumn(ExtCore_NetType._CL_Type,
                typeof(Type));
            this.Datatable.CreateColumn(ExtCore_NetType._CL_BaseName,
                typeof(string));
            this.Datatable.CreateColumn(ExtCore_NetType._CL_BaseType,
                typeof(Type));

            this.Load();

            this.DataGridUnit.datagridview.DataSource = this.Datatable;
        }
        // -----
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Export...", this.OnClickExport);
        }
        // -----
        public override void SetHeading()
        {
            this.DeleteAllColumns();

            // The Type column has width 0, and the class name beside it is the visible link.
            this.CreateTextBoxColumn(ExtCore_NetType._ID_Type, ExtCore_NetType._CL_Type, "Type", 0);

            this.CreateLinkColumn(ExtCore_NetType._ID_FullName, ExtCore_NetType._CL_FullName, "Class Name", 400);
            // Both Type-valued columns register ActionOpenExistingClass, which casts whatever
            // object it receives to Type.
            this.DataGridUnit.RegisterOpenExisting(ExtCore_NetType._CL_Type,
                new ExtCore_Delegate_OpenExisting_Object(ActionOpenExistingClass));
            this.CreateTextBoxColumn(ExtCore_NetType._ID_BaseType, ExtCore_NetType._CL_BaseType, "BaseType", 0);
            this.CreateLinkColumn(ExtCore_NetType._ID_BaseName, ExtCore_NetType._CL_BaseName, "Base Class", 350);

            this.DataGridUnit.RegisterOpenExisting(ExtCore_NetType._CL_BaseType,
                new ExtCore_Delegate_OpenExisting_Object(ActionOpenExistingClass));
        }

        // ---------------------
        public override void SetSqlOrder()
        {
        }
        // ---------------------
        public override void SetSqlSelect()
        {
        }

    }
}
