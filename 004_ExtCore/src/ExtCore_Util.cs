/*
 * Static helpers, most taking an ExtCore_Context, that cover raising and reporting errors, parsing
 * personal names, city-state-zip lines and street addresses, hex and hash conversions, salt-keyed
 * Rijndael encryption, spelling money amounts in words, quote-aware delimited-line parsing,
 * letter-case normalization, email notices and event-log writes. Most methods are string or number
 * transforms that return through the return value or through ref and out parameters. The shared
 * state they touch lives on context.global: the primary database, the developer flag, the custom
 * exception handler and a reentrancy flag. Failures flow through ProcessException, which runs
 * Cleanup on the primary database and then hands the exception to the registered handler, a
 * message box or the event log. GetEncrypted and GetDecrypted derive key and IV from the salt
 * alone, so data only round-trips when both sides pass the same nonzero salt.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;


namespace ExtCore
{
public class ExtCore_Util
{
public ExtCore_Context context;

/// <summary>
/// Word table indexed by a value from 0 to 19. Index 0 is empty, so a zero unit adds no text;
/// GetSpellNumber_convertTens relies on this to decide whether to append a hyphenated unit.
/// </summary>
public static readonly string [] ones =
{
"",
"One",
"Two",
"Three",
"Four",
"Five",
"Six",
"Seven",
"Eight",
"Nine",
"Ten",
"Eleven",
"Twelve",
"Thirteen",
"Fourteen",
"Fifteen",
"Sixteen",
"Seventeen",
"Eighteen",
"Nineteen"
};

/// <summary>
/// Indexed by the tens digit, with index 0 empty. GetSpellNumber_convertTens reads it only for
/// values of 20 or more, since smaller values come straight from ones.
/// </summary>
public static readonly string [] tens =
{
"",
"Ten",
"Twenty",
"Thirty",
"Forty",
"Fifty",
"Sixty",
"Seventy",
"Eighty",
"Ninety"
};

/// <summary>
/// Every Abend overload ends by throwing a plain Exception, so a call never returns normally. The
/// context argument is not read.
/// </summary>
public static void Abend (ExtCore_Context context, string strMessage)
{
throw new Exception (strMessage);
}

/// <summary>
/// Builds one message from the caller's text, the earlier exception's message and stack trace, and
/// a closing heading for the current trace, which the new exception's own StackTrace supplies once
/// thrown. The earlier exception is folded into the text rather than set as InnerException.
/// </summary>
public static void Abend (ExtCore_Context context, String strMessage, Exception exception)
{
strMessage += "\n\n";
strMessage += "- original error = \n\n";
strMessage += exception.GetMessage () + "\n\n";
strMessage += "- original stack trace = \n\n";
strMessage += exception.StackTrace + "\n\n";
strMessage += " - current stack trace = \n\n";
throw new Exception (strMessage);
}

/// <summary>
/// Joins the argument after " - ", so ("Bad row", 5) gives "Bad row - 5". A null object argument
/// makes ToString throw NullReferenceException before the Exception is built.
/// </summary>
public static void Abend (ExtCore_Context context, String strMessage, object obj1)
{
throw new Exception (strMessage + " - " + obj1.ToString ());
}

/// <summary>
/// Further arguments are separated by commas with no spaces: ("Bad row", 5, "x") gives "Bad row -
/// 5,x".
/// </summary>
public static void Abend (ExtCore_Context context, String strMessage, object obj1, object obj2)
{
throw new Exception (strMessage + " - " + obj1.ToString () + "," + obj2.ToString ());
}

public static void Abend (ExtCore_Context context, String strMessage, object obj1, object obj2, object obj3)
{
throw new Exception (strMessage + " - " + obj1.ToString () + "," + obj2.ToString () + "," + obj3.ToString ());
}

public static void Abend (ExtCore_Context context, String strMessage, object obj1, object obj2, object obj3, object obj4)
{
throw new Exception (strMessage + " - " + obj1.ToString () + "," + obj2.ToString () + "," + obj3.ToString () + "," + obj4.ToString ());
}

/// <summary>
/// Produces text such as ParseDate - Invalid value to parse = "abc". The quotes keep blank or empty
/// values visible.
/// </summary>
public static void Abend_InvalidValue_Parse (ExtCore_Context context, String strSource, String strValue)
{
throw new Exception (strSource + " - " + @"Invalid value to parse = """ + strValue + @"""");
}

/// <summary>
/// Produces text such as Import - Required parameter "File" not supplied.
/// </summary>
public static void Abend_ParameterMissing (ExtCore_Context context, String strSource, String strParm)
{
throw new Exception (strSource + " - " + @"Required parameter """ + strParm + @""" not supplied.");
}

/// <summary>
/// Cleans up the primary database held on context.global, so context.global must already be set.
/// </summary>
public static void Cleanup (ExtCore_Context context)
{
Cleanup (context,context.global.sqldatabasePrimary);
}

/// <summary>
/// Returns a database to an idle state after a failure. It rolls back an open non-batch
/// transaction, clears the transaction flags and batch buffers, closes any open reader, and
/// releases the primary connection lock. A null database is a no-op.
/// </summary>
public static void Cleanup (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
{
ExtCore_SqlConn sqlconnPrimary = null;

if (sqldatabase == null)
{
return;
}

// When the current thread's lock attempt had errored, only that flag is cleared. Every other step
// is skipped, including the rollback and the unlock.
if (sqldatabase.LockedByCurrentThreadError == true)
{
sqldatabase.LockedByCurrentThreadError = false;
return;
}

sqlconnPrimary = sqldatabase.sqlconnPrimary;

// The finally resets the transaction flags whether or not the rollback throws. Rollback errors are
// swallowed so cleanup can continue during exception handling.
if (sqldatabase.TransactionActive == true)
{
try
{
// Batch-mode transactions are not rolled back here, but their flags and BatchBuffer are still
// cleared.
if (sqldatabase.TransactionBatchMode == false)
{
sqldatabase.RollbackTran (sqlconnPrimary);
}
}
catch (Exception ex)
{

}
finally
{
sqldatabase.TransactionActive = false;
sqldatabase.TransactionAudit = false;
sqldatabase.TransactionBatchMode = false;
sqldatabase.BatchBuffer = null;
}
}

// The reader is closed and disposed before the connection lock is released. Errors are ignored,
// and the field is nulled either way so a later call does not touch it again.
if (sqldatabase.sqldatareader != null)
{
try
{
sqldatabase.sqldatareader.Close ();
sqldatabase.sqldatareader.Dispose ();
}
catch (Exception ex2)
{

}
sqldatabase.sqldatareader = null;
}

sqldatabase.BatchHeader = null;

// Unlocking comes last, after the rollback and the reader close. The primary connection is passed
// by ref so UnlockPrimaryConnection can update it.
if (sqldatabase.PrimaryConnectionLocked == true)
{
sqldatabase.UnlockPrimaryConnection (ref sqlconnPrimary);
}
}

/// <summary>
/// Skips all cleanup when the caller's connection reference is already null. Otherwise it cleans up
/// the database itself, not the passed connection, and then nulls the caller's reference so a
/// repeated call becomes a no-op.
/// </summary>
public static void Cleanup (ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, ref ExtCore_SqlConn sqlconn)
{
if (sqlconn == null)
{
return;
}

Cleanup (context, sqldatabase);
sqlconn = null;
}

/// <summary>
/// Shows a fixed two-sentence error telling the user to select records first.
/// </summary>
public static void DisplayEmptyListError (ExtCore_Context context)
{
String strMessagePart1;
String strMessagePart2;
String strMessage;

strMessagePart1 = "This operation applies to records in current list, but the list is empty.  ";
strMessagePart2 = "First select the records to which you want this operation to apply.";

strMessage = strMessagePart1 + strMessagePart2;

ExtCore_Util.DisplayError (context, strMessage);
}

/// <summary>
/// All error displays route through here, with an OK button and an error icon.
/// </summary>
public static void DisplayError (ExtCore_Context context, String strMessage)
{
ExtCore_MessageBox.Show (context, strMessage, "Error", ExtCore_MessageBoxButtons.OK, ExtCore_MessageBoxIcon.Error);
}

public static void DisplayError_RecordDeletedSinceListCreated (ExtCore_Context context)
{
String strMessage;

strMessage = "This record appears to have been deleted since ";
strMessage += "this list was created.  Cannot complete operation.";
ExtCore_Util.DisplayError (context, strMessage);
}

public static void DisplayInformation (ExtCore_Context context, String strMessage)
{
ExtCore_MessageBox.Show (context, strMessage);
}

public static void DisplayInformation (ExtCore_Context context, object objContext, String strMessage)
{
ExtCore_MessageBox.Show (context, objContext, strMessage);
}

/// <summary>
/// Appends the server message after " - SQL Server error = " and shows the result as an error.
/// </summary>
public static void DisplayOurSQLError (ExtCore_Context context, ExtCore_OurSqlException oursqlexception, String strMessage)
{
strMessage += " - SQL Server error = " + oursqlexception.GetMessage ();
ExtCore_Util.DisplayError (context, strMessage);
}

public static void DisplayResult (ExtCore_Context context, String strMessage)
{
ExtCore_MessageBox.Show (context, strMessage, "Result", ExtCore_MessageBoxButtons.OK, ExtCore_MessageBoxIcon.Asterisk);
}

public static void DisplayResult (ExtCore_Context context, object objContext, String strMessage)
{
ExtCore_MessageBox.Show (context, objContext, strMessage, "Result", ExtCore_MessageBoxButtons.OK, ExtCore_MessageBoxIcon.Asterisk);
}

/// <summary>
/// Same layout as DisplayOurSQLError, but for the framework's SqlException.
/// </summary>
public static void DisplaySQLError (ExtCore_Context context, SqlException sqlexception, String strMessage)
{
strMessage += " - SQL Server error = " + sqlexception.GetMessage ();
ExtCore_Util.DisplayError (context, strMessage);
}

public static void DisplayWarning (ExtCore_Context context, String strMessage)
{
ExtCore_MessageBox.DisplayWarning (context, strMessage);
}

public static void DisplayWarning (ExtCore_Context context, object objContext, String strMessage)
{
ExtCore_MessageBox.DisplayWarning (context, objContext, strMessage);
}

/// <summary>
/// No-op handler with the standard EventHandler signature, for places that need a delegate but no
/// action.
/// </summary>
public static void DummyEvent (object sender, EventArgs eventargs)
{

}

/// <summary>
/// Splits "City, ST Zip" text at its last comma: "Springfield, IL 62704" gives city "Springfield",
/// state "IL" and zip "62704". All three outputs are reset to empty first, so every early return
/// leaves the unfilled parts empty. A null input throws from Trim.
/// </summary>
public static void ExtractCityStateZip (ExtCore_Context context, String strCityStateZip, ref String strCity, ref String strState, ref String strZipCode)
{
int intPosComma;
String[] strarray;
char[] chrarrayDelim;

strCity = "";
strState = "";
strZipCode = "";

// Trimming first lets a trailing comma be detected as the last character, and makes blank input
// return with all outputs empty.
strCityStateZip = strCityStateZip.Trim ();

if (strCityStateZip.Length == 0)
{
return;
}

//parse out the last comma
chrarrayDelim = new char[1];
chrarrayDelim[0] = ',';
// Taking the last comma lets the city itself contain commas; only the text after the final comma
// is read as state and zip.
intPosComma = strCityStateZip.LastIndexOfAny (chrarrayDelim);

if (intPosComma == -1)
{
strCity = strCityStateZip;
return;
}

// A comma with nothing after it gives no state or zip, so the whole trimmed text, comma included,
// becomes the city.
if (intPosComma + 1 == strCityStateZip.Length)
{
//the comma is the last character in the original string
strCity = strCityStateZip;
return;
}

// Reached when the comma is the first character and text follows it, as in ",IL 62704". With no
// city before the comma, the whole string is kept as the city.
if (intPosComma == 0)
{
//comma is only character in string
strCity = strCityStateZip;
return;
}

String strCityStateZipWork;

strCityStateZipWork = strCityStateZip.Substring (intPosComma + 1);
// The city is not trimmed, so a space before the comma stays on it: "Springfield , IL" yields
// "Springfield ".
strCity = strCityStateZip.Substring (0, intPosComma);

strCityStateZipWork = strCityStateZipWork.Trim ();
// Replacing triple spaces and then double spaces collapses inner runs of up to four spaces to one,
// so "IL    62704" still splits into two words.
strCityStateZipWork = strCityStateZipWork.Replace ("   ", " ");
strCityStateZipWork = strCityStateZipWork.Replace ("  ", " ");

strarray = strCityStateZipWork.Split ();

// Anything other than exactly two words, such as "IL" alone or "New York 10001", goes whole into
// strState, and strZipCode stays empty.
if (strarray.Length != 2)
{
strState = strCityStateZipWork;
return;
}

strState = strarray[0];
strZipCode = strarray[1];
}

/// <summary>
/// Splits a full name into title, first, middle, last and suffix. A "Last, First ..." input is
/// first rearranged to "First ... Last", with a trailing title or suffix peeled off, and then goes
/// through the word-count rules below. Input with more than one comma returns all five parts empty.
/// </summary>
public static void ExtractNameParts (ExtCore_Context context, String strNameFull, ref String strTitle, ref String strNameFirst, ref String strNameMiddle, ref String strLastName, ref string strSuffix)
{
strTitle = "";
strNameFirst = "";
strNameMiddle = "";
strLastName = "";
strSuffix = "";

String[] strarray;
String strWork;

if (strNameFull.IndexOf (',') >= 0)
{
//name has format:   Last, First Middle   or   Last, First Middle Jr.   or   Last, First M.
strarray = strNameFull.Split (',');

if (strarray.Length > 2)
{
return;
}

strLastName = strarray[0];
strNameFirst = strarray[1];

// Split() with no separator splits on whitespace, so the space after the comma yields an empty
// first entry. Only the last entry is tested, first as a title and then as a suffix.
strarray = strNameFirst.Split ();

if (strarray.Length > 1)
{
strWork = strarray[strarray.Length - 1];

if (ExtractNameParts_IsTitle (context, strWork) == true)
{
strTitle = strWork;
strNameFirst = ExtCore_String.Pop (context, strNameFirst, strWork);
strNameFirst = strNameFirst.TrimEnd ();
strarray = strNameFirst.Split ();
}
}

if (strarray.Length > 1)
{
strWork = strarray[strarray.Length - 1];

if (ExtractNameParts_IsSuffix (context, strWork) == true)
{
strSuffix = strWork;
strNameFirst = ExtCore_String.Pop (context, strNameFirst, strWork);
strNameFirst = strNameFirst.TrimEnd ();
}
}

// There is no return here. The rebuilt "First Middle Last" text flows into the general parser,
// which reassigns first, middle and last from it, while any title and suffix found above stay set.
strNameFull = strNameFirst.Trim () + " " + strLastName.Trim ();
strNameFirst = strNameFirst.Trim ();
strLastName = strLastName.Trim ();
}

//name has format:   First Middle Last   or   First Middle Last Jr.   or   First M. Last

strarray = strNameFull.Split ();

//move title to strTitle
if (strarray.Length >= 3)
{
// Titles and suffixes are stripped only when at least three words remain, so "John Jr" is read as
// first "John", last "Jr".
strWork = strarray[strarray.Length - 1];

if (ExtractNameParts_IsTitle (context, strWork) == true)
{
strTitle = strWork;
strNameFull = ExtCore_String.Pop (context, strNameFull, strWork);
strNameFull = strNameFull.TrimEnd ();
strarray = strNameFull.Split ();
}
}

//move suffix to Suffix
if (strarray.Length >= 3)
{
strWork = strarray[strarray.Length - 1];

if (ExtractNameParts_IsSuffix (context, strWork) == true)
{
strSuffix = strWork;
strNameFull = ExtCore_String.Pop (context, strNameFull, strWork);
strNameFull = strNameFull.TrimEnd ();
strarray = strNameFull.Split ();
}
}

if (strarray.Length == 0)
{
return;
}

// A single word is taken as the last name: "Cher" gives last "Cher" and an empty first name.
if (strarray.Length == 1)
{
strLastName = strNameFull;
return;
}

if (strarray.Length == 2)
{
strNameFirst = strarray[0];
strLastName = strarray[1];
return;
}

// Three words normally split as first, middle and last, as in "Mary Ann Smith". A leading "The",
// "Rep" or "Sen" becomes the title instead, so "Sen John Smith" gives title "Sen", first "John"
// and last "Smith".
if (strarray.Length == 3)
{
//the word "The" can precede the first name
if (strarray[0] == "The" || strarray[0] == "Rep" || strarray[0] == "Sen")
{
strTitle = strarray[0];
strNameFirst = strarray[1];
strLastName = strarray[2];
return;
}


//this is an ordinary name
strNameFirst = strarray[0];
strNameMiddle = strarray[1];
strLastName = strarray[2];
return;
}

// Four words match only a few shapes. "John & Jane Doe" gives first "John & Jane" and last "Doe".
// "John Doe & Family" gives last "Doe & Family". "Juan De La Cruz" keeps "De La Cruz" as the last
// name. Any other four-word name goes whole into strLastName.
if (strarray.Length == 4)
{
if (strarray[1] == "&")
{
//husband and wife without "family"
strNameFirst = strarray[0] + " & " + strarray[2];
strLastName = strarray[3];
return;
}

//First Last & Family
if (strarray[2] == "&" && strarray[3] == "Family")
{
strNameFirst = strarray[0];
strLastName = strarray[1] + " & Family";
return;
}

//First De La Last
//need to detect these as single names
if (String.Compare (strarray[1], "De", true) == 0 && String.Compare (strarray[2], "La", true) == 0)
{
strNameFirst = strarray[0];
strLastName = strarray[1] + " " + strarray[2] + " " + strarray[3];
return;
}
//else fall throught to below

strLastName = strNameFull;
return;
}

// Five words follow the same pattern: a "Mr. & Mrs." prefix becomes the title, "& Family" stays
// with the last name, and a case-insensitive "De La" starts the last name. The "Mr." and "Mrs."
// tests are case-sensitive and need the periods.
if (strarray.Length == 5)
{
//Mr. & Mrs. First Last
//First Middle Last & Family
if (strarray[0] == "Mr." && strarray[1] == "&" && strarray[2] == "Mrs.")
{
strTitle = "Mr. & Mrs.";
strNameFirst = strarray[3];
strLastName = strarray[4];
return;
}
if (strarray[3] == "&" && strarray[4] == "Family")
{
strNameFirst = strarray[0];
strNameMiddle = strarray[1];
strLastName = strarray[2] + " & Family";
return;
}

//First Middle De La Last
//these are Single names
if (String.Compare (strarray[2], "De", true) == 0 && String.Compare (strarray[3], "La", true) == 0)
{
strNameFirst = strarray[0];
strNameMiddle = strarray[1];
strLastName = strarray[2] + " " + strarray[3] + " " + strarray[4];
return;
}
//else fall throught to below

strLastName = strNameFull;
return;
}

// Six or more words are not split; the entire text becomes the last name.
strLastName = strNameFull;
return;
}

/// <summary>
/// The first word is the first name, and every later word joins the middle name with single spaces:
/// "John Paul Jones" gives middle "Paul Jones". With three or more words the words are appended to
/// whatever strNameMiddle held on entry, so callers pass it empty.
/// </summary>
public static Boolean ExtractNameParts_FirstMiddle (ExtCore_Context context, String strNameFull, ref String strNameFirst, ref String strNameMiddle)
{
String[] strarray;

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
strNameFirst = strarray[0];
return true;
}

if (strarray.Length == 2)
{
strNameFirst = strarray[0];
strNameMiddle = strarray[1];
return true;
}

if (strarray.Length > 2)
{
strNameFirst = strarray[0];

for (int intWork = 1; intWork < strarray.Length; intWork++)
{
strNameMiddle += strarray[intWork];

if ((intWork + 1) < strarray.Length)
{
strNameMiddle += " ";
}
}

return true;
}

return false;
}

/// <summary>
/// Works like ExtractNameParts_FirstMiddle, but a word starting with a double quote is taken as the
/// nickname with its quotes kept. Robert "Bob" Lee gives first Robert, nickname "Bob" with quotes,
/// and middle Lee.
/// </summary>
public static Boolean ExtractNameParts_FirstMiddleNick (ExtCore_Context context, String strNameFull, ref String strNameFirst, ref String strNameMiddle, ref String strNameNick)
{
String[] strarray;

// Commas and periods become spaces so punctuation does not stick to words. The double-space passes
// before and after shrink most gaps back to one space before the split.
strNameFull = strNameFull.Replace ("  ", " ");
strNameFull = strNameFull.Replace (",", " ");
strNameFull = strNameFull.Replace (".", " ");
strNameFull = strNameFull.Replace ("  ", " ");

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
strNameFirst = strarray[0];
return true;
}

if (strarray.Length == 2)
{
strNameFirst = strarray[0];
if (strarray[1].StartsWith ("\""))
{
strNameNick = strarray[1];
}
else
{
strNameMiddle = strarray[1];
}
return true;
}

// With three words, the third joins either the nickname or the middle name depending on its
// leading quote. The empty-string checks rely on the ref values being empty on entry.
if (strarray.Length == 3)
{
strNameFirst = strarray[0];
if (strarray[1].StartsWith ("\""))
{
strNameNick = strarray[1];
}
else
{
strNameMiddle = strarray[1];
}
if (strarray[2].StartsWith ("\""))
{
if (strNameNick == "")
{
strNameNick = strarray[2];
}
else
{
strNameNick = strNameNick + " " + strarray[2]; 
}
}
else
{
if (strNameMiddle == "")
{
strNameMiddle = strarray[2]; 
}
else
{
strNameMiddle = strNameMiddle + " " + strarray[2]; 
}
}
strNameMiddle = strNameMiddle.Trim ();
return true;
}

// For four or more words, each quoted word replaces the nickname, so only the last quoted word is
// kept. Unquoted words are appended to the middle name.
if (strarray.Length > 3)
{
strNameFirst = strarray[0];

for (int intWork = 1; intWork < strarray.Length; intWork++)
{
if (strarray[intWork].StartsWith ("\""))
{
strNameNick = strarray[intWork];
}
else
{
strNameMiddle += strarray[intWork];

if ((intWork + 1) < strarray.Length)
{
strNameMiddle += " ";
}
}
}

strNameMiddle = strNameMiddle.Trim ();

return true;
}

return false;
}

/// <summary>
/// Lowercases the word and, if it ends with a period, passes it through ExtCore_String.Pop with "."
/// before comparing it against a fixed list of generational and professional suffixes. Periods
/// inside the word are left alone, so a dotted form such as Ph.D. is not in the list.
/// </summary>
public static Boolean ExtractNameParts_IsSuffix (ExtCore_Context context, String strWork)
{
strWork = strWork.ToLower ();

if (strWork.EndsWith (".") == true)
{
strWork = ExtCore_String.Pop (context, strWork, ".");
}

switch (strWork)
{
case "cpa":
case "dds":
case "dvm":
case "esq":
case "iii":
case "phd":
case "ii":
case "iv":
case "jd":
case "jr":
case "md":
case "sr":

return true;

default:

return false;
}
}

/// <summary>
/// Uses the same lowercasing and trailing-period step as the suffix test, against a fixed list of
/// honorifics such as dr, mrs and rev.
/// </summary>
public static Boolean ExtractNameParts_IsTitle (ExtCore_Context context, string strWork)
{
strWork = strWork.ToLower ();

if (strWork.EndsWith (".") == true)
{
strWork = ExtCore_String.Pop (context, strWork, ".");
}

switch (strWork)
{
case "brother":
case "senator":
case "congressman":
case "congresswoman":
case "dr":
case "mr":
case "ms":
case "father":
case "master":
case "sister":
case "hon":
case "mrs":
case "rev":
case "sir":

return true;

default:

return false;
}
}

/// <summary>
/// Reads names in "Last First Middle" order. Commas and periods are deleted rather than turned into
/// spaces, so "Smith, John Q." becomes "Smith John Q", but "Smith,John" becomes a single word.
/// </summary>
public static Boolean ExtractNameParts_LastFirstMiddle (ExtCore_Context context, String strNameFull, ref String strNameLast, ref String strNameFirst, ref String strNameMiddle)
{
String[] strarray;

strNameFull = strNameFull.Replace (",", "");
strNameFull = strNameFull.Replace (".", "");

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
strNameLast = strarray[0];
return true;
}

if (strarray.Length == 2)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];
return true;
}

if (strarray.Length == 3)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];
strNameMiddle = strarray[2];
return true;
}

// Beyond three words, the rest is appended to the middle name: "Smith John Paul Lee" gives middle
// "Paul Lee". As in the sibling parsers, it appends to the incoming strNameMiddle.
if (strarray.Length > 3)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];

for (int intWork = 2; intWork < strarray.Length; intWork++)
{
strNameMiddle += strarray[intWork];

if ((intWork + 1) < strarray.Length)
{
strNameMiddle += " ";
}
}

return true;
}

return false;
}

/// <summary>
/// Reads words by position as "Last First Middle Suffix" after commas and periods are removed.
/// "Smith, John Q., Jr." gives last Smith, first John, middle Q and suffix Jr. The words are not
/// checked against the suffix list.
/// </summary>
public static Boolean ExtractNameParts_LastFirstMiddleSuffix (ExtCore_Context context, String strNameFull, ref String strNameLast, ref String strNameFirst, ref String strNameMiddle, ref string strSuffix)
{
String[] strarray;

strNameFull = strNameFull.Replace (",", "");
strNameFull = strNameFull.Replace (".", "");
strNameFull = strNameFull.Trim ();

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
strNameLast = strarray[0];
return true;
}

if (strarray.Length == 2)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];
return true;
}

if (strarray.Length == 3)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];

if (strNameFull.IndexOf ("  ") < 0)
{
strNameMiddle = strarray[2];
}
else
{
strSuffix = strarray[2];
}

return true;
}

if (strarray.Length == 4)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];
strNameMiddle = strarray[2];
strSuffix = strarray[3];
return true;
}

if (strarray.Length > 4)
{
strNameLast = strarray[0];
strNameFirst = strarray[1];
strNameMiddle = strarray[2];
strSuffix = strarray[3];

for (int intWork = 4; intWork < strarray.Length; intWork++)
{
strNameMiddle += strarray[intWork];

if ((intWork + 1) < strarray.Length)
{
strNameMiddle += " ";
}
}

return true;
}

return false;
}

/// <summary>
/// Works like the positional parser above, but words after the first name are classified with
/// IsTitle and IsSuffix, and each word-count branch writes a trace line through ExtCore_Console.
/// The strTitle and strSuffix tests assume both come in empty.
/// </summary>
public static Boolean ExtractNameParts_LastFirstMiddleSuffixTitle (ExtCore_Context context, String strNameFull, ref String strNameLast, ref String strNameFirst, ref String strNameMiddle, ref string strSuffix, ref string strTitle)
{
String[] strarray;

strNameFull = strNameFull.Replace (",", "");
strNameFull = strNameFull.Replace (".", "");
// A single double-space pass leaves runs of three or more spaces partly intact. Those add empty
// entries to the split and change the word count.
strNameFull = strNameFull.Replace ("  ", " ");
strNameFull = strNameFull.Trim ();

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
ExtCore_Console.WriteLine (context, "Name == 1::" + strNameFull + "::");
strNameLast = strarray[0];
return true;
}

if (strarray.Length == 2)
{
ExtCore_Console.WriteLine (context, "Name == 2::" + strNameFull + "::");
strNameLast = strarray[0];
strNameFirst = strarray[1];
return true;
}

if (strarray.Length == 3)
{
ExtCore_Console.WriteLine (context, "Name == 3::" + strNameFull + "::");

strNameLast = strarray[0];
strNameFirst = strarray[1];

// A third word that is a title or a suffix fills that slot. Only a word that is neither becomes
// the middle name, so "Smith John Jr" gives suffix Jr and no middle name.
if (ExtractNameParts_IsTitle (context, strarray[2]) == true)
{
strTitle = strarray[2];
}

if (ExtractNameParts_IsSuffix (context, strarray[2]) == true)
{
strSuffix = strarray[2];
}

if (strTitle == "" && strSuffix == "")
{
strNameMiddle = strarray[2];
}

return true;
}

// With four words, the third is always the middle name. The fourth fills the title or suffix slot
// when it matches and is otherwise dropped: "Smith John Q Jr" gives middle Q and suffix Jr.
if (strarray.Length == 4)
{
ExtCore_Console.WriteLine (context, "Name == 4::" + strNameFull + "::");

strNameLast = strarray[0];
strNameFirst = strarray[1];
strNameMiddle = strarray[2];

if (ExtractNameParts_IsTitle (context, strarray[3]) == true)
{
strTitle = strarray[3];
}

if (ExtractNameParts_IsSuffix (context, strarray[3]) == true)
{
strSuffix = strarray[3];
}

return true;
}

// With five words, the third is classified as above, and then the fourth and fifth can each fill
// whichever of title and suffix is still empty. "Smith John Q Jr Dr" gives middle Q, suffix Jr and
// title Dr. Words that match neither are dropped.
if (strarray.Length == 5)
{
ExtCore_Console.WriteLine (context, "Name == 5::" + strNameFull + "::");

strNameLast = strarray[0];
strNameFirst = strarray[1];

if (ExtractNameParts_IsTitle (context, strarray[2]) == true)
{
strTitle = strarray[2];
}

if (ExtractNameParts_IsSuffix (context, strarray[2]) == true)
{
strSuffix = strarray[2];
}

if (strTitle == "" && strSuffix == "")
{
strNameMiddle = strarray[2];
}

if (strTitle == "" && ExtractNameParts_IsTitle (context, strarray[3]) == true)
{
strTitle = strarray[3];
}

if (strSuffix == "" && ExtractNameParts_IsSuffix (context, strarray[3]) == true)
{
strSuffix = strarray[3];
}

if (strTitle == "" && ExtractNameParts_IsTitle (context, strarray[4]) == true)
{
strTitle = strarray[4];
}

if (strSuffix == "" && ExtractNameParts_IsSuffix (context, strarray[4]) == true)
{
strSuffix = strarray[4];
}

return true;
}

// More than five words are treated like five; words after the fifth are ignored.
if (strarray.Length > 5)
{
ExtCore_Console.WriteLine (context, "Name > 5::" + strNameFull + "::");

strNameLast = strarray[0];
strNameFirst = strarray[1];

if (ExtractNameParts_IsTitle (context, strarray[2]) == true)
{
strTitle = strarray[2];
}

if (ExtractNameParts_IsSuffix (context, strarray[2]) == true)
{
strSuffix = strarray[2];
}

if (strTitle == "" && strSuffix == "")
{
strNameMiddle = strarray[2];
}

if (strTitle == "" && ExtractNameParts_IsTitle (context, strarray[3]) == true)
{
strTitle = strarray[3];
}

if (strSuffix == "" && ExtractNameParts_IsSuffix (context, strarray[3]) == true)
{
strSuffix = strarray[3];
}

if (strTitle == "" && ExtractNameParts_IsTitle (context, strarray[4]) == true)
{
strTitle = strarray[4];
}

if (strSuffix == "" && ExtractNameParts_IsSuffix (context, strarray[4]) == true)
{
strSuffix = strarray[4];
}

return true;
}

return false;
}

/// <summary>
/// Pulls honorifics and suffixes out of a name in any position and returns them in a fixed
/// spelling, leaving the other words in strName. "Dr. John Smith Jr." gives prefix "Dr.", suffix
/// "Jr." and name "John Smith".
/// </summary>
public static void ExtractNameParts_LastorFirst_SuffixPrefix (ExtCore_Context context, String strNameFull, ref String strName, ref String strPrefix, ref String strSuffix)
{
String[] strarray;
String strWord;

strPrefix = "";
strSuffix = "";

// Periods and commas, with or without a following space, become single spaces, so "Dr.John" splits
// into two words.
strNameFull = strNameFull.Replace (", ", " ");
strNameFull = strNameFull.Replace (". ", " ");
strNameFull = strNameFull.Replace (".", " ");
strNameFull = strNameFull.Replace (",", " ");

strarray = strNameFull.Split ();

strName = "";

for (int intWork = 0; intWork < strarray.Length; intWork++)
{
strWord = strarray [intWork];

// Matching uses the lowercased word, and a later match replaces an earlier one: "Jr III" keeps
// "III".
switch (strWord.ToLower ())
{
case "jr":

strSuffix = "Jr.";
break;

case "sr":

strSuffix = "Sr.";
break;

case "phd":

strSuffix = "Ph.D.";
break;

case "md":

strSuffix = "M.D.";
break;

case "dds":

strSuffix = "D.D.S.";
break;

case "ii":

strSuffix = "II";
break;

case "iii":

strSuffix = "III";
break;

case "iv":

strSuffix = "IV";
break;

case "v":

strSuffix = "V";
break;

case "vi":

strSuffix = "VI";
break;

case "vii":

strSuffix = "VII";
break;

case "viii":

strSuffix = "VIII";
break;

case "ix":

strSuffix = "IX";
break;

case "x":

strSuffix = "X";
break;

case "xi":

strSuffix = "XI";
break;

case "xii":

strSuffix = "XII";
break;

case "cpa":

strSuffix = "CPA";
break;

case "esq":

strSuffix = "Esq";
break;

case "dvm":

strSuffix = "dvm";
break;


case "dr":

strPrefix = "Dr.";
break;

case "mr":

strPrefix = "Mr.";
break;

case "mrs":

strPrefix = "Mrs.";
break;

case "ms":

strPrefix = "Ms.";
break;

case "miss":

strPrefix = "Miss";
break;

case "rev":

strPrefix = "Rev.";
break;

case "father":

strPrefix = "Father";
break;

case "fr":

strPrefix = "Fr.";
break;

case "msgr":

strPrefix = "Msgr.";
break;

case "deacon":

strPrefix = "Deacon";
break;

case "sister":

strPrefix = "Sister";
break;

case "pastor":

strPrefix = "Pastor";
break;

case "hon":

strPrefix = "Hon.";
break;

case "mayor":

strPrefix = "Mayor";
break;

case "sen":

strPrefix = "Sen.";
break;

case "senator":

strPrefix = "Senator";
break;

case "congressman":

strPrefix = "Congressman";
break;

case "congresswoman":

strPrefix = "Congresswoman";
break;

// Unlike the other cases, "gen", "general" and "col" append to strPrefix with no separator. "Lt
// Col" therefore yields "Lt.Col.", while "Col Lt" yields "Lt." because "lt" overwrites.
case "gen":

strPrefix += "Gen.";
break;

case "general":

strPrefix += "General";
break;

case "lt":

strPrefix = "Lt.";
break;

case "maj":

strPrefix = "Maj.";
break;

case "col":

strPrefix += "Col.";
break;

case "capt":

strPrefix = "Capt.";
break;

case "sgt":

strPrefix = "Sgt.";
break;

case "ssgt":

strPrefix = "SSgt.";
break;

case "msgt":

strPrefix = "MSgt.";
break;

case "private":

strPrefix = "Private";
break;

case "pfc":

strPrefix = "Pfc.";
break;

case "pvt":

strPrefix = "Pvt.";
break;

case "prof":

strPrefix = "Prof.";
break;

case "professor":

strPrefix = "Professor";
break;

// Unrecognized words, including empty entries from adjacent spaces, are kept in order, each
// followed by a space. The Trim below strips only the ends.
default:

strName += strWord + " ";
break;
}
}

strName = strName.Trim ();
}

/// <summary>
/// The first word is the last name, the final word is the suffix, and any words between join the
/// last name. "Van Dyke Jr." gives last "Van Dyke" and suffix "Jr". A single word fills only the
/// last name.
/// </summary>
public static Boolean ExtractNameParts_LastSuffix (ExtCore_Context context, String strNameFull, ref String strLastName, ref String strSuffix)
{
String[] strarray;

strNameFull = strNameFull.Replace (",", "");
strNameFull = strNameFull.Replace (".", "");

strarray = strNameFull.Split ();

if (strarray.Length == 1)
{
strLastName = strarray[0];
return true;
}

if (strarray.Length == 2)
{
strLastName = strarray[0];
strSuffix = strarray[1];
return true;
}

if (strarray.Length > 2)
{
strLastName = strarray[0];

for (int intWork = 1; intWork < strarray.Length; intWork++)
{
strSuffix += strarray[intWork];

if ((intWork + 1) < strarray.Length)
{
strLastName += " ";
strLastName += strarray[intWork];
}
else
{
strSuffix = strarray[intWork];
}
}

return true;
}

return false;
}

/// <summary>
/// Parses with the out-parameter overload and hands each part to its ExtCore_DescString through
/// Assign_Truncate.
/// </summary>
public static void ExtractStreetParts (ExtCore_Context context, string strAddr, ExtCore_DescString descstrStreetName, ExtCore_DescString descstrStreetNumber, ExtCore_DescString descstrStreetFraction)
{
string strStreetName;
string strStreetNumber;
string strStreetFraction;

ExtractStreetParts (context, strAddr, out strStreetName, out strStreetNumber, out strStreetFraction);
descstrStreetName.Assign_Truncate (strStreetName);
descstrStreetNumber.Assign_Truncate (strStreetNumber);
descstrStreetFraction.Assign_Truncate (strStreetFraction);
}

/// <summary>
/// Splits a street line into a zero-padded house number (plus any letters that followed its
/// digits), a fraction and the street name. "42 1/2 Oak St" gives number "00000042", fraction
/// ".500" and name "Oak St". All outputs start empty, and a line without a number goes entirely
/// into strStreetName.
/// </summary>
public static void ExtractStreetParts (ExtCore_Context context, String strAddr, out String strStreetName, out String strStreetNumber, out String strStreetFraction)
{
String strWork;
String[] strarray;
String strChar;
String strStreetParity;
String strStreetSuffix;
Int32 intStreetNumber;

strStreetName = "";
strStreetNumber = "";
strStreetFraction = "";

// ExtCore_String.RemoveExtraBlanks runs before the split and before the first word is removed by
// its length below.
strAddr = ExtCore_String.RemoveExtraBlanks (context, strAddr);
strarray = strAddr.Split ();

if (strarray.Length == 0)
{
return;
}

if (strarray.Length == 1) //strAddr has no space
{
strStreetName = strAddr;
return;
}

//test for richmond voter data
//richmond voter ids will have a dash in them
if (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower () == "richmondvoterssoc")
{
// Applies only when the primary database has one specific name. Ids written as "12 - 34" or
// "12-34" become the number, left-padded with zeros to eight characters (for example "00012-34"),
// and the remaining words become the street name. No fraction is read in this case.
if (strarray[1] == "-")
{
strStreetNumber = strarray[0] + strarray[1] + strarray[2];

if (strStreetNumber.Length < 8)
{
strWork = ExtCore_String.Repeat (context, "0", 8 - strStreetNumber.Length);
strStreetNumber = strWork + strStreetNumber;
}

for (int intWork = 3; intWork < strarray.Length; intWork++)
{
strStreetName += " " + strarray[intWork];
}

strStreetName = strStreetName.Trim ();

return;
}

if (strarray[0].Contains ("-") == true)
{
strStreetNumber = strarray[0];

if (strStreetNumber.Length < 8)
{
strWork = ExtCore_String.Repeat (context, "0", 8 - strStreetNumber.Length);
strStreetNumber = strWork + strStreetNumber;
}

for (int intWork = 1; intWork < strarray.Length; intWork++)
{
strStreetName += " " + strarray[intWork];
}

strStreetName = strStreetName.Trim ();

return;
}
}

// The first word is the candidate number. Characters are taken off it one at a time until what
// remains counts as numeric.
strStreetParity = strarray[0];
strStreetSuffix = "";

if (strStreetParity.Length < 1)
{
strStreetName = strAddr;
return;
}

while (true)
{
if (strStreetParity.Length < 1)
{
throw new ExtCore_Exception (null, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "ExtractStreetParts", 1570);
}

// "Numeric" here means whatever ExtCore_String.IsNumeric accepts. Once it returns true, the digits
// are converted and reformatted.
if (ExtCore_String.IsNumeric (context, strStreetParity) == true)
{
// Eight digits is the limit, and longer numbers throw. This also keeps the value within Int32
// range for ExtCore_Convert.ToInt32.
if (strStreetParity.Length > 8)
{
throw new ExtCore_Exception ("street number exceeds max length of 8 - strNumber:" + strStreetParity, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "ExtractStreetParts", 1574);
}

intStreetNumber = ExtCore_Convert.ToInt32 (context, strStreetParity);
// The "00000000" format pads to eight digits, and the peeled characters are added back after them:
// 7 with suffix "B" gives "00000007B".
strStreetNumber = intStreetNumber.ToString ("00000000") + strStreetSuffix;

// Removes the first word by its length and trims, leaving the rest of the line for the fraction
// check and the street name.
strWork = strAddr.Remove (0, strarray[0].Length);
strWork = strWork.TrimStart ();

strarray = strWork.Split ();

// Only these three fractions are recognized. Each is stored as decimal text and dropped from the
// street name.
switch (strarray[0])
{
case "1/2":

strStreetFraction = ".500";
break;

case "1/4":

strStreetFraction = ".250";
break;

case "3/4":

strStreetFraction = ".750";
break;
}

if (strStreetFraction != "")
{
strWork = strWork.Remove (0, strarray[0].Length);
strWork = strWork.TrimStart ();
}

strStreetName = strWork;
break;
}

//throw an exceptioon if we get the empty string
if (strStreetParity.Length < 1)
{
throw new ExtCore_Exception (null, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "ExtractStreetParts", 1608);
}

// While the word is not numeric, PopChar takes one character off it, and that character is placed
// in front of strStreetSuffix. Prepending keeps characters taken from the end in their reading
// order.
strStreetParity = ExtCore_String.PopChar (context, strStreetParity, out strChar);
strStreetSuffix = strChar + strStreetSuffix;

// A word that empties without ever becoming numeric, such as "Main" in "Main St", leaves no
// number, and the whole line becomes the street name.
if (strStreetParity.Length == 0)
{
//no numeric characters in strAddr
strStreetName = strAddr;
break;
}
}

//limit strNumber to 12 to be consistent with SqlDummy.streetnumber
if (strStreetNumber.Length > 12)
{
// Eight digits plus a suffix longer than four characters would exceed 12, so the tail of the
// suffix is cut off.
strStreetNumber = strStreetNumber.Substring (0, 12);
}
}

/// <summary>
/// Converts two hex digits per byte, high digit first: "1F" gives 31. Only 0-9 and uppercase A-F
/// are accepted; any other character, including lowercase a-f, throws from
/// GetByteArrayFromHexString_Detail.
/// </summary>
public static byte[] GetByteArrayFromHexString (ExtCore_Context context, String strSource)
{
Byte[] bytearray
 = new Byte[strSource.Length / 2];

// Steps by two, so the output length is half the input length.
for (int intWork = 0; intWork < strSource.Length; intWork += 2)
{
int intWorkA;
int intWorkB;
char chrWork;

chrWork = strSource[intWork];
intWorkA = GetByteArrayFromHexString_Detail (context, chrWork);

chrWork = strSource[intWork + 1];
intWorkB = GetByteArrayFromHexString_Detail (context, chrWork);

// Shifting the first digit up four bits places it in the high nibble, so adding the second digit
// gives 1*16 + 15 = 31 for "1F".
intWorkA <<= 4;

byte byteWork;

byteWork = (byte) (intWorkA + intWorkB);
bytearray[intWork / 2] = byteWork;
}

return bytearray
;
}

/// <summary>
/// Maps one uppercase hex character to 0..15. Anything else throws an ExtCore_Exception with a null
/// message.
/// </summary>
public static int GetByteArrayFromHexString_Detail (ExtCore_Context context, char chrSource)
{
int intResult;

intResult = 0;

switch (chrSource)
{
case '0':

intResult = 0;
break;

case '1':

intResult = 1;
break;

case '2':

intResult = 2;
break;

case '3':

intResult = 3;
break;

case '4':

intResult = 4;
break;

case '5':

intResult = 5;
break;

case '6':

intResult = 6;
break;

case '7':

intResult = 7;
break;

case '8':

intResult = 8;
break;

case '9':

intResult = 9;
break;

case 'A':

intResult = 10;
break;

case 'B':

intResult = 11;
break;

case 'C':

intResult = 12;
break;

case 'D':

intResult = 13;
break;

case 'E':

intResult = 14;
break;

case 'F':

intResult = 15;
break;

default:

throw (new ExtCore_Exception (null, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetByteArrayFromHexString_Detail", 1781));
}

return intResult;
}

/// <summary>
/// Produces one byte per character without any encoding. Each char is cast straight to byte, so in
/// the default unchecked context a character above U+00FF keeps only its low 8 bits.
/// </summary>
public static byte[] GetByteArrayFromString(ExtCore_Context context, String strSource)
{
byte[] bytearray
 = new byte[strSource.Length];

for (int intWork = 0; intWork < strSource.Length; intWork++)
{
char chrWork;

chrWork = strSource[intWork];
bytearray[intWork] = (byte)chrWork;
}

return bytearray
;
}

/// <summary>
/// Returns the same calendar day at 23:59:59 with zero milliseconds, and the new DateTime has Kind
/// Unspecified. Times later in that final second fall after it.
/// </summary>
public static DateTime GetDateAtEnd (ExtCore_Context context, DateTime datetime)
{
datetime = new DateTime (datetime.Year, datetime.Month, datetime.Day, 23, 59, 59);
return datetime;
}

/// <summary>
/// Returns midnight at the start of the next day. Used as an exclusive upper bound, it covers the
/// whole input day including its last second.
/// </summary>
public static DateTime GetDateAtEnd_NextDay (ExtCore_Context context, DateTime datetime)
{
datetime = datetime.Date;
datetime = datetime.AddDays (1.0);
return datetime;
}

/// <summary>
/// Returns midnight at the start of the same day; GetDateWithTimeZero is an alias for it.
/// </summary>
public static DateTime GetDateAtStart (ExtCore_Context context, DateTime datetime)
{
datetime = new DateTime (datetime.Year, datetime.Month, datetime.Day, 0, 0, 0);
return datetime;
}

public static DateTime GetDateWithTimeZero (ExtCore_Context context, DateTime datetime)
{
return ExtCore_Util.GetDateAtStart (context, datetime);
}

/// <summary>
/// Reverses GetEncrypted using Rijndael with a 256-bit key and a 128-bit block derived from the
/// salt, the default cipher mode and ISO 10126 padding. The plaintext bytes are read as ASCII. An
/// empty array returns "" before the salt is checked, matching the empty output GetEncrypted gives
/// for "".
/// </summary>
public static String GetDecrypted (ExtCore_Context context, byte[] bytesEncrypted, int intSalt)
{
ASCIIEncoding asciiencoding = new ASCIIEncoding();
string strDecrypted;

if (bytesEncrypted.Length == 0)
{
return "";
}

RijndaelManaged managed = new RijndaelManaged();
managed.KeySize = 256;
managed.Key = GetEncryptionKey (context, intSalt);
managed.IV = GetEncryptionIV (context, intSalt);
managed.BlockSize = 128;
managed.Padding = PaddingMode.ISO10126;

ICryptoTransform decryptor = managed.CreateDecryptor ();

using (MemoryStream msDecrypt = new MemoryStream (bytesEncrypted))
{
using (CryptoStream csDecrypt = new CryptoStream (msDecrypt, decryptor, CryptoStreamMode.Read))
{
// The CryptoStream is drained in 4096-byte chunks into a memory buffer, so the full plaintext is
// collected before decoding.
byte[] bytes = new byte [4096];
int numRead;

using (MemoryStream rgbDecryptedBuffer = new MemoryStream ())
{
while ((numRead = csDecrypt.Read (bytes, 0, bytes.Length)) > 0)
{
rgbDecryptedBuffer.Write (bytes, 0, numRead);
}

// ASCII decoding matches GetEncrypted's ASCII encoding; any non-ASCII character had already become
// '?' on the way in.
strDecrypted = asciiencoding.GetString (rgbDecryptedBuffer.ToArray ());
}
}
}

return strDecrypted;
}

/// <summary>
/// Encrypts the text's ASCII bytes with the key and IV derived from intSalt, and GetDecrypted with
/// the same salt recovers it. Because key and IV depend only on the salt, equal plaintexts share
/// every ciphertext block except the randomly padded last one.
/// </summary>
public static byte[] GetEncrypted (ExtCore_Context context, string strDecrypted, int intSalt)
{
ASCIIEncoding asciiencoding = new ASCIIEncoding();
byte[] bytesDecrypted;
byte[] bytesEncrypted;

// An empty string short-circuits to a zero-length array without needing a valid salt.
if (strDecrypted == "")
{
return new byte[0];
}

RijndaelManaged managed = new RijndaelManaged();
managed.KeySize = 256;
managed.Key = GetEncryptionKey (context, intSalt);
managed.IV = GetEncryptionIV (context, intSalt);
managed.BlockSize = 128;
managed.Padding = PaddingMode.ISO10126;

ICryptoTransform encryptor = managed.CreateEncryptor ();
// ASCIIEncoding replaces characters outside 0-127 with '?', so such text does not round-trip.
bytesDecrypted = asciiencoding.GetBytes (strDecrypted);

MemoryStream memorystream = new MemoryStream();
CryptoStream cryptostreamEncrypt = new CryptoStream (memorystream, encryptor, CryptoStreamMode.Write);

cryptostreamEncrypt.Write (bytesDecrypted, 0, bytesDecrypted.Length);
// FlushFinalBlock writes the padded final block; without it, the last bytes would be missing from
// memorystream.
cryptostreamEncrypt.FlushFinalBlock ();
bytesEncrypted = memorystream.ToArray ();

return bytesEncrypted;
}

/// <summary>
/// Builds a 16-byte IV that alternates fixed bytes in the even slots with the character codes of
/// eight salt digits in the odd slots. A salt of 0 throws, and a negative salt gives the same IV as
/// its positive value.
/// </summary>
public static byte[] GetEncryptionIV (ExtCore_Context context, int intSalt)
{
byte[] bytesIV = new byte [16];
string strSalt;

if (intSalt == 0)
{
throw new ExtCore_Exception ("0 value for Salt -- invalid", @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetEncryptionIV", 1953);
}

if (intSalt < 0)
{
intSalt = -intSalt;
}

// The "00000000" format pads to at least eight digits, so salt 123 becomes "00000123" and the odd
// slots receive the codes of '0','0','0','0','0','1','2','3'. A salt with more digits contributes
// only its first eight.
strSalt = intSalt.ToString ("00000000");

if (strSalt.Length < 8)
{
throw new ExtCore_Exception (@"strSalt = """ + strSalt + @"""", @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetEncryptionIV", 1959);
}

bytesIV[0] = 82;
bytesIV[1] = (byte)strSalt[0];
bytesIV[2] = 44;
bytesIV[3] = (byte)strSalt[1];
bytesIV[4] = 12;
bytesIV[5] = (byte)strSalt[2];
bytesIV[6] = 241;
bytesIV[7] = (byte)strSalt[3];
bytesIV[8] = 24;
bytesIV[9] = (byte)strSalt[4];
bytesIV[10] = 87;
bytesIV[11] = (byte)strSalt[5];
bytesIV[12] = 14;
bytesIV[13] = (byte)strSalt[6];
bytesIV[14] = 176;
bytesIV[15] = (byte)strSalt[7];

return bytesIV;
}

/// <summary>
/// Builds the 32-byte key the same way as the IV, with fixed bytes in the even slots and the codes
/// of 16 salt characters in the odd slots. A salt of 0 throws, and negation makes -n and n produce
/// the same key.
/// </summary>
public static byte[] GetEncryptionKey (ExtCore_Context context, int intSalt)
{
byte[] bytesKey = new byte [32];
string strSalt;

if (intSalt == 0)
{
throw new ExtCore_Exception ("GetEncryptionKey/1", @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetEncryptionKey", 1991);
}

if (intSalt < 0)
{
intSalt = -intSalt;
}

// Ten digits cover any Int32 magnitude, and appending digits 4 through 9 brings the length to 16:
// salt 123 gives "0000000123" + "000123" = "0000000123000123".
strSalt = intSalt.ToString ("0000000000");
strSalt = strSalt + strSalt.Substring (4, 6);

if (strSalt.Length != 16)
{
throw new ExtCore_Exception ("GetEncryptionKey/2", @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetEncryptionKey", 1999);
}

//fixed key bytes: placeholders, supply the real values
bytesKey[0] = 0;
bytesKey[2] = 0;
bytesKey[4] = 0;
bytesKey[6] = 0;
bytesKey[8] = 0;
bytesKey[10] = 0;
bytesKey[12] = 0;
bytesKey[14] = 0;
bytesKey[16] = 0;
bytesKey[18] = 0;
bytesKey[20] = 0;
bytesKey[22] = 0;
bytesKey[24] = 0;
bytesKey[26] = 0;
bytesKey[28] = 0;
bytesKey[30] = 0;

// The odd slots take the 16 salt characters in order, so only these slots vary between salts.
bytesKey[1] = (byte)strSalt[0];
bytesKey[3] = (byte)strSalt[1];
bytesKey[5] = (byte)strSalt[2];
bytesKey[7] = (byte)strSalt[3];
bytesKey[9] = (byte)strSalt[4];
bytesKey[11] = (byte)strSalt[5];
bytesKey[13] = (byte)strSalt[6];
bytesKey[15] = (byte)strSalt[7];
bytesKey[17] = (byte)strSalt[8];
bytesKey[19] = (byte)strSalt[9];
bytesKey[21] = (byte)strSalt[10];
bytesKey[23] = (byte)strSalt[11];
bytesKey[25] = (byte)strSalt[12];
bytesKey[27] = (byte)strSalt[13];
bytesKey[29] = (byte)strSalt[14];
bytesKey[31] = (byte)strSalt[15];

return bytesKey;
}

/// <summary>
/// Computes SHA-1 over the UTF-16 bytes of the text, then decodes the 20-byte digest back as
/// UTF-16. The result is 10 UTF-16 characters built from arbitrary code units, not a hex string.
/// </summary>
public static String GetHash (ExtCore_Context context, String strSource)
{
UnicodeEncoding encoding = new UnicodeEncoding();
byte[] buffer;
SHA1Managed hasher = new SHA1Managed();
byte[] bytesSource;

bytesSource = encoding.GetBytes (strSource);

buffer = hasher.ComputeHash (bytesSource);
return encoding.GetString (buffer);
}

/// <summary>
/// Streams the file through SHA-512 and returns "0x" followed by 128 uppercase hex digits. The
/// using block closes the file even if hashing throws.
/// </summary>
public static string GetHash512FromFile (ExtCore_Context context, String strFileName)
{
using (FileStream file = File.OpenRead (strFileName))
{
SHA512 sha = SHA512.Create ();
return "0x" + GetHexStringFromByteArray (context, sha.ComputeHash (file));
}
}

/// <summary>
/// Produces two uppercase hex digits per byte, high nibble first: 0x3C gives "3C", and an empty
/// array gives "".
/// </summary>
public static String GetHexStringFromByteArray (ExtCore_Context context, byte[] bytesSource)
{
String strResult;

strResult = "";

for (int intWork = 0; intWork < bytesSource.Length; intWork++)
{
uint uintWork;

uintWork = (uint) bytesSource[intWork];
uintWork >>= 4;
strResult += GetHexStringFromByteArray_Detail (context, uintWork);

uintWork = (uint) bytesSource[intWork];
// Shifting a 32-bit uint left 28 and then right 28 clears everything except the low four bits, the
// same as masking with 0x0F.
uintWork <<= 28;
uintWork >>= 28;
strResult += GetHexStringFromByteArray_Detail (context, uintWork);
}

return strResult;
}

/// <summary>
/// Maps 0..15 to one uppercase hex digit; larger values throw.
/// </summary>
public static string GetHexStringFromByteArray_Detail (ExtCore_Context context, uint uintWork)
{
string strResult;
strResult = "";

switch (uintWork)
{
case 0:

strResult = "0";
break;

case 1:

strResult = "1";
break;

case 2:

strResult = "2";
break;

case 3:

strResult = "3";
break;

case 4:

strResult = "4";
break;

case 5:

strResult = "5";
break;

case 6:

strResult = "6";
break;

case 7:

strResult = "7";
break;

case 8:

strResult = "8";
break;

case 9:

strResult = "9";
break;

case 10:

strResult = "A";
break;

case 11:

strResult = "B";
break;

case 12:

strResult = "C";
break;

case 13:

strResult = "D";
break;

case 14:

strResult = "E";
break;

case 15:

strResult = "F";
break;

default:

throw (new ExtCore_Exception (null, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetHexStringFromByteArray_Detail", 2154));

}

return strResult;
}

/// <summary>
/// Hex dump of a string's characters, each first truncated to one byte by GetByteArrayFromString:
/// "AB" gives "4142".
/// </summary>
public static String GetHexStringFromString(ExtCore_Context context, String strSource)
{
byte[] bytesWork;
String strResult;

bytesWork = GetByteArrayFromString (context, strSource);
strResult = GetHexStringFromByteArray (context, bytesWork);

return strResult;
}

/// <summary>
/// Intersects two inclusive ranges, assuming each base is at most its limit. [1,10] and [5,20] give
/// [5,10] and true. [1,5] and [5,9] touch and give [5,5]. [1,4] and [5,9] give false with both
/// outputs set to 0.
/// </summary>
public static Boolean GetIntersection (ExtCore_Context context, Int32 intBase1, Int32 intLimit1, Int32 intBase2, Int32 intLimit2, out Int32 intBase, out Int32 intLimit)
{
if ((intBase1 > intLimit2) || (intBase2 > intLimit1))
{
intBase = 0;
intLimit = 0;

return false;
}

intBase = intBase1;
if (intBase2 > intBase)
{
intBase = intBase2;
}

intLimit = intLimit1;
if (intLimit2 < intLimit)
{
intLimit = intLimit2;
}

return true;
}

/// <summary>
/// Creates a new object of the same runtime type by reflection, calling a constructor that takes
/// the context as its only argument. If the type has no matching constructor, CreateInstance
/// throws.
/// </summary>
public static object GetNewInstance (ExtCore_Context context, object objOriginal)
{
Type type;
Assembly assembly;
object[] arrayobjArgs;

type = objOriginal.GetType ();
assembly = type.Assembly;

arrayobjArgs = new object [1];
arrayobjArgs[0] = context;

return assembly.CreateInstance (type.FullName, false, BindingFlags.Default, null, arrayobjArgs, null, null);
}

/// <summary>
/// Returns the numerator as a percentage of the denominator, or 0 when the denominator is 0 instead
/// of throwing: 1 of 4 gives 25.
/// </summary>
public static decimal GetPercent (ExtCore_Context context, decimal decNumerator, decimal decDenominator)
{
decimal decPercent;

decPercent = 0;

if (decDenominator != 0)
{
decPercent = ((decNumerator / decDenominator) * 100);
}

return decPercent;
}

/// <summary>
/// Rounds the result to intDecPos places using Decimal.Round's default banker's rounding, so 12.345
/// at two places gives 12.34.
/// </summary>
public static decimal GetPercent (ExtCore_Context context, decimal decNumerator, decimal decDenominator, Int32 intDecPos)
{
decimal decPercent;

decPercent = 0;

if (decDenominator != 0)
{
decPercent = ((decNumerator / decDenominator) * 100);
}

decPercent = Decimal.Round (decPercent, intDecPos);

return decPercent;
}

public static decimal GetPercent (ExtCore_Context context, decimal decNumerator, decimal decDenominator, Int32 intDecPos, ref String strPercent)
{
decimal decPercent;

decPercent = 0;

if (decDenominator != 0)
{
decPercent = ((decNumerator / decDenominator) * 100);
}

decPercent = Decimal.Round (decPercent, intDecPos);

// strPercent is filled only when the caller passes a non-null string; passing null skips the
// formatting.
if (strPercent != null)
{
strPercent = ExtCore_Decimal.GetFormatted (context, decPercent, intDecPos);
}

return decPercent;
}

/// <summary>
/// Chooses how many items to process between progress updates, growing with the total. Under 500
/// updates after every item, 12,000 gives 100, and 500,000 or more gives 1000. A negative total
/// falls into the first band.
/// </summary>
public static Int32 GetProgressBlock (ExtCore_Context context, Int32 intTotal)
{
Int32 intProgressBlock;

if (intTotal < 500)
{
intProgressBlock = 1;
}

else

if (intTotal < 5000)
{
intProgressBlock = 10;
}

else

if (intTotal < 50000)
{
intProgressBlock = 100;
}

else

if (intTotal < 200000)
{
intProgressBlock = 200;
}

else

if (intTotal < 500000)
{
intProgressBlock = 500;
}

else

{
intProgressBlock = 1000;
}

return intProgressBlock;
}

/// <summary>
/// Builds a random code from a 30-character alphabet that leaves out I, L, O, Q, 0 and 1. Each
/// character uses a fresh 4-byte value from the cryptographic generator reduced modulo 30. A length
/// of 0 gives "", and a negative length throws when the array is created.
/// </summary>
public static string GetRandomString (ExtCore_Context context, Int32 intLength)
{
String strPossible = "ABCDEFGHJKMNPRSTUVWXYZ23456789";
Char[] arraychrResult = new Char[intLength];
byte[] bytesRandom = new byte[4];

using (RandomNumberGenerator random = RandomNumberGenerator.Create ())
{
for (int intPos = 0; intPos < intLength; intPos++)
{
random.GetBytes (bytesRandom);
int intIndex = (int) (BitConverter.ToUInt32 (bytesRandom, 0) % (uint) strPossible.Length);
arraychrResult[intPos] = strPossible[intIndex];
}
}

return new string (arraychrResult);
}

public static string GetSpellNumber (ExtCore_Context context, decimal decTemp)
{
// The ".00" format always gives two decimals and omits a zero integer part, so 5 becomes "5.00"
// and 0.5 becomes ".50", which is read as zero dollars and fifty cents. Formatting uses the
// current culture's decimal separator.
return GetSpellNumber (context, decTemp.ToString (".00"));
}

/// <summary>
/// Spells a money amount in words: "1,234.56" becomes "One Thousand Two Hundred Thirty-Four Dollars
/// and Fifty-Six Cents". Dollars are read as three 3-digit groups (millions, thousands and units),
/// up to 999,999,999.
/// </summary>
public static String GetSpellNumber (ExtCore_Context context, String strInput)
{
String Temp = "";

//Remove dollar signs and commas before processing
strInput = strInput.Replace ("$", "");
// "$" and "," are stripped before the length check, so "$1,234.56" counts as 7 characters.
strInput = strInput.Replace (",", "");

//If the number's too big then reject it
if (strInput.Length > 12)
{
 throw new ExtCore_Exception ("Error in input value", @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetSpellNumber", 2362);
}

String strDollars = "";
String strCents = "";
String remainderMillions = "";
String remainderThousands = "";
String remainderUnits = "";

//Check for decimal point
if (strInput.IndexOf ('.') != -1)
{
// More than one period produces more than two parts and throws.
String[] temp1 = strInput.Split ('.');

if (temp1.Length != 2)
{
throw new ExtCore_Exception (null, @"C:\SourceCode\ExtCore\ExtCore\Source\Other\ExtCore_Util.CS", "GetSpellNumber", 2378);
}

strDollars = temp1[0];
strCents = temp1[1];

//make sure that we get a min. of 9 digits (xxx,xxx,xxx",
//the x are the possible place values)
strDollars = strDollars.PadLeft (9, '0');
// Cents are padded on the right, so ".5" means 50 cents. "00" is reduced to "0", which spells as
// nothing, and the result then reads "Zero Cents".
strCents = strCents.PadRight (2, '0');

//if strCents = "00" then sent strCents to "0"
//to better format the output to read zero (no cents).
if (strCents == "00")
{
strCents = "0";
}
}
else
{
//pad with leading zeroes just like we do with
//decimal values.
strDollars = strInput.PadLeft (9, '0');
// Without a decimal point, the cents are "0".
strCents = "0";
}

int intDollarPortion;

//process the left most three numbers
intDollarPortion = Int32.Parse (strDollars.Substring (0, 3));
// Each 3-digit group is spelled separately. A group of 000 yields "", and its scale word is
// skipped below.
remainderMillions = GetSpellNumber_convertHundreds (context, intDollarPortion);

//process the middle three numbers
intDollarPortion = Int32.Parse (strDollars.Substring (3, 3));
remainderThousands = GetSpellNumber_convertHundreds (context, intDollarPortion);

//process the right most three numbers
intDollarPortion = Int32.Parse (strDollars.Substring (6, 3));
remainderUnits = GetSpellNumber_convertHundreds (context, intDollarPortion);

//process the cents amount
intDollarPortion = Int32.Parse (strCents);
strCents = GetSpellNumber_convertHundreds (context, intDollarPortion);

// Scale words are added only for nonzero groups, so 1,000,005 reads "One Million Five Dollars and
// Zero Cents".
if (remainderMillions.Trim () != "")
{
Temp = remainderMillions + " Million ";
}

if (remainderThousands.Trim () != "")
{
Temp = Temp + remainderThousands + " Thousand ";
}

if (remainderUnits.Trim () != "")
{
Temp += remainderUnits;
}

if (Temp.Length == 0)
{
Temp = "Zero Dollars and ";
}
else
{
Temp += " Dollars and ";
}


if (Temp == "One Dollars and ")
{
Temp = "One Dollar and ";
}


// Zero cents spell as "", which becomes "Zero Cents".
if (strCents == "")
{
Temp += "Zero Cents";
}
else
{
Temp = Temp + strCents + " Cents";
}


return Temp;
}

/// <summary>
/// Spells 0..999. Values up to 99 go to GetSpellNumber_convertTens; larger values get the hundreds
/// digit word plus " Hundred " and then the spelled remainder. 234 gives "Two Hundred Thirty-Four",
/// 300 gives "Three Hundred " with a trailing space, and 0 gives "".
/// </summary>
public static string GetSpellNumber_convertHundreds (ExtCore_Context context, int intInput)
{
String Temp = "";
if (intInput <= 99)
{
Temp = GetSpellNumber_convertTens (context, intInput);
}
else
{
// Integer division already drops the remainder, so 234 / 100 = 2 selects "Two".
Temp = ones [(int)Math.Floor ((double)(intInput / 100))];
Temp += " Hundred ";
if (intInput - Math.Floor ((double)((intInput / 100) * 100)) == 0)
{
Temp = Temp ?? "";
}
else
{
Temp += GetSpellNumber_convertTens (context, (int)(intInput - Math.Floor ((double)((intInput / 100) * 100))));
}
}

return Temp;
}

/// <summary>
/// Spells 0..99. Values under 20 come straight from ones; larger values use the tens word plus a
/// hyphenated unit when the unit is nonzero. 34 gives "Thirty-Four", and 40 gives "Forty".
/// </summary>
public static string GetSpellNumber_convertTens (ExtCore_Context context, int intInput)
{
String Temp = "";

if (intInput < 20)
{
Temp = ones [intInput];
// Zeroing the input here makes the hyphen check below read ones[0], which is empty, so the unit is
// not appended a second time.
intInput = 0;
}
else
{
int TenPlace = (int)Math.Floor ((double)(intInput / 10));
Temp = tens [TenPlace];

intInput -= ((int)Math.Floor ((double)(intInput / 10))) * 10;
}

if (ones [intInput].Trim () != "")
{
Temp = Temp + "-" + ones [intInput];
}

return Temp;
}

/// <summary>
/// Returns true only if the file can be opened for reading as text. A missing file, a locked file
/// and denied access all return false, because every exception is caught.
/// </summary>
public static Boolean IfFilePresent (ExtCore_Context context, string strPath)
{
FileInfo file = new FileInfo (strPath);
try
{
file.OpenText ().Close ();
return true;
}
catch
{
return false;
}
}

/// <summary>
/// Copies the source over the target, first creating the target folder and clearing any read-only
/// flag so File.Copy's overwrite does not fail on it. Does nothing when the source is missing.
/// </summary>
public static void IOLibrary_CopyAlways (ExtCore_Context context, String strSource, String strTarget)
{
if (File.Exists (strSource) == false)
{
return;
}

String strTargetFolder;
strTargetFolder = Path.GetDirectoryName (strTarget);

// CreateDirectory does nothing when the folder already exists.
Directory.CreateDirectory (strTargetFolder);

ExtCore_Util.IOLibrary_MakeWritable (context, strTarget);
File.Copy (strSource, strTarget, true);
}

/// <summary>
/// Clears only the ReadOnly attribute and keeps the others; a missing file is ignored.
/// </summary>
public static void IOLibrary_MakeWritable (ExtCore_Context context, String strPath)
{
FileAttributes fileattributes;

if (File.Exists (strPath) == false)
{
return;
}

fileattributes = File.GetAttributes (strPath);
fileattributes &= ~ FileAttributes.ReadOnly;
File.SetAttributes (strPath, fileattributes);
}

/// <summary>
/// Probes a TCP port: resolves the host, takes the first address, attempts a blocking connect, and
/// reports whether it connected. Any DNS or socket failure returns false, and the finally closes
/// the client if the try did not already.
/// </summary>
public static bool IsConnectionAvailable (ExtCore_Context context, string strWork, Int32 intPort)
{
bool flgAvailable;
IPAddress ipaddr;
TcpClient tcpclient;

flgAvailable = false;
tcpclient =  null;

try
{
ipaddr = Dns.Resolve (strWork).AddressList[0];
tcpclient = new TcpClient ();
tcpclient.Connect (ipaddr, intPort);
flgAvailable = tcpclient.Connected;
tcpclient.Close ();
tcpclient = null;
ipaddr = null;

return flgAvailable;
}
catch (Exception ex)
{
return false;
}
finally
{
if (tcpclient != null)
{
tcpclient.Close ();
}
}
}

public static Boolean IsEmail (ExtCore_Context context, string strWork)
{
String[] strarray;

if (strWork == null)
{
return false;
}

strWork = strWork.Trim ();

if (strWork == "")
{
return false;
}

if (strWork.IndexOf ("@") <= -1)
{
//there is no '@' in the email address
return false;
}

strarray = strWork.Split ('@');

if (strarray.Length != 2)
{
//there are more than two '@''s
return false;
}

if (strWork.IndexOf (".") <= -1)
{
//there is no '.' in the email address
return false;
}

return true;
}

/// <summary>
/// Returns true only for a non-empty string of ASCII digits 0-9. Signs, decimal points, spaces and
/// non-ASCII digits all return false.
/// </summary>
public static Boolean IsNumeric (ExtCore_Context context, String strWork)
{
if (strWork == null)
{
return false;
}

if (strWork.Length == 0)
{
return false;
}

for (int intWork = 0; intWork < strWork.Length; intWork++)
{
char chrChar;

chrChar = strWork[intWork];

if (chrChar < '0' || chrChar > '9')
{
return false;
}
}

return true;
}

/// <summary>
/// Sends to the given address with no environment or source location, so the message alone forms
/// the body.
/// </summary>
public static void NotifyEmail (ExtCore_Context context, String strAddressTo, String strSubject, String strMessage)
{
NotifyEmail (context, strAddressTo, strSubject, "", "", strMessage);
}

/// <summary>
/// The message is the exception text followed by its stack trace, sent through the five-argument
/// string overload.
/// </summary>
public static void NotifyEmail (ExtCore_Context context, string strSubject, string strEnvironment, string strSourceLoc, Exception exception)
{
string strMessage = exception.GetMessage () + "\n\n" + exception.StackTrace;

NotifyEmail (context, strSubject, strEnvironment, strSourceLoc, strMessage);
}

/// <summary>
/// Sends the message alone to the fixed service recipient.
/// </summary>
public static void NotifyEmail (ExtCore_Context context, String strSubject, String strMessage)
{
NotifyEmail (context, "webservice@vendor.example", strSubject, "", "", strMessage);
}

public static void NotifyEmail (ExtCore_Context context, String strSubject, String strEnvironment, String strSourceLoc, String strMessage)
{
NotifyEmail (context, "webservice@vendor.example", strSubject, strEnvironment, strSourceLoc, strMessage);
}

/// <summary>
/// Core sender. The subject is cut to 80 characters through ExtCore_String.Truncate, and newlines
/// become &lt;br&gt; because the body is HTML. When an environment or source location is given, the
/// body starts with the subject, local time, environment and source location before the message.
/// Otherwise the message is appended to whatever Body the new ExtCore_MailMessage starts with.
/// </summary>
public static void NotifyEmail (ExtCore_Context context, String strAddressTo, String strSubject, String strEnvironment, String strSourceLoc, String strMessage)
{
MailAddress mailaddrFrom;
MailAddress mailaddrTo;
ExtCore_MailMessage mailmessage;

strSubject = ExtCore_String.Truncate (context, strSubject, 80);
strMessage = strMessage.Replace ("\n", "<br>");
strEnvironment = strEnvironment.Replace ("\n", "<br>");

mailaddrFrom = new MailAddress ("webservice@vendor.example");
mailaddrTo = new MailAddress (strAddressTo);
mailmessage = new ExtCore_MailMessage (context, mailaddrFrom, mailaddrTo);

mailmessage.IsBodyHtml = true;

mailmessage.Subject = strSubject;
if (strEnvironment != "" || strSourceLoc != "")
{
mailmessage.Body = strSubject + "<br><br>" + System.DateTime.Now.ToString () + "<br><br>" + strEnvironment + "<br>" + "Source Location: " + strSourceLoc + "<br><br>" + strMessage;
}
else
{
mailmessage.Body += strMessage;
}

mailmessage.LogError = true;
mailmessage.IgnoreError = true;
mailmessage.Send ();
}

/// <summary>
/// Forwards to the (name, source, message) customer-exception notice defined below.
/// </summary>
public static void NotifyEmail_Alviria (ExtCore_Context context, String strName, String strSource, String strMessage)
{
NotifyEmail_Jim (context, strName, strSource, strMessage);
}

/// <summary>
/// Sends through the core NotifyEmail path to a fixed developer address.
/// </summary>
public static void NotifyEmail_Alviria (ExtCore_Context context, String strSubject, String strEnvironment, String strSourceLoc, String strMessage)
{
NotifyEmail (context, "developer@vendor.example", strSubject, strEnvironment, strSourceLoc, strMessage);
}

/// <summary>
/// Support-sender variant with no environment or source block.
/// </summary>
public static void NotifyEmail_FromSupport (ExtCore_Context context, string strAddressTo, string strSubject, string strMessage)
{
NotifyEmail_FromSupport (context, strAddressTo, strSubject, "", "", strMessage);
}

/// <summary>
/// Same body layout and text transforms as the core NotifyEmail, but sent from a fixed support
/// address.
/// </summary>
public static void NotifyEmail_FromSupport (ExtCore_Context context, String strAddressTo, String strSubject, String strEnvironment, String strSourceLoc, String strMessage)
{
MailAddress mailaddrFrom;
MailAddress mailaddrTo;
ExtCore_MailMessage mailmessage;

strSubject = ExtCore_String.Truncate (context, strSubject, 80);
strMessage = strMessage.Replace ("\n", "<br>");
strEnvironment = strEnvironment.Replace ("\n", "<br>");

mailaddrFrom = new MailAddress ("support@vendor.example");
mailaddrTo = new MailAddress (strAddressTo);
mailmessage = new ExtCore_MailMessage (context, mailaddrFrom, mailaddrTo);

mailmessage.IsBodyHtml = true;

mailmessage.Subject = strSubject;
if (strEnvironment != "" || strSourceLoc != "")
{
mailmessage.Body = strSubject + "<br><br>" + System.DateTime.Now.ToString () + "<br><br>" + strEnvironment + "<br>" + "Source Location: " + strSourceLoc + "<br><br>" + strMessage;
}
else
{
mailmessage.Body += strMessage;
}

mailmessage.LogError = true;
mailmessage.IgnoreError = true;
mailmessage.Send ();
}

/// <summary>
/// Sends a customer-exception notice to a fixed developer address. Angle brackets in the error and
/// stack trace become square brackets so the HTML body shows them as text, and only the stack
/// trace's newlines become &lt;br&gt;. The subject and body carry the customer name and the local
/// time.
/// </summary>
public static void NotifyEmail_Jim (ExtCore_Context context, String strName, String strInfo, String strSource, String strError, String strStackTrace)
{
MailAddress mailaddrFrom;
MailAddress mailaddrTo;
ExtCore_MailMessage mailmessage;

strError = strError.Replace ("<", "[");
strError = strError.Replace (">", "]");
strStackTrace = strStackTrace.Replace ("<", "[");
strStackTrace = strStackTrace.Replace (">", "]");
strStackTrace = strStackTrace.Replace ("\n", "<br>");

mailaddrFrom = new MailAddress ("developer@vendor.example");
mailaddrTo = new MailAddress ("developer@vendor.example");
mailmessage = new ExtCore_MailMessage (context, mailaddrFrom, mailaddrTo);
mailmessage.IsBodyHtml = true;

mailmessage.Subject = "Customer Exception: " + strName + " " + System.DateTime.Now.ToString ();
mailmessage.Body = "Customer Exception: " + strName + " " + System.DateTime.Now.ToString ();
mailmessage.Body += "<br><br>" + strInfo;
mailmessage.Body += "<br><br>" + "Source Location: " + strSource;
mailmessage.Body += "<br><br>" + "Error: " + strError;
mailmessage.Body += "<br><br>" + strStackTrace;

mailmessage.IgnoreError = true;
mailmessage.Send ();
}

/// <summary>
/// Shorter notice with source and message. Angle brackets in the message become square brackets,
/// but its newlines are not converted.
/// </summary>
public static void NotifyEmail_Jim (ExtCore_Context context, String strName, String strSource, String strMessage)
{
MailAddress mailaddrFrom;
MailAddress mailaddrTo;
ExtCore_MailMessage mailmessage;

strMessage = strMessage.Replace ("<", "[");
strMessage = strMessage.Replace (">", "]");

mailaddrFrom = new MailAddress ("developer@vendor.example");
mailaddrTo = new MailAddress ("developer@vendor.example");
mailmessage = new ExtCore_MailMessage (context, mailaddrFrom, mailaddrTo);
mailmessage.IsBodyHtml = true;

mailmessage.Subject = "Customer Exception: " + strName + " " + System.DateTime.Now.ToString ();
mailmessage.Body = "<b>Customer Exception:<b> " + strName + " " + System.DateTime.Now.ToString ();
mailmessage.Body += "<br><br>" + "<b>Source:</b> " + strSource;
mailmessage.Body += "<br><br>" + "<b>Message:</b> " + strMessage;

mailmessage.IgnoreError = true;
mailmessage.Send ();
}

/// <summary>
/// Uses "&lt;unknown&gt;" as the customer name; the single-argument overload below also supplies
/// "no message".
/// </summary>
public static void NotifyEmail_Jim (ExtCore_Context context, String strSource, String strMessage)
{
NotifyEmail_Jim (context, "<unknown>", strSource, strMessage);
}

public static void NotifyEmail_Jim (ExtCore_Context context, String strSource)
{
NotifyEmail_Jim (context, "<unknown>", strSource, "no message");
}

/// <summary>
/// Uses the core NotifyEmail layout, with environment and source location, sent to the fixed
/// developer address.
/// </summary>
public static void NotifyEmail_Jim (ExtCore_Context context, string strSubject, string strEnvironment, string strSourceLoc, string strMessage)
{
NotifyEmail (context, "developer@vendor.example", strSubject, strEnvironment, strSourceLoc, strMessage);
}

/// <summary>
/// Opens a fixed knowledge-base page through the shell via Process.Start. If that fails, the user
/// sees an error that includes the support phone number from context.global.
/// </summary>
public static void OnClickSoftwareUpdatesKB (ExtCore_Context context, object sender, EventArgs evArgs)
{
try
{
Process.Start ("https://www.vendor.example/kb/?action=view&kb=36&cat=1");
}
catch (Exception ex)
{
ExtCore_Util.DisplayError (context, "Unable to connect to web site.  Please call support at " + context.global.SupportPhoneNumber + ".  Error = " + ex.GetMessage ());
}
}

public static void OutputConsoleStringToTextFile_MarkOnly (ExtCore_Context context, string strDerivation, String strSourceLoc)
{
OutputConsoleStringToTextFile_MarkOnly_Desktop (context, strDerivation, strSourceLoc);
}

/// <summary>
/// Developer-only trace that appends the source location, the text and blank lines to console.txt
/// in a fixed local folder. It runs only when context.global.Developer is true and that folder
/// already exists. Write errors are swallowed so tracing never interrupts the caller.
/// </summary>
public static void OutputConsoleStringToTextFile_MarkOnly_Desktop (ExtCore_Context context, string strDerivation, String strSourceLoc)
{
String strDir;
StreamWriter streamwriter;

if (context.global.Developer == false)
{
return;
}

strDir = @"c:\temp\VALNOVELConsole";

if (Directory.Exists (strDir) == false)
{
//this folder is not set up
return;
}

try
{
streamwriter = new StreamWriter (strDir + @"\console.txt", true);

streamwriter.WriteLine (strSourceLoc);
streamwriter.WriteLine (strDerivation);
// WriteLine of "\r\n" emits two line breaks, leaving a blank line between entries.
streamwriter.WriteLine ("\r\n");
streamwriter.Flush ();
streamwriter.Close ();
}
catch (Exception ex)
{
}
}

public static string[] ParseDelimited (ExtCore_Context context, string strLine, char chrDelim)
{
return ParseDelimited (context, strLine, chrDelim, true);
}

/// <summary>
/// Splits a line on chrDelim, treating a field that begins with a double quote, or with an
/// apostrophe when flgAcceptApostrophe is true, as quoted. "a,b" gives ["a","b"], "a,b," gives
/// ["a","b",""], "" gives [""], and "'it''s',x" gives ["it's","x"].
/// </summary>
public static string[] ParseDelimited (ExtCore_Context context, string strLine, char chrDelim, Boolean flgAcceptApostrophe)
{
ArrayList arraylist = new ArrayList(64);
string[] strarray;
int intSrc;
String strWork;

for (intSrc = 0; intSrc < strLine.Length; intSrc++)
{
// A quote counts only at the very start of a field; " 'a'" with a leading space is read as plain
// text with its quotes.
if (((strLine[intSrc] == '\'') && flgAcceptApostrophe) || (strLine[intSrc] == '"'))
{
strWork = ParseDelimited_Literal (context, strLine, ref intSrc);
// ParseDelimited_Literal leaves intSrc on the closing quote. This step moves onto the delimiter
// that should follow, and the for loop's increment then steps past it.
intSrc++;
}
else
{
// Stops on the delimiter, and the for loop's increment skips it so the next field starts just
// after.
strWork = ParseDelimited_NonLiteral (context, strLine, chrDelim, ref intSrc);
}

arraylist.Add (strWork);

// Reaching the end right after a field means there are no more fields, marked by -1. Any other way
// out of the loop means the last character was a delimiter, so an empty trailing field is added
// below.
if (intSrc >= strLine.Length)
{
intSrc = -1;
break;
}
}

if (intSrc != (-1))
{
arraylist.Add ("");
}

strarray = new string [arraylist.Count];

arraylist.CopyTo (strarray);

return strarray;
}

/// <summary>
/// Reads a quoted field starting at its opening quote, which may be ' or ". A doubled quote inside
/// stands for one quote character. On return, intSrc is on the closing quote; if there is none, it
/// is at the end of the line and the rest of the line is returned.
/// </summary>
public static string ParseDelimited_Literal (ExtCore_Context context, string strLine, ref Int32 intSrc)
{
StringBuilder stringbuilder = new StringBuilder(256);
char cSrcDelim;

cSrcDelim = strLine[intSrc];
intSrc++;
// A quote as the last character of the line gives an empty field, with intSrc at the end.
if (intSrc == strLine.Length)
{
return "";
}

for (; intSrc < strLine.Length; intSrc++)
{
char cSrc;

cSrc = strLine[intSrc];

if (cSrc == cSrcDelim)
{
// Looking one character ahead tells an escaped pair of quotes apart from the closing quote.
if ((intSrc + 1 < strLine.Length) && strLine[intSrc + 1] == cSrcDelim)
{
stringbuilder.Append (cSrcDelim);
intSrc++;
continue;
}

break;
}

stringbuilder.Append (cSrc);
}

return stringbuilder.ToString ();
}

/// <summary>
/// Returns the text from intSrc up to the next delimiter or the end of the line, leaving intSrc on
/// that delimiter or at the line length. Trailing spaces are trimmed; leading ones are kept.
/// </summary>
public static string ParseDelimited_NonLiteral(ExtCore_Context context, string strLine, char chrDelim, ref int intSrc)
{
string strResult;
int intSrcScan;
int intLength;

intSrcScan = intSrc;

while (intSrc < strLine.Length)
{
char cSrc = strLine[intSrc];

if (chrDelim == cSrc)
{
break;
}

intSrc++;
}

intLength = (intSrc - intSrcScan);
strResult = strLine.Substring (intSrcScan, intLength);
strResult = strResult.TrimEnd ();

return strResult;
}

/// <summary>
/// Central exception sink. A reentrancy flag on context.global makes a nested call during handling
/// return at once. Cleanup of the primary database runs first with its errors ignored. The
/// exception then goes to the registered ExceptionHandler if there is one, otherwise to a message
/// box when interactive or to the event log when not.
/// </summary>
public static void ProcessException (ExtCore_Context context, Exception exception)
{
String strExceptionMessage;
String strExceptionTrace;

if (context.global.ProcessingException == true)
{
return;
}

context.global.ProcessingException = true;

try
{
ExtCore_Util.Cleanup (context);
}
catch (Exception)
{
}

try
{
strExceptionMessage = exception.GetMessage ().ToString ();
strExceptionTrace = exception.StackTrace.ToString ();

// A registered handler replaces both the display and the log. The return still runs the finally,
// so the flag is cleared.
if (context.global.ExceptionHandler != null)
{
context.global.ExceptionHandler (exception);
return;
}

// Environment.UserInteractive is false for services and other hosts without a desktop, where a
// message box could not be answered.
if (Environment.UserInteractive == true)
{
DisplayError (context, "Error:" + "\n" + strExceptionMessage + "\n\n" + strExceptionTrace);
}
else
{
WriteEventLog (context, ExtCore_Debug.GetSourceLoc (), "Error:" + "\n" + strExceptionMessage + "\n\n" + strExceptionTrace);
}
}
finally
{
// Clearing the flag in finally lets the next exception be handled even if display or logging
// throws.
context.global.ProcessingException = false;
}
}

/// <summary>
/// Same flow as ProcessException, but reads exception.Message directly and adds the inner
/// exception's message and stack trace, one level deep, to the trace text.
/// </summary>
public static void ProcessException_Core (ExtCore_Context context, Exception exception)
{
String strExceptionMessage;
String strExceptionTrace;

if (context.global.ProcessingException == true)
{
return;
}

context.global.ProcessingException = true;

try
{
ExtCore_Util.Cleanup (context);
}
catch (Exception)
{
}

try
{
strExceptionMessage = exception.Message.ToString ();
strExceptionTrace = exception.StackTrace.ToString ();

if (exception.InnerException != null)
{
strExceptionTrace += "\n\n";
strExceptionTrace += "-- Inner Exception:\n";
strExceptionTrace += "\n\n";
strExceptionTrace += exception.InnerException.Message;
strExceptionTrace += "\n\n";
strExceptionTrace += exception.InnerException.StackTrace;
}

if (context.global.ExceptionHandler != null)
{
context.global.ExceptionHandler (exception);
return;
}

if (Environment.UserInteractive == true)
{
DisplayError (context, "Error:" + "\n" + strExceptionMessage + "\n\n" + strExceptionTrace);
}
else
{
WriteEventLog (context, ExtCore_Debug.GetSourceLoc (), "Error:" + "\n" + strExceptionMessage + "\n\n" + strExceptionTrace);
}
}
finally
{
context.global.ProcessingException = false;
}
}

/// <summary>
/// Retry/Cancel error box with the second button, Cancel, as the default, so pressing Enter
/// cancels.
/// </summary>
public static ExtCore_DialogResult QueryRetryCancel (ExtCore_Context context, string strMessage)
{
return ExtCore_MessageBox.Show (context, strMessage, "Error", ExtCore_MessageBoxButtons.RetryCancel, ExtCore_MessageBoxIcon.Error, ExtCore_MessageBoxDefaultButton.Button2);
}

/// <summary>
/// Sends a plain HTML email between caller-given addresses. flgForceSmtpSend is passed to
/// ForceSmtpSend, and IgnoreError is set. Invalid addresses throw from the MailAddress constructor
/// before anything is sent.
/// </summary>
public static void SendEmail (ExtCore_Context context, String fromAddress, String toAddress, String subject, String message, bool flgForceSmtpSend = false)
{
MailAddress mailaddrFrom;
MailAddress mailaddrTo;
ExtCore_MailMessage mailmessage;

mailaddrFrom = new MailAddress (fromAddress);
mailaddrTo = new MailAddress (toAddress);

mailmessage = new ExtCore_MailMessage (context, mailaddrFrom, mailaddrTo);
mailmessage.ForceSmtpSend = flgForceSmtpSend;
mailmessage.IsBodyHtml = true;
mailmessage.Subject = subject;
mailmessage.Body = message;
mailmessage.IgnoreError = true;

mailmessage.Send ();
}

/// <summary>
/// The body is the exception message and stack trace, plus one level of inner exception, joined
/// with newlines.
/// </summary>
public static void SendEmail (ExtCore_Context context, String fromAddress, String toAddress, String subject, Exception exception, bool flgForceSmtpSend = false)
{
string message = exception.Message + "\n\n" + exception.StackTrace;
if (exception.InnerException != null)
{
message += "\n\n" + exception.InnerException.Message + "\n\n" + exception.InnerException.StackTrace;
}

ExtCore_Util.SendEmail (context, fromAddress, toAddress, subject, message, flgForceSmtpSend);
}

/// <summary>
/// Fixed background sender and developer recipient.
/// </summary>
public static void SendEmail_BackgroundToJim (ExtCore_Context context, String subject, String message, bool flgForceSmtpSend = false)
{
ExtCore_Util.SendEmail (context,  "background@vendor.example", "developer@vendor.example", subject, message, flgForceSmtpSend);
}

public static void SendEmail_SchedulerToJim (ExtCore_Context context, String subject, String message, bool flgForceSmtpSend = false)
{
// A null message falls back to the subject so the body is not empty.
if (message == null)
{
message = subject;
}
ExtCore_Util.SendEmail (context, "scheduler@vendor.example", "developer@vendor.example", subject, message, flgForceSmtpSend);
}

/// <summary>
/// Fixed scheduler sender and support recipient.
/// </summary>
public static void SendEmail_SchedulerToSupport (ExtCore_Context context, String subject, String message, bool flgForceSmtpSend = false)
{
ExtCore_Util.SendEmail (context, "scheduler@vendor.example", "support@vendor.example", subject, message, flgForceSmtpSend);
}

public static void SendEmail_WebServiceToJim (ExtCore_Context context, String subject, String message, bool flgForceSmtpSend = false)
{
ExtCore_Util.SendEmail (context, "webservice@vendor.example", "developer@vendor.example", subject, message, flgForceSmtpSend);
}

public static void SendEmail_WebServiceToSupport(ExtCore_Context context, String subject, String message, bool flgForceSmtpSend = false)
{
ExtCore_Util.SendEmail (context, "webservice@vendor.example", "support@vendor.example", subject, message, flgForceSmtpSend);
}

public static string SetCase_City (ExtCore_Context context, ExtCore_DescString descstr)
{
return SetCase_City (context, descstr.Text);
}

/// <summary>
/// City names use the same word-casing rules as SetFirstLetterToUpper, as do first and middle
/// names.
/// </summary>
public static string SetCase_City (ExtCore_Context context, string strSource)
{
return ExtCore_Util.SetFirstLetterToUpper (context, strSource);
}

public static string SetCase_FirstName (ExtCore_Context context, ExtCore_DescString descstr)
{
return SetCase_FirstName (context, descstr.Text);
}

public static string SetCase_FirstName (ExtCore_Context context, string strSource)
{
return ExtCore_Util.SetFirstLetterToUpper (context, strSource);
}

/// <summary>
/// Case-insensitive lookup of Mac and O' surnames whose letter after the prefix should be
/// capitalized. Names not in the list keep lowercase after the prefix.
/// </summary>
public static Boolean SetCase_Last_CheckNameList (ExtCore_Context context, string strName)
{
strName = strName.ToLower ();

switch (strName)
{
case "maccormick":
case "macpherson":
case "macdermott":
case "maccornack":
case "maccloskey":
case "maccraw":
case "maclean":
case "macleod":
case "macneil":
case "macdonagh":
case "macdonald":
case "macgibbon":
case "mackenzie":
case "maclennan":
case "macmillan":
case "maccallum":
case "machalek":

return true;

case "o'halloran":
case "o'sullivan":
case "o'brian":
case "o'keefe":
case "o'neill":
case "o'brien":
case "o'leary":
case "o'connell":
case "o'donnell":
case "o'donovan":
case "o'malley":
case "o'connor":
case "o'oneill":
case "o'dea":
case "o'dowd":
case "o'hara":
case "o'hare":
case "o'neal":
case "o'neil":
case "o'hanessian":
case "o'sulllivan":

return true;

default:

return false;
}

}

public static string SetCase_LastName (ExtCore_Context context, ExtCore_DescString descstr)
{
return SetCase_LastName (context, descstr.Text);
}

/// <summary>
/// Capitalizes a last name part by part: "smith-jones" gives "Smith-Jones", "mcdonald" gives
/// "McDonald" and "o'brien" gives "O'Brien".
/// </summary>
public static string SetCase_LastName (ExtCore_Context context, string strSource)
{
Boolean flgDash;
String[] strarrayLast;
String strLastWork;
String strWork;
String strChar;

flgDash = false;
strLastWork = "";

// A dash after the first character switches splitting to dashes, and the parts are rejoined with
// dashes. Otherwise the name is split on whitespace and rejoined with spaces; a dash at position 0
// does not count.
if (strSource.IndexOf ("-") > 0)
{
strarrayLast = strSource.Split('-');
flgDash = true;
}
else
{
strarrayLast = strSource.Split();
flgDash = false;
}

foreach (string strItem in strarrayLast)
{
// TurnFirstToUpper lowercases the rest of each part first, so the prefixes below are always seen
// as "Mc", "Mac" or "O'".
strWork = TurnFirstToUpper (context, strItem);

// Every "Mc" name of four or more letters gets its third letter capitalized, with no list check.
if (strWork.StartsWith ("Mc") && strWork.Length >= 4)
{
//force the second letter to upper case
strChar = strWork.Substring (2, 1);
strChar = strChar.ToUpper ();
strWork = "Mc" + strChar + strWork.Substring (3);
strWork = strWork.TrimEnd ();
}

// Only Mac names in SetCase_Last_CheckNameList get their fourth letter capitalized, so "macy"
// stays "Macy".
if (strWork.StartsWith ("Mac") && SetCase_Last_CheckNameList (context, strWork) == true && strWork.Length >= 4)
{
//force the first letter to upper case after Mac
strChar = strWork.Substring (3, 1);
strChar = strChar.ToUpper ();
strWork = "Mac" + strChar + strWork.Substring (4);
strWork = strWork.TrimEnd ();
}

// The list check limits this to listed names, so "o'grady" becomes "O'grady".
if (strWork.StartsWith ("O'") && SetCase_Last_CheckNameList (context, strWork) == true)
{
//force the letter after single quote to upper case
strChar = strWork.Substring (2, 1);
strChar = strChar.ToUpper ();
strWork = "O'" + strChar + strWork.Substring (3);
strWork = strWork.TrimEnd ();
}

if (strLastWork.Length != 0)
{
//space the original dash unit
if (flgDash == true)
{
strLastWork += "-";
}
else
{
strLastWork += " ";
}
}

strLastWork += strWork;
}

return strLastWork;

}

public static string SetCase_MiddleName (ExtCore_Context context, ExtCore_DescString descstr)
{
return SetCase_MiddleName (context, descstr.Text);
}

public static string SetCase_MiddleName (ExtCore_Context context, string strSource)
{
return ExtCore_Util.SetFirstLetterToUpper (context, strSource);
}

public static string SetCase_OrganizationName (ExtCore_Context context, ExtCore_DescString descstr)
{
return ExtCore_Util.SetCase_OrganizationName (context, descstr.Text);
}

public static string SetCase_OrganizationName (ExtCore_Context context, string strSource)
{
// A trailing space is added so the last word can match the space-wrapped patterns, and it is
// trimmed afterwards. The first word has no leading space, so "pac fund" stays "Pac Fund" while
// "citizens pac" becomes "Citizens PAC". "U.S." needs fixing here because the casing pass turns it
// into "U.s.".
return (ExtCore_Util.SetFirstLetterToUpper (context, strSource) + " ").Replace (" Pac ", " PAC ").Replace (" U.s. ", " U.S. ").Replace (" Us ", " US ").Replace (" Usa ", " USA ").TrimEnd ();
}

public static string SetFirstLetterToUpper (ExtCore_Context context, ExtCore_DescString descstr)
{
return ExtCore_Util.SetFirstLetterToUpper (context, descstr.Text);
}

/// <summary>
/// Title-cases each whitespace-separated word, then applies fixed exceptions. "123 nw main st"
/// gives "123 NW Main St", and "the city of london" gives "The City of London". Runs of spaces
/// collapse to one, and leading and trailing spaces are dropped.
/// </summary>
public static string SetFirstLetterToUpper (ExtCore_Context context, string strSource)
{
String strUpperFirstLetter;
String[] strarray;

String strResult = "";
String strWork;

strarray = strSource.Split ();

for (int intWork = 0; intWork < strarray.Length; ++intWork)
{
strWork = strarray[intWork];

// Empty entries from Split on consecutive spaces are skipped, which is what collapses the spacing.
if (strWork.Length == 0)
{
continue;
}
else
if (strWork.Length == 1)
{
strWork = strWork.ToUpper ();
}
else
{
strUpperFirstLetter = strWork.Substring (0, 1).ToUpper ();
String strRest = strWork.Substring (1);
strRest = strRest.ToLower ();
strWork = strUpperFirstLetter + strRest;
}

// Exceptions are matched against the already-cased word and apply wherever it appears, so a
// leading "of" or "to" also becomes lowercase, and "po" becomes "PO".
switch (strWork)
{
case "Nw":

strWork = "NW";
break;

case "Ne":

strWork = "NE";
break;

case "Sw":

strWork = "SW";
break;

case "Se":

strWork = "SE";
break;

case "For":

strWork = "for";
break;

case "In":

strWork = "in";
break;

case "Of":

strWork = "of";
break;

case "Po":

strWork = "PO";
break;

case "P.o.":

strWork = "P.O.";
break;

case "To":

strWork = "to";
break;
}

if (strResult.Length != 0)
{
strResult += " ";
}

strResult += strWork;
}

return strResult;
}

public static String SetFirstLetterToUpperAddress (ExtCore_Context context, String strAddr)
{
String[] strarray;

strarray = strAddr.Split ();

if (strarray.Length == 0)
{
//strAddr is an empty string
return strAddr;
}

// Address casing follows the same rules as SetFirstLetterToUpper.
return ExtCore_Util.SetFirstLetterToUpper (context, strAddr);
}

public static void SplitAddressLine (ExtCore_Context context, String strAddr, ExtCore_DescString descstrAddr1, ExtCore_DescString descstrAddr2)
{
String[] strarray;
String strKeep;

if (strAddr.Length <= descstrAddr1.MaxLength)
{
descstrAddr1.Text = strAddr;
return;
}

// Trailing blanks are removed before the loop so the last word taken is a real word.
strAddr = strAddr.TrimEnd (); //remove trailing blanks
strKeep = "";

while (strAddr.Length > descstrAddr1.MaxLength)
{
strarray = strAddr.Split ();

if (strarray.Length == 1)
{
//address consisted of one word only
strKeep = strAddr.Substring (descstrAddr1.MaxLength);

if (strKeep.Length > descstrAddr2.MaxLength)
{
strKeep = strKeep.Substring (0, descstrAddr2.MaxLength);
}

strAddr = strAddr.Substring (0, descstrAddr1.MaxLength);
strAddr = strAddr.TrimEnd ();
break;
}

String strWork = strarray[strarray.Length - 1];

if (strKeep.Length == 0)
{
strKeep = strWork;
}
else
{
strKeep = strWork + " " + strKeep;
}

// Removes the word from the end by its length, and TrimEnd drops the space that preceded it.
strAddr = strAddr.Remove (strAddr.Length - strWork.Length, strWork.Length);
strAddr = strAddr.TrimEnd ();
}

descstrAddr1.Text = strAddr;
descstrAddr2.Text = strKeep;
}

/// <summary>
/// Runs the same field scan as ParseDelimited, always accepting apostrophe quotes, but only counts
/// the fields: 3 for "a,b,".
/// </summary>
public static Int32 SplitToTwofiles_ParseDelimited (ExtCore_Context context, string strLine, char chrDelim)
{
ArrayList arraylist = new ArrayList(64);
int intSrc;
String strWork;

for (intSrc = 0; intSrc < strLine.Length; intSrc++)
{
if ((strLine[intSrc] == '\'') || (strLine[intSrc] == '"'))
{
strWork = ParseDelimited_Literal (context, strLine, ref intSrc);
intSrc++;
}
else
{
strWork = ParseDelimited_NonLiteral (context, strLine, chrDelim, ref intSrc);
}

arraylist.Add (strWork);

if (intSrc >= strLine.Length)
{
intSrc = -1;
break;
}
}

if (intSrc != (-1))
{
arraylist.Add ("");
}

return arraylist.Count;
}

public static void SQLDerivationStringToTextFile_MarkOnly (ExtCore_Context context, string strDerivation, String strSourceLoc)
{
SQLDerivationStringToTextFile_MarkOnly_Desktop (context, strDerivation, strSourceLoc);
}

/// <summary>
/// Developer-only trace like OutputConsoleStringToTextFile_MarkOnly_Desktop, appending to
/// derivedColumns.sql in the same folder. Before the file write, it also writes the current user
/// and the machine name through ExtCore_Console.
/// </summary>
public static void SQLDerivationStringToTextFile_MarkOnly_Desktop (ExtCore_Context context, string strDerivation, String strSourceLoc)
{
String strDir;
StreamWriter streamwriter;

if (context.global.Developer == false)
{
return;
}

strDir = @"c:\temp\VALNOVELConsole";

if (Directory.Exists (strDir) == false)
{
//this folder is not set up
return;
}

ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + " - ExtCore/Global.global.User.ToLower ()  " + context.global.User.ToLower ());
ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc () + " - Net/Environment.MachineName  " + Environment.MachineName);

try
{
streamwriter = new StreamWriter (strDir + @"\derivedColumns.sql", true);

streamwriter.WriteLine (strSourceLoc);
streamwriter.WriteLine (strDerivation);
streamwriter.WriteLine ("\r\n");
streamwriter.Flush ();
streamwriter.Close ();
}
catch (Exception ex)
{
}
}

/// <summary>
/// Lowercases the whole word and uppercases its first character: "mCDONALD" gives "Mcdonald", and
/// "" returns "".
/// </summary>
public static string TurnFirstToUpper (ExtCore_Context context, string strWork)
{
string strResult;

if (strWork.Length == 0)
{
return "";
}

strWork = strWork.ToLower ();
strResult = strWork.Substring (0, 1).ToUpper () + strWork.Remove (0, 1);

return strResult;
}

/// <summary>
/// Returns 0 when MailAddress accepts the text and 1 when its constructor throws, including for
/// null or empty input.
/// </summary>
public static Int32 ValidateEmailAddress (ExtCore_Context context, string strEmailAddress)
{
try
{
MailAddress mailaddress = new MailAddress(strEmailAddress);
}
catch (Exception ex)
{
return 1; //error
}

return 0; //success
}

/// <summary>
/// Logs an exception as an Error entry containing its message and stack trace.
/// </summary>
public static void WriteEventLog (ExtCore_Context context, string strSourceLoc, Exception exception)
{
string strMessage = ExceptionExtensions.GetMessage (exception) + "\n\n" + exception.StackTrace;

ExtCore_Util.WriteEventLog (context, strSourceLoc, strMessage, ExtCore_EventLogEntryType.Error);
}

/// <summary>
/// Writes an Information entry with an empty source location.
/// </summary>
public static void WriteEventLog (ExtCore_Context context, string strMessage)
{
ExtCore_Util.WriteEventLog (context, "", strMessage, ExtCore_EventLogEntryType.Information);
}

public static void WriteEventLog (ExtCore_Context context, string strSourceLoc, string strMessage)
{
ExtCore_Util.WriteEventLog (context, strSourceLoc, strMessage, ExtCore_EventLogEntryType.Information);
}

/// <summary>
/// Supplies "&lt;unspecified environment&gt;" as the environment text.
/// </summary>
public static void WriteEventLog (ExtCore_Context context, String strSourceLoc, String strLogEntry, ExtCore_EventLogEntryType eventlogentrytype)
{
ExtCore_Util.WriteEventLog (context, "<unspecified environment>", strSourceLoc, strLogEntry, eventlogentrytype);
}

/// <summary>
/// Writes to the local machine's Application event log under a fixed source name. The heading
/// depends on the entry type, and only Error entries label the source location. The app path and
/// virtual path from context.global are appended to the environment text when set. Any failure
/// while gathering paths or writing is swallowed, so logging never throws to the caller.
/// </summary>
public static void WriteEventLog (ExtCore_Context context, string strEnvironment, String strSourceLoc, String strLogEntry, ExtCore_EventLogEntryType eventlogentrytype)
{
String strSource = "SybeTro ASP.NET";
String strLog = "Application";
// "." names the local machine for event-log access.
String strMachineName = ".";

try
{
// Null or empty environment text is normalized to "" so the appends below have a base.
if (String.IsNullOrEmpty (strEnvironment) == true)
{
strEnvironment = "";
}

if (context.global.AppDomainAppPath != null)
{
strEnvironment += "\n" + context.global.AppDomainAppPath;
}

if (context.global.AppDomainAppVirtualPath != null)
{
strEnvironment += "\n" + context.global.AppDomainAppVirtualPath;
}
}
catch (Exception ex)
{
//cannot fetch apppath in some situations for some reason
}

try
{
ExtCore_EventLog eventlog = new ExtCore_EventLog(context, strLog, strMachineName, strSource);

if (eventlogentrytype == ExtCore_EventLogEntryType.Error)
{
eventlog.WriteEntry ("Error:\n\n" + strEnvironment + "\n\n" + "Source Location: " + strSourceLoc + "\n\n" + strLogEntry, eventlogentrytype);
}
else
if (eventlogentrytype == ExtCore_EventLogEntryType.Information)
{
eventlog.WriteEntry ("Information Message:\n\n" + strEnvironment + "\n\n" + strSourceLoc + "\n\n" + strLogEntry, eventlogentrytype);
}
else
{
eventlog.WriteEntry ("General Message:\n\n" + strEnvironment + "\n\n" + strSourceLoc + "\n\n" + strLogEntry, eventlogentrytype);
}


}
catch (Exception ex)
{
}
}
}
}
