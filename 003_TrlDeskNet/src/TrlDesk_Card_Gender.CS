using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;
namespace TrlDeskNet
{
	public class TrlDesk_Card_Gender : TrlDesk_Panel_Card
	{
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_TextBox ctlCode;

		public TrlCore_SqlTable_Gender sqlgender;

		//=============================================================================
		//
		//=============================================================================
		public TrlDesk_Card_Gender(TrlCore_Context context,
			object objCreator)
			: base(context, objCreator)
		{
			sqlgender = new TrlCore_SqlTable_Gender(context);
			WindowId = 54015;    // Edit Gender Card
			WindowPreferenceVersion = 1;
			//-----------------------------------------------------------------------------
			ShowSaveButton = false;
			ShowDeleteButton = true;
			//-----------------------------------------------------------------------------
			sqltable = sqlgender;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionApply()
		{
			StandardApply();
			sqlgender.sqldatabase.sqlgender.SqlLoad(null, true);
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionDelete()
		{
			StandardDelete();
		}
		//=============================================================================
		//
		//=============================================================================
		protected override void PrepareControls(ExtDesk_Panel panel,
												ExtDesk_Layout layout)
		{
			//-----------------------------------------------------------------------------
			// Set up the fields that are on the card
			//-----------------------------------------------------------------------------
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();
			ctlDescription = layout.CreateTextBox("Description", 240, sqlgender.Description, true);
			ctlCode        = layout.CreateTextBox("Code",         40, sqlgender.Code, true);
			ctlCode.CharacterCasing = CharacterCasing.Upper;
			layout.CloseColumn();
		}
		//=============================================================================
		//
		//=============================================================================
		public override int Validate()
		{
			int valid;
			TrlCore_SqlTable_Gender sqlgender = new TrlCore_SqlTable_Gender(context);
			sqlgender.SelectColumn(sqlgender.GenderId);
			if (ctlDescription.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this, "Please enter a gender description.");
				return 1;
			}
			if (ctlCode.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this, "Please enter a gender code.");
				return 1;
			}
			if (ctlCode.Text.Trim() == "-")
			{
				ExtDesk_Util.DisplayError(this, "Please enter a valid gender code. A-Z 0-9 are best options.");
				return 1;
			}
			if (CreateNewFlag == true)
			{
				sqlgender.AltWhere(sqlgender.Description, "=", ctlDescription.Text);
				valid = sqlgender.SqlReadConditional(null);
				if (valid == 0)
				{
					ExtDesk_Util.DisplayError(this, "Gender description \"" + ctlDescription.Text + "\" already exists.");
					return 1;
				}
				sqlgender.AltWhere(sqlgender.Code, "=", ctlCode.Text);
				valid = sqlgender.SqlReadConditional(null);
				if (valid == 0)
				{
					ExtDesk_Util.DisplayError(this, "Gender code \"" + ctlCode.Text + "\" already exists.");
					return 1;
				}
			}
			else
			{
				if (ctlDescription.Modified == true)
				{
					if (ctlDescription.Text.ToLower() != this.sqlgender.Description.Text.ToLower())
					{
						sqlgender.AltWhere(sqlgender.Description, "=", ctlDescription.Text);
						valid = sqlgender.SqlReadConditional(null);
						if (valid == 0)
						{
							ExtDesk_Util.DisplayError(this, "Gender description \"" + ctlDescription.Text + "\" already exists.");
							return 1;
						}
					}
				}
				if (ctlCode.Modified == true)
				{
					if (ctlCode.Text.ToLower() != this.sqlgender.Code.Text.ToLower())
					{
						sqlgender.AltWhere(sqlgender.Code, "=", ctlCode.Text);
						valid = sqlgender.SqlReadConditional(null);
						if (valid == 0)
						{
							ExtDesk_Util.DisplayError(this, "Gender code \"" + ctlCode.Text + "\" already exists.");
							return 1;
						}
					}
				}
			}
			return 0;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void VerifyParameters()
		{
		}
		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
	}
}
