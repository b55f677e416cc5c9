/*
 * Plain data holder with a width, a word-wrap flag, a description object and header text; the
 * constructor stores only the context.
 */
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_PivotRowDetail {
		public ExtCore_PivotRowDetail( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		public int Width;
		public bool WordWrap;
		public ExtCore_DescObj descobj;
		public string HeaderText; } }
