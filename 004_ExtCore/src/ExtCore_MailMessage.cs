/*
 * Extends MailMessage with a context and flags that choose how Send delivers the message: written
 * into the configured pickup directory, or sent through the configured SMTP server. Both routes
 * handle failure the same way. LogError decides whether the exception goes to the event log, and
 * IgnoreError decides whether it is swallowed or rethrown.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Runtime.ExceptionServices;

namespace ExtCore
{
public class ExtCore_MailMessage : MailMessage
{
	public ExtCore_Context context;
	public bool   LogError;
	public bool   IgnoreError;
	public bool   ForceSmtpSend;
	public object Tag;
	public object Tag2;

	/// <summary>
	/// Write-only. It goes through AddHeader, so a blank value adds no X-Organization header.
	/// </summary>
	public string Organization
	{
		set
		{
			this.AddHeader("X-Organization", value);
		}
	}

	public ExtCore_MailMessage(ExtCore_Context context)
	{
		this.context = context;
	}

	/// <summary>
	/// MailMessage(from, to) receives mailaddressTo as From and mailaddressFrom as To; BuildMessage
	/// passes its From address first to match this order.
	/// </summary>
	public ExtCore_MailMessage(ExtCore_Context context, MailAddress mailaddressTo, MailAddress mailaddressFrom)
		:
		base(mailaddressTo, mailaddressFrom)
	{
		this.context = context;
	}

	public void AddHeader(string strKey, string strName)
	{
		// Values that are only whitespace are skipped, so no empty header is added.
		if (strName.Trim() == "")
			return;

		this.Headers.Add(strKey, strName);
	}

	public void Send()
	{
		// ForceSmtpSend skips the pickup-directory check entirely.
		if (this.ForceSmtpSend)
		{
			this.Send_SMTP();
			return;
		}

		// With no pickup directory and no ForceSmtpSend there is no way to deliver the message, so
		// this throws before any SmtpClient is created.
		if (this.context.@global.EmailPickupDirectoryLocation_AutoResponder == null)
			throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MailMessage.CS", "Send", 54);

		this.Send_PickupFolder();
	}

	public void Send_PickupFolder()
	{
		var smtpclient = new SmtpClient();

		smtpclient.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
		smtpclient.PickupDirectoryLocation = this.context.@global.EmailPickupDirectoryLocation_AutoResponder;

		try
		{
			// With SpecifiedPickupDirectory the client writes the message as a file into that
			// directory instead of connecting to a server.
			smtpclient.Send(this);
		}
		catch (Exception e)
		{
			if (this.LogError == true)
				ExtCore_Util.WriteEventLog(this.context, ExtCore_Debug.GetSourceLoc("Send_PickupFolder", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MailMessage.CS", 76), e);
			if (this.IgnoreError != true)
				ExceptionDispatchInfo.Capture(e).Throw();
		}
	}

	public void Send_SMTP()
	{
		var smtpclient = new SmtpClient();

		// Sends to the host in context.global.SMTPServer using explicit credentials instead of
		// default ones and without SSL; the error handling matches Send_PickupFolder.
		smtpclient.UseDefaultCredentials = false;
		smtpclient.Credentials = new NetworkCredential("autoresponder", "<smtp-password>");
		smtpclient.Host = context.global.SMTPServer;
		smtpclient.EnableSsl = false;

		try
		{
			smtpclient.Send(this);
		}
		catch (Exception e)
		{
			if (this.LogError == true)
				ExtCore_Util.WriteEventLog(this.context, ExtCore_Debug.GetSourceLoc("Send_SMTP", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_MailMessage.CS", 103), e);
			if (this.IgnoreError != true)
				ExceptionDispatchInfo.Capture(e).Throw();
		}
	}
};
}
