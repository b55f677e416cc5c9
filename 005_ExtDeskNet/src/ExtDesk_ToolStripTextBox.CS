using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet {
	public class ExtDesk_ToolStripTextBox : ToolStripTextBox {
		//--------------------------
		// Class member variables
		//--------------------------
		bool HandlerActive_Leave = false;
		bool HandlerActive_TextChanged = false;

		EventHandler EventHandler_Leave = null;
		EventHandler EventHandler_TextChanged = null;

		public ExtCore_Context context {
			get; set;
		}

		public ExtDesk_ToolStripItemExtension Extension {
			get { return (ExtDesk_ToolStripItemExtension)base.Tag; }
		}

		public new object Tag {
			get { return Extension.Tag; }
			set { Extension.Tag = value; }
		}

		//--------------------------
		// Class constructors
		//--------------------------
		public ExtDesk_ToolStripTextBox(ExtCore_Context context) {
			this.context = context;
			base.Tag = new ExtDesk_ToolStripItemExtension(context, (ExtDesk_ToolStripTextBox)this);
		}

		//--------------------------------
		// Class member functions
		//--------------------------------
		protected override void Dispose(bool disposing) {
			if(IsDisposed) {
				return;
			}
			if(disposing) {
				Extension.Deregister();
				if(HandlerActive_Leave) {
					EventHandler_Leave -= EventHandler_Leave;
					this.Leave -= WrapOnLeave;
					HandlerActive_Leave = false;
				}
				if(HandlerActive_TextChanged) {
					EventHandler_TextChanged -= EventHandler_TextChanged;
					this.TextChanged -= WrapOnTextChanged;
					HandlerActive_TextChanged = false;
				}
			}
			base.Dispose(disposing);
		}

		public void RegisterLeave(EventHandler eventhandler) {
			if(HandlerActive_Leave) {
				throw new ExtCore_Exception("delegate already registered");
			}
			EventHandler_Leave += eventhandler;
			this.Leave += WrapOnLeave;
			HandlerActive_Leave = true;
		}

		public void RegisterTextChanged(EventHandler eventhandler) {
			if(HandlerActive_TextChanged) {
				throw new ExtCore_Exception("delegate already registered");
			}
			EventHandler_TextChanged += eventhandler;
			this.TextChanged += WrapOnTextChanged;
			HandlerActive_TextChanged = true;
		}

		public void WrapOnLeave(object sender, EventArgs eventargs) {
			try {
				EventHandler_Leave(sender, eventargs);
			}
			catch(Exception E) {
				if(context.global.ShutdownRequested_UnableToReconnect) {
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, E);
			}
		}

		public void WrapOnTextChanged(object sender, EventArgs eventargs) {
			try {
				EventHandler_TextChanged(sender, eventargs);
			}
			catch(Exception E) {
				if(context.global.ShutdownRequested_UnableToReconnect) {
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, E);
			}
		}
	}
}
