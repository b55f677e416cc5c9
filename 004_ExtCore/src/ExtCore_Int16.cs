using System;
namespace ExtCore {
    public static class ExtCore_Int16 {

        /// <summary>
        /// Groups thousands; for example 12345 formats as 12,345 and 0 as 0.
        /// </summary>
        public static string GetFormatted(ExtCore_Context context, Int16 int16value) {
            string FmtString = "##,##0";
            return int16value.ToString(FmtString);
        }

        /// Check it changed
        ///  T context
        public static bool IfChanged(ExtCore_Context context, Int16 int16value1, Int16 int16value2)
        {
            if (int16value1 != int16value2)
                return true;

            return false;
        }

        /// Check it changed
        /// Object value
        ///  T context
        public static bool IfChanged(ExtCore_Context context, Int16 int16value1, object obj2)
        {            
            if (obj2 == null) return true;
            if(obj2 is System.DBNull) return true;
            
            // Unboxing demands an exact Int16; a boxed int or other type throws
            // InvalidCastException.
            Int16 int16value2 =(Int16)obj2;
            return IfChanged(context, int16value1, int16value2);
        }

        /// Get the lesser value
        /// T context
        public static Int16 LesserOf(ExtCore_Context context, Int16 int16value1, Int16 int16value2) {
            if (int16value1<int16value2) {
                return int16value1;
            }
            return int16value2;
        }

        /// Int16 Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static Int16 Parse(ExtCore_Context context, string strInput, out bool flgError)
        {
            Int16 intOutput;
            try
            {
                // Commas are removed first so "1,234" parses as 1234; a null input throws inside
                // the try and ends as 0 with flgError set.
                strInput = strInput.Replace(",", "");
                intOutput = Int16.Parse(strInput);
                flgError = false;
            }
            catch (Exception)
            {
                // Overflow past the Int16 range, such as "40000", also lands here as 0 with the
                // error flag set.
                intOutput = 0;
                flgError = true;
            }

            return intOutput;
            // End of method
        }

        /// Int16 Nullable Parse function for safetly parsing
        /// FieldValue - As a string
        ///  T context
        public static Int16? ParseNullable(ExtCore_Context context, string strInput, out bool flgError) {
            // Only the exact lowercase text "null" gives null; anything else, including empty, is
            // parsed and errors to 0.
            if (strInput == "null")
            {
                flgError = false;
                return null;
            }
            return ExtCore_Int16.Parse(context, strInput, out flgError);
        }
        // End of class
    }
}
