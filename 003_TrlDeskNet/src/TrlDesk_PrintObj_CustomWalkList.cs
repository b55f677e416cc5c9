/*
 * Prints walk-list pages from household voter data, one piece per Print call chosen by bodystyle.
 * A piece can be a font change, a page break, a header, a free text line, a column heading row, or
 * a household: an optional bold address block followed by one row per voter in VoterArry. There
 * are two layouts, a fixed one (staticheadersimple5 with bodySimple5) and one where each optional
 * column appears only when its Size_ width is above zero (staticheaderCustomOptions with
 * householddetailCustomOptions). Each heading style must be paired with its own body style for
 * columns to line up. Exceptions go to ExtCore_Util.ProcessException, except during a
 * reconnect-failure shutdown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_CustomWalkList: ExtDeskNet.ExtDesk_i_PrintIprintable
	{
		// columndata only
		public string bodystyle;
		public bool flgExtraLine;
        public string age;
        public string name;
        public string votepercent;
        public string party;
        /// <summary>
        /// Text_Item1 to Text_Item5 head the five item columns and Text_Item6 heads the note
        /// column, in both heading styles.
        /// </summary>
        public string Text_Item1;
        public string Text_Item2;
        public string Text_Item3;
        public string Text_Item4;
        public string Text_Item5;
        public string Text_Item6;
        public string Text_Item7;
        public string phoneNumber;
        /// <summary>
        /// Household address; when null the address block is skipped and only voter rows print.
        /// </summary>
        public string strAddress;
		public string TextGroups;
        public string TextIssues;
        public string Note;
		public string TextLegend1;
        public string TextLegend2;
        public string TextLegend3;
        public string TextLegend4;
        /// <summary>
        /// Written as one line by the TextLine style.
        /// </summary>
        public string TextLine;
        public string strLogLine;
        /// <summary>
        /// Title written by headernew above a rule.
        /// </summary>
        public string headertext;

        /// <summary>
        /// Headings for the user-defined columns, printed only by staticheaderCustomOptions and
        /// only when the matching Size_User width is above zero.
        /// </summary>
        public string Label_UserText01;
        public string Label_UserText02;
        public string Label_UserText03;
        public string Label_UserText04;
        public string Label_UserText05;
        public string Label_UserText06;
        public string Label_UserText07;
        public string Label_UserText08;
        public string Label_UserText09;
        public string Label_UserText10;
        public string Label_UserText11;
        public string Label_UserText12;
        public string Label_UserDate01;
        public string Label_UserDate02;
        public string Label_UserDate03;
        public string Label_UserDecimal01;
        public string Label_UserDecimal02;
        public string Label_UserDecimal03;

		/// <summary>
		/// Column widths. In the custom-options layout a width of zero or less drops that column
		/// from both the heading row and the voter rows. int fields start at zero, so such a column
		/// stays hidden until its width is set.
		/// </summary>
		public int Size_Age;
		public int Size_AffidavitNumber;
		/// <summary>
		/// Width of the note column in both layouts; the simple layout prints this cell even when
		/// the width is zero.
		/// </summary>
		public int Size_Comment_Note; 
		/// <summary>
		/// Widths of the five item columns, set together by SetSize; the simple layout prints these
		/// cells unconditionally.
		/// </summary>
		public int Size_Item1;
		public int Size_Item2; 
		public int Size_Item3;
		public int Size_Item4;
		public int Size_Item5;
		/// <summary>
		/// Name is printed in every layout, so this width is used even when zero.
		/// </summary>
		public int Size_Name;
		/// <summary>
		/// Party and Age widths apply only to the custom-options layout; the simple layout uses
		/// fixed widths of 50 and 30.
		/// </summary>
		public int Size_Party;
		public int Size_Phone;
        public int Size_RegDate;
		public int Size_TBID;
		public int Size_VoterNumber;

        /// <summary>
        /// Widths for the user-defined columns; each pairs with the Label_ field and the voter
        /// field of the same suffix.
        /// </summary>
        public int Size_UserText01;
        public int Size_UserText02;
        public int Size_UserText03;
        public int Size_UserText04;
        public int Size_UserText05;
        public int Size_UserText06;
        public int Size_UserText07;
        public int Size_UserText08;
        public int Size_UserText09;
        public int Size_UserText10;
        public int Size_UserText11;
        public int Size_UserText12;
        public int Size_UserDate01;
        public int Size_UserDate02;
        public int Size_UserDate03;
        public int Size_UserDecimal01;
        public int Size_UserDecimal02;
        public int Size_UserDecimal03;

        public DateTime birthdate;
        public DateTime Regdate;

		/// <summary>
		/// The address is written in FontBold and FontNormal is restored afterwards, so both are
		/// used whenever a household with an address prints.
		/// </summary>
		public System.Drawing.Font FontBold;
		public System.Drawing.Font FontNormal;

        public bool SetAddress;
        public bool SetIssues;
        public bool SetGroups;

        public TrlCore_Cache_Voter_List_Print cachevoterlistprintNote;

        /// <summary>
        /// Defaults to true; when false, every Print call first tells the print element to hide
        /// grid lines.
        /// </summary>
        public bool flgPrintGridlines = true;
        public bool ShowLawnSignOpt = true;
        public int ColumnCount = 3;
        public int ColumnWidth = 250;
        /// <summary>
        /// Voters of the current household. Both body styles cast each element to
        /// TrlCore_Cache_Voter_List_Print, so another element type throws InvalidCastException,
        /// which the catch hands to ProcessException. An empty list prints only the address block.
        /// </summary>
        public ArrayList VoterArry = new ArrayList();

        //----------------------------
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_CustomWalkList(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // Everything runs inside one try, so a failure mid-row leaves whatever cells were
            // already added.
            try
            {
                // Only false is passed here; this method never turns grid lines back on.
                if (flgPrintGridlines == false) printelement.AddColumnShowGridLines(false);

                switch (bodystyle)
                {
                    // The font styles switch the font for what follows and add no content.
                    case "fontarial8":
                        printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                        break;
                    case "fontarial10":
                        printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                        break;
                    case "fontarial10bold":
                        printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                        break;
                    case "fontarial12":
                        printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                        break;
                    case "fontarial14bold":
                        printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                        break;
                    case "fontarial16bold":
                        printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                        break;
                    case "headernew":
                        printelement.AddText(headertext);
                        printelement.AddHorizontalRule();
                        break;
                    // pagebreak starts a new page; pagebreakodd does the same but passes true to
                    // AddNewPage.
                    case "pagebreak":
                        printelement.AddNewPage();
                        break;
                    case "pagebreakodd":
                        printelement.AddNewPage(true);
                        break;
                    case "bodySimple5":
                        // Address block: two rules, the address in bold, then one rule; skipped
                        // when strAddress is null.
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();

                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            // Restoring FontNormal here keeps the voter rows out of the bold font.
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        // One row per voter: name, party at 50, age at 30, five boolean cells,
                        // then a blank note cell, matching staticheadersimple5 cell for cell.
                        foreach (TrlCore_Cache_Voter_List_Print voterlistprint in VoterArry)
                        {
                            printelement.AddColumnText(voterlistprint.name, Size_Name);
                            printelement.AddColumnText(voterlistprint.party, 50);
                            printelement.AddColumnText(voterlistprint.age, 30);

                            // The item cells are printed as false, whatever the voter's own flags
                            // hold.
                            printelement.AddColumnBool(false, Size_Item1);
                            printelement.AddColumnBool(false, Size_Item2);
                            printelement.AddColumnBool(false, Size_Item3);
                            printelement.AddColumnBool(false, Size_Item4);
                            printelement.AddColumnBool(false, Size_Item5);
                            printelement.AddColumnText("", Size_Comment_Note);
                            printelement.AddColumnNewRow();
                        }
                        break;
                    case "staticheadersimple5":
                        // Fixed heading row for bodySimple5; Text_Item6 heads the note column,
                        // sized by Size_Comment_Note.
                        printelement.AddColumnText("Name", Size_Name);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText(Text_Item1, Size_Item1);
                        printelement.AddColumnText(Text_Item2, Size_Item2);
                        printelement.AddColumnText(Text_Item3, Size_Item3);
                        printelement.AddColumnText(Text_Item4, Size_Item4);
                        printelement.AddColumnText(Text_Item5, Size_Item5);
                        printelement.AddColumnText(Text_Item6, Size_Comment_Note);
                        printelement.AddColumnNewRow();
                        break;
                    case "householddetailCustomOptions":
                        // Same address block as bodySimple5.
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();

                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }

                        // Name prints for every voter. Every other column appears only if its
                        // width is above zero, in the same order as staticheaderCustomOptions, so
                        // the two lists must change together.
                        foreach (TrlCore_Cache_Voter_List_Print voterlistprint in VoterArry)
                        {
                            printelement.AddColumnText(voterlistprint.name, Size_Name);
                            if (Size_TBID > 0) printelement.AddColumnText(voterlistprint.voterid, Size_TBID);
                            if (Size_AffidavitNumber > 0) printelement.AddColumnText(voterlistprint.affidavitnumber, Size_AffidavitNumber);
                            if (Size_VoterNumber > 0) printelement.AddColumnText(voterlistprint.voternumber, Size_VoterNumber);
                            if (Size_Phone > 0) printelement.AddColumnText(voterlistprint.phoneNumber, Size_Phone);
                            if (Size_Party > 0) printelement.AddColumnText(voterlistprint.party, Size_Party);
                            if (Size_Age > 0) printelement.AddColumnText(voterlistprint.age, Size_Age);
                            // Registration date uses the MM/dd/yyyy pattern, whose '/' .NET
                            // replaces with the current culture's date separator.
                            if (Size_RegDate > 0) printelement.AddColumnText(voterlistprint.Regdate.ToString("MM/dd/yyyy"), Size_RegDate);

                            // Unlike the simple layout, these cells carry the voter's own bool01
                            // to bool05 values.
                            if (Size_Item1 > 0) printelement.AddColumnBool(voterlistprint.bool01, Size_Item1);
                            if (Size_Item2 > 0) printelement.AddColumnBool(voterlistprint.bool02, Size_Item2);
                            if (Size_Item3 > 0) printelement.AddColumnBool(voterlistprint.bool03, Size_Item3);
                            if (Size_Item4 > 0) printelement.AddColumnBool(voterlistprint.bool04, Size_Item4);
                            if (Size_Item5 > 0) printelement.AddColumnBool(voterlistprint.bool05, Size_Item5);

                            // The note column is a blank cell, headed by Text_Item6.
                            if (Size_Comment_Note > 0) printelement.AddColumnText("", Size_Comment_Note);

                            // User text, date and decimal fields all go through AddColumnText,
                            // each gated by its own Size_User width.
                            if (Size_UserText01 > 0) printelement.AddColumnText(voterlistprint.UserText01, Size_UserText01);
                            if (Size_UserText02 > 0) printelement.AddColumnText(voterlistprint.UserText02, Size_UserText02);
                            if (Size_UserText03 > 0) printelement.AddColumnText(voterlistprint.UserText03, Size_UserText03);
                            if (Size_UserText04 > 0) printelement.AddColumnText(voterlistprint.UserText04, Size_UserText04);
                            if (Size_UserText05 > 0) printelement.AddColumnText(voterlistprint.UserText05, Size_UserText05);
                            if (Size_UserText06 > 0) printelement.AddColumnText(voterlistprint.UserText06, Size_UserText06);
                            if (Size_UserText07 > 0) printelement.AddColumnText(voterlistprint.UserText07, Size_UserText07);
                            if (Size_UserText08 > 0) printelement.AddColumnText(voterlistprint.UserText08, Size_UserText08);
                            if (Size_UserText09 > 0) printelement.AddColumnText(voterlistprint.UserText09, Size_UserText09);
                            if (Size_UserText10 > 0) printelement.AddColumnText(voterlistprint.UserText10, Size_UserText10);
                            if (Size_UserText11 > 0) printelement.AddColumnText(voterlistprint.UserText11, Size_UserText11);
                            if (Size_UserText12 > 0) printelement.AddColumnText(voterlistprint.UserText12, Size_UserText12);

                            if (Size_UserDate01 > 0) printelement.AddColumnText(voterlistprint.UserDate01, Size_UserDate01);
                            if (Size_UserDate02 > 0) printelement.AddColumnText(voterlistprint.UserDate02, Size_UserDate02);
                            if (Size_UserDate03 > 0) printelement.AddColumnText(voterlistprint.UserDate03, Size_UserDate03);

                            if (Size_UserDecimal01 > 0) printelement.AddColumnText(voterlistprint.UserDecimal01, Size_UserDecimal01);
                            if (Size_UserDecimal02 > 0) printelement.AddColumnText(voterlistprint.UserDecimal02, Size_UserDecimal02);
                            if (Size_UserDecimal03 > 0) printelement.AddColumnText(voterlistprint.UserDecimal03, Size_UserDecimal03);

                            printelement.AddColumnNewRow();
                        }
                        break;
                    case "staticheaderCustomOptions":
                        // Headings follow the order in which householddetailCustomOptions writes
                        // cells; Name is unconditional, like its body cell.
                        printelement.AddColumnText("Name", Size_Name);
                        if (Size_TBID > 0) printelement.AddColumnText("TB ID", Size_TBID);
                        if (Size_AffidavitNumber > 0) printelement.AddColumnText("Aff #", Size_AffidavitNumber);
                        // The voter number heading comes from context.globalLabel, so context must
                        // be set before this style prints.
                        if (Size_VoterNumber > 0) printelement.AddColumnText(context.globalLabel.Voter_SecOfStVoter.Label, Size_VoterNumber);
                        if (Size_Phone > 0) printelement.AddColumnText("Phone", Size_Phone);
                        if (Size_Party > 0) printelement.AddColumnText("Party", Size_Party);
                        if (Size_Age > 0) printelement.AddColumnText("Age", Size_Age);
                        if (Size_RegDate > 0) printelement.AddColumnText("Reg Date", Size_RegDate);

                        if (Size_Item1 > 0) printelement.AddColumnText(Text_Item1, Size_Item1);
                        if (Size_Item2 > 0) printelement.AddColumnText(Text_Item2, Size_Item2);
                        if (Size_Item3 > 0) printelement.AddColumnText(Text_Item3, Size_Item3);
                        if (Size_Item4 > 0) printelement.AddColumnText(Text_Item4, Size_Item4);
                        if (Size_Item5 > 0) printelement.AddColumnText(Text_Item5, Size_Item5);
                        if (Size_Comment_Note > 0) printelement.AddColumnText(Text_Item6, Size_Comment_Note);

                        // User column headings come from the Label_ fields the caller assigns.
                        if (Size_UserText01 > 0) printelement.AddColumnText(Label_UserText01, Size_UserText01);
                        if (Size_UserText02 > 0) printelement.AddColumnText(Label_UserText02, Size_UserText02);
                        if (Size_UserText03 > 0) printelement.AddColumnText(Label_UserText03, Size_UserText03);
                        if (Size_UserText04 > 0) printelement.AddColumnText(Label_UserText04, Size_UserText04);
                        if (Size_UserText05 > 0) printelement.AddColumnText(Label_UserText05, Size_UserText05);
                        if (Size_UserText06 > 0) printelement.AddColumnText(Label_UserText06, Size_UserText06);
                        if (Size_UserText07 > 0) printelement.AddColumnText(Label_UserText07, Size_UserText07);
                        if (Size_UserText08 > 0) printelement.AddColumnText(Label_UserText08, Size_UserText08);
                        if (Size_UserText09 > 0) printelement.AddColumnText(Label_UserText09, Size_UserText09);
                        if (Size_UserText10 > 0) printelement.AddColumnText(Label_UserText10, Size_UserText10);
                        if (Size_UserText11 > 0) printelement.AddColumnText(Label_UserText11, Size_UserText11);
                        if (Size_UserText12 > 0) printelement.AddColumnText(Label_UserText12, Size_UserText12);

                        if (Size_UserDate01 > 0) printelement.AddColumnText(Label_UserDate01, Size_UserDate01);
                        if (Size_UserDate02 > 0) printelement.AddColumnText(Label_UserDate02, Size_UserDate02);
                        if (Size_UserDate03 > 0) printelement.AddColumnText(Label_UserDate03, Size_UserDate03);

                        if (Size_UserDecimal01 > 0) printelement.AddColumnText(Label_UserDecimal01, Size_UserDecimal01);
                        if (Size_UserDecimal02 > 0) printelement.AddColumnText(Label_UserDecimal02, Size_UserDecimal02);
                        if (Size_UserDecimal03 > 0) printelement.AddColumnText(Label_UserDecimal03, Size_UserDecimal03);

                        printelement.AddColumnNewRow();
                        break;
                    case "TextLine":
                            printelement.AddText(TextLine);
                        break;
                    default:
                        // An unrecognised bodystyle prints nothing and is passed to DisplayWarning
                        // with the style text appended.
                        ExtCore_Util.DisplayWarning(context, "Print Item not found, " + bodystyle);
                        break;
                }
            }
            catch (Exception err)
            {
                // After a failed reconnect during shutdown the exception is rethrown with its
                // original stack trace; otherwise ProcessException receives it and Print returns
                // normally.
                if (context.global.ShutdownRequested_UnableToReconnect == true) { throw; }
                ExtCore_Util.ProcessException(context, err);
            }
        }
        // ==========================================================================
        public void SetSize(int int1, int int2, int int3, int int4, int int5, int int6,
            int int7)
        {
            // Positional mapping: int1 to int5 set the five item widths, int6 the note width and
            // int7 the name width. For example, SetSize(30, 30, 30, 30, 30, 200, 150) gives
            // 30-wide item columns, a 200-wide note and a 150-wide name. The other Size_ fields
            // keep their values, so custom-options columns such as Party stay hidden unless set
            // separately.
            Size_Item1 = int1;
            Size_Item2 = int2;
            Size_Item3 = int3;
            Size_Item4 = int4;
            Size_Item5 = int5;
            Size_Comment_Note = int6;
            Size_Name = int7;
        }
    }
}
