namespace ExtCore
{
    using System;

    using System.Data.SqlClient;

    public class ExtCore_Phone
    {
         public ExtCore_Context context;

         public static string EditPhoneNumber(string strPhone)
         {
              string result;

              strPhone = strPhone.Trim();

              switch (strPhone.Length)
              {
                   case 7:
                        result = "(   ) " + strPhone.Substring(0, 3) + "-" + strPhone.Substring(3, 4);
                        break;

                   case 8:
                        result = "(   ) " + strPhone;
                        break;

                   case 10:
                        result = "(" + strPhone.Substring(0, 3) + ") " + strPhone.Substring(3, 3) + "-" + strPhone.Substring(6, 4);
                        break;

                   case 12:
                        result = "(" + strPhone.Substring(0, 3) + ") " + strPhone.Substring(4, 8);
                        break;

                   case 14:
                        result = strPhone;
                        break;

                   default:
                        result = strPhone;
                        break;
              }

              return result;
         }

         public static string EditPhoneNumber_GreatBritain(ExtCore_Context context, string strPhone)
         {
              string result;

              strPhone = strPhone.Trim();

              switch (strPhone.Length)
              {
                   case 6:
                        result = "(     ) " + strPhone;
                        break;

                   case 11:
                        result = "(" + strPhone.Substring(0, 5) + ") " + strPhone.Substring(5, 6);
                        break;

                   case 12:
                        result = "(" + strPhone.Substring(0, 5) + ") " + strPhone.Substring(6, 6);
                        break;

                   case 14:
                        result = strPhone;
                        break;

                   default:
                        result = strPhone;
                        break;
              }

              return result;
         }

         public static void ExtractParts(ExtCore_Context context, string strPhone, out string strPart1, out string strPart2, out string strPart3)
         {
              strPart1 = strPhone.Substring(1, 3);
              strPart2 = strPhone.Substring(6, 3);
              strPart3 = strPhone.Substring(10, 4);
         }

         public static void ExtractParts_GreatBritain(ExtCore_Context context, string strPhone, out string strPart1, out string strPart2)
         {
              strPart1 = strPhone.Substring(1, 5);
              strPart2 = strPhone.Substring(8, 6);
         }

         public static string GetDigitsFormat(ExtCore_Context context, string strPhone)
         {
              strPhone = strPhone.Replace("(", "");
              strPhone = strPhone.Replace(")", "");
              strPhone = strPhone.Replace("-", "");
              strPhone = strPhone.Replace(" ", "");

              return strPhone;
         }

