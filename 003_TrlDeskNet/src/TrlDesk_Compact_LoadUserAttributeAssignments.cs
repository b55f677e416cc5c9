/*
 * Loads the attribute assignment rows for UserId by passing it to the table's LoadRowsForUser with
 * a null first argument.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadUserAttributeAssignments:TrlDesk_Panel_Load {
		public ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment;
		/// <summary>
		/// The caller sets this before LoadData; LoadData reads it but never changes it.
		/// </summary>
		public int UserId;

        public TrlDesk_Compact_LoadUserAttributeAssignments(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51770;
            this.WindowPreferenceVersion = 1;
            this.Text="Load User Attribute Assignments";
		}
		
		public override void LoadData() {
			// No filter or order is set here, so the rows and their order depend on
			// LoadRowsForUser.
			sqluserattributeassignment.LoadRowsForUser(null,UserId);
		}
	}
}
