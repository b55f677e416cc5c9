using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using TrlCore;
using ExtDeskNet;
using ExtCore;


namespace TrlDeskNet
{
    /// <summary>
    /// Door-to-door walk list: like the voter barcode sheet, but it adds a memo line and a spacer
    /// row after each voter.
    /// </summary>
    public class TrlDesk_PrintDoc_Barcode_WalkList : TrlDesk_PrintDocument
    {

        public TrlCore_SqlTable_Voter sqlvoterPrint;


        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_PrintDoc_Barcode_WalkList(TrlCore_Context context)
            : base(context)
        {


            ReportId = 53154;
            ReportPreferenceVersion = 1;

            ProcessPreferences(new Margins(25, 25, 25, 25));

        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Barcode_WalkList doctobeprinted = new TrlDesk_PrintDoc_Barcode_WalkList(context);


            doctobeprinted.IsReport = true;
            doctobeprinted.isStaticHeader = true;
            // Font and grid line are set here, before Run, unlike the voter sheet, which sets them
            // inside Run.
            doctobeprinted.PrintFont = doctobeprinted.PrintFont_Arial8;
            doctobeprinted.ShowGridLine = false;



            TrlDesk_List_Voter sqllist = (TrlDesk_List_Voter)sender;

            doctobeprinted.sqlvoterPrint = sqllist.sqlvoter;





            // The fields must be loaded before Run reads them. If the user cancels the loading,
            // nothing is printed and no preview opens.
            if (doctobeprinted.Launch_EnsureDataPresent()) { return; }

            ExtDesk_Card_PrintPreview ppdlg = new ExtDesk_Card_PrintPreview(context, sqllist.formContainer, "");

            if (doctobeprinted.Run()) { return; }


            ppdlg.ctlPrintPreview.Document = doctobeprinted;

            sqllist.formContainer.CallDialogDepending(ppdlg);


        }
        /// <summary>
        /// Makes sure every column the walk list reads is selected in the voter query. It returns
        /// true only when the user cancelled.
        /// </summary>
        public bool Launch_EnsureDataPresent()
        {
            sqlvoterPrint.EnsureDataPresentOpen();
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.FirstName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.LastName);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressHome.Street);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressHome.Street2);


            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Party);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressHome.City);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressHome.State);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.sqladdressHome.ZipCode);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.BirthDate);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneHome);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneAlt);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneBus);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneFax);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.EmailAddress);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.AltEmailAddress);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.PhoneCell);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Occupation);
            sqlvoterPrint.EnsureSelected(sqlvoterPrint.Employer);


            // Close must follow the last EnsureSelected call; only after it does
            // EnsureDataPresentCancelled hold the outcome.
            sqlvoterPrint.EnsureDataPresentClose();
            if (sqlvoterPrint.EnsureDataPresentCancelled) { return true; }
            return false;
        }

        public void LoadList()
        {



        }
        public bool Run()
        {
            TrlDesk_PrintObj_Barcode_WalkList printobj = new TrlDesk_PrintObj_Barcode_WalkList(context);

            string strString;
            DateTime dtEnd = DateTime.Now;
            int yearEnd = dtEnd.Year;





            // mark up a header row
            printobj.bodystyle = "staticheader";
            AddPrintObjects(printobj);


            // add Walklist data rows



            for (int i = 0; i != sqlvoterPrint.dtable.Rows.Count; i++)
            {
                sqlvoterPrint.GetData(i);
                if (!sqlvoterPrint.RowIncluded) { continue; }
                printobj = new TrlDesk_PrintObj_Barcode_WalkList(context);
                printobj.bodystyle = "bodyVolunteer3";



                string strVoterID = sqlvoterPrint.ContactId.Data.ToString();
                // Padded to ten digits so barcode widths match the voter sheet, e.g. 4521 becomes
                // 0000004521.
                strVoterID = strVoterID.PadLeft(10, '0');
                printobj.voterid = strVoterID;


                printobj.name = sqlvoterPrint.LastName.Text.Trim() + ", " + sqlvoterPrint.FirstName.Text.Trim();
                printobj.phoneNumber = sqlvoterPrint.PhoneHome.Text.Trim();

                strString = sqlvoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlvoterPrint.sqladdressHome.Street2.Text.Trim();

                printobj.strAddress = strString.Trim();
                printobj.strCityStateZip = sqlvoterPrint.sqladdressHome.City.Text.Trim() + ", " + sqlvoterPrint.sqladdressHome.State.Text.Trim() + " " + sqlvoterPrint.sqladdressHome.ZipCode.Text.Trim();
                printobj.email = sqlvoterPrint.EmailAddress.Text;
                printobj.Occupation = sqlvoterPrint.Occupation.Text;
                printobj.Employer = sqlvoterPrint.Employer.Text;
                printobj.strmemo = "--MEMO--";

                AddPrintObjects(printobj);

                // A separate "bodygroupsnewrow" object follows each voter to break the row before
                // the next voter.
                printobj = new TrlDesk_PrintObj_Barcode_WalkList(context);
                printobj.bodystyle = "bodygroupsnewrow";
                AddPrintObjects(printobj);



            }
            return false;
        }
    }

}
