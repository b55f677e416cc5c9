/*
 * Fits text into a pixel width using Graphics.MeasureString, with widths compared after
 * Convert.ToInt32 rounding. Truncate shortens one line and ends it with dots.
 * TruncateAtWordBoundary returns the leading part of a text that fits. GetWordWrappedLines calls
 * it repeatedly to split a whole text into lines.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace ExtDeskNet
{
    public class ExtDesk_Graphics
    {
        public static ExtCore.ExtCore_ArrayList GetWordWrappedLines(ExtCore.ExtCore_Context context, Graphics graphics, Font fontWork, int intMaxWidth, string strText)
        {
            ExtCore.ExtCore_ArrayList ary = new ExtCore.ExtCore_ArrayList(context);
            string strWrappedLine;

            // Empty text gives an empty list.
            if (strText.Length == 0)
                return ary;

            while (true)
            {
                strWrappedLine = TruncateAtWordBoundary(graphics, fontWork, intMaxWidth, strText);
                ary.Add(strWrappedLine);
                if (strWrappedLine.Length >= strText.Length)
                {
                    break;
                }
                // Drops the piece just taken and any leading whitespace, then loops; it stops once
                // a piece spans all the remaining text. For "hello world" cut after "hello", the
                // next pass starts at "world".
                strText = strText.Substring(strWrappedLine.Length); //remove wordwrapped portion 
                strText = strText.TrimStart();
            }
            return ary;
        }

        public static string Truncate(Graphics graphics, Font fontWork, int intMaxWidth, string strText)
        {
            SizeF size = graphics.MeasureString(strText, fontWork);
            int intWidth = System.Convert.ToInt32(size.Width);
            if (intWidth <= intMaxWidth)
            {
                return strText;
            }

            // Text that fits is returned unchanged. Otherwise it loses one character at a time
            // until it fits beside the dots, stopping at one character. With a limit of 100 and
            // dots measuring 12, it is cut until it measures 88 or less.
            size = graphics.MeasureString("...", fontWork);
            int intWidthOfDots = System.Convert.ToInt32(size.Width);
            int intWidthAdjusted = intMaxWidth - intWidthOfDots;

            while (intWidth > intWidthAdjusted)
            {
                if (strText.Length < 2)
                {
                    break;
                }
                strText = strText.Substring(0, strText.Length - 1);
                size = graphics.MeasureString(strText, fontWork);
                intWidth = System.Convert.ToInt32(size.Width);
            }

            // Computed strText can be shorter that it could be -- narrow font is the culprit -- so expand wide as possible.

            int intTweek = 0;
            // Appends dots one at a time while the text still fits, at most four, then removes the
            // last one. This leaves the most dots, up to three, that fit.
            while (intWidth <= intMaxWidth)
            {
                strText += ".";

                intTweek++;
                if (intTweek > 3)
                {
                    break;
                }

                size = graphics.MeasureString(strText, fontWork);
                intWidth = System.Convert.ToInt32(size.Width);
            }
            strText = strText.Substring(0, strText.Length - 1);

            return strText;
        }

        /// <summary>
        /// Return the leading portion of the text that fits within the width, broken at a word boundary where possible.
        /// </summary>
        public static string TruncateAtWordBoundary(Graphics graphics, Font fontWork, int intMaxWidth, string strText)
        {
            SizeF size;
            int intI = 0;
            int intLastBreakPoint = 0;
            string strShortenedString = "";

            if (strText.Length == 0)
                return strText;

            // Grows the prefix one character at a time. A newline ends the line at once and is
            // kept in the result, and the first prefix wider than the limit stops the scan.
            for (intI = 1; intI <= strText.Length; intI++)
            {
                strShortenedString = strText.Substring(0, intI);
                if (strShortenedString.Substring(intI - 1, 1) == "\n")
                {
                    return strShortenedString;
                }

                size = graphics.MeasureString(strShortenedString, fontWork);
                if (System.Convert.ToInt32(size.Width) > intMaxWidth)
                {
                    break;
                }
            }
            if (intI > strText.Length)
            {
                return strShortenedString;
            }

            intLastBreakPoint = intI;
            // Scans back from the overflowing character for a space and cuts just before it, so
            // "hello world" overflowing at "hello wo" gives "hello". With no space, or only one at
            // the start, intI reaches 0 and the line is cut after the last character that fit.
            for (intI = intLastBreakPoint; intI >= 1; intI--)
            {
                int intJ = intI - 1;
                if (strShortenedString.Substring(intJ, 1) == " ")
                {
                    intI--;
                    break;
                }
            }

            // Word too long to be on one line, chinese character as example, have to arbitrarily break it up since there is no space, so
            // break it at the last character that fits
            if (intI == 0)
            {
                intI = intLastBreakPoint - 1;
            }
            strShortenedString = strText.Substring(0, intI);
            return strShortenedString;
        }
    }
}
