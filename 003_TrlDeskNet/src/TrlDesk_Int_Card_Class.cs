/*
 * Shows a card that lists the public members of one .NET Type on three tab pages. Methods,
 * properties and events each have a DataTable, a grid bound to it and a tab. The constructor
 * stores the type and hands the form to its parent; PrepareControls then builds the tabs in the
 * order Methods, Properties, Events and sets the window title. Each tab builder follows the same
 * order: define the table columns, create and bind the grid, add the grid columns, fill rows from
 * reflection, and attach handlers. OnClickType opens a nested card of this same class for another
 * type.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Reflection;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Int_Card_Class : TrlDesk_Int_Card
	{
		/// <summary>
		/// Grids, tables and tab pages are created lazily by the tab builders and stay null until
		/// PrepareControls runs.
		/// </summary>
		private ExtDesk_DataGridUnit GridEvents;
		private ExtDesk_DataGridUnit GridMethods;
		private ExtDesk_DataGridUnit GridProperties;
		public ExtCore_DataTable DtableEvents;
		public ExtCore_DataTable DtableMethods;
		public ExtCore_DataTable DtableProperties;

		private ExtDesk_TabPage ctlEvents;
		private ExtDesk_TabPage ctlMethods;
		private ExtDesk_TabPage ctlProperties;

		/// <summary>
		/// The type being inspected; every tab reads its members through reflection on this value.
		/// </summary>
		private Type TypeObj;

		public TrlDesk_Int_Card_Class(TrlCore_Context context, Type typeWork, ExtDesk_Form frmPar)
			: base(context)
		{
			// The tables exist from construction on, so the tab builders only need to add their
			// columns.
			DtableEvents = new ExtCore_DataTable((ExtCore_Context)context);
			DtableMethods = new ExtCore_DataTable((ExtCore_Context)context);
			DtableProperties = new ExtCore_DataTable((ExtCore_Context)context);

			// Identifies this window and its preference layout to the base form.
			WindowId = 52131;
			WindowPreferenceVersion = 1;

			TypeObj = typeWork;

			ShowMenuBar = true;
			IncludeTabControl = true;
			ShowCancelButton = true;
			// The display flags above are set before control passes to the parent form frmPar.
			TakeControl(frmPar, null, 0);
		}

		public void CreateTabPage_Events_New()
		{
			ExtCore_ArrayList arrNames = new ExtCore_ArrayList(context);
			// Type.GetEvents returns the public events, including those that are inherited.
			EventInfo[] eventinfos = TypeObj.GetEvents();
			ctlEvents = CreateTabPage("Events");
			ExtDesk_Layout layout = ctlEvents.OpenLayout();

			DtableEvents.CreateColumn(ExtCore_NetProperty._CL_Name, typeof(string));
			DtableEvents.CreateColumn(ExtCore_NetProperty._CL_TypeName, typeof(string));

			// The grid is 100 pixels narrower than the tab layout; AnchorAllSides then lets it
			// resize with the tab.
			GridEvents = layout.CreateDataGridUnit(layout.Width - 100, layout.Height);
			GridEvents.AllowExport = context.global.AllowExport;
			GridEvents.PrepareBase();
			// Binding happens before the rows are added, so rows are added through the grid's own
			// datatable.
			GridEvents.SetDataSource(DtableEvents);
			GridEvents.AnchorAllSides();

			GridEvents.CreateTextBoxColumn(ExtCore_NetProperty._ID_Name, ExtCore_NetProperty._CL_Name, "Name", 200);
			GridEvents.CreateTextBoxColumn(ExtCore_NetProperty._ID_TypeName, ExtCore_NetProperty._CL_TypeName, "Type", 400);

			foreach (EventInfo eventinfo in eventinfos)
			{
				if (arrNames.IndexOf(eventinfo.Name) != -1) continue;
				DataRow row = GridEvents.datatable.NewRow();
				row[ExtCore_NetProperty._CL_Name] = eventinfo.Name;
				// Stores the delegate type of the event, for example EventHandler, in the Type
				// column.
				row[ExtCore_NetProperty._CL_TypeName] = eventinfo.EventHandlerType;
				GridEvents.datatable.Rows.Add(row);
			}
			GridEvents.PrepareHandlers();
		}

		public void CreateTabPage_Methods()
		{
			ctlMethods = CreateTabPage("Methods");

			ExtDesk_Layout layout = ctlMethods.OpenLayout();

			GridMethods = layout.CreateDataGridUnit(400, layout.Height);
			GridMethods.AllowExport = context.global.AllowExport;
			GridMethods.PrepareBase();
			GridMethods.AnchorAllSides();

			GridMethods.CreateTextBoxColumn(ExtCore_NetMethod._ID_Name, ExtCore_NetMethod._CL_Name, "Name", 200);

			// GetMethods returns public static and instance methods, including inherited ones and
			// compiler-generated accessors.
			MethodInfo[] methods = TypeObj.GetMethods();
			int i = 0;
			foreach (MethodInfo methodInfo in methods)
			{
				if (methodInfo.Name.StartsWith("get_")) continue;
				if (methodInfo.Name.StartsWith("set_")) continue;
				i++;
			}
			GridMethods.PrepareHandlers();
		}
		public void CreateTabPage_Methods_New()
		{
			string strExtra = "";
			ctlMethods = CreateTabPage("Methods");

			ExtDesk_Layout layout = ctlMethods.OpenLayout();

			// The "Extra" column is given no header text and a width of 100.
			DtableMethods.CreateColumn(ExtCore_NetMethod._CL_Name, typeof(string));
			DtableMethods.CreateColumn("Extra", typeof(string));

			GridMethods = layout.CreateDataGridUnit(400, layout.Height);
			GridMethods.AllowExport = context.global.AllowExport;
			GridMethods.PrepareBase();
			GridMethods.SetDataSource(DtableMethods);
			GridMethods.AnchorAllSides();

			GridMethods.CreateTextBoxColumn(ExtCore_NetMethod._ID_Name, ExtCore_NetMethod._CL_Name, "Name", 200);
			GridMethods.CreateTextBoxColumn(0, "Extra", null, 100);

			// Each overload produces its own row, so ToString() and ToString(string) appear as two
			// rows with the same name.
			MethodInfo[] methods = TypeObj.GetMethods();
			foreach (MethodInfo methodInfo in methods)
			{
				// strExtra is reset for each method, so the Extra cell is written as an empty
				// string.
				strExtra = "";

				// Property and event accessors have the prefixes get_, set_ and add_. A property
				// Count, for example, yields get_Count, and that method is skipped here because
				// the property is a member already.
				if (methodInfo.Name.StartsWith("get_")) continue;
				if (methodInfo.Name.StartsWith("set_")) continue;
				if (methodInfo.Name.StartsWith("add_")) continue;
				
				DataRow row = GridMethods.datatable.NewRow();
				row[ExtCore_NetMethod._CL_Name] = methodInfo.Name.ToString();
				row["Extra"] = strExtra;
				GridMethods.datatable.Rows.Add(row);
			}
			// The rows are sorted by name after they are all added, so inherited and declared
			// methods appear mixed in alphabetical order.
			GridMethods.Sort(ExtCore_NetMethod._CL_Name);
			GridMethods.PrepareHandlers();
		}

		public void CreateTabPage_Properties()
		{
			ctlProperties = CreateTabPage("Properties");

			ExtDesk_Layout layout = ctlProperties.OpenLayout();

			GridProperties = layout.CreateDataGridUnit(layout.Width - 100, layout.Height);
			GridProperties.AllowExport = context.global.AllowExport;
			GridProperties.PrepareBase();
			GridProperties.AnchorAllSides();

			GridProperties.CreateTextBoxColumn(ExtCore_NetProperty._ID_Name, ExtCore_NetProperty._CL_Name, "Name", 200);
			GridProperties.CreateTextBoxColumn(ExtCore_NetProperty._ID_TypeName, ExtCore_NetProperty._CL_TypeName, "Type", 400);
			GridProperties.CreateTextBoxColumn(0, "Empty1", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty2", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty3", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty4", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty5", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty6", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty7", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty8", null, 100);

			FieldInfo[] fields = TypeObj.GetFields();
			PropertyInfo[] props = TypeObj.GetProperties();
			string strWork;
			int i = 0;

			foreach (FieldInfo fieldInfo in fields)
			{
				if (fieldInfo.FieldType == typeof(System.Int32))
					strWork = "net/int32";
				else if (fieldInfo.FieldType == typeof(System.Boolean))
					strWork = "net/boolean";
				else if (fieldInfo.FieldType == typeof(System.String))
					strWork = "net/string";
				else strWork = fieldInfo.FieldType.ToString();
				i++;
			}

			foreach (PropertyInfo propertyInfo in props)
			{
				if (propertyInfo.PropertyType == typeof(System.Int32))
					strWork = "net/int32";
				else if (propertyInfo.PropertyType == typeof(System.Boolean))
					strWork = "net/boolean";
				else if (propertyInfo.PropertyType == typeof(System.String))
					strWork = "net/string";
				else strWork = propertyInfo.PropertyType.ToString();
				i++;
			}
			GridProperties.PrepareHandlers();
		}
		public void CreateTabPage_Properties_New()
		{
			string strWork = null;

			ctlProperties = CreateTabPage("Properties");

			ExtDesk_Layout layout = ctlProperties.OpenLayout();

			DtableProperties.CreateColumn(ExtCore_NetProperty._CL_Name, typeof(string));
			DtableProperties.CreateColumn(ExtCore_NetProperty._CL_TypeName, typeof(string));
			// Eight placeholder string columns, Empty1 to Empty8, are defined in the table and
			// then matched by grid columns with no header.
			DtableProperties.CreateColumn("Empty1", typeof(string));
			DtableProperties.CreateColumn("Empty2", typeof(string));
			DtableProperties.CreateColumn("Empty3", typeof(string));
			DtableProperties.CreateColumn("Empty4", typeof(string));
			DtableProperties.CreateColumn("Empty5", typeof(string));
			DtableProperties.CreateColumn("Empty6", typeof(string));
			DtableProperties.CreateColumn("Empty7", typeof(string));
			DtableProperties.CreateColumn("Empty8", typeof(string));

			GridProperties = layout.CreateDataGridUnit(layout.Width - 100, layout.Height);
			GridProperties.AllowExport = context.global.AllowExport;
			GridProperties.PrepareBase();
			GridProperties.SetDataSource(DtableProperties);
			GridProperties.AnchorAllSides();

			// The grid column ids come from ExtCore_NetProperty, the same ids the Events tab uses,
			// because both tabs show a name and a type.
			GridProperties.CreateTextBoxColumn(ExtCore_NetProperty._ID_Name, ExtCore_NetProperty._CL_Name, "Name", 200);
			GridProperties.CreateTextBoxColumn(ExtCore_NetProperty._ID_TypeName, ExtCore_NetProperty._CL_TypeName, "Type", 400);
			GridProperties.CreateTextBoxColumn(0, "Empty1", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty2", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty3", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty4", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty5", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty6", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty7", null, 100);
			GridProperties.CreateTextBoxColumn(0, "Empty8", null, 100);

			FieldInfo[] fields = TypeObj.GetFields();
			PropertyInfo[] props = TypeObj.GetProperties();
			int i = 0;

			// GetProperties returns public properties, including inherited ones; an indexer
			// appears as a property named Item.
			foreach (PropertyInfo propertyInfo in props)
			{
				if (propertyInfo.PropertyType == typeof(System.Int32))
					strWork = "net/int32";
				else if (propertyInfo.PropertyType == typeof(System.Boolean))
					strWork = "net/boolean";
				else if (propertyInfo.PropertyType == typeof(System.String))
					strWork = "net/string";
				else strWork = propertyInfo.PropertyType.ToString();
				i++;
				DataRow row = GridProperties.datatable.NewRow();
				row[ExtCore_NetProperty._CL_Name] = propertyInfo.Name;
				// The row takes the PropertyType itself for the Type column, not the strWork label
				// computed above.
				row[ExtCore_NetProperty._CL_TypeName] = propertyInfo.PropertyType;
				GridProperties.datatable.Rows.Add(row);
			}
		}
		public void load()
		{
		}

		public void load_Assembly(System.Reflection.Assembly assembly)
		{
			Type[] typelist = assembly.GetTypes();
			foreach (Type type in typelist)
			{
				if (type.Namespace == null) continue;
				Type baseType = type.BaseType; string baseName = "";
				if (baseType != null)
					baseName = baseType.FullName;

				DataRow row = DtableMethods.NewRow();
				row[ExtCore_NetType._CL_FullName] = type.FullName;
				row[ExtCore_NetType._CL_Type] = type;
				row[ExtCore_NetType._CL_BaseName] = baseName;
				if (baseType != null)
					row[ExtCore_NetType._CL_BaseType] = baseType;

				DtableMethods.Rows.Add(row);
			}
		}

		/// <summary>
		/// Opens a member card for the type passed in; a null value does nothing.
		/// </summary>
		public void OnClickType(object objWork)
		{
			if (objWork == null) return;
			// A value that is not a Type throws InvalidCastException here.
			Type typeWork = (Type)objWork;
			TrlDesk_Int_Card_Class frm;
			// The current card is passed as frmPar, so the new card is attached to this one
			// through TakeControl, and CallDialogDepending shows it.
			frm = new TrlDesk_Int_Card_Class(context, typeWork, this);
			CallDialogDepending(frm);
		}

		public override void PrepareControls()
		{
			// StandardPrepareControls runs first so the base card controls and the tab control
			// exist before any tab page is added.
			StandardPrepareControls();

			ExtDesk_Layout layout = OpenLayout();

			// The tabs are added in this call order: Methods, then Properties, then Events.
			CreateTabPage_Methods_New();
			CreateTabPage_Properties_New();
			CreateTabPage_Events_New();
			// The title shows the full name of the type, for example "Class System.String".
			Text = "Class " + TypeObj.FullName;
		}
	}
}
