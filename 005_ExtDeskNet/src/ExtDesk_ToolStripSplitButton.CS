using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet {
	public class ExtDesk_ToolStripSplitButton : ToolStripSplitButton {
		//-----------------------------
		// Class Members
		//-----------------------------
		public bool HandlerActive_ButtonClick = false;
		public bool HandlerActive_DropDownOpened = false;

		public AsyncEventHandler AsyncEventHandler_ButtonClick;
		public EventHandler EventHandler_ButtonClick;
		public EventHandler EventHandler_DropDownOpened;

		public ExtDesk_ToolStripMenuItem toolstripmenuitemLastClicked = null;

		public ExtCore_Context context {
			get; set;
		}

		ExtDesk_ToolStripItemExtension Extension {
			get { return (ExtDesk_ToolStripItemExtension)this.Tag; }
		}

		//-----------------------------
		// Class constructors
		//-----------------------------
		public ExtDesk_ToolStripSplitButton(ExtCore_Context context) {
			this.context = context;
			this.Tag = new ExtDesk_ToolStripItemExtension(context, (ExtDesk_ToolStripSplitButton)this);
		}

		public ExtDesk_ToolStripSplitButton(ExtCore_Context context, string strLabel) : this(context) {
			this.Text = strLabel;
		}

		public ExtDesk_ToolStripSplitButton(ExtCore_Context context, string strLabel, Image image, EventHandler eventhandler)
			: this(context) {
			this.Text = strLabel;
			this.Image = image;

			RegisterButtonClick(eventhandler);
		}

		//-----------------------------
		// Class member functions
		//-----------------------------
		public ExtDesk_ToolStripComboBox AddComboBox() {
			return AddComboBox(null, 55);
		}

		public ExtDesk_ToolStripComboBox AddComboBox(int intWidth) {
			return AddComboBox(null, intWidth);
		}

		public ExtDesk_ToolStripComboBox AddComboBox(EventHandler eventhandler, int intWidth) {
			ExtDesk_ToolStripComboBox box = new ExtDesk_ToolStripComboBox(context);
			box.AutoSize = false;
			box.Width = intWidth;
			DropDownItems.Add(box);
			return box;
		}

		public ExtDesk_ToolStripSplitButton AddDropDownButton(string strLabel, string strTooltip) {
			ExtDesk_ToolStripSplitButton dropdownbutton = new ExtDesk_ToolStripSplitButton(context);

			dropdownbutton.Text = strLabel;
			dropdownbutton.ToolTipText = strTooltip;

			DropDownItems.Add(dropdownbutton);
			return dropdownbutton;
		}

		public ExtDesk_ToolStripLabel AddLabel(string strLabel, string strTooltip) {
			ExtDesk_ToolStripLabel label = new ExtDesk_ToolStripLabel(context);
			label.Text = strLabel;
			if(strTooltip == null) {
				strTooltip = strLabel;
			}
			label.ToolTipText = strTooltip;
			DropDownItems.Add(label);
			return label;
		}

		public ExtDesk_ToolStripMenuItem AddMenuItem(string strLabel, EventHandler eventhandler) {
			ExtDesk_ToolStripMenuItem item = new ExtDesk_ToolStripMenuItem(context);
			item.Text = strLabel;
			item.RegisterClick(eventhandler);
			DropDownItems.Add(item);
			return item;
		}

		public ExtDesk_ToolStripMenuItem AddMenuItem(string strLabel, EventHandler eventhandler, object objTag) {
			ExtDesk_ToolStripMenuItem item = new ExtDesk_ToolStripMenuItem(context);
			item.Text = strLabel;
			item.RegisterClick(eventhandler);
			item.Tag = objTag;
			if(item.Tag == null) {
				throw new ExtCore_Exception();
			}
			DropDownItems.Add(item);
			if(item.Tag == null) {
				throw new ExtCore_Exception();
			}
			return item;
		}

		public ExtDesk_ToolStripMenuItem AddMenuItem(string strLabel, string strTooltip, Image image, EventHandler eventhandler, object objTag) {
			ExtDesk_ToolStripMenuItem item = new ExtDesk_ToolStripMenuItem(context);
			item.Text = strLabel;
			item.ToolTipText = strTooltip;
			item.Image = image;
			item.RegisterClick(eventhandler);
			item.Tag = objTag;
			DropDownItems.Add(item);
			return item;
		}

		public ExtDesk_ToolStripMenuItem AddMenuItem(string strLabel, string strTooltip, Image image, EventHandler eventhandler) {
			ExtDesk_ToolStripMenuItem item = new ExtDesk_ToolStripMenuItem(context);
			item.Text = strLabel;
			item.ToolTipText = strTooltip;
			item.Image = image;
			if(eventhandler != null) {
				item.RegisterClick(eventhandler);
			}
			DropDownItems.Add(item);
			return item;
		}

		public void AddSeparator() {
			if(!IsSeparatorNeeded()) {
				return;
			}
			DropDownItems.Add(new ExtDesk_ToolStripSeparator(context));
		}

		public ExtDesk_ToolStripMenuItem CheckExclusive(int intId) {
			ExtDesk_ToolStripMenuItem toolstripmenuitem;
			ExtDesk_ToolStripMenuItem checkedtoolstripmenuitem = null;

			for(int x = 0; x < DropDownItems.Count; x++) {
				toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[x];

				if((int)toolstripmenuitem.Tag == intId) {
					if(!toolstripmenuitem.Checked) {
						toolstripmenuitem.Checked = true;
					}
					checkedtoolstripmenuitem = toolstripmenuitem;
					// DO not break
					// continue so we can uncheck the rest
				}
				else {
					// uncheck all others
					if(toolstripmenuitem.Checked) {
						toolstripmenuitem.Checked = false;
					}
				}
			}
			if(checkedtoolstripmenuitem == null) {
				throw new ExtCore_Exception();
			}
			return checkedtoolstripmenuitem;
		}

		protected override void Dispose(bool disposing) {
			if(IsDisposed) {
				return;
			}
			if(disposing) {
				Extension.Deregister();
				if(HandlerActive_ButtonClick) {
					this.EventHandler_ButtonClick -= this.EventHandler_ButtonClick;
					this.ButtonClick -= WrapOnButtonClick;
					HandlerActive_ButtonClick = false;
				}
				if(HandlerActive_DropDownOpened) {
					this.EventHandler_DropDownOpened -= this.EventHandler_DropDownOpened;
					this.DropDownOpened -= WrapOnDropDownOpened;
					HandlerActive_DropDownOpened = false;
				}
			}
			base.Dispose(disposing);
		}

		public ExtDesk_ToolStripMenuItem FindMenuItem(object objValue) {
			for(int x = 0; x < DropDownItems.Count; x++) {
				ToolStripItem toolstripitem = DropDownItems[x];
				if(toolstripitem is ExtDesk_ToolStripMenuItem) {
					ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
					if(object.Equals(toolstripmenuitem.Tag, objValue)) {
						return toolstripmenuitem;
					}
				}
			}
			return null;
		}

		public ExtDesk_ToolStripMenuItem FindMenuItem(int intValue, out int intIndex) {
			intIndex = -1;
			intIndex = 0;
			while(intIndex < DropDownItems.Count) {
				ToolStripItem toolstripitem = DropDownItems[intIndex];
				if(toolstripitem is ExtDesk_ToolStripMenuItem) {
					ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("FindMenuItem") + " - toopstripmenuitem.tag = " + ((int)toolstripmenuitem.Tag).ToString());
					if((int)toolstripmenuitem.Tag == intValue) {
						return toolstripmenuitem;
					}
				}
				intIndex++;
			}
			return null;
		}

		public int GetCheckedCount() {
			int intCount;
			int intChecked = 0;
			for(intCount = 0; intCount < DropDownItems.Count; intCount++) {
				if(((ExtDesk_ToolStripMenuItem)DropDownItems[intCount]).Checked) {
					intChecked++;
				}
			}
			return intChecked;
		}

		public int GetCheckedCount(int intGroup) {
			int intChecked = 0;
			for(int x = 0; x < DropDownItems.Count; x++) {
				ToolStripItem toolstripitem = DropDownItems[x];
				if(toolstripitem is ExtDesk_ToolStripMenuItem) {
					ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
					if(toolstripmenuitem.Group == intGroup && toolstripmenuitem.Checked) {
						intChecked++;
					}
				}
			}
			return intChecked;
		}
		public ExtDesk_ToolStripMenuItem[] GetDropDownMenuItems() {
			return GetDropDownMenuItems(-1);
		}

		public ExtDesk_ToolStripMenuItem[] GetDropDownMenuItems(int intGroup) {
			int intCount = 0;
			for(int x = 0; x < DropDownItems.Count; x++) {
				ToolStripItem toolstripitem = DropDownItems[x];

				if(toolstripitem is ExtDesk_ToolStripMenuItem) {
					ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
					if(intGroup == -1 || toolstripmenuitem.Group == intGroup) {
						intCount++;
					}
				}
			}

			int z = 0;
			ExtDesk_ToolStripMenuItem[] toolstripmenuitems = new ExtDesk_ToolStripMenuItem[intCount];
			for(int x = 0; x < DropDownItems.Count; x++) {
				ToolStripItem toolstripitem = DropDownItems[x];

				if(toolstripitem is ExtDesk_ToolStripMenuItem) {
					ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
					if(intGroup == -1 || toolstripmenuitem.Group == intGroup) {
						toolstripmenuitems[z] = toolstripmenuitem;
						z++;
					}
				}
			}
			return toolstripmenuitems;
		}

		public ExtDesk_ToolStripMenuItem GetFirstChecked() {
			ExtDesk_ToolStripMenuItem toolstripmenuitem;
			for(int x = 0; x < DropDownItems.Count; x++) {
				toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[x];
				if(toolstripmenuitem.Checked) {
					return toolstripmenuitem;
				}
			}
			return null;
		}

		public bool IsSeparatorNeeded() {
			if(DropDownItems.Count == 0) {
				return false;
			}
			if(DropDownItems[DropDownItems.Count - 1] is ExtDesk_ToolStripSeparator) {
				return false;
			}
			return true;
		}

		public void RegisterButtonClick(EventHandler eventhandler) {
			if(HandlerActive_ButtonClick) {
				throw new ExtCore_Exception("delegate already registered");
			}
			this.EventHandler_ButtonClick += eventhandler;
			this.ButtonClick += WrapOnButtonClick;
			HandlerActive_ButtonClick = true;
		}

		public void RegisterButtonClick(AsyncEventHandler asynceventhandler) {
			if(HandlerActive_ButtonClick) {
				throw new ExtCore_Exception("delegate already registered");
			}
			this.AsyncEventHandler_ButtonClick += asynceventhandler;
			this.ButtonClick += WrapOnButtonClickAsync;
			HandlerActive_ButtonClick = true;
		}

		public void RegisterDropDownOpened(EventHandler eventhandler) {
			if(HandlerActive_DropDownOpened) {
				throw new ExtCore_Exception("delegate already registered");
			}
			this.EventHandler_DropDownOpened += eventhandler;
			this.DropDownOpened += WrapOnDropDownOpened;
			HandlerActive_DropDownOpened = true;
		}

		public void UncheckAll() {
			int intCount;
			ExtDesk_ToolStripMenuItem toolstripmenuitem;
			for(intCount = 0; intCount < DropDownItems.Count; intCount++) {
				toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[intCount];
				if(toolstripmenuitem.Checked) {
					toolstripmenuitem.Checked = false;
				}
			}
		}

		public void UncheckAllExcept(int intId) {
			int intCount;
			ExtDesk_ToolStripMenuItem toolstripmenuitem;
			for(intCount = 0; intCount < DropDownItems.Count; intCount++) {
				toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[intCount];
				if((int)toolstripmenuitem.Tag != intId) {
					if(toolstripmenuitem.Checked) {
						toolstripmenuitem.Checked = false;
					}
				}
			}
		}

		public void WrapOnButtonClick(object sender, EventArgs eventargs) {
			if(Extension.SkipEventProcessing) {
				return;
			}
			if(Extension.Processing) {
				return;
			}
			if(Extension.PerformLockProcessing && context.global.Processing) {
				return;
			}
			try {
				EventHandler_ButtonClick(sender, eventargs);
			}
			catch(Exception E) {
				if(context.global.ShutdownRequested_UnableToReconnect) {
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, E);
			}
			finally {
				Extension.Processing = false;
				if(Extension.PerformLockProcessing) {
					context.global.Processing = false;
				}
			}
		}

		public async void WrapOnButtonClickAsync(object sender, EventArgs eventargs) {
			if(Extension.SkipEventProcessing) {
				return;
			}
			if(Extension.Processing) {
				return;
			}
			if(Extension.PerformLockProcessing && context.global.Processing) {
				return;
			}
			try {
				await AsyncEventHandler_ButtonClick(sender, eventargs);
			}
			catch(Exception E) {
				if(context.global.ShutdownRequested_UnableToReconnect) {
					throw;
				}
				ExtCore_Util.ProcessException_Core(context, E);
			}
			finally {
				Extension.Processing = false;
				if(Extension.PerformLockProcessing) {
					context.global.Processing = false;
				}
			}
		}

		public void WrapOnDropDownOpened(object sender, EventArgs eventargs) {
			try {
				EventHandler_DropDownOpened(sender, eventargs);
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
