/*
 * Static helpers for System.Drawing.Size values: clamping to bounds, taking the larger of two
 * sizes on each axis, padding, and converting to and from a "width,height" text form. Size is a
 * struct, so each method changes its own copy of the argument and returns it, and callers must use
 * the returned value. The context argument is read only by Parse, which passes it to the abend
 * routine on bad input.
 */
using System;
using System.Drawing;

namespace ExtCore
   {
   public class ExtCore_Size
      {
      #region Public Data
      public ExtCore_Context context;
      #endregion Public Data
      #region Constructors and Destructors
      public ExtCore_Size(ExtCore_Context context)
         {
         this.context = context;
         }
      #endregion Constructors and Destructors

      #region Public Methods
      /// <summary>
      /// Max is applied before min, so when a min exceeds its max the min wins: width 50 with min
      /// 80 and max 60 becomes 60, then 80.
      /// </summary>
      public static Size EnsureWithinMinMaxConstraints(ExtCore_Context context, Size sizeObj, Size sizeMin, Size sizeMax)
         {
         if (sizeObj.Width > sizeMax.Width)
            {
            sizeObj.Width = sizeMax.Width;
            }

         if (sizeObj.Height > sizeMax.Height)
            {
            sizeObj.Height = sizeMax.Height;
            }

         if (sizeObj.Width < sizeMin.Width)
            {
            sizeObj.Width = sizeMin.Width;
            }

         if (sizeObj.Height < sizeMin.Height)
            {
            sizeObj.Height = sizeMin.Height;
            }

         return sizeObj;
         }

      /// <summary>
      /// Works per axis, so the result can match neither input: (10,40) and (30,20) give (30,40).
      /// </summary>
      public static Size GetMaximum(ExtCore_Context context, Size size1, Size size2)
         {
         Size sizeMax = size1;

         if (size2.Width > sizeMax.Width)
            {
            sizeMax.Width = size2.Width;
            }

         if (size2.Height > sizeMax.Height)
            {
            sizeMax.Height = size2.Height;
            }

         return sizeMax;
         }

      /// <summary>
      /// Each pad is added once to its dimension, not once per side, and a negative pad shrinks the
      /// size.
      /// </summary>
      public static System.Drawing.Size GetPadded(ExtCore_Context context, Size sizeSource, int intPadX, int intPadY)
         {
         int intWidth = sizeSource.Width + intPadX;
         int intHeight = sizeSource.Height + intPadY;
         System.Drawing.Size sizeObj = new Size(intWidth, intHeight);
         return sizeObj;
         }

      public static Size Parse(ExtCore_Context context, string strValue)
         {
         Size sizeObj;

         sizeObj = new Size();

         char[] seps = { ',' };

         // "1,2" is the shortest text that holds two numbers and a comma, so anything under three
         // characters is reported as invalid.
         if (strValue.Length < 3)
            {
            ExtCore_Util.Abend_InvalidValue_Parse(context, ExtCore_Debug.GetSourceLoc(), strValue);
            }

         string[] data = strValue.Split(seps);

         // Split must give exactly two parts, so "1,2,3" and "12" are both reported as invalid.
         if (data.Length != 2)
            {
            ExtCore_Util.Abend_InvalidValue_Parse(context, ExtCore_Debug.GetSourceLoc(), strValue);
            }

         // int.Parse accepts surrounding whitespace and a leading sign, so "10, -5" gives width 10
         // and height -5.
         sizeObj.Width = int.Parse(data[0]);
         sizeObj.Height = int.Parse(data[1]);

         return sizeObj;
         }

      /// <summary>
      /// Writes the comma form that Parse reads, with no spaces, so ordinary values survive a round
      /// trip.
      /// </summary>
      public static string ToString(Size size)
         {
         return
             (string.Format("{0},{1}", size.Width, size.Height));
         }

      /// <summary>
      /// Only caps from above and has no lower bound, so a negative width passes through unchanged.
      /// </summary>
      public static Size Trim(ExtCore_Context context, Size sizeObj, int intMaxWidth, int intMaxHeight)
         {
         if (sizeObj.Width > intMaxWidth)
            {
            sizeObj.Width = intMaxWidth;
            }

         if (sizeObj.Height > intMaxHeight)
            {
            sizeObj.Height = intMaxHeight;
            }

         return sizeObj;
         }

      public static Size Trim(ExtCore_Context context, Size sizeObj, Size sizeMax)
         {
         return (Trim(context, sizeObj, sizeMax.Width, sizeMax.Height));
         }
      #endregion Public Methods
      }
   }
