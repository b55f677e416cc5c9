/*
 * Builds the WHERE clause for the phone part of a voter search panel. Prepare creates a mode
 * choice (a specific number, present, or missing) and a checked list of phone types, where each
 * item carries the voter column to test. GetSql builds one condition per checked type in the
 * chosen mode and ORs them, so a voter matches if any checked phone column matches. The radio
 * click handlers enable the number box only in Number mode.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_General_Phone : TrlDesk_SearchUnit
	{
		public ExtDesk_Button ButtonClearAll;
		public ExtDesk_Button ButtonSelectAll;
		public ExtDesk_CheckedListPanel CheckedListPanelPhone;
		public ExtDesk_LinkLabel LinkLabelHelp;
		public ExtDesk_PhoneBox ctlPhone;
		public ExtDesk_RadioButton RadioButtonMissing;
		public ExtDesk_RadioButton RadioButtonNumber;
		public ExtDesk_RadioButton RadioButtonPresent;
		public ExtCore_SqlTable_Registry sqlregistry;
		public new TrlCore_SqlTable_Voter sqlvoter;
		public TrlDesk_SearchUnit_Voter_General_Phone(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			sqlregistry = new ExtCore_SqlTable_Registry(context, true);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = 17649;
			SetWidth(310);
		}
		public override void Clear()
		{
			base.Clear();
		}
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit ext = new TrlDesk_SearchUnit_Voter_General_Phone(context, sqlvoter);
			return ext;
		}
		public override string GetSql()
		{
			string sql = null;
			string sqltemp;
			string wherestatement = "";
			sqltemp = "";
			ExtCore_DescString d;
			// Unchecked types are skipped. With none checked, sqltemp stays empty and only the
			// common conditions apply.
			for (int i = 0; i < CheckedListPanelPhone.Items.Count; i++)
			{
				if (CheckedListPanelPhone.GetItemChecked(i))
				{
					ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)CheckedListPanelPhone.Items[i];
					// The Tag holds the voter column that Prepare passed to AddFull.
					d = (ExtCore_DescString)item.Tag;
					// Number mode uses the value typed in ctlPhone. Present passes /n and Missing
					// passes /b to the parser for the item's column.
					if (RadioButtonNumber.Checked)
						sql = ctlPhone.GetSql(d);
					else if (RadioButtonPresent.Checked)
						sql = ExtCore_SqlParse.GetSql(context, d.SqlColName, "/n");
					else if (RadioButtonMissing.Checked)
						sql = ExtCore_SqlParse.GetSql(context, d.SqlColName, "/b");
					else
						throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SearchUnit\\TrlDesk_SearchUnit_Voter_General_Phone.CS", "GetSql", 80);
					sqltemp = ExtCore_SqlTable.StringFromOr(context, sqltemp, sql);
				}
			}
			wherestatement = sqltemp;
			wherestatement = GetSql_Common(wherestatement);
			if (wherestatement != "")
				sqlvoter.UsedInSQLWhere = true;
			return wherestatement;
		}
		public void OnClickHelp(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{ 
		}
		public void OnClickMissing(object sender, EventArgs e)
		{
			// If every type is still checked, Missing mode narrows the selection to Home alone,
			// which is id 5514 in Prepare. A partial selection the user made is left as it is.
			ctlPhone.Enabled = false;
			if (CheckedListPanelPhone.IfAllChecked())
			{
				CheckedListPanelPhone.UnCheckAll();
				CheckedListPanelPhone.CheckId(5514);
			}
		}
		public void OnClickNumber(object sender, EventArgs e)
		{
			ctlPhone.Enabled = true;
		}
		public void OnClickPresent(object sender, EventArgs e)
		{
			ctlPhone.Enabled = false;
		}
		public override void Prepare()
		{
			ExtDesk_Layout l = Prepare_Prolog("Phone", ExtDesk_Icon.telephone_24);
			// Only the GB nation code changes the phone number style, and all others keep the
			// layout's default.
			switch (context.global.sqlcommitteeLogon.NationCode.Text)
			{
				case "GB":
					l.PhoneNumberStyle = 48616;
					break;
			}
			l.OpenColumn();
			RadioButtonNumber = l.CreateRadioButton("Number");
			RadioButtonNumber.RegisterClick(OnClickNumber);
			l.y += 2;
			l.x += 15;
			ctlPhone = l.CreatePhoneBox(null, 85, true);
			ctlPhone.PrepareForSearching();
			l.y += 6;
			RadioButtonPresent = l.CreateRadioButton("Present");
			RadioButtonPresent.RegisterClick(OnClickPresent);
			l.y -= 6;
			RadioButtonMissing = l.CreateRadioButton("Missing");
			RadioButtonMissing.RegisterClick(OnClickMissing);
			RadioButtonNumber.Checked = true;
			l.CloseColumn();
			l.OpenColumn();
			CheckedListPanelPhone = l.CreateCheckedListPanel_Or("Phone Types", 140, 130, true);
			string s;
			// Each item gets a caption, an id that CheckId uses in OnClickMissing, and the voter
			// column that GetSql reads back from the item's Tag. The cell caption comes from the
			// global label set.
			CheckedListPanelPhone.AddFull("Home", 5514, sqlvoter.PhoneHome, true);
			CheckedListPanelPhone.AddFull("Alternate", 9906, sqlvoter.PhoneAlt, true);
			CheckedListPanelPhone.AddFull("Alternate 2", 43276, sqlvoter.PhoneAlt2, true);
			s = context.globalLabel.General_Cell.Label;
			CheckedListPanelPhone.AddFull(s, 9903, sqlvoter.PhoneCell, true);
			CheckedListPanelPhone.AddFull("Work", 5516, sqlvoter.PhoneBus, true);
			CheckedListPanelPhone.AddFull("Work Direct", 43278, sqlvoter.PhoneBusDirect, true);
			CheckedListPanelPhone.AddFull("Fax", 5515, sqlvoter.PhoneFax, true);
			CheckedListPanelPhone.AddFull("Work Fax", 5517, sqlvoter.PhoneBusFax, true);
			l.CloseColumn();
			CheckedListPanelPhone.AnchorAllButRight();
			Prepare_Epilog();
		}
		/// <summary>
		/// Runs after Prepare and lets the checked list panel finish its own setup.
		/// </summary>
		public override void Prepare_After()
		{
			CheckedListPanelPhone.PrepareAfter();
		}
	}
}
