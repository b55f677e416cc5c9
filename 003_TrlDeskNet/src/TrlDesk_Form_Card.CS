using System;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Form_Card : ExtDesk_Form_Card {
		public TrlDesk_Form_Card(TrlCore.TrlCore_Context context)
				: base(context) {
			RegisterClosed(OnClosed);
		} //TrlDesk_Form_Card()

		public new TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }

		ExtDesk_PropertyGrid Pgrid;

		public void ChangeControl() {
			int Level=1;  // To calculate levels

			ChangeControl(Controls, Level);
		} //ChangeControl()

		public void ChangeControl(Control.ControlCollection controlcollection, int intLevel) {
			intLevel++;

			foreach(Control control in controlcollection) {
				control.BackColor=Color.Red;
				control.ForeColor=Color.Blue;
			}
		} //ChangeControl()

		public override void CreateLogonLabel() {
			this.ctlPanelExtended.CreateLeftJustifiedLabel("Logon = ");

			string linkText="";
			linkText += context.@global.LogonName;
			this.ctlPanelExtended.CreateLeftJustifiedLinkLabel(linkText, OnClickLogonUser);
		}	//CreateLogonLabel()

		public void GetControls(object sender, EventArgs evArgs) {
			if(HasChildren == true)
				ChangeControl();
		} //GetControls()

		public void GetProperties(object Obj) {
			Pgrid=new ExtDesk_PropertyGrid(context);
			Pgrid.CommandsVisibleIfAvailable=true;
			Pgrid.Dock=DockStyle.Right;
			Pgrid.LargeButtons=false;
			Pgrid.LineColor=System.Drawing.SystemColors.ScrollBar;
			Pgrid.Location=new System.Drawing.Point(448, 0);
			Pgrid.Name="propertyGrid1";
			Pgrid.Size=new System.Drawing.Size(292, 522);
			Pgrid.TabIndex=1;
			Pgrid.Text="propertyGrid1";
			Pgrid.ViewBackColor=System.Drawing.SystemColors.Window;
			Pgrid.ViewForeColor=System.Drawing.SystemColors.WindowText;
			Pgrid.SelectedObject=Obj;
			Layout.CtrlsCurrent.Add(Pgrid);
		} //GetProperties()

		public override void Logoff() {
			context.GlobalDesk().Logoff();
		} //Logoff()

		//OnClick events ---------------------------------------------------------------------------------------------------------
		public void OnClickLogonUser(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs) {
			FormWindowState state=globalDesk.FormWindowState;

			if(context.@global.LogonUserIdFromVoterTable == 0) return;

			TrlDesk_Compact_OpenVoter form;
			form=new TrlDesk_Compact_OpenVoter(context, this);
			form.VoterId=context.@global.LogonUserIdFromVoterTable;
			form.VoterDescription=context.@global.LogonName;

			form.FrmParent=this;

			form.sqldatabase=context.@global.sqldatabasePrimary;
			form.LaunchAsModalDialog();
			form.FreeResources();
			globalDesk.FormWindowState=state;
		} //OnClickLogonUser()

		public void OnClosed(object objWork, EventArgs eventargs) {
			StandardClosed();
		}

		public override void SetButtonIcons() {
			if(ctlApply != null) {
				ctlApply.Image=ExtDesk_Icon.save16;
				ctlApply.ImageAlign=ContentAlignment.MiddleLeft;
				ctlApply.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlCancel != null) {
				ctlCancel.Image=ExtDesk_Icon.cancel16;
				ctlCancel.ImageAlign=ContentAlignment.MiddleLeft;
				ctlCancel.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlClose != null) {
				ctlClose.Image=ExtDesk_Icon.cancel16;
				ctlClose.ImageAlign=ContentAlignment.MiddleLeft;
				ctlClose.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlCreate != null) {
				ctlCreate.Image=ExtDesk_Icon.save_as_16;
				ctlCreate.ImageAlign=ContentAlignment.MiddleLeft;
				ctlCreate.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlDelete != null) {
				ctlDelete.Image=ExtDesk_Icon.cancel16;
				ctlDelete.ImageAlign=ContentAlignment.MiddleLeft;
				ctlDelete.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlOK != null) {
				ctlOK.Image=ExtDesk_Icon.save_as_16;
				ctlOK.ImageAlign=ContentAlignment.MiddleLeft;
				ctlOK.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlPrint != null) {
				ctlPrint.Image=ExtDesk_Icon.print16;
				ctlPrint.ImageAlign=ContentAlignment.MiddleLeft;
				ctlPrint.TextAlign=ContentAlignment.MiddleCenter;
			}

			if(ctlUpdate != null) {
				ctlUpdate.Image=ExtDesk_Icon.save_as_16;
				ctlUpdate.ImageAlign=ContentAlignment.MiddleLeft;
				ctlUpdate.TextAlign=ContentAlignment.MiddleCenter;
			}
		} //SetButtonIcons()

		public void SetTitle(string strApplication, string strText) {
		}

		public virtual void StandardClosed() {
		}
	} //TrlDesk_Form_Card
}
