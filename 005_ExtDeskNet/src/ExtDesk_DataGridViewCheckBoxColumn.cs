using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Check box column. The grid unit calls BoolChanged, BoolChanged_Include and BoolChangedAfter
    /// when a cell's value changes; Processing stops a change from re-entering. IncludeColumn marks
    /// the grid's include (selection) column. Its header menu and summary state live in the
    /// ExtDesk_DataGridViewColumnExt object held in Tag.
    /// </summary>
    public class ExtDesk_DataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public bool Processing;
        public bool IncludeColumn;
        public ExtCore_Delegate_BoolChanged BoolChanged;
        public ExtCore_Delegate_BoolChanged BoolChangedAfter;
        public ExtCore_Delegate_BoolChanged_Include BoolChanged_Include;
        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewColumnExt Extension { get { return (ExtDesk_DataGridViewColumnExt)Tag; } }
        public ExtDesk_DataGridView datagridview { get { return (ExtDesk_DataGridView)DataGridView; } }

        public ExtDesk_DataGridViewCheckBoxColumn(ExtCore_Context context)
        {
            this.context = context;
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            SortMode = DataGridViewColumnSortMode.Programmatic;
            CellTemplate = new ExtDesk_DataGridViewCheckBoxCell(context);
            MinimumWidth = 3;
        }

        public ExtDesk_DataGridViewColumnExt GetExtension()
        {
            return Extension;
        }

        public void ActivateSummary_Total()
        {
            Extension.ShowTotal = true;
        }

        public override object Clone()
        {
            ExtDesk_DataGridViewCheckBoxColumn obj = (ExtDesk_DataGridViewCheckBoxColumn)base.Clone();
            obj.context = context;
            obj.IncludeColumn = IncludeColumn;
            obj.BoolChanged = BoolChanged;
            obj.BoolChangedAfter = BoolChangedAfter;
            obj.BoolChanged_Include = BoolChanged_Include;
            return obj;
        }

        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip;
            ExtDesk_DataGridUnit datagridunit;

            datagridunit = ((ExtDesk_DataGridView)DataGridView).datagridunit;

            contextmenustrip = new ExtDesk_ContextMenuStrip(context);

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
            Extension.CreateMenuItem_ActivateBy();

            return contextmenustrip;
        }
    }
}
