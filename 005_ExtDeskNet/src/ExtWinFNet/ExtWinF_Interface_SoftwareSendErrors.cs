/*
 * Contract with one method that takes thirteen strings covering customer, exception, startup path,
 * product, user and misc details, and returns a boolean.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ExtWinFNet
{
	public interface ExtWinF_Interface_SoftwareSendErrors
	{
		/// <summary>
		/// All arguments are positional strings, so callers must keep this exact order of thirteen
		/// values.
		/// </summary>
		bool _FU103700(string strCustomerID, string strException, string strPathStartup, string strProductName, string strProductVersion, string strUserEmail, string strUserOS, string strUserName, string strUserPhone, string strMisc1, string strMisc2, string strMisc3, string strMisc4);
	}
}
