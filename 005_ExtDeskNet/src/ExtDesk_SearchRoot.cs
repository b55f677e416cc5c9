/*
 * Holds at most one search panel as the single child control of a root search group. It forwards
 * clearing, SQL generation, refresh, verification and advanced tool strip toggling to that panel,
 * and treats an unbuilt search unit as empty. Attaching a panel sets its owner, its master root
 * and a size-changed handler; removing it undoes the handler and the owner link. A resize of the
 * panel goes either to InformParentOfSizeChange, when that is set, or into resizing the chainback
 * unit. GetSearch climbs through search page parents to find the enclosing search whose tab icons
 * are refreshed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ExtCore;
using ExtDeskNet;


namespace ExtDeskNet
{
public class ExtDesk_SearchRoot : ExtDesk_SearchGroup
{
//fields
public bool IsMasterRoot {get; set;}
/// <summary>
/// The attached panel; while set it is also Controls[0], and AddSearchPanel and RemoveSearchPanel
/// keep the two in step.
/// </summary>
public ExtDesk_SearchPanel searchpanel {get; set;}
public ExtDesk_SearchUnit searchunitChainback {get; set;}
public ExtDesk_SearchUnit searchunitOriginal {get; set;}
public ExtCore_SqlTable sqltable {get; set;}
public EventHandler InformParentOfSizeChange {get; set;}
/// <summary>
/// Root size at the last handled panel resize, used to drop repeated notifications.
/// </summary>
public System.Drawing.Size sizeLast {get; set;}

//constructors
public ExtDesk_SearchRoot (ExtCore_Context context, ExtDesk_SearchUnit searchunit) : base (context, searchunit)
{
this.AutoScroll = true;
this.BorderStyle = BorderStyle.None;
this.Text = "ExtCore/SearchRoot";
// Both the given unit and this root point at this root, so a root is its own searchroot.
searchunit.searchroot = this;
this.searchroot = this;
}//constructor

//methods
public override void AddSearchPanel (ExtDesk_SearchPanel searchpanel)
{
if (searchpanel == null)
	{
	throw new ExtCore_Exception("searchpanel is null");
	}//if

// Only one panel may be attached, so both the control collection and the field must be empty.
if (this.Controls.Count != 0)
	{throw new ExtCore_Exception("already have a ExtDesk_SearchPanel attached.");}

if (this.searchpanel != null)
	{
	throw new ExtCore_Exception();
	}//if

this.Controls.Add (searchpanel);
this.searchpanel = searchpanel;
searchpanel.searchgroupOwner = this;

// A master root becomes the master of its panel; any other root passes on the master it inherited.
if (this.IsMasterRoot)
	{
	searchpanel.searchrootMaster = this;
	}
else
	{
	searchpanel.searchrootMaster = this.searchrootMaster;
	}//if

// RemoveSearchPanel deregisters with a new delegate for the same method, which matches because
// delegates compare by target and method.
searchpanel.RegisterSizeChanged(new EventHandler(this.SearchPanelSizeChanged));
return;
}//method

public void AdjustChainbackUnitSize ()
{
if (this.searchunitChainback == null)
	{
	return;
	}//if
// The size is written only when it differs from the current one.
Size Result = this.searchunitChainback.GetMaxSize();
if (this.searchunitChainback.Size != Result)
	{
	this.searchunitChainback.Size = Result;
	}//if
return;
}//method

public override void Clear ()
{
if (this.searchpanel == null)
	{
	return;
	}//if

// An unbuilt unit is left untouched.
if (this.searchpanel is ExtDesk_SearchUnit) 
	{
	ExtDesk_SearchUnit Unit = (ExtDesk_SearchUnit)this.searchpanel;
	if (Unit.UnitBuilt == true)
		{
		Unit.Clear();
		}//if
	}
else
	{
	this.searchpanel.Clear();
	}//if
}//method

public  Size GetMaxSize ()
{	
if (searchpanel == null)
	{
	throw new ExtCore_Exception("searchpanel is null");
	}//if

// For a unit with a search, the unit is resized to the search maximum plus 5 wide and 30 high, so
// 200x100 becomes 205x130; the returned panel size then reflects that resize.
if (this.searchpanel is ExtDesk_SearchUnit)
	{
	ExtDesk_SearchUnit Unit = (ExtDesk_SearchUnit)this.searchpanel;
	
	if (Unit.search != null)
		{
		Size Result = Unit.search.GetMaxSize();
		Result.Width = Result.Width + 5;
		Result.Height = Result.Height + 30;
		Unit.Size = Result;
		}//if
	}//if
	
return this.searchpanel.Size;
}//method

public ExtDesk_Search GetSearch()
{
// Climbs at most two search page levels: root, page, search, and if that search sits in a page
// too, the search above it.
if (!(this.Parent is ExtDesk_SearchPage))
	{
	return null;
	}//if
ExtDesk_Search Search = (ExtDesk_Search)((ExtDesk_SearchPage)this.Parent).Parent;
if (!(Search.Parent is ExtDesk_SearchPage))
	{
	return Search;
	}//if
Search = (ExtDesk_Search)((ExtDesk_SearchPage)Search.Parent).Parent;
return Search;
}//method

public override String GetSql()
{
if (this.searchpanel == null)
	{
	return "";
	}//if

// An excluded panel or an unbuilt unit yields an empty string; WillGenerateSql applies the same
// tests.
if (this.searchpanel.flgIncludeSQL == false)
	{
	return "";
	}//if

String Result;

if (searchpanel is ExtDesk_SearchUnit)
	{
	ExtDesk_SearchUnit Unit = (ExtDesk_SearchUnit)this.searchpanel;
	if (Unit.UnitBuilt == false)
		{
		return "";
		}
	else
		{
		Result = Unit.GetSql();
		}//if
	}
else
	{
	Result = this.searchpanel.GetSql();
	}//if	

return Result;
}//method

public override void HideAllAdvancedUnitToolStrips()
{
// A group recurses into its units; a unit is toggled only when its check box shows the other
// state; any other case, a null panel included, throws.
if (searchpanel is ExtDesk_SearchGroup)
	{
	ExtDesk_SearchGroup Group = (ExtDesk_SearchGroup)this.searchpanel;
	Group.HideAllAdvancedUnitToolStrips();
	return;
	}//if

if (this.searchpanel is ExtDesk_SearchUnit)
	{
	if (this.searchpanel.ToolStrip.ctlShowAdvanced.Checked == true)
		{
		this.searchpanel.ToolStrip.HideAdvancedToolStrip();
		}//if
	}
else
	{
	throw new ExtCore_Exception();
	}//if
}//method

public override void InsertSearchPanel (int intIndex, ExtDesk_SearchPanel searchpanel)
{

// Only index 0 is accepted, because a root holds a single panel.
if (intIndex != 0)
	{
	throw new ExtCore_Exception();
	}//if

if (searchpanel == null)
	{
	throw new ExtCore_Exception("searchpanel is null");
	}//if

this.AddSearchPanel(searchpanel);

return;
}//method

public override void Refresh ()
{
if (this.searchpanel == null)
	{
	return;
	}//if
this.searchpanel.Refresh();
return;
}//method

public override int RemoveSearchPanel (ExtDesk_SearchPanel searchpanel)
{
if (this.Controls.Count == 0)
	{throw new ExtCore_Exception("a ExtDesk_SearchPanel has not been attached.");}

if (this.Controls.Count != 1)
	{
	throw new ExtCore_Exception();
	}//if

// The panel must be the one child control and also the stored panel, or removal throws.
if ((ExtDesk_SearchPanel)this.Controls[0] != searchpanel)
	{throw new ExtCore_Exception("this ExtDesk_SearchPanel has not been attached to this ExtDesk_SearchRoot.");}

if (searchpanel != this.searchpanel)
	{
	throw new ExtCore_Exception();
	}//if

searchpanel.DeregisterSizeChanged(new EventHandler(this.SearchPanelSizeChanged));

this.Controls.Remove(searchpanel);
this.searchpanel = null;
searchpanel.searchgroupOwner = null;

return 0;
}//method

public override void ReplaceSearchPanel (ExtDesk_SearchPanel searchpanelOrig, ExtDesk_SearchPanel searchpanelRepl)
{
// Operator and bitmap are copied before removal so the replacement keeps them.
searchpanelRepl.intOper = searchpanelOrig.intOper;
searchpanelRepl.bitmap = searchpanelOrig.bitmap;
RemoveSearchPanel(searchpanelOrig);
AddSearchPanel(searchpanelRepl);
}//method

public void SearchPanelSizeChanged (Object sender, System.EventArgs eventargs)
{
if (this.CreatingSearchGroup == true)
	{
	return;
	}//if

// Compares the root's own size, not the panel's, against the last one handled.
if (this.Size == this.sizeLast)
	{
	return;
	}//if
this.sizeLast = this.Size;

// When a parent handler is set, the chainback unit is not adjusted here.
if (InformParentOfSizeChange != null)
	{
	InformParentOfSizeChange(sender, eventargs);
	return;
	}//if
	
this.AdjustChainbackUnitSize();

return;
}//method

public void SetParentTabPageIcons ()
{
ExtDesk_Search Search = this.GetSearch();
if (Search != null)
	{
	Search.SetTabPageIcons();
	}//if
return;
}//method

public override void ShowAllAdvancedUnitToolStrips ()
{
if (searchpanel is ExtDesk_SearchGroup)
	{
	ExtDesk_SearchGroup Group = (ExtDesk_SearchGroup)this.searchpanel;
	Group.ShowAllAdvancedUnitToolStrips();
	return;
	}//if
	
if (searchpanel is ExtDesk_SearchUnit)
	{
	if (this.searchpanel.ToolStrip.ctlShowAdvanced.Checked == false)
		{
		this.searchpanel.ToolStrip.ShowAdvancedToolStrip();
		}//if
	}
else
	{
	throw new ExtCore_Exception();
	}//if	
}//method

public override void Verify ()
{
// A valid root needs a panel whose master is a master root, whose intOper is 6003 and whose bitmap
// is null; groups are then verified recursively.
if (this.searchpanel.searchrootMaster == null)
	{
	throw new ExtCore_Exception();
	}//if

if (this.searchpanel.searchrootMaster.IsMasterRoot == false)
	{
	throw new ExtCore_Exception("searchpanel: " + ExtCore_Debug.GetMessage_Object(this.context, this.searchpanel) + "\n" +
				"  - searchrootMaster: " + ExtCore_Debug.GetMessage_Object(this.context, this.searchpanel.searchrootMaster) + "\n");
	}//if

if (this.searchpanel.intOper != 6003)
	{
	throw new ExtCore_Exception();
	}//if

if (this.searchpanel.bitmap != null)
	{
	throw new ExtCore_Exception();
	}//if


if (this.searchpanel is ExtDesk_SearchGroup)
	{
	((ExtDesk_SearchGroup)this.searchpanel).Verify();
	}//if
}//method

public virtual bool WillGenerateSql ()
{
if (this.searchpanel == null)
	{
	return false;
	}//if

if (this.searchpanel.flgIncludeSQL == false)
	{
	return false;
	}//if

if (this.searchpanel is ExtDesk_SearchUnit)
	{
	ExtDesk_SearchUnit Unit = (ExtDesk_SearchUnit)this.searchpanel;
	if (Unit.UnitBuilt == false)
		{
		return false;
		}
	else
		{
		return Unit.WillGenerateSql();
		}//if
	}
else
	{
	return this.searchpanel.WillGenerateSql();
	}//if
}//method

}//class
}//namespace
