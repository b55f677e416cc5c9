/*
 * Lays out one piece of a printed voter contact list per call. bodystyle chooses the piece: a
 * title, a page break, a rule, the column headings, one voter's barcode-and-contact block, or one
 * cell of a group grid. The public fields supply the data for that piece. A caller fills the
 * fields, sets bodystyle and passes the object to the print element, and a style that matches no
 * case prints nothing. The shared context supplies the voter title and the employer label text.
 */
using System;
using System.Collections.Generic;

using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Barcode_WalkList : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        /// <summary>
        /// The context is kept for Print, which reads the voter title and employer label from it,
        /// so a null context makes the staticheader and bodyVolunteer3 cases throw.
        /// </summary>
        public TrlDesk_PrintObj_Barcode_WalkList(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public decimal ytd;
        public int intColWork;
        public DateTime birthdate;
        public DateTime Regdate;
        public string age;
        public string bodystyle;
        public string email;
        public string emailalt;
        public string Employer;
        public string groupName;
        public string name;
        public string Occupation;
        public string party;
        public string phoneNumber;
        public string phoneNumberalt;
        public string phoneNumbercell;
        public string phoneNumberfax;
        public string phoneNumberwork;
        public string phoneNumberworkfax;
        public string strAddress;
        public string strCityStateZip;
        public string strmemo;
        public string TextLine;
        public string votepercent;
        public string voterid;

        public System.Collections.ArrayList TextLineArray = new System.Collections.ArrayList();

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Voter Contact List");
                    printelement.AddHorizontalRule();
                    break;

                case "pagebreak":
                    printelement.AddNewPage();
                    break;

                case "HorizonalRule":
                    printelement.AddHorizontalRule();
                    break;

                // Prints three rows per voter. The first holds the barcode, name and address. The
                // second holds email and occupation behind a 175-wide spacer, which lines them up
                // past the barcode column. The third holds the employer and a Notes label, and a
                // rule closes the block. email and Occupation must not be null, because Trim is
                // called on them.
                case "bodyVolunteer3":
                    printelement.AddColumnBarCode(voterid, 175);
                    printelement.AddColumnText(name, 150);
                    printelement.AddColumnText(strAddress, 200);
                    printelement.AddColumnText(strCityStateZip, 200);

                    printelement.AddColumnNewRow(20);
                    printelement.AddColumnText("", 175);
                    // A blank or whitespace-only email is replaced in the field itself by a
                    // fill-in line, so the object keeps that line for any later call; Occupation
                    // is handled the same way just below.
                    if (email.Trim() == "") email = "______________________";
                    printelement.AddColumnText(@"Email: " + email, 225);

                    if (Occupation.Trim() == "") Occupation = "______________________________________";
                    printelement.AddColumnText("Occupation: " + Occupation, 360);

                    printelement.AddColumnNewRow(20);
                    // Keeps at most the first eight characters of the employer label, so a
                    // twelve-character label is cut to eight and a five-character one prints
                    // whole.
                    printelement.AddColumnText(context.globalLabel.Voter_Employer.Label.Substring(0, Math.Min(8, context.globalLabel.Voter_Employer.Label.Length)) + ": " + Employer, 350);

                    printelement.AddColumnText("Notes:", 250);

                    printelement.AddColumnNewRow(15);
                    printelement.AddHorizontalRule();
                    break;

                case "bodygroupsnewrow":
                    printelement.AddColumnNewRow(20);
                    break;

                // Draws one cell of a group grid: 115 for the name plus 45 for an unticked box, so
                // each cell is 160 wide. The leading spacer moves the cell to column intColWork. A
                // value of 1 gives 115 + 45 = 160 and 3 gives 345 + 135 = 480, both equal to 160 ×
                // intColWork. A value of 0 or less prints no spacer, so the cell starts at the
                // left edge.
                case "bodygroups":
                    if (intColWork == 1)
                    {
                        printelement.AddColumnText("", (115 * intColWork) + 45);
                    }
                    else if (intColWork > 1)
                    {
                        printelement.AddColumnText("", (115 * intColWork) + (45 * intColWork));
                    }
                    else { }

                    printelement.AddColumnText(groupName, 115);
                    printelement.AddColumnBool(false, 45);

                    break;

                // The 175-wide code heading matches the barcode column width used by
                // bodyVolunteer3, so the headings sit over the voter blocks.
                case "staticheader":
                    printelement.AddColumnText(context.global.VoterTitle + " Code", 175);
                    printelement.AddColumnText(context.global.VoterTitle + " Contact Information", 600);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;

                case "TextLine":
                    printelement.AddText(TextLine);
                    break;
            }
        }

    }
}
