/*
 * Debugging helpers that build text about call sites, objects, strings, data rows and screen
 * positions, then either show it through ExtCore_Util.DisplayInformation or write it through
 * ExtCore_Console.WriteLine. Every method is static and takes the ExtCore_Context to pass on to
 * those two outputs. Show is gated by context.global.DebugOpt and ShowJim by
 * context.global.UserId, so both read that context on every call. GetSourceLoc lets the compiler
 * supply the caller's member, file and line, and hands them to FormatSourceLoc for layout.
 */
using System;                           //Exception
using System.Data;						// for DataRow
using System.Drawing;                   //Size
using System.Runtime.CompilerServices;  // for CallerMemberName attribute, et al

namespace ExtCore
{
	public class ExtCore_Debug
	{
		public ExtCore_Context context;

		//----------------------------------------------
		//  Formats "new/formatted" location message
		//----------------------------------------------
		public static string FormatSourceLoc(string memberName, string sourceFilePath, int sourceLineNumber)
		{   
			string strFileName;				 										//filename only

			strFileName = System.IO.Path.GetFileName(sourceFilePath);
			return strFileName + " => " + memberName + "() => Line:" + sourceLineNumber.ToString();
		}

		//----------------------------------------------
		//  Returns byte values of string passed, comma separated
		//----------------------------------------------
		public static string GetASCIIStringInHex(ExtCore_Context context,  string strSource)  
		{   
			string					strResult;
			byte					b;
			int						flgLimit, x;
			
			strResult = "";
			flgLimit = 0;

			for (x = 0; x < strSource.Length; x++)
			{
				// flgLimit is 1 after every appended value, so a comma goes before each value but
				// the first: "AB" gives "65,66", and an empty string gives an empty result.
				if (flgLimit == 1)
				{
					strResult += ",";
					flgLimit = 0;
				}
				// In the default unchecked context, narrowing a char to byte keeps only its low 8
				// bits, so characters above 255 do not keep their full code.
				b = (byte) strSource[x];
				// The byte is appended as a decimal number, not as hex digits.
				strResult += b;
				flgLimit += 1;
			}
			return strResult;
		}

		//----------------------------------------------
		//  Format object rtn - type & object string
		//----------------------------------------------
		public static string GetMessage_Object(ExtCore_Context context,  object objWork)
		{   
			string						strMessage;
			Type						type;

			// GetType on a null objWork throws NullReferenceException; unlike TraceObject, this
			// method has no null check.
			type    = objWork.GetType();

			strMessage = "type=\"" + type.ToString() + "\"";
			strMessage += ", tostring=\"" + objWork.ToString() + "\"";

			return strMessage;
		}

		//----------------------------------------------
		//  Formats "new/formatted" location message
		//----------------------------------------------
		public static string GetSourceLoc(
			[CallerMemberName] string memberName = "",
			[CallerFilePath] string sourceFilePath = "",
			[CallerLineNumber] int sourceLineNumber = 0)
		{   
			string strTemp;											//temp work string

			// When a caller passes no arguments, the compiler fills the three parameters with the
			// caller's member name, source path and line, so the text describes the call site, not
			// this method.
			strTemp = FormatSourceLoc(memberName, sourceFilePath, sourceLineNumber);
			return strTemp;
		}

		//______________________________________________
		//  Write Trace to User; DebugOpt conditional
		//______________________________________________
		public static void Show(ExtCore_Context context, string strMessage)
		{
			// context and context.global must be set; with DebugOpt false the message is dropped
			// without any output.
			if (context.global.DebugOpt)
			{
				ExtCore_Util.DisplayInformation(context, strMessage);
			}

		}

		//______________________________________________
		//  Write to MsgBox for a single user only
		//______________________________________________
		public static void ShowJim(ExtCore_Context context, string strMessage)
		{
			// Only a user whose UserId is 5 sees the message; every other user returns here with
			// no output.
			if (context.global.UserId != 5)
			{
				return;
			}

			ExtCore_Util.DisplayInformation(context, strMessage);
		}

		//----------------------------------------------
		//  Write X/Y Loc plus Width/Height of Object
		//----------------------------------------------
		public static void ShowLocSize(ExtCore_Context context, string strWork, Point point, Size sizeObj)
		{
			// Point and Size are each split into their two parts, giving text such as "Grid, x/y =
			// 10/20, width/height = 300/150".
			ExtCore_Util.DisplayInformation(context, strWork + ", x/y = " + 
				point.X.ToString() + "/" + 
				point.Y.ToString() + ", width/height = " +
				sizeObj.Width.ToString() + "/" +
				sizeObj.Height.ToString());
		}

