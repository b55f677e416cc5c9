using System.Data.SqlClient;
using System.Runtime.InteropServices;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet {
	public static class TrlDesk_DLL_LACHECK {
		[DllImport(@"C:\leaders\Dlls\LAcheck.dll", EntryPoint="LACHECK")]
		public static extern int LACHECK(string strPDSFile,
			string strMsgFile, string strErrorCount);

		public static int LACheck(string strPDSFile,
			string strMsgFile, string strErrorCount) {

			return(LACHECK(strPDSFile,
				strMsgFile, strErrorCount));
		}
	}
}
