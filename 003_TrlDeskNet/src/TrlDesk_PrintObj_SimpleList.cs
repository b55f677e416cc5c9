/*
 * Prints one piece of a voter walking list or contact listing onto a print element, and the string
 * in bodystyle chooses the piece. A caller fills the public fields and sets bodystyle, then calls
 * Print. Print only reads those fields, so whatever they hold when it runs is what appears.
 * Headers, page breaks and rules take no data. The body styles lay out name, party, phones, e-mail
 * and address in fixed-width columns and end each row with AddColumnNewRow.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ExtDeskNet;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_SimpleList : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public DateTime birthdate;
        public DateTime Regdate;
        public string age;
        public string bodystyle;
        public string email;
        public string emailalt;
        public string headertext;
        public string name;
        public string party;
        public string phoneNumber;
        public string phoneNumberalt;
        public string phoneNumbercell;
        public string phoneNumberfax;
        public string phoneNumberwork;
        public string phoneNumberworkfax;
        public string strAddress;
        public string strCityStateZip;
        public string TextLine;
        public string votepercent;

        /// <summary>
        /// Extra free-text lines that the bodyVolunteer layout prints at its end, one AddText call
        /// each. The foreach casts every element to string, so a non-string entry throws
        /// InvalidCastException.
        /// </summary>
        public ArrayList TextLineArray = new ArrayList();

        public TrlDesk_PrintObj_SimpleList(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // The switch compares exactly and case-sensitively. A null bodystyle, a different
            // casing or any unlisted value prints nothing at all.
            switch (bodystyle)
            {

                case "header":
                    printelement.AddText("Voter Walking List");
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

                case "pagebreak":
                    printelement.AddNewPage();
                    break;

                // The label is matched as spelled here, so callers must pass this exact string to
                // get a lone rule.
                case "HorizonalRule":
                    printelement.AddHorizontalRule();
                    break;

                case "bodyAddress":
                    printelement.AddText(strAddress);
                    break;

                // Prints the street address line before the city line, so this style alone gives
                // the full two-line address.
                case "bodyCityStateZip":
                    printelement.AddText(strAddress);
                    printelement.AddText(strCityStateZip);
                    break;

                // Full contact block. A rule comes first, then name, party and main phone in
                // columns of 320, 75 and 150 (545 wide together). The address is joined to the
                // city line with one space.
                case "bodyVolunteer":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText(name, 320);
                    printelement.AddColumnText(party, 75);
                    printelement.AddColumnText(phoneNumber, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddText(strAddress + " " + strCityStateZip);
                    // C# string concatenation treats null as empty, so the e-mail row is skipped
                    // only when both addresses are null or empty. For email "a@b" and emailalt
                    // null the sum is "a@b", and the row prints with an empty alternate label.
                    if ((email + emailalt) != "")
                    {
                        printelement.AddColumnText("E-Mail: " + email, 350);
                        printelement.AddColumnText("Alt E-Mail: " + emailalt, 350);
                        printelement.AddColumnNewRow();
                    }
                    // Same test over the five extra numbers. Any one non-empty value prints the
                    // whole row, whose columns total 160 + 4 × 140 = 720, and blank numbers show
                    // as their labels only.
                    if ((phoneNumberalt + phoneNumbercell + phoneNumberwork + phoneNumberfax + phoneNumberworkfax) != "")
                    {
                        printelement.AddColumnText("Phone - Alt " + phoneNumberalt, 160);
                        printelement.AddColumnText(" Cell " + phoneNumbercell, 140);
                        printelement.AddColumnText(" Work " + phoneNumberwork, 140);
                        printelement.AddColumnText(" Fax " + phoneNumberfax, 140);
                        printelement.AddColumnText(" Work Fax " + phoneNumberworkfax, 140);
                        printelement.AddColumnNewRow();
                    }
                    // Free-text lines come last, after the optional e-mail and phone rows.
                    foreach (string item in TextLineArray)
                    {
                        printelement.AddText(item);
                    }
                    break;

                // Ends any current column row before the rule, then prints the same three columns
                // as bodyVolunteer without the address, e-mail, phone or free-text extras.
                case "bodyName":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText(name, 320);
                    printelement.AddColumnText(party, 75);
                    printelement.AddColumnText(phoneNumber, 150);
                    printelement.AddColumnNewRow();
                    break;

                case "bodyEmail":
                    printelement.AddColumnText("E-Mail: " + email, 350);
                    printelement.AddColumnText("Alt E-Mail: " + emailalt, 350);
                    printelement.AddColumnNewRow();
                    break;
                case "bodyPhone":
                    printelement.AddColumnText("Phone - Alt " + phoneNumberalt, 160);
                    printelement.AddColumnText(" Cell " + phoneNumbercell, 140);
                    printelement.AddColumnText(" Work " + phoneNumberwork, 140);
                    printelement.AddColumnText(" Fax " + phoneNumberfax, 140);
                    printelement.AddColumnText(" Work Fax " + phoneNumberworkfax, 140);
                    printelement.AddColumnNewRow();
                    break;

                // Summary row of name, party, age, registration date through AddColumnDate, vote
                // percent and phone. It is 730 wide in all (320+75+30+100+55+150).
                case "bodyNameMedium":
                    printelement.AddColumnText(name, 320);
                    printelement.AddColumnText(party, 75);
                    printelement.AddColumnText(age, 30);
                    printelement.AddColumnDate(Regdate, 100);
                    printelement.AddColumnText(votepercent, 55);
                    printelement.AddColumnText(phoneNumber, 150);
                    printelement.AddColumnNewRow();
                    break;

                // Captions whose widths match the name row (320, 75, 150), so each caption sits
                // above its name, party and phone column.
                case "staticheader":
                    printelement.AddColumnText("Name", 320);
                    printelement.AddColumnText("Party", 75);
                    printelement.AddColumnText("Home Number", 150);
                    printelement.AddColumnNewRow();
                    break;

                case "TextLine":
                    printelement.AddText(TextLine);
                    break;
            }
        }

    }
}
