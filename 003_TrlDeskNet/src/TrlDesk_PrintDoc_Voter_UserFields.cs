/*
 * Builds a printable voter report from the voter list it is launched from. A modal options dialog
 * chooses which of ten user-defined fields to include and whether empty values are suppressed. The
 * document then queues one print object per output element for each included row and shows the
 * result in a print preview. Launch ties the pieces together: it creates the document, runs the
 * dialog, hands the document the list's voter table and the dialog, then calls Run. Run first
 * declares which columns the table must load, then walks its rows, emitting a name-and-address
 * block, phone lines, a row break, the chosen user-field lines and an end marker for each. Every
 * element carries a bodystyle string such as header, bodyPhoneHome or bodyEnd.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Voter_UserFields : TrlDesk_PrintDocument
    {
        /// <summary>
        /// Re-exposes the base class's context publicly; every print object and the user-field
        /// labels below are built from it.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        public int intRowEnd;
        public int intRowStart;
        /// <summary>
        /// Options dialog assigned by Launch. Run reads its checkboxes for every row, so it must be
        /// set before Run is called.
        /// </summary>
        public TrlDesk_Compact_Print_User compactprintuser;
        /// <summary>
        /// Table created in the constructor and used only by LoadList.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterOriginal;
        /// <summary>
        /// Table that Run loads and walks and that the Add...toPrint helpers read from. Launch
        /// replaces the constructor's instance with the launching list's own table.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlVoterPrint;
        public TrlDesk_PrintDoc_Voter_UserFields(TrlCore_Context context) : base(context)
        {
            sqlvoterOriginal = new TrlCore_SqlTable_Voter(context);
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context, true);

            // Both values are assigned before ProcessPreferences so that the call runs with them
            // already in place; keep that order.
            ReportId = 53226;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }
        /// <summary>
        /// Queues an address-only element built from the current row's home address. It reads
        /// whatever row GetData last loaded.
        /// </summary>
        public void AddAddresstoPrint()
        {
            TrlDesk_PrintObj_VoterList printObj = new TrlDesk_PrintObj_VoterList(context);
            printObj.bodystyle = "bodyAddress";
            // The separator space is always added, so Street "12 Main St" with an empty Street2
            // yields "12 Main St " with a trailing space.
            printObj.strAddress = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim();
            // City "Springfield", State "IL" and ZipCode "62701" give "Springfield, IL 62701".
            // Empty parts keep their ", " and " " separators, so an empty city gives ", IL 62701".
            printObj.strCityStZip = sqlVoterPrint.sqladdressHome.City.Text.Trim() + ", " + sqlVoterPrint.sqladdressHome.State.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
            AddPrintObjects(printObj);
        }
        /// <summary>
        /// Queues the combined block of name, party, raw birth date, derived age and home address
        /// for the current row. Run calls it first for each included row.
        /// </summary>
        public void AddNameandAddresstoPrint()
        {
            int intage;
            DateTime dbirthdate;
            DateTime systemdate = DateTime.Now;
            int systemyear = systemdate.Year;
            TrlDesk_PrintObj_VoterList printObj = new TrlDesk_PrintObj_VoterList(context);
            printObj.bodystyle = "bodyNameandAddress";
            printObj.name = sqlVoterPrint.FirstName.Text.Trim() + " " + sqlVoterPrint.LastName.Text.Trim();
            printObj.party = sqlVoterPrint.Party.Text.Trim();
            printObj.birthdate = sqlVoterPrint.BirthDate.Data;
            dbirthdate = sqlVoterPrint.BirthDate.Data;
            // Age is the difference of calendar years only, ignoring month and day. A birth year
            // 40 below the current year gives 40 whether or not the birthday has passed yet this
            // year.
            intage = systemyear - dbirthdate.Year;
            // A zero or negative difference, meaning a birth year equal to or after the current
            // year, prints as an empty string rather than "0" or a negative number.
            if (intage > 0) printObj.age = intage.ToString(); else printObj.age = "";
            printObj.strAddress = sqlVoterPrint.sqladdressHome.Street.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.Street2.Text.Trim();
            printObj.strCityStZip = sqlVoterPrint.sqladdressHome.City.Text.Trim() + ", " + sqlVoterPrint.sqladdressHome.State.Text.Trim() + " " + sqlVoterPrint.sqladdressHome.ZipCode.Text.Trim();
            AddPrintObjects(printObj);
        }
        /// <summary>
        /// Name-only variant of the block above with the same age rule and no address lines.
        /// </summary>
        public void AddNametoPrint()
        {
            int intage;
            DateTime dbirthdate;
            DateTime systemdate = DateTime.Now;
            int systemyear = systemdate.Year;
            TrlDesk_PrintObj_VoterList printObj = new TrlDesk_PrintObj_VoterList(context);
            printObj.bodystyle = "bodyName";
            printObj.name = sqlVoterPrint.FirstName.Text.Trim() + " " + sqlVoterPrint.LastName.Text.Trim();
            printObj.party = sqlVoterPrint.Party.Text.Trim();
            printObj.birthdate = sqlVoterPrint.BirthDate.Data;
            dbirthdate = sqlVoterPrint.BirthDate.Data;
            intage = systemyear - dbirthdate.Year;
            if (intage > 0) printObj.age = intage.ToString(); else printObj.age = "";
            AddPrintObjects(printObj);
        }
        /// <summary>
        /// Static handler that hides the base Launch. The sender must be a TrlDesk_List_Voter,
        /// because it is cast to one after supplying the context.
        /// </summary>
        public new static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context cntx = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Voter_UserFields printdoc = new TrlDesk_PrintDoc_Voter_UserFields(cntx);
            printdoc.IsReport = true;
            printdoc.isStaticHeader = true;
            printdoc.ShowGridLine = false;

            TrlDesk_List_Voter list = (TrlDesk_List_Voter)sender;
            ExtDesk_Form form = list.formContainer;
            // The dialog is given the list's voter table and shown modally before anything is
            // printed.
            TrlDesk_Compact_Print_User printuser = new TrlDesk_Compact_Print_User(cntx, form);
            printuser.sqlvoter = list.sqlvoter;
            printuser.LaunchAsModalDialog();
            // The finally block frees the dialog's resources on cancel, on an early return and on
            // an exception. Run has already read all checkbox state by then.
            try
            {
                if (printuser.DialogResult == DialogResult.Cancel)
                    return;

                // Replaces the table made in the constructor, so the report prints exactly the
                // rows and inclusion flags of the list that launched it.
                printdoc.sqlVoterPrint = list.sqlvoter;
                printdoc.compactprintuser = printuser;

                // A true result would end without a preview. The Run shown always returns false,
                // so a normal run falls through to the preview.
                if (printdoc.Run())
                    return;
            }
            finally
            {
                printuser.FreeResources();
            }

            // The preview displays this document, which already holds every queued print object,
            // and the form decides how to show it.
            ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(cntx, form, "");
            preview.ctlPrintPreview.Document = printdoc;
            form.CallDialogDepending(preview);
        }
        /// <summary>
        /// Afterwards sqlVoterPrint and sqlvoterOriginal refer to the same table object, so a later
        /// Run reads from the constructor-built table.
        /// </summary>
        public void LoadList()
        {
            //For Reprint 
            sqlVoterPrint = new TrlCore_SqlTable_Voter(context, true);
            sqlVoterPrint = sqlvoterOriginal;
        }
        /// <summary>
        /// Hides the base Run; Launch calls it through this class's type, so this version runs.
        /// Both compactprintuser and sqlVoterPrint must be set first.
        /// </summary>
        public new bool Run()
        {
            // A single header element is queued before any row content.
            TrlDesk_PrintObj_VoterList printObj = new TrlDesk_PrintObj_VoterList(context);
            printObj.bodystyle = "header";
            AddPrintObjects(printObj);

            //Set up and order the columns the recordset's data is gathered from
            sqlVoterPrint.EnsureDataPresentOpen();

            // These columns are requested for every report, regardless of the dialog. All
            // EnsureSelected calls sit between EnsureDataPresentOpen and EnsureDataPresentClose.
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.FirstName);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.LastName);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.sqladdressHome.Street);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.sqladdressHome.Street2);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.Party);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.sqladdressHome.City);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.sqladdressHome.State);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.sqladdressHome.ZipCode);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.BirthDate);

            // A user field is loaded only when its box is checked. The row loop tests the same
            // boxes before reading a field, so an unselected field is never read.
            if (compactprintuser.ctlUser001.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User001);
            if (compactprintuser.ctlUser002.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User002);
            if (compactprintuser.ctlUser003.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User003);
            if (compactprintuser.ctlUser004.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User004);
            if (compactprintuser.ctlUser005.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User005);
            if (compactprintuser.ctlUser006.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User006);

            if (compactprintuser.ctlUser007.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User007);
            if (compactprintuser.ctlUser008.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User008);
            if (compactprintuser.ctlUser009.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User009);
            if (compactprintuser.ctlUser010.Checked)
                sqlVoterPrint.EnsureSelected(sqlVoterPrint.User010);

            // Phone columns are always loaded, because the suppression tests below read their Text
            // for every included row.
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.PhoneHome);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.PhoneAlt);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.PhoneBus);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.PhoneFax);

            sqlVoterPrint.EnsureSelected(sqlVoterPrint.EmailAddress);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.AltEmailAddress);
            sqlVoterPrint.EnsureSelected(sqlVoterPrint.PhoneCell);

            sqlVoterPrint.EnsureDataPresentClose();

            //Gather, from the data recordset, the information that will be printed
            for (int i = 0; i < sqlVoterPrint.dtable.Rows.Count; ++i)
            {
                // GetData loads row i into the table's field objects, which the helpers then read.
                // A row whose RowIncluded is false produces nothing, not even its end marker.
                sqlVoterPrint.GetData(i);
                if (!sqlVoterPrint.RowIncluded)
                    continue;

                AddNameandAddresstoPrint();

                // With Suppress unchecked every phone line prints, even when empty. With it
                // checked, only a non-empty value prints. The test uses the untrimmed text, so a
                // value of only spaces still prints as a blank number after Trim.
                if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.PhoneHome.Text != "")
                {
                    TrlDesk_PrintObj_VoterList printObj1 = new TrlDesk_PrintObj_VoterList(context);
                    printObj1.bodystyle = "bodyPhoneHome";
                    printObj1.phoneNumber = sqlVoterPrint.PhoneHome.Text.Trim();
                    AddPrintObjects(printObj1);
                }

                if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.PhoneAlt.Text != "")
                {
                    TrlDesk_PrintObj_VoterList printObj1 = new TrlDesk_PrintObj_VoterList(context);
                    printObj1.bodystyle = "bodyPhoneAlt";
                    printObj1.phoneNumber = sqlVoterPrint.PhoneAlt.Text.Trim();
                    AddPrintObjects(printObj1);
                }

                if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.PhoneBus.Text != "")
                {
                    TrlDesk_PrintObj_VoterList printObj1 = new TrlDesk_PrintObj_VoterList(context);
                    // The business phone prints under the bodyPhoneWork style. Lines print in the
                    // order home, alt, business, cell, fax, which differs from the order the
                    // columns were selected.
                    printObj1.bodystyle = "bodyPhoneWork";
                    printObj1.phoneNumber = sqlVoterPrint.PhoneBus.Text.Trim();
                    AddPrintObjects(printObj1);
                }

                if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.PhoneCell.Text != "")
                {
                    TrlDesk_PrintObj_VoterList printObj1 = new TrlDesk_PrintObj_VoterList(context);
                    printObj1.bodystyle = "bodyPhoneCell";
                    printObj1.phoneNumber = sqlVoterPrint.PhoneCell.Text.Trim();
                    AddPrintObjects(printObj1);
                }

                if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.PhoneFax.Text != "")
                {
                    TrlDesk_PrintObj_VoterList printObj1 = new TrlDesk_PrintObj_VoterList(context);
                    printObj1.bodystyle = "bodyPhoneFax";
                    printObj1.phoneNumber = sqlVoterPrint.PhoneFax.Text.Trim();
                    AddPrintObjects(printObj1);
                }

                // The row break separates the phone lines from the user-field lines and is queued
                // for every included row, even when no user field prints.
                TrlDesk_PrintObj_VoterList printObjs = new TrlDesk_PrintObj_VoterList(context);
                printObjs.bodystyle = "bodyNewRow";
                AddPrintObjects(printObjs);

                // Each user field prints only when its box is checked and it passes the same
                // suppression rule as the phones. With label "Notes" and value " abc ", the line
                // reads "Notes: abc". An empty value with Suppress unchecked prints "Notes: ".
                if (compactprintuser.ctlUser001.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User001.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField01 + ": " + sqlVoterPrint.User001.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser002.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User002.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField02 + ": " + sqlVoterPrint.User002.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser003.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User003.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField03 + ": " + sqlVoterPrint.User003.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser004.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User004.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField04 + ": " + sqlVoterPrint.User004.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser005.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User005.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField05 + ": " + sqlVoterPrint.User005.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser006.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User006.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField06 + ": " + sqlVoterPrint.User006.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser007.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User007.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField07 + ": " + sqlVoterPrint.User007.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser008.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User008.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField08 + ": " + sqlVoterPrint.User008.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser009.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User009.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField09 + ": " + sqlVoterPrint.User009.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }
                if (compactprintuser.ctlUser010.Checked)
                {
                    if ((!compactprintuser.ctlSuppress.Checked) || sqlVoterPrint.User010.Text != "")
                    {
                        TrlDesk_PrintObj_VoterList printObjlabel = new TrlDesk_PrintObj_VoterList(context);
                        printObjlabel.bodystyle = "TextLine";
                        printObjlabel.TextLine = context.globalLabel.Voter_UserField10 + ": " + sqlVoterPrint.User010.Text.Trim();
                        AddPrintObjects(printObjlabel);
                    }
                }

                // The end marker closes each included row's group of elements.
                TrlDesk_PrintObj_VoterList printObj2 = new TrlDesk_PrintObj_VoterList(context);
                printObj2.bodystyle = "bodyEnd";
                AddPrintObjects(printObj2);
            }

            // Always false, so Launch goes on to show the preview after every run that was not
            // cancelled.
            return false;
        }
    }
}
