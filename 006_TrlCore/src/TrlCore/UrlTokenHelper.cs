using System;

namespace TrlCore
{
   /// <summary>
   /// Provide methods to encode and decode base64 uri segments
   /// </summary>
   public class UrlTokenHelper
   {
      // Methods

      /// <summary>
      /// Decode a url token into bytes
      /// </summary>
      /// <param name="context"> containing the database </param>
      /// <returns>decoded bytes</returns>
      public static byte[] UrlTokenDecode(TrlCore_Context context, string input)
      {
         // Decodes a token made by UrlTokenEncode: base64 with '-' and '_' in place of '+' and
         // '/', padding stripped, and the pad count appended as one digit.
         if (input == null)
            throw new ArgumentNullException("input");

         int len = input.Length;
         // An empty token decodes to an empty array, matching the empty string the encoder returns
         // for no bytes.
         if (len < 1)
            return new byte[0];

         // The last character is the pad count, e.g. "QUI1" becomes "QUI=" and decodes to two
         // bytes.
         int numPadChars = (int)input[len - 1] - (int)'0';

         // Returns null rather than throwing when the last character is not a digit.
         if (numPadChars < 0 || numPadChars > 10)
            return null;

         char[] base64 = new char[len - 1 + numPadChars];

         for (int iter = 0; iter < len - 1; iter++)
         {
            char c = input[iter];

            switch (c)
            {
               case '-':
                  base64[iter] = '+';
                  break;

               case '_':
                  base64[iter] = '/';
                  break;

               default:
                  base64[iter] = c;
                  break;
            }
         }

         // Restores the stripped '=' padding after the copied characters.
         for (int iter = len - 1; iter < base64.Length; iter++)
         {
            base64[iter] = '=';
         }

         // Throws FormatException if the rebuilt text is not valid base64.
         return Convert.FromBase64CharArray(base64, 0, base64.Length);
      }

      /// <summary>
      /// Encode bytes as a url token
      /// </summary>
      /// <param name="context"> containing the database </param>
      /// <returns>encoded token</returns>
      static string UrlTokenEncode(TrlCore_Context context, byte[] input)
      {
         if (input == null)
            throw new ArgumentNullException("input");

         if (input.Length < 1)
            return string.Empty;

         char[] base64 = null;

         string base64Str = Convert.ToBase64String(input);
         if (base64Str == null) { return null; }

         int len = base64Str.Length;

         // Counts back past trailing '=' so that len is the unpadded length; base64 never has more
         // than two.
         for (; len > 0; len--)
         {
            if (base64Str[len - 1] != '=')
            {
               break;
            }
         }

         // len holds the length of the array without padding

         base64 = new char[len + 1];
         // Appends the pad count as a digit, e.g. two bytes give "QUI=" and the token "QUI1".
         base64[len] = (char)('0' + (base64Str.Length - len));

         for (int iter = 0; iter < len; iter++)
         {
            char c = base64Str[iter];

            switch (c)
            {
               case '+':
                  base64[iter] = '-';
                  break;
               case '/':
                  base64[iter] = '_';
                  break;
               // The '=' case cannot occur, since padding lies past len.
               case '=':
                  base64[iter] = c;
                  break;
               default:
                  base64[iter] = c;
                  break;
            }
         }

         return new string(base64);
      }
   }
}
