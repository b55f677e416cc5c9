/*
 * A link column for the grid that carries per-column callbacks for opening an existing record by
 * integer, long, object, string or two integers, along with value translators. Its menu state
 * lives in a column extension object stored in Tag. The constructor builds that extension, makes
 * the column read-only with programmatic sorting, and installs a link cell template with a small
 * font. CreateMenu assembles the header context menu through the extension, so the column must
 * already be in a grid whose datagridunit supplies the rename and replace handlers. Clone carries
 * the open callbacks and OnClick over to the copy.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewLinkColumn : DataGridViewLinkColumn
    {
        public ExtCore_Delegate_OpenExisting_Integer OpenExisting_Integer;
        public ExtCore_Delegate_OpenExisting_Long OpenExisting_Long;
        public ExtCore_Delegate_OpenExisting_Object OpenExisting_Object;
        public ExtCore_Delegate_OpenExisting_String OpenExisting_String;
        public ExtCore_Delegate_OpenExisting_TwoIntegers OpenExisting_TwoIntegers;
        public ExtDesk_Delegate_DataGridViewLinkCell OnClick;
        public ExtCore_Delegate_OpenExisting OpenExisting;
        public ExtCore_Delegate_StringUpdate TranslateStringEvent;
        public ExtCore_Delegate_TranslateDecimal TranslateDecimalEvent;
        public ExtCore_Delegate_TranslateInteger TranslateIntegerEvent;
        public ExtCore_Delegate_TranslateLong TranslateLongEvent;
        public ExtCore_Context context { get; set; }

        public ExtCore_DescInteger OpenExisting_DescInteger;
        public string OpenExisting_ColumnReference;

        /// <summary>
        /// Extension casts Tag back to the column extension, so every menu helper in this class
        /// depends on Tag still holding the object the constructor put there.
        /// </summary>
        public ExtDesk_DataGridViewColumnExt Extension { get { return (ExtDesk_DataGridViewColumnExt)Tag; } }
        public ExtDesk_DataGridView datagridview { get { return (ExtDesk_DataGridView)DataGridView; } }

        public ExtDesk_ContextMenuStrip HeaderContextMenuStrip
        {
            get { return Extension.HeaderContextMenuStrip; }
            set { Extension.HeaderContextMenuStrip = value; }
        }

        public ExtDesk_DataGridViewLinkColumn(ExtCore_Context context)
        {
            this.context = context;

            // The extension is given this column so that the menu items it creates act on this
            // column.
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);

            ReadOnly = true;
            // With programmatic sorting the grid does not sort when the header is clicked; sorting
            // only happens when code asks for it.
            SortMode = DataGridViewColumnSortMode.Programmatic;

            CellTemplate = new ExtDesk_DataGridViewLinkCell(context);
            CellTemplate.Style = new DataGridViewCellStyle();
            CellTemplate.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
            LinkBehavior = LinkBehavior.HoverUnderline;

            MinimumWidth = 3;

        }
        /// <summary>
        /// Only the column reference, the four typed open callbacks and OnClick are copied onto the
        /// base clone here; other callback fields are left as the base clone produces them.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewLinkColumn datagridviewlinkcol;

            datagridviewlinkcol = (ExtDesk_DataGridViewLinkColumn)base.Clone();
            datagridviewlinkcol.OpenExisting_ColumnReference = OpenExisting_ColumnReference;
            datagridviewlinkcol.OpenExisting_Long = OpenExisting_Long;
            datagridviewlinkcol.OpenExisting_Integer = OpenExisting_Integer;
            datagridviewlinkcol.OpenExisting_Object = OpenExisting_Object;
            datagridviewlinkcol.OpenExisting_String = OpenExisting_String;
            datagridviewlinkcol.OnClick = OnClick;
            return datagridviewlinkcol;
        }
        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip;
            ExtDesk_DataGridUnit datagridunit;

            // DataGridView must be an ExtDesk_DataGridView or this cast throws; its datagridunit
            // supplies the handlers for the rename and replace items.
            datagridunit = ((ExtDesk_DataGridView)DataGridView).datagridunit;

            contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            // This is assigned before the CreateMenuItem_ helpers run, because they take no menu
            // argument and so work through the extension.
            Extension.Menu = contextmenustrip;

            Extension.CreateMenuItem_Sort();
            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Count();
            Extension.CreateMenuItem_Summarize();
            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Hide();

            contextmenustrip.CreateDivider();
            Extension.menuitemUpdateHeading = contextmenustrip.CreateMenuItem(null,
                "Rename...", "Rename the column heading.", this, datagridunit.OnClickUpdateColumnHeading);

            contextmenustrip.CreateDivider();
            Extension.CreateMenuItem_Derivation();
            // The internal replace item appears only in developer mode, and only when ValueType is
            // known and is neither decimal nor int32. For example, a string column gets it, while
            // a column whose ValueType is null does not.
            if (context.global.Developer)
            {
                if (ValueType != null && (!ValueType.Name.ToLower().Equals("decimal")))
                {
                    if (!ValueType.Name.ToLower().Equals("int32"))
                    {
                        contextmenustrip.CreateDivider();
                        contextmenustrip.CreateMenuItem("[Internal] Replace string...", this, datagridunit.OnReplaceString);
                    }
                }
            }
            Extension.CreateMenuItem_ActivateBy();

            return contextmenustrip;
        }
        protected override void Dispose(bool disposing)
        {
            // When disposing, the header cell is disposed explicitly before the base column is
            // disposed.
            if (disposing && (HeaderCell != null))
            {
                HeaderCell.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This and the next two methods only forward to the extension, which owns the menu items
        /// they change.
        /// </summary>
        public void SetMenuEnable_SortAscending(bool flgEnable)
        {
            Extension.SetMenuEnable_SortAscending(flgEnable);
        }
        public void SetMenuEnable_SortDescending(bool flgEnable)
        {
            Extension.SetMenuEnable_SortDescending(flgEnable);
        }
        public void UpdateMenuText_Caption(string strText)
        {
            Extension.UpdateMenuText_Caption(strText);
        }
    }
}
