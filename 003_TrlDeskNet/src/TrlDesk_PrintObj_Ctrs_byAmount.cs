/*
 * Prints a contribution report grouped by contributor. "header" writes the title with the amount
 * range and dates. "contributor" writes one contributor's name and address block, then a small
 * table of their amount, employer, occupation and phone. "body" only starts a new column row, and
 * "footer" writes the report total. bodystyle chooses the part, and null or other values print
 * nothing. decVoterAmount is the contributor's own amount, while decAmount is printed only by the
 * footer, as the report total.
 */
using ExtDeskNet;
using System;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_byAmount : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            string text = this.bodystyle;
            if (text == null)
            {
                return;
            }
            if (!(text == "header"))
            {
                if (!(text == "contributor"))
                {
                    if (!(text == "body"))
                    {
                        if (!(text == "footer"))
                        {
                            return;
                        }
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRuleHeight(3f);
                        printelement.AddColumnText("", 200);
                        printelement.AddColumnText("Total Report Amount", 125);
                        printelement.AddColumnNewRow();
                        printelement.AddColumnText("", 200);
                        printelement.AddColumnDecimal(this.decAmount, 100);
                        return;
                    }
                    else
                    {
                        printelement.AddColumnNewRow();
                        return;
                    }
                }
                else
                {
                    printelement.AddHorizontalRuleHeight(3f);
                    printelement.AddText(this.ContributorName);
                    printelement.AddText(this.Street);
                    // Street2 is skipped only when it is exactly the empty string; a null value is
                    // not equal to "" and is still passed to AddText.
                    if (this.Street2 != "")
                    {
                        printelement.AddText(this.Street2);
                    }
                    printelement.AddText(this.cityStateZip);
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Amount", 80);
                    // The employer heading comes from the context's employer label rather than
                    // fixed text, so the context must be set. Headings and values use the same
                    // 80/150/150/150 widths, so each value sits under its heading.
                    printelement.AddColumnText(this.context.globalLabel.Voter_Employer.Label, 150);
                    printelement.AddColumnText("Occupation", 150);
                    printelement.AddColumnText("Phone Number", 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(this.decVoterAmount, 80);
                    printelement.AddColumnText(this.employer, 150);
                    printelement.AddColumnText(this.occupation, 150);
                    printelement.AddColumnText(this.phoneNumber, 150);
                    printelement.AddColumnNewRow();
                    return;
                }
            }
            else
            {
                // strAmountRange is placed straight before "- ", so a range text "over 100 " gives
                // "Totals over 100 - " followed by the two short-format dates.
                printelement.AddText("Contribution Report by Contributor Totals " + this.strAmountRange + "- " + this.dtBegin.ToString("d") + " to " + this.dtEnd.ToString("d"));
                return;
            }
        }

        public TrlDesk_PrintObj_Ctrs_byAmount(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public bool deposited;

        public decimal decAmount;

        public decimal decVoterAmount;

        public int ContributorId;

        public int Id;

        public DateTime date;

        public DateTime dtBegin;

        public DateTime dtEnd;

        public string bodystyle;

        public string checknumber;

        public string cityStateZip;

        public string ContributorName;

        public string election;

        public string employer;

        public string occupation;

        public string phoneNumber;

        public string strAmountRange;

        public string Street;

        public string Street2;
    }
}
