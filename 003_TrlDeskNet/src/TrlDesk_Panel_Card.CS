using System;

using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using TrlCore;
using GalmeRex;
using ExtDeskNet;
using System.Text.Json;

namespace TrlDeskNet {
    public abstract class TrlDesk_Panel_Card : ExtDesk_Panel_Card {

        #region - - - -  Fields   - - - -

        public string DocsImagesLabel = "Gallery";

        #endregion

        #region - - - -  Properties   - - - -

        public new TrlCore_Context context {
            get { return (TrlCore_Context) ((ExtDesk_Panel_Card) this).context; }
        }

        #endregion

        public TrlDesk_Panel_Card(TrlCore_Context context)
               : base  (context) {
        }

        public TrlDesk_Panel_Card(TrlCore_Context context, Object objOwner)
               : base  (context, objOwner) {
        }

           //  ..........................................................

        public void ActionActivity(Object sender, EventArgs evArgs) {
            TrlDesk_Compact_Activity.Launch(context, this, sender); }

        public void ChangeControl() {
            int intLevel = 1;
            ChangeControl(this.Controls, intLevel);
        }

        public void ChangeControl(Control.ControlCollection controlcollection, int intLevel) {
            intLevel = intLevel + 1;

            foreach (Control controlSubItem in controlcollection) {
                controlSubItem.BackColor = Color.Red;
                controlSubItem.ForeColor = Color.Blue;
            }
        }

		public override void CreateLogonLabel() {
			ExtCore_SqlDatabase sqldatabase = context.global.sqldatabasePrimary;

			//
			//  If we are running in DIALOG mode (as opposed to being in SEARCH mode), then return.
			//
			//  Our assumption is that a commitee name needs to be selected prior to making the 
            //  transition between search and edit/dialog/modal mode.
			//                   

            if (RunningModally) {
                return; }


            //
            //  Make the logon name a LINK, so that the person doing the data entry can go 
            //  there themselves (saving a click).
            //                   

            CreateLeftJustifiedLabel("Logon = ", 0);

            string strLabel = "";
			strLabel += context.global.LogonName;
			CreateLeftJustifiedLinkLabel(strLabel, OnClickLogonUser);
		}

		public void GetControls(Object sender, EventArgs evArgs) {
			if (this.HasChildren == true)
			{ ChangeControl(); }
		}

		private void LoadXP(Object sender, EventArgs eventargs) {
			MessageBox.Show("Loading XP");
		}

        public void OnClick_DataValidation(Object sender, EventArgs evArgs) {
            TrlDesk_Card_CurrentPeriod panelCurrentPeriod = new TrlDesk_Card_CurrentPeriod(context, this);
            panelCurrentPeriod.RecordID = context.global.sqlcommitteeLogon.CommitteeId.Data;
            panelCurrentPeriod.LaunchAsModalDialog();
            panelCurrentPeriod.FreeResources(); }

        public void OnClickLogonUser(Object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
			//
			//  If Logon user is not represented in voter table, then ignore request.
			//
			
			if (context.global.LogonUserIdFromVoterTable == 0) {
                return; }


            FormWindowState fwstateRestore = globalDesk.FormWindowState;

            TrlDesk_Card_Voter panelVoterCard = new TrlDesk_Card_Voter(context, this, (TrlCore_SqlDatabase) sqltable.sqldatabase);
			panelVoterCard.RecordID 						= context.global.LogonUserIdFromVoterTable;
			
			panelVoterCard.LaunchTitle						= context.global.LogonName;
			panelVoterCard.LaunchAsMDIForm(true, null);
			globalDesk.FormWindowState						= fwstateRestore;
		}

        public void OnClosed(Object objWork, EventArgs eventargs) {
            StandardClosed(); }

           //  ..........................................................

        public void RefreshPeriodSettings() {
            ExtCore_SqlConn sqlconn = null;
            context.global.sqlcommitteeLogon.RefreshPeriodSettings(sqlconn); }

        public void SetDateBoundsForDisbursementPeriod(ExtDesk_DateTimePicker ctlDate, DateTime datetime) {
			if (CreateNewFlag == true) {
				TrlDesk_DateTimePicker.SetDateBoundsForDisbursementPeriod(ctlDate); }

			else {
				if (context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(datetime)) {
					TrlDesk_DateTimePicker.SetDateBoundsForDisbursementPeriod(ctlDate); }}
        }

        public void SetDateBoundsForReceiptPeriod(ExtDesk_DateTimePicker ctlDate, DateTime datetime) {
			if (CreateNewFlag == true) {
				TrlDesk_DateTimePicker.SetDateBoundsForReceiptPeriod(ctlDate); }

			else {
				if (context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(datetime)) {
					TrlDesk_DateTimePicker.SetDateBoundsForReceiptPeriod(ctlDate); }}
        }

           //  ..........................................................

        public override void SqlGroupClose() {

            //
            //  If a committee name has been selected on the search page, then retrieve the associated 
            //  committee record so that we can update the TrlCore_Global.sqlcommitteeLogon record.
            //

            TrlCore_SqlTable_Committee sqlcommittee = null;
            if (sqlgroupread.sqltable != null) {
                if (sqlgroupread.sqltable.sqldatabase == context.global.sqldatabasePrimary) {
                    sqlcommittee = TrlCore_SqlTable_Committee.GetInstanceForPeriodRefresh(context);

                    ExtCore_SqlParm sqlparmCommitteeId = SqlGroupAddParm_Integer(context.global.sqlcommitteeLogon.CommitteeId.Data);
                    SqlGroupRead(sqlcommittee, sqlcommittee.SelectID_New(sqlparmCommitteeId));     }}


            base.SqlGroupClose();
            

            //
            //  Refresh period values if appropriate (we have a committee record and a 
            //  matching committee record has been selected). 
            //                    

            if (sqlcommittee != null) {
                if (sqlcommittee.dtable.Rows.Count == 1) {
                    sqlcommittee.GetData(0);
                    context.global.sqlcommitteeLogon.RefreshPeriodSettings(sqlcommittee); }}
        }

        public override void SqlGroupOpen() {
            base.SqlGroupOpen(); }


           //  ..........................................................

        public virtual void StandardClosed() {
        } }
}
