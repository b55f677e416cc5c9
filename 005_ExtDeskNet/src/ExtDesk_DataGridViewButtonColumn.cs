using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Button column: a click runs OnClick, or else opens the record named by the
    /// OpenExisting_ColumnReference column through one of the OpenExisting delegates. Its header
    /// menu and summary state live in the ExtDesk_DataGridViewColumnExt object held in Tag.
    /// </summary>
    public class ExtDesk_DataGridViewButtonColumn : DataGridViewButtonColumn
    {
        public ExtCore_Delegate_OpenExisting_Integer OpenExisting_Integer;
        public ExtCore_Delegate_OpenExisting_Long OpenExisting_Long;
        public ExtCore_Delegate_OpenExisting_Object OpenExisting_Object;
        public ExtCore_Delegate_OpenExisting_String OpenExisting_String;
        public ExtCore_Delegate_OpenExisting_TwoIntegers OpenExisting_TwoIntegers;
        public ExtDesk_Delegate_DataGridViewButtonCell OnClick;
        public string OpenExisting_ColumnReference;
        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewColumnExt Extension { get { return (ExtDesk_DataGridViewColumnExt)Tag; } }
        public ExtDesk_DataGridView datagridview { get { return (ExtDesk_DataGridView)DataGridView; } }

        public ExtDesk_DataGridViewButtonColumn(ExtCore_Context context)
        {
            this.context = context;
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            SortMode = DataGridViewColumnSortMode.NotSortable;
            CellTemplate = new ExtDesk_DataGridViewButtonCell(context);
            MinimumWidth = 3;
        }

        public override object Clone()
        {
            ExtDesk_DataGridViewButtonColumn obj = (ExtDesk_DataGridViewButtonColumn)base.Clone();
            obj.context = context;
            obj.OpenExisting_ColumnReference = OpenExisting_ColumnReference;
            obj.OpenExisting_Integer = OpenExisting_Integer;
            obj.OpenExisting_Long = OpenExisting_Long;
            obj.OpenExisting_Object = OpenExisting_Object;
            obj.OpenExisting_String = OpenExisting_String;
            obj.OpenExisting_TwoIntegers = OpenExisting_TwoIntegers;
            obj.OnClick = OnClick;
            return obj;
        }
    }
}
