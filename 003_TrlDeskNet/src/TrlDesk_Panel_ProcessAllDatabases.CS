using System;

using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
    public class TrlDesk_Panel_ProcessAllDatabases : TrlDesk_Panel_Process {
        public bool BypassDatabaseValidation { get; set; } = false;
        public bool CancelFag { get; set; } = false;
        public ExtDesk_Label Label_Overall { get; set; }
        public ExtDesk_Label Label_Step { get; set; }
        public ExtDesk_ProgressBar ProgressBar_Overall { get; set; }
        public ExtDesk_ProgressBar ProgressBar_Step { get; set; }
        public bool ProcessingFlag { get; set; } = false;
        public TrlCore_SqlTable_MetaDatabase sqlmetadatabase { get; set; }

        // //  //  //  //  //

        public TrlDesk_Panel_ProcessAllDatabases(TrlCore_Context context, Control controlOwner)
                : base(context, controlOwner) {
        }

        // //

        public async override Task<int> ActionCancel() {
            if (ProcessingFlag) {   //  It's possible to be considered "CANCELled" before ActionProcess has even been started...
                CancelFag = true;
                return 0;
            }

            base.StandardCancel();
            return 0;
        }

        /// <summary>
		/// Processes the request (normally a button click) for "Process". Various return values are 
		/// processed internally, but can be overriden by subclasses by overriding the methods 
		/// ActionProcess_Validate and ActionProcess_Detail.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="evArgs">Not used.</param>
		/// <returns>DialogResult.</returns>
		/// <remarks>
		/// Return codes are as follows: 
		///     DialogResult.OK     :  Operation completed and went OK.
		///     DialogResult.Cancel :  Stay on panel (user canceled). 
		///     DialogResult.None   :  Error normally reported by ActionProcess_Validate, 
		///                                        but the value is passed back unchanged.
		/// </remarks>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs) {
            
            int seqnbr=0;

			//
			//  If overriden version of ActionProcess_Validate does not return DialogResult.OK, then abort processing
			//

			DialogResult intRetcde = ActionProcess_Validate();
			if (intRetcde != DialogResult.OK) {
				return intRetcde; }


            ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;
            this.Button_Cancel.Extension.PerformLockProcessing = false;
            this.Button_Process.Enabled = false;
            this.ProcessingFlag = true;

			//
			//  Iterate through all databases.
			//                   
			
            try {
                for (int FileNbr = 0; FileNbr < sqlmetadatabase.dtable.Rows.Count; FileNbr++) {
					//
					//  Retrieve row of ETL database.
					//
					
					sqlmetadatabase.GetData(FileNbr);

                    ProgressBar_Overall.PerformStep();

                    if (CancelFag) {
                        ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- " + seqnbr + " databases processed before cancellation.");
                        return DialogResult.Cancel; }


                    if (!sqlmetadatabase.Include.Data) {
                        continue; }
					
					//
					//  Skip row if not supposed to be included.
					//        

					if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1) {   //  DatabaseType = Working
						continue; }

					//
					//  Retrieve and open database.
					//                   

					ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);
                    if (!BypassDatabaseValidation) {
                        int intValidationCode = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
                        if (intValidationCode != 0) {
                            continue; } }


					//
					//  Show database name in Label.
					//                   

                    Label_Overall.Text = "Processing database \"" + sqlmetadatabase.DatabaseName.Text + "\"";
                    ExtCore_Application.DoEvents(context);

					//
					//  Process database.
					//                   

					try {
						ActionProcess_Detail(sqldatabase);
                    }
                    finally {   // //  Core is counting individual database to determine when connection is closed...

                        if (BypassDatabaseValidation) { //  Assumes calling function has assigned its database connection to sqlconnPrimary...
                            if (sqldatabase.sqlconnPrimary != null) {
                                throw new ExtCore_Exception(null); } }
                        else {
                            sqldatabase.sqlconnPrimary.Close();
                            sqldatabase.sqlconnPrimary = null; }  }

                    seqnbr++;   //  Keeps track of successful database processes.

                    continue; }


				//
				//  Display OK result.
				//                   
			}
            finally {
                this.Button_Cancel.Extension.PerformLockProcessing = true;
                this.Button_Process.Enabled = true;
                this.ProcessingFlag = false;
                this.CancelFag = false;
            }

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + seqnbr + " databases processed.");
			return DialogResult.OK; }

        protected virtual void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase) { }

        public virtual DialogResult ActionProcess_Validate() {
            return DialogResult.OK; }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
			//
			//  Prepare title section
			//

			PrepareControls_Title();

			//
			//  Prepare top section
			//

			layout.OpenSection();  // 1
			
			layout.OpenColumn();    //  1
			PrepareControls_TopSection(panel, layout);
			layout.CloseColumn();   //  1

            layout.CloseSection(); //  1

			//
			//  Create progress indicator section
			//

			layout.OpenSection();  // 2  
			layout.OpenColumn();    //  1

			layout.OpenGroup("Overall Progress");   //  2
			layout.y += 5;
			ProgressBar_Overall = layout.CreateProgressBar(300, 12);
            ProgressBar_Overall.Step = 1;
			layout.NewLine();
			layout.y += 5;
			Label_Overall = layout.CreateLabel("", 300);
			layout.NewLine();
			layout.CloseGroup();    //  2

			layout.OpenGroup("Step Progress");      //  3
			layout.y += 5;
			ProgressBar_Step = layout.CreateProgressBar(300, 12);
            ProgressBar_Step.Step = 1;
			layout.NewLine();
			layout.y += 5;
			Label_Step = layout.CreateLabel("", 300);
			layout.NewLine();
			layout.CloseGroup();    //  3

			layout.CloseColumn();   //  1
			layout.CloseSection(); //  2
		}

		protected virtual void PrepareControls_Title() {
            this.Text = "<Override PrepareControls/SetTitle>"; }

		protected virtual void PrepareControls_TopSection(ExtDesk_Panel panel, ExtDesk_Layout layout) { }

		public override void VerifyParameters() {
			if (sqlmetadatabase == null) {
				ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlmetadatabase"); }
		}
	}
}
