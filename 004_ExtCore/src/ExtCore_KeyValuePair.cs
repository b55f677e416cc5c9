/*
 * Holds a string key and value that cannot be built with either one null; an empty string is
 * accepted.
 */
namespace ExtCore
{
public class ExtCore_KeyValuePair
{
	public string Key;
	public string Value;

	public ExtCore_KeyValuePair(string strKey, string strValue)
	{
		// Each null check throws its own ExtCore_Exception, so a report shows which argument
		// failed.
		if (strKey   == null) throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_KeyValuePair.CS", ".ctor", 13);
		if (strValue == null) throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_KeyValuePair.CS", ".ctor", 15);

		Key   = strKey;
		Value = strValue;
	}
};
}
