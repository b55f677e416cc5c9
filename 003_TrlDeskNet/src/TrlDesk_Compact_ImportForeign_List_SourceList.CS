using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ImportForeign_List_SourceList:TrlDesk_Panel_Info
	{
// Page Controls			
		ExtDesk_Button						ctlSourceAddButton		= null;
		public ExtDesk_ComboBox				ctlSource				= null;
		

//		----------------------------------------------------------------------------------------------------

		public TrlDesk_Compact_ImportForeign_List_SourceList(TrlCore_Context context, Control controlOwner) : base(context,controlOwner)
		{
			this.WindowId					= 51718;
			this.WindowPreferenceVersion	= 1;
		}


//		----------------------------------------------------------------------------------------------------

		public void OnClickAddAttribute(object sender, System.EventArgs evArgs)
		{
			// load all attributes
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);
			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeParentId);
			sqlvoterattribute.AltWhere
				(sqlvoterattribute.AttributeParentId,"=",8);
			sqlvoterattribute.SqlLoad(null);

			TrlDesk_Compact_VoterAttributeCreate create 
				= new TrlDesk_Compact_VoterAttributeCreate(context,this);

			create.sqlvoterattribute = sqlvoterattribute;
			create.ParentAttributeID = 8; 
			DialogResult dr = create.LaunchAsModalDialog();

			try
			{
				// validate results
				if (dr != DialogResult.OK)
					return;

				PrepareControls_Attribute();
				ctlSource.SetIndex_Id(create.sqlvoterattribute.AttributeId.Data);
			}
			finally
			{		
				create.FreeResources();
			}
		}


//		----------------------------------------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.Text = "Trail Blazer Import Foreign - Load All";
			layout.OpenColumn();
				ctlSource = layout.CreateComboBox("Source Attribute",170,0,false);
				ctlSource.DropDownWidth = 275;
			PrepareControls_Attribute();
			layout.x += 5;
			ctlSourceAddButton = layout.CreateButton("Add Attribute",105,new System.EventHandler(OnClickAddAttribute));
			ctlSourceAddButton.Image = ExtDesk_Icon.users16;
			ctlSourceAddButton.ImageAlign = ContentAlignment.MiddleLeft;
			ctlSourceAddButton.TextAlign = ContentAlignment.MiddleCenter;

			layout.NewLine();
			layout.y += 10;

			layout.CloseColumn();
		}


//		----------------------------------------------------------------------------------------------------

		public void PrepareControls_Attribute()
		{
			ctlSource.Items.Clear();

			// load all attributes
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);
			sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeParentId);
			sqlvoterattribute.AltWhere
				(sqlvoterattribute.AttributeParentId,"=",8);
			sqlvoterattribute.SqlLoad(null);

			ctlSource.BeginUpdate();
			try
			{
				ctlSource.Add("<skip source setting>",0);

				for (int v  = 0; v < sqlvoterattribute.dtable.Rows.Count; v ++)
				{
					sqlvoterattribute.GetData(v);

					ctlSource.Add(sqlvoterattribute.AttributeName.Text,sqlvoterattribute.AttributeId.Data);
				}
			}
			finally
			{
				ctlSource.EndUpdate();
			}
			ctlSource.SetIndex_Id(sqlvoterattribute.AttributeId.Data);
		}


//		----------------------------------------------------------------------------------------------------

		protected override DialogResult Validate(Object sender, System.EventArgs evArgs)
		{
			return DialogResult.OK;
		}


//		----------------------------------------------------------------------------------------------------

		public override void VerifyParameters()
		{
		}
	}
}
