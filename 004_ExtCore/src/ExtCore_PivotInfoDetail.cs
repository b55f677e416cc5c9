/*
 * Plain data holder with a total flag, a description object and header text; only the context is
 * set at construction.
 */
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_PivotInfoDetail {
		public ExtCore_PivotInfoDetail( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		public bool IncludeTotal;
		public ExtCore_DescObj descobj;
		public string HeaderText; } }
