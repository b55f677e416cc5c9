/*
 * A link cell that recolors its link before each paint according to its state. Selected cells,
 * cells flagged LinkInProgress, and all others each get their own link and visited-link colors,
 * and the normal pair is captured from the cell's colors when Initialize runs. Before drawing, it
 * may replace the value with the result of the first translator set on its
 * ExtDesk_DataGridViewLinkColumn, checked in the order integer, long, decimal, string. A
 * PaintActive flag keeps a nested Paint of the same cell from drawing. Paint errors go to
 * ExtCore_Util.ProcessException_Core unless the global shutdown flag is set.
 */
using ExtCore;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewLinkCell : DataGridViewLinkCell
    {
        public ExtCore_Context context { get; set; }

        public Color DefaultLinkColor { get; set; }

        public Color DefaultLinkInProgressLinkColor { get; set; }

        public Color DefaultLinkInProgressVisitedLinkColor { get; set; }

        public Color DefaultSelectedLinkColor { get; set; }

        public Color DefaultSelectedVisitedLinkColor { get; set; }

        public Color DefaultVisitedLinkColor { get; set; }

        /// <summary>
        /// When true and the cell is not selected, the next paint uses the in-progress colors.
        /// </summary>
        public bool LinkInProgress;

        /// <summary>
        /// True while Paint is running for this cell.
        /// </summary>
        private bool PaintActive;

        public ExtDesk_DataGridViewLinkCell(ExtCore_Context context)
        {
            this.context = context;
            // Initialize reads context.global, so context must be set first.
            Initialize();
        }

        public ExtDesk_DataGridViewLinkCell()
        {
        }

        public override object Clone()
        {
            ExtDesk_DataGridViewLinkCell obj;
            obj = (ExtDesk_DataGridViewLinkCell)base.Clone();
            obj.context = context;
            // The copy captures its defaults from its own link colors, after context is set
            // because Initialize reads it.
            obj.Initialize();
            obj.LinkInProgress = LinkInProgress;
            obj.PaintActive = PaintActive;
            return obj;
        }

        public ExtDesk_DataGridViewLinkColumn GetDataGridViewLinkColumn()
        {
            return (ExtDesk_DataGridViewLinkColumn)DataGridView.Columns[ColumnIndex];
        }

        /// <summary>
        /// Captures the link colors current at this moment as the normal pair. Calling it after
        /// Paint has applied the selected or in-progress colors would make those colors the normal
        /// ones.
        /// </summary>
        public void Initialize()
        {
            DefaultLinkColor = LinkColor;
            DefaultVisitedLinkColor = VisitedLinkColor;
            // ExperimentalColors makes both selected colors white. Otherwise a selected unvisited
            // link is yellow and a selected visited one is white.
            if (context.global.ExperimentalColors)
            {
                DefaultSelectedLinkColor = Color.White;
                DefaultSelectedVisitedLinkColor = Color.White;
            }
            else
            {
                DefaultSelectedLinkColor = Color.Yellow;
                DefaultSelectedVisitedLinkColor = Color.White;
            }
            DefaultLinkInProgressLinkColor = Color.Red;
            DefaultLinkInProgressVisitedLinkColor = Color.Yellow;
        }

        protected override void Paint(Graphics graphics, Rectangle rclClipBounds, Rectangle rclCellBounds, int intRow, DataGridViewElementStates datagridviewelementstates, object objValue, object objValueFormatted, string strError, DataGridViewCellStyle datagridviewcellstyle, DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle, DataGridViewPaintParts datagridviewpaintparts)
        {
            try
            {
                // A nested Paint for this cell returns without drawing.
                if (PaintActive)
                {
                    return;
                }
                PaintActive = true;
                ExtDesk_DataGridViewLinkColumn extDesk_DataGridViewLinkColumn;
                extDesk_DataGridViewLinkColumn = GetDataGridViewLinkColumn();
                // Only the first translator found is used, and the value is cast to that
                // translator's type. A long value with TranslateIntegerEvent set, for example,
                // throws InvalidCastException, which the catch below handles.
                if (extDesk_DataGridViewLinkColumn.TranslateIntegerEvent != null)
                {
                    objValue = extDesk_DataGridViewLinkColumn.TranslateIntegerEvent((int)objValue);
                    objValueFormatted = objValue;
                }
                else if (extDesk_DataGridViewLinkColumn.TranslateLongEvent != null)
                {
                    objValue = extDesk_DataGridViewLinkColumn.TranslateLongEvent((long)objValue);
                    objValueFormatted = objValue;
                }
                else if (extDesk_DataGridViewLinkColumn.TranslateDecimalEvent != null)
                {
                    objValue = extDesk_DataGridViewLinkColumn.TranslateDecimalEvent((decimal)objValue);
                    objValueFormatted = objValue;
                }
                else if (extDesk_DataGridViewLinkColumn.TranslateStringEvent != null)
                {
                    objValue = extDesk_DataGridViewLinkColumn.TranslateStringEvent((string)objValue);
                    objValueFormatted = objValue;
                }
                // Selected wins over LinkInProgress, which wins over the normal colors. The colors
                // are set on the cell before base.Paint so that it draws with them.
                if (Selected)
                {
                    LinkColor = DefaultSelectedLinkColor;
                    VisitedLinkColor = DefaultSelectedVisitedLinkColor;
                }
                else if (LinkInProgress)
                {
                    LinkColor = DefaultLinkInProgressLinkColor;
                    VisitedLinkColor = DefaultLinkInProgressVisitedLinkColor;
                }
                else
                {
                    LinkColor = DefaultLinkColor;
                    VisitedLinkColor = DefaultVisitedLinkColor;
                }
                base.Paint(graphics, rclClipBounds, rclCellBounds, intRow, datagridviewelementstates, objValue, objValueFormatted, strError, datagridviewcellstyle, datagridviewadvancedborderstyle, datagridviewpaintparts);
                return;
            }
            catch (Exception ex)
            {
                // During shutdown the error is rethrown; otherwise it is handled and Paint
                // returns.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
                return;
            }
            finally
            {
                // Cleared even after an exception, so the next paint is not blocked.
                PaintActive = false;
            }
        }
    }
}
