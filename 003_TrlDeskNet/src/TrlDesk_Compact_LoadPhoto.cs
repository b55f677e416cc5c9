/*
 * Reads one document row by DocumentId into a caller-assigned document table; unlike its siblings,
 * it sets only the title and no window id.
 */
using System.Drawing;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadPhoto : TrlDesk_Panel_Load
		{
		public int DocumentId = 0;

		public TrlCore_SqlTable_Document sqldocument;


		public TrlDesk_Compact_LoadPhoto (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			Text = "Load Full-Size Photo";
			}

		public override void LoadData ()
			{
			sqldocument.SqlRead (null, DocumentId);
			}
		}
	}
