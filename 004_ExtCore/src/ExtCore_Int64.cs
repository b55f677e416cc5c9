using System;

namespace ExtCore {
    public static class ExtCore_Int64 {
        public static string GetFormatted(ExtCore_Context context, Int64 intlargeValue) {
            // Every position is optional, so 0 formats as an empty string; 1234567 gives
            // 1,234,567.
            string FmtString = "###,###,###,###,###";
            return intlargeValue.ToString(FmtString);
        }

        /// Check it changed
        /// Integer value !
        ///  T context
        /// Second integer Value
        public static bool IfChanged(ExtCore_Context context, Int64 intlarge1, Int64 intlarge2)
        {
            if (intlarge1 != intlarge2)
                return true;

            return false;
        }

        /// Check it changed
        /// Object value (long/String)
        ///  T context
        /// Value on this side - should not be db value
        public static bool IfChanged(ExtCore_Context context, Int64 intlarge1, object obj2)
        {
            if (obj2 == null) return true;
            if (obj2 is System.DBNull) return true;
            // Unboxing needs an exact Int64; a boxed int throws InvalidCastException.
            Int64 intlarge2 = (Int64)obj2;
            return IfChanged(context, intlarge1, intlarge2);
        }

        /// Get the lesser value
        /// First value
        ///  T context
        /// Second Value
        public static Int64 LesserOf(ExtCore_Context context, Int64 intlarge1, Int64 intlarge2) {
            if (intlarge1 < intlarge2) {
                return intlarge1;
            }
            return intlarge2;
        }

        /// Int64 Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static Int64 Parse(ExtCore_Context context, string strInput, out bool flgError)
        {
            Int64 intLargeOutput;
            try
            {
                // Commas are stripped first; failing or overflowing input returns 0 and sets
                // flgError.
                strInput = strInput.Replace(",", "");
                intLargeOutput = Int64.Parse(strInput);
                flgError = false;
            }
            catch (Exception)
            {
                intLargeOutput = 0;
                flgError = true;
            }

            return intLargeOutput;
            // End of method
        }

        /// Int64 Nullable Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static Int64? ParseNullable(ExtCore_Context context, string strInput, out bool flgError) {
            // Only lowercase "null" yields null without error.
            if (strInput == "null")
            {
                flgError = false;
                return null;
            }
            return ExtCore_Int64.Parse(context, strInput, out flgError);
        }
        // End of class
    }
}
