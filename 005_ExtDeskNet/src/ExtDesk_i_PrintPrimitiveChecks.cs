/*
 * Prints a check by drawing its date, amount in words, numeric amount, payee, payer, bank, memo
 * and check number at fixed offsets from a starting point. Draw shifts that point by the check
 * item's own values, picks a vertical slot and a layout from the item's Format code, and passes
 * control to one of five private layout methods. Each layout method is a fixed run of DrawString
 * calls. They all set the print engine's PrintFont property between its Arial sizes and leave it
 * at whatever size they set last, so the font of a later block can depend on which earlier blocks
 * were shown. The reported width comes from the check item when the object is built, and the
 * reported height is always zero.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Printing;

using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Print primitive for one check item. It keeps the item and the context that the
    /// amount-in-words helper needs.
    /// </summary>
    public class ExtDesk_i_PrintPrimitiveChecks : ExtDesk_i_PrintIPrintPrimitive
    {
        /// <summary>
        /// Passed to ExtCore_Util.GetSpellNumber each time a layout writes the amount out in words.
        /// </summary>
        public ExtCore_Context context { get; set; }
        /// <summary>
        /// Source of every printed value, and of the Format, FormatCheckPosition and Show* values
        /// that choose the layout and the optional blocks.
        /// </summary>
        private ExtDesk_i_Draw_CheckItem CheckItems;
        /// <summary>
        /// Copied from the item in the constructor, so later changes to the item's height are not
        /// seen here; CalculateHeight does not read it.
        /// </summary>
        private int intHeight;
        /// <summary>
        /// Copied from the item in the constructor and returned unchanged by CalculateWidth.
        /// </summary>
        private int intWidth;

        /// <summary>
        /// Stores the context and the item and takes a one-time copy of the item's size; nothing is
        /// drawn or measured here.
        /// </summary>
        public ExtDesk_i_PrintPrimitiveChecks( ExtCore_Context context, ExtDesk_i_Draw_CheckItem drawcheckitem )
        {
            this.context = context;
            this.CheckItems = drawcheckitem;
            this.intWidth = drawcheckitem.Width;
            this.intHeight = drawcheckitem.Height;
        }
        /// <summary>
        /// Reports zero whatever the item holds, so the engine gets no vertical extent from this
        /// primitive.
        /// </summary>
        public float CalculateHeight( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            float floatDesiredHeight = 0;
            return floatDesiredHeight;
        }
        /// <summary>
        /// Returns the width captured in the constructor; the engine and graphics arguments are not
        /// read.
        /// </summary>
        public float CalculateWidth( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            return this.intWidth;
        }

        /// <summary>
        /// Finds the check's top-left point and sends it to one layout. The incoming point is
        /// shifted first by the item's values, then by a slot or format offset. For example, with
        /// Format 1 and a vertical position of 50 after the item shift, three checks are drawn at
        /// 50, 385 and 720.
        /// </summary>
        public void Draw( ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds )
        {
            // The item's Y value is added to the horizontal position and its X value to the
            // vertical one, before any slot or format offset.
            floatxPos += CheckItems.Y ;
            floatyPos += CheckItems.X ;

            // Formats 7 and 8 place a single check in one of three stacked slots chosen by
            // FormatCheckPosition. Slot 1 adds nothing, 2 adds 351 and 3 adds 702 to the vertical
            // position. Any other value throws ExtCore_Exception before anything is drawn.
            if( this.CheckItems.Format==7 || this.CheckItems.Format==8 )
            {
                if( this.CheckItems.FormatCheckPosition==1 )              
                    floatyPos += 0;
                else if( this.CheckItems.FormatCheckPosition==2 )              
                    floatyPos += 351;
                else if( this.CheckItems.FormatCheckPosition==3 )              
                    floatyPos += 702;
                else
                    throw new ExtCore_Exception(null,"C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_i_PrintPrimitiveChecks.CS","Draw",53);
            }



            //Old Format
            if( this.CheckItems.Format==7 )
            {
                // Format 7 prints the name on check on the numeric-amount row and writes the memo
                // with no label.
                Draw_Deluxe_DLA104(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
            }
            else if( this.CheckItems.Format==8 )
            {
                // Format 8 uses the same rear layout as format 4, placed at the slot chosen above
                // instead of at a fixed 335.
                Draw_Format2(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
            }
            //New Format
            else
            {
                //Bottom
                if( this.CheckItems.Format==1 )
                {
                    // Format 1 draws the same item three times with the general layout, 335 units
                    // apart, starting at the unshifted position.
                    floatyPos += 0;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                    floatyPos += 335;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                    floatyPos += 335;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
                //Top Front
                else if( this.CheckItems.Format==6 )
                {
                    //Deluxe Top Perforation 8106-4
                    floatyPos += 0;
                    // Format 6 draws the top-perforation layout at the unshifted position.
                    Draw_Top_Deluxe81064(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
                //Top Rear
                else if( this.CheckItems.Format==5 )
                {
                    floatyPos += 0;
                    // Format 5 draws the top version of the rear layout at the unshifted position.
                    Draw_Top_Format2(printengine, floatyPos, floatxPos, graphics, rectangleBounds);

                }

                //Top Bottom
                else if( this.CheckItems.Format==2 )
                {
                    // Format 2 draws one general-layout check 335 units down.
                    floatyPos += 335;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
                //Bottom Rear
                else if( this.CheckItems.Format==4 )
                {
                    // Format 4 draws one rear-layout check 335 units down.
                    floatyPos += 335;
                    Draw_Format2(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
                //Bottom Front Only
                else if( this.CheckItems.Format==3 )
                {
                    // Format 3 draws one general-layout check 735 units down.
                    floatyPos += 735;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
                //Middle Position
                else
                {
                    // Any code not handled above, including 0 or a negative value, falls back to
                    // one general-layout check at the unshifted position.
                    floatyPos += 0;
                    Draw_General(printengine, floatyPos, floatxPos, graphics, rectangleBounds);
                }
            }
        }

        /// <summary>
        /// Layout for format 7. The date and check number are in Arial 12 at the right, the numeric
        /// amount and name on check share the y+80 row, and the amount in words is at y+115. Payer,
        /// bank, memo and payee address are optional blocks. Every field sits at a fixed offset
        /// from the point passed in.
        /// </summary>
        private void Draw_Deluxe_DLA104(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            printengine.PrintFont = printengine.PrintFont_Arial12;
            // MM/dd/yyyy is a custom pattern. The slashes are replaced by the current culture's
            // date separator, so the output is not always slash-separated.
            graphics.DrawString(CheckItems.CheckDate.ToString("MM/dd/yyyy"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 655, floatyPos + 32, new StringFormat());

            printengine.PrintFont = printengine.PrintFont_Arial10;
            decimal dblAmount3 = CheckItems.CheckAmount;
            // The words come from ExtCore_Util.GetSpellNumber with the stored context and are
            // padded with five asterisks on each side.
            string strAmount3 = "*****" + ExtCore_Util.GetSpellNumber( context, dblAmount3 ) + "*****";
            graphics.DrawString(strAmount3, printengine.PrintFont, printengine.PrintBrush, floatxPos + 10, floatyPos + 115, new StringFormat());

            // Three asterisks go before the number. The '###,###,###.00' pattern groups thousands
            // and always shows two decimals, so 1234.5 prints as ***1,234.50.
            graphics.DrawString("***" + CheckItems.CheckAmount.ToString("###,###,###.00"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 655, floatyPos + 80, new StringFormat());

            // The name on check shares the y+80 row with the numeric amount but sits at the left,
            // at x+70.
            graphics.DrawString(CheckItems.CheckNameOnCheck, printengine.PrintFont, printengine.PrintBrush, floatxPos + 70, floatyPos + 80, new StringFormat());


            //Payer's Address
            if( CheckItems.ShowPayerName )
            {
                // The payer name, street and city lines stack 15 units apart at x+40 near the top,
                // in the Arial 10 font left set by the amount lines.
                graphics.DrawString(CheckItems.PayerName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.PayerStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.PayerCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 35, new StringFormat());
            }

            //Bank's Address
            if( CheckItems.ShowBankName )
            {
                // The bank lines switch to Arial 8 and leave it set. This order matters: the memo
                // below prints in Arial 8 when this block runs and in Arial 10 when it does not.
                printengine.PrintFont = printengine.PrintFont_Arial8;
                graphics.DrawString(CheckItems.BankName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.BankAddress, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.BankCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 35, new StringFormat());
            }

            if( CheckItems.ShowCheckMemo )
            {
                // The memo has no label and uses whichever font is current at this point.
                graphics.DrawString(CheckItems.CheckMemo, printengine.PrintFont, printengine.PrintBrush, floatxPos + 35, floatyPos + 223, new StringFormat());
            }

            if( CheckItems.ShowCheckNumber )
            {
                // Arial 12 for the check number at the top right; the font stays at 12 afterwards
                // unless the payee block resets it.
                printengine.PrintFont = printengine.PrintFont_Arial12;
                graphics.DrawString(CheckItems.CheckNumber, printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 5, new StringFormat());
            }

            //Go to Payee's Address
            if( CheckItems.ShowPayeeAddress )
            {
                // The font is set back to Arial 10 here because the check-number block may have
                // left it at 12.
                printengine.PrintFont = printengine.PrintFont_Arial10;
                graphics.DrawString(CheckItems.PayeeName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 160, new StringFormat());
                graphics.DrawString(CheckItems.PayeeStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 175, new StringFormat());

                // PayeeStreet2 must not be null, because Trim is called on it. If it is empty or
                // only spaces, the city line moves up into its row. Otherwise street 2 and city
                // take the next two 15-unit rows.
                if( CheckItems.PayeeStreet2.Trim()=="" )
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 190, new StringFormat());
                else
                {
                    graphics.DrawString(CheckItems.PayeeStreet2, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 190, new StringFormat());
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 205, new StringFormat());
                }
            }
        }

        /// <summary>
        /// Rear-style layout used by formats 4 and 8. It draws no name on check, and the date,
        /// numeric amount and labelled memo all share the y+105 row. Everything is Arial 10 except
        /// the bank block (Arial 8) and the check number (Arial 12).
        /// </summary>
        private void Draw_Format2(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            printengine.PrintFont = printengine.PrintFont_Arial10;
            // The date sits at x+540 on the y+105 row, left of the numeric amount at x+655.
            graphics.DrawString(CheckItems.CheckDate.ToString("MM/dd/yyyy"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 540, floatyPos + 105, new StringFormat());
            decimal dblAmount3 = CheckItems.CheckAmount;
            // The amount in words is built the same way as in the other layouts and is drawn
            // lower, at x+45, y+135.
            string strAmount3 = "*****" + ExtCore_Util.GetSpellNumber( context, dblAmount3 ) + "*****";
            graphics.DrawString(strAmount3, printengine.PrintFont, printengine.PrintBrush, floatxPos + 45, floatyPos + 135, new StringFormat());
            graphics.DrawString("***" + CheckItems.CheckAmount.ToString("###,###,###.00"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 655, floatyPos + 105, new StringFormat());


            //Payer's Address
            if( CheckItems.ShowPayerName )
            {
                graphics.DrawString(CheckItems.PayerName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.PayerStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.PayerCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 35, new StringFormat());
            }

            //Bank's Address
            if( CheckItems.ShowBankName )
            {
                // The bank lines switch to Arial 8; the memo block below sets its own font, so the
                // bank block does not change the memo's size here.
                printengine.PrintFont = printengine.PrintFont_Arial8;
                graphics.DrawString(CheckItems.BankName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.BankAddress, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.BankCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 35, new StringFormat());
            }

            if( CheckItems.ShowCheckMemo )
            {
                // The memo resets Arial 10 itself and gets a 'Memo: ' label. It sits at the left
                // of the y+105 row shared with the date and amount.
                printengine.PrintFont = printengine.PrintFont_Arial10;
                graphics.DrawString("Memo: " + CheckItems.CheckMemo, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 105, new StringFormat());
            }

            if( CheckItems.ShowCheckNumber )
            {
                printengine.PrintFont = printengine.PrintFont_Arial12;
                // The check number is in Arial 12 at the top right, at the same place as in every
                // other layout.
                graphics.DrawString(CheckItems.CheckNumber, printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 5, new StringFormat());
            }

            //Go to Payee's Address
            if( CheckItems.ShowPayeeAddress )
            {
                // The payee block starts at y+185 at x+40, with rows 15 units apart.
                printengine.PrintFont = printengine.PrintFont_Arial10;
                graphics.DrawString(CheckItems.PayeeName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 185, new StringFormat());
                graphics.DrawString(CheckItems.PayeeStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 200, new StringFormat());

                // Same blank-street rule: a whitespace-only PayeeStreet2 lets the city line take
                // row y+215. Otherwise street 2 takes y+215 and city takes y+230.
                if( CheckItems.PayeeStreet2.Trim()=="" )
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 215, new StringFormat());
                else
                {
                    graphics.DrawString(CheckItems.PayeeStreet2, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 215, new StringFormat());
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 230, new StringFormat());
                }
            }
        }

        /// <summary>
        /// Layout used by formats 1, 2 and 3 and by any unrecognised format. The date and check
        /// number are in Arial 12 at x+675, the numeric amount and name on check share the y+90
        /// row, and the amount in words is at y+115. The payee block starts at y+185 and the memo
        /// is lowest, at y+258.
        /// </summary>
        private void Draw_General(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            printengine.PrintFont = printengine.PrintFont_Arial12;
            graphics.DrawString(CheckItems.CheckDate.ToString("MM/dd/yyyy"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 30, new StringFormat());

            printengine.PrintFont = printengine.PrintFont_Arial10;
            decimal dblAmount3 = CheckItems.CheckAmount;
            // The words are padded with five asterisks on each side and drawn at x+45.
            string strAmount3 = "*****" + ExtCore_Util.GetSpellNumber( context, dblAmount3 ) + "*****";
            graphics.DrawString(strAmount3, printengine.PrintFont, printengine.PrintBrush, floatxPos + 45, floatyPos + 115, new StringFormat());

            graphics.DrawString("***" + CheckItems.CheckAmount.ToString("###,###,###.00"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 655, floatyPos + 90, new StringFormat());
            // The name on check shares the y+90 row with the numeric amount and sits at x+45,
            // under the left edge of the words line.
            graphics.DrawString(CheckItems.CheckNameOnCheck, printengine.PrintFont, printengine.PrintBrush, floatxPos + 45, floatyPos + 90, new StringFormat());

            //Payer's Address
            if( CheckItems.ShowPayerName )
            {
                graphics.DrawString(CheckItems.PayerName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.PayerStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.PayerCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 35, new StringFormat());
            }

            //Bank's Address
            if( CheckItems.ShowBankName )
            {
                // The bank lines switch to Arial 8 and leave it set for the memo line that
                // follows.
                printengine.PrintFont = printengine.PrintFont_Arial8;
                graphics.DrawString(CheckItems.BankName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.BankAddress, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.BankCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 35, new StringFormat());
            }

            if( CheckItems.ShowCheckMemo )
            {
                // The memo uses whichever font is current: Arial 8 if the bank block ran,
                // otherwise Arial 10. It has no label.
                graphics.DrawString(CheckItems.CheckMemo, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 258, new StringFormat());
            }

            if( CheckItems.ShowCheckNumber )
            {
                printengine.PrintFont = printengine.PrintFont_Arial12;
                graphics.DrawString(CheckItems.CheckNumber, printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 5, new StringFormat());
            }

            //Go to Payee's Address
            if( CheckItems.ShowPayeeAddress )
            {
                printengine.PrintFont = printengine.PrintFont_Arial10;
                // The payee rows start at y+185, 15 units apart, in Arial 10 reset above.
                graphics.DrawString(CheckItems.PayeeName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 185, new StringFormat());
                graphics.DrawString(CheckItems.PayeeStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 200, new StringFormat());

                // A blank or whitespace-only second street moves the city line up to y+215;
                // otherwise city drops to y+230.
                if( CheckItems.PayeeStreet2.Trim()=="" )
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 215, new StringFormat());
                else
                {
                    graphics.DrawString(CheckItems.PayeeStreet2, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 215, new StringFormat());
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 230, new StringFormat());
                }
            }
        }

        /// <summary>
        /// Format 6 layout. It has the same fields and the same font sequence as the general
        /// layout. The numeric amount and name on check are on the y+95 row, and the words and name
        /// start at x+60. The payee block starts higher, at y+150, and the memo is at y+228.
        /// </summary>
        private void Draw_Top_Deluxe81064(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            //Deluxe Top Perforation 8106
            printengine.PrintFont = printengine.PrintFont_Arial12;
            graphics.DrawString(CheckItems.CheckDate.ToString("MM/dd/yyyy"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 30, new StringFormat());

            printengine.PrintFont = printengine.PrintFont_Arial10;
            decimal dblAmount3 = CheckItems.CheckAmount;
            string strAmount3 = "*****" + ExtCore_Util.GetSpellNumber( context, dblAmount3 ) + "*****";
            // The padded amount in words starts at x+60, y+115.
            graphics.DrawString(strAmount3, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 115, new StringFormat());

            graphics.DrawString("***" + CheckItems.CheckAmount.ToString("###,###,###.00"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 655, floatyPos + 95, new StringFormat());

            // The name on check is on the y+95 row at x+60, opposite the numeric amount at x+655.
            graphics.DrawString(CheckItems.CheckNameOnCheck, printengine.PrintFont, printengine.PrintBrush, floatxPos + 60, floatyPos + 95, new StringFormat());


            //Payer's Address
            if( CheckItems.ShowPayerName )
            {
                graphics.DrawString(CheckItems.PayerName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.PayerStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.PayerCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 35, new StringFormat());
            }

            //Bank's Address
            if( CheckItems.ShowBankName )
            {
                // The bank lines switch to Arial 8 and leave it set, so the memo below prints in
                // Arial 8 when this block runs.
                printengine.PrintFont = printengine.PrintFont_Arial8;
                graphics.DrawString(CheckItems.BankName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.BankAddress, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.BankCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 35, new StringFormat());
            }

            if( CheckItems.ShowCheckMemo )
            {
                // The memo has no label and uses whichever font is current at this point.
                graphics.DrawString(CheckItems.CheckMemo, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 228, new StringFormat());
            }

            if( CheckItems.ShowCheckNumber )
            {
                printengine.PrintFont = printengine.PrintFont_Arial12;
                graphics.DrawString(CheckItems.CheckNumber, printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 5, new StringFormat());
            }

            //Go to Payee's Address
            if( CheckItems.ShowPayeeAddress )
            {
                printengine.PrintFont = printengine.PrintFont_Arial10;
                // The payee block sits at x+40 from y+150, rows 15 units apart.
                graphics.DrawString(CheckItems.PayeeName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 150, new StringFormat());
                graphics.DrawString(CheckItems.PayeeStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 165, new StringFormat());

                // A whitespace-only second street lets the city line take y+180; otherwise street
                // 2 is at y+180 and city at y+195.
                if( CheckItems.PayeeStreet2.Trim()=="" )
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 180, new StringFormat());
                else
                {
                    graphics.DrawString(CheckItems.PayeeStreet2, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 180, new StringFormat());
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 195, new StringFormat());
                }
            }
        }

        /// <summary>
        /// Format 5 layout. Like the rear layout, it draws no name on check and labels the memo.
        /// The amount in words sits above the date row: words at y+85, then the date (x+530) and
        /// numeric amount (x+645) at y+125. The payee block starts at y+145 and the memo is at
        /// y+200.
        /// </summary>
        private void Draw_Top_Format2(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            printengine.PrintFont = printengine.PrintFont_Arial10;
            graphics.DrawString(CheckItems.CheckDate.ToString("MM/dd/yyyy"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 530, floatyPos + 125, new StringFormat());
            decimal dblAmount3 = CheckItems.CheckAmount;
            string strAmount3 = "*****" + ExtCore_Util.GetSpellNumber( context, dblAmount3 ) + "*****";
            // The padded amount in words is drawn first on the page, at x+45, y+85.
            graphics.DrawString(strAmount3, printengine.PrintFont, printengine.PrintBrush, floatxPos + 45, floatyPos + 85, new StringFormat());
            graphics.DrawString("***" + CheckItems.CheckAmount.ToString("###,###,###.00"), printengine.PrintFont, printengine.PrintBrush, floatxPos + 645, floatyPos + 125, new StringFormat());


            //Payer's Address
            if( CheckItems.ShowPayerName )
            {
                graphics.DrawString(CheckItems.PayerName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.PayerStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.PayerCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 35, new StringFormat());
            }

            //Bank's Address
            if( CheckItems.ShowBankName )
            {
                printengine.PrintFont = printengine.PrintFont_Arial8;
                graphics.DrawString(CheckItems.BankName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 5, new StringFormat());
                graphics.DrawString(CheckItems.BankAddress, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 20, new StringFormat());
                graphics.DrawString(CheckItems.BankCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 425, floatyPos + 35, new StringFormat());
            }

            if( CheckItems.ShowCheckMemo )
            {
                // The memo resets Arial 10 and adds the 'Memo: ' label, so its size does not
                // depend on the bank block.
                printengine.PrintFont = printengine.PrintFont_Arial10;
                graphics.DrawString("Memo: " + CheckItems.CheckMemo, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 200, new StringFormat());
            }

            if( CheckItems.ShowCheckNumber )
            {
                printengine.PrintFont = printengine.PrintFont_Arial12;
                graphics.DrawString(CheckItems.CheckNumber, printengine.PrintFont, printengine.PrintBrush, floatxPos + 675, floatyPos + 5, new StringFormat());
            }

            //Go to Payee's Address
            if( CheckItems.ShowPayeeAddress )
            {
                printengine.PrintFont = printengine.PrintFont_Arial10;
                // The payee rows start at y+145, 15 units apart.
                graphics.DrawString(CheckItems.PayeeName, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 145, new StringFormat());
                graphics.DrawString(CheckItems.PayeeStreet1, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 160, new StringFormat());

                // A whitespace-only second street moves the city line up to y+175; otherwise city
                // is at y+190.
                if( CheckItems.PayeeStreet2.Trim()=="" )
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 175, new StringFormat());
                else
                {
                    graphics.DrawString(CheckItems.PayeeStreet2, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 175, new StringFormat());
                    graphics.DrawString(CheckItems.PayeeCityStateZip, printengine.PrintFont, printengine.PrintBrush, floatxPos + 40, floatyPos + 190, new StringFormat());
                }
            }
        }
    }
}
