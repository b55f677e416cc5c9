// Ext.ExtCore/ExtCore/ExtCore_Assembly.cs

//<part of="Ext.ExtCore.Dll" />

//<use path="file_handling/ExtCore_File" />
//<use path="file_handling/ExtCore_Text" />

using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ExtCore
{
/// <summary>
/// Wraps a native assembly object for the given context. It also offers static helpers that export
/// reflected type information to text writers, prepare SQL table descriptors, and format the
/// solution assembly's version number.
/// </summary>
public class ExtCore_Assembly
{
	// ==============================================================
	//						Public Static Section
	// ==============================================================

	static readonly AssemblyName _assemblyname = typeof(ExtCore_Assembly).Assembly.GetName();
	/// <summary>
	/// The name is read once from the assembly that contains this class and cached in the static
	/// field, so every property below describes that assembly and not the caller's.
	/// </summary>
	private static AssemblyName assemblyname { get { return _assemblyname; } } 
	/// <summary>
	/// AssemblyName.FullName includes the simple name, version, culture and public key token, not
	/// just the simple name.
	/// </summary>
	public static string AssemblyName { get { return assemblyname.FullName; } }
	public static string AssemblyVersion { get { return assemblyname.Version.ToString(); } }

	// ==============================================================
	//						Public Vars
	// ==============================================================

	public ExtCore_Context context;
	/// <summary>
	/// Set by the constructor from the assembly injection template, which is passed this wrapper
	/// and the native object.
	/// </summary>
	public ExtCore_Assembly_Inject Injection;
	public object NativeAssemblyObject;

	// ==============================================================
	//						Construction Section
	// ==============================================================

	/// <renew>OK.2011</renew>
	public ExtCore_Assembly(ExtCore_Context context, object objNativeAssembly)
	{
		// The context is stored before the null check, so the injection template reached through
		// it is only used once the native object is known to be non-null.
		this.context = context;

		if (objNativeAssembly == null)
		{
			throw new ExtCore_Exception($"objNativeAssembly == null.", "C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Assembly.CS", ".ctor", 26);
		}

		// The template is reached through context.global, so the global injection setup must be in
		// place before any wrapper is built. Passing this lets the injected object refer back to
		// its wrapper.
		this.Injection = context.global.Injection.InjectionTemplate_Assembly.Instantiate(this, objNativeAssembly);

		return;
	}

	// ==============================================================
	//						Public Instance Section
	// ==============================================================

	/// <renew>OK.2011</renew>
	public static ExtCore_Assembly GetCallingAssembly(ExtCore_Context context)
	{
		// Resolution of the caller is left entirely to the injection template. This method only
		// forwards the call and adds no checks of its own.
		ExtCore_Assembly extcoreAssembly = context.global.Injection.InjectionTemplate_Assembly.GetCallingAssembly();

		return extcoreAssembly;
	}

	/// <renew>OK.2011</renew>
	public static ExtCore_Assembly GetExecutingAssembly(ExtCore_Context context)
	{
		// Like GetCallingAssembly, this forwards to the same template and returns its result
		// unchanged.
		ExtCore_Assembly extcoreAssembly = context.global.Injection.InjectionTemplate_Assembly.GetExecutingAssembly();

		return extcoreAssembly;
	}


	/// <renew>OK.2011</renew>
	public static string GetPrefixedName(
		ExtCore_Context context,
		string strNameFull,
		string strName
	)
	{
		string strNameReturn;

		// Maps a full type name to a short slash-separated path by testing known namespace
		// prefixes in order; the first match wins. For a "System." name only the short name is
		// kept, so "System.String" with short name "String" gives "Net/String". For most other
		// prefixes, Substring removes exactly the matched prefix length, so each count must equal
		// the length of its literal.
		if (strNameFull.StartsWith("System."))
		{
			strNameReturn = "Net/" + strName;
		}
		else if (strNameFull.StartsWith("devBiz.Net.Mail."))
		{
			strNameReturn = "DevBiz/Mail/" + strNameFull.Substring(16);
		}
		else if (strNameFull.StartsWith("Janus.Windows.ButtonBar."))
		{
			strNameReturn = "Jan/Bar/" + strNameFull.Substring(24);
		}
		else if (strNameFull.StartsWith("Janus.Windows.CalendarCombo."))
		{
			strNameReturn = "Jan/Cal/" + strNameFull.Substring(28);
		}
		else if (strNameFull.StartsWith("Janus.Windows.Common."))
		{
			strNameReturn = "Jan/Com/" + strNameFull.Substring(21);
		}
		else if (strNameFull.StartsWith("Janus.Windows.ExplorerBar."))
		{
			strNameReturn = "Jan/Exp/" + strNameFull.Substring(26);
		}
		else if (strNameFull.StartsWith("Janus.Windows.GridEX."))
		{
			strNameReturn = "Jan/Gri/" + strNameFull.Substring(21);
		}
		else if (strNameFull.StartsWith("Janus.Windows.Schedule."))
		{
			strNameReturn = "Jan/Sch/" + strNameFull.Substring(23);
		}
		else if (strNameFull.StartsWith("Janus.Windows.TimeLine."))
		{
			strNameReturn = "Jan/Tim/" + strNameFull.Substring(23);
		}
		else if (strNameFull.StartsWith("Janus.Windows.UI."))
		{
			strNameReturn = "Jan/UI/" + strNameFull.Substring(17);
		}
		else if (strNameFull.StartsWith("SHDocVw."))
		{
			strNameReturn = "SHDocVw/" + strNameFull.Substring(8);
		}
		else if (strNameFull.StartsWith("AxSHDocVw."))
		{
			strNameReturn = "AxSHDocVw/" + strNameFull.Substring(10);
		}
		else if (strNameFull.StartsWith("MsHtmHstInterop."))
		{
			strNameReturn = "MsHtmHstInterop/" + strNameFull.Substring(16);
		}
		else if (strNameFull.StartsWith("MSHTML."))
		{
			strNameReturn = "MSHTML/" + strNameFull.Substring(7);
		}
		else if (strNameFull.StartsWith("MapPoint."))
		{
			// Both of the last two prefixes keep the whole full name after the new prefix instead
			// of stripping it.
			strNameReturn = "Map2002/" + strNameFull;
		}
		else if (strNameFull.StartsWith("MapPointApp."))
		{
			strNameReturn = "Map2002/" + strNameFull;
		}
		else
		{
			// An unmatched name shows a message box on every call, including once per unmatched
			// type or base type during ExportTypes. It then falls back to "xxx/" plus the short
			// name.
			ExtCore_MessageBox.Show(context, "Ext/Assembly.GetPrefixedName - strNameFull = " + strNameFull);
			strNameReturn = "xxx/" + strName;
		}

		return strNameReturn;
	}



	/// <summary>
	///		Exports information about the specified type to the writers.
	/// </summary>
	/// <param name="writer">
	///		Required.
	///		This file will be used for file found information.
	/// </param>
	/// <param name="writerAlt">
	///		Required.
	///		This file will be used for alt information as this is what converts are done to.
	///		Initial conversions of C# to C++ will not be done, however, for attributes, imports,
	///		uses, parts and excludes will be.
	/// </param>
	/// <returns><c>void</c></returns>
	public static void ExportTypes(ExtCore_Context context, Assembly assembly, StreamWriter writer, StreamWriter writerAlt, StreamWriter writerError)
	{
		Type typeBase;
		string strOut;
		string strT;
		string strB;
		bool flgOutOfBound;

		// Each type in the assembly is handled on its own. Types without a namespace only produce
		// a line on the error writer and are skipped.
		foreach (Type type in assembly.GetTypes())
		{
			if (type.Namespace == null)
			{
				writerError.WriteLine("Ext/Assembly.ExportTypes - missing namespace");
				continue;
			}

			// The full name is used for prefix matching, and the short name is used only for
			// "System." names and the fallback.
			strT = ExtCore_Assembly.GetPrefixedName(context, type.FullName, type.Name);


			// BaseType is null for System.Object and for interfaces. In that case the literal "''"
			// is written as the base name.
			typeBase = type.BaseType;
			if (typeBase == null)
			{
				strB = "''";
			}
			else
			{
				strB = ExtCore_Assembly.GetPrefixedName(context, typeBase.FullName, typeBase.Name);
			}


			// A type is too long if its short path or its base path exceeds 48 characters, or its
			// full name exceeds 90. Such a type is listed only by full name on the error writer,
			// and none of its members are exported.
			flgOutOfBound = false;
			if (strT.Length > 48) flgOutOfBound = true;
			if (strB.Length > 48) flgOutOfBound = true;
			if (type.FullName.Length > 90) flgOutOfBound = true;
			if (flgOutOfBound)
			{
				// partition information out to writeError
				writerError.WriteLine(type.FullName);
			}
			else
			{

				// Print base type and type

				strOut = "";
				// Builds a fixed-column line. The short path is padded to 48 and then to 56, "C#
				// " fills offsets 56 to 59, and the padding to 128 puts the full name at offset
				// 128. For example, "Net/String" still ends up with "C#  " at offset 56.
				strOut += strT.PadRight(48);
				strOut = strOut.PadRight(56);
				strOut += "C#  ";
				strOut = strOut.PadRight(128);
				strOut += type.FullName;
				writer.WriteLine(strOut);

				// Print basetype and type

				strOut = "altt " + strT + ",base=" + strB;
				// Writes a line such as "altt Net/String,base=Net/Object". The events, methods,
				// fields and properties that follow are then written to the same alt writer in
				// that fixed order.
				writerAlt.WriteLine(strOut);

				//	Print Events

				ExtCore_Type.ExportEvents(context, type, writerAlt);


				//	Print Methods


				ExtCore_Type.ExportMethods(context, type, writerAlt);


				//	Print Fields

				ExtCore_Type.ExportFields(context, type, writerAlt);

				//	Print Properties

				ExtCore_Type.ExportProperties(context, type, writerAlt);
			}
		}
		return;
	}



	/// <summary>
	/// Creates one instance of each SQL table class in this assembly, so that each type's
	/// descriptor info list gets built.
	/// </summary>
	public static void ProcessReflection(ExtCore_Context context)
	{
		// ================= Vars =================

		ExtCore_SqlTable sqltable;

		// ================= Process =================

		foreach (Type type in Assembly.GetAssembly(typeof(ExtCore_Assembly)).GetTypes())
		{
			// A type is kept only if it has SqlTableAttribute and lacks SqlTableGenericAttribute.
			// The type named ExtCore_SqlTable_User is skipped by name.
			if (type.GetCustomAttribute(typeof(SqlTableAttribute)) == null) continue;
			if (type.GetCustomAttribute(typeof(SqlTableGenericAttribute)) != null) continue;
			if (type.Name == "ExtCore_SqlTable_User") continue;

			// Activator needs a public constructor that takes a single context argument. The
			// result must be castable to ExtCore_SqlTable, or the loop stops with an exception.
			sqltable = (ExtCore_SqlTable)Activator.CreateInstance(type, new object[] { context });

			// VirtualDescriptorInfoList will be null if the CreateDescriptorInfoList method has not been executed for this type.

			if (sqltable.VirtualDescriptorInfoList == null)
			{
				// Building the list only when it is still null means a second call does not
				// rebuild it for a type that already has one.
				sqltable.CreateDescriptorInfoList();
			}
		}

		return;
	}



	/// <summary>
	/// context.global.SolutionAssembly must be set first. The three version strings are all derived
	/// from it and stored on the global object.
	/// </summary>
	public static void SetApplVersionFields(ExtCore_Context context)
	{
		context.global.ApplVersionNumber_Format_0_0_0000_00000 = GetAssemblyVersion_Format_0_0_0000_00000(context, context.global.SolutionAssembly);
		context.global.ApplVersionNumber_Format_0_0_0000_000 = GetAssemblyVersion_Format_0_0_0000_000(context, context.global.SolutionAssembly);
		context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0 = GetAssemblyVersion_Format_0_0_zzz0_zzzz0(context, context.global.SolutionAssembly);
	}


	public static string GetAssemblyVersion_Format_0_0_0000_00000(ExtCore_Context context, Assembly assembly)
	{
		Version versionApplication = assembly.GetName().Version;

		return
			versionApplication.Major.ToString() + "." +
			versionApplication.Minor.ToString() + "." +
			versionApplication.Build.ToString("0000") + "." +
			versionApplication.Revision.ToString("00000");
	}

	/// <summary>
	/// Same as the previous format, but Revision is padded only to three digits. Larger values are
	/// not cut, so a revision of 12345 still prints "12345".
	/// </summary>
	public static string GetAssemblyVersion_Format_0_0_0000_000(ExtCore_Context context, Assembly assembly)
	{
		Version versionApplication = assembly.GetName().Version;

		return
			versionApplication.Major.ToString() + "." +
			versionApplication.Minor.ToString() + "." +
			versionApplication.Build.ToString("0000") + "." +
			versionApplication.Revision.ToString("000");
	}

	public static string GetAssemblyVersion_Format_0_0_zzz0_zzzz0(ExtCore_Context context, Assembly assembly)
	{
		Version versionApplication = assembly.GetName().Version;

		return
			versionApplication.Major.ToString() + "." +
			versionApplication.Minor.ToString() + "." +
			versionApplication.Build.ToString("###0") + "." +
			versionApplication.Revision.ToString("####0");
	}

}
}