         public static string GetEmptyFull(ExtCore_Context context)
         {
              string result;

              result = "(   )    -    ";

              if (result.Length != 14)
              {
                   throw new ExtCore_Exception("length error", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetEmptyFull", 115);
              }

              return result;
         }

         public static string GetEmptyFull_GreatBritain(ExtCore_Context context)
         {
              string result;

              result = "(     )       ";

              if (result.Length != 14)
              {
                   throw new ExtCore_Exception("length error", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetEmptyFull_GreatBritain", 126);
              }

              return result;
         }

         public static string GetFullBindingFormat_USA(ExtCore_Context context, string strSource)
         {
              string result;
              string tmp = "";

              foreach (char c in strSource)
              {
                   if (c >= '0' && c <= '9')
                   {
                        tmp += c;
                   }
              }

              if (tmp.Length == 7)
              {
                   result = "(   ) " + tmp.Substring(0, 3) + "-" + tmp.Substring(3, 4);
              }
              else if (tmp.Length == 10)
              {
                   result = "(" + tmp.Substring(0, 3) + ") " + tmp.Substring(3, 3) + "-" + tmp.Substring(6, 4);
              }
              else
              {
                   result = strSource;
              }

              return result;
         }

         public static string GetFullFromBadPhone_GreatBritain(ExtCore_Context context, string strSource)
         {
              string result;
              string tmp = "";

              foreach (char c in strSource)
              {
                   if (c >= '0' && c <= '9')
                   {
                        tmp += c;
                   }
              }

              if (tmp.Length == 6)
              {
                   result = "(     ) " + tmp;
              }
              else if (tmp.Length == 11)
              {
                   result = "(" + tmp.Substring(0, 5) + ") " + tmp.Substring(5, 6);
              }
              else if (tmp.Length == 12)
              {
                   result = "(" + tmp.Substring(0, 5) + ") " + tmp.Substring(6, 6);
              }
              else
              {
                   result = "(     )       ";
              }

              return result;
         }

         public static string GetFullFromBadPhone_USA(ExtCore_Context context, string strSource)
         {
              string result;
              string tmp = "";

              foreach (char c in strSource)
              {
                   if (c >= '0' && c <= '9')
                   {
                        tmp += c;
                   }
              }

              if (tmp.Length == 7)
              {
                   result = "(   ) " + tmp.Substring(0, 3) + "-" + tmp.Substring(3, 4);
              }
              else if (tmp.Length == 10)
              {
                   result = "(" + tmp.Substring(0, 3) + ") " + tmp.Substring(3, 3) + "-" + tmp.Substring(6, 4);
              }
              else
              {
                   result = "(   )    -    ";
              }

              return result;
         }

         public static string GetFullFromParts_GreatBritain(ExtCore_Context context, string strPart1, string strPart2)
         {
              if (strPart1.Length != 5 || strPart2.Length != 6)
              {
                   throw new ExtCore_Exception("incorrect length on input parms", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetFullFromParts_GreatBritain", 222);
              }

              string result = "(" + strPart1 + ") " + strPart2;

              return result;
         }

         public static string GetFullFromParts_USA(ExtCore_Context context, string strPart1, string strPart2, string strPart3)
         {
              if (strPart1.Length != 3 || strPart2.Length != 3 || strPart3.Length != 4)
              {
                   throw new ExtCore_Exception("incorrect length on input parms", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetFullFromParts_USA", 234);
              }

              string result = "(" + strPart1 + ") " + strPart2 + "-" + strPart3;

              return result;
         }

         public static string GetFullFromSource_GreatBritain(ExtCore_Context context, string strSource)
         {
              string result;

              if (strSource.Length == 11)
              {
                   if (ExtCore_String.IsNumeric(context, strSource))
                   {
                        result = strSource.Substring(0, 5) + " " + strSource.Substring(5, 6);
                   }
                   else
                   {
                        result = strSource;
                   }
              }
              else
              {
                   result = strSource;
              }

              return result;
         }

         public static string GetFullFromSource_GreatBritain(ExtCore_Context context, string strSource, out bool flgError)
         {
              string strPart1;
              string strPart2;

              switch (strSource.Length)
              {
                   case 0:
                        strPart1 = "     ";
                        strPart2 = "      ";
                        break;

                   case 6:
                        strPart1 = "     ";
                        strPart2 = strSource.Substring(0, 6);
                        break;

                   case 8:
                        if (strSource[3] != '-' && strSource[3] != '.')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = "   ";
                        strPart2 = strSource.Substring(0, 3);
                        break;

                   case 11:
                        strPart1 = strSource.Substring(0, 5);
                        strPart2 = strSource.Substring(5, 6);
                        break;

                   case 12:
                        if (strSource[5] != ' ')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = strSource.Substring(0, 5);
                        strPart2 = strSource.Substring(6, 6);
                        break;

                   case 14:
                        if (strSource[0] != '(' || strSource[6] != ')' || strSource[7] != ' ')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = strSource.Substring(1, 5);
                        strPart2 = strSource.Substring(8, 6);
                        break;

                   default:
                        flgError = true;
                        return null;
              }

              if (!ExtCore_String.IsNumericOrBlank(context, strPart1) || !ExtCore_String.IsNumeric(context, strPart2))
              {
                   flgError = true;
                   return null;
              }

              string result = ExtCore_Phone.GetFullFromParts_GreatBritain(context, strPart1, strPart2);

              flgError = false;

              return result;
         }

         public static string GetFullFromSource_USA(ExtCore_Context context, string strSource, out bool flgError)
         {
              string strPart1;
              string strPart2;
              string strPart3;

              switch (strSource.Length)
              {
                   case 0:
                        strPart1 = "   ";
                        strPart2 = "   ";
                        strPart3 = "    ";
                        break;

                   case 7:
                        strPart1 = "   ";
                        strPart2 = strSource.Substring(0, 3);
                        strPart3 = strSource.Substring(3, 4);
                        break;

                   case 8:
                        if (strSource[3] != '-' && strSource[3] != '.')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = "   ";
                        strPart2 = strSource.Substring(0, 3);
                        strPart3 = strSource.Substring(4, 4);
                        break;

                   case 10:
                        strPart1 = strSource.Substring(0, 3);
                        strPart2 = strSource.Substring(3, 3);
                        strPart3 = strSource.Substring(6, 4);
                        break;

                   case 12:
                        if (strSource[3] != '-' || strSource[7] != '-')
                        {
                              if (strSource[3] != '.' || strSource[7] != '.')
                              {
                                   flgError = true;
                                   return null;
                              }
                        }
                        strPart1 = strSource.Substring(0, 3);
                        strPart2 = strSource.Substring(4, 3);
                        strPart3 = strSource.Substring(8, 4);
                        break;

                   case 13:
                        if (strSource[0] != '(' || strSource[4] != ')' || strSource[8] != '-')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = strSource.Substring(1, 3);
                        strPart2 = strSource.Substring(5, 3);
                        strPart3 = strSource.Substring(9, 4);
                        break;

                   case 14:
                        if (strSource[0] != '(' || strSource[4] != ')' || strSource[5] != ' ' || strSource[9] != '-')
                        {
                              flgError = true;
                              return null;
                        }
                        strPart1 = strSource.Substring(1, 3);
                        strPart2 = strSource.Substring(6, 3);
                        strPart3 = strSource.Substring(10, 4);
                        break;

                   default:
                        flgError = true;
                        return null;
              }

              if (!ExtCore_String.IsNumericOrBlank(context, strPart1) || !ExtCore_String.IsNumeric(context, strPart2) || !ExtCore_String.IsNumeric(context, strPart3))
              {
                   flgError = true;
                   return null;
              }

              string result = ExtCore_Phone.GetFullFromParts_USA(context, strPart1, strPart2, strPart3);

              flgError = false;

              return result;
         }

         public static string GetFullFromSource_USA(ExtCore_Context context, string strSource)
         {
              string result;

              if (strSource.Length == 10)
              {
                   if (ExtCore_String.IsNumeric(context, strSource))
                   {
                        result = strSource.Substring(0, 3) + "-" + strSource.Substring(3, 3) + "-" + strSource.Substring(6, 4);
                   }
                   else
                   {
                        result = strSource;
                   }
              }
              else
              {
                   result = strSource;
              }

              return result;
         }

         public static string GetFullFromTwoParts(ExtCore_Context context, string strPhoneArea, string strPhoneLocal)
         {
              if (strPhoneArea == "" && strPhoneLocal == "")
              {
                   return "";
              }

              if (strPhoneArea.Length > 3)
              {
                   strPhoneArea = strPhoneArea.Substring(0, 3);
              }

              if (strPhoneLocal.Length > 8)
              {
                   strPhoneLocal = strPhoneLocal.Substring(0, 8);
              }

              string result;

              result = "(" + strPhoneArea.PadRight(3) + ") ";

              if (strPhoneLocal.Length < 7)
              {
                   strPhoneLocal = strPhoneLocal.PadRight(7);
              }

              if (strPhoneLocal.Length == 7)
              {
                   result += strPhoneLocal.Substring(0, 3);
                   result += "-";
                   result += strPhoneLocal.Substring(3, 4);
              }
              else
              {
                   result += strPhoneLocal.Substring(0, 3);
                   result += "-";
                   result += strPhoneLocal.Substring(4, 4);
              }

              return result;
         }

         public static string GetSearchFromDisplay(ExtCore_Context context, string strSource)
         {
              strSource = strSource.TrimEnd();

              if (strSource == "")
              {
                   return "";
              }

              strSource = strSource.PadRight(14);
              strSource = strSource.Replace(' ', '@');

              strSource = strSource.Substring(0, 5) + " " + strSource.Substring(6, 8);

              string result;

              if (strSource == "(___) ___-____")
              {
                   result = "";
              }

              else if (strSource == "(000) 000-0000")
              {
                   result = "/b";
              }

              else if (strSource == "(888) 888-8888")
              {
                   result = "(";
              }

              else if (strSource == "(999) 999-9999")
              {
                   result = "/n";
              }

              else
              {
                   result = strSource.Substring(1, 3) + "-" + strSource.Substring(6, 3) + "-" + strSource.Substring(10, 4);
              }

              if (result.EndsWith("-"))
              {
                   result = ExtCore_String.Pop(context, result, 1);
              }

              result = result.TrimEnd();

              if (result.EndsWith("-"))
              {
                   result = ExtCore_String.Pop(context, result, 1);
              }

              result = result.TrimEnd();

              return result;
         }

         public static string GetSearchFromDisplay_GreatBritain(ExtCore_Context context, string strSource)
         {
              strSource = strSource.TrimEnd();

              if (strSource == "")
              {
                   return "";
              }

              strSource = strSource.PadRight(14);
              strSource = strSource.Replace(' ', '@');

              strSource = strSource.Substring(0, 7) + " " + strSource.Substring(8, 6);

              string result;

              if (strSource == "(_____) ______")
              {
                   result = "";
              }

              else if (strSource == "(00000) 000000")
              {
                   result = "/b";
              }

              else if (strSource == "(88888) 888888")
              {
                   result = "(";
              }

              else if (strSource == "(99999) 999999")
              {
                   result = "/n";
              }

              else
              {
                   result = strSource.Substring(1, 5) + "-" + strSource.Substring(8, 6);
              }

              if (result.EndsWith("-"))
              {
                   result = ExtCore_String.Pop(context, result, 1);
              }

              result = result.TrimEnd();

              if (result.EndsWith("-"))
              {
                   result = ExtCore_String.Pop(context, result, 1);
              }

              result = result.TrimEnd();

              return result;
         }

         public static string GetStoredFromDisplay_GreatBritain(ExtCore_Context context, string strSource)
         {
              bool flgError;
              string result = ExtCore_Phone.GetStoredFromDisplay_GreatBritain(context, strSource, out flgError);

              if (flgError)
              {
                   throw new ExtCore_Exception("invalid phone format = \"" + strSource + "\"", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetStoredFromDisplay_GreatBritain", 573);
              }

              return result;
         }

         public static string GetStoredFromDisplay_GreatBritain(ExtCore_Context context, string strSource, out bool flgError)
         {
              strSource = strSource.Trim();

              if (strSource == "")
              {
                   flgError = false;
                   return "";
              }

              if (strSource.Length > 14)
              {
                   strSource = strSource.TrimEnd();
                   strSource = strSource.Replace("  ", " ");
              }

              strSource = strSource.PadRight(14);

              if (strSource[0] != '(' || strSource[6] != ')' || strSource[7] != ' ' || !ExtCore_String.IsNumericOrBlank(context, strSource.Substring(8, 6)))
              {
                   flgError = true;
                   return null;
              }

              string result;

              if (strSource == "(     )       ")
              {
                   result = "";
              }
              else
              {
                   result = strSource.Substring(1, 5) + " " + strSource.Substring(8, 6);
              }

              flgError = false;

              result = result.TrimEnd();

              return result;
         }

         public static string GetStoredFromDisplay_USA(ExtCore_Context context, string strSource)
         {
              bool flgError;
              string result = ExtCore_Phone.GetStoredFromDisplay_USA(context, strSource, out flgError);

              if (flgError)
              {
                   throw new ExtCore_Exception("invalid phone format = \"" + strSource + "\"", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Phone.CS", "GetStoredFromDisplay_USA", 628);
              }

              return result;
         }

         public static string GetStoredFromDisplay_USA(ExtCore_Context context, string strSource, out bool flgError)
         {
              strSource = strSource.Trim();

              if (strSource == "")
              {
                   flgError = false;
                   return "";
              }

              // someone might type a dash with an extra space before it
              if (strSource.Length > 14)
              {
                   strSource = strSource.Replace(" -", "-");
              }

              // or a dash with an extra space after it
              if (strSource.Length > 14)
              {
                   strSource = strSource.Replace("- ", "-");
              }

              // format is US longhand

              if (strSource.Length == 12 && strSource[3] == '-' && strSource[7] == '-' && ExtCore_String.IsNumericOrBlank(context, strSource.Substring(0, 3)) && ExtCore_String.IsNumericOrBlank(context, strSource.Substring(4, 3)) && ExtCore_String.IsNumericOrBlank(context, strSource.Substring(8, 4)))
              {
                   flgError = false;
                   return strSource;
              }

              if (strSource.Length == 13)
              {
                   if (strSource[0] != '(' || strSource[4] != ')' || strSource[5] != ' ')
                   {
                        strSource = strSource.Substring(0, 5) + " " + strSource.Substring(5, 8);
                   }
              }

              strSource = strSource.PadRight(14);

              if (strSource[0] != '(' || strSource[4] != ')' || strSource[9] != '-' || !ExtCore_String.IsNumericOrBlank(context, strSource.Substring(1, 3)) || !ExtCore_String.IsNumericOrBlank(context, strSource.Substring(6, 3)) || !ExtCore_String.IsNumericOrBlank(context, strSource.Substring(10, 4)))
              {
                   flgError = true;
                   return null;
              }

              string result;

              if (strSource == "(   )    -    ")
              {
                   result = "";
              }
              else
              {
                   result = strSource.Substring(1, 3) + "-" + strSource.Substring(6, 3) + "-" + strSource.Substring(10, 4);
              }

              flgError = false;

              result = result.TrimEnd();

              return result;
         }

         public static string GetStoredFromUnknownFormat(ExtCore_Context context, string strSource)
         {
              string strExtension;

              return ExtCore_Phone.GetStoredFromUnknownFormat(context, strSource, out strExtension);
         }

         public static string GetStoredFromUnknownFormat(ExtCore_Context context, string strSource, out string strExtension)
         {
              string result;
              string tmp = "";

              strExtension = "";

              // eliminate empty

              if (strSource.Trim() == "")
              {
                   return "";
              }

              // eliminate non-numeric

              foreach (char c in strSource)
              {
                   if (c >= '0' && c <= '9')
                   {
                        tmp += c;
                   }
              }

              if (ExtCore_String.IsAllZero(context, tmp))
              {
                   return "";
              }

              // get extension if present

              if (tmp.Length > 10)
              {
                   strExtension = tmp.Substring(10);

                   tmp = tmp.Substring(0, 10);
              }

              // re-assemble in standard format

              if (tmp.Length == 7)
              {
                   if (tmp == "0000000")
                   {
                        result = "";
                   }
                   else
                   {
                        result = "   -" + tmp.Substring(0, 3) + "-" + tmp.Substring(3, 4);
                   }
              }

              else if (tmp.Length == 10)
              {
                   if (tmp.Substring(3, 7) == "0000000")
                   {
                        result = "";
                   }
                   else
                   {
                        result = tmp.Substring(0, 3) + "-" + tmp.Substring(3, 3) + "-" + tmp.Substring(6, 4);
                   }

                   if (strExtension.Length >= 1)
                   {
                        if (tmp.StartsWith("1"))
                        {
                             // convert to area code type
                             tmp = tmp.Substring(1);
                             result = tmp.Substring(0, 3) + "-" + tmp.Substring(3, 3) + "-" + tmp.Substring(6);
                        }

                        result += strExtension;
                   }
              }

              // rough guess
              else if (tmp.Length > 7)
              {
                   result = tmp.Substring(0, 3) + "-" + tmp.Substring(3, 3) + "-" + tmp.Substring(6);
              }

              // rough guess
              else
              {
                   switch (tmp.Length)
                   {
                        case 3:
                        case 2:
                        case 1:
                             result = tmp;
                             break;

                        case 5:
                        case 6:
                        case 4:
                             result = tmp.Substring(0, 3) + "-" + tmp.Substring(3);
                             break;

                        default:
                             result = "";
                             break;
                   }
              }

              return result;
         }

         public static string GetTwilioFormat(ExtCore_Context context, string strPhone)
         {
              strPhone = strPhone.Replace("(", "");
              strPhone = strPhone.Replace(")", "");
              strPhone = strPhone.Replace("-", "");
              strPhone = strPhone.Replace(" ", "");
              strPhone = "+1" + strPhone;
              return strPhone;
         }

         public static bool IsPresent(ExtCore_Context context, string strPhone)
         {
              strPhone = strPhone.TrimEnd();

              if (strPhone == "")
              {
                   return false;
              }

              if (strPhone == "   -   -")
              {
                   return false;
              }

              if (ExtCore_String.Substring(context, strPhone, 4, 8) == "000-0000")
              {
                   return false;
              }

              return true;
         }

         public static string UpdateAreaCode_GreatBritain(ExtCore_Context context, string strSource, string strPhoneArea)
         {
              string strPart1;
              string strPart2;

              ExtCore_Phone.ExtractParts_GreatBritain(context, strSource, out strPart1, out strPart2);

              return ExtCore_Phone.GetFullFromParts_GreatBritain(context, strPhoneArea, strPart2);
         }

         public static string UpdateAreaCode_USA(ExtCore_Context context, string strSource, string strPhoneArea)
         {
              string strPart1;
              string strPart2;
              string strPart3;

              ExtCore_Phone.ExtractParts(context, strSource, out strPart1, out strPart2, out strPart3);

              return ExtCore_Phone.GetFullFromParts_USA(context, strPhoneArea, strPart2, strPart3);
         }
    }
}
