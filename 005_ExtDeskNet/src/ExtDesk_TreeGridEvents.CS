using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Hashtable = System.Collections.Hashtable;
using IDictionary = System.Collections.IDictionary;
using IDictionaryEnumerator = System.Collections.IDictionaryEnumerator;

using ExtCore;

namespace ExtDeskNet {
	public class ExtDesk_TreeGridCollapsedEventArgs : ExtDesk_TreeGridEventBase {
		public ExtDesk_TreeGridNode EventNode { get; set; }
		//--------------------------------------------------
		// Constructors
		//--------------------------------------------------
		public ExtDesk_TreeGridCollapsedEventArgs(ExtCore_Context context, ExtDesk_TreeGridNode Node)
			: base(context, Node) {
			this.EventNode = Node;
		}
	}

	public class ExtDesk_TreeGridCollapsingEventArgs : CancelEventArgs {

		//--------------------------
		// Class Members
		//--------------------------

		ExtDesk_TreeGridNode _node;

		public ExtCore_Context context {
			get; set;
		}

		public ExtDesk_TreeGridNode Node {
			get { return _node; }
		}

		//--------------------------
		// Class constructors
		//--------------------------
		public ExtDesk_TreeGridCollapsingEventArgs(ExtCore_Context context, ExtDesk_TreeGridNode node) {
			this.context = context;
			_node = node;
		}
	}
}
