/*
 * Plain data holder for an ID, a name and an object kept in MethodToHandleEvent, alongside the
 * context.
 */
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Runtime.CompilerServices;

namespace ExtCore {
	public class ExtCore_Registration {
		public ExtCore_Registration( ExtCore_Context context ) {
			this.context=context; }
		public ExtCore_Context context;
		public int ID;
		public object MethodToHandleEvent;
		public string Name; } }
