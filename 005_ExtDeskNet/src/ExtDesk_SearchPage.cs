/*
 * Hosts one search setup on a tab page and forwards each operation to it: either a full search
 * control (`search`) or a search root tree (`searchroot`), with `search` checked first. `Clear`,
 * `GetSql`, `GetMaxSize`, `SetSearchUnitChainback` and `WillGenerateSql` throw when neither is
 * set. A single search panel can also be attached at the page margins, and later replaced or
 * detached, but only while it is the page's one control and belongs to no group. `SetInitialSql`
 * takes a snapshot of the generated SQL, so `IsPageActive` reports true only once the SQL differs
 * from that snapshot.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
	public class ExtDesk_SearchPage : ExtDesk_TabPage
	{
		/// <summary>
		/// These static margins are shared by every page; `ExtDesk_SearchPanel.CreateSearchGroup`
		/// also uses them to place a newly created group.
		/// </summary>
		public static int MarginLeft {get; set;} = 6;
		public static int MarginTop {get; set;} = 4;

		public bool flgBold {get; set;}
		public ExtDesk_Search search {get; set;}
		public ExtDesk_SearchPanel searchpanel {get; set;}
		public ExtDesk_SearchRoot searchroot {get; set;}
		public ExtDesk_SearchRoot searchrootMaster {get; set;}

		public string InitialSql {get; set;}

public ExtDesk_SearchPage(
ExtCore.ExtCore_Context context,
string strLabel) : base(context, strLabel)
{
}

/// <summary>
/// Each precondition is checked before anything changes: the page must be empty and hold no panel,
/// and the unit must have no group owner, no parent and no tab panel.
/// </summary>
public void AttachSearchUnit(ExtDesk_SearchUnit searchunit)
{
	if (Controls.Count != 0)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanel != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchunit.searchgroupOwner != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchunit.Parent != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchunit.tabpanel != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	searchpanel = searchunit;
	searchunit.Left = MarginLeft;
	searchunit.Top = MarginTop;
	Controls.Add(searchunit);
	// The page's master root is copied onto the unit as it is, even when it is null.
	searchunit.searchrootMaster = searchrootMaster;
}

public void Clear()
{
	if (search != null)
	{
		search.Clear();
	}
	else if (searchroot != null)
	{
		searchroot.Clear();
	}
	else
	{
throw new ExtCore.ExtCore_Exception();
	}
}

/// <summary>
/// Requires exactly one control and an ungrouped panel, so once `CreateSearchGroup` has given the
/// panel an owner, detaching it throws.
/// </summary>
public void DetachSearchPanel()
{
	if (Controls.Count != 1)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanel == null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanel.searchgroupOwner != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	Controls.Remove(searchpanel);

	searchpanel = null;
}

/// <summary>
/// Adds the control's offset plus padding to its largest size. For example, a `searchroot` at Left
/// 6, Top 4 reporting 300x200 gives 336x209, and a `search` at the same place gives 311x209.
/// </summary>
public Size GetMaxSize()
{
	Size size;

	if (search != null)
	{
		size = search.GetMaxSize();

		size.Width += search.Left + 5;
		size.Height += search.Top + 5;
	}
	else if (searchroot != null)
	{
		size = searchroot.GetMaxSize();

		size.Width += searchroot.Left + 10;
		size.Width += 10;
		size.Height += searchroot.Top + 5;
	}
	else
	{
throw new ExtCore.ExtCore_Exception();
	}

	return size;
}

/// <summary>
/// Each call builds a new search control that replaces the previous reference, anchored to fill the
/// client area with 6 left, 4 top and 6 right and bottom margins; a 400x300 client area gives
/// 388x290.
/// </summary>
public ExtDesk_Search GetSearch()
{
	search = new ExtDesk_Search(context);

	search.Left = 6;
	search.Top = 4;
	search.Width = ClientSize.Width - 12;
	search.Height = ClientSize.Height - search.Top - 6;

	search.AnchorAllSides();

	Controls.Add(search);

	if (searchrootMaster == null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	// `GetSearch` needs `searchrootMaster` to be set beforehand, because it hands it down to the
	// new control.
	search.searchrootMaster = searchrootMaster;

	return search;
}

public string GetSql()
{
	string strSql = null;

	if (search != null)
	{
		strSql = search.GetSql();
	}
	else if (searchroot != null)
	{
		strSql = searchroot.GetSql();
	}
	else
	{
throw new ExtCore.ExtCore_Exception("neither search nor searchpanel is set");
	}

	return strSql;
}

public void HideInactivePages()
{
	if (search == null)
	{
		return;
	}

	search.HideInactivePages();
}

public override bool IsDataPresent()
{
	return WillGenerateSql();
}

/// <summary>
/// Compares strings by value; while `InitialSql` is still null, the page counts as active unless
/// `GetSql` also returns null.
/// </summary>
public override bool IsPageActive()
{
	if (GetSql() == InitialSql)
	{
		return false;
	}
	
	return true;
}

/// <summary>
/// Unlike the other forwarders, the fallback here is the attached `searchpanel`, not `searchroot`.
/// </summary>
public void Refresh()
{
	if (search != null)
	{
		search.Refresh();
	}
	else if (searchpanel != null)
	{
		searchpanel.Refresh();
	}
	else
	{
throw new ExtCore.ExtCore_Exception();
	}
}

/// <summary>
/// Applies the same checks as `DetachSearchPanel`, and the replacement must also be ungrouped; it
/// takes the old panel's place at the page margins.
/// </summary>
public void ReplaceSearchPanel(ExtDesk_SearchPanel searchpanelRepl)
{
	if (Controls.Count != 1)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanel == null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanel.searchgroupOwner != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	if (searchpanelRepl.searchgroupOwner != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	Controls.Remove(searchpanel);
	searchpanel = null;

	searchpanelRepl.Left = MarginLeft;
	searchpanelRepl.Top = MarginTop;
	Controls.Add(searchpanelRepl);

	searchpanel = searchpanelRepl;
}

public void SearchPanelSizeChanged()
{
}

public bool SetIcon()
{
	return false;
}

/// <summary>
/// The search control records its own initial state first, and then the page SQL is captured, so
/// call this once the page is built so that `IsPageActive` starts out false.
/// </summary>
public void SetInitialSql()
{
	if (search != null)
	{
		search.SetInitialSql();
	}

	InitialSql = GetSql();
}

public void SetSearchUnitChainback(ExtDesk_SearchUnit searchunitChainback)
{
	if (search != null)
	{
		search.SetSearchUnitChainback(searchunitChainback);
	}
	else if (searchroot != null)
	{
		searchroot.searchunitChainback = searchunitChainback;
	}
	else
	{
throw new ExtCore.ExtCore_Exception("neither search nor searchpanel is set");
	}
}

public void ShowInactivePages()
{
	if (search == null)
	{
		return;
	}

	search.ShowInactivePages();
}

/// <summary>
/// This is virtual and `IsDataPresent` relies on it, so an override changes both.
/// </summary>
public virtual bool WillGenerateSql()
{
	if (search != null)
	{
		return search.WillGenerateSql();
	}
	else if (searchroot != null)
	{
		return searchroot.WillGenerateSql();
	}
	else
	{
throw new ExtCore.ExtCore_Exception("neither search nor searchpanel is set");
	}
}

	}
}
