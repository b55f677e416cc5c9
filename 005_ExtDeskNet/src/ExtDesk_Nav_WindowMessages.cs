namespace ExtDeskNet
{
	/// <summary>
	/// Win32 window message codes for app activation and for client-area and non-client-area mouse
	/// button-down events.
	/// </summary>
	public enum ExtDesk_Nav_WindowMessages
	{
		WM_ACTIVATEAPP = 28,
		WM_LBUTTONDOWN = 513,
		WM_MBUTTONDOWN = 519,
		WM_NCLBUTTONDOWN = 161,
		WM_NCMBUTTONDOWN = 167,
		WM_NCRBUTTONDOWN = 164,
		WM_RBUTTONDOWN = 516
	}
}
