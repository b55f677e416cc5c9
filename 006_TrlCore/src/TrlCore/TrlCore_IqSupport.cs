/*
 * Keeps the context passed to its constructor, and GetCredentials returns the same fixed string on
 * every call, ignoring that context.
 */
using System.Net.Mail;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using ExtCore;

namespace TrlCore
{
	public class TrlCore_IqSupport
	{
		public TrlCore_Context context;

		public TrlCore_IqSupport(TrlCore_Context context)
		{
			this.context = context;
		}

		public string GetCredentials()
		{
			return "sampleuser";
		}
	}
}
