/*
 * Turns a name-value collection into URL query text, and carries a context reference like the
 * other extension types.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;

namespace ExtCore.Extension
  {
  public class ExtCore_NameValueCollection : NameValueCollection
    {
    public ExtCore_Context context;


    public ExtCore_NameValueCollection(ExtCore_Context context)
      {
      this.context = context;
      }


    /// <summary>
    /// Joins name=value pairs with &amp;. Only values are URL-encoded, and names are written raw.
    /// For example, a key q with value "x y" gives q=x+y. An empty collection returns an empty
    /// string. A key with several values yields them comma-joined before encoding.
    /// </summary>
    public static String ConstructQueryString(ExtCore_Context context, NameValueCollection namevaluecollectionParameters, Boolean flgUseEncoding = true)
      {
      List<String> list = new List<String>();

      foreach (String item in namevaluecollectionParameters)
        {
        if (flgUseEncoding == true)
          {
          list.Add(item + "=" + HttpUtility.UrlEncode(namevaluecollectionParameters[item]));
          }
        else
          {
          list.Add(item + "=" + namevaluecollectionParameters[item]);
          }
        }
      return string.Join("&", list.ToArray());
      }

    }
  }
