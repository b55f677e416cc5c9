using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Panel_ContactDash : TrlDesk_Panel_Form {
		#region - - - -  Controls  - - - -

		public ExtDesk_Panel_Pallette Panelpallette;

		#endregion

		#region - - - -  Fields   - - - -

		public TrlCore_SqlTable_Voter sqlvoter;

        #endregion

        public TrlDesk_Panel_ContactDash(TrlCore_Context context, System.Windows.Forms.Control controlOwner)
               : base  (context, controlOwner) {
            this.ShowControlPanel = false; }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            Exception exception = new ExtCore_Exception("method should be overridden");
            throw exception; }
    }
}
