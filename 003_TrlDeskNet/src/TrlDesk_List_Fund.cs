/*
 * Shows funds as a grid panel with export rights taken from the global settings. Each constructor
 * points the base list's sqltable at its own fund table object. SetHeading and SetSqlSelect then
 * build the grid columns and the loaded columns from that same object's fields. Launch opens the
 * list as an MDI form from a menu or tree event, and ActionOpenNew opens a modal fund card for a
 * new record.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ExtDesk = ExtDeskNet;
using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
{

    public class TrlDesk_List_Fund : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed handle on the fund table. The same object is stored in the base sqltable, so the
        /// columns named in SetHeading and SetSqlSelect belong to the table the base list loads.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Fund sqlfund { get; set; }

        public TrlDesk_List_Fund(TrlCore.TrlCore_Context context, ExtDesk.ExtDesk_Form formCreator) : base(context, formCreator)
        {
            AllowExport = context.global.AllowExport;
            sqlfund = new TrlCore.TrlCore_SqlTable_Fund(context);
            sqltable = sqlfund;
            TreeNodeImage = ExtDesk.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Fund List";
            LaunchProgressMessage = "Preparing fund list...";				
		}

        /// <summary>
        /// Does the same setup as the constructor above, but without a creating form.
        /// </summary>
        public TrlDesk_List_Fund(TrlCore.TrlCore_Context context) : base(context)
        {
            AllowExport = context.global.AllowExport;
            sqlfund = new TrlCore.TrlCore_SqlTable_Fund(context);
            sqltable = sqlfund;
            TreeNodeImage = ExtDesk.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Fund List";
            LaunchProgressMessage = "Preparing fund list...";
        }

        public override void ActionOpenNew()
        {
            ExtDesk.ExtDesk_Panel_Card cardNode = new TrlDesk_Card_Fund(context, this);
            // RecordID 0 opens the card on a new, unsaved fund.
            cardNode.RecordID = 0;
            cardNode.LaunchAsModalDialog();
            // This runs only after the modal dialog has closed, so the card's resources are
            // released once the user is done with it.
            cardNode.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            // The sender is cast twice: once to read its context and once as the creator form. It
            // must therefore be an ExtDesk_Form that carries a TrlCore_Context.
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            ExtDesk.ExtDesk_Panel_List listNode = new TrlDesk_List_Fund (context, (ExtDesk.ExtDesk_Form)sender);
            listNode.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk.ExtDesk_Panel panel, ExtDesk.ExtDesk_Layout layout)
        {
            SetWindowTitle("Funds");
        }

        public override void PrepareMenu_Edit(ExtDesk.ExtDesk_ToolStripDropDownButton menuedit, ExtDesk.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk.ExtDesk_ToolStripDropDownButton menufile, ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlfund.FundId, "Fund ID", 50);
            CreateLinkColumn(sqlfund.FundName, "Fund Name", 250);
            CreateCheckBoxColumn(sqlfund.WebEnabled, "Show On Donation Page", 110);
			CreateCheckBoxColumn(sqlfund.ShowInDropdowns, "Active - Show In Dropdowns", 110);
		}

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlfund.Include);
            SelectColumn(sqlfund.FundId);
            SelectColumn(sqlfund.FundName);
			SelectColumn(sqlfund.WebEnabled);
			SelectColumn(sqlfund.ShowInDropdowns);
			// NonTaxDeductible is loaded with each row, but SetHeading gives it no grid column.
			SelectColumn(sqlfund.NonTaxDeductible);
		}

        public override void UpgradeCache()
        {
        }
	}

}
