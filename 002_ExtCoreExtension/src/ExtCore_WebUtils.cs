/*
 * Static web helpers. They mask emails, strip non-digits and clean text into URL slugs. They emit
 * a JavaScript random-id function and 404 HTML. They send error mail. They set the mail pickup
 * directories on the context. The Set/GetDecrypted methods form pairs: values are joined with
 * dashes, encrypted, and hex-encoded. Decoding reverses these steps and splits on dashes. A round
 * trip therefore works only when no part contains a dash, and the date text must parse in the
 * decoding culture. Every decoder catches all exceptions and reports failure through -1 or an
 * empty string.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace ExtCore.Extension
{
  public class ExtCore_WebUtils
    {
    public ExtCore_Context context;

    public ExtCore_WebUtils(ExtCore_Context context)
      {
      this.context = context;
      }

    /// <summary>
    /// The builder is never appended to, so this always returns an empty string.
    /// </summary>
    public static String AddGetUrlParam(ExtCore_Context context)
      {
      String strReturn;
      StringBuilder sbDoIt = new StringBuilder(4000);
      strReturn = sbDoIt.ToString();
      return strReturn;
      }

    /// <summary>
    /// Returns JavaScript source, not a random string. The script declares a global sid and a
    /// setSid function. Each call to setSid fills sid with intLength characters chosen with
    /// window.crypto.getRandomValues, using the random value modulo the alphabet length. intLength
    /// is inserted into the script as text.
    /// </summary>
    public static String AddRandomString(ExtCore_Context context, Int32 intLength)
      {
      StringBuilder sb = new StringBuilder(4000);
      sb.AppendLine("var sid=\"\"; //session id                                                         ");
      sb.AppendLine("function setSid()                                                                  ");
      sb.AppendLine("    {                                                                              ");
      sb.AppendLine("    var chars = \"0123456789ABCDEFGHIJKLMNOPQRSTUVWXTZabcdefghiklmnopqrstuvwxyz\"; ");
      sb.AppendLine("    var string_length = " + intLength.ToString() + ";                                  ");
      sb.AppendLine("    var randomstring = '';                                                         ");
      sb.AppendLine("    var randomvalues = new Uint32Array(1);                                         ");
      sb.AppendLine("    for (var i=0; i<string_length; i++) {                                          ");
      sb.AppendLine("    window.crypto.getRandomValues(randomvalues);                                   ");
      sb.AppendLine("    var rnum = randomvalues[0] % chars.length;                                     ");
      sb.AppendLine("    randomstring += chars.substring(rnum,rnum+1);                                  ");
      sb.AppendLine("    }                                                                              ");
      sb.AppendLine("   sid = randomstring;                                                             ");
      sb.AppendLine("   }                                                                               ");
      return sb.ToString();
      }

    /// <summary>
    /// Hex text is turned into bytes and decrypted. Any failure, including bad hex, returns an
    /// empty string.
    /// </summary>
    public static String GetDecryptedString(ExtCore_Context context, String strCode)
      {
      String strReturn = "";

      Byte[] bytearray = null;

      try
        {
        bytearray = ExtCore_Util.GetByteArrayFromHexString(context, strCode);
        strReturn = ExtCore_Util.GetDecrypted(context, bytearray, 16);
        }
      catch (Exception)
        {
        strReturn = "";
        }
      return strReturn;
      }


    /// <summary>
    /// Expects decrypted text of the form id-date, as SetEncryptedValueIdPlusTime produces with a
    /// user id. Text without a dash leaves strValueId empty, so Int32.Parse throws and -1 is
    /// returned. The date is parsed only to validate it. An unparsable date also yields -1 even
    /// when the id parsed. Only the part between the first and second dash is taken as the date.
    /// </summary>
    public static Int32 GetDecryptedValueId(ExtCore_Context context, String strCode)
      {
      Int32 intReturn = -1;

      Byte[] bytearray = null;

      String strWork = "";
      String strValueId = "";
      String strDateTime = "";

      try
        {
        bytearray = ExtCore_Util.GetByteArrayFromHexString(context, strCode);
        strWork = ExtCore_Util.GetDecrypted(context, bytearray, 16);

        if (strWork.IndexOf("-") != -1)
          {
          String[] stringarray = strWork.Split('-');
          strValueId = stringarray[0];
          strDateTime = stringarray[1];
          }

        intReturn = Int32.Parse(strValueId);
        // The parsed date is discarded. This line only forces a failure when the date text is
        // invalid.
        DateTime datetime = DateTime.Parse(strDateTime);
        }
      catch (Exception)
        {
        intReturn = -1;
        }
      return intReturn;
      }

    public static Int32 GetDecryptedValueIdPlusTime(ExtCore_Context context, String strCode, out DateTime datetime)
      {
      Int32 intReturn = -1;

      Byte[] bytearray = null;


      String strWork = "";
      String strValueId = "";
      String strDateTime = "";

      // Default for every failure path, so a caller that checks the time still sees a value an
      // hour in the past.
      datetime = DateTime.Now.AddHours(-1);

      try
        {
        bytearray = ExtCore_Util.GetByteArrayFromHexString(context, strCode);
        strWork = ExtCore_Util.GetDecrypted(context, bytearray, 16);

        if (strWork.IndexOf("-") != -1)
          {
          String[] stringarray = strWork.Split('-');
          strValueId = stringarray[0];
          strDateTime = stringarray[1];
          }

        intReturn = Int32.Parse(strValueId);
        // If this parse fails, intReturn has already been set, but the catch resets it to -1.
        datetime = DateTime.Parse(strDateTime);
        }
      catch (Exception)
        {
        intReturn = -1;
        }
      return intReturn;
      }

    /// <summary>
    /// Decodes the five-part token built by the second SetEncryptedValueIdPlusTime overload. The
    /// parts are, in order: audit key, license key, user id, voter id and date. Failure is
    /// signalled only through intUserId = -1. The other out values may keep whatever was parsed
    /// before the exception, so callers check intUserId first. The audit key is written as Int64
    /// but parsed as Int32, so it decodes only when it fits in Int32.
    /// </summary>
    public static void GetDecryptedValueIdPlusTime
      (ExtCore_Context context
      , String strCode
      , out Int32 intAuditSessionKey
      , out Int64 lngLicenseSessionKey
      , out Int32 intUserId
      , out Int32 intVoterId
      , out DateTime datetime
      )
      {
      intAuditSessionKey = 0;
      lngLicenseSessionKey = 0L;
      intUserId = -1;
      intVoterId = -1;

      datetime = DateTime.Now.AddHours(-1);
      Byte[] bytearray;
      String strValue0;
      String strValue1;
      String strValue2;
      String strValue3;
      String strValue4;

      try
        {
        bytearray = ExtCore_Util.GetByteArrayFromHexString(context, strCode);
        String[] stringarray = ExtCore_Util.GetDecrypted(context, bytearray, 16).Split('-');
        strValue0 = stringarray[0];
        strValue1 = stringarray[1];
        strValue2 = stringarray[2];
        strValue3 = stringarray[3];
        strValue4 = stringarray[4];
        intAuditSessionKey = Int32.Parse(strValue0);
        lngLicenseSessionKey = Int64.Parse(strValue1);
        intUserId = Int32.Parse(strValue2);
        intVoterId = Int32.Parse(strValue3);
        datetime = DateTime.Parse(strValue4);
        }
      catch (Exception)
        {
        intUserId = -1;
        }
      }


    /// <summary>
    /// Removes every character that \d does not match. For example, (12) 34-56 becomes 123456. A
    /// null input throws.
    /// </summary>
    public static String GetDigitsOnlyFromString(ExtCore_Context context, String strNumber)
      {
      Regex regex = new Regex(@"[^\d]");
      return regex.Replace(strNumber, "");
      }

    public static String GetEmailSecuredView(ExtCore_Context context, String strEmailAddress)
      {
      String strReturn;
      try
        {
        String strleft;
        String strright;

        String[] stringarray = strEmailAddress.Split('@');
        if (stringarray.Length == 2)
          {
          strleft = stringarray[0];
          strright = stringarray[1];
          if (strleft.Length >= 2)
            {
            strReturn = strleft.Substring(0, 1) + "****@" + strright;
            }
          else
            {
            strReturn = "*****@domain.com";
            }
          }
        else
          {
          strReturn = "*****@domain.com";
          }
        }
      catch (Exception)
        {
        strReturn = "*****@domain.com";
        }
      return strReturn;
      }

    /// <summary>
    /// Sends an HTML error mail containing Name, Source, message and the current time. It uses
    /// explicit SMTP credentials instead of the default ones. Every exception, including a send
    /// failure, is caught and ignored, so the caller never learns whether the mail was sent.
    /// </summary>
    public static void NotifyError_GaldaLia(ExtCore_Context context, String Name, String Source, String message)
      {
      try
        {
        MailAddress from = new MailAddress("error.alerts@mail.example");
        MailAddress to = new MailAddress("error.alerts@mail.example");

        MailMessage msg = new MailMessage(from, to);

        SmtpClient smtp = new SmtpClient();
        String username = "error.alerts@mail.example";
        String password = "<smtp-password>";
        smtp.UseDefaultCredentials = false;
        smtp.Credentials = new NetworkCredential(username, password);
        smtp.Host = "smtpout.secureserver.net";

        msg.IsBodyHtml = true;
        msg.Subject = "Customer Exception: " + Name + " " + DateTime.Now.ToString();
        msg.Body = "<b>Customer Exception:</b> " + Name + " " + DateTime.Now.ToString() +
                    "<br><br><b>Source:</b> " + Source +
                    "<br><br><b>Message:</b> " + message;

        smtp.Send(msg);
        }
      catch (Exception)
        {
        }
      }

    /// <summary>
    /// Points both the auto-responder and normal pickup directories on context.@global at network
    /// share paths.
    /// </summary>
    public static void SetEmailPickupLocation(ExtCore_Context context)
      {
      context.@global.EmailPickupDirectoryLocation_AutoResponder = @"\\mailhost.example\HurricanePickup\AutoResponder_01";
      context.@global.EmailPickupDirectoryLocation_Normal = @"\\mailhost.example\HurricanePickup\Normal";
      }

    /// <summary>
    /// Same two settings as SetEmailPickupLocation, but with local drive paths.
    /// </summary>
    public static void SetEmailPickupLocation_ForIISOnly(ExtCore_Context context)
      {
      context.@global.EmailPickupDirectoryLocation_AutoResponder = @"E:\HurricanePickup\AutoResponder_01";
      context.@global.EmailPickupDirectoryLocation_Normal = @"E:\HurricanePickup\Normal";
      }

    /// <summary>
    /// Builds userId-date with DateTime.ToString in the current culture, encrypts it, and
    /// hex-encodes it. GetDecryptedValueId and the three-argument GetDecryptedValueIdPlusTime read
    /// it back. A negative id adds an extra dash and breaks that split.
    /// </summary>
    public static String SetEncryptedValueIdPlusTime(ExtCore_Context context, Int32 intUserId, DateTime datetime)
      {
      String strWork = intUserId.ToString() + "-" + datetime.ToString();
      return ExtCore_Util.GetHexStringFromByteArray(context, ExtCore_Util.GetEncrypted(context, strWork, 16));
      }

    /// <summary>
    /// Joins the five values with dashes in the order the five-out decoder expects. Negative
    /// numbers add dashes and shift the parts the decoder reads.
    /// </summary>
    public static String SetEncryptedValueIdPlusTime
      (ExtCore_Context context
      , Int64 lngAuditSessionKey
      , Int64 lngLicenseSessionKey
      , Int32 intUserId
      , Int32 intVoterId
      , DateTime datetime
      )

      {
      String strWork
        = lngAuditSessionKey.ToString() + "-"
        +  lngLicenseSessionKey.ToString() + "-" 
        + intUserId.ToString() + "-" 
        + intVoterId.ToString() + "-" 
        + datetime.ToString();
      return ExtCore_Util.GetHexStringFromByteArray(context, ExtCore_Util.GetEncrypted(context, strWork, 16));
      }

    /// <summary>
    /// Makes slug-style text. Listed punctuation is removed, the text is trimmed and URL-encoded,
    /// and then the plus signs that encode spaces become dashes. For example, Hello World becomes
    /// Hello+World and then Hello-World. Two spaces give ++, which the first replace turns into a
    /// single dash. Doing the single + first would give two dashes instead.
    /// </summary>
    public static String UrlEncode(ExtCore_Context context, String strWork)
      {
      Char[] chararray = new Char[] {
                                    'ý', '_', '+', '=',
                                    '|', '~', '"', ':', ';', '?', '!', '.', ',', '@', '#', '$',
                                    '%', '^', '&', '*', '(', ')', '{', '}', '[', ']', '<', '>', '/', 
                                    '\'' };

      foreach (Char chartoremove in chararray)
        {
        strWork = strWork.Replace(chartoremove.ToString(), "");
        }

      strWork = HttpUtility.UrlEncode(strWork.Trim());

      // these are caused by an encode of a colon
      strWork = strWork.Replace("%3a", "");

      // this is double minus
      strWork = strWork.Replace("++", "-");

      // this is a dash
      strWork = strWork.Replace("+", "-");

      return strWork;
      }

    /// <summary>
    /// Calls the full overload with showSocial set to true.
    /// </summary>
    public static String Write404NotFound(Boolean IsFullPageError, String strMessage, Boolean alternateFormat = false)
      {
      return Write404NotFound(IsFullPageError, true, strMessage, alternateFormat);
      }

    /// <summary>
    /// With IsFullPageError, the output is a complete XHTML document with head and stylesheets.
    /// Otherwise it is a single centered div meant for insertion into an existing page. strMessage
    /// is written as raw HTML. In the alternate format, it is the only paragraph text, and the
    /// paragraph is empty when no message is given. Otherwise it follows a fixed lead sentence,
    /// with a fixed closing phrase used when the message is empty.
    /// </summary>
    public static String Write404NotFound(Boolean IsFullPageError, Boolean showSocial, String strMessage, Boolean alternateFormat = false)
      {
      StringBuilder sb = new StringBuilder();
      if (IsFullPageError == true)
        {
        sb.AppendLine(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">       ");
        sb.AppendLine(@"<html>                                                                                                                              ");
        sb.AppendLine(@"<head>                                                                                                                              ");
        sb.AppendLine(@"<title> SybeTro - Page Not Found 404 </title>                                                                                  ");
        sb.AppendLine(@"<meta name=""Author"" content="""" />                                                                                               ");
        sb.AppendLine(@"<meta name=""Keywords"" content=""""/>                                                                                              ");
        sb.AppendLine(@"<meta name=""Description"" content=""SybeTro - Page Not Found 404""/>                                                          ");
        sb.AppendLine(@"<!-- http://www.getskeleton.com/ -->                                                                                                ");
        sb.AppendLine(@"<link type=""text/css"" rel=""stylesheet"" href=""https://www.campaign-assets.example/common/App_Themes/skeleton/stylesheets/base.css"" />    ");
        sb.AppendLine(@"<link type=""text/css"" rel=""stylesheet"" href=""https://www.campaign-assets.example/common/App_Themes/skeleton/stylesheets/skeleton.css"" />");
        sb.AppendLine(@"<link type=""text/css"" rel=""stylesheet"" href=""https://www.campaign-assets.example/common/App_Themes/skeleton/stylesheets/layout.css"" />  ");
        sb.AppendLine(@"<!-- [if lt IE 9]>                                                                                                                  ");
        sb.AppendLine(@"<script type=""text/javascript"" src=""https://html5shim.googlecode.com/svn/trunk/html5.js""></script>" + "                              ");
        sb.AppendLine(@"<![endif]-->                                                                                                                        ");
        sb.AppendLine(@"<link type=""text/css"" rel=""stylesheet"" href=""https://www.campaign-assets.example/common/App_Themes/blueprint/structure/reset.css"" />    ");
        sb.AppendLine(@"<link type=""text/css"" rel=""stylesheet"" href=""https://www.campaign-assets.example/common/App_Themes/default/stylesheet.css"" />           ");
        sb.AppendLine(@"</head>                                                                                                                             ");
        sb.AppendLine(@"                                                                                                                                    ");
        sb.AppendLine(@"<body>                                                                                                                              ");
        sb.AppendLine(@"<div class=""container"" style=""margin-top:50px"">                                                                                 ");
        sb.AppendLine(@"<div class=""sixteen columns"" id=""event-top-banner"">                                                                             ");
        }
      else
        {
        sb.AppendLine(@"<div style=""margin-top:50px;width:800px;margin:0px auto;font-family: Verdana, Arial, Helvetica"">                                                                                 ");
        }

      sb.AppendLine("\t <h1 style=\"font-size: 2em;margin-bottom: 0em;color:#666\">Oops, The page you're looking for was not found.</h1>");
      sb.AppendLine("\t <p style=\"float:left;padding-right:20px;\">");
      sb.AppendLine("\t <img width=\"128px\" height=\"128px\" alt=\"Page not found\" src=\"https://www.campaign-assets.example/common/images/404.png\" />");
      sb.AppendLine("\t </p>");

      sb.AppendLine("\t <div style=\"padding-left:150px;\">");
      if (alternateFormat)
        {
        sb.AppendLine("\t <p style=\"font-size:1.2em;margin-bottom:10px\">");

        if (String.IsNullOrEmpty(strMessage) == false)
          {
          sb.AppendLine(strMessage);
          }
          
        sb.AppendLine("</p>");
        }

      else
        {
        sb.AppendLine("\t <p style=\"font-size:1.2em;margin-bottom:10px\">Most likely you have bookmarked one of our pages some time ago ");

        if (String.IsNullOrEmpty(strMessage) == false)
          {
          sb.AppendLine(strMessage);
          }
        else
          {
          sb.AppendLine("and the page or file expired or no longer exist.");
          }
        sb.AppendLine("</p>");
        }

      sb.AppendLine("\t </div>");
      if (showSocial)
        {
        sb.AppendLine("\t <div style=\"padding-left:150px;\">");
        sb.AppendLine("\t <p>Please visit our <a href=\"https://www.campaign-home.example?source=client_404\">home page</a> if you need further assistance.</p>");
        sb.AppendLine("\t <p style=\"margin-top:10px;\">Also, it's a good idea to:</p>");
        sb.AppendLine("\t <ul>");
        sb.AppendLine("\t <li><a href=\"http://www.twitter.com/SybeTroSoft\">Follow us on Twitter</a></li>");
        sb.AppendLine("\t <li><a href=\"https://www.facebook.com/pages/Example-Campaign-Software/10000000000\">Join our fans on Facebook</a></li>");
        sb.AppendLine("\t <li><a href=\"http://www.youtube.com/users/SybeTroSoftware\">Check out our YouTube Channel</a></li>");
        sb.AppendLine("\t </ul>");
        sb.AppendLine("\t <p style=\"margin-top:10px;\">Regards,<br/>SybeTro Campaign Services</p>");
        sb.AppendLine("\t </div>");
        }


      // The closing tags mirror the opening branch. The full page closes two divs plus body and
      // html, while the fragment closes its single wrapper div.
      if (IsFullPageError == true)
        {
        sb.AppendLine("\t</div>");
        sb.AppendLine("</div> ");
        sb.AppendLine("</body>");
        sb.AppendLine("</html>");
        }
      else
        {
        sb.AppendLine("</div>");
        }

      return sb.ToString();
      }
    }
  }
