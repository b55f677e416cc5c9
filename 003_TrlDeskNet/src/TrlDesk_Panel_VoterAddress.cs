/*
 * Shows a voter's addresses as one group panel per address row, with toolstrip controls for adding
 * an address, hiding former addresses and choosing a map provider. ArraylistGroupPanels is the
 * state that all the methods share. PrepareControls fills it with a panel for each shown row, or
 * with the bare DataRow when a former row is filtered out. Refresh later turns those DataRows into
 * panels once they should be visible. OnClickNew adds a row and its panel and picks that row's
 * role flags from the other rows. Update stamps the contact id on each row, commits the table and
 * then lets each built panel save its own data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Panel_VoterAddress : TrlDesk_Panel_Form
{
	/// <summary>
	/// Each entry is either a TrlDesk_GroupPanel_VoterAddress or a DataRow placeholder for a row
	/// hidden as former. The list is handed by reference to every group panel.
	/// </summary>
	public ExtCore_ArrayList ArraylistGroupPanels;

	/// <summary>
	/// This is the inner check box of ToolStripCheckBoxCurrentOnly, assigned in PrepareToolStrip.
	/// PrepareControls and Refresh read it, so PrepareToolStrip must run before them.
	/// </summary>
	public ExtDesk_CheckBox		CheckboxCurrentOnly;

	public ExtDesk_ToolStripButton 		ToolStripButtonNew;

	public ExtDesk_ToolStripCheckBox 	ToolStripCheckBoxCurrentOnly;

public ExtDesk_ToolStripComboBox ToolStripComboboxMapProvider;

public EventHandler				EventHandler_Activity;
	public TrlDesk_Card_Voter		CardVoter;
	public TrlCore_SqlTable_Voter		sqlvoter;
public TrlCore_SqlTable_VoterAddress	sqlvoteraddress;

	/// <summary>
	/// With 'P', PrepareControls_Panel calls ActionStyle('P') on each new panel. With the 'T'
	/// default, no style call is made.
	/// </summary>
	private char	DisplayStyle = 'T';
	public TrlDesk_Panel_VoterAddress
( TrlCore_Context context
, object objOwner 
) : base(context, objOwner )
{
	ArraylistGroupPanels = new ExtCore_ArrayList(context);
	ShowToolStrip = true;
	ShowControlPanel = false;
}

protected override void Dispose(bool disposing)
{
    if (IsDisposed) return;
    if (disposing)
	{
		// Panels that have a parent are disposed along with it. Only unparented ones, such as
		// those Refresh skipped as former, are disposed here.
		for (int x=0; x<ArraylistGroupPanels.Count; x++)
		{
			Object o = ArraylistGroupPanels[x];
			if (o is TrlDesk_GroupPanel_VoterAddress)
			{
				TrlDesk_GroupPanel_VoterAddress y = (TrlDesk_GroupPanel_VoterAddress)o;
				if (y.Parent == null) y.Dispose();
			}
		}
	}
    base.Dispose(disposing);
}
public override bool IsDataPresent()
{
	if (sqlvoteraddress.dtable.ActiveRowCount == 0) return false;
	return true;
}
public void OnClickCurrentOnly(Object sender, EventArgs eventargs)
{
    // Rebuilds from ArraylistGroupPanels using the check box's new state, so former addresses
    // appear or hide without reloading rows.
    Refresh();
}
public void OnClickNew(Object sender, EventArgs eventargs)
{
	bool	boolError = false;
	bool	boolMainHome = false;
	bool	boolMainWork = false;
	bool	boolMailing = false;
	bool	boolDefault = false;
	
	// A true return from ActionNew means an error, and the new address is abandoned before
	// anything is placed or flagged.
	sqlvoteraddress.SqlInitialize();
	sqlvoteraddress.CreateUnattachedDataRow();
		
	TrlDesk_GroupPanel_VoterAddress gpaddress = new TrlDesk_GroupPanel_VoterAddress(context, ExtDesk_Icon.home_yellow24);
	gpaddress.sqlvoter = (TrlCore_SqlTable_Voter)sqlvoter;
	gpaddress.sqlvoteraddress = (TrlCore_SqlTable_VoterAddress)sqlvoteraddress;
	gpaddress.sqladdress = sqlvoteraddress.sqladdress;
	gpaddress.ArraylistGroupPanels = ArraylistGroupPanels;
	gpaddress.CardVoter = CardVoter;
	gpaddress.Refresh = new ExtCore_Delegate_NoParms(Refresh);
	gpaddress.PrepareDoNotRename();
	
	boolError = gpaddress.ActionNew();
	if (boolError) return;
	
	ExtDesk_Layout 	layout = Layout_Panel; 
	layout.EventHandler_Activity = EventHandler_Activity;

	// When the table holds one row, the main panel is cleared and placement restarts at (5,5), so
	// the empty-list label is not left above the new panel.
	if (sqlvoteraddress.dtable.Rows.Count == 1)
	{
		PanelMain.Controls.Clear();
		layout.x = 5;
		layout.y = 5;
	}
	layout.PlaceControl(gpaddress);
	layout.NewLine();

	ArraylistGroupPanels.Add(gpaddress);

	// Finds which roles other live, non-former rows already hold. The new row itself is skipped by
	// reference.
	for (int x=0; x<sqlvoteraddress.dtable.Rows.Count; x++)
	{
		sqlvoteraddress.GetData(x);
		if (sqlvoteraddress.drow.RowState == DataRowState.Deleted) continue;
		if (((ExtCore_DescBool)sqlvoteraddress.Flag_Former).Data) { continue; }
		if (ReferenceEquals(sqlvoteraddress.drow, gpaddress.Datarow) ) continue;
		if (((ExtCore_DescBool)sqlvoteraddress.Flag_MainHome).Data) boolMainHome = true;
		if (((ExtCore_DescBool)sqlvoteraddress.Flag_MainWork).Data) boolMainWork = true;
		if (((ExtCore_DescBool)sqlvoteraddress.Flag_Mailing).Data) boolMailing = true;
		if (((ExtCore_DescBool)sqlvoteraddress.Flag_DefaultDisplay).Data) boolDefault = true;
	}
	
	sqlvoteraddress.GetData(gpaddress.Datarow);
	// For example, a type 2 address gets Other Work when some current row already has Main Work,
	// and Main Work otherwise. Any other type gets Other Home or Main Home in the same way.
	if (gpaddress.sqladdress.AddressTypeId.Data == 2)
	{
		if (boolMainWork)
		{
			((ExtCore_DescBool)sqlvoteraddress.Flag_OtherWork).Data = true;
			gpaddress.ctlFlag_Work.Checked = true;
			gpaddress.ctlFlag_OtherWork.Checked = true;
		}
		else
		{
			((ExtCore_DescBool)sqlvoteraddress.Flag_MainWork).Data = true;
			gpaddress.ctlFlag_Work.Checked = true;
			gpaddress.ctlFlag_MainWork.Checked = true;
		}
	}
	else
	if (boolMainHome)
	{
			((ExtCore_DescBool)sqlvoteraddress.Flag_OtherHome).Data = true;
			gpaddress.ctlFlag_Home.Checked = true;
			gpaddress.ctlFlag_OtherHome.Checked = true;
	}
	else
	{
			((ExtCore_DescBool)sqlvoteraddress.Flag_MainHome).Data = true;
			gpaddress.ctlFlag_Home.Checked = true;
			gpaddress.ctlFlag_MainHome.Checked = true;
	}

	// Mailing and default display are set only when no other current row has them, so a voter's
	// first address receives both.
	if (!boolMailing)
	{
			((ExtCore_DescBool)sqlvoteraddress.Flag_Mailing).Data = true;
			gpaddress.ctlFlag_Mailing.Checked = true;
	}
	if (!boolDefault)
	{
			((ExtCore_DescBool)sqlvoteraddress.Flag_DefaultDisplay).Data = true;
			gpaddress.ctlFlag_DefaultDisplay.Checked = true;
	}

	// Writes the flags back into the row before the address tab is redrawn.
	sqlvoteraddress.SetData();
	CardVoter.TabpageAddress.DrawTabItem(true);
}
public void OnSelectedIndexChanged_MapProvider(Object sender, EventArgs eventargs)
{
	for (int x=0; x<ArraylistGroupPanels.Count; x++)
	{
		Object o = ArraylistGroupPanels[x];
		// DataRow placeholders have no panel to notify.
		if (o is DataRow) continue;
		TrlDesk_GroupPanel_VoterAddress gpaddress = (TrlDesk_GroupPanel_VoterAddress)o;
		gpaddress.OnSelectedIndexChanged_MapProvider(sender, eventargs);
	}
	
	context.global.MapProvider = ToolStripComboboxMapProvider.GetID();
}
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
{
	PanelMain.AutoScroll = true;
	
	if (sqlvoteraddress.dtable.Rows.Count == 0)
	{
		layout.y+=5;
		layout.x+=5;
		layout.CreateLabel("No addresses found. Click 'New' button above to create an address.", 500); 
		return;
	}

    // A nonzero result from GetData marks a row the user may not access. Such rows get no list
    // entry at all, so Refresh never shows them.
    for (int x=0; x<sqlvoteraddress.dtable.Rows.Count; x++)
    {
    	int intAccessByQuery = sqlvoteraddress.GetData(x);
    	if (intAccessByQuery != 0) continue; //not for user

		// A former row is kept as a bare DataRow so that Refresh can build its panel later if the
		// filter is switched off.
		if (CheckboxCurrentOnly.Checked)
			{
			if (((ExtCore_DescBool)sqlvoteraddress.Flag_Former).Data)
				{
				ArraylistGroupPanels.Add(sqlvoteraddress.drow);
				continue;
				}
			}
		
		TrlDesk_GroupPanel_VoterAddress gpaddress = PrepareControls_Panel();

		ArraylistGroupPanels.Add(gpaddress);
		layout.PlaceControl(gpaddress);
		layout.NewLine();
    }
}
/// <summary>
/// Unlike the panel built in OnClickNew, this one also gets Panelvoteraddress,
/// SkipSettingParentContainerSize and EventHandler_Activity.
/// </summary>
public TrlDesk_GroupPanel_VoterAddress PrepareControls_Panel()
{
	TrlDesk_GroupPanel_VoterAddress gpaddress = new TrlDesk_GroupPanel_VoterAddress(context, ExtDesk_Icon.home_yellow24);
	gpaddress.sqlvoter = (TrlCore_SqlTable_Voter)sqlvoter;
	gpaddress.sqlvoteraddress = (TrlCore_SqlTable_VoterAddress)sqlvoteraddress;
	gpaddress.ArraylistGroupPanels = ArraylistGroupPanels;
	gpaddress.CardVoter = CardVoter;
	gpaddress.Refresh = new ExtCore_Delegate_NoParms(Refresh);
	gpaddress.Panelvoteraddress = this;
	gpaddress.SkipSettingParentContainerSize = true;
	gpaddress.EventHandler_Activity = EventHandler_Activity;
	gpaddress.PrepareDoNotRename();
	if (DisplayStyle == 'P') gpaddress.ActionStyle('P');
	return gpaddress;
}
public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
{
	ToolStripButtonNew = toolstrip.AddButton("New", "Add New Address", ExtDesk_Icon.field_insertb16, new EventHandler(OnClickNew));
	ToolStripButtonNew.ImageAlign = ContentAlignment.MiddleLeft;
	ToolStripButtonNew.TextAlign = ContentAlignment.MiddleCenter;
	toolstrip.AddSeparator();
	ToolStripCheckBoxCurrentOnly = toolstrip.AddCheckBox("Current Addresses Only", 150);
	ToolStripCheckBoxCurrentOnly.RegisterCheckedChanged(new EventHandler(OnClickCurrentOnly));
	// Current-only starts switched on, so former addresses are hidden at first.
	ToolStripCheckBoxCurrentOnly.Checked = true;
	CheckboxCurrentOnly = ToolStripCheckBoxCurrentOnly.CheckBox;
}
public void Refresh()
{
	// Placement follows the list, not the table. A DataRow entry is replaced in place by its new
	// panel, so each row's panel is built only once.
	ClearControls();

	ExtDesk_Layout layout = OpenLayoutForm_Protected();
	layout.DesignAsPanel = true;
	// The finally block closes the layout even on the early return for an empty table.
	try
	{
		if (sqlvoteraddress.dtable.Rows.Count == 0)
		{
			layout.y+=5;
			layout.x+=5;
			layout.CreateLabel("No addresses found. Click 'New' button above to create an address.", 500);
			return; 
		}

		for (int x=0; x<ArraylistGroupPanels.Count; x++)
		{
			Object o = ArraylistGroupPanels[x];
			TrlDesk_GroupPanel_VoterAddress gpaddress;
			if (o is DataRow)
			{
				DataRow drow = (DataRow)o;
				sqlvoteraddress.GetData(drow);
				if ((CheckboxCurrentOnly.Checked) && (((ExtCore_DescBool)sqlvoteraddress.Flag_Former).Data)) { continue; }
				gpaddress = PrepareControls_Panel();
				ArraylistGroupPanels[x] = gpaddress;
			}
			else
			{
				gpaddress = (TrlDesk_GroupPanel_VoterAddress)o;
				sqlvoteraddress.GetData(gpaddress.Datarow);
				if ((CheckboxCurrentOnly.Checked) && (((ExtCore_DescBool)sqlvoteraddress.Flag_Former).Data)) { continue; }
			}

			layout.PlaceControl(gpaddress);
			layout.NewLine();

		} // for (int x=0; x<ArraylistGroupPanels.Count; x++)
	}
	finally
	{
		CloseLayoutForm_Protected();
	}

}
/// <summary>
/// Rows with ContactId 0 are given intId. A live row tied to a different contact throws before
/// anything is committed.
/// </summary>
public void Update(ExtCore_SqlConn sqlconn, int intId)
{
	for (int x=0; x<sqlvoteraddress.dtable.Rows.Count; x++)
	{
		sqlvoteraddress.GetData(x);
		if (sqlvoteraddress.drow.RowState == DataRowState.Deleted) continue;
		if (sqlvoteraddress.ContactId.Data == 0)
		{
			sqlvoteraddress.ContactId.Data = intId;
			sqlvoteraddress.SetData();
		}
		else
		if (sqlvoteraddress.ContactId.Data != intId) throw new ExtCore_Exception((string)null);
	}
	// The table is committed first, and then each built panel updates through the same connection.
	sqlvoteraddress.NeedIdentityColumnUpdated = true;
	sqlvoteraddress.CommitUpdates(sqlconn);
	for (int x=0; x<ArraylistGroupPanels.Count; x++)
	{
		Object o = ArraylistGroupPanels[x];
		if (o is DataRow) continue;
		TrlDesk_GroupPanel_VoterAddress gpaddress = (TrlDesk_GroupPanel_VoterAddress)o;
		gpaddress.Update(sqlconn);
	}
}
}

}
