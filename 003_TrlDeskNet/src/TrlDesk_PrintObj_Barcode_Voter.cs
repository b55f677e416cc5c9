/*
 * Print object for voter contact and volunteer sheets that include a barcode of the voter id.
 * bodystyle chooses a report header, a page break, a rule, a column header, a free text line, or
 * one of two three-row voter blocks. Callers set bodystyle and the fields that style reads; Print
 * then writes text, columns, barcodes and checkboxes into the given element. The two volunteer
 * styles share their first two rows and differ only in the third.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Barcode_Voter : ExtDesk_i_PrintIprintable
    {
        public decimal ytd;

        public DateTime birthdate;
        public DateTime Regdate;

        public string age;
        public string bodystyle;
        public string email;
        public string emailalt;
        public string Employer;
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

        public TrlCore_Context context { get; set; }

        public ArrayList TextLineArray = new ArrayList();

        public TrlDesk_PrintObj_Barcode_Voter(TrlCore_Context context)
        {
            this.context = context;
        }

        //==============================================

        public void Print(ExtDesk_i_PrintElement printelement)
        {
        
            // An unmatched or null bodystyle adds nothing.
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Voter Contact List");
                    printelement.AddHorizontalRule();
                    break;
               
                case "pagebreak":
                    printelement.AddNewPage();
                    break;

                // The key is matched exactly as spelled here, so callers must pass
                // "HorizonalRule".
                case "HorizonalRule":
                    printelement.AddHorizontalRule();
                    break;
                
                case "bodyVolunteer2":
                    // The barcode is drawn from voterid in a 175-wide column; the 175-wide blank
                    // on the next row and the staticheader's first column keep later text aligned
                    // beside it.
                    printelement.AddColumnBarCode(voterid, 175);
                    printelement.AddColumnText(name, 150);
                    printelement.AddColumnText(strAddress, 200);
                    printelement.AddColumnText(strCityStateZip, 200);

                    printelement.AddColumnNewRow(20);
                    printelement.AddColumnText("", 175);   // Blank
                    // email and Occupation must not be null for these styles, because Trim is
                    // called on them. A blank value is replaced in the field itself by an
                    // underline, so the object keeps the underline afterwards.
                    if (email.Trim() == "")
                        email = "_____________________________";
                    printelement.AddColumnText("Email: " + email, 225);   
                    if (Occupation.Trim() == "")
                        Occupation = "_______________________________________________";
                    printelement.AddColumnText("Occupation: " + Occupation, 375);

                    printelement.AddColumnNewRow(20);
                    printelement.AddColumnText(context.globalLabel.Voter_Employer.Label + ": " + Employer, 350);
                    // YTD prints in the current culture's currency format; the Paid box is always
                    // drawn unchecked and is followed by an Amount label with no value.
                    printelement.AddColumnText("YTD: " + ytd.ToString("c"), 150);
                    printelement.AddColumnText("Paid: ",30);
                    printelement.AddColumnBool(false, 35);   // CheckBox  
                    printelement.AddColumnText("Amount:", 100);

                    // Row heights run 20, 20 and 15 before the closing rule that separates voter
                    // blocks.
                    printelement.AddColumnNewRow(15);
                    printelement.AddHorizontalRule();
                    break; 
                    
                case "bodyVolunteer3":
                    printelement.AddColumnBarCode(voterid, 175);
                    printelement.AddColumnText(name, 150);
                    printelement.AddColumnText(strAddress, 200);
                    printelement.AddColumnText(strCityStateZip, 200);

                    printelement.AddColumnNewRow(20);
                    printelement.AddColumnText("", 175);   // Blank
                    if (email.Trim() == "")
                        email = "_____________________________";
                    printelement.AddColumnText("Email: " + email, 225);    
                    if (Occupation.Trim() == "")
                        Occupation = "_______________________________________________";
                    printelement.AddColumnText("Occupation: " + Occupation, 375);

                    printelement.AddColumnNewRow(20);
                    printelement.AddColumnText(context.globalLabel.Voter_Employer.Label + ": " + Employer, 350);
                    // In this style the third row has the memo and an always-unchecked Checked in
                    // box in place of YTD and Paid.
                    printelement.AddColumnText("Memo: " + strmemo, 250);  
                    printelement.AddColumnText("Checked in: ",90);
                    printelement.AddColumnBool(false, 35);   // CheckBox  

                    printelement.AddColumnNewRow(15);
                    printelement.AddHorizontalRule();
                    break; 
                    
                case "staticheader":
                    // 175 matches the barcode column width of the volunteer styles, and the 600
                    // heading spans the rest.
                    printelement.AddColumnText("Voter Code", 175);
                    printelement.AddColumnText("Voter Contact Information", 600);

                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;

                case "TextLine":
                    printelement.AddText(TextLine);
                break;
               
           
            }
            
        }

    } // end of TrlDesk_PrintObj
}
