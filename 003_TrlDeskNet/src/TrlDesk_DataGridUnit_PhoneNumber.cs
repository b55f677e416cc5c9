/*
 * Lists the phone numbers in a grid that has a toolbar, an include checkbox column, a total
 * summary and multi-row selection. The constructor sets these display flags before PrepareBase,
 * PrepareSummaryGrid and PrepareHandlers, so the base grid is built with them. Prepare then calls
 * PrepareTable, binds the query result and adds the columns in their shown order.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_PhoneNumber : TrlDesk_DataGridUnit
  {
	  //
	  // attributes
	  //
	  public int IntCommitteeId;
	  public TrlCore_SqlTable_PhoneNumber sqlphonenumber;
	  public TrlCore_SqlTable_Committee sqlcommittee;
	  public TrlDesk_Card_Committee FrmCmmt;
	  //
	  // construction
	  //
	  public TrlDesk_DataGridUnit_PhoneNumber(TrlCore_Context context) : base(context)
        {
		  ShowToolStrip = true;
            ShowNewButton = true;
            ShowRefreshButton = false;
            ShowPivotButton = false;
            ShowSortFilterFormatButtons = false;

            ShowIncludeColumn = true;

		  AllowExport = context.global.AllowExport;

            ShowSummary = true;
            ShowSummary_Total = true;

            MultiSelect = true;

            PrepareBase();
            PrepareSummaryGrid();
            PrepareHandlers();
        }

	  //
	  // methods
	  //
        public override void ActionNew()
        {
        }
        //
        // Setup
        //
        public void Prepare()
        {
            PrepareTable();

            SetDataSource(sqlphonenumber);

            // The include column matches the Include field that PrepareTable selects first.
            CreateIncludeColumn();

            CreateTextBoxColumn(sqlphonenumber.PhoneNumberId, "ID", 40);

            // A width of 0 is passed for the committee id column.
            CreateTextBoxColumn(sqlphonenumber.CommitteeId, "Committee Id", 0);

            CreateTextBoxColumn(sqlphonenumber.PhoneNumber, "Phone Number", 100);
            CreateTextBoxColumn_Date(sqlphonenumber.DateAssigned, "Activated");



            PrepareHandlers();

            return;
        }

        public void PrepareTable()
        {
            // Building the table a second time throws, so Prepare may run only once for each
            // instance.
            if (sqlphonenumber != null)
                throw new ExtCore_Exception("redundant Prepare Table request");

            sqlphonenumber = new TrlCore_SqlTable_PhoneNumber(context);

            // Include is selected along with the stored columns so that the include checkbox
            // column has a field to bind to.
            sqlphonenumber.SelectColumn(sqlphonenumber.Include);
            sqlphonenumber.SelectColumn(sqlphonenumber.PhoneNumberId);
            sqlphonenumber.SelectColumn(sqlphonenumber.CommitteeId);
            sqlphonenumber.SelectColumn(sqlphonenumber.PhoneNumber);
            sqlphonenumber.SelectColumn(sqlphonenumber.DateAssigned);
            
            sqlphonenumber.CreateDataTable();

            sqlphonenumber.SetOwner(panelformOwner);

            return;
        }
    }
}
