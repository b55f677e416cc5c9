/*
 * Shows the payment types of the primary database in a grid with an include column, loaded as soon
 * as the panel opens. Launch opens the list as an MDI child of the main form, and the New action
 * opens an ExtDesk_Card_PaymentType as a modal dialog owned by this list. PrepareData wires
 * sqlpaymenttype in as the base class's sqltable, and SetHeading and SetSqlSelect name the same
 * three data columns plus Include.
 */
namespace ExtDeskNet
{
	using ExtCore;
	using System;

	public class ExtDesk_List_PaymentType : ExtDesk_Panel_List
	{
		private ExtCore_SqlTable_PaymentType sqlpaymenttype { get; set; }

		public ExtDesk_List_PaymentType(ExtCore_Context context) : base(context)
		{
			sqlpaymenttype = new ExtCore_SqlTable_PaymentType(context, context.global.sqldatabasePrimary);
			ShowSummary_All = true;
			ShowIncludeColumn = true;

			TreeNodeImage = ExtDesk_Icon.file_server16;

			LaunchTitle = "Payment Type List";
			LaunchProgressMessage = "Payment Type List...";
		}

		//----------------------------------------------------------------------------------------------------------
		// punch-down routines
		//----------------------------------------------------------------------------------------------------------
		public override void ActionOpenNew()
		{
			// The card runs modally, so FreeResources is called only after the user closes it.
			ExtDesk_Card_PaymentType thepanel = new ExtDesk_Card_PaymentType(context, this);

			thepanel.LaunchAsModalDialog();
			thepanel.FreeResources();
		}
		public static void Launch(object sender, EventArgs eventargs)
		{
			ExtDesk_List_PaymentType thepanel;
			ExtDesk_Form formmain;

			formmain = ((ExtDesk_Form)sender);
			thepanel = new ExtDesk_List_PaymentType(formmain.context);
			thepanel.formCreator = formmain;
			thepanel.LaunchAsMDIForm(true, null);
		}

		//-----------------------------------------------------------------------------
		// virtual method overrides
		//-----------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			base.SetWindowTitle("Payment Type List");
		}
		public override void PrepareData()
		{
			sqlpaymenttype.ShowProgressBarDuringLoad = true;
			// Unlike the metatable list, this grid loads its rows when the panel starts.
			LoadDataGridAtStartup = true;
			ShowNewButton = true;
			sqltable = sqlpaymenttype;
			// Records this list as the table's actual owning panel.
			sqlpaymenttype.panelformOwner_Actual = this;
		}
		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			// The ID and Description cells are link columns, while Category is plain text.
			CreateLinkColumn(sqlpaymenttype.PaymentTypeId, "Payment Type ID", 50);
			CreateLinkColumn(sqlpaymenttype.Description, "Description", 275);
			CreateTextBoxColumn(sqlpaymenttype.Category, "Category", 50);
		}
		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlpaymenttype.Include);
			SelectColumn(sqlpaymenttype.PaymentTypeId);
			SelectColumn(sqlpaymenttype.Description);
			SelectColumn(sqlpaymenttype.Category);
		}
	}
}
