using System;

namespace ExtCore {
    public static class ExtCore_Int32 {
        /// Divide two integers
        ///  T context
        public static decimal Divide(ExtCore_Context context, int intDividend, int intDivisor, int intDecPos) {
            decimal decOutput;
            decOutput = 0;
            if (intDivisor != 0) {
                decOutput = ((decimal)intDividend) / ((decimal)intDivisor);
            }
            // Math.Round on decimal uses banker's rounding, so 2.5 to 0 places gives 2, not 3.
            decOutput=Math.Round(decOutput, intDecPos);
            return decOutput;
        }

        /// Format value for integer
        ///  The int
        ///  T context
        public static string GetFormatted(ExtCore_Context context, int intValue) {
            // Thousands grouping, for example 1234567 as 1,234,567.
            string FmtString = "###,###,###,##0";
            return intValue.ToString(FmtString);
        }

        /// Get the larger value of numeric values
        /// First value
        ///  T context

        public static int GetMaximum(ExtCore_Context context, int intValue1, int intValue2) {
            int intOutput = intValue1;
            if (intValue2>intOutput){
                intOutput = intValue2;
            }
            return intOutput;
        }


        /// Get the minimum value between two values
        /// First value
        /// Second Value
        public static int GetMinimum(ExtCore_Context context, int intWork1, int intWork2) {

            if (intWork1 < intWork2) {
                return intWork1;
            } else {
                return intWork2;
            }
        }

        /// Get Unformatted version of the number
        ///  T context
        public static string GetUnformatted(ExtCore_Context context, int intValue) {
            // No separators, so the output parses back with Parse; for example 1234567 stays
            // 1234567.
            string FmtString = "###########0";
            return intValue.ToString(FmtString);
        }

        /// get the value constrained within given range
        /// The value, usually between teh min and max
        /// Maximum value expected
        /// Minimum value expected
        ///  T context
        public static int GetWithinRange(ExtCore_Context context, int intValue, int intMin, int intMax) {
            // Assumes intMin is at most intMax; if not, values below intMin return intMin before
            // intMax is checked.
            if (intValue < intMin) {
                return intMin;
            }

            if (intValue > intMax) {
                return intMax;
            }
            return intValue;
        }

        /// Check it changed
        /// Numeric value
        /// Second Numeric value
        ///  T context
        public static bool IfChanged(ExtCore_Context context, int int1, int int2)
        {
            if (int1 != int2)
                return true;

            return false;
        }

        /// Check it changed
        /// Numeric value
        /// Object value
        ///  T context
        public static bool IfChanged(ExtCore_Context context, int int1, object obj2)
        {
            if (obj2 == null) return true;
            if (obj2 is System.DBNull) return true;

            // Requires a boxed int exactly; a boxed long or string throws InvalidCastException
            // rather than reporting a change.
            int int2 = (int)obj2;
            return IfChanged(context, int1, int2);
        }

        /// Parse the object value to a n Integer
        /// Object to be parsed
        ///  T context
        public static int Parse(ExtCore_Context context, object objWork, out bool flgError) {
            int retVal;
            if (objWork == null) {
                retVal = 0;
                flgError = true;
            } else  if(objWork is int) {
                retVal = (int)objWork;
                flgError = false;
            }else if (objWork is string) {
                retVal = Parse(context, (string)objWork, out flgError);
            } else {
                retVal = 0;
                flgError = true;
            }
            return retVal;
        }

        /// Integer Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static int Parse(ExtCore_Context context, string strInput, out bool flgError)
        {
            Int32 intOutput;
            try {
                // Commas removed before parsing, so "2,500" gives 2500; null, blank, non-numeric
                // or out-of-range text gives 0 with the flag set.
                strInput = strInput.Replace(",", "");
                intOutput = Int32.Parse(strInput);
                flgError = false;
            } catch (Exception) {
                intOutput = 0;
                flgError = true;
            }

            return intOutput;
            // End of method
        }

        /// Integer Nullable Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static int? ParseNullable(ExtCore_Context context, string strInput, out bool flgError) {
            // The literal "null" maps to null with no error; all other text goes through Parse.
            if (strInput == "null") {
                flgError = false;
                return null;
            }
            return Parse(context, strInput, out flgError);
        }

        /// Swap two integers values
        /// First Integer is send with Ref
        /// Second Integer is send with Ref
        ///  T context
        public static void Swap(ExtCore_Context context, ref int intValue1, ref int intValue2) {
            int intWork;
            intWork = intValue1;
            intValue1 = intValue2;
            intValue2 = intWork;
        }
        // End of class
    }
}
