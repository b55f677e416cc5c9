/*
 * Prints a voter list from separate calls. The caller sets bodystyle and the matching fields
 * (name, party, age, address, phone, text line or a tuple list), then calls Print for each piece.
 * Most cases open a column row before their cells and leave it open. The next case that calls
 * AddColumnNewRow, such as bodyNewRow or bodyEnd, finishes it. Any exception raised while printing
 * is handed to ExtCore_Util.ProcessException instead of propagating. It is rethrown only when the
 * global shutdown flag is set.
 */
using System;
using System.Collections;
using ExtCore;
using TrlCore;
using ExtDeskNet;
namespace TrlDeskNet {

    public class TrlDesk_PrintObj_VoterList : ExtDesk_i_PrintIprintable {
        /// <summary>
        /// Used by boolcolumn: the number of checkbox cells per row and the total width of each
        /// cell.
        /// </summary>
        public int ColumnCount = 3;
        public int ColumnWidth = 250;

        public DateTime birthdate = DateTime.MinValue;
        public DateTime Regdate = DateTime.MinValue;
        public string name;
        public string party;
        public string age;
        public string votepercent;
        /// <summary>
        /// Not read by Print; boolcolumn reads arraylist instead.
        /// </summary>
        public ArrayList VoterArry = new ArrayList();
        public string TextIssues;
        public string TextGroups;
        public string TextLine;
        public string arraylisttitle = "";
        public string strAddress;
        public string strCityStZip;
        public string phoneNumber;
        public string headertext;
        public bool SetAddress = false;
        public bool SetGroups = false;
        public bool SetIssues = false;

        public string bodystyle;

        public ExtCore_ArrayList arraylist = null;

        public TrlCore_Context context {
            get;
            set;
        }

        public TrlDesk_PrintObj_VoterList(TrlCore_Context context)  {
            this.context = context;
            arraylist = new ExtCore_ArrayList(context);
        }

        public void Print(ExtDesk_i_PrintElement printelement) {
            // Errors from null fields or bad casts, such as a null strAddress hitting Trim, end up
            // in the catch below. Reporting there lets the print run carry on with the next call.
            try {
                switch (bodystyle) {
                case "header":
                    printelement.AddText(context.global.VoterTitle + " List");
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Name", 320);
                    printelement.AddColumnText("Party", 75);
                    printelement.AddColumnText("Age", 30);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "pagebreak":
                    printelement.AddNewPage();
                    break;
                case "bodyAddress":
                    printelement.AddColumnText("Address", 80);
                    printelement.AddColumnText(":", 10);
                    printelement.AddColumnText(strAddress.Trim(), 320);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("City, ST Zip", 80);
                    printelement.AddColumnText(":", 10);
                    printelement.AddColumnText(strCityStZip.Trim(), 320);
                    printelement.AddColumnNewRow();
                    break;
                // Starts with a new row and a rule, so each voter block is separated from the
                // previous one before the name row is written.
                case "bodyName":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText(name, 320);
                    printelement.AddColumnText(party, 75);
                    printelement.AddColumnText(age, 70);
                    printelement.AddColumnNewRow();
                    break;
                // Unlike bodyName, this case adds no separator first and leaves the City, ST Zip
                // row open.
                case "bodyNameandAddress":
                    printelement.AddColumnText(name, 320);
                    printelement.AddColumnText(party, 75);
                    printelement.AddColumnText(age, 70);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Address", 80);
                    printelement.AddColumnText(":", 10);
                    printelement.AddColumnText(strAddress.Trim(), 320);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("City, ST Zip", 80);
                    printelement.AddColumnText(":", 10);
                    printelement.AddColumnText(strCityStZip.Trim(), 320);

                    break;
                // Each phone case opens a row and leaves its label and number cells open. Another
                // cell or a closing call follows on the same row.
                case "bodyPhoneHome":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Home Phone:", 100);
                    printelement.AddColumnText(phoneNumber, 150);
                    break;
                case "bodyPhoneAlt":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Alt Phone:", 100);
                    printelement.AddColumnText(phoneNumber, 150);
                    break;
                case "bodyPhoneCell":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Cell Phone:", 100);
                    printelement.AddColumnText(phoneNumber, 150);
                    break;
                case "bodyPhoneWork":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Work Phone: ", 100);
                    printelement.AddColumnText(phoneNumber, 150);
                    break;
                case "bodyPhoneFax":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Fax Phone:", 100);
                    printelement.AddColumnText(phoneNumber, 150);
                    break;
                case "TextLine":
                    printelement.AddText(TextLine);
                    break;
                case "bodyEnd":
                    printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
                    break;
                case "bodyNewRow":
                    printelement.AddColumnNewRow();
                    break;
                case "boolcolumn":
                    // Prints nothing, not even the title, when arraylist is empty.
                    if (((ArrayList)arraylist).Count > 0) {
                        printelement.AddColumnNewRow();
                        printelement.AddColumnText(arraylisttitle, 75);
                        printelement.AddColumnNewRow();
                        Boolean isverified = false;
                        int colindex = 0;
                        // colindex wraps just before the (ColumnCount + 1)th cell, so with 3
                        // columns, seven tuples give rows of 3, 3 and 1. Each cell is 5 + 25 +
                        // (ColumnWidth - 40) + 10 = ColumnWidth wide: 250 by default, 750 for a
                        // full row. The last row is left open.
                        foreach (ExtCore_Tuple exttuple in (ArrayList)arraylist) {
                            if (colindex == ColumnCount) {
                                colindex = 0;
                                printelement.AddColumnNewRow();
                            }
                            colindex++;

                            // Object2 must hold a boxed bool, otherwise the cast throws and the
                            // catch below handles it.
                            isverified = (Boolean)exttuple.Object2;
                            printelement.AddColumnText("", 5);
                            printelement.AddColumnBool(isverified, 25);

                            printelement.AddColumnText(exttuple.String1, ColumnWidth - 40);
                            printelement.AddColumnText("", 10);
                        }
                    }
                    break;
                }
            } catch (Exception exc) {
                // Rethrows during an unrecoverable shutdown, so the failure is not just reported
                // while the program is closing.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException(context, exc);
            }
        }
    }
}
