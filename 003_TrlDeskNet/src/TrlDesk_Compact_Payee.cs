/*
 * Lets the user pick one payee and a report date range. The constructor creates the payee table,
 * and PrepareControls fills the payee list from it, sorted, before adding a date range selector.
 * ActionProcess will not continue without a selection. DateFrom and DateTo read and write the
 * selector's two pickers, and SetYearDates sets them to the previous calendar year.
 */
using System;
using System.Data;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using FecDisclosure;
using TrlCore;
using Microsoft.VisualBasic.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Payee : TrlDesk_Panel_Process
    {
    // ############################################################################################################ >>
    //                                                     CONTROLS

        // General:
            public ExtDesk_ComboBox ctlPayee;

            public ExtDesk_DateRangeSelector ctlDateRange;
            /// <summary>
            /// Passes straight through to the selector's pickers, so DateFrom and DateTo only work
            /// after PrepareControls has created ctlDateRange.
            /// </summary>
            public DateTime DateFrom
            {
                get  {return ctlDateRange.ctlDateFrom.Value;}
                set  {ctlDateRange.ctlDateFrom.Value = value;}
            }
            public DateTime DateTo
            {
                get  {return ctlDateRange.ctlDateTo.Value;}
                set  {ctlDateRange.ctlDateTo.Value = value;}
            }
            public ExtDesk_Layout              Layout;

        // Global variables:
            private string StrName;
            private TrlCore_SqlTable_Payee sqlpayee;


    // ############################################################################################################ >>
    //                                                     CONSTRUCTOR

        public TrlDesk_Compact_Payee(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            sqlpayee = new TrlCore_SqlTable_Payee(context, true);

            WindowId = 51794;
            WindowPreferenceVersion = 1;
        }


    // ############################################################################################################ >>
    //                                          LOCAL CONTROL EVENT HANDLERS

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // SelectedIndex -1 means no payee is selected; both the form's DialogResult and the
            // return value are set to Abort.
            if (ctlPayee.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a payee name.");
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }
            else
            {
                return DialogResult.OK;
            }
        }



    // ############################################################################################################ >>
    //                                                     CONTROL PREPARATION METHODS

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {
            Text = "Report Beginning and Ending Times";
            // Works out the previous month: in January, month 0 wraps to 12 and the year drops by
            // one, and in any other month the year is kept. dateTiem becomes that month's first
            // day, and InEnd becomes its number of days.
            DateTime dateTiem = DateTime.Now;
            int intYear = dateTiem.Year;
            int intMonth = dateTiem.Month;
            intMonth--;
            if (intMonth == 0) {intYear--; intMonth=12;}
            dateTiem = new DateTime(intYear, intMonth, 1);
            int InEnd= System.DateTime.DaysInMonth(intYear, intMonth);

            Layout.OpenColumn();
            ctlPayee = Layout.CreateComboBox("Payee", 220, 120);
            // The drop-down opens 80 units wider than its default, which leaves room for the long
            // payee labels built below.
            ctlPayee.DropDownWidth += 80;
            PrepareControls_Payees();
            ctlDateRange = Layout.CreateDateRangeSelector("Report Dates", true, DateTimeKind.Local);
            Layout.CloseColumn();
        }
        public void PrepareControls_Payees()
        {
            // Sorts by company name, then last name, then first name, using the table's SQL column
            // names.
            sqlpayee.strOrder = sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName + "," + sqlpayee.FirstName.SqlColName;
            sqlpayee.SqlLoad(null, true);
            ctlPayee.BeginUpdate();
            try
            {
                for (int i = 0; i < sqlpayee.dtable.Rows.Count; i++)
                {
                    sqlpayee.GetData(i);
                    // A row with a company name is shown under that name; otherwise first and last
                    // names are joined with a space, so first name F and last name L give "F L".
                    if (sqlpayee.CompanyName.Text != "") StrName = sqlpayee.CompanyName.Text; else StrName = sqlpayee.FirstName.Text + " " + sqlpayee.LastName.Text;
                    // Each label adds street, second street line and zip code, separated by
                    // spaces, and is keyed by PayeeId.
                    ctlPayee.Add(StrName + " " + sqlpayee.Street.Text + " " + sqlpayee.Street2.Text + " " + sqlpayee.ZipCode.Text, sqlpayee.PayeeId.Data);
                }
            }
            finally
            {
                ctlPayee.EndUpdate();
            }
            // The first payee in sort order is preselected.
            ctlPayee.SelectedIndex = 0;
        }
        public void SetYearDates()
        {
            // The year is decremented whatever the month, so the range always becomes January 1 to
            // December 31 of the year before the current one. December always has 31 days, so
            // InEnd is 31.
            DateTime dateTiem = DateTime.Now;
            int intYear = dateTiem.Year;
            int intMonth = dateTiem.Month;
            intMonth--;
            if (intMonth == 0) intMonth = 12;
            intYear--;
            dateTiem = new DateTime(intYear, intMonth, 1);
            int InEnd = System.DateTime.DaysInMonth(intYear, 12);
            ctlDateRange.ctlDateFrom.Value = new DateTime(intYear, 01, 01);
            ctlDateRange.ctlDateTo.Value = new DateTime(intYear, 12, InEnd);
        }
    // ############################################################################################################ >>
    //                                                   SPECIALIZED PREPARATION METHODS

        public override void VerifyParameters()
        {
        }
    }
}
