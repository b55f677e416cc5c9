/*
 * Draws one piece of a reconciliation report, chosen by bodystyle. The pieces are a title, a
 * section heading with column captions, a transaction row, a section total, the grand total with
 * the ending balance, or a blank row. decimal.MinValue marks an amount that has no value;
 * PrintDecimal turns it into an empty cell of the same width, so rows stay aligned. The column
 * widths are private fields shared by all styles, and Clear resets the text fields and both
 * amounts to the marker.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Reconcile : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }

        public string bodystyle = null;
        public string CheckNumber = null;
        public string Name = null;
        public string SectionType = null;
        public string TransactionDate = null;
        public string TransactionType = null;
        /// <summary>
        /// These defaults mean that a new instance prints blank amount cells until real values are
        /// set.
        /// </summary>
        public decimal UnclearedDepAmt = decimal.MinValue;
        public decimal UnclearedPayAmt = decimal.MinValue;
        public decimal UnclearedTotal = decimal.MinValue;

        /// <summary>
        /// In a body row the cells run 30+94+70+105+256 = 555 before the amounts, and the two
        /// 117-wide amount cells bring the row to 789.
        /// </summary>
        private int intWidthCheckNumber = 105;
        private int intWidthIndent = 30;
        private int intWidthPayee = 256;
        private int intWidthSectionType = 250;
        private int intWidthTransactionDate = 70;
        private int intWidthTransactionType = 94;
        private int intWidthUnclearedDepAmt = 117;
        private int intWidthUnclearedPayAmt = 117;
        public TrlDesk_PrintObj_Reconcile(TrlCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Clear leaves UnclearedTotal and bodystyle unchanged and sets the text fields to "", not
        /// back to their null defaults.
        /// </summary>
        public void Clear()
        {
            CheckNumber = "";
            Name = "";
            SectionType = "";
            TransactionType = "";
            TransactionDate = "";

            UnclearedPayAmt = decimal.MinValue;
            UnclearedDepAmt = decimal.MinValue;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodystyle)
            {
                case "report header":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();

                    // The 16 pt bold font stays set on the element; every other style sets its own
                    // font before drawing.
                    printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                    printelement.AddText(SectionType + " Reconciliation Report");
                    printelement.AddHorizontalRule();
                    printelement.AddColumnNewRow();
                    break;
                case "section header":
                    printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
                    printelement.AddColumnText(SectionType, intWidthSectionType);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", intWidthIndent);
                    printelement.AddColumnText("Type", intWidthTransactionType);
                    printelement.AddColumnText("Date", intWidthTransactionDate);
                    printelement.AddColumnText("Check", intWidthCheckNumber);
                    printelement.AddColumnText("Name", intWidthPayee);
                    // Right-aligns each caption inside its amount column: an empty 66-wide cell
                    // (117-51) comes before " Debit" at 51, and an empty 59-wide cell (117-58)
                    // comes before " Credit" at 58, so each pair fills exactly 117.
                    int intLen = 51;
                    printelement.AddColumnText("", (intWidthUnclearedPayAmt - intLen));
                    printelement.AddColumnText(" Debit", intLen);
                    intLen = 58;
                    printelement.AddColumnText("", (intWidthUnclearedDepAmt - intLen));
                    printelement.AddColumnText(" Credit", intLen);
                    printelement.AddColumnNewRow();
                    break;
                case "body":
                    printelement.Font(ExtDesk_Font.Arial_9pt_Regular);

                    printelement.AddColumnText("", intWidthIndent);
                    printelement.AddColumnText(TransactionType, intWidthTransactionType);
                    printelement.AddColumnText(TransactionDate, intWidthTransactionDate);
                    printelement.AddColumnText(CheckNumber, intWidthCheckNumber);
                    printelement.AddColumnText(Name, intWidthPayee);
                    // Each amount prints as a decimal or as a blank cell of the same width, so a
                    // row with only a debit leaves the credit column empty.
                    PrintDecimal(UnclearedPayAmt, intWidthUnclearedPayAmt, printelement);
                    PrintDecimal(UnclearedDepAmt, intWidthUnclearedDepAmt, printelement);
                    printelement.AddColumnNewRow();
                    break;
                case "section footer":
                    printelement.Font(ExtDesk_Font.Arial_9pt_Bold);

                    printelement.AddColumnText("Total " + SectionType, intWidthSectionType);
                    // The padding is 94+70+105+256+117+117-250-179 = 330 less the length of
                    // SectionType; for "Checks" (6 characters) that gives 324 after the 250-wide
                    // label.
                    intLen = (intWidthTransactionType + intWidthTransactionDate + intWidthCheckNumber + intWidthPayee + intWidthUnclearedDepAmt + intWidthUnclearedPayAmt - intWidthSectionType - 179) - SectionType.Length;
                    printelement.AddColumnText("", intLen);
                    PrintDecimal(UnclearedPayAmt, intWidthUnclearedPayAmt, printelement);
                    PrintDecimal(UnclearedDepAmt, intWidthUnclearedDepAmt, printelement);
                    printelement.AddColumnNewRow();
                    break;
                case "report footer":
                    printelement.Font(ExtDesk_Font.Arial_9pt_Bold);

                    printelement.AddColumnText("Total Uncleared Transactions", intWidthSectionType + intWidthTransactionType);
                    // The padding is 94+70+105+256-250-94+30 = 211 after a 344-wide label
                    // (250+94), so the amounts start at 555, the same offset as in body rows.
                    intLen = (intWidthTransactionType + intWidthTransactionDate + intWidthCheckNumber + intWidthPayee - intWidthSectionType - intWidthTransactionType + 30);
                    printelement.AddColumnText("", intLen);
                    PrintDecimal(UnclearedPayAmt, intWidthUnclearedPayAmt, printelement);
                    PrintDecimal(UnclearedDepAmt, intWidthUnclearedDepAmt, printelement);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("Ending Balance (per bank)", intWidthSectionType);
                    // The padding is 525-250+30 = 305 after the 250-wide label, which again puts
                    // the amounts at 555.
                    intLen = (intWidthTransactionType + intWidthTransactionDate + intWidthCheckNumber + intWidthPayee - intWidthSectionType + 30);
                    printelement.AddColumnText("", intLen);
                    // A negative balance prints as its absolute value under Debit, with Credit
                    // left blank; for example -250.00 prints as 250.00. Zero, a positive value or
                    // the marker goes under Credit. The negation is written back to the field, so
                    // drawing the same instance again takes the else branch.
                    if (UnclearedTotal != decimal.MinValue && UnclearedTotal < 0)
                    {
                        UnclearedTotal = -UnclearedTotal;
                        PrintDecimal(UnclearedTotal, intWidthUnclearedPayAmt, printelement);
                        PrintDecimal(decimal.MinValue, intWidthUnclearedDepAmt, printelement);
                    }
                    else
                    {
                        PrintDecimal(decimal.MinValue, intWidthUnclearedPayAmt, printelement);
                        PrintDecimal(UnclearedTotal, intWidthUnclearedDepAmt, printelement);
                    }
                    printelement.AddColumnNewRow();
                    break;
                case "new line":
                    printelement.AddColumnNewRow();
                    break;
            }
        }
        /// <summary>
        /// Writes an empty cell for the decimal.MinValue marker and a decimal cell otherwise; both
        /// are intWidth wide.
        /// </summary>
        private void PrintDecimal(decimal dec1, int intWidth, ExtDesk_i_PrintElement printelement)
        {
            if (dec1 == decimal.MinValue)
                printelement.AddColumnText("", intWidth);
            else
                printelement.AddColumnDecimal(dec1, intWidth);
        }
    }
}
