/*
 * Checks a spreadsheet-style import before it runs: it checks how source columns are mapped to
 * target fields, and it checks each row's values by field type. Every problem becomes an "ERROR:"
 * or "WARNING:" line in a shared StringBuilder, and the caller passes in a running counter and an
 * alert flag that are raised for each problem. The column-level checks flush the buffer to a
 * writer or log builder at once through ErrWarnMessageToFile. The per-value checks only bump the
 * counter and flag through AdjustErrWarnStats, so their lines stay in the buffer until a later
 * flush writes and clears it.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Text;
using System.IO;
using TrlCore;
using System.Linq;

namespace TrlDeskNet
{
   /// <summary>
   /// All checks are static and take their context as a parameter, so an instance only carries the
   /// context given to its constructor.
   /// </summary>
   public class TrlDesk_Util_Import
   {
      public                              TrlCore_Context                           context                    { get; set; }
      public TrlDesk_Util_Import(TrlCore_Context context)
      {
         this.context = context;
      }

      /// <summary>
      /// Counts one problem and raises the alert flag but leaves the message in the caller's
      /// buffer, unlike ErrWarnMessageToFile, which also writes the buffer out and empties it.
      /// </summary>
      public static void AdjustErrWarnStats(TrlCore_Context context, ref int IntCount, ref bool FlgAlert)
      {
         IntCount++;
         FlgAlert = true;
      }

      /// <summary>
      /// Column indexes of -1 mean "not mapped" and any index of 0 or more means mapped. A valid
      /// mapping has Fund plus exactly one of Amount or Percent. If Amount and Percent are both
      /// mapped with no Fund, two errors result: the "only one" error and the Amount-without-Fund
      /// error, because the else-if checks Amount first.
      /// </summary>
      public static void CheckAllocationFields(TrlCore_Context context, int IntAllocAmtCol, int IntAllocFundCol, int IntAllocPctCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder logbuilder)
      {
         // checking to see if both Alloc Amt and Alloc Pct have been mapped
         if ((IntAllocAmtCol >= 0) && (IntAllocPctCol >= 0))
         {
            SbMessage.AppendFormat("ERROR: {0} and {1} has been mapped - only one can be mapped in an import." + "\n", "Allocation Amount", "Allocation Percent");
            ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, logbuilder);
         }
         // checking to see if allocation fund was mapped and either Alloc Amt or Alloc Pct was not mapped
         if (IntAllocFundCol >= 0)
         {
            if ((IntAllocAmtCol == -1) && (IntAllocPctCol == -1))
            {
               SbMessage.AppendFormat("ERROR: {0} has been mapped - yet there is no column mapped to either {1} or {2}." + "\n", "Allocation Fund", "Allocation Amount", "Allocation Percent");
               ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, logbuilder);
            }
         }
         else
         {
            // checking to see if Alloc Amt or Alloc Pct was mapped and there is no Alloc Fund mapped
            if (IntAllocAmtCol >= 0)
            {
               SbMessage.AppendFormat("ERROR: {0} has been mapped - yet there is no column mapped to {1}." + "\n", "Allocation Amount", "Allocation Fund");
               ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, logbuilder);
            }
            else if (IntAllocPctCol >= 0)
            {
               SbMessage.AppendFormat("ERROR: {0} has been mapped - yet there is no column mapped to {1}." + "\n", "Allocation Percent", "Allocation Fund");
               ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, logbuilder);
            }
         }
      }

      /// <summary>
      /// Checks one row value for a date field; the line number, column name, 1-based column number
      /// and target name are passed in only to build the message.
      /// </summary>
      public static void CheckDateField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         // valid Date?
         DateTime DtmTestDateTime;
         bool success = false;
         success = false;
         // The out flag set by ExtCore_DateTime.Parse alone decides whether the error line is
         // appended; the parsed date itself is not used.
         DtmTestDateTime = ExtCore_DateTime.Parse(context, StrValue, out success);
         if (success == true)
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. #{2}) mapped to {3} has a non-date value." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      /// <summary>
      /// Decimal counterpart of CheckDateField, and the result again depends only on the out flag
      /// from the parser.
      /// </summary>
      public static void CheckDecField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         decimal                             DecTestDecimal;
         bool                                Success;

         Success              = false;
         // Dollar signs are removed before parsing, so "$1,250.00" reaches ExtCore_Decimal.Parse
         // as "1,250.00"; the change is local and the caller's string is not altered.
         StrValue             = StrValue.Replace("$", "");
         DecTestDecimal       = ExtCore_Decimal.Parse(context, StrValue, out Success);
         if (Success == true)
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. #{2}) mapped to {3} has a non-decimal value." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      /// <summary>
      /// Compares every pair of source columns once (the inner loop starts after the outer one) and
      /// reports pairs whose combo boxes name the same target. Three columns mapped to one target
      /// give three errors: pairs 1-2, 1-3 and 2-3. AlColsMappedTo is indexed in step with the list
      /// view rows, so it needs at least as many entries as the list view has items.
      /// </summary>
      public static void CheckDuplicateMapToColHeader(TrlCore_Context context, ExtDesk_ListView ctlSourceColHeaders, ExtCore_ArrayList AlColsMappedTo, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder TextWriter)
      {
         int IntOuter, IntInner;
         string Text1, Text2, StrMapTo1, StrMapTo2;
         ExtDesk_ComboBox ComboBox;

         for (IntOuter = 0; IntOuter < ctlSourceColHeaders.Items.Count; IntOuter++)
         {
            ComboBox = (ExtDesk_ComboBox)AlColsMappedTo[IntOuter];
            StrMapTo1 = ComboBox.Text.Trim();
            // "Do Not Import", "Log_Array" and any target starting with "Attribute Builder" may
            // appear on several columns, so they are left out of the duplicate test.
            if ((StrMapTo1 != "Do Not Import") && (!StrMapTo1.Equals("Log_Array")) && !StrMapTo1.StartsWith("Attribute Builder"))
            {
               // inside loop to compare to other mapped headers
               for (IntInner = IntOuter + 1; IntInner < ctlSourceColHeaders.Items.Count; IntInner++)
               {
                  ComboBox = (ExtDesk_ComboBox)AlColsMappedTo[IntInner];
                  StrMapTo2 = ComboBox.Text.Trim();
                  if ((StrMapTo2 != "Do Not Import") && (StrMapTo2 != "Log_Array") && !StrMapTo2.StartsWith("Attribute Builder"))
                  {
                     // an error is only reported when the mapping names are identical
                     if (StrMapTo1.Equals(StrMapTo2))
                     {
                        // Header texts are read only once a clash is found, since they are needed
                        // just for the message, whose column numbers are the 0-based loop indexes
                        // plus one.
                        Text1 = ctlSourceColHeaders.GetItemValue(IntOuter, 0);
                        Text1 = Text1.Trim();
                        Text2 = ctlSourceColHeaders.GetItemValue(IntInner, 0);
                        Text2 = Text2.Trim();
                        SbMessage.AppendFormat("ERROR: Column #{0} (named {1} - mapped to: {2}) is mapped to the same Trail Blazer column as Column #{3} (named {4} - mapped to: {5})" + "\n", IntOuter + 1, Text1, StrMapTo1, IntInner + 1, Text2, StrMapTo2);
                        ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, TextWriter);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Like the mapping check, but it compares trimmed source header texts. Only "Do Not Import"
      /// columns are skipped, and the match is exact and case-sensitive, so "Name" and "name " do
      /// not clash but "Name" and " Name" do.
      /// </summary>
      public static void CheckDuplicateSourceColHeader(TrlCore_Context context, ExtDesk_ListView ctlSourceColHeaders, ExtCore_ArrayList AlColsMappedTo, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder logbuilder)
      {
         int IntOuter, IntInner;
         string Text1, Text2, StrMapTo1, StrMapTo2;
         ExtDesk_ComboBox ComboBox;

         for (IntOuter = 0; IntOuter < ctlSourceColHeaders.Items.Count; IntOuter++)
         {
            ComboBox = (ExtDesk_ComboBox)AlColsMappedTo[IntOuter];
            StrMapTo1 = ComboBox.Text.Trim();
            if (StrMapTo1 != "Do Not Import")
            {
               Text1 = ctlSourceColHeaders.GetItemValue(IntOuter, 0);
               Text1 = Text1.Trim();
               for (IntInner = IntOuter + 1; IntInner < ctlSourceColHeaders.Items.Count; IntInner++)
               {
                  Text2 = ctlSourceColHeaders.GetItemValue(IntInner, 0);
                  Text2 = Text2.Trim();
                  ComboBox = (ExtDesk_ComboBox)AlColsMappedTo[IntInner];
                  StrMapTo2 = ComboBox.Text.Trim();
                  if (StrMapTo2 != "Do Not Import")
                  {
                     // We want to see if column headers match across the board that ARE mapped to a TB column - non-mapped cols can have the same problems
                     if (Text1.Equals(Text2))
                     {
                        SbMessage.AppendFormat("ERROR: Column #{0} (named {1} - mapped to: {2}) has duplicate column title in the source data as Column #{3} (named {4} - mapped to: {5})" + "\n", IntOuter + 1, Text1, StrMapTo1, IntInner + 1, Text2, StrMapTo2);
                        ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, logbuilder);
                     }
                  }
               }
            }
         }
      }

      public static void CheckEmailField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         int IntAtPos, IntDotPos;

         // check for unusual email address
         if (StrValue.Length > 0)
         {
            IntAtPos = StrValue.IndexOf('@');
            IntDotPos = StrValue.IndexOf('.');
            // missing @, missing . or . at the end
            if ((IntAtPos <= 0) || (IntDotPos <= 0) || (IntDotPos == StrValue.Length - 1))
            {
               SbMessage.AppendFormat("WARNING: line {0} column {1} (col. #{2}) mapped to {3} is not a valid email address." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
               AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
            }
         }
      }

      /// <summary>
      /// Raises a warning only when the first-name value is empty and the last-name value is not;
      /// both empty or both filled pass. Both strings must be non-null because their Length is read
      /// directly.
      /// </summary>
      public static void CheckFirstLastNameFields(TrlCore_Context context, int IntLineCtr, string StrFirstName, string StrLastName, string StrColName, string StrColMappedTo, int IntCol, string StrColName2, string StrColMappedTo2, int intCol2, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         if ((StrFirstName.Length == 0) && (StrLastName.Length > 0))
         {
            SbMessage.AppendFormat("WARNING: line {0} column {1} (col. #{2}) mapped to {3} has no value. However column {4} (col #{5}) mapped to {6} has a value. Put organizational names into the {7} mapped-to column and remove from the {8} mapped-to column." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo, StrColName2, intCol2, StrColMappedTo2, StrColName, StrColName2);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      /// <summary>
      /// Whole-number counterpart of CheckDecField, without the dollar stripping; the result
      /// depends only on the out flag from ExtCore_Int32.Parse.
      /// </summary>
      public static void CheckIntField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         int                                 IntTestInt;
         bool                                Success;

         Success              = false;
         IntTestInt           = ExtCore_Int32.Parse(context, StrValue, out Success);
         if (Success == true)
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. #{2}) mapped to {3} has a value that is not a whole number." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      /// <summary>
      /// Scans every character and warns once for each offending one, so a value with three bad
      /// characters adds three lines and raises the count by three. The position in the message is
      /// 1-based.
      /// </summary>
      public static void CheckInvalidChar(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder logbuilder)
      {
         char                                CharTest;
         int                                 IntCtr;

         if ((StrValue == null) || (StrValue.Length == 0)) return;

         for (IntCtr = 0; IntCtr < StrValue.Length; IntCtr++)
         {
            CharTest = StrValue[IntCtr];
            // Characters are flagged if they are control codes below 32, in the 128–160 range,
            // above 255, or code 173. Printable ASCII 32–127 passes, and so does Latin-1 161–255
            // except 173.
            if (((CharTest < 32) || ((CharTest > 127) && (CharTest < 161)) || (CharTest > 255)) || (CharTest == 173))
            {
               SbMessage.AppendFormat("WARNING: line {0} column {1} (col. #{2}) has an character that is not importable at position {3} in the column. Will be imported without that character." + "\n", IntLineCtr, StrColName, IntCol, IntCtr + 1);
               AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
            }
         }
      }

      /// <summary>
      /// Only an exactly empty header counts as missing; a header of spaces passes this test. A
      /// column set to "Do Not Import" is never flagged, whatever its header.
      /// </summary>
      public static void CheckMissingColHeader(TrlCore_Context context, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder TextWriter)
      {
         if ((StrColName == "") && (StrColMappedTo != "Do Not Import"))
         {
            SbMessage.AppendFormat("ERROR: Column #{0} missing column header. Mapped to: {1}." + "\n", IntCol, StrColMappedTo);
            ErrWarnMessageToFile(context, ref SbMessage, ref IntCount, ref FlgAlert, TextWriter);
         }
      }

      public static void CheckNationField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         string StrFormatted;
         // Success starts true, so a null or blank value never warns; only a non-blank value is
         // passed to TrlCore_Util.MapNationToCode, and the warning depends on its out flag.
         bool Success = true;

         if ((StrValue != null) && (StrValue.Trim() != ""))
            StrFormatted  = TrlCore_Util.MapNationToCode(context, StrValue, out Success);
         else
            StrFormatted = "";

         if (!Success)
         {
            SbMessage.AppendFormat("WARNING: line {0} column {1} (col. #{2}) mapped to {3} - {4} is not a recognized country name spelling by the International Standards Organization (ISO). Country Name will be stored as is - just not searchable." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo, StrValue);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }
      
      public static void CheckPhoneField(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         string                              StrPhone;

         // The length limit is checked on the string returned by
         // ExtCore_Phone.GetStoredFromUnknownFormat, not on the raw input, so anything that call
         // strips does not count toward the 12 characters.
         StrPhone             = ExtCore_Phone.GetStoredFromUnknownFormat(context, StrValue);
         if (StrPhone.Length > 12)
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. #{2}) mapped to {3} is too long. Try splitting or moving to ext col." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      public static void CheckPostalCode(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         // Measures the raw, untrimmed value: "12345-6789" is 10 characters and passes, and any
         // 11th character, including a trailing space, raises the error. A null value is skipped.
         if ((StrValue != null) && (StrValue.Length > 10))
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. # {2}) mapped to {3} is too long. Maximum size is 10." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }

      /// <summary>
      /// Writes the whole buffer, including any lines left there earlier by AdjustErrWarnStats,
      /// then counts one problem and clears the buffer by setting Length to 0, so the next message
      /// starts empty.
      /// </summary>
      public static void ErrWarnMessageToFile(TrlCore_Context context, ref StringBuilder sb, ref int IntCount, ref bool FlgAlert, ref TextWriter TextWriter)
      {
         TextWriter.Write(sb.ToString());
         IntCount++;      // overall counter of warnings and errors
         FlgAlert = true; // this is the master flag to hit dirty exit
         sb.Length = 0;
      }

      /// <summary>
      /// Same flush for an ExtCore_LogBuilder: all buffered text goes through AppendWarning,
      /// whether its lines begin with "ERROR:" or "WARNING:".
      /// </summary>
      public static void ErrWarnMessageToFile(TrlCore_Context context, ref StringBuilder sb, ref int IntCount, ref bool FlgAlert, ExtCore_LogBuilder TextWriter)
      {
         TextWriter.AppendWarning(sb.ToString());
         IntCount++;      // overall counter of warnings and errors
         FlgAlert = true; // this is the master flag to hit dirty exit
         sb.Length = 0;
      }

      /// <summary>
      /// Builds a comma-separated list: appending "Fund" and then "Amount" to an empty buffer gives
      /// "Fund,Amount", with no leading or trailing comma.
      /// </summary>
      public static void FormatErrorStringBuffer(TrlCore_Context context, ref StringBuilder sb, string strName)
      {
         if (sb.Length > 0) sb.Append(",");
         sb.Append(strName);
      }

      /// <summary>
      /// Here IntCount is the maximum length, not a running counter. The value is trimmed first, so
      /// "  abc  " with a limit of 3 is not too long; null is never too long.
      /// </summary>
      public static bool IsStrTooLong(TrlCore_Context context, string StrValue, int IntCount)
      {
         string StrPrep;

         if (StrValue == null) return false;
         StrPrep = StrValue.Trim();
         if (StrPrep.Length > IntCount) return true;
         return false;
      }

      /// <summary>
      /// IntParm is the maximum length passed to the boolean overload, and IntCount is the shared
      /// problem counter raised by AdjustErrWarnStats when the trimmed value is longer than
      /// IntParm.
      /// </summary>
      public static void IsStrTooLong(TrlCore_Context context, int IntLineCtr, string StrValue, string StrColName, string StrColMappedTo, int IntCol, int IntParm, ref StringBuilder SbMessage, ref int IntCount, ref bool FlgAlert)
      {
         if (StrValue == null) return;
         if (IsStrTooLong(context, StrValue, IntParm))
         {
            SbMessage.AppendFormat("ERROR: line {0} column {1} (col. #{2}) mapped to {3} is too long. Maximum size is {4} including spaces." + "\n", IntLineCtr, StrColName, IntCol, StrColMappedTo, IntParm);
            AdjustErrWarnStats(context, ref IntCount, ref FlgAlert);
         }
      }
   }
}
