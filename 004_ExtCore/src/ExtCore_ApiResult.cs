/*
 * Holds the outcome of a request: a success flag that starts false, the text content, an optional
 * parsed XML document and the number of bytes received.
 */
#region Using directives
using System.Net.Mail;
using System.Xml.Linq;
using DnsClient;
#endregion

namespace ExtCore
{
	public class ExtCore_ApiResult
	{
		public ExtCore_Context context;
			
		public ExtCore_ApiResult (ExtCore_Context context)
		{
			this.context = context;
        }

		public bool Success { get; set; } = false;

		public string Content { get; set; } = null;

		public XDocument XmlDoc { get; set; } = null;

		public int BytesReceivedLength { get; set; } = 0;
	}
}
