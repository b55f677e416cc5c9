/*
 * Provides two per-line filters for repairing delimited text. Each is called once per input line,
 * writes accepted lines to the given TextWriter and updates counters the caller owns through ref
 * parameters.
 */
using System;
using System.IO;

namespace ExtCore
{
    public class ExtCore_File
    {
      public ExtCore_Context context;

      public ExtCore_File(ExtCore_Context context)
        {
            this.context = context;
        }

      /// <summary>
      /// Holds back each line that begins with a double quote and an opening brace until the next
      /// line arrives. A following line of that kind writes the held line, and any other line drops
      /// it. For lines A and B of that kind followed by C, A is written when B comes and B is
      /// dropped when C comes; the last held line stays in strLastLine unwritten.
      /// </summary>
      public static void Process_AdHoc_WeltaTra_CRLFinComment
                          (ExtCore_Context            context,
                           string                     strLine,
                           ref string                 strLastLine,
                           TextWriter                 textwriter,
                           ref int                    intRowsWritten,
                           ref int                    intRowsSkipped)
      {
          if (strLine.StartsWith("\"{"))
          {
              if (strLastLine != null)
              {
                  textwriter.WriteLine(strLastLine);
                  intRowsWritten++;
              }

              strLastLine = strLine;

              return;
          }

          strLastLine = null;
          // Two is added even when no line was held.
          intRowsSkipped += 2;
          return;
      }

        public static void Process_AdHoc_WeltaTra_QuotesWithinField
                      (ExtCore_Context            context,
                       string                     strLine,
                       ref string                 strLastLine,
                       TextWriter                 textwriter,
                       ref int                    intRowsWritten,
                       ref int                    intRowsSkipped)
        {
            bool withinString = false;
            bool changeMade = false;
            char[] charArray = strLine.ToCharArray();

            for (int i = 0; i < charArray.Length; i++)
            {
                // A quote outside a run opens one; inside, it closes at line end or before a
                // comma, else becomes an apostrophe: "a"b",1 gives "a'b",1.
                if (charArray[i] == '"')
                {
                    if (withinString)
                    {
                        if (i + 1 == charArray.Length)
                        {
                            withinString = false;
                        }
                        else 
                        {
                            if (charArray[i + 1] == ',')
                            {
                                withinString = false;
                            }
                            else
                            {
                                charArray[i] = '\'';
                                changeMade = true;
                            }
                        }
                    }
                    else 
                    {
                        withinString = true;
                    }
                }
            }

            if (changeMade)
            {
                ExtCore_Console.WriteLine(context, "Bef=" + strLine);
            }

            strLine = new string(charArray);

            if (changeMade)
            {
                ExtCore_Console.WriteLine(context, "Aft=" + strLine);
            }

            // Every line is written and counted; strLastLine and intRowsSkipped go unused.
            textwriter.WriteLine(strLine);
            intRowsWritten++;
            return;
        }
    }
}
