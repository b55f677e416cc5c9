/*
 * Hosts an ExtDesk_CheckBox in a tool strip, keeping an extension object in base Tag and
 * forwarding checked state and change-handler registration to the hosted box.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
	#region class ExtDesk_ToolStripCheckBox

	public class ExtDesk_ToolStripCheckBox : ToolStripControlHost
	{
		#region constructors and destructors

		public ExtDesk_ToolStripCheckBox(ExtCore_Context context) : base(new ExtDesk_CheckBox(context))
		{
			this.context = context;

			base.Tag = new ExtDesk_ToolStripItemExtension(context, this); 
		}

		#endregion

		#region methods

		public ExtCore_Context context { get; set; }

		/// <summary>
		/// The hosted box's own extension flag is raised around the assignment, not this item's
		/// flag.
		/// </summary>
		public void AssignWithoutFiringEvents(Boolean flgValue)
		{
			CheckBox.Extension.SkipEventProcessing = true;
			CheckBox.Checked = flgValue;
			CheckBox.Extension.SkipEventProcessing = false;
		}

		protected override void Dispose(Boolean disposing)
		{
			if (IsDisposed)
				return;

			if (disposing)                                              // if we are disposing of the resources (as opposed to the Garbage Collector)
			{
				Extension.Deregister();									// remove ourselves from the global list of ExtDesk_Control objects

				// The hosted box is disposed explicitly under disposing, after this item's
				// extension is deregistered.
				CheckBox.Dispose();		// do not put this in unmanaged resources
			}

			base.Dispose(disposing);                                    // dispose
		}

		public void RegisterCheckedChanged(EventHandler eventhandler)
		{
			CheckBox.RegisterCheckedChanged(eventhandler);
		}
		public void RegisterCheckedChanged(AsyncEventHandler eventhandler)
		{
			CheckBox.RegisterCheckedChanged(eventhandler);
		}

		#endregion

		public ExtDesk_ToolStripItemExtension Extension
		{
			get
			{
				return (ExtDesk_ToolStripItemExtension)base.Tag;
			}
		}

		public new object Tag
		{
			get
			{
				return Extension.Tag;
			}
			set
			{
				Extension.Tag = value;
			}
		}

		/// <summary>
		/// Casts the hosted Control, which the constructor always supplies as an ExtDesk_CheckBox.
		/// </summary>
		public ExtDesk_CheckBox CheckBox
		{
			get
			{
				return (ExtDesk_CheckBox)Control;
			}
		}

		public Boolean Checked
		{
			get
			{
				return CheckBox.Checked;
			}
			set
			{
				CheckBox.Checked = value;
			}
		}
	}

	#endregion
}
