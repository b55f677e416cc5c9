/*
 * Prints a volunteer contact list from the rows selected in a voter list panel. Launch copies that
 * panel's voter table into sqlvoterOriginal, and LoadList reloads the same rows with home-address
 * columns and a name sort. Run adds a static header, then turns each included row into a print
 * object. Unless Run returns true, the document is then shown in a print preview card. LoadList
 * must run before Run, since Run reads the rows already loaded into sqlVoterPrint.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{

public class TrlDesk_PrintDoc_Volunteer : TrlDesk_PrintDocument
{
	public TrlCore.TrlCore_Context context { get { return base.context; } }

    /// <summary>
    /// sqlvoterOriginal supplies the table alias and filter, and sqlVoterPrint holds the rows
    /// actually printed.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterOriginal;
    public TrlCore_SqlTable_Voter sqlVoterPrint;

    public TrlDesk_PrintDoc_Volunteer (TrlCore_Context context) : base (context)
    {
        sqlvoterOriginal = new TrlCore_SqlTable_Voter(context);
        sqlVoterPrint = new TrlCore_SqlTable_Voter(context);
        ReportId = 53222;
        ReportPreferenceVersion = 1;
        ProcessPreferences();

        // The outer join keeps voters with no home address, and their address columns come back
        // empty.
        sqlVoterPrint.JoinOuter_HomeAddress();

        sqlVoterPrint.SelectAll();

        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);
        return;
    }

    public static void Launch (object sender, EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context) sender.GetContext();

        TrlDesk_PrintDoc_Volunteer printdoc = new TrlDesk_PrintDoc_Volunteer(context);
        printdoc.IsReport = true;
        printdoc.isStaticHeader = true;

        // The cast throws unless the sender is a voter list panel, whose form also becomes the
        // parent of the preview card.
        TrlDesk_List_Voter panelLaunching = (TrlDesk_List_Voter) sender;
        ExtDesk_Form formLaunching = panelLaunching.formContainer;

        // Taking the panel's own table lets LoadList reuse its alias and WHERE clause, so the
        // printout covers the same voters as the list on screen.
        printdoc.sqlvoterOriginal = panelLaunching.sqlvoter;  
        printdoc.LoadList();      
        
        // This class's Run returns false on its only return path, so the preview card is always
        // opened.
        if (printdoc.Run()) {
            return;
        }
        
        ExtDesk_Card_PrintPreview cardPreview = new ExtDesk_Card_PrintPreview (context, formLaunching,"");
        cardPreview.ctlPrintPreview.Document = printdoc;

        formLaunching.CallDialogDepending(cardPreview);
        return;
    }

    public void LoadList ()
    {
        // A fresh table replaces the one configured in the constructor, so only the setup below
        // applies to the loaded rows.
        sqlVoterPrint = new TrlCore_SqlTable_Voter (context);
        sqlVoterPrint.TableNameAs = sqlvoterOriginal.TableNameAs;
        sqlVoterPrint.JoinOuter_HomeAddress();

        sqlVoterPrint.SelectAll();

        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.Street2);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.City);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.State);
        sqlVoterPrint.SelectColumn(sqlVoterPrint.sqladdressHome.ZipCode);

        // Rows are sorted by last, first, then middle name.
        sqlVoterPrint.strOrder = sqlVoterPrint.LastName.SqlColName+ "," +
            sqlVoterPrint.FirstName.SqlColName+ "," +
            sqlVoterPrint.MiddleName.SqlColName;

        sqlVoterPrint.strWhere = sqlvoterOriginal.strWhere;
        sqlVoterPrint.ShowProgressBarDuringLoad = true;
        sqlVoterPrint.SqlLoad();
    }


    public bool Run()
    {
        string strStreet1, strStreet2 = "", strVoterAddress, strVoterAddEmail;
        int intYear;
        DateTime datetime ;
        DateTime dateCurrent = DateTime.Now;
        int intCurrent = dateCurrent.Year;
        
        PrintFont = PrintFont_Arial8;
        ShowGridLine = false;

        TrlDesk_PrintObj_SimpleList printobject10 = new TrlDesk_PrintObj_SimpleList(context);
        printobject10.bodystyle = "staticheader";
        base.AddPrintObjects (printobject10);

        // Rows the table marks as not included are skipped, so no print object is added for them.
        for (int intI = 0; intI < sqlVoterPrint.dtable.Rows.Count; intI++) {
            sqlVoterPrint.GetData(intI);
            if (!sqlVoterPrint.RowIncluded) continue;

            printobject10 = new TrlDesk_PrintObj_SimpleList(context);
            printobject10.bodystyle = "bodyVolunteer";
            printobject10.name = sqlVoterPrint.FirstName.Text.Trim () + " " + sqlVoterPrint.LastName.Text.Trim ();
            printobject10.party = sqlVoterPrint.Party.Text.Trim ();
            printobject10.birthdate = sqlVoterPrint.BirthDate.Data;

            // Age is the difference in calendar years only. Someone born December 1990 shows 34
            // throughout 2024, including before their birthday.
            datetime = sqlVoterPrint.BirthDate.Data;
            intYear = intCurrent - datetime.Year;
            printobject10.age = intYear.ToString();

            printobject10.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();

            strStreet1 = sqlVoterPrint.sqladdressHome.Street.Text.Trim();
            strStreet2 = sqlVoterPrint.sqladdressHome.Street2.Text.Trim();

            // Trimming the joined streets drops the separator when Street2 is empty.
            strVoterAddress = strStreet1 +" "+ strStreet2;
            printobject10.strAddress = strVoterAddress.Trim();

            printobject10.strCityStateZip = sqlVoterPrint.sqladdressHome.City.Text.Trim() +", "+ 
                sqlVoterPrint.sqladdressHome.State.Text.Trim() + " " +
                sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();

            // The two addresses are joined only to test emptiness. If both are blank, email and
            // emailalt are left unset.
            strVoterAddEmail = sqlVoterPrint.EmailAddress.Text.Trim() + sqlVoterPrint.AltEmailAddress.Text.Trim();
            if (strVoterAddEmail != "") {
                printobject10.email = sqlVoterPrint.EmailAddress.Text.Trim();
                printobject10.emailalt = sqlVoterPrint.AltEmailAddress.Text.Trim();
            }

            // The variable is reused here to test whether any of the five phone numbers is
            // present; extensions are not part of the test.
            strVoterAddEmail = 
                sqlVoterPrint.PhoneAlt.Text.Trim() + 
                sqlVoterPrint.PhoneBusFax.Text.Trim() +  
                sqlVoterPrint.PhoneBus.Text.Trim() +  
                sqlVoterPrint.PhoneCell.Text.Trim() +  
                sqlVoterPrint.PhoneFax.Text.Trim();

            if (strVoterAddEmail != "") {
                // Each number is joined with its extension, and the trims below remove the
                // trailing space when the extension is empty.
                printobject10.phoneNumberalt = sqlVoterPrint.PhoneAlt.Text.Trim() + " " + sqlVoterPrint.PhoneAltExt.Text.Trim();
                printobject10.phoneNumbercell = sqlVoterPrint.PhoneCell.Text.Trim() + " " + sqlVoterPrint.PhoneCellExt.Text.Trim();
                printobject10.phoneNumberfax = sqlVoterPrint.PhoneFax.Text.Trim() + " " + sqlVoterPrint.PhoneFaxExt.Text.Trim();
                printobject10.phoneNumberwork = sqlVoterPrint.PhoneBus.Text.Trim() + " " + sqlVoterPrint.PhoneBusExt.Text.Trim();
                printobject10.phoneNumberworkfax = sqlVoterPrint.PhoneBusFax.Text.Trim() + " " + sqlVoterPrint.PhoneBusFaxExt.Text.Trim();

                printobject10.phoneNumberalt = printobject10.phoneNumberalt.Trim();
                printobject10.phoneNumbercell = printobject10.phoneNumbercell.Trim();
                printobject10.phoneNumberfax = printobject10.phoneNumberfax.Trim();
                printobject10.phoneNumberwork = printobject10.phoneNumberwork.Trim();
                printobject10.phoneNumberworkfax = printobject10.phoneNumberworkfax.Trim();
            }

            base.AddPrintObjects (printobject10);

        }

        return false;
    }
}

}
