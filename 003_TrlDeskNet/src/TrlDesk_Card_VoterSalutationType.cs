/*
 * Edits one salutation type: its title text, whether it is placed as a prefix or a suffix, and
 * whether it is enabled. The constructor makes the salutation table the card's record and sets
 * which buttons show, and PrepareControls builds the bound controls. ActionApply saves through the
 * standard path, then reloads the cached voter title types so later lookups see the change.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Card_VoterSalutationType : TrlDesk_Panel_Card
	{
		private ExtDesk_ComboBox ctlLocation;
		private	TrlCore_SqlTable_SalutationType sqlvotertitletype;

		public TrlDesk_Card_VoterSalutationType(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			sqlvotertitletype						= new TrlCore_SqlTable_SalutationType(context,true);

			WindowId								= 52107;
			WindowPreferenceVersion					= 1;
         
			IncludeTabControl						= false;

			ShowSaveButton							= true;
			ShowCancelButton						= true;
			ShowDeleteButton						= true;
			ShowPrintButton							= false;
			ShowSaveAndCloseButton					= true;

			EnableMenuEdit							= true;

			sqltable								= sqlvotertitletype;
		}

		public override void ActionApply()
		{
			StandardApply();
			context.global.sqldatabasePrimary.LoadCached_GetVoterTitleTypes(true);
		}
		/// <summary>
		/// Gives "Create Participant Type" for a new record and "Update Participant Type"
		/// otherwise.
		/// </summary>
		public override string GetTransactionDescription()
		{
		   string description;
		   if(CreateNewFlag==true)description="Create ";
		   else description="Update ";

		   description+="Participant Type";

		   return description;
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// A SalutationId of 0 marks a new record and gets a create title; otherwise the window
			// is titled with the current salutation text.
			if(sqlvotertitletype.SalutationId.Data==0)Text="Create New "+context.
             global.VoterTitle+" Type";else Text = "Edit "+sqlvotertitletype.Salutation.Text;

			layout.EventHandler_Activity			= new System.EventHandler(ActionActivity);

			layout.OpenGroup(context.global.VoterTitle+" Title Type");
				layout.CreateTextBox("Title",150,sqlvotertitletype.Salutation,true);
				ctlLocation								= layout.CreateComboBox("Title Position",150,150,sqlvotertitletype.SalutationEnumType);
				// The list shows each enum name and stores its integer value in
				// SalutationEnumType.
				ctlLocation.Add(TrlCore_Enum_SalutationType.Prefix.ToString(),(int)TrlCore_Enum_SalutationType.Prefix);
				ctlLocation.Add(TrlCore_Enum_SalutationType.Suffix.ToString(),(int)TrlCore_Enum_SalutationType.Suffix);		

				layout.CreateCheckBox("Enabled",150,sqlvotertitletype.Enabled);
			layout.CloseGroup();
		}

		/// <summary>
		/// The Edit menu gets a single Delete item, and the File menu override below adds nothing.
		/// </summary>
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			menuedit.Add("Delete",new System.EventHandler(OnClickDelete));
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
	}
}
