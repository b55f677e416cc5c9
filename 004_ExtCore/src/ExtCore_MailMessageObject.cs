/*
 * Holds the plain fields of an email and turns them into an ExtCore_MailMessage in BuildMessage.
 * The Sender, From and Reply addresses are parsed without a catch, so a malformed one throws. A
 * bad To address is instead reported through strError with a null return. BuildMessage always
 * attaches both a plain-text and an HTML alternate view and maps the numeric Priority to
 * MailPriority.
 */
using System;
using System.Net.Mail;
using System.Text;

namespace ExtCore
{
public class ExtCore_MailMessageObject
{
	public ExtCore_Context context;
	public string      EmailHTML   = "";
	public string      EmailText   = "";
	public string      From        = "";
	public string      FromNameLabel = "";
	public string      Organization = "";
	public int        MsgID;
	public int        Priority;
	public string      Reply       = "";
	public string      Sender;
	public string      SenderLabel;
	public int        SourceID;
	public string      Subject     = "";
	public string      To          = "";

	public ExtCore_MailMessageObject(ExtCore_Context context)
	{
		this.context = context;
	}

	public ExtCore_MailMessage BuildMessage(out string strError)
	{
		ExtCore_MailMessage M = null;
		MailAddress         MailAddress;
		MailAddress         MailAddressSender = null;
		MailAddress         MailAddressTo;
		MailAddress         MailAddressReply = null;
		AlternateView       av1;
		AlternateView       av2;

		strError = "";

		// Sender is null unless assigned, so by default no Sender is set; SenderLabel may stay
		// null.
		if (this.Sender != null)
			MailAddressSender = new MailAddress(this.Sender, this.SenderLabel);

		if (this.FromNameLabel != "") 
			MailAddress = new MailAddress(this.From, this.FromNameLabel);
		else
			MailAddress = new MailAddress(this.From);

		// A blank Reply falls back to the From address without its label, so every built message
		// gets one Reply-To entry.
		if (this.Reply.Trim() == "")
			MailAddressReply = new MailAddress(this.From);
		else
			MailAddressReply = new MailAddress(this.Reply);

		try
		{
			MailAddressTo = new MailAddress(this.To);
		}
		catch (Exception e)
		{
			// Returns null with the exception text followed by the address tried, for example To =
			// "abc" gives the parse error, then To email address = "abc".
			strError = e.GetMessage() + "\n\nTo email address = \"" + this.To + "\"";
			return null;
		}
		
		M = new ExtCore_MailMessage(context, MailAddress, MailAddressTo);
		if (MailAddressSender != null && MailAddressTo.Host != MailAddress.Host)
			M.Sender = MailAddressSender;

		if (MailAddressSender != null)
			M.Sender = MailAddressSender;

		if (this.Organization.Trim() != "")
			M.Organization = this.Organization;

		M.ReplyToList.Add(MailAddressReply);

		M.Subject = this.Subject;
		M.SubjectEncoding = Encoding.UTF8;
		// MsgID and SourceID travel on the message as boxed ints in Tag and Tag2.
		M.Tag  = this.MsgID;
		M.Tag2 = this.SourceID;

		// Plain text is added before HTML, and both views are added even when a body is empty.
		av1 = AlternateView.CreateAlternateViewFromString(this.EmailText, Encoding.UTF8, "text/plain");
		M.AlternateViews.Add(av1);

		av2 = AlternateView.CreateAlternateViewFromString(this.EmailHTML, Encoding.UTF8, "text/html");
		M.AlternateViews.Add(av2);

		// 0 maps to Low, 1 and 3 to Normal and 2 to High; any other value leaves the MailMessage
		// default.
		switch (this.Priority)
		{
		case 0:
			M.Priority = MailPriority.Low;
			break;
		case 1:
			M.Priority = MailPriority.Normal;
			break;
		case 2:
			M.Priority = MailPriority.High;
			break;
		case 3:
			M.Priority = MailPriority.Normal;
			break;
		}

		return M;
	}

	public static int ValidateEmailAddress(ExtCore_Context context, string strEmailAddress)
	{
		try
		{
			// Returns 0 when the string parses as an address and 1 on any exception, including
			// null or empty input.
			new MailAddress(strEmailAddress);
			return 0;
		}
		catch
		{
			return 1;
		}
	}
};
}
