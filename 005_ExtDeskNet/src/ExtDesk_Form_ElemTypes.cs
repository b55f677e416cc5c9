/*
 * Kinds of form element, numbered implicitly from zero in declaration order. Inserting a member
 * shifts the value of every later member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Form_ElemTypes
	{
		/// <summary>
		/// Button is 0, so an unset field of this type reads as Button.
		/// </summary>
		Button,
		CheckBox,
		CheckedListBox,
		Column,
		ComboBox,
		ContextMenu,
		DataGrid,
		Form,
		Group,
		Label,
		LinkLabel,
		ListBox,
		ListView,
		MenuBar,
		MenuItem,
		Panel,
		PictureBox,
		ProgressBar,
		RichTextBox,
		Section,
		Splitter,
		TabControl,
		TabPage,
		TextBox,
		TreeView
	}
}
