using System;

namespace ExtWinFNet
{
	/// <summary>
	/// The CreditCard Interface
	/// </summary>
	public interface ExtWinF_Interface_CreditCard
	{
		/// <summary>
		/// The Process Web Method
		/// </summary>
		/// <param name="authorizationRequest">The Authorization Request</param>
		/// <returns>A Soap Authorization Response Object</returns>
		ExtCore.ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore.ExtCore_Soap_AuthorizationRequest authorizationRequest);
	}
}
