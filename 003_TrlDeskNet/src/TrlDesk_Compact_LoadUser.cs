/*
 * Loads one user row and that user's attribute assignments in a single grouped read, with both
 * queries keyed by the same UserId parameter.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadUser:TrlDesk_Panel_Load {
		public int UserId;
		public ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment;
		public TrlCore_SqlTable_User sqluser;
		
		public TrlDesk_Compact_LoadUser(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52536;
			this.WindowPreferenceVersion=1;
			this.Text="Load User Record";
		}
		
		public override void LoadData() {
			// A new group is built on every call, so nothing from an earlier LoadData is carried
			// over.
			ExtCore_SqlGroupRead sqlgroup=new ExtCore_SqlGroupRead(context);
			// Both reads below take this one parameter, so the user row and its assignments always
			// refer to the same UserId.
			ExtCore_SqlParm s_id=sqlgroup.AddParm_Integer(UserId);
			sqlgroup.Read(sqluser,sqluser.SelectID_New(s_id));
			sqlgroup.Read(sqluserattributeassignment,sqluserattributeassignment.SelectRowsForUser(s_id));
			// Send comes last, after both reads have been added to the group.
			sqlgroup.Send();
		}
	}
}
