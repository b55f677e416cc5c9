using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// The tree column's cell: its text is indented by the node's level, with the expand/collapse
    /// box and the node's image in front of it (and tree lines when the grid shows them). A click
    /// on the box expands or collapses the node.
    /// </summary>
    public class ExtDesk_TreeGridCell : ExtDesk_DataGridViewTextBoxCell
    {
        public const int INDENT_WIDTH = 20;
        public const int GLYPH_SIZE = 9;

        private int intImageWidth;
        private int intImageHeight;

        public ExtDesk_TreeGridCell()
        {
        }

        public ExtDesk_TreeGridCell(ExtCore_Context context) : base(context)
        {
        }

        public ExtDesk_TreeGridNode OwningNode
        {
            get { return OwningRow as ExtDesk_TreeGridNode; }
        }

        public int Level
        {
            get
            {
                ExtDesk_TreeGridNode treegridnode = OwningNode;
                return treegridnode == null ? 0 : treegridnode.Level;
            }
        }

        /// <summary>
        /// Called when the node's row enters the grid: the cell's left padding is set for its
        /// level and image.
        /// </summary>
        public void Sited()
        {
            UpdateStyle();
        }

        public void Unsited()
        {
        }

        public void UpdateStyle()
        {
            ExtDesk_TreeGridNode treegridnode = OwningNode;
            if (treegridnode == null)
            {
                return;
            }
            Image image = treegridnode.Image;
            intImageWidth = (image == null) ? 0 : image.Width + 2;
            intImageHeight = (image == null) ? 0 : image.Height;
            Padding padding = Style.Padding;
            Style.Padding = new Padding(Level * INDENT_WIDTH + intImageWidth + 4, padding.Top, padding.Right, padding.Bottom);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            ExtDesk_TreeGridNode treegridnode = OwningNode;
            if (treegridnode == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            Image image = treegridnode.Image;
            int intImageWidthNow = (image == null) ? 0 : image.Width + 2;
            if (intImageWidthNow != intImageWidth || cellStyle.Padding.Left != Level * INDENT_WIDTH + intImageWidthNow + 4)
            {
                intImageWidth = intImageWidthNow;
                cellStyle.Padding = new Padding(Level * INDENT_WIDTH + intImageWidth + 4, cellStyle.Padding.Top, cellStyle.Padding.Right, cellStyle.Padding.Bottom);
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            int intGlyphX = cellBounds.Left + (Level - 1) * INDENT_WIDTH + (INDENT_WIDTH - GLYPH_SIZE) / 2;
            int intCenterY = cellBounds.Top + cellBounds.Height / 2;
            ExtDesk_TreeGridView treegridview = DataGridView as ExtDesk_TreeGridView;

            if (treegridview != null && treegridview.ShowLines && Level > 0)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                {
                    int intLineX = cellBounds.Left + (Level - 1) * INDENT_WIDTH + INDENT_WIDTH / 2;
                    graphics.DrawLine(pen, intLineX, cellBounds.Top, intLineX, treegridnode.IsLastSibling ? intCenterY : cellBounds.Bottom);
                    graphics.DrawLine(pen, intLineX, intCenterY, intLineX + INDENT_WIDTH / 2, intCenterY);
                    ExtDesk_TreeGridNode treegridnodeAncestor = treegridnode.Parent;
                    int intAncestorLevel = Level - 1;
                    while (treegridnodeAncestor != null && !treegridnodeAncestor.IsRoot && intAncestorLevel > 0)
                    {
                        if (!treegridnodeAncestor.IsLastSibling)
                        {
                            int intAncestorX = cellBounds.Left + (intAncestorLevel - 1) * INDENT_WIDTH + INDENT_WIDTH / 2;
                            graphics.DrawLine(pen, intAncestorX, cellBounds.Top, intAncestorX, cellBounds.Bottom);
                        }
                        treegridnodeAncestor = treegridnodeAncestor.Parent;
                        intAncestorLevel--;
                    }
                }
            }

            if (treegridnode.HasChildren && Level > 0)
            {
                Rectangle rectangleGlyph = new Rectangle(intGlyphX, intCenterY - GLYPH_SIZE / 2, GLYPH_SIZE - 1, GLYPH_SIZE - 1);
                graphics.FillRectangle(Brushes.White, rectangleGlyph);
                graphics.DrawRectangle(SystemPens.ControlDark, rectangleGlyph);
                graphics.DrawLine(SystemPens.ControlText, rectangleGlyph.Left + 2, intCenterY, rectangleGlyph.Right - 2, intCenterY);
                if (!treegridnode.IsExpanded)
                {
                    graphics.DrawLine(SystemPens.ControlText, rectangleGlyph.Left + GLYPH_SIZE / 2, rectangleGlyph.Top + 2, rectangleGlyph.Left + GLYPH_SIZE / 2, rectangleGlyph.Bottom - 2);
                }
            }

            if (image != null)
            {
                int intImageX = cellBounds.Left + Level * INDENT_WIDTH + 2;
                graphics.DrawImage(image, intImageX, intCenterY - image.Height / 2, image.Width, image.Height);
            }
        }

        /// <summary>
        /// A click in the node's indent, on its box, expands or collapses it.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs datagridviewcellmouseeventargs)
        {
            ExtDesk_TreeGridNode treegridnode = OwningNode;
            if (treegridnode != null && treegridnode.HasChildren && Level > 0)
            {
                int intGlyphLeft = (Level - 1) * INDENT_WIDTH;
                if (datagridviewcellmouseeventargs.X >= intGlyphLeft && datagridviewcellmouseeventargs.X < intGlyphLeft + INDENT_WIDTH)
                {
                    if (treegridnode.IsExpanded)
                    {
                        treegridnode.Collapse();
                    }
                    else
                    {
                        treegridnode.Expand();
                    }
                    return;
                }
            }
            base.OnMouseDown(datagridviewcellmouseeventargs);
        }
    }
}
