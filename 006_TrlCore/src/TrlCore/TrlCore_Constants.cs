namespace TrlCore
{
	/// <summary>
	/// Constants of the program. The e-mail priorities are the values the mail object maps to
	/// MailPriority (ExtCore_MailMessageObject.Priority): 0 low, 1 normal, 2 high, 3 none (sent as
	/// normal).
	/// </summary>
	public static class TrlCore_Constants
	{
		public const int EMAIL_MESSAGE_PRIORITY_LOW = 0;
		public const int EMAIL_MESSAGE_PRIORITY_NORMAL = 1;
		public const int EMAIL_MESSAGE_PRIORITY_HIGH = 2;
		public const int EMAIL_MESSAGE_PRIORITY_NONE = 3;
	}
}
