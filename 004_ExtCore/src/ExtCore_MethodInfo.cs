using System.Runtime.CompilerServices;  // for CallerMemberName attribute, et al

namespace ExtCore
{
	/// <summary>
	/// Source location of the caller, filled in by the compiler: the three parts ExtCore_Exception
	/// takes after its message (file path, member name, line number).
	/// </summary>
	public static class ExtCore_MethodInfo
	{
		public static string GetSrcFilePathName([CallerFilePath] string sourceFilePath = "")
		{
			return sourceFilePath;
		}
		public static string GetMethodName([CallerMemberName] string memberName = "")
		{
			return memberName;
		}
		public static int GetSrcFileLineNum([CallerLineNumber] int sourceLineNumber = 0)
		{
			return sourceLineNumber;
		}
	}
}
