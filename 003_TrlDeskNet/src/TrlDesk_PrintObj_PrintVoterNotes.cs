/*
 * Draws one piece of a voter notes printout. The piece is chosen by bodystyle. Font styles change
 * the element's font and print nothing. The page break styles start a new page. The notes styles
 * print an address band, one voter row read from VoterCacheNote, a notes label, a log heading and
 * single log lines. Any exception while printing goes to ExtCore_Util.ProcessException, unless the
 * global object reports that shutdown was requested after reconnecting failed; in that case it is
 * rethrown.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_PrintVoterNotes : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }

        public bool SetAddress;
        public bool SetGroups;
        public bool SetIssues;
        public DateTime birthdate;
        public DateTime Regdate;
        public Font FontBold;
        public Font FontNormal;
        /// <summary>
        /// When false, Print turns grid lines off on the element each time it runs, before the
        /// style is applied; nothing here turns them back on.
        /// </summary>
        public bool flgPrintGridlines = true;
        public bool ShowLawnSignOpt = true;
        public int ColumnCount = 3;
        public int ColumnWidth = 250;
        public string age;
        public string bodystyle;
        public string headertext;
        public string name;
        public string Note;
        public string party;
        public string phoneNumber;
        public string strAddress;
        public string strLogLine;
        public string TextGroups;
        public string TextIssues;
        public string TextItem1;
        public string TextItem2;
        public string TextItem3;
        public string TextItem4;
        public string TextItem5;
        public string TextItem6;
        public string TextItem7;
        public string TextLegend1;
        public string TextLegend2;
        public string TextLegend3;
        public string TextLegend4;
        public string TextLine;
        public string votepercent;
        /// <summary>
        /// bodyNotes reads its six values from this object, not from the same-named fields on this
        /// class; a null here raises an exception that the catch in Print handles.
        /// </summary>
        public TrlCore_Cache_Voter_List_Print VoterCacheNote;

        public ArrayList VoterArry = new ArrayList();

        public TrlDesk_PrintObj_PrintVoterNotes(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            try
            {
                // This runs for every style, font and page break pieces included, so grid lines
                // are off before anything is drawn.
                if (!flgPrintGridlines) printelement.AddColumnShowGridLines(false);

                switch (bodystyle)
                {
                    // Each font style sets one fixed font on the element and adds no text.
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
                    case "pagebreak":
                        printelement.AddNewPage();
                        break;
                    // The same as pagebreak except that true is passed to AddNewPage; the element
                    // decides what that flag does.
                    case "pagebreakodd":
                        printelement.AddNewPage(true);
                        break;
                    case "addressforNotes":
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();
                        break;
                    // One voter row of six cells, 730 units wide in all: name 320, party 75, age
                    // 30, registration date 100 (printed as a date), vote percent 55, phone 150,
                    // followed by a row break.
                    case "bodyNotes":
                        printelement.AddColumnText(VoterCacheNote.name, 320);
                        printelement.AddColumnText(VoterCacheNote.party, 75);
                        printelement.AddColumnText(VoterCacheNote.age, 30);
                        printelement.AddColumnDate(VoterCacheNote.Regdate, 100);
                        printelement.AddColumnText(VoterCacheNote.votepercent, 55);
                        printelement.AddColumnText(VoterCacheNote.phoneNumber, 150);
                        printelement.AddColumnNewRow();
                        break;
                    case "LabelNoteNotes":
                        printelement.AddColumnText("Notes:", 60);
                        printelement.AddColumnNewRow();
                        break;
                    case "labelLogNotes":
                        printelement.AddHorizontalRule();
                        printelement.AddText("Log:");
                        break;
                    // Each log line gets a single 755-wide cell and its own row.
                    case "bodyLogLineNotes":
                        printelement.AddColumnText(strLogLine, 755);
                        printelement.AddColumnNewRow();
                        break;
                    case "TextLine":
                        printelement.AddText(TextLine);
                        break;
                    // An unknown bodystyle shows a message box with its name instead of printing.
                    // A null style shows the prefix alone, because concatenating null adds
                    // nothing.
                    default:
                        MessageBox.Show("bodystyle not found:" + bodystyle);
                        break;
                }

            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace. In any other case the exception is
                // reported and Print returns normally, so the engine goes on to the next piece.
                if (((ExtCore_Global)context.global).ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException(context, ex);
            }
        }
    }
}
