/*
 * Shows list dispositions as a checked list with a leading '<not assigned>' entry of id 0 and
 * turns the checks into a SQL condition for one column. Filter and refresh buttons are off, so
 * Prepare_User loads the list once.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_CheckedListPanel_ListDisposition : ExtDesk_CheckedListPanel
    {
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Taken from the primary database object in the constructor, so that object must exist
        /// before this panel is created.
        /// </summary>
        public TrlCore_SqlTable_ListDisposition sqllistdisposition { get; set; }

        public TrlDesk_CheckedListPanel_ListDisposition(TrlCore_Context context) 
            : base(context)
        {
            sqllistdisposition = context.global.sqldatabasePrimary.sqllistdisposition;

            this.InitialWidth = 200;
            this.InitialHeight = 150;

            this.ShowFilterButton = false;
            this.ShowRefreshButton = false;
            this.ShowCaption = true;
        }

        /// <summary>
        /// Checking none or checking all both yield an empty string. TreatZeroAsNull and the
        /// visible item count are not consulted. Any partial selection goes to the base class.
        /// </summary>
        public override string GetSql(string strColumn)
        {
            if (IfAllUnchecked() || IfAllChecked())
                return "";
            else
                return base.GetSql(strColumn);
        }

        public override void Prepare_User()
        {
            this.Caption = "Disposition";
            labelCaption.Text = base.Caption;
            labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
            labelCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Width = this.InitialWidth;
            this.Height = this.InitialHeight;

            this.AddFull("<not assigned>", 0);
            LoadSqlTable(sqllistdisposition, sqllistdisposition.Description, sqllistdisposition.ListDispositionId);
            this.TreatZeroAsNull = true;
        }
    }
}
