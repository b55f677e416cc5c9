/*
 * Builds the options panel for the simple compact walking-list report and keeps those options in
 * per-user registry values between runs. PrepareControls creates the controls, loads each saved
 * value or a default, and checkpoints it. ActionProcess later compares each control with that
 * checkpoint and writes back only what the user changed. The numeric registry keys therefore pair
 * up across the two methods. PrepareControls must run before ActionProcess, because the controls
 * and their checkpoints exist only after it. The report title is neither loaded nor saved.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>Compact print walk list using the simple report.</summary>
	public class TrlDesk_Compact_Print_WalkingList_Simple_CA : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Ids of the font size choices; the choice is stored by its text, so the ids only need to
		/// be unique.
		/// </summary>
		private static class Param
		{
			public enum TrlParam_Text { _TxRep_WalkListSimple_Compact_Font8 = 83321, _TxRep_WalkListSimple_Compact_Font10 = 83322, _TxRep_WalkListSimple_Compact_Font12 = 83323 }
		}

		/// <summary>
		/// Each option control below is read from and written to one numbered registry value: the
		/// six check boxes as booleans, and the four text boxes and the font size as text.
		/// </summary>
		public ExtDesk_CheckBox		ctlExtraLine						;
		public ExtDesk_CheckBox		ctlNewPageOnStreetChange			;
		public ExtDesk_CheckBox		ctlOddEvenOrder						;
		public ExtDesk_CheckBox		ctlPrintGridLines					;
		public ExtDesk_CheckBox		ctlSkipHouseholdWhenPhoneNumbersmissing;
		public ExtDesk_CheckBox		ctlStartStreetOnOddPage				;
		public ExtDesk_ComboBox		ctlFontSize							;
		public ExtDesk_TextBox     	ctlPrintItem1						;
		public ExtDesk_TextBox     	ctlPrintItem2						;
		public ExtDesk_TextBox     	ctlPrintItem3						;
		public ExtDesk_TextBox     	ctlPrintItemHeader					;
		public ExtDesk_TextBox		ctlTitle							;
		/// <summary>Constructor.</summary>
		public TrlDesk_Compact_Print_WalkingList_Simple_CA(TrlCore_Context context,Control controlOwner):base(context,controlOwner)
		{
			
			WindowId									= 51811		;
		 	WindowPreferenceVersion						=  1		;
		}
		/// <summary>Process form button.</summary>
		public override DialogResult ActionProcess(object sender,EventArgs evArgs)
		{
			// Each line writes only when the control differs from the checkpoint taken in
			// PrepareControls, so an option left unchanged, even one still at its default, never
			// creates a registry entry. The key on each line must match the key used to load that
			// control.
			if( (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked				!= ctlSkipHouseholdWhenPhoneNumbersmissing	.Checkpoint_Checked) )			ExtCore_User.SetRegistryBool	(context,46493			,ctlSkipHouseholdWhenPhoneNumbersmissing	.Checked)			;
			if( (ctlPrintGridLines.Checked										!= ctlPrintGridLines						.Checkpoint_Checked) )			ExtCore_User.SetRegistryBool	(context,46487			,ctlPrintGridLines							.Checked)			;
			if( (ctlStartStreetOnOddPage.Checked								!= ctlStartStreetOnOddPage					.Checkpoint_Checked) )			ExtCore_User.SetRegistryBool	(context,46494			,ctlStartStreetOnOddPage					.Checked)			;
			if( (ctlNewPageOnStreetChange.Checked								!= ctlNewPageOnStreetChange					.Checkpoint_Checked) )			ExtCore_User.SetRegistryBool	(context,46491			,ctlNewPageOnStreetChange					.Checked)			;
			if( (ctlOddEvenOrder.Checked										!= ctlOddEvenOrder							.Checkpoint_Checked) )			ExtCore_User.SetRegistryBool	(context,46492			,ctlOddEvenOrder							.Checked)			;
			if( (ctlExtraLine.Checked                                           != ctlExtraLine                             .Checkpoint_Checked) )          ExtCore_User.SetRegistryBool    (context,46498			,ctlExtraLine                               .Checked)           ;
			if( (ctlPrintItem1.Text																!= ctlPrintItem1							.Checkpoint_Text   ) )			ExtCore_User.SetRegistry		(context,46488			,ctlPrintItem1								.Text   )			;
			if( (ctlPrintItem2.Text																!= ctlPrintItem2							.Checkpoint_Text   ) )			ExtCore_User.SetRegistry		(context,46489			,ctlPrintItem2								.Text   )			;
			if( (ctlPrintItem3.Text																!= ctlPrintItem3							.Checkpoint_Text   ) )			ExtCore_User.SetRegistry		(context,46490			,ctlPrintItem3								.Text   )			;
			if( (ctlPrintItemHeader.Text														!= ctlPrintItemHeader						.Checkpoint_Text   ) )			ExtCore_User.SetRegistry		(context,46496			,ctlPrintItemHeader							.Text   )			;
			// The font size is saved by its displayed text ("8", "10" or "12"), not by the combo
			// box id, which lets PrepareControls reselect it with SetIndex_Text.
			if( ctlFontSize.Checkpoint_Text                                     != ctlFontSize                            .Text	        )			ExtCore_User.SetRegistry		(context,46497			,ctlFontSize								.Text	)			;

			// Always accepts; nothing here keeps the dialog from closing.
			return DialogResult.OK;
		}
		/// <summary>Prepare controls.</summary>
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			Text = "Walking List";
			layout.OpenSection();
			//  Create control for title.
			ctlTitle						= layout.CreateTextBox      ("Report Title"					,250 ,255				)			;
			ctlTitle						.Text									 = "Walking List"												;
			layout.CloseSection();
			// The second section holds one column with the three label items, the header item, the
			// check boxes and the font size, in that order.
			layout.OpenSection();
			layout.OpenColumn();
			ctlPrintItem1					= layout.CreateTextBox      ("Label Item 1"					,175, 180				)			;	
			// Loads the saved label text and falls back to "Result" when nothing is stored; keys
			// 46489 and 46490 below follow the same pattern with "Sign" and the longer notes
			// default.
			ctlPrintItem1					.Text									 = ExtCore_User.GetRegistry(context,46488				,"Result")			;
			// The checkpoint is taken after the saved value is loaded, so the comparison in
			// ActionProcess sees only edits made in this dialog. Taking it before the assignment
			// would make every loaded value look changed and rewrite it.
			ctlPrintItem1					.Checkpoint()																						;
			ctlPrintItem2					= layout.CreateTextBox      ("Label Item 2"                     ,175, 180				)			;
			ctlPrintItem2					.Text									 = ExtCore_User.GetRegistry(context,46489				,"Sign")			;
			ctlPrintItem2					.Checkpoint()																						;
			ctlPrintItem3					= layout.CreateTextBox      ("Label Item 3"                     ,175, 180				)			;
			ctlPrintItem3					.Text									 = ExtCore_User.GetRegistry(context,46490				,"Email/Notes/Issues/Pets/Language")			;
			ctlPrintItem3					.Checkpoint()                                                                                       ;
			// The header item box is far wider than the label boxes (800 against 175) and defaults
			// to "Instructions".
			ctlPrintItemHeader              = layout.CreateTextBox      ("Header Item"                      ,800, 880				)			;
			ctlPrintItemHeader              .Text                                    = ExtCore_User.GetRegistry(context,46496,"Instructions")	;
			ctlPrintItemHeader              .Checkpoint()                                                                                       ;
			// Defaults when nothing is stored: grid lines, odd/even order and new page on street
			// change start checked; start on odd page, skip household and extra line start
			// cleared.
			ctlPrintGridLines				= layout.CreateCheckBox		("Print Grid Lines"					,175                    )			;
			ctlPrintGridLines				.Checked								 = ExtCore_User.GetRegistryBool(context,46487					,true )			;
			ctlPrintGridLines				.Checkpoint()                                                                                       ;
			ctlOddEvenOrder                 = layout.CreateCheckBox		("Odd/Even Order"                   ,175                    )			;
			ctlOddEvenOrder                 .Checked                                 = ExtCore_User.GetRegistryBool(context,46492				,true )            ;
			ctlOddEvenOrder                 .Checkpoint()                                                                                       ;
			ctlNewPageOnStreetChange		= layout.CreateCheckBox		("New Page on Street Change"		,175					)			;
			ctlNewPageOnStreetChange		.Checked								 = ExtCore_User.GetRegistryBool(context,46491			,true )			;
			ctlNewPageOnStreetChange		.Checkpoint()                                                                                       ;
			ctlStartStreetOnOddPage			= layout.CreateCheckBox		("Start New Street on Odd Page"		,175					)			;
			ctlStartStreetOnOddPage			.Checked								 = ExtCore_User.GetRegistryBool(context,46494	,false)			;
			ctlStartStreetOnOddPage			.Checkpoint()                                                                                       ;
			ctlSkipHouseholdWhenPhoneNumbersmissing	= layout.CreateCheckBox ("Skip Household When Phone Numbers Missing"	,175					)			;
			ctlSkipHouseholdWhenPhoneNumbersmissing	.Checked						 = ExtCore_User.GetRegistryBool(context,46493,false)		;
			ctlSkipHouseholdWhenPhoneNumbersmissing	.Checkpoint()                                                                                       ;
			ctlExtraLine	                        = layout.CreateCheckBox ("Add Extra Blank Line at End of Each Address Block"	,175	)			    ;
			ctlExtraLine	                        .Checked						 = ExtCore_User.GetRegistryBool(context, 46498      , false)		        ;
			ctlExtraLine	                        .Checkpoint()                                                                                       ;
			ctlFontSize = layout.CreateComboBox("Font Size"  , 175 , 175)          ;
			// The ids passed to Add come from Param and only identify the entries; only the entry
			// text is persisted.
			ctlFontSize.                          Add("8"                       , (int)Param.TrlParam_Text._TxRep_WalkListSimple_Compact_Font8  )          ;
			ctlFontSize.							  Add("10"	                    , (int)Param.TrlParam_Text._TxRep_WalkListSimple_Compact_Font10 )          ;
			ctlFontSize.							  Add("12"                      , (int)Param.TrlParam_Text._TxRep_WalkListSimple_Compact_Font12 )          ;
			// Selects the entry whose text matches the stored value, defaulting to "8". For
			// example, a stored "10" selects the second entry, and the checkpoint that follows
			// records "10" as the unchanged baseline.
			ctlFontSize                          .SetIndex_Text(ExtCore_User.GetRegistry(context,46497,"8"))   ;
			ctlFontSize                         .Checkpoint()          ;
			// The column and the section close in the reverse order of opening.
			layout.CloseColumn();
			layout.CloseSection();

		}
		/// <summary>Verify parameters.</summary>
		public override void VerifyParameters()
		{
		}                       
	}
}
