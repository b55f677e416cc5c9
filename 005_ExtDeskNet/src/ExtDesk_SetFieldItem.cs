using System;
using ExtCore;

namespace ExtDeskNet
	{
	//   This is used by the archive and other extensions to store Control1
	//   (prefix) and Control2 (suffix).
	public class ExtDesk_SetFieldItem
		{
		public ExtCore_Context context { get; set; }
		public String FieldLabel { get; set; }
		public System.Windows.Forms.Control Control1 { get; set; }
		public System.Windows.Forms.Control Control2 { get; set; }
		public ExtCore_DescObj DescObj { get; set; }
		public Boolean KeyField { get; set; }

		/// <summary>
		/// Only the context is set here. The controls, label and description stay null, and
		/// KeyField stays false, until assigned.
		/// </summary>
		public ExtDesk_SetFieldItem(ExtCore_Context context)
			{
			this.context = context; 
			}
		}
	}
