using ExtCore;
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Mail message that sends itself through the Office 365 SMTP host and logs any failure,
    /// rethrowing it unless IgnoreError is set.
    /// </summary>
    public class TrlDesk_MailMessageMSExchange365 : MailMessage
    {
        public TrlCore_Context context;

        public object Tag;
        public object Tag2;

        /// <summary>
        /// Set only; an empty or blank value adds no header.
        /// </summary>
        public string Organization { set { AddHeader("X-Organization", value); } }
        public bool LogError = true; // if true, it will log to the event log and the .txt file
        public bool IgnoreError = false; // if false, the exception is passed on to the caller
        
        public TrlDesk_MailMessageMSExchange365(TrlCore_Context context)
        {
            this.context = context;
        }

        public TrlDesk_MailMessageMSExchange365(TrlCore_Context context, MailAddress mailaddressTo, MailAddress mailaddressFrom) :
            base(mailaddressTo, mailaddressFrom)
        {
            this.context = context;
        }

        public void AddHeader(string strKey, string strName)
        {
            // Blank values are skipped, so no empty header is added. A null value throws here.
            if (strName.Trim() == "")
                return;

            Headers.Add(strKey, strName);
        }

        // apparently we need to use SSl Authentication so that we work offline from the ISP.
        // Port 587 is apparently the submission transport, though we could use port 465 which apparently goes to the same place as well
        // Port 25 was the default for mail, but that's also what spammers target
        public void Send()
        {
            SmtpClient client = new SmtpClient("smtp.office365.com");
            // 587 with EnableSsl uses STARTTLS submission and needs the credentials below.
            client.Port = 587;
            client.EnableSsl = true;
            // Must be false before Credentials is set, or the Windows logon would be sent in place
            // of them.
            client.UseDefaultCredentials = false;
            NetworkCredential nc = new NetworkCredential("mailer@sender.example", "<smtp-password>");
            client.Credentials = nc;

            try
            {
                client.Send(this);
            }
            catch (Exception e)
            {
                if (LogError)
                {
                    ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), e);
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "exception  " + e, ExtCore_Debug.GetSourceLoc());
                }
                if (!IgnoreError)
                    throw;
            }
        }
    }
}
