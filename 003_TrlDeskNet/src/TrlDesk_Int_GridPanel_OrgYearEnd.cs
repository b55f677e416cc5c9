/*
 * Grid panel listing an organization's year-end history rows with their total, date and filing
 * software id. PrepareGrid builds the columns, creates the competitor software table, and
 * registers an integer translation handler on the grid. That handler turns a software id into its
 * title from that table.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Int_GridPanel_OrgYearEnd : TrlDesk_GridPanel {
    public TrlCore_SqlTable_FecCompetitorSoftware sqlfeccompetitorsoftware {
      get;
      set;
    }

    public TrlCore_SqlTable_YearEndHistory sqlyearendhistory;
    public TrlDesk_Int_GridPanel_OrgYearEnd(TrlCore_Context context)
        : base(context) {
      sqlfeccompetitorsoftware.SqlLoad((ExtCore_SqlConn) null);
    }

    public override void PrepareGrid() {
      sqlfeccompetitorsoftware = new TrlCore_SqlTable_FecCompetitorSoftware(context, true);
      this.Datagridunit.CaptionText = "Year End(s)";
      this.Datagridunit.CreateTextBoxColumn(sqlyearendhistory.YearEndHistoryId, "ID", 5);
      this.Datagridunit.CreateTextBoxColumn_Format2(sqlyearendhistory.ReceiptsYearEndTotal,
          "YE Total", 120);
      this.Datagridunit.CreateTextBoxColumn(sqlyearendhistory.ReportDate, "Date", 75);
      this.Datagridunit.CreateTextBoxColumn(sqlyearendhistory.SoftwareId, "Filing Software", 250);
      Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_SoftwareTitles);
    }

    /// <summary>
    /// Scans the software table's rows in order, moving its current row with GetData. It returns
    /// the first matching title, or an empty string if nothing matches. Example: an id of 7 held in
    /// row 2 returns row 2's SoftwareTitle, and the table is left positioned on row 2.
    /// </summary>
    public string PrepareGrid_SoftwareTitles(int intStatus) {
      string strDescription = "";
      for (int intRow = 0; intRow < ((System.Data.DataTable)sqlfeccompetitorsoftware.dtable).Rows.Count; intRow++) {
        sqlfeccompetitorsoftware.GetData(intRow);
        if (sqlfeccompetitorsoftware.SoftwareId.Data == intStatus) {
          strDescription = sqlfeccompetitorsoftware.SoftwareTitle.Text;
          break;
        }
      }
      return strDescription;
    }

    public override void PreparePanel() {
    }
	}
}
