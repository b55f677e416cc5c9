namespace TrlDeskNet
{
	/// <summary>
	/// Codes the FEC Form 6 panel compares with: contributor type ids (the voter's
	/// ContributorTypeId) and the payment method id whose rows are left out of the form.
	/// </summary>
	public static class Custom_HDDE
	{
		public enum FECContributorType
		{
			CIND = 1,
			CORG = 2,
			CFAM = 3,
			VORG = 4,
			VIND = 5,
			CCND = 6,
			COTH = 7,
			CCMT = 8,
			VENT = 20,
		}

		public enum ACA_PAYMENT_METHOD
		{
			CHARGE_CODE = 10,
		}
	}
}