		//----------------------------------------
		//  Show message; type of class is shown
		//----------------------------------------
		public static void ShowMessage(ExtCore_Context context, object objWork, string strMessage)
		{
		 	Type    					type;
			String						strTitle;

			type    = objWork.GetType();

			// The runtime type of objWork, not its declared type, becomes the dialog title, and
			// the message goes in as the body.
			strTitle = "Class " + type.ToString() + " Debug Message."; 

			ExtCore_Util.DisplayInformation(context, strMessage, strTitle);
		}

		//----------------------------------------------
		//  Format object rtn - type & object string
		//----------------------------------------------
		public static void ShowObject(ExtCore_Context context, string strWork,  object objWork)
		{   
			string						strMessage;
			Type						type;

			type    = objWork.GetType();

			// Same layout as GetMessage_Object with strWork in front, but shown to the user
			// instead of returned.
			strMessage = strWork + ", type=\"" + type.ToString() + "\"";
			strMessage += ", tostring=\"" + objWork.ToString() + "\"";

			ExtCore_Util.DisplayInformation(context, strMessage);
		}

		//----------------------------------------------
		//  Show DataRows tidbits
		//----------------------------------------------
		public static void ShowRow(ExtCore_Context context, string strLabel, DataRow drow)
		{
			int					intId;
			string				strRowState;
			
			intId = 0;
			// Each of the five DataRowState values is mapped to its name; the final else runs only
			// for a value outside those five.
			if (drow.RowState == DataRowState.Added)
			{
				strRowState = "Added";
			}
			else if (drow.RowState == DataRowState.Deleted)
			{
				strRowState = "Deleted";
			}
			else if (drow.RowState == DataRowState.Detached)
			{
				strRowState = "Detached";
			}
			else if (drow.RowState == DataRowState.Modified)
			{
				strRowState = "Modified";
			}
			else if (drow.RowState == DataRowState.Unchanged)
			{
				strRowState = "Unchanged";
			}
			else
			{
				strRowState = "<unknown rowstate>";
			}

			ExtCore_Util.DisplayInformation(context, strLabel + ", DataRow Id=" + intId.ToString() + ", row state = " + strRowState);
		}


		//----------------------------------------------
		//  Show string array; displays comma separated
		//----------------------------------------------
		public static void ShowStringArray(ExtCore_Context context, string strLabel, string[] strarray)
		{
			int						x;
			string					strResult;

			strResult = "";
			for (x = 0; x < strarray.Length; x++)
			{
				// The separator test looks at the text built so far, so leading empty elements add
				// no comma: {"", "a"} gives "a", while {"a", "", "b"} gives "a,,b".
				if (strResult.Length != 0)
				{
					strResult += ",";
				} 
				strResult += strarray[x];
			}

			ExtCore_Util.DisplayInformation(context, strLabel + " - " + strResult);


		}

		//----------------------------------------------
		//  Write X/Y Loc of Object
		//----------------------------------------------
		public static void ShowXY(ExtCore_Context context, string strWork, int x, int y)
		{
			ExtCore_Util.DisplayInformation(context, strWork + ", x = " + 
				x.ToString() + ", y = " + 
				y.ToString());
		}

		//----------------------------------------------
		//  Writes given string to Console as byte values
		//----------------------------------------------
		public static void TraceASCIIStringInHex(ExtCore_Context context,  string strLabel, string strSource)  
		{   
			string strResult;

			strResult = ExtCore_Debug.GetASCIIStringInHex(context, strSource);
			// Label and byte list are joined with nothing between them, so any delimiter has to be
			// part of strLabel.
			ExtCore_Console.WriteLine(context,  strLabel + strResult);
		}

		//----------------------------------------------
		//  Format object trace - type & object string
		//----------------------------------------------
		public static void TraceObject(ExtCore_Context context, string strWork,  object objWork)
		{   
			string						strMessage;
			Type						type;

			if (objWork == null)
			{
				// A null object is written straight to Console instead of through ExtCore_Console,
				// and the method returns before GetType could throw.
				Console.WriteLine(strWork + ", objWork = null"); 
				return;
			}

			type    = objWork.GetType();

			strMessage = strWork + ", type=\"" + type.ToString() + "\"";
			strMessage += ", tostring=\"" + objWork.ToString() + "\"";

			ExtCore_Console.WriteLine(context, strMessage);

		}

	}

}
