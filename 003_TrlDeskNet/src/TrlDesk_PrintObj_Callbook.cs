/*
 * Prints a voter's call book entry one piece at a time. Each call to Print emits the piece named
 * by bodystyle, ranging from font switches and section labels to contact, profile, election,
 * contribution, attribute, log and note rows. The values come from the public fields and from
 * VoterCache. A caller sets bodystyle and the matching fields, then hands the object to the print
 * element, repeating this for each piece. A style that matches no case prints nothing. The context
 * supplies the employer label and the election cycle label.
 */
using ExtDeskNet;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Callbook : ExtDesk_PrintObject
    {
        /// <summary>
        /// Hides the base context behind a typed view; the cast throws InvalidCastException if the
        /// base object holds a context of another type.
        /// </summary>
        public new TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }

        public override void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (this.bodystyle)
            {
                case "pagebreak":
                    printelement.AddNewPage();
                    return;
                case "staticheader":
                    {
                        printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                        // The date format writes the abbreviated day name, the abbreviated month
                        // name, a two-digit day and a four-digit year in the current culture,
                        // after the words "Printed On".
                        string text = "Printed On " + DateTime.Now.ToString("ddd MMM dd yyyy");
                        printelement.AddText(text);
                        printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                        return;
                    }
                case "labelNameBook":
                    printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                    printelement.AddText(this.stringlabelnamebook);
                    return;
                case "labelStringLine":
                    printelement.AddText(this.stringline);
                    return;
                // The font styles add no content; each only changes the font and returns.
                case "fontarial8":
                    printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                    return;
                case "fontarial10":
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    return;
                case "fontarial10bold":
                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    return;
                case "fontarial12":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    return;
                case "fontarial14bold":
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    return;
                case "fontarial16bold":
                    printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                    return;
                case "fontlucida10":
                    printelement.Font(ExtDesk_Font.LucidaConsole_10pt_Regular);
                    return;
                case "bodyAddress":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    printelement.AddColumnNewRow();
                    printelement.AddText("Nick Name: " + this.strNickname);
                    printelement.AddText("Address: " + this.strAddress);
                    printelement.AddText("City/State/Zip: " + this.strCityStZip);
                    printelement.AddHorizontalRule();
                    return;
                case "bodyrelation/name":
                    printelement.AddText(this.stringlabelnamebook);
                    return;
                // Prints the phone grid, the email flags and addresses, the email notes, and the
                // employer and occupation. Each phone row pairs a 250-wide number with a 150-wide
                // extension, two pairs per row, for 800 in total.
                case "bodyrelation/detail":
                    printelement.AddColumnText("Home Phone  : " + this.strHomePhone, 250);
                    printelement.AddColumnText("Ext: " + this.strHomePhoneExt, 150);
                    printelement.AddColumnText("Cell Phone  : " + this.strCellPhone, 250);
                    printelement.AddColumnText("Ext: " + this.strCellPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Alt Phone   : " + this.strAltPhone, 250);
                    printelement.AddColumnText("Ext:" + this.strAltPhoneExt, 150);
                    printelement.AddColumnText("Bus Phone   : " + this.strBusPhone, 250);
                    printelement.AddColumnText("Ext:" + this.strBusPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("BusFax Phone: " + this.strBusFaxPhone, 250);
                    printelement.AddColumnText("Ext: " + this.strBusFaxPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // whitespace. strEmailListFlag and strAltEmailListFlag must hold one of those
                    // values: anything else throws FormatException, and null throws
                    // ArgumentNullException.
                    printelement.AddColumnBool(bool.Parse(this.strEmailListFlag), 50);
                    printelement.AddColumnText("Email:", 345);
                    printelement.AddColumnBool(bool.Parse(this.strAltEmailListFlag), 50);
                    printelement.AddColumnText("Alt Email:", 345);
                    printelement.AddColumnNewRow();
                    // Only an exact empty string gets the blank fill-in line; any other value,
                    // including whitespace, prints as given. Each email column is 395 wide,
                    // matching the 50 + 345 flag-and-label pair above it.
                    if (this.strEmail != "")
                    {
                        printelement.AddColumnText(this.strEmail, 395);
                    }
                    else
                    {
                        printelement.AddColumnText("___________________@_________", 395);
                    }
                    if (this.strAltEmail != "")
                    {
                        printelement.AddColumnText(this.strAltEmail, 395);
                    }
                    else
                    {
                        printelement.AddColumnText("___________________@_________", 395);
                    }
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Email Note: " + this.strEmailNote, 395);
                    printelement.AddColumnText("Alt Email Note: " + this.strAltEmailNote, 395);
                    printelement.AddColumnNewRow();
                    // strEmployer is overwritten with the context's employer label, so afterwards
                    // the field holds the label rather than any value the caller set. This also
                    // changes what a later bodyEmployerOccupation call on the same object prints.
                    // The printed employer comes from VoterCache, which must be set.
                    this.strEmployer = this.context.globalLabel.Voter_Employer.Label;
                    // Cuts the label to at most eight characters, so a 12-character label keeps
                    // its first eight and a 6-character one prints whole. The cached voter's
                    // employer text is appended after a colon.
                    printelement.AddColumnText(this.strEmployer.Substring(0, Math.Min(8, this.strEmployer.Length)) + ": " + this.VoterCache.sqlvoter.Employer.Text, 250);
                    printelement.AddColumnText("", 150);
                    printelement.AddColumnText("Occupation: " + this.strOccupation, 250);
                    printelement.AddColumnNewRow();
                    return;
                // Prints strEmployer as it currently stands, under a fixed "Employer" heading,
                // with occupation in the same 250/150/250 layout as the detail case.
                case "bodyEmployerOccupation":
                    printelement.AddColumnText("Employer: " + this.strEmployer, 250);
                    printelement.AddColumnText("", 150);
                    printelement.AddColumnText("Occupation: " + this.strOccupation, 250);
                    printelement.AddColumnNewRow();
                    return;
                case "labelContact":
                    printelement.AddText("Contact Information:");
                    return;
                // Prints the same phone, email and note rows as bodyrelation/detail but without
                // the employer and occupation row. The flag strings carry the same bool.Parse
                // requirement.
                case "bodyContact":
                    printelement.AddColumnText("Home Phone  : " + this.strHomePhone, 250);
                    printelement.AddColumnText("Ext: " + this.strHomePhoneExt, 150);
                    printelement.AddColumnText("Cell Phone  : " + this.strCellPhone, 250);
                    printelement.AddColumnText("Ext: " + this.strCellPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Alt Phone   : " + this.strAltPhone, 250);
                    printelement.AddColumnText("Ext:" + this.strAltPhoneExt, 150);
                    printelement.AddColumnText("Bus Phone   : " + this.strBusPhone, 250);
                    printelement.AddColumnText("Ext:" + this.strBusPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("BusFax Phone: " + this.strBusFaxPhone, 250);
                    printelement.AddColumnText("Ext: " + this.strBusFaxPhoneExt, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnBool(bool.Parse(this.strEmailListFlag), 50);
                    printelement.AddColumnText("Email:", 345);
                    printelement.AddColumnBool(bool.Parse(this.strAltEmailListFlag), 50);
                    printelement.AddColumnText("Alt Email:", 345);
                    printelement.AddColumnNewRow();
                    if (this.strEmail != "")
                    {
                        printelement.AddColumnText(this.strEmail, 395);
                    }
                    else
                    {
                        printelement.AddColumnText("___________________@_________", 395);
                    }
                    if (this.strAltEmail != "")
                    {
                        printelement.AddColumnText(this.strAltEmail, 395);
                    }
                    else
                    {
                        printelement.AddColumnText("___________________@_________", 395);
                    }
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Email Note: " + this.strEmailNote, 395);
                    printelement.AddColumnText("Alt Email Note: " + this.strAltEmailNote, 395);
                    printelement.AddColumnNewRow();
                    return;
                case "labelProfile":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Profile:");
                    return;
                // Profile rows put two 400-wide fields side by side. The vote value gets a percent
                // sign appended, so a strVote of 75 prints as "Vote:75%".
                case "bodyProfile1":
                    printelement.AddColumnText("Age: " + this.strAge, 400);
                    printelement.AddColumnText("Party: " + this.strParty, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("County: " + this.strCounty, 400);
                    printelement.AddColumnText("Vote:" + this.strVote + "%", 400);
                    printelement.AddColumnNewRow();
                    return;
                case "bodyProfile2":
                    printelement.AddColumnText("LD: " + this.strLD, 400);
                    printelement.AddColumnText("CD: " + this.strCD, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Precinct Code: " + this.strPrecinctCode, 400);
                    printelement.AddColumnText("Precinct Name: " + this.strPrecinctName, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Reg Date: " + this.strRegDate, 400);
                    printelement.AddColumnText("Ward: " + this.strWard, 400);
                    printelement.AddColumnNewRow();
                    return;
                case "labelElection":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Voted in:");
                    return;
                // Each entry of VoterCache.aryElections gets its own 755-wide row, and an empty
                // list prints nothing. The foreach casts every element to string, so a non-string
                // element throws InvalidCastException.
                case "bodyElection":
                    foreach (string text2 in (ArrayList)this.VoterCache.aryElections)
                    {
                        printelement.AddColumnText(text2, 755);
                        printelement.AddColumnNewRow();
                    }
                    return;
                case "labelContribution":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Contributions:");
                    return;
                case "bodyContributionSummary":
                    // The cycle label from the context is stored and reused for the current,
                    // previous and next headings. Each of the four 188-wide headings sits over a
                    // 76-wide count and a 112-wide total (76 + 112 = 188), so every count and
                    // total lines up beneath its period.
                    this.strElection_CycleName = this.context.@global.GetElectionLabel();
                    printelement.AddColumnText("Current " + this.strElection_CycleName, 188);
                    printelement.AddColumnText("Previous " + this.strElection_CycleName, 188);
                    printelement.AddColumnText("Next " + this.strElection_CycleName, 188);
                    printelement.AddColumnText("Date Range", 188);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Count", 76);
                    printelement.AddColumnText("Total", 112);
                    printelement.AddColumnText("Count", 76);
                    printelement.AddColumnText("Total", 112);
                    printelement.AddColumnText("Count", 76);
                    printelement.AddColumnText("Total", 112);
                    printelement.AddColumnText("Count", 76);
                    printelement.AddColumnText("Total", 112);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.strContributionCountCurrentElection, 76);
                    printelement.AddColumnText(this.strContributionTotalCurrentElection, 112);
                    printelement.AddColumnText(this.strContributionCountPreviousElection, 76);
                    printelement.AddColumnText(this.strContributionTotalPreviousElection, 112);
                    printelement.AddColumnText(this.strContributionCountNextElection, 76);
                    printelement.AddColumnText(this.strContributionTotalNextElection, 112);
                    printelement.AddColumnText(this.strContributionCountDateRange, 76);
                    printelement.AddColumnText(this.strContributionTotalDateRange, 112);
                    printelement.AddColumnNewRow();
                    return;
                // Switches to 10-point Courier New, then picks a layout by length. If either line
                // exceeds 40 characters, each gets an 800-wide row of its own and an empty second
                // line is skipped. Otherwise both share one row at 400 each. With lengths 30 and
                // 45 the lines stack; with 30 and 40 they sit side by side. Both strings must be
                // non-null, because their Length is read.
                case "bodyContribution":
                    printelement.Font(ExtDesk_Font.CourierNew_10pt_Regular);
                    if (this.strTextContribution1.Length > 40 || this.strTextContribution2.Length > 40)
                    {
                        printelement.AddColumnText(this.strTextContribution1, 800);
                        if (this.strTextContribution2 != "")
                        {
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText(this.strTextContribution2, 800);
                        }
                        printelement.AddColumnNewRow();
                        return;
                    }
                    printelement.AddColumnText(this.strTextContribution1, 400);
                    printelement.AddColumnText(this.strTextContribution2, 400);
                    printelement.AddColumnNewRow();
                    return;
                case "labelLawnSign":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Lawn Sign:");
                    return;
                // Prints one 755-wide row per lawn sign entry from VoterCache. Elements are cast
                // to string as in bodyElection.
                case "bodyLawnSign":
                    if (((ArrayList)this.VoterCache.aryLawnSign).Count > 0)
                    {
                        foreach (string text3 in (ArrayList)this.VoterCache.aryLawnSign)
                        {
                            printelement.AddColumnText(text3, 755);
                            printelement.AddColumnNewRow();
                        }
                    }
                    return;
                // Both styles print the same rule followed by the attribute label and a colon.
                case "bodyuser/label":
                case "labelattribute":
                    printelement.AddHorizontalRule();
                    printelement.AddText(this.labelattributetextvalue + ":");
                    return;
                // Lays out three checkbox slots on one row. A filled slot is 5 + 25 + 212 + 10 =
                // 252 wide. An empty or whitespace-only text gets a 252-wide spacer instead, so
                // the later slots keep their positions. The constructor sets the texts to empty,
                // so Trim meets null only if a caller assigns null.
                case "bodyattribute/group3":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    if (this.checkboxtextvalue1.Trim() != "")
                    {
                        printelement.AddColumnText("", 5);
                        printelement.AddColumnBool(this.checkboxflagvalue1, 25);
                        printelement.AddColumnText(this.checkboxtextvalue1, 212);
                        printelement.AddColumnText("", 10);
                    }
                    else
                    {
                        printelement.AddColumnText("", 252);
                    }
                    if (this.checkboxtextvalue2.Trim() != "")
                    {
                        printelement.AddColumnText("", 5);
                        printelement.AddColumnBool(this.checkboxflagvalue2, 25);
                        printelement.AddColumnText(this.checkboxtextvalue2, 212);
                        printelement.AddColumnText("", 10);
                    }
                    else
                    {
                        printelement.AddColumnText("", 252);
                    }
                    if (this.checkboxtextvalue3.Trim() != "")
                    {
                        printelement.AddColumnText("", 5);
                        printelement.AddColumnBool(this.checkboxflagvalue3, 25);
                        printelement.AddColumnText(this.checkboxtextvalue3, 212);
                        printelement.AddColumnText("", 10);
                    }
                    else
                    {
                        printelement.AddColumnText("", 252);
                    }
                    printelement.AddColumnNewRow();
                    return;
                case "labelLog":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Log:");
                    return;
                // Log and note lines each take a 755-wide row of their own.
                case "bodyLogLine":
                    printelement.AddColumnText(this.strLogLine, 755);
                    printelement.AddColumnNewRow();
                    return;
                case "labelNote":
                    printelement.AddHorizontalRule();
                    printelement.AddText("Note:");
                    return;
                case "bodyNote2":
                    printelement.AddColumnText(this.strLine, 755);
                    printelement.AddColumnNewRow();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Sets the checkbox, contribution and user strings to empty, so the Trim calls in
        /// bodyattribute/group3 and the contribution summary cells work before the caller assigns
        /// them. The other string fields start as null.
        /// </summary>
        public TrlDesk_PrintObj_Callbook(TrlCore.TrlCore_Context context)
            : base(context)
        {
            this.checkboxtextvalue1 = "";
            this.checkboxtextvalue2 = "";
            this.checkboxtextvalue3 = "";
            this.checkboxtextvalue4 = "";
            this.strContributionCountCurrentElection = "";
            this.strContributionCountDateRange = "";
            this.strContributionCountNextElection = "";
            this.strContributionCountPreviousElection = "";
            this.strContributionTotalCurrentElection = "";
            this.strContributionTotalDateRange = "";
            this.strContributionTotalNextElection = "";
            this.strContributionTotalPreviousElection = "";
            this.Userlabelvalue1 = "";
            this.Userlabelvalue2 = "";
            this.Userlabelvalue3 = "";
            this.Userlabelvalue4 = "";
            this.Usertextvalue1 = "";
            this.Usertextvalue2 = "";
            this.Usertextvalue3 = "";
            this.Usertextvalue4 = "";
        }

        public bool checkboxflagvalue1;

        public bool checkboxflagvalue2;

        public bool checkboxflagvalue3;

        public bool checkboxflagvalue4;

        public DateTime birthdate;

        public DateTime Regdate;

        public string age;

        public string bodystyle;

        public string checkboxtextvalue1;

        public string checkboxtextvalue2;

        public string checkboxtextvalue3;

        public string checkboxtextvalue4;

        public string headertext;

        public string labelattributetextvalue;

        public string name;

        public string party;

        public string phoneNumber;

        public string strAddress;

        public string strAge;

        public string strAltEmail;

        public string strAltEmailListFlag;

        public string strAltEmailNote;

        public string strAltPhone;

        public string strAltPhoneExt;

        public string strBirthDate;

        public string strBlank;

        public string strBusFaxPhone;

        public string strBusFaxPhoneExt;

        public string strBusPhone;

        public string strBusPhoneExt;

        public string strCD;

        public string strCellPhone;

        public string strCellPhoneExt;

        public string strCityStZip;

        public string strContributionCountCurrentElection;

        public string strContributionCountDateRange;

        public string strContributionCountNextElection;

        public string strContributionCountPreviousElection;

        public string strContributionTotalCurrentElection;

        public string strContributionTotalDateRange;

        public string strContributionTotalNextElection;

        public string strContributionTotalPreviousElection;

        public string strCounty;

        /// <summary>
        /// Set by bodyContributionSummary from the context's election label and read only there.
        /// </summary>
        private string strElection_CycleName;

        public string strEmail;

        public string strEmailListFlag;

        public string strEmailNote;

        public string strEmployer;

        public string strFamilyNotes;

        public string strFamilySize;

        public string strHomePhone;

        public string strHomePhoneExt;

        public string stringlabelnamebook;

        public string stringline;

        public string strLD;

        public string strLine;

        public string strLogLine;

        public string strMiddle;

        public string strNickname;

        public string strOccupation;

        public string strParty;

        public string strPrecinctCode;

        public string strPrecinctName;

        public string strRegDate;

        public string strSex;

        public string strState;

        public string strSuffix;

        public string strTextContribution1;

        public string strTextContribution2;

        public string strTitle;

        public string strVote;

        public string strWard;

        public string TextGroups;

        public string TextIssues;

        public string TextLine;

        public string Userlabelvalue1;

        public string Userlabelvalue2;

        public string Userlabelvalue3;

        public string Userlabelvalue4;

        public string Usertextvalue1;

        public string Usertextvalue2;

        public string Usertextvalue3;

        public string Usertextvalue4;

        public string votepercent;

        /// <summary>
        /// Holds the cached voter data read by the bodyrelation/detail, bodyElection and
        /// bodyLawnSign styles; it must be set before any of those styles print.
        /// </summary>
        public TrlCore.TrlCore_Cache_Voter_Card_Print VoterCache;

        public ArrayList VoterArry = new ArrayList();
    }
}
