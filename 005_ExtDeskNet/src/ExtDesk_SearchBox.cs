/*
 * Search field that pairs a borderless text box with a small button; the constructor runs Prepare
 * to build the layout and wire the button to OnClickZoom. A click loads the choice list once,
 * using the list already set or the delegate given to RegisterGetChoices, then opens a compact
 * search box as a modal dialog. Later clicks show that same box again, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
	{
	public class ExtDesk_SearchBox : ExtDesk_Panel
		{
		public ExtCore_ArrayList arraylistChoices { get; set; }
		public ExtDesk_Button Button { get; set; }
		public ExtDesk_Compact_SearchBox CompactSearchBox { get; set; }
		public ExtCore_Delegate_NoParms_ReturnArrayList GetChoices { get; set; }
		public ExtDesk_TextBox TextBox { get; set; }

		public ExtDesk_SearchBox(ExtCore_Context context) : base(context)
			{
			Prepare();
			}

		public int MaxLength
			{
			get
				{
				return TextBox.MaxLength;
				}
			set
				{
				TextBox.MaxLength = value;
				}
			}

		public string Text
			{
			get
				{
				return TextBox.Text;
				}
			set
				{
				TextBox.Text = value;
				}
			}

		/// <summary>
		/// A null search box is ignored, so callers need no check of their own.
		/// </summary>
		public static void Clear(ExtDesk_SearchBox searchbox)
			{
			if (searchbox != null)
				{
				searchbox.Text = ""; // Set to blank.
				}
			}

		protected override void Dispose(bool disposing)
			{
			// Returns at once if already disposed, so the compact box is never disposed twice
			// through this path.
			if (this.IsDisposed) { return; }
			if (disposing)
				{
				if (CompactSearchBox != null) { CompactSearchBox.Dispose(); }
				}
			base.Dispose(disposing);
			}

		public void OnClickZoom(object sender, EventArgs eventargs)
			{
			// The choice list is cached: GetChoices runs only while arraylistChoices is null, so
			// later clicks reuse the first result.
			if (arraylistChoices == null)
				{
				if (GetChoices == null)
					{
					throw new ExtCore_Exception("GetChoices delegate has not been registered.");
					}
				arraylistChoices = GetChoices();
				}
			// The compact box is created and launched once; after that, clicks only make the
			// existing instance visible again.
			if (CompactSearchBox == null)
				{
				CompactSearchBox = new ExtDesk_Compact_SearchBox
					(context, formContainer, arraylistChoices);
				CompactSearchBox.Left = this.Left + 20;
				CompactSearchBox.Top = this.Bottom;
				CompactSearchBox.LaunchAsModalDialog();
				return;
				}
			CompactSearchBox.Visible = true;
			}

		public void Prepare()
			{
			this.BackColor = Color.White;
			this.BorderStyle = BorderStyle.Fixed3D;
			TextBox = new ExtDesk_TextBox(context);
			TextBox.BorderStyle = BorderStyle.None;
			Button = new ExtDesk_Button(context);
			Button.BackColor = globalDesk.BackColor;
			Button.Width = 16;
			// With the panel 200 wide and the button 16 wide, the text box becomes 200 - 16 - 4 =
			// 180 wide and the button sits at Left 181.
			Button.Height = TextBox.Height - 3;
			this.Height = TextBox.Height;
			this.Width = 200;
			TextBox.Top += 2;
			TextBox.Width = this.Width - Button.Width - 4;
			Button.Left = TextBox.Width + 1;
			Button.Top = Button.Top;
			Button.Font = ExtDesk_Font.Marlett_10pt_Regular;
			Button.Text = "6";
			TextBox.AnchorAllSides();
			Button.AnchorRight();
			this.Controls.Add(TextBox);
			this.Controls.Add(Button);
			Button.RegisterClick(new EventHandler(OnClickZoom));
			}

		public void RegisterGetChoices(ExtCore_Delegate_NoParms_ReturnArrayList
					delegatenoparmsreturnarraylist)
			{
			GetChoices = delegatenoparmsreturnarraylist;
			}
		}
	}
