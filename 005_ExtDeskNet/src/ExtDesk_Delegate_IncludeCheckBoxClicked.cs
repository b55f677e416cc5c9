/*
 * Callback taking a boolean and a by-reference flgMixed that the callee may overwrite, and
 * returning a boolean.
 */
namespace ExtDeskNet
{
	public delegate bool ExtDesk_Delegate_IncludeCheckBoxClicked(bool flgValue, ref bool flgMixed);
}
