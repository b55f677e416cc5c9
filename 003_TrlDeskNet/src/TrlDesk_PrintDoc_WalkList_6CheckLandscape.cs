/*
 * Builds a landscape walking-list print report from the shared voter table. Launch shows an
 * options dialog, copies its choices into the report, runs it, then opens a print preview. Run
 * loads the needed voter columns and queues a header print object. It then walks street groups and
 * their households, queueing one body print object per voter, with optional page-break objects
 * between streets. Household printing moves the shared sqlvoter row with GetData, so PrintVoter
 * always reads whichever row was loaded last.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_PrintDoc_WalkList_6CheckLandscape : TrlDesk_PrintDocument
{
    /// <summary>
    /// Read at the end of each street in Run_PrintStreet; when true, a page-break object is queued
    /// after every street except the last.
    /// </summary>
    public bool BreakPageOnStreetChange = true;   /* user has to opt out */
    /// <summary>
    /// Passed as the first argument to Household_GetStreetGroups when Run builds the street groups.
    /// </summary>
    public bool OddEvenOrder = false;
    public bool PrintGridLines = false;              /* default off */
    /// <summary>
    /// When true, a household is dropped entirely unless at least one of its voters has a non-empty
    /// home phone.
    /// </summary>
    public bool SkipHouseholdWhenPhoneNumbersMissing = false;
    /// <summary>
    /// Only consulted when a street page break is queued; it picks the "pagebreakodd" body style
    /// instead of "pagebreak".
    /// </summary>
    public bool StartStreetOnOddPage = false;
    /// <summary>
    /// Filled by Run; each element is cast to TrlCore_StreetGroup.
    /// </summary>
    ExtCore_ArrayList StreetGroupArray = null;
   
    
    /// <summary>
    /// Copied from the dialog by Launch and handed to the header object by DefineHeader.
    /// </summary>
    public string Legend1;
    public string Legend2;
    public string Legend3;
    public string Legend4;
    
    /// <summary>
    /// Header item texts, set by Launch and passed to the header object as TextItem1 to TextItem6.
    /// </summary>
    public string PrintItem1String;
    public string PrintItem2String;
    public string PrintItem3String;
    public string PrintItem4String;
    public string PrintItem5String;
    public string PrintItem6String;

    /// <summary>
    /// Shared with the voter list it came from. GetData calls change its current row, which
    /// PrintVoter and the address text read.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public TrlDesk_PrintDoc_WalkList_6CheckLandscape(TrlCore_Context context)
        : base(context)
    {
        // Both values are assigned before ProcessPreferences is called below, so preference
        // processing sees this report's id and version.
        this.ReportId = 53227;
        this.ReportPreferenceVersion = 1;
        this.ProcessPreferences();    /* because we had to use trickery to make ReportId process object construction phase */
    } 

    /// <summary>
    /// Queues a header object with style "staticheader6checked", carrying the six item texts and
    /// four legends. Run calls it after the data load and before any body object, so it is the
    /// first object Run adds.
    /// </summary>
    public void DefineHeader()
    {
        TrlDesk_PrintObj_WalkingList printobjheader;
        printobjheader = new TrlDesk_PrintObj_WalkingList(this.context);
        printobjheader.bodystyle = "staticheader6checked";
        printobjheader.flgPrintGridlines = this.PrintGridLines;

        printobjheader.TextItem1 = PrintItem1String;
        printobjheader.TextItem2 = PrintItem2String;
        printobjheader.TextItem3 = PrintItem3String;
        printobjheader.TextItem4 = PrintItem4String;
        printobjheader.TextItem5 = PrintItem5String;
        printobjheader.TextItem6 = PrintItem6String;
        
        printobjheader.TextLegend1 = Legend1;
        printobjheader.TextLegend2 = Legend2;
        printobjheader.TextLegend3 = Legend3;
        printobjheader.TextLegend4 = Legend4;


        this.AddPrintObjects(printobjheader);

    }

    /// <summary>
    /// Requests the columns between EnsureDataPresentOpen and EnsureDataPresentClose. Returns true
    /// when that load was cancelled, false otherwise.
    /// </summary>
    public bool GetVoterData()
    {
        this.sqlvoter.EnsureDataPresentOpen();

        this.GetVoterData_Select();

        /* foreign keys */
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.AddressId);

        /*  address town information .., zipcode separately*/
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.County);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.City);

        /* precinct */
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.PrecinctCode);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.PrecinctName);

        /* street number for sorting */
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.StreetName);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.StreetNumber);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.StreetFraction);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.IsStreetOdd);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.BlockNumber);

        /* age */
        this.sqlvoter.EnsureSelected(this.sqlvoter.BirthDate);

        /* coded notes */
        this.sqlvoter.EnsureSelected(this.sqlvoter.User001);
        this.sqlvoter.EnsureSelected(this.sqlvoter.User012);

        /* gender  */
        this.sqlvoter.EnsureSelected(this.sqlvoter.Sex);

        /* emails */
        this.sqlvoter.EnsureSelected(this.sqlvoter.EmailAddress);  /* primary */
        this.sqlvoter.EnsureSelected(this.sqlvoter.AltEmailAddress);  /* secondary */


        this.sqlvoter.EnsureDataPresentClose();
        // On cancel, the method returns before EnsureViewPresent, and Run stops on the true
        // result.
        if (this.sqlvoter.EnsureDataPresentCancelled) return true;
        this.sqlvoter.EnsureViewPresent();  /* refresh for voter contact page */

        return false;
    }
    /// <summary>
    /// Core columns read later by PrintVoter and by the household address text in
    /// Run_PrintStreet_PrintHousehold.
    /// </summary>
    public void GetVoterData_Select()
    {

        this.sqlvoter.EnsureSelected(this.sqlvoter.ContactId);

        /* street address information */
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.Street);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.Street2);        
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.City);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.State);
        this.sqlvoter.EnsureSelected(this.sqlvoter.sqladdressHome.ZipCode);

        /* name info */
        this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
        this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
        this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
        this.sqlvoter.EnsureSelected(this.sqlvoter.Party);
        this.sqlvoter.EnsureSelected(this.sqlvoter.BirthDate);
        this.sqlvoter.EnsureSelected(this.sqlvoter.RegistrationDate);
        this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneHome);
        this.sqlvoter.EnsureSelected(this.sqlvoter.VoteHistoryPercent);
        this.sqlvoter.EnsureSelected(this.sqlvoter.Notes);
    }

    /// <summary>
    /// Event handler: sender must be a TrlDesk_List_Voter, because it is cast to one below to get
    /// the form container and voter table.
    /// </summary>
    public static void Launch(object sender, EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDoc_WalkList_6CheckLandscape report;

        /* construct */
        report = new TrlDesk_PrintDoc_WalkList_6CheckLandscape(context);
        report.IsReport = true;
        report.isStaticHeader = true;   /* no header that can page breaks */
        TrlDesk_List_Voter voterlist = (TrlDesk_List_Voter)sender;
        report.frmParent = voterlist.formContainer;
        report.sqlvoter = voterlist.sqlvoter;

        /* parameters */
        TrlDesk_Compact_Print_WalkingList_6CheckLandscap frmprint = new TrlDesk_Compact_Print_WalkingList_6CheckLandscap(context, report.frmParent);
        frmprint.LaunchAsModalDialog();
        try
        {
            // The return still runs the finally block, so the dialog's resources are freed on
            // cancel as well.
            if (frmprint.DialogResult == DialogResult.Cancel) return; 

            report.Title = frmprint.ctlTitle.Text;
            report.OddEvenOrder = frmprint.ctlOddEvenOrder.Checked;
            report.BreakPageOnStreetChange = frmprint.ctlNewPageOnStreetChange.Checked;
            report.StartStreetOnOddPage = frmprint.ctlStartStreetOnOddPage.Checked;
            report.SkipHouseholdWhenPhoneNumbersMissing = frmprint.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
            report.PrintGridLines = frmprint.ctlPrintGridLines.Checked;
            
            report.PrintItem1String = frmprint.ctlPrintItem1.Text;
            report.PrintItem2String = frmprint.ctlPrintItem2.Text;
            report.PrintItem3String = frmprint.ctlPrintItem3.Text;
            report.PrintItem4String = frmprint.ctlPrintItem4.Text; 
            report.PrintItem5String = frmprint.ctlPrintItem5.Text;
            report.PrintItem6String = frmprint.ctlPrintItem6.Text;
            
            report.Legend1 = frmprint.ctlLegend1.Text;
            report.Legend2 = frmprint.ctlLegend2.Text;
            report.Legend3 = frmprint.ctlLegend3.Text;
            report.Legend4 = frmprint.ctlLegend4.Text;
          

            // Set after the options are copied and before Run, so the preview uses landscape
            // pages.
            report.DefaultPageSettings.Landscape = true;

            // Run returns true only when the data load was cancelled, and then no preview is
            // shown. Cancelling the progress form returns false, so the partly built list is still
            // previewed.
            if (report.Run())
            {
                return;
            }
        }
        finally
        {
            frmprint.FreeResources();
        }


        // Reached only when Run returns false; by this point the options dialog has already been
        // freed by the finally block.
        ExtDesk_Card_PrintPreview dlg = new ExtDesk_Card_PrintPreview(context, report.frmParent, "");
        dlg.ctlPrintPreview.Document = report;

        report.frmParent.CallDialogDepending(dlg);
    }
    /// <summary>
    /// Measures text in the current PrintFont on the parent form's graphics. Convert.ToInt32 rounds
    /// the float width to the nearest integer, with halves going to even: 56.5 gives 56 and 57.5
    /// gives 58.
    /// </summary>
    public int MeasureString(string strText)
    {
        Graphics g;
        SizeF s1;
        int theWidth;
        g = frmParent.CreateGraphics();

        s1 = g.MeasureString(strText, this.PrintFont);
        theWidth = Convert.ToInt32(s1.Width);

        return theWidth;
    }
    /// <summary>
    /// Builds a print record from whatever row sqlvoter currently holds, so callers must call
    /// GetData first.
    /// </summary>
    public TrlCore_Cache_Voter_List_Print PrintVoter()
    {
        TrlCore_Cache_Voter_List_Print voter;
        DateTime date1 = DateTime.Now;
        int yearnow = date1.Year;

        voter = new TrlCore_Cache_Voter_List_Print(this.context);

       

        // Middle name is not trimmed: first "Ann", empty middle, last "Lee", id 42 gives "Ann  Lee
        // [42]", with two spaces.
        voter.name = this.sqlvoter.FirstName.Text.Trim() + " " +
                    this.sqlvoter.MiddleName.Text + " " +
                    this.sqlvoter.LastName.Text.Trim() + " [" + this.sqlvoter.ContactId.Data.ToString() + "]";

        voter.party = this.sqlvoter.Party.Text.Trim();
        string s = this.sqlvoter.ContactId.Data.ToString();
        // Zero-padded to ten characters, for example 4711 becomes "0000004711". Longer ids are
        // left unchanged.
        s = s.PadLeft(10, '0');
        voter.voterid = s;
        voter.gender = this.sqlvoter.Sex.Text.ToUpper();
        if (this.sqlvoter.BirthDate.NullValue)
        {
            voter.BirthDateMissing = true;
            voter.age = "";
        }
        else
        {
            voter.birthdate = this.sqlvoter.BirthDate.Data;
            // Age counts calendar years only, so any birth date in 1990 gives "34" throughout
            // 2024.
            int ageyear = yearnow - voter.birthdate.Year;
            voter.age = ageyear.ToString();
        }
        voter.Regdate = this.sqlvoter.RegistrationDate.Data;
        voter.phoneNumber = this.sqlvoter.PhoneHome.Text.Trim();
        // A stored value of 75 becomes "75%".
        voter.votepercent = this.sqlvoter.VoteHistoryPercent.Data.ToString() + "%";

        voter.usertext = this.sqlvoter.User012.Text;  // we make combined textfield during page data queue
        voter.emailPrimary = this.sqlvoter.EmailAddress.Text;
        voter.emailAlt = this.sqlvoter.AltEmailAddress.Text;

        return voter;
    }
    /// <summary>
    /// Returns true only when the data load was cancelled. A cancel from the progress form still
    /// returns false after the queued streets.
    /// </summary>
    public bool Run()
    {
        // Overrides any font chosen by preferences, so measurements and body rows use Arial 8.
        this.PrintFont = this.PrintFont_Arial8;   /* forcing */
        TrlCore_StreetGroup streetgroup;


        bool withCancel = this.GetVoterData();
        if (withCancel) return true;

        /* header */
        this.DefineHeader();

        /* enumberate households by street reader */
        StreetGroupArray = this.sqlvoter.Household_GetStreetGroups(OddEvenOrder, true);

        /* forloop streetgroup */
        int i;
        // The progress bar is sized to the street count, with one Step per street.
        ExtDesk_Compact_Progress frm = new ExtDesk_Compact_Progress(this.context, this.frmParent, StreetGroupArray.Count);
        frm.Launch();
        frm.SetText("Preparing Walk List...");

        try
        {
            for (i = 0; i < StreetGroupArray.Count; i++)
            {
                frm.Step();
                // The count is shown before the current street is printed, so the first message
                // reads "0 of N".
                frm.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");
                if (frm.Cancel)
                {
                    // Streets already queued stay in the report; the finally block closes the
                    // progress form.
                    break;

                }
                streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];
                Run_PrintStreet(streetgroup, i, StreetGroupArray.Count);
            }
        }
        finally
        {
            frm.Close();
        }
        return false;
    }
    /// <summary>
    /// intNumber and intCount are used only to skip the page break after the last street.
    /// </summary>
    public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
    {
        TrlCore_HouseholdGroup housegroup;
        TrlDesk_PrintObj_WalkingList voterhousegroupobj;

        for (int j = 0; j < streetgroup.Households.Count; j++)
        {
            housegroup = (TrlCore_HouseholdGroup)streetgroup.Households[j];
            Run_PrintStreet_PrintHousehold(streetgroup, housegroup);
        }


        if (BreakPageOnStreetChange)
        {
            // With three streets, breaks follow indexes 0 and 1 but not 2.
            if (intNumber + 1 < intCount)
            {
                voterhousegroupobj = new TrlDesk_PrintObj_WalkingList(this.context);
                

                if (this.StartStreetOnOddPage) voterhousegroupobj.bodystyle = "pagebreakodd";
                else voterhousegroupobj.bodystyle = "pagebreak";

                voterhousegroupobj.flgPrintGridlines = this.PrintGridLines;
                
                this.AddPrintObjects(voterhousegroupobj);
            }
        }

    }
    /// <summary>
    /// Queues one body object per voter in the household. The first object carries the address line
    /// and fonts; the later ones have a null address.
    /// </summary>
    public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
    {
        TrlDesk_PrintObj_WalkingList voterhousegroupobj;
        TrlCore_Cache_Voter_List_Print voter;

        DataRow drv;

        string addrtext = "";
       
        if (this.SkipHouseholdWhenPhoneNumbersMissing)
        {
            int i = 0;
            for (int j = 0; j < householdgroup.Voters.Count; j++)
            {
                drv = (DataRow)householdgroup.Voters[j];
                this.sqlvoter.GetData(drv);
                // i only acts as a found flag; the loop stops at the first non-empty home phone.
                if (sqlvoter.PhoneHome.Text != "") {i++; break;}  /* found one then break out */
               
            }
            // When the option is off, this check is skipped and every household is printed.
            if (i == 0) return;   /* didn't find one then skip this entire household */    
        }

        // The first voter's row supplies both the address text and the first body line.
        drv = (DataRow)householdgroup.Voters[0];
        this.sqlvoter.GetData(drv);
        
        voterhousegroupobj = new TrlDesk_PrintObj_WalkingList(this.context);
        voterhousegroupobj.bodystyle = "body6checked";
        voterhousegroupobj.flgPrintGridlines = PrintGridLines;
        // Only the first row's object sets FontNormal and FontBold; the follow-up rows leave them
        // unset.
        voterhousegroupobj.FontNormal = PrintFont_Arial8;
        voterhousegroupobj.FontBold = PrintFont_Arial8Bold;

        voterhousegroupobj.ColumnCount = 4;
        // Four columns of width 187 each, the same values used for the follow-up rows below.
        voterhousegroupobj.ColumnWidth = 187;

        addrtext = this.sqlvoter.sqladdressHome.Street.Text.Trim();
        // Street2 is appended only when it is non-empty, so no stray comma appears.
        if (this.sqlvoter.sqladdressHome.Street2.Text != "") addrtext += ", " + this.sqlvoter.sqladdressHome.Street2.Text;

        addrtext += ", " + this.sqlvoter.sqladdressHome.City.Text + ", " +
                           this.sqlvoter.sqladdressHome.State.Text + "  " +
                           this.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
        // Precinct labels come from the global label set, and the values come from the street
        // group, not from the voter row.
        addrtext += "  [" + this.context.globalLabel.Address_PrecinctCode.Label + "=" +
                    streetgroup.PrecinctCode + ", " +
                    this.context.globalLabel.Address_PrecinctName.Label + "=" +
                    streetgroup.PrecinctName + "]";
        

        voterhousegroupobj.strAddress = addrtext.Trim();

        voter = this.PrintVoter();
        voterhousegroupobj.VoterArry.Add(voter);
    
        this.AddPrintObjects(voterhousegroupobj);

        /* household voters (other than 1st) */
        for (int j = 1; j < householdgroup.Voters.Count; j++)
        {
            // Each further voter's row is loaded before PrintVoter, so each record reflects its
            // own row.
            drv = (DataRow)householdgroup.Voters[j];
            this.sqlvoter.GetData(drv);

            voter = this.PrintVoter();

            voterhousegroupobj = new TrlDesk_PrintObj_WalkingList(this.context);
            voterhousegroupobj.bodystyle = "body6checked";
            voterhousegroupobj.flgPrintGridlines = PrintGridLines;
            voterhousegroupobj.ColumnCount = 4;
            voterhousegroupobj.ColumnWidth = 187;
            // A null address marks a continuation line of the same household.
            voterhousegroupobj.strAddress = null;
            voterhousegroupobj.VoterArry.Add(voter);
            
            this.AddPrintObjects(voterhousegroupobj);
        }
    }
}
}
