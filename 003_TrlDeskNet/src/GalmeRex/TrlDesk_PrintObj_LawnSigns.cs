using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet {
    /// <summary>
    /// One section of the lawn sign report per Print call; the caller sets bodyStyle and the sign's
    /// fields before each call, and the same object can be refilled and printed again for every
    /// sign.
    /// </summary>
    public class TrlDesk_PrintObj_LawnSigns : ExtDesk_i_PrintIprintable {

        public bool Installed;
        public bool newHeader;

        public decimal decContributions;
        public decimal decContributionTotal;
        public decimal decCost;
        public decimal decCostTotal;
        public decimal decInvoiceTotal;
        public decimal decPaymentTotal;

        public int Status;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        public DateTime DtInstalled;
        public DateTime DtRequested;

        public string address;
        public string Address2;
        public string bodyStyle;
        public string city;
        public string locationname;
        public string note;
        public string sponser;
        public string state;
        public string zip;

        public TrlCore_Context context { get; set; }


        public TrlDesk_PrintObj_LawnSigns(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {

            // Matching is exact and case-sensitive; a bodyStyle that matches no case, null
            // included, prints nothing and throws no error.
            switch (bodyStyle) {

                case "header":
                    printelement.AddText("Lawn Signs Report");
                    printelement.AddHorizontalRule();
                    printelement.AddColumnNewRow();
                    break;

                case "bodyname":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Lawn Sign Sponser: ", 145);
                    printelement.AddColumnText(sponser, 175);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;

                // Prints the date, status and address of a sign without the sponsor line, for use
                // after a "bodyname" section has already printed the sponsor.
                case "bodyaddress":
                    printelement.AddColumnText("Date Requested: ", 112);
                    printelement.AddColumnDate(DtRequested, 115);

                    // Status is cumulative: 1 ticks Requested, 2 also ticks Installed, 3 ticks all
                    // three boxes. Any other value, 0 included, prints all three unticked so the
                    // row keeps the same layout.
                    switch (Status) {
                        case 1:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;
                        
                        case 2:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;

                        case 3:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;

                        default:
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;
                    }

                    // The status columns close their row here, before the address is printed as
                    // free text lines under them.
                    printelement.AddColumnNewRow();
                    printelement.AddText(address);
                    // Address2 is trimmed before the test so a value of spaces only prints no
                    // empty line; a null Address2 throws here, so callers pass an empty string
                    // instead.
                    if (Address2.Trim() != "")
                            printelement.AddText(Address2);
                    // City, state and zip are joined as "city, ST zip"; empty parts still leave
                    // their comma and space in the line.
                    printelement.AddText(city + ", " + state + " " + zip);

                    break;

                case "bodynote":
                    printelement.AddText("Note: " + note);
                    break;

                // Prints the sponsor, the location name and the full status and address block in
                // one section, so it does the work of "bodyname" and "bodyaddress" together and
                // adds the location row.
                case "bodynameandaddress":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Lawn Sign Sponser: ", 145);
                    printelement.AddColumnText(sponser, 175);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("Location Name: ", 145);
                    printelement.AddColumnText(locationname, 175);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("Date Requested: ", 112);
                    printelement.AddColumnDate(DtRequested, 115);

                    // Same cumulative status ticks as in "bodyaddress"; the two switches must be
                    // changed together to keep both layouts the same.
                    switch (Status) {
                        case 1:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;

                        case 2:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;

                        case 3:
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(true, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;

                        default:
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Requested ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Installed ", 75);
                            printelement.AddColumnText("|", 10);
                            printelement.AddColumnBool(false, 24);
                            printelement.AddColumnText("Removed ", 75);
                            break;
                    }

                    printelement.AddColumnNewRow();
                    printelement.AddText(address);
                    // Trimmed before the test for the same reason as above, and a null value
                    // throws in the same way.
                    if (Address2.Trim() != "")
                        printelement.AddText(Address2);
                    printelement.AddText(city + ", " + state + " " + zip);

                    break;

            } //END SWITCH

        } //END PRINT FUNCTION

    } //END CLASS

} //END NAMESPACE
