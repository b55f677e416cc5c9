using ExtDeskNet;

namespace TrlDeskNet
{
	//==================================================================================================================
	public class TrlDesk_Card_CustomFields_Object 
	{
		//==================================================================================================================
	    public  ExtDesk_TextBox       TextBox;
		/// <summary>
		/// Maximum text length for the custom field's box.
		/// </summary>
		public  int             IntMaxLength;
		public  int             Key;
		/// <summary>
		/// DefaultName and Name are kept apart so the field can show a custom label while still
		/// knowing its default.
		/// </summary>
		public  string			DefaultName;
		public  string			Name;

        public TrlDesk_Card_CustomFields_Object() { }
        //======================================================================================================================
    }
	//==================================================================================================================
}
