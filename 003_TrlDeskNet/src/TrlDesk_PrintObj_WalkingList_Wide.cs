/*
 * Renders one piece of a printed voter walking list onto an ExtDesk_i_PrintElement, choosing what
 * to draw from the bodystyle string. A caller fills the public fields, sets bodystyle and calls
 * Print; each call adds one fragment, such as a title, a page break, a row of column headings, or
 * the rows for every voter at one address. A full list therefore takes repeated calls, with the
 * fields changed between them. Heading styles and body styles use matching column widths so
 * headings line up with the rows below them. Exceptions go to ExtCore_Util.ProcessException unless
 * the shared context reports a failed reconnect during shutdown.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_WalkingList_Wide : ExtDesk_i_PrintIprintable
    {
        /// <summary>
        /// When false, each Print call turns column grid lines off before drawing anything.
        /// staticheader6checked turns them back on after its headings and then applies this flag
        /// again.
        /// </summary>
        public bool flgPrintGridlines = true;

        /// <summary>
        /// Used only by bodyformattable and staticheaderformattable, so it must be set before
        /// either is printed. Element i describes aryData[i] of every voter, and the type of its
        /// descobj decides how that value is cast and drawn.
        /// </summary>
        public ExtCore.ExtCore_ArrayList ColumnSpecs;

        /// <summary>
        /// Read only by bodyPlusChecked. When true, a voter with no lawn sign entries still gets a
        /// "Lawn Sign:" label with an unchecked box.
        /// </summary>
        public bool ShowLawnSignOpt = true;

        /// <summary>
        /// Number of checkbox cells per row in the support, issue and volunteer grids of
        /// bodyPlusChecked. When a row already holds this many cells, a new row starts.
        /// </summary>
        public int ColumnCount = 3;
        /// <summary>
        /// Each grid cell's text is ColumnWidth - 40 wide. With 250 that is 210, so a support or
        /// issue cell totals 5+25+210+10 = 250 and a volunteer cell 7+32+210+13 = 262.
        /// </summary>
        public int ColumnWidth = 250;

        /// <summary>
        /// Holds the TrlCore_Cache_Voter_List_Print entries for the current address, and every
        /// multi-voter body style loops over it. Each element is cast in the foreach, so an entry
        /// of another type throws, and the catch handles it.
        /// </summary>
        public ArrayList VoterArry = new ArrayList();

        public bool SetAddress;
        public bool SetGroups;
        public bool SetIssues;

        /// <summary>
        /// Birth date drawn in the single-voter bodyName row. That row takes all its values from
        /// these class fields, not from VoterArry.
        /// </summary>
        public DateTime birthdate;
        public DateTime Regdate;

        /// <summary>
        /// Four address-block styles draw the address in FontBold and then switch to FontNormal.
        /// The voter rows that follow are therefore printed in FontNormal, so both fonts must be
        /// set before those styles run.
        /// </summary>
        public Font FontBold;
        public Font FontNormal;

        /// <summary>
        /// Together with name, party and phoneNumber, this is text for the single-voter bodyName
        /// row.
        /// </summary>
        public string age;
        /// <summary>
        /// Selects the switch branch. The match is exact and case-sensitive, and an unknown value
        /// draws nothing.
        /// </summary>
        public string bodystyle;
        /// <summary>
        /// Title text used only by the headernew style.
        /// </summary>
        public string headertext;
        public string name;
        /// <summary>
        /// Drawn by bodynote as a text block 950 wide, under a "Notes:" line.
        /// </summary>
        public string Note;
        public string party;
        public string phoneNumber;
        /// <summary>
        /// bodyAddress, bodyNameMedium and bodyPlus prefix it with "Address: ". The other styles
        /// print it bare and skip the address block entirely when it is null.
        /// </summary>
        public string strAddress;
        public string TextGroups;
        public string TextIssues;
        /// <summary>
        /// Column heading texts. staticheadersimple5 and staticheader6checked use TextItem1 to
        /// TextItem6, and staticheaderwithemailsimple uses TextItem1 to TextItem3.
        /// </summary>
        public string TextItem1;
        public string TextItem2;
        public string TextItem3;
        public string TextItem4;
        public string TextItem5;
        public string TextItem6;
        public string TextItem7;
        /// <summary>
        /// Printed by the two legend-bearing header styles, each on its own line when non-empty.
        /// Their Length is read without a null check, so these must be non-null for those styles.
        /// </summary>
        public string TextLegend1;
        public string TextLegend2;
        public string TextLegend3;
        public string TextLegend4;
        /// <summary>
        /// Printed unchanged by the TextLine style.
        /// </summary>
        public string TextLine;
        public string votepercent;

        /// <summary>
        /// Supplies the field label in staticheader6checked, and is passed to the exception handler
        /// and checked for the shutdown flag in Print's catch.
        /// </summary>
        public TrlCore_Context context { get; set; }

        #region Constructors and Destructors
        /// <summary>
        /// Only the context is set here. Every other field keeps its declared default until the
        /// caller assigns it.
        /// </summary>
        public TrlDesk_PrintObj_WalkingList_Wide(TrlCore_Context context)
        {
            this.context = context;
        }
        #endregion

        #region Public Methods

        // Prints voter list

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // Working variables shared by all cases. i and x are reused as loop indexes, cell
            // counters and widths, and flg carries each checkbox value, so each case sets them
            // before reading them.
            int i, columnspan, x;
            bool flg;
            ExtCore_ColumnSpec columnspec;
            ExtCore_DescObj descobj;
            string str;
            decimal valued;
            DateTime valuedt;

            try
            {
                // If suppress grid lines...
                if (!flgPrintGridlines) printelement.AddColumnShowGridLines(false);
                // Each case adds one self-contained fragment to printelement. Cases do not fall
                // through, so a call never mixes two styles.
                switch (bodystyle)
                {
                    // Fixed title followed by a rule. headernew below does the same with
                    // caller-supplied headertext.
                    case "header":
                        printelement.AddText("Voter Walking List");
                        printelement.AddHorizontalRule();
                        break;

                    case "headernew":
                        printelement.AddText(headertext);
                        printelement.AddHorizontalRule();
                        break;

                    case "headerodd":
                        printelement.AddText("Voter Walking List - Odd Numbers");
                        printelement.AddHorizontalRule();
                        break;

                    case "headereven":
                        printelement.AddText("Voter Walking List - Even Numbers");
                        printelement.AddHorizontalRule();
                        break;

                    // Starts a new page. pagebreakodd differs only by passing true to AddNewPage.
                    case "pagebreak":
                        printelement.AddNewPage();
                        break;

                    case "pagebreakodd":
                        printelement.AddNewPage(true);
                        break;

                    case "bodyAddress":
                        // A new column row comes first, so the address block starts below any
                        // cells still pending on the current row.
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();

                        break;

                    case "bodyName":
                        // Single-voter row from the class fields. The widths are
                        // 420+100+157+92+196 = 965.
                        printelement.AddColumnText(name, 420);
                        printelement.AddColumnText(party, 100);
                        printelement.AddColumnDate(birthdate, 157);
                        printelement.AddColumnText(age, 92);
                        printelement.AddColumnText(phoneNumber, 196);
                        printelement.AddColumnNewRow();

                        break;

                    case "bodynote":
                        // Writes the source location of this call to the console before the note
                        // is printed.
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc("Print"));
                        printelement.AddText("Notes:");
                        printelement.AddTextBlock(Note, 950);
                        break;

                    case "bodyNameMedium":
                        // Address between two rules, then one main row per voter. The widths are
                        // 420+100+40+131+72+196 = 959.
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            printelement.AddColumnText(item.name, 420);
                            printelement.AddColumnText(item.party, 100);
                            printelement.AddColumnText(item.age, 40);
                            printelement.AddColumnDate(item.Regdate, 131);
                            printelement.AddColumnText(item.votepercent, 72);
                            printelement.AddColumnText(item.phoneNumber, 196);

                            // Each group gets its own labelled row, 78+910 = 988 wide. Starting a
                            // new row before each label also ends the voter's main row at the
                            // first group.
                            foreach (string group in item.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 78);
                                printelement.AddColumnText(group, 910);
                            }

                            foreach (string issue in item.aryIssues)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 78);
                                printelement.AddColumnText(issue, 910);
                            }

                            // Ends the voter's last open row, so the next voter starts on a fresh
                            // line.
                            printelement.AddColumnNewRow();
                        }

                        break;

                    // Same address block and main row as bodyNameMedium, followed by supports,
                    // groups, issues, lawn signs, volunteer entries, contributions, logs and
                    // notes. In this style all of them are plain strings.
                    case "bodyPlus":

                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            printelement.AddColumnText(item.name, 420);
                            printelement.AddColumnText(item.party, 100);
                            printelement.AddColumnText(item.age, 40);
                            printelement.AddColumnDate(item.Regdate, 131);
                            printelement.AddColumnText(item.votepercent, 72);
                            printelement.AddColumnText(item.phoneNumber, 196);

                            // When the voter's flgsupport is set, each support string is printed
                            // on its own row 990 wide with no checkbox.
                            if (item.flgsupport)
                            {
                                foreach (string support in item.arySupport)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText(support, 990);
                                }
                            }

                            else
                            {
                                // Otherwise supports are laid out three per row. Each cell is an
                                // unchecked box 65 wide plus text 262 wide, so three cells total
                                // 981. x counts the cells in the current row. For 5 entries the
                                // rows hold 3 and then 2, and the second row is closed by the next
                                // new-row call that follows.
                                x = 0;
                                // The row is opened only when there are supports, so a voter with
                                // none gets no blank row.
                                if (item.arySupport.Count > 0) printelement.AddColumnNewRow();

                                foreach (string support in item.arySupport)
                                {
                                    x++;
                                    printelement.AddColumnBool(false, 65);
                                    printelement.AddColumnText(support, 262);

                                    if (x == 3)
                                    {
                                        x = 0;
                                        printelement.AddColumnNewRow();
                                    }
                                }
                            }

                            foreach (string group in item.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 78);
                                printelement.AddColumnText(group, 910);
                            }

                            foreach (string issue in item.aryIssues)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 78);
                                printelement.AddColumnText(issue, 910);
                            }

                            foreach (string journal in item.aryLawnSign)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Lawn Sign:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            foreach (string journal in item.aryVolunteer)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Volunteer:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            foreach (string journal in item.aryContributions)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Contribution:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            foreach (string journal in item.aryLogs)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Log:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            // The "Notes:" label is always printed in this style. With no notes,
                            // the extra new row closes the label's row before the closing row
                            // below.
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("Notes:", 78);
                            if (item.aryNote.Count <= 0) printelement.AddColumnNewRow();

                            foreach (string note in item.aryNote)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText(note, 990);
                            }

                            printelement.AddColumnNewRow();
                        }

                        break;

                    case "bodyPlusChecked":

                        // From here on, the main row includes the primary e-mail:
                        // 393+65+40+92+65+118+301 = 1074, the same widths as
                        // staticheaderwithemail.
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddText(strAddress);
                            printelement.AddHorizontalRule();
                        }

                        flg = false;

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            printelement.AddColumnText(item.name, 393);
                            printelement.AddColumnText(item.party, 65);
                            printelement.AddColumnText(item.age, 40);
                            printelement.AddColumnDate(item.Regdate, 92);
                            printelement.AddColumnText(item.votepercent, 65);
                            printelement.AddColumnText(item.phoneNumber, 118);
                            printelement.AddColumnText(item.emailPrimary, 301);
                            // In this style arySupport holds ExtCore_Tuple entries. String1 is the
                            // label and Object2 must be a boxed bool, whereas bodyPlus reads the
                            // same list as strings. The list must therefore hold the element type
                            // the chosen style expects, or the cast throws.
                            if (item.arySupport.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Supports:", 98);
                                printelement.AddColumnNewRow();
                                i = 0;

                                foreach (ExtCore_Tuple tuple in item.arySupport)
                                {
                                    // The check runs before the increment, so the wrap happens
                                    // just before cell ColumnCount+1. With ColumnCount 3 and 7
                                    // tuples, the rows hold 3, 3 and 1 cells.
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }

                                    i++;
                                    flg = (bool)tuple.Object2;
                                    // A 5-wide spacer, the checkbox, the label and a 10-wide
                                    // spacer make up one cell.
                                    printelement.AddColumnText("", 5);
                                    printelement.AddColumnBool(flg, 25);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 10);
                                }
                            }

                            foreach (string group in item.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 78);
                                printelement.AddColumnText(group, 910);
                            }

                            // Issues use the same tuple grid as supports here, while groups above
                            // are still plain labelled strings.
                            if (item.aryIssues.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 98);
                                printelement.AddColumnNewRow();
                                i = 0;

                                foreach (ExtCore_Tuple tuple in item.aryIssues)
                                {
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }

                                    i++;
                                    flg = (bool)tuple.Object2;
                                    printelement.AddColumnText("", 5);
                                    printelement.AddColumnBool(flg, 25);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 10);
                                }
                            }

                            // Offers an empty lawn-sign box only when the voter has no lawn sign
                            // entries. Existing entries are listed as text rows below.
                            if (ShowLawnSignOpt)
                            {
                                if (item.aryLawnSign.Count <= 0)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText("Lawn Sign:", 105);
                                    printelement.AddColumnBool(false, 50);
                                }
                            }

                            foreach (string journal in item.aryLawnSign)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Lawn Sign:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            // Volunteer cells use wider padding and checkbox (7, 32, 13) than
                            // supports and issues.
                            if (item.aryVolunteer.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Volunteer:", 98);
                                printelement.AddColumnNewRow();
                                i = 0;

                                foreach (ExtCore_Tuple tuple in item.aryVolunteer)
                                {
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }

                                    i++;
                                    flg = (bool)tuple.Object2;
                                    printelement.AddColumnText("", 7);
                                    printelement.AddColumnBool(flg, 32);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 13);
                                }
                            }

                            foreach (string journal in item.aryContributions)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Contribution:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            foreach (string journal in item.aryLogs)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Log:", 78);
                                printelement.AddColumnText(journal, 910);
                            }

                            // Unlike bodyPlus, the Notes label appears only when the voter has at
                            // least one note.
                            if (item.aryNote.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Notes:", 78);

                                if (item.aryNote.Count <= 0) printelement.AddColumnNewRow();

                                foreach (string note in item.aryNote)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText(note, 990);
                                }
                            }

                            // Closes the voter's last open row before the next voter.
                            printelement.AddColumnNewRow();
                        }

                        break;

                    case "bodySimple":
                        // A double rule, then the address in FontBold, then FontNormal restored
                        // and one more rule. bodySimple5, bodyAttribute5 and bodyformattable open
                        // with the same block.
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            // Two blank checkboxes and an empty 150-wide cell leave room for hand
                            // marks. The widths are 360+65+40+131+131+196+150 = 1073.
                            printelement.AddColumnText(item.name, 360);
                            printelement.AddColumnText(item.party, 65);
                            printelement.AddColumnText(item.age, 40);
                            printelement.AddColumnBool(false, 131);
                            printelement.AddColumnBool(false, 131);
                            printelement.AddColumnText(item.emailPrimary, 196);
                            printelement.AddColumnText("", 150);
                            printelement.AddColumnNewRow();
                        }

                        break;

                    case "bodySimple5":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            // Five blank boxes: 360+65+40+5×104+85 = 1070, matching the
                            // staticheadersimple5 headings.
                            printelement.AddColumnText(item.name, 360);
                            printelement.AddColumnText(item.party, 65);
                            printelement.AddColumnText(item.age, 40);
                            printelement.AddColumnBool(false, 104);
                            printelement.AddColumnBool(false, 104);
                            printelement.AddColumnBool(false, 104);
                            printelement.AddColumnBool(false, 104);
                            printelement.AddColumnBool(false, 104);
                            printelement.AddColumnText("", 85);
                            printelement.AddColumnNewRow();
                        }

                        break;

                    case "bodyAttribute5":

                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            printelement.AddColumnText(item.name, 360);
                            printelement.AddColumnText(item.party, 65);
                            printelement.AddColumnText(item.age, 40);
                            // Same layout as bodySimple5, but the boxes show the voter's bool01 to
                            // bool05 values.
                            printelement.AddColumnBool(item.bool01, 104);
                            printelement.AddColumnBool(item.bool02, 104);
                            printelement.AddColumnBool(item.bool03, 104);
                            printelement.AddColumnBool(item.bool04, 104);
                            printelement.AddColumnBool(item.bool05, 104);
                            printelement.AddColumnText("", 85);
                            printelement.AddColumnNewRow();
                        }

                        break;

                    case "bodyformattable":

                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        foreach (TrlCore_Cache_Voter_List_Print item in VoterArry)
                        {
                            // Reset for each voter. It becomes non-zero only when a barcode column
                            // is drawn, and that changes how the row is ended.
                            columnspan = 0;

                            // i indexes both ColumnSpecs and aryData. Each voter's aryData needs
                            // at least ColumnSpecs.Count entries, and each value's runtime type
                            // must match its descobj type, or the unboxing cast throws.
                            for (i = 0; i < ColumnSpecs.Count; i++)
                            {
                                columnspec = (ExtCore_ColumnSpec)ColumnSpecs[i];
                                descobj = columnspec.descobj;

                                // Bool, integer, decimal and date descriptors get typed cells. Any
                                // other descriptor is read as a string, and a null value there
                                // passes the cast.
                                if (descobj is ExtCore_DescBool)
                                {
                                    flg = (bool)item.aryData[i];
                                    printelement.AddColumnBool(flg, columnspec.Width);
                                }

                                else if (descobj is ExtCore_DescInteger)
                                {
                                    x = (int)item.aryData[i];

                                    // The barcode column zero-pads the integer to ten digits, so
                                    // 4217 becomes "0000004217". It is drawn at a fixed 175 width,
                                    // ignoring columnspec.Width, and staticheaderformattable uses
                                    // the same 175 so heading and cell line up.
                                    if (descobj.ColumnId == (int)ExtCore_DescId.WalkList_BarCode)
                                    {
                                        str = x.ToString();
                                        str = str.PadLeft(10, '0');
                                        printelement.AddColumnBarCode(str, 175);
                                        // Recorded so the row is ended with AddColumnNewRow(34)
                                        // instead of the plain overload.
                                        columnspan = 34;
                                    }

                                    else
                                        printelement.AddColumnText(x.ToString(), columnspec.Width);
                                }

                                else if (descobj is ExtCore_DescDecimal)
                                {
                                    valued = (decimal)item.aryData[i];
                                    printelement.AddColumnDecimal(valued, columnspec.Width);
                                }

                                else if (descobj is ExtCore_DescDateTime)
                                {
                                    valuedt = (DateTime)item.aryData[i];
                                    printelement.AddColumnDate(valuedt, columnspec.Width);
                                }

                                else
                                {
                                    str = (string)item.aryData[i];
                                    printelement.AddColumnText(str, columnspec.Width);
                                }
                            }

                            // Rows without a barcode end with the plain overload. Rows with one
                            // pass the stored value.
                            if (columnspan == 0)
                                printelement.AddColumnNewRow();

                            else
                                printelement.AddColumnNewRow(columnspan);
                        }

                        break;

                    case "staticheader":
                        // Headings for the bodyNameMedium and bodyPlus rows, in the same column
                        // order.
                        printelement.AddColumnText("Name", 420);
                        printelement.AddColumnText("Party", 98);
                        printelement.AddColumnText("Age", 40);
                        printelement.AddColumnText("Reg Date", 131);
                        printelement.AddColumnText("Vote %", 72);
                        printelement.AddColumnText("Phone Number", 196);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheaderwithemail":
                        // Headings whose widths equal the bodyPlusChecked main row exactly, 1074
                        // in total.
                        printelement.AddColumnText("Name", 393);
                        printelement.AddColumnText("Party", 65);
                        printelement.AddColumnText("Age", 40);
                        printelement.AddColumnText("Reg Date", 92);
                        printelement.AddColumnText("Vote %", 65);
                        printelement.AddColumnText("Phone Number", 118);
                        printelement.AddColumnText("E-mail Addr", 301);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheadersimple5":
                        // Headings for bodySimple5 and bodyAttribute5. TextItem1 to TextItem5
                        // label the five checkbox columns and TextItem6 the last 85-wide column.
                        printelement.AddColumnText("Name", 360);
                        printelement.AddColumnText("Party", 65);
                        printelement.AddColumnText("Age", 40);
                        printelement.AddColumnText(TextItem1, 104);
                        printelement.AddColumnText(TextItem2, 104);
                        printelement.AddColumnText(TextItem3, 104);
                        printelement.AddColumnText(TextItem4, 104);
                        printelement.AddColumnText(TextItem5, 104);
                        printelement.AddColumnText(TextItem6, 85);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheaderformattable":
                        // Each non-empty legend turns grid lines off and prints as its own text
                        // line. One new row follows if any legend was printed.
                        if (TextLegend1.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend1); }
                        if (TextLegend2.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend2); }
                        if (TextLegend3.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend3); }
                        if (TextLegend4.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend4); }
                        if (TextLegend1.Length > 0 || TextLegend2.Length > 0 || TextLegend3.Length > 0 || TextLegend4.Length > 0) printelement.AddColumnNewRow();

                        // Headings come from ColumnSpecs in the same order bodyformattable draws
                        // the cells.
                        foreach (ExtCore_ColumnSpec item in ColumnSpecs)
                        {
                            // The barcode column is forced to 175 wide to match the barcode cell
                            // drawn in the body.
                            if (item.descobj.ColumnId == (int)ExtCore_DescId.WalkList_BarCode)
                                x = 175;
                                
                            else
                                x = item.Width;
                            
                            printelement.AddColumnText(item.Heading, x);
                        }

                        printelement.AddColumnNewRow();
                        break;

                    case "staticheader6checked":
                        if (TextLegend1.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend1); }
                        if (TextLegend2.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend2); }
                        if (TextLegend3.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend3); }
                        if (TextLegend4.Length > 0) { printelement.AddColumnShowGridLines(false); printelement.AddText(TextLegend4); }
                        if (TextLegend1.Length > 0 || TextLegend2.Length > 0 || TextLegend3.Length > 0 || TextLegend4.Length > 0) printelement.AddColumnNewRow();
                        // Fixed headings for a twelve-column layout: 275+90+50+30+30+50+6×40 =
                        // 765. The sixth heading is the configured label of Voter_UserField12 from
                        // the shared context.
                        printelement.AddColumnText("Name", 275);
                        printelement.AddColumnText("Phone Number", 90);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText("Gdr", 30);
                        printelement.AddColumnText(context.globalLabel.Voter_UserField12.Label, 50);
                        printelement.AddColumnText(TextItem1, 40);
                        printelement.AddColumnText(TextItem2, 40);
                        printelement.AddColumnText(TextItem3, 40);
                        printelement.AddColumnText(TextItem4, 40);
                        printelement.AddColumnText(TextItem5, 40);
                        printelement.AddColumnText(TextItem6, 40);
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRule();
                        // The legends may have turned grid lines off, so they are turned on again
                        // and then the flag is reapplied. Afterward the grid state matches
                        // flgPrintGridlines.
                        printelement.AddColumnShowGridLines(true);

                        if (!flgPrintGridlines) printelement.AddColumnShowGridLines(false);

                        break;

                    case "staticheaderwithemailsimple":
                        // Heading row of seven columns, 275+50+30+100+100+150+115 = 820, three of
                        // them labelled by TextItem1 to TextItem3.
                        printelement.AddColumnText("Name", 275);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText(TextItem1, 100);
                        printelement.AddColumnText(TextItem2, 100);
                        printelement.AddColumnText("E-mail Addr", 150);
                        printelement.AddColumnText(TextItem3, 115);
                        printelement.AddColumnNewRow();
                        break;

                    case "TextLine":
                        printelement.AddText(TextLine);
                        break;

                    // An unrecognised bodystyle adds nothing and raises no error.
                    default:
                        break;
                }
            }

            catch (Exception exception)
            {
                // When the shared state reports that reconnecting failed during shutdown, the
                // exception is rethrown with its stack intact. Otherwise it is handed to the
                // handler and Print returns normally, keeping whatever was already added to
                // printelement.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException(context, exception);
            }
        }
        #endregion
    }
}
