/*
 * Predicate signature that takes one list box item and returns a boolean verdict.
 */
namespace ExtDeskNet
{
	public delegate bool ExtDesk_Delegate_FilterListBoxItem(ExtDesk_ListBoxItem listboxitem);
}
