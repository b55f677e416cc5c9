/*
 * Abstract base for filter panels that show a toolstrip. The constructor turns the toolstrip on.
 * PrepareToolStrip adds Delete and Reset buttons whose click handlers call virtual actions that do
 * nothing by default. Subclasses must report whether their filter is active and may add their own
 * buttons.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public abstract class ExtDesk_Panel_CheckedListPanelFilter : ExtDesk_Panel_Form
	{
		// Constructor
		public ExtDesk_Panel_CheckedListPanelFilter(
			ExtCore.ExtCore_Context context,
			Control controlOwner)
			: base(context, controlOwner)
		{
			// Enabled up front so every derived filter panel gets the toolstrip that
			// PrepareToolStrip fills.
			ShowToolStrip = true;
		}

		public ExtDesk_CheckedListPanel CheckedListPanel { get; set; }
		/// <summary>
		/// Set only inside PrepareToolStrip, so it stays null until that has run.
		/// </summary>
		public ExtDesk_ToolStripButton StripButton_Delete { get; set; }
		public ExtDesk_ToolStripButton StripButton_Reset { get; set; }
		public ExtDesk_ToolStripDropDown ToolStripDropDown { get; set; }

		/// <summary>
		/// default empty implementation.
		/// </summary>
		public virtual void ActionDelete() { }

		/// <summary>
		/// default empty implementation.
		/// </summary>
		public virtual void ActionReset() { }

		/// <summary>
		/// default empty implementation.
		/// </summary>
		public virtual void ApplyFilter() { }

		public void OnClickDelete(object sender, EventArgs eventargs)
		{
			// The handlers only forward, so subclasses change click behaviour by overriding
			// ActionDelete or ActionReset, not the handlers.
			ActionDelete();
		}

		public void OnClickReset(object sender, EventArgs eventargs)
		{
			ActionReset();
		}

		// Must override this.
		public abstract bool IsFilterActive();

		/// Override this to provide toolstrip with user defined buttons.
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			this.StripButton_Delete = toolstrip.AddButton
			(null, "Remove this filter.", ExtDesk_Icon.delete_x16, new System.EventHandler(OnClickDelete));

			this.StripButton_Reset = toolstrip.AddButton
			("Reset", "Clear controls to original cleared state.", ExtDesk_Icon.cleanup16, new System.EventHandler(OnClickReset));

			PrepareToolStrip_Help();
			// Runs last, so any subclass buttons are added after Delete and Reset.
			PrepareToolStrip_User(toolstrip);
		}

		public virtual void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip) { }

	}
}
