using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{	/// <summary>
	/// Menu Item
	/// </summary>
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_MenuItem : TrlCore_SqlTable
    {
        /// <summary>
        /// Each _CL_ column name is "CL" plus the six-digit, zero-padded _ID_ value, for example
        /// 52967 gives "CL052967". Keep the two lists in step.
        /// </summary>
        public const int _ID_CommandId = 52967;
        public const int _ID_Description = 52968;
        public const int _ID_Expanded = 52969;
        public const int _ID_IconId = 53001;
        public const int _ID_IsFolder = 52970;
        public const int _ID_IsInternal = 52988;
        public const int _ID_MenuItemId = 52971;
        public const int _ID_MenuItemParentId = 52972;
        public const int _ID_Note = 52973;
        public const int _ID_ParentIsFolder = 52974;
        public const string _CL_CommandId = "CL052967";
        public const string _CL_Description = "CL052968";
        public const string _CL_Expanded = "CL052969";
        public const string _CL_IconId = "CL053001";
        public const string _CL_IsFolder = "CL052970";
        public const string _CL_IsInternal = "CL052988";
        public const string _CL_MenuItemId = "CL052971";
        public const string _CL_MenuItemParentId = "CL052972";
        public const string _CL_Note = "CL052973";
        public const string _CL_ParentIsFolder = "CL052974";
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        // Static StaticData variable:
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// One static-data instance is shared by every instance of this table class.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        //Constructors / Destructors

        public TrlCore_SqlTable_MenuItem(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_MenuItem(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_MenuItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_MenuItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }


        // Describe the table's fields/columns:
        protected ExtCore_DescBool _Expanded, _IsFolder, _IsInternal, _ParentIsFolder;
        protected ExtCore_DescInteger _CommandId, _IconId, _MenuItemId, _MenuItemParentId;
        protected ExtCore_DescString _Description, _Note;

        [ColumnDescriptor]
        public ExtCore_DescBool Expanded { get { if (object.ReferenceEquals(_Expanded, null)) { _Expanded = CreateDescBool(_ID_Expanded, _CL_Expanded, "Expanded"); }; return _Expanded; } }

        [ColumnDescriptor]
        public ExtCore_DescBool IsFolder { get { if (object.ReferenceEquals(_IsFolder, null)) { _IsFolder = CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder"); }; return _IsFolder; } }

        [ColumnDescriptor]
        public ExtCore_DescBool IsInternal { get { if (object.ReferenceEquals(_IsInternal, null)) { _IsInternal = CreateDescBool(_ID_IsInternal, _CL_IsInternal, "IsInternal"); }; return _IsInternal; } }

        [ColumnDescriptor]
        public ExtCore_DescBool ParentIsFolder { get { if (object.ReferenceEquals(_ParentIsFolder, null)) { _ParentIsFolder = CreateDescBool(_ID_ParentIsFolder, _CL_ParentIsFolder, "ParentIsFolder"); }; return _ParentIsFolder; } }

        [ColumnDescriptor]
        public ExtCore_DescInteger CommandId
        {
            get
            {
                if (_CommandId is null)
                {
                    _CommandId = CreateDescInteger(_ID_CommandId, _CL_CommandId, "CommandId", true);
                    _CommandId.NullAllowed = true;
                }
                return _CommandId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger IconId
        {
            get
            {
                if (_IconId is null)
                {
                    _IconId = CreateDescInteger(_ID_IconId, _CL_IconId, "IconId", true);
                    _IconId.NullAllowed = true;
                }
                return _IconId;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MenuItemId { get { if (_MenuItemId is null) { _MenuItemId = CreateDescInteger_Identity(_ID_MenuItemId, _CL_MenuItemId, "MenuItemId"); }; return _MenuItemId; } }

        [ColumnDescriptor]
        public ExtCore_DescInteger MenuItemParentId
        {
            get
            {
                if (_MenuItemParentId is null)
                {
                    _MenuItemParentId = CreateDescInteger(_ID_MenuItemParentId, _CL_MenuItemParentId, "MenuItemParentId", true);
                    _MenuItemParentId.NullAllowed = true;
                }
                return _MenuItemParentId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description is null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true, false);
                }
                return _Description;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Note { get { if (_Note is null) { _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000); }; return _Note; } }

        public override string GetDescription()
        {
            // For example, the seeded dashboard folder gives "Dashboard [52977]".
            return Description.Text + " [" + MenuItemId.Data.ToString() + "]";
        }

		/// <summary>
		/// Support query for popup for tree view combo box.
		/// </summary>
        public DataView CreateDataView_Parent_Description()
        {
            // An empty filter returns every row, limited to the parent and description columns.
            return CreateDataView("", MenuItemParentId.GridColName + "," + Description.GridColName);
        }

        #region Table constraints / indexes

        public override void DefineConstraints()
        {
            // The parent key points back into this same table's MenuItemId, so a parent row must
            // be inserted before any of its children. This is why Load_Folder inserts the folder
            // before calling its child loader.
            DefineConstraint_Foreign(MenuItemParentId, "TB052975", _CL_MenuItemId);
            // Sibling names must be unique under one parent. CreateFolderIfNotFound and
            // CreateItemIfNotFound rely on this to find at most one row by parent and name.
            DefineConstraint_Unique(MenuItemParentId, Description);
        }

        #endregion

        #region Table index

        public override void DefineIndexes()
        {
            // A unique index over the id and the folder flag.
            DefineIndex_Unique(MenuItemId, IsFolder);
        }

        #endregion

        #region Descriptor list / SetExternal

        public override void CreateDescriptors()
        {
        }

        #endregion

        #region Load

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert is switched on so the seeded rows keep their fixed ids (52976 to
            // 53000). The finally block switches it off again even if one of the inserts throws.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Parent 0 marks the root. Load_Folder then leaves MenuItemParentId unset, so the
                // root row has no parent.
                Load_Folder(sqlconn, 0, 52976, "Application Menu",
                    new ExtCore_Delegate_LoadMenu(Load_Root));
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Root(ExtCore_SqlConn sqlconn, int intParentID)
        {
            Load_Folder(sqlconn, intParentID, 52977, "Dashboard",
                new ExtCore_Delegate_LoadMenu(Load_Root_Dashboard));
            Load_Folder(sqlconn, intParentID, 52978, "Organization",
                new ExtCore_Delegate_LoadMenu(Load_Root_Committee));
            Load_Folder(sqlconn, intParentID, 52979, "Calendar / Tasks",
                new ExtCore_Delegate_LoadMenu(Load_Root_Calendar));
            Load_Folder(sqlconn, intParentID, 52980, "Canvassing",
                new ExtCore_Delegate_LoadMenu(Load_Root_Canvassing));
            Load_Folder(sqlconn, intParentID, 52981, "Contacts",
                new ExtCore_Delegate_LoadMenu(Load_Root_Contacts));
            Load_Folder(sqlconn, intParentID, 52982, "Polling",
                new ExtCore_Delegate_LoadMenu(Load_Root_Polling));
            Load_Folder(sqlconn, intParentID, 52983, "Communications",
                new ExtCore_Delegate_LoadMenu(Load_Root_Communications));
            Load_Folder(sqlconn, intParentID, 52984, "Financial",
                new ExtCore_Delegate_LoadMenu(Load_Root_Financial));
            Load_Folder(sqlconn, intParentID, 52985, "Disclosure",
                new ExtCore_Delegate_LoadMenu(Load_Root_Disclosure));
            Load_Folder(sqlconn, intParentID, 52986, "System Manager",
                new ExtCore_Delegate_LoadMenu(Load_Root_SystemManager));
            Load_Folder(sqlconn, intParentID, 52987, "Internal Amy/Bob/Carl/Dana",
                new ExtCore_Delegate_LoadMenu(Load_Root_Internal));
        }

        /// <summary>
        /// The folder rows are still inserted; this loader only adds no children beneath them.
        /// </summary>
        public void Load_Root_Dashboard(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Committee(ExtCore_SqlConn sqlconn, int intParentID)
        {
            // The trailing true marks this item as internal.
            Load_Item(sqlconn, intParentID, 52990, "[Internal] Configuration", 52991, true);
            Load_Folder(sqlconn, intParentID, 52992, "Metric Displays",
                new ExtCore_Delegate_LoadMenu(Load_Root_Committee_Metrics));
        }

        public void Load_Root_Committee_Metrics(ExtCore_SqlConn sqlconn, int intParentID)
        {
            Load_Item(sqlconn, intParentID, 52993, "New", 52997);
            Load_Item(sqlconn, intParentID, 52994, "Default", 52998);
            Load_Item(sqlconn, intParentID, 52995, "Saved", 52999);
            Load_Item(sqlconn, intParentID, 52996, "Predefined", 53000);
        }

        public void Load_Root_Calendar(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Canvassing(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Contacts(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Polling(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Communications(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Financial(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Disclosure(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_SystemManager(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Root_Internal(ExtCore_SqlConn sqlconn, int intParentID)
        {
        }

        public void Load_Folder(ExtCore_SqlConn sqlconn, int intParentID, int intMenuItemId, string strName, ExtCore_Delegate_LoadMenu delegateloadmenu)
        {
            Load_Folder(sqlconn, intParentID, intMenuItemId, strName, delegateloadmenu, false);
        }

        public void Load_Folder(ExtCore_SqlConn sqlconn, int intParentID, int intMenuItemId, string strName, ExtCore_Delegate_LoadMenu delegateloadmenu, bool flgInternal)
        {
            // The parent is only assigned when non-zero, so each row must start from the state
            // SqlInitialize gives it rather than carry over the previous row's parent.
            SqlInitialize();
            if (intParentID != 0)
            {
                MenuItemParentId.Data = intParentID;
            }
            MenuItemId.Data = intMenuItemId;
            Description.Text = strName;
            IsFolder.Data = true;
            if (flgInternal)
            {
                IsInternal.Data = true;
            }
            SqlInsert(sqlconn);
            // Children are loaded only after SqlInsert, with this folder's fixed id as their
            // parent, so the self-referencing foreign key finds the parent row.
            delegateloadmenu(sqlconn, intMenuItemId);
        }

        public void Load_Item(ExtCore_SqlConn sqlconn, int intParentID, int intMenuItemId, string strName, int intCommandId)
        {
            Load_Item(sqlconn, intParentID, intMenuItemId, strName, intCommandId, false);
        }

        public void Load_Item(ExtCore_SqlConn sqlconn, int intParentID, int intMenuItemId, string strName, int intCommandId, bool flgInternal)
        {
            SqlInitialize();
            if (intParentID != 0)
            {
                MenuItemParentId.Data = intParentID;
            }
            MenuItemId.Data = intMenuItemId;
            Description.Text = strName;
            // A command id of 0 stores the row as a folder with no command. Otherwise the row is
            // an item that runs the given command.
            if (intCommandId == 0)
            {
                IsFolder.Data = true;
            }
            else
            {
                CommandId.Data = intCommandId;
            }
            if (flgInternal)
            {
                IsInternal.Data = true;
            }
            SqlInsert(sqlconn);
        }

        #endregion

        #region Triggers

        #endregion

        #region Views

        #endregion
        #region SP Call

        #endregion

        #region Correct

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

		/// <summary>
		/// Used by program load to create a folder if it doesn't already exist, or verify
		/// that the menu item being built does exist.
		/// </summary>
		public static int CreateFolderIfNotFound(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intParent, string strName)
        {
            TrlCore_SqlTable_MenuItem sqltable = new TrlCore_SqlTable_MenuItem(context);
            sqltable.SelectColumn(sqltable.MenuItemId);
            sqltable.SelectColumn(sqltable.Description);
            sqltable.SelectColumn(sqltable.MenuItemParentId);
            sqltable.SelectColumn(sqltable.IsFolder);
            // ReadConditional returning 0 is treated here as "row found", and the existing id is
            // reused. Any other result falls through to an insert.
            if (sqltable.ReadConditional(sqlconn, intParent, strName) == 0)
            {
                // The name is already taken by a non-folder under this parent. The parent/name
                // unique constraint would block adding a folder beside it, so this throws instead.
                if (sqltable.IsFolder.Data == false)
                {
                    throw new ExtCore_Exception();
                }
                return sqltable.MenuItemId.Data;
            }
            sqltable.MenuItemParentId.Data = intParent;
            sqltable.Description.Text = strName;
            sqltable.IsFolder.Data = true;
            // No id is assigned before this insert, so MenuItemId is read back after SqlInsert
            // rather than chosen here.
            sqltable.SqlInsert(sqlconn);
            return sqltable.MenuItemId.Data;
        }

        public static int CreateItemIfNotFound(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intParent, string strName,
            int intCommandId)
        {
            TrlCore_SqlTable_MenuItem sqltable = new TrlCore_SqlTable_MenuItem(context);
            sqltable.SelectColumn(sqltable.MenuItemId);
            sqltable.SelectColumn(sqltable.Description);
            sqltable.SelectColumn(sqltable.MenuItemParentId);
            // IsFolder is not selected and CommandId is not compared. Any existing row with this
            // parent and name is returned, whether it is a folder or an item with a different
            // command.
            if (sqltable.ReadConditional(sqlconn, intParent, strName) == 0)
            {
                return sqltable.MenuItemId.Data;
            }
            sqltable.MenuItemParentId.Data = intParent;
            sqltable.Description.Text = strName;
            sqltable.CommandId.Data = intCommandId;
            sqltable.SqlInsert(sqlconn);
            return sqltable.MenuItemId.Data;
        }

        public int Read(ExtCore_SqlConn sqlconn, int intParentID, string strName)
        {
            AltWhere(MenuItemParentId, "=", intParentID);
            AltWhereAnd(Description, "=", strName);
            return SqlRead(sqlconn);
        }

        public int ReadConditional(ExtCore_SqlConn sqlconn, int intParentID, string strName)
        {
            AltWhere(MenuItemParentId, "=", intParentID);
            AltWhereAnd(Description, "=", strName);
            return SqlReadConditional(sqlconn);
        }
        #endregion

        #region Access methods

        public override void SetTableInfo()
        {
            // The table name follows the same pattern ("TB" plus the six-digit TableId), and
            // DefineConstraints uses it for the self-reference.
            TableName = "TB052975";
            TableId = 52975;
            ViewName = "viewMenuItem";
            SymbolicName = "MenuItem";
            DisplayName = "Menu Item";
            // With the seed at 900000, ids generated at runtime stay apart from the fixed seed ids
            // used by Load.
            SeedValue = 900000;
            TriggersSupplied = true;
            SqlInitialize();
        }

        [ExtCore.AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
        {
            // Non-public instance fields are included so the protected descriptor fields are
            // picked up as well as the public properties.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        [ExtCore.AutoUpdate]
		public override void RegisterTableReferences()
        {
        }
        #endregion
    }
}
