using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using Security.WinTrust;

namespace TrlDeskNet {
	public class TrlDesk_Form_Menu : ExtDesk_Form_Menu {
		public ExtDesk_Forms_Timer FormsTimer;
		public bool ProcessingTimerEvent=false;

		public TrlDesk_Form_Menu(TrlCore_Context context) : base(context) { }

		public new TrlCore_Context context { get { return((TrlCore_Context)base.context); } }

		public override void CallDialogDepending(object objForm) {
			if(objForm is ExtDesk_Form) {
				base.CallDialogDepending(objForm);
				return;
			}

			FormWindowState state;
			ExtDesk_Form form=(ExtDesk_Form)objForm;

			switch(globalDesk.WindowManagementStyle) {
			case ExtDesk_Enum_WindowManagementStyle.Original:
				form.Initializing=false;
				form.Modeless=false;
				form.ShowDlg();

				if(context.@global.ShutdownRequested == true)
					Close();
				break;

			case ExtDesk_Enum_WindowManagementStyle.MDI:
				if(globalDesk.MdiParent.ShowMenuTabControlx == true) {
					WindowList_AddTab(form);
				}

				form.Modeless=true;
				form.HideParent=false;
				form.MdiParent=globalDesk.MdiParent;
				form.WindowState=globalDesk.FormWindowState;			//v7.9.610
				form.DesiredWindowState=globalDesk.FormWindowState;		//v7.9.610
				state=globalDesk.FormWindowState;						//v7.9.610
				form.Show();											//v7.9.610
				globalDesk.FormWindowState=state;						//v7.9.610
				form.Initializing=false;
				break;

			case ExtDesk_Enum_WindowManagementStyle.Modeless:
				form.Modeless=true;
				form.TopLevel=false;
				globalDesk.panelChildForms.Controls.Add(form);
				form.Show();
				form.Initializing=false;
				break;

			default:
				throw new ExtCore_Exception(null);	//v7.9.596 - Here
			}
		} //CallDialogDepending()

		public override void CreateMenuStrip_Develop() {
			if(context.@global.sqldatabasePrimary.IsLicense == true) {
				ctlMenuDevelop.Add("[Internal] Code Generation -- SQL Column Declaration", new EventHandler(TrlDesk_Compact_GenerateCode_Column.Launch));
				ctlMenuDevelop.Add("[Internal] Update License control record...", "", null, new EventHandler(TrlDesk_Card_Control.Launch));
			} //isLicense

			ctlMenuDevelop.Add("[Internal] Verify Certificate", new EventHandler(OnClick_VerifyCertificate));

			ctlMenuDevelop.Add("[Internal] Use MS Word Editor", new EventHandler(OnClick_UseMSWordEditor_SetOn));
			ctlMenuDevelop.Add("[Internal] Do not use MS Word Editor", new EventHandler(OnClick_UseMSWordEditor_SetOff));

			//v7.9.612 - Turn on/off choice between ClientSide, BackgroundTask for FecReport.Prepare()
			if(context.@global.UserId == 5) {
				ctlMenuDevelop.Add("[Internal/Sam] Call FecReport from Client-Side", new EventHandler(OnClick_FecReportClientSide_SetOn));
				ctlMenuDevelop.Add("[Internal/Sam] Call FecReport from Background Services", new EventHandler(OnClick_FecReportClientSide_SetOff));
			}

			ctlMenuDevelop.Add("[Internal] Use New Receipt Logic", new EventHandler(OnClick_UseNewReceiptLogic));

			ctlMenuDevelop.Add("[Internal] Use MDI Contribution Card Form", new EventHandler(OnClick_UseMdiContributionCardForm));
			ctlMenuDevelop.Add("[Internal] Use Modal Contribution Card Form", new EventHandler(OnClick_UseModalContributionCardForm));
			ctlMenuDevelop.Add("[Internal] Use Modeless Contribution Card Form", new EventHandler(OnClick_UseModelessContributionCardForm));

			ctlMenuDevelop.Add("[Internal] Use Old Receipt Logic", new EventHandler(OnClick_UseOldReceiptLogic));

			ExtDesk_ToolStripMenuItem ctlMenuItem;
			ctlMenuItem=ctlMenuDevelop.Add("[Internal] Use partner-site.example", new EventHandler(OnClick_UseOneAdvocacySite));
			if(context.@global.IQSite == "partner-site.example")
				ctlMenuItem.Checked=true;																	//v7.9.517 - Put in checkmark

			ctlMenuDevelop.Add("[Internal] Translate SQL to Readable Form", new EventHandler(ExtDesk_Compact_TranslateSql.Launch));
		} //CreateMenuStrip_Develop()

