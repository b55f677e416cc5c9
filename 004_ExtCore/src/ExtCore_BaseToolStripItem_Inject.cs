/*
 * Abstract accessor surface for a tool strip item: each property (enabled, tag, text, tooltip
 * text, visible) is a pair of overloads, the parameterless one reading the value and the
 * one-argument one writing it.
 */
using System.CodeDom.Compiler;
namespace ExtCore
{
    public abstract class ExtCore_BaseToolStripItem_Inject
	{
		public ExtCore_Context context;
		#region Abstract methods
		public abstract bool Access_Enabled();
		public abstract void Access_Enabled(bool flgEnabled);
		public abstract object Access_Tag();
		public abstract void Access_Tag(object objTag);
		public abstract string Access_Text();
		public abstract void Access_Text(string strText);
		public abstract string Access_ToolTipText();
		public abstract void Access_ToolTipText(string strText);
		public abstract bool Access_Visible();
		public abstract void Access_Visible(bool flgVisible);
		#endregion
		#region Constructors
		public ExtCore_BaseToolStripItem_Inject(ExtCore_Context context)
		{
			this.context = context;
		}
		#endregion
	}
}
