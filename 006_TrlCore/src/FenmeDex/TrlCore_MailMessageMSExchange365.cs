using System ;
using System.Net.Mail ;
using System.Net ;
using ExtCore ;

namespace TrlCore
{
	public class TrlCore_MailMessageMSExchange365:MailMessage
	{
		public TrlCore_Context context ;

		public bool IgnoreError ;
		public bool LogError = true ;

		public object Tag ;
		public object Tag2 ;

		/// <summary>
		/// Write-only; each assignment appends another value instead of replacing.
		/// </summary>
		public string Organization
		{
			set
			{
				AddHeader("X-Organization",value) ;
			}
		}

		public TrlCore_MailMessageMSExchange365(TrlCore_Context context)
		{
			this.context = context ;
		}

		public TrlCore_MailMessageMSExchange365(TrlCore_Context context,MailAddress mailaddressTo,MailAddress mailaddressFrom) :base(mailaddressTo,mailaddressFrom)
		{
			this.context = context ;
		}

		public void AddHeader(string strKey,string strName)
		{
			// Blank or whitespace-only values add no header; a null value throws here.
			if (strName.Trim() == "")
			{
				return ;
			}
			
			this.Headers.Add(strKey,strName) ;
		}

		public void Send()
		{
			SmtpClient sc = new SmtpClient("smtp.office365.com") ;

			sc.Port = 587 ;
			// On port 587 the connection starts in plain text and is upgraded with STARTTLS.
			sc.EnableSsl = true ;

			sc.UseDefaultCredentials = false ;

			NetworkCredential ncredential = new NetworkCredential("mailer@mailhost.example","PASSWORD_PLACEHOLDER") ;
			
			sc.Credentials = ncredential ;
			
			try
			{
				sc.Send(this) ;
			}
			catch (Exception e)
			{
				if (LogError)
				{
					ExtCore_Util.WriteEventLog(context,ExtCore_Debug.GetSourceLoc(),e) ;
					ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,"exception  " + e,ExtCore_Debug.GetSourceLoc()) ;
				}
				// Logging runs before this check, so a failure is recorded whether it is rethrown
				// or swallowed; the bare throw keeps the original stack trace.
				if (!IgnoreError)
				{
					throw ;
				}
			}
		}
	}
}
