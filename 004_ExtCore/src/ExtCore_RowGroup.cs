/*
 * Plain data holder whose only data besides the context is a list of row ranges, which stays null
 * until assigned.
 */
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_RowGroup {
		public ExtCore_RowGroup( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		public ExtCore_ArrayList arraylistRowRanges; } }
