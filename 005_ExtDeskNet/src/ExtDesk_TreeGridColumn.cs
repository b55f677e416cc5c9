/*
 * Defines a text column whose new cells are tree-grid cells and which holds a default node image.
 */
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
namespace ExtDeskNet;
public class ExtDesk_TreeGridColumn : ExtDesk_DataGridViewTextBoxColumn
{
	public Image DefaultNodeImage { get; set; } = null;

	public ExtDesk_TreeGridColumn(ExtCore_Context context)
		: base(context)
	{
		base.CellTemplate = new ExtDesk_TreeGridCell(context);
	}

	public override object Clone()
	{
		ExtDesk_TreeGridColumn ExtDesk_TreeGridColumn = (ExtDesk_TreeGridColumn)base.Clone();
		// The clone gets the same Image reference, so both columns share one image object.
		ExtDesk_TreeGridColumn.DefaultNodeImage = DefaultNodeImage;
		return ExtDesk_TreeGridColumn;
	}
}
