/*
 * Prints one voter's card, one section per call. The caller sets bodystyle to a section name and
 * fills VoterCache, then calls Print, which writes that section onto the print element. Most
 * sections come as a label case and a body case. The label case draws a rule and a 14pt bold
 * heading. The body case switches back to 12pt regular, so a body printed on its own still gets
 * the body font. List sections read the string lists in VoterCache. bodyContribution2, bodyNote2
 * and bodyLogLine print one caller-set line, so long content can be fed one row per call. A
 * bodystyle matching no case prints nothing.
 */
using System.Collections;
using System;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {

    /// <summary>
    /// The public fields are plain settings with no checks here; each must be set before the Print
    /// call that reads it.
    /// </summary>
    public class TrlDesk_PrintObj_Voter : ExtDesk_i_PrintIprintable {

        public DateTime birthdate  = DateTime.MinValue;
        public DateTime Regdate    = DateTime.MinValue;
        public string name;
        public string party;
        public string votepercent;
        public ExtCore_ArrayList VoterArry;
        public string TextIssues;
        public string TextGroups;
        public string TextLine;
        public string strAddress;
        public string phoneNumber;
        public string headertext;
        public string bodystyle;
        public string strLine;
        public string strLogLine;
        public string stringlabelnamebook;

        /// <summary>
        /// Stays null until assigned. It must be set before any case that reads sqlvoter or an ary
        /// list. Only pagebreak, staticheader, labelNameBook and the heading-only label cases work
        /// without it.
        /// </summary>
        public TrlCore_Cache_Voter_Card_Print VoterCache = null;

        public TrlCore_Context context {
            get;
            set;
        }

        public TrlDesk_PrintObj_Voter(TrlCore_Context context) {
            this.context = context;
            VoterArry = new ExtCore_ArrayList(context);
        }

        /// <summary>
        /// Each call writes a single section chosen by bodystyle, so callers invoke it once per
        /// section in page order. Several cases leave a font set for whatever is printed next.
        /// </summary>
        public void Print(ExtDesk_i_PrintElement printelement) {
            switch (bodystyle) {
                case "pagebreak":
                    printelement.AddNewPage();
                    break;
                case "staticheader":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // The date comes from the clock at print time, not from the voter record. Day
                    // and month names follow the current culture because ToString gets no format
                    // provider.
                    printelement.AddText("Printed On " + DateTime.Now.ToString("ddd MMM dd yyyy"));
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    break;
                case "labelName":
                    printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                    // Title and middle name carry their own trailing space only when non-blank, so
                    // missing parts add no gap. With a blank title and middle name, first name A
                    // and last name B print as "A B" after the " Card for " prefix.
                    string strTitle     = "";
                    if (VoterCache.sqlvoter.Title.Text.Trim() != "")
                        strTitle = VoterCache.sqlvoter.Title.Text.Trim() + " ";

                    string strMiddlename = "";
                    if (VoterCache.sqlvoter.MiddleName.Text.Trim() != "")
                        strMiddlename = VoterCache.sqlvoter.MiddleName.Text.Trim() + " ";

                    string strSuffix     = "";
                    if (VoterCache.sqlvoter.Suffix.Text.Trim() != "")
                        strSuffix = " " + VoterCache.sqlvoter.Suffix.Text;

                    // The heading starts with VoterTitle from the global settings, so the card
                    // uses whatever term is configured for a voter.
                    printelement.AddText(context.global.VoterTitle + " Card for " + strTitle + VoterCache.sqlvoter.FirstName.Text.Trim() + " " + strMiddlename + VoterCache.sqlvoter.LastName.Text + strSuffix);
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    break;
                case "labelNameBook":
                    printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                    // stringlabelnamebook is set by the caller, so this heading needs no
                    // VoterCache.
                    printelement.AddText(stringlabelnamebook);
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    break;
                case "bodyAddress":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // The address parts are trimmed and joined with no blank check, so an empty
                    // Street2 leaves a trailing space after the street.
                    printelement.AddColumnNewRow();
                    printelement.AddText("Nick Name: " + VoterCache.sqlvoter.NickName.Text);
                    printelement.AddText("Address: " + VoterCache.sqlvoter.sqladdressHome.Street.Text.Trim() + " " + VoterCache.sqlvoter.sqladdressHome.Street2.Text.Trim());
                    printelement.AddText("City/State/Zip: " + VoterCache.sqlvoter.sqladdressHome.City.Text.Trim() + ", " + VoterCache.sqlvoter.sqladdressHome.State.Text.Trim() + " " + VoterCache.sqlvoter.sqladdressHome.ZipCode.Text.Trim());
                    printelement.AddHorizontalRule();
                    break;
                case "labelContact":
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Contact Information:");
                    break;
                case "bodyContact":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // The employer caption comes from configurable labels and is cut to its first
                    // eight characters. Math.Min keeps Substring in range for shorter labels:
                    // "Employer Name" prints as "Employer: ", and an empty label gives just ": ".
                    string strWork = context.globalLabel.Voter_Employer.Label;
                    printelement.AddColumnText(strWork.Substring(0,Math.Min(8,strWork.Length)) + ": " + VoterCache.sqlvoter.Employer.Text, 250);
                    // This empty 150-wide cell puts Occupation at offset 400, the same start as
                    // the Cell Phone cells in the rows below (250 + 150).
                    printelement.AddColumnText("", 150);
                    printelement.AddColumnText("Occupation: " + VoterCache.sqlvoter.Occupation.Text, 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Home Phone  : " + VoterCache.sqlvoter.PhoneHome.Text, 250);
                    printelement.AddColumnText("Ext: " + VoterCache.sqlvoter.PhoneHomeExt.Text, 150);
                    printelement.AddColumnText("Cell Phone  : " + VoterCache.sqlvoter.PhoneCell.Text, 250);
                    printelement.AddColumnText("Ext: " + VoterCache.sqlvoter.PhoneCellExt.Text, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Alt Phone   : " + VoterCache.sqlvoter.PhoneAlt.Text, 250);
                    printelement.AddColumnText("Ext:" + VoterCache.sqlvoter.PhoneAltExt.Text, 150);
                    printelement.AddColumnText("Bus Phone   : " + VoterCache.sqlvoter.PhoneBus.Text, 250);
                    printelement.AddColumnText("Ext:" + VoterCache.sqlvoter.PhoneBusExt.Text, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("BusFax Phone: " + VoterCache.sqlvoter.PhoneBusFax.Text, 250);
                    printelement.AddColumnText("Ext: " + VoterCache.sqlvoter.PhoneBusFaxExt.Text, 150);
                    printelement.AddColumnNewRow();
                    // Each flag checkbox (50) plus its caption (345) spans the 395 units of the
                    // address cell printed beneath it.
                    printelement.AddColumnBool(VoterCache.sqlvoter.EmailListFlag.Data,50);
                    printelement.AddColumnText("Email:",345);
                    printelement.AddColumnBool(VoterCache.sqlvoter.AltEmailListFlag.Data,50);
                    printelement.AddColumnText("Alt Email:",345);
                    printelement.AddColumnNewRow();
                    // A blank or whitespace-only address prints this underscore pattern instead,
                    // leaving a line to fill in on paper.
                    string stremail = "___________________@_________";
                    if (VoterCache.sqlvoter.EmailAddress.Text.Trim() != "")
                        printelement.AddColumnText(VoterCache.sqlvoter.EmailAddress.Text,395);
                    else
                        printelement.AddColumnText(stremail,395);
                    if (VoterCache.sqlvoter.AltEmailAddress.Text.Trim() != "") 
                        printelement.AddColumnText(VoterCache.sqlvoter.AltEmailAddress.Text,395);
                    else 
                        printelement.AddColumnText(stremail,395);
                    printelement.AddColumnNewRow();
                    // The note lines print even when a note is empty, showing just the caption.
                    printelement.AddText("Email Note:" + VoterCache.sqlvoter.EmailNote.Text);
                    printelement.AddText("Alt Email Note:" + VoterCache.sqlvoter.AltEmailNote.Text);
                    break;
                case "labelProfile":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Profile:");
                    break;
                case "bodyProfile":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // Age is the year difference, minus one if this year's birthday has not yet
                    // come, checked by month and then day. Born month 7 day 15 and printed month 3
                    // of a year 44 later gives 44 - 1 = 43. A February 29 birth counts as a
                    // birthday only from March 1 in common years.
                    DateTime dtNow = DateTime.Now;
                    int intNowyear = dtNow.Year;
                    DateTime dtBirth = VoterCache.sqlvoter.BirthDate.Data;
                    int intbirthyear = dtBirth.Year;
                    int intAge = intNowyear - intbirthyear;
                    if (dtNow.Month < dtBirth.Month || (dtNow.Month == dtBirth.Month && dtNow.Day < dtBirth.Day))
                        intAge--;

                    // The first six rows pair two 400-wide cells: address codes on the left,
                    // personal details on the right. Family notes, vote percentage and party then
                    // get a row each.
                    printelement.AddColumnText("LD: " + VoterCache.sqlvoter.sqladdressHome.LD.Text, 400);
                    // In a .NET custom format, "/" is replaced by the current culture's date
                    // separator, so the output is not always slash-separated.
                    printelement.AddColumnText("Reg Date: " + VoterCache.sqlvoter.RegistrationDate.Data.ToString("MM/dd/yyyy"), 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("CD: " + VoterCache.sqlvoter.sqladdressHome.CD.Text, 400);
                    printelement.AddColumnText("Sex: " + VoterCache.sqlvoter.Sex.Text, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("State: " + VoterCache.sqlvoter.sqladdressHome.State.Text, 400);
                    printelement.AddColumnText("Birth Date: " + VoterCache.sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy"), 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Precinct Code: " + VoterCache.sqlvoter.sqladdressHome.PrecinctCode.Text, 400);
                    printelement.AddColumnText("Age: " + intAge.ToString(), 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Ward: " + VoterCache.sqlvoter.sqladdressHome.VoterWardCode.Text, 400);
                    printelement.AddColumnText("Precinct Name: " + VoterCache.sqlvoter.sqladdressHome.PrecinctName.Text, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("County: " + VoterCache.sqlvoter.sqladdressHome.County.Text, 400);
                    printelement.AddColumnText("Family Size: " + VoterCache.sqlvoter.FamilySize.Data.ToString(), 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Family Notes: " + VoterCache.sqlvoter.Family.Text, 400);
                    printelement.AddColumnNewRow();
                    // The percentage is printed with its default ToString plus a literal "%", with
                    // no rounding here.
                    printelement.AddColumnText("Vote:" + VoterCache.sqlvoter.VoteHistoryPercent.Data.ToString() + "%", 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Party: " + VoterCache.sqlvoter.Party.Text, 400);
                    printelement.AddColumnNewRow();
                    break;
                case "labelParty":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Party:");
                    break;
                case "bodyParty":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    {
                        // The cache list is cast to ArrayList and each entry must be a string, or
                        // the foreach cast throws. Every entry takes a 755-wide row of its own,
                        // the layout shared by the list sections below.
                        foreach (string str in (ArrayList)VoterCache.aryParty) {
                            printelement.AddColumnText(str, 755);
                            printelement.AddColumnNewRow();
                        }
                    }
                    break;
                case "labelElection":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Voted in:");
                    break;
                case "bodyElection":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    {
                        foreach (string str in (ArrayList)VoterCache.aryElections) {
                            printelement.AddColumnText(str, 755);
                            printelement.AddColumnNewRow();
                        }
                    }
                    break;
                case "labelContribution":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Contributions:");
                    break;
                case "bodyContribution":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    {
                        foreach (string str in (ArrayList)VoterCache.aryContributions) {
                            printelement.AddColumnText(str, 755);
                            printelement.AddColumnNewRow();
                        }
                    }
                    break;
                case "bodyContribution2" :
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // Prints only the caller-set strLine, so contributions can be fed one row per
                    // Print call instead of through aryContributions.
                    printelement.AddColumnText(strLine, 755);
                    printelement.AddColumnNewRow();
                    break;
                case "labelSupport":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Supports:");
                    break;
                case "bodySupport":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // flgsupport picks the layout for the same arySupport list. When true, each
                    // entry is a text row. When false, each entry is an unchecked box with a
                    // 200-wide caption, three to a row.
                    if (VoterCache.flgsupport)
                    {
                        {
                            foreach (string str in (ArrayList)VoterCache.arySupport) {
                                printelement.AddColumnText(str, 755);
                                printelement.AddColumnNewRow();
                            }
                        }
                    }
                    else
                    {
                        // intn counts the cells in the current row and wraps at 3. Seven entries
                        // give rows of 3, 3 and 1, and the closing new row is added only for a
                        // partial row. Six entries therefore end with no blank row.
                        int intn= 0;
                        foreach (String strsup in (ArrayList)VoterCache.arySupport) {
                            intn++;
                            printelement.AddColumnBool(false,50);
                            printelement.AddColumnText(strsup,200);
                            if (intn == 3)
                            {
                                intn = 0;
                                printelement.AddColumnNewRow();
                            }
                        }
                        if (intn != 0)
                            printelement.AddColumnNewRow();
                    }
                    break;
                case "labelLawnSign":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Lawn Sign:");
                    break;
                case "bodyLawnSign":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // An empty list prints nothing beyond the font change, as in the log and note
                    // sections.
                    if (((ArrayList)VoterCache.aryLawnSign).Count > 0) {
                        {
                            foreach (string str in (ArrayList)VoterCache.aryLawnSign) {
                                printelement.AddColumnText(str, 755);
                                printelement.AddColumnNewRow();
                            }
                        }
                    }
                    break;
                case "labelGroupIssue":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Groups, Issues:");
                    break;
                case "bodyGroupIssue":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // Each outer entry must be an ExtCore_ArrayList of strings. All inner lists
                    // print in order, one row per string, with nothing between groups.
                    foreach (ExtCore_ArrayList extarry in (ArrayList)VoterCache.aryGroupsIssues) {
                        {
                            foreach (string str in (ArrayList)extarry) {
                                printelement.AddColumnText(str, 755);
                                printelement.AddColumnNewRow();
                            }
                        }
                    }
                    break;
                case "labelLog":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Log:");
                    break;
                case "bodyLog":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    if (((ArrayList)VoterCache.aryLogs).Count > 0)
                    {
                        {
                            foreach (string str in (ArrayList)VoterCache.aryLogs) {
                                printelement.AddColumnText(str, 755);
                                printelement.AddColumnNewRow();
                            }
                        }
                    }
                    break;
                case "bodyLogLine" :
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // Reads strLogLine rather than the shared strLine, so log rows are set through
                    // their own field.
                    printelement.AddColumnText(strLogLine, 755);
                    printelement.AddColumnNewRow();
                    break;
                case "labelNote":
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                    printelement.AddText("Note:");
                    break;
                case "bodyNote":
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    if (((ArrayList)VoterCache.aryNote).Count > 0)
                    {
                        {
                            foreach (string str in (ArrayList)VoterCache.aryNote) {
                                printelement.AddColumnText(str, 755);
                                printelement.AddColumnNewRow();
                            }
                        }
                    }
                    break;
                case "bodyNote2" :
                    printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                    // Same single-row path as bodyContribution2, using the shared strLine field.
                    printelement.AddColumnText(strLine, 755);
                    printelement.AddColumnNewRow();
                    break;
            }
        }

    }
}
