//================================
namespace ExtCore
{// open namespace


public static class ExtCore_SqlProc
{// open class
/// <summary>
/// returns object name for specified class key
/// </summary>
public static string GetClassName(ExtCore_Context context, int intClassKey)
{// open method
	string strClassKey = intClassKey.ToString("000000");
	string strClassName = "_TY" + strClassKey;
	return strClassName;
}// close method
/// <summary>
/// returns object name for specified method key
/// </summary>
public static string GetProcName(ExtCore_Context context, int intMethodKey)
{// open method
	string strMethodKey = intMethodKey.ToString("000000");
	string strProcName = "_FU" + strMethodKey;
	return strProcName;
}// close method
}// close class

}// close namespace
