/*
 * Builds a filtered query over expenditures and exports the loaded rows with a comma separator.
 * The constructor creates the table objects. PrepareControls first calls PrepareData, which joins
 * payee, invoice, expenditure type, category, election and zip code tables and adds their columns,
 * and then builds the filter controls. OnClickOK adds an AND condition for each date bound that is
 * checked and each text filter that is filled, loads the rows, runs the export and closes the
 * panel.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SelectExport_Payments : TrlDesk_Panel_Form
    {
        ExtDesk_DateTimePicker ctlDateFrom;
        ExtDesk_DateTimePicker ctlDateTo;
        ExtDesk_TextBox ctlCheck;
        ExtDesk_TextBox ctlZipCode;

        /// <summary>
        /// Receives the loaded expenditure table in OnClickOK and writes it out.
        /// </summary>
        TrlDesk_Export_Utilities Export;
        TrlCore_SqlTable_Election sqlelection;
        TrlCore_SqlTable_Expenditure sqlexpenditure;
        TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
        TrlCore_SqlTable_ExpenditureType sqlexpenduturetype;
        TrlCore_SqlTable_Invoice sqlinvoice;
        TrlCore_SqlTable_Payee sqlpayee;
        TrlCore_SqlTable_ZipCode sqlzipcode;

        public TrlDesk_Compact_SelectExport_Payments(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            Export = new TrlDesk_Export_Utilities(context);

            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenduturetype = new TrlCore_SqlTable_ExpenditureType(context);
            sqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);

            WindowId = 51850;
            WindowPreferenceVersion = 1;
        }

        public void OnClickOK(object sender, EventArgs evArgs)
        {

            // Search setup starts here, before any condition is added. The joins and columns from
            // PrepareData are set up separately, once per panel build.
            sqlexpenditure.InitializeSearch();

            // The checkbox on each date picker switches that bound on or off. By default only From
            // is checked, 30 days back, so the default export covers everything dated from then
            // on.
            if (ctlDateFrom.Checked)
            {
                sqlexpenditure.AltWhereDateFromAnd(sqlexpenditure.ExpenditureDate, ctlDateFrom.Value);
            }

            if (ctlDateTo.Checked)
            {
                sqlexpenditure.AltWhereDateToAnd(sqlexpenditure.ExpenditureDate, ctlDateTo.Value);
            }

            // The zip filter tests the joined payee's zip column, so it relies on the payee join
            // made in PrepareData. The zip code is trimmed before comparison; the check number is
            // passed as typed.
            if (ctlZipCode.Text != "")
            {
                sqlexpenditure.AltWhereAnd(sqlpayee.ZipCode, "=", ctlZipCode.Text.Trim());

            }

            if (ctlCheck.Text != "")
                sqlexpenditure.AltWhereAnd(sqlexpenditure.CheckNumber, "=", ctlCheck.Text);

            sqlexpenditure.SqlLoad(null);

            // The second argument is the field separator.
            Export.Launch2(sqlexpenditure, ",");
            ReturnToParentForm(DialogResult.OK);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Runs before the controls are built, so the joins and columns are in place before OK
            // can load the query.
            PrepareData();

            Text = "Export Payments";

            layout.OpenColumn();

            ctlDateFrom = layout.CreateDateTimePicker("Date Range", 100, false);
            ctlDateFrom.Value = DateTime.Now.AddDays(-30);
            ctlDateFrom.Checked = true;
            layout.CreateLabel("to", 15);
            ctlDateTo = layout.CreateDateTimePicker(null, 100);
            ctlDateTo.Checked = false;

            ctlCheck = layout.CreateTextBox("Check Number", 100, 30);

            ctlZipCode = layout.CreateTextBox("Zip Code", 100, 10);
            

            layout.CloseColumn();

            CreateControlButton_Cancel();
            CreateControlButton("OK", OnClickOK);
        }

        public void PrepareData()
        {
            // Later joins depend on earlier ones: type, category and election are joined through
            // invoice columns, and zip code through the payee ZipCode column. So the payee and
            // invoice joins must stay ahead of them.
            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);
            sqlexpenditure.Join(sqlinvoice, sqlexpenditure.InvoiceId.SqlColName, sqlinvoice.InvoiceId.SqlColName);
            sqlexpenditure.Join(sqlexpenduturetype, sqlinvoice.ExpenditureTypeId.SqlColName, sqlexpenduturetype.ExpenditureTypeId.SqlColName);
            sqlexpenditure.Join(sqlexpensecategory, sqlinvoice.ExpenditureCategoryId.SqlColName, sqlexpensecategory.ExpenditureCategoryId.SqlColName);
            sqlexpenditure.Join(sqlelection, sqlinvoice.ElectionId.SqlColName, sqlelection.ElectionId.SqlColName);
            sqlexpenditure.Join(sqlzipcode, sqlpayee.ZipCode.SqlColName, sqlzipcode.ZipCode.SqlColName);



            // These calls add payee contact and address, city and state, election, expenditure
            // type and category fields to the exported rows.
            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.CreditorTypeCode);
            sqlexpenditure.SelectColumn(sqlpayee.EntityTypeCode);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlpayee.PayeeFilerId);
            sqlexpenditure.SelectColumn(sqlpayee.PayeeId);
            sqlexpenditure.SelectColumn(sqlpayee.Phone);
            sqlexpenditure.SelectColumn(sqlpayee.PhoneExt);
            sqlexpenditure.SelectColumn(sqlpayee.Street);
            sqlexpenditure.SelectColumn(sqlpayee.Street2);
            sqlexpenditure.SelectColumn(sqlzipcode.City);
            sqlexpenditure.SelectColumn(sqlzipcode.State);
            sqlexpenditure.SelectColumn(sqlpayee.ZipCode);

            sqlexpenditure.SelectColumn(sqlelection.ElectionName);

            sqlexpenditure.SelectColumn(sqlexpenduturetype.ExpenditureType);
            sqlexpenditure.SelectColumn(sqlexpenduturetype.ItemizedTransactionCode);

            sqlexpenditure.SelectColumn(sqlexpensecategory.ExpenditureCategoryFECDescription);
            sqlexpenditure.SelectColumn(sqlexpensecategory.ExpenditureCategoryDescription);
            sqlexpenditure.SelectColumn(sqlexpensecategory.ExpenditureCategoryFECCode);

        }


        // ---------------------------------------------------------------------------
        //  VerifyParameters
        // ---------------------------------------------------------------------------

        public override void VerifyParameters()
        {
        }
    }
}
