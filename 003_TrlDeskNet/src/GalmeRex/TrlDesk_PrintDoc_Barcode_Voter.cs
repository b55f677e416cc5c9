using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

using TrlCore;
using ExtDeskNet;


namespace TrlDeskNet
{
    /// <summary>
    /// Barcode sheet for voters: a static header row followed by one row per included voter, each
    /// with a zero-padded ID and year-to-date giving.
    /// </summary>
    public class TrlDesk_PrintDoc_Barcode_Voter : TrlDesk_PrintDocument
    {
        TrlCore_SqlTable_Contribution sqlcontributions;
        public TrlCore_SqlTable_Voter sqlVoterPrint;


        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public TrlDesk_PrintDoc_Barcode_Voter(TrlCore_Context context)
            : base(context)
        {
            sqlcontributions = new TrlCore_SqlTable_Contribution(context);
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context, true);

            ReportId = 53153;
            ReportPreferenceVersion = 1;

            ProcessPreferences(new Margins(25, 25, 25, 25));

        }
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Barcode_Voter doctobeprinted = new TrlDesk_PrintDoc_Barcode_Voter(context);


            doctobeprinted.IsReport = true;
            doctobeprinted.isStaticHeader = true;


            TrlDesk_List_Voter sqllist = (TrlDesk_List_Voter)sender;
            ExtDesk_Form formContainer = sqllist.formContainer;



            // The voter table is taken from the calling list, so only rows that list currently
            // includes are printed.
            doctobeprinted.sqlVoterPrint = sqllist.sqlvoter;


            // Run returning true means stop without showing the preview; here it only ever returns
            // false.
            if (doctobeprinted.Run()) { return; }

            ExtDesk_Card_PrintPreview ppdlg = new ExtDesk_Card_PrintPreview(context, formContainer, "");


            ppdlg.ctlPrintPreview.Document = doctobeprinted;

            formContainer.CallDialogDepending(ppdlg);


        }
        public void LoadList()
        {



        }
        public bool Run()
        {
            TrlDesk_PrintObj_Barcode_Voter printobj = new TrlDesk_PrintObj_Barcode_Voter(context);
            string strString;
            DateTime dtEnd = DateTime.Now;
            int yearEnd = dtEnd.Year;


            PrintFont = PrintFont_Arial8;

            ShowGridLine = false;

            // mark up a header row
            printobj.bodystyle = "staticheader";
            AddPrintObjects(printobj);


            // add Voter data rows

            for (int i = 0; i != sqlVoterPrint.dtable.Rows.Count; i++)
            {
                sqlVoterPrint.GetData(i);
                if (!sqlVoterPrint.RowIncluded) { continue; }

                printobj = new TrlDesk_PrintObj_Barcode_Voter(context);
                printobj.bodystyle = "bodyVolunteer2";


                // The ID is left-padded to ten digits so every barcode has the same length, e.g.
                // 4521 becomes 0000004521. IDs longer than ten digits are not cut.
                string strVoterID = sqlVoterPrint.ContactId.Data.ToString();
                strVoterID = strVoterID.PadLeft(10, '0');
                printobj.voterid = strVoterID;


                printobj.name = sqlVoterPrint.LastName.Text.Trim() + ", " + sqlVoterPrint.FirstName.Text.Trim();
                printobj.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();

                // Street2 may be empty; the outer Trim on the next line removes the trailing space
                // this leaves.
                strString = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim();

                printobj.strAddress = strString.Trim();
                printobj.strCityStateZip = sqlVoterPrint.sqladdressHome.City.Text.Trim() + ", " + sqlVoterPrint.sqladdressHome.State.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
                printobj.email = sqlVoterPrint.EmailAddress.Text;
                printobj.Occupation = sqlVoterPrint.Occupation.Text;
                printobj.Employer = sqlVoterPrint.Employer.Text;

                // One contribution query is run per printed voter, so large lists make as many
                // queries.
                printobj.ytd = sqlcontributions.TimeSpanSum(sqlVoterPrint.ContactId.Data);

                AddPrintObjects(printobj);



            }
            return false;
        }
    }
}
