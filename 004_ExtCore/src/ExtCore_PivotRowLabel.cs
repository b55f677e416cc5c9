/*
 * Plain data holder pairing a description object with width and word-wrap settings; fields other
 * than context keep their defaults until assigned.
 */
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_PivotRowLabel {
		public ExtCore_PivotRowLabel( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		public ExtCore_DescObj DescObj;
		public int Width;
		public bool WordWrap; } }
