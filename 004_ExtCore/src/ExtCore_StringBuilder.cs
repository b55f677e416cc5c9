/*
 * Static helpers that add comma-separated list items, round brackets and double-quoted literals to
 * a StringBuilder. The list-item methods decide whether to write a comma by checking whether the
 * builder holds any text at all. They do not track how many items they have added themselves, so a
 * builder that already has text gets a comma before its first item.
 */
using System.Collections.Generic;
using System.Text;

namespace ExtCore
{
    public static class ExtCore_StringBuilder
    { 
        /// <summary>
        /// Adds a comma before the value unless the builder is empty. Appending "a" and then "b" to
        /// an empty builder gives "a,b".
        /// </summary>
        public static void AppendList(ExtCore_Context context, StringBuilder stringbuilder, string strValue)
        {
            if (stringbuilder.Length != 0)
            {
                stringbuilder.Append(",");
            }
            stringbuilder.Append(strValue);
        }

        /// <summary>
        /// This overload writes the strings back to back with no separator, unlike the other
        /// AppendList. The list ["a","b"] gives "ab".
        /// </summary>
        public static void AppendList(this System.Text.StringBuilder sb, List<string> list)
        {
            foreach (string value in list)
            {
                sb.Append(value);
            }
        }

        /// <summary>
        /// Turns the integer into text with the current culture's ToString, then adds it as a
        /// comma-separated item.
        /// </summary>
        public static void AppendList_Integer(ExtCore_Context context, StringBuilder stringbuilder, int intValue)
        {
            AppendList(context, stringbuilder, intValue.ToString());
        }

        public static void AppendLiteralDouble(ExtCore_Context context, StringBuilder stringbuilder, string strSource, int intMaxLength)
        {
            // Cuts the source before quoting, so the limit counts source characters and not the
            // added or doubled quotes. A limit of 3 on ab"c keeps ab", which is written as "ab""".
            if (strSource.Length > intMaxLength)
            {
                strSource = strSource.Substring(0, intMaxLength);
            }
            AppendLiteralDouble(context, stringbuilder, strSource);
        }

        public static void AppendLiteralDouble(ExtCore_Context context, StringBuilder stringbuilder, string strSource)
        {
            // If there is no embedded quote, the value is written between quotes in one pass.
            // Otherwise each quote inside the text is doubled, so ab"c becomes "ab""c".
            if (strSource.IndexOf('"') == -1)
            {
                stringbuilder.Append("\"");
                stringbuilder.Append(strSource);
                stringbuilder.Append("\"");
            }
            else
            {
                stringbuilder.Append("\"");
                for (int i = 0; i < strSource.Length; i++)
                {
                    if (strSource[i] == '"')
                    {
                        stringbuilder.Append("\"\"");
                    }
                    else
                    {
                        stringbuilder.Append(strSource[i]);
                    }
                }
                stringbuilder.Append("\"");
            }
        }

        public static void CloseList(this StringBuilder stringbuilder)
        {
            stringbuilder.Append(")");
        }

        /// <summary>
        /// Works like the first AppendList as an extension method: a comma goes in only when the
        /// builder already holds text.
        /// </summary>
        public static void AppendListItem(this StringBuilder stringbuilder,string strValue)
        {
            if (stringbuilder.Length != 0)
            {
                stringbuilder.Append(",");
            }
            stringbuilder.Append(strValue);
        }

        public static void AppendListItem(this StringBuilder stringbuilder,int intValue)
        {
            AppendListItem(stringbuilder,intValue.ToString());
        }

        public static void OpenList(this StringBuilder stringbuilder)
        {
            stringbuilder.Append("(");
        }
    }
}
