/*
 * Shows a borderless, centered splash dialog whose background image comes from an embedded
 * resource and whose two labels show the title and version of the assembly returned by
 * GetCallingAssembly. The constructor builds the controls first and only then fills the labels,
 * and ShowSplash runs the form modally. A timer tick or a click on the form closes it through the
 * same handler, which stops and releases the timer before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Main_SplashScreen : ExtDesk_Form
	{
	// TITLE ATTRIBUTE

		System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();
		private System.Reflection.AssemblyTitleAttribute TempTitle;

	// CORE 

		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

	// CONSTRUCT/DESTRUCT

		public TrlDesk_Main_SplashScreen(TrlCore_Context context): base(context)
		{
		// INITIALIZE
			
		this.ShowInTaskbar = false;
		// Must come before the version lookup: labelTitle and labelVersion are created inside
		// InitializeComponent, so setting their text earlier would hit null fields.
		this.InitializeComponent();


		// LOAD VERSION INFO

			System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();

			Object[] Attributes = Assembly.GetCustomAttributes(true);

			foreach (Object Attribute in Attributes)
			{
				// If the assembly carries no title attribute, the label keeps its designer text
				// "Title".
				if (Attribute is System.Reflection.AssemblyTitleAttribute)
				{
					TempTitle = (System.Reflection.AssemblyTitleAttribute) Attribute;
					this.labelTitle.Text = TempTitle.Title;
				} // if
			} // foreach

			System.Reflection.AssemblyName AssemblyName =
				Assembly.GetName();
			Version AssemblyVersion = AssemblyName.Version;
			this.labelVersion.Text = "Version: " + AssemblyVersion.ToString();
		} // constructor
		

		protected override void Dispose( bool disposing ) // ITO: TrlDesk_Main_SplashScreen.Dispose
		{
			if (disposing)	
				if (components != null)
					components.Dispose();

			base.Dispose (disposing);
		} // Dispose

	// DESIGNER COMPONENT

		private ExtDesk_Forms_Timer TimerClose;
		private System.ComponentModel.Container components;
		private ExtDesk_Label labelTitle;
		private ExtDesk_Label labelVersion;

	// COMPONENTS DESIGNER CODE

		private void InitializeComponent() // ITO: TrlDesk_Main_SplashScreen.InitializeComponent
		{
			this.SuspendLayout();
			this.components = new System.ComponentModel.Container();

			this.labelVersion = new ExtDesk_Label(this.context);
			this.labelTitle = new ExtDesk_Label(this.context);
			this.TimerClose = new ExtDesk_Forms_Timer(this.context);
			
			// FORM

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 316);
			this.Name = "Splash";
			this.StartPosition =
				System.Windows.Forms.FormStartPosition.CenterScreen;

			this.Text = "Form1";
			this.Click += new System.EventHandler(this.TimerClose_Tick);

			this.BackgroundImage =
				new System.Drawing.Bitmap(TrlDesk_Resource.GetStream(context, "tb_splash.png"));

			// Label1

			this.labelTitle.Location = new System.Drawing.Point(200, 225);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(190, 30);
			this.labelTitle.TabIndex = 2;
			this.labelTitle.Text = "Title";
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;

			// Label2

			this.labelVersion.Location = new System.Drawing.Point(200, 244);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(190, 30);
			this.labelVersion.TabIndex = 3;
			this.labelVersion.Text = "Version";
			this.labelVersion.BackColor = System.Drawing.Color.Transparent;
			
			// ADD CONTROLS
			
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelTitle);
			
			this.ResumeLayout(false);
			
			this.TimerClose.Enabled = true;
			this.TimerClose.Interval = 2500;
			this.TimerClose.RegisterTick(new EventHandler(this.TimerClose_Tick));						
		} // InitializeComponent

	// PANEL CONSTRUCTOR

		public static void ShowSplash(TrlCore_Context context) // ITO:TrlDesk_Main_SplashScreen.ShowSplash
		{
			TrlDesk_Main_SplashScreen frm = new TrlDesk_Main_SplashScreen(context);
			// Blocks until TimerClose_Tick calls Close.
			frm.ShowDialog();

		} // ShowSplash

	// EVENTS

		private void TimerClose_Tick(Object sender, EventArgs eventargs) // ITO: TrlDesk_Main_SplashScreen.TimerClose_Tick
		{
			TimerClose.Stop();
			TimerClose.Dispose();
			TimerClose = null;

			this.Close();
		} // TimerClose_Tick



	} // class
} // namespace