		public void FormsTimerTick(object sender, EventArgs eventargs) {
			if(ProcessingTimerEvent == true) return;

			ProcessingTimerEvent=true;
			try {
				context.GlobalDesk().AutoRefreshDashboards();
			}

			finally {
				ProcessingTimerEvent=false;
			}
		}	//FormsTimerTick()

		public override void Logoff() {
			try {
				context.GlobalDesk().Logoff();
			}

			catch (Exception ex) {
			}
		} //Logoff()

        private void OnClick_FecReportClientSide_SetOn(object sender, EventArgs args) {
			context.@global.GenerateFecReportOnClient=true;
		}	//OnClick_FecReportClientSide_SetOn()

        private void OnClick_FecReportClientSide_SetOff(object sender, EventArgs args) {
			context.@global.GenerateFecReportOnClient=false;
		}	//OnClick_FecReportClientSide_SetOff()

        private void OnClick_UseMdiContributionCardForm(object sender, EventArgs args) {
			globalDesk.FormTypeToUseForContributionCard=ExtDesk_Enum_FormType.MDI;
		} //OnClick_UseMdiContributionCardForm()

        private void OnClick_UseModalContributionCardForm(object sender, EventArgs args) {
			globalDesk.FormTypeToUseForContributionCard=ExtDesk_Enum_FormType.Modal;
		} //OnClick_UseModalContributionCardForm()

        private void OnClick_UseModelessContributionCardForm(object sender, EventArgs args) {
			globalDesk.FormTypeToUseForContributionCard=ExtDesk_Enum_FormType.Modeless;
		} //OnClick_UseModelessContributionCardForm()

        private void OnClick_UseMSWordEditor_SetOn(object sender, EventArgs args) {
			context.@global.UseMSWordEditor=true;
		}	//OnClick_UseMSWordEditor_SetOn()

        private void OnClick_UseMSWordEditor_SetOff(object sender, EventArgs args) {
			context.@global.UseMSWordEditor=false;
		}	//OnClick_UseMSWordEditor_SetOff()

        private void OnClick_UseNewReceiptLogic(object sender, EventArgs args) {
			context.@global.UseNewReceiptLogic=true;
		}	//OnClick_UseNewReceiptLogic()

        private void OnClick_UseOldReceiptLogic(object sender, EventArgs args) {
			context.@global.UseNewReceiptLogic=false;
		}	//OnClick_UseOldReceiptLogic()

        private void OnClick_UseOneAdvocacySite(object sender, EventArgs args) {
			ExtDesk_ToolStripMenuItem ctlMenuItem=(ExtDesk_ToolStripMenuItem)sender;

			if(context.@global.IQSite == "partner-site.example") {
				context.@global.IQSite="main-site.example";
				ctlMenuItem.Checked=false;

			} else {
				context.@global.IQSite="partner-site.example";
				ctlMenuItem.Checked=true;
			}

		} //OnClick_UseOneAdvocacySite()

        private void OnClick_VerifyCertificate(object sender, EventArgs args) {
			OpenFileDialog dlgOpen=new OpenFileDialog();

			dlgOpen.InitialDirectory=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			dlgOpen.ShowDialog();

			WinTrust.VerifyEmbeddedSignature(dlgOpen.FileName);
		}	//OnClick_VerifyCertificate()

		public void SetupFormsTimer() {
			FormsTimer=new ExtDesk_Forms_Timer(context);
			FormsTimer.Enabled=true;
			FormsTimer.Interval=1000 * 60 * 20; //20 minutes

			if(context.@global.Developer == true) {
				if(context.@global.UserId == 5)
					this.FormsTimer.Interval=1000 * 60 * 1;
			}

			FormsTimer.RegisterTick(FormsTimerTick);
		}	//SetupFormsTimer()
	} //TrlDesk_Form_Menu
}
