/*
 * Static helpers that read state from a CKEditor instance by invoking named script functions in
 * the hosting HTML document and casting the returned object.
 */
using ExtCore;
using System;
using System.CodeDom.Compiler;
namespace ExtCore
{
	public class ExtCore_CKEditor
	{
		public ExtCore_Context context;
		public ExtCore_CKEditor(ExtCore_Context context)
		{
			this.context = context;
		}
		#region Operations
		public static string GetData(ExtCore_Context context, ExtCore_HtmlDocument htmldocument)
		{
			string strResult;

			strResult
			=
				(string)
				htmldocument.InvokeScript
				(
					"GetData"
				);

			// A null script result is treated as failure and raised as an ExtCore_Exception rather
			// than returned.
			if (strResult == null)
			{
				throw new ExtCore_Exception
				(
					null,
					@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_CKEditor.cs",
					"GetData",
					21
				);
			}

			// Only trailing whitespace is removed; leading whitespace is kept.
			strResult = strResult.TrimEnd();

			return strResult;
		}

		/// <summary>
		/// Returns the fixed value 7, whatever the context.
		/// </summary>
		public static int GetDefaultVersion(ExtCore_Context context)
		{
			return 7;
		}

		public static int GetSelectionType(ExtCore_Context context, ExtCore_HtmlDocument htmldocument)
		{
			int intResult;

			// Unlike the string getters there is no null check; the unboxing cast throws if the
			// script returns null or a non-int value.
			intResult
			=
				(int)
				htmldocument.InvokeScript
				(
					"GetSelectionType"
				);

			return	intResult;
		}

		public static string GetSource(ExtCore_Context context, ExtCore_HtmlDocument htmldocument)
		{
			string strResult;

			strResult
			=
				(string)
				htmldocument.InvokeScript
				(
					"GetSource"
				);

			// Same null check and trailing trim as GetData, applied to the editor source.
			if (strResult == null)
			{
				throw new ExtCore_Exception
				(
					null,
					@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\Other\ExtCore_CKEditor.cs",
					"GetSource",
					59
				);
			}

			strResult = strResult.TrimEnd();

			return strResult;
		}
		#endregion
	}
}
