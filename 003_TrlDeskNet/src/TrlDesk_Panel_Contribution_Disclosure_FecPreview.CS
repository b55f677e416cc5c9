using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
namespace TrlDeskNet {
	public class TrlDesk_Panel_Contribution_Disclosure_FecPreview : TrlDesk_Panel_Form {
        #region - - - -  Controls   - - - -

        public ExtDesk_TabControl tabcontrolSchedules;
		public TrlDesk_TabPage_Contribution_Disclosure_ScheduleA pageScheduleA;
		public TrlDesk_TabPage_Contribution_Disclosure_ScheduleB pageScheduleB;
		
		public TrlDesk_Panel_FecScheduleA fecScheduleA;
		public TrlDesk_Panel_FecScheduleB fecScheduleB;

		#endregion

		#region  - - - - Constructor - - - -

        public TrlDesk_Panel_Contribution_Disclosure_FecPreview(TrlCore_Context context, object objOwner)
            : base (context, objOwner) {
        }

        #endregion

        //  ..........................................................

        public override bool IsDataPresent() {
			if (fecScheduleA.Controls.Count !=  0) {
				return true; }

			if (fecScheduleB.Controls.Count !=  0) {
				return true; }

			return false;
		}

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            //
            //  Create centered header label centered in width of message area.
            //

            ExtDesk_Label labelTitle = new ExtDesk_Label(context);
            labelTitle.BackColor = SystemColors.ActiveCaption;
            labelTitle.Text = "Preview - FEC Schedules (Both itemized and unitemized entries)";
            labelTitle.Width = 780;
            labelTitle.Font = ExtDesk_Font.Arial_9pt_Bold;
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            panel.Controls.Add(labelTitle);


            //
            //  Prepare Controls - tabcontrolSchedules
            //   

            tabcontrolSchedules = new ExtDesk_TabControl(context);
            tabcontrolSchedules.DataPresentSupport = true;
            panel.Controls.Add(tabcontrolSchedules);
            tabcontrolSchedules.Location = new Point(0, labelTitle.Bottom + 3);
            tabcontrolSchedules.Width = 780;
            tabcontrolSchedules.Height = panel.Height - tabcontrolSchedules.Location.Y - 1;
            tabcontrolSchedules.AnchorAllButRight();

            //
            //  Prepare Controls - pageScheduleA
            //   

            pageScheduleA = new TrlDesk_TabPage_Contribution_Disclosure_ScheduleA(this.context, null);
            tabcontrolSchedules.TabPages.Add(pageScheduleA);

            pageScheduleA.FecScheduleA = fecScheduleA = new TrlDesk_Panel_FecScheduleA(context);
            fecScheduleA.Prepare();
            fecScheduleA.Top = 5;
            fecScheduleA.Left = 5;
            fecScheduleA.Height = pageScheduleA.Height - 10;
            fecScheduleA.Width = pageScheduleA.Width - 25;
			pageScheduleA.Controls.Add(fecScheduleA);
            fecScheduleA.AnchorAllSides();


            //
            //  Prepare Controls - pageScheduleB
            //   

            pageScheduleB = new TrlDesk_TabPage_Contribution_Disclosure_ScheduleB(this.context, null);
            tabcontrolSchedules.TabPages.Add(pageScheduleB);

			pageScheduleB.FecScheduleB = fecScheduleB = new TrlDesk_Panel_FecScheduleB(context);
            fecScheduleB.Prepare();
            fecScheduleB.Top = 5;
            fecScheduleB.Left = 5;
            fecScheduleB.Height = pageScheduleB.Height - 10;
            fecScheduleB.Width = pageScheduleB.Width - 25;
			pageScheduleB.Controls.Add(fecScheduleB);
            fecScheduleB.AnchorAllSides();
        }
    }

	//  ========================================================================================
	//  ========================================================================================

	public class TrlDesk_Panel_FecScheduleB : TrlDesk_Panel {
		#region - - - -  Fields   - - - -

		public TrlCore_SqlTable_Contribution sqlcontribution;
		public TrlCore_SqlTable_Contribution sqlcontributionChild;
		#endregion

		//  ..........................................................

		public TrlDesk_Panel_FecScheduleB(TrlCore_Context context)
			   : base  (context) {
			base.AutoScroll = true; }

		public void AddItem(TrlDesk_Panel_FecScheduleBItem scheduleItem) {
			int intTop;
			if (base.Controls.Count == 0) {
				intTop = 5; }

			else {
				intTop = base.Controls[base.Controls.Count-1].Bottom + 5; }

			scheduleItem.Top = intTop;
			base.Controls.Add(scheduleItem);
		}

		public void Build() {   //  Build a copy of schedules

			base.Controls.Clear();   //  Remove previous data.

			TrlDesk_Panel_FecScheduleBItem scheduleItem = new TrlDesk_Panel_FecScheduleBItem(context);
			scheduleItem.datarow = sqlcontribution.drow;
			scheduleItem.Prepare();
			scheduleItem.SetLabels(sqlcontribution);
			AddItem(scheduleItem);
		}

		public bool IsDataPresent() {
			if (base.Controls.Count == 0) {
				return false; }

			return true;
		}

		public void Prepare() {
			ExtDesk_Layout layout = base.OpenLayout();

			base.CloseLayout(); }
	}


	//  ========================================================================================
	//  ========================================================================================

	public class TrlDesk_Panel_FecScheduleA : TrlDesk_Panel {
		#region - - - -  Fields   - - - -

		public TrlCore_SqlTable_Contribution sqlcontribution;
		public TrlCore_SqlTable_Contribution sqlcontributionChild;
		#endregion

		//  ..........................................................

		public TrlDesk_Panel_FecScheduleA(TrlCore_Context context)
			   : base  (context) {
			base.AutoScroll = true; }

		public void AddItem(TrlDesk_Panel_FecScheduleAItem scheduleItem) {
			int intTop;
			if (base.Controls.Count == 0) {
				intTop = 5; }

			else {
				intTop = base.Controls[base.Controls.Count-1].Bottom + 5; }

			scheduleItem.Top = intTop;
			base.Controls.Add(scheduleItem);
		}

		public void Build() {   //  Build a copy of schedules

			base.Controls.Clear();   //  Remove previous data.

			TrlDesk_Panel_FecScheduleAItem scheduleItem = new TrlDesk_Panel_FecScheduleAItem(context);
			scheduleItem.datarow = sqlcontribution.drow;
			scheduleItem.Prepare();
			scheduleItem.SetLabels(sqlcontribution);
			AddItem(scheduleItem);
		}

		public bool IsDataPresent() {            
            if (base.Controls.Count == 0) {
                return false; }

            return true; }

		public void Prepare() {
			ExtDesk_Layout layout = base.OpenLayout();

			base.CloseLayout(); }
	}
}
