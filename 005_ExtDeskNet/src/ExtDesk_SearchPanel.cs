/*
 * Provides the abstract base for one search criterion panel in a search tree, and subclasses
 * supply the SQL, clearing and refreshing through the `_User` hooks. A panel sits either directly
 * under the search root or inside a search group held in `searchgroupOwner`. The And, Or and
 * Create Group handlers restructure that tree: they wrap the panel in a new group that takes its
 * place, add sibling units after it, and then call `searchroot.Verify`. `intOper` and the toggle
 * button carry the operator that joins the panel to its neighbours. The toolstrip `Prepare`
 * methods create buttons wired to these handlers, and the save and show-SQL dialogs both start
 * from `GetSql`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public abstract class ExtDesk_SearchPanel : ExtDesk_TabPanel
	{
		public int intOper {get; set;}
		/// <summary>
		/// A panel without an Include button always counts as included.
		/// </summary>
		public bool flgIncludeSQL {get {return (ctlInclude == null) ? true : ctlInclude.Checked;}}
		public bool flgProcessingClear {get; set;}
		public bool CreatingSearchGroup {get; set;}
		public bool ShowLoadButton {get; set;}
		public bool ShowZoomButton {get; set;}
		public int SearchPanelTypeId {get; set;}

		public ExtDesk_SearchGroup searchgroupOwner {get; set;}
		public ExtDesk_SearchRoot searchroot {get; set;}
		public ExtDesk_SearchRoot searchrootMaster {get; set;}

		public ExtDesk_ToolStripButton ctlAnd {get;set;}
		public ExtDesk_ToolStripButton ctlCreateGroup {get;set;}
		public ExtDesk_ToolStripButton ctlDelete {get;set;}
		public ExtDesk_ToolStripButton ctlInclude {get;set;}
		public ExtDesk_ToolStripButton ctlLoad {get;set;}
		public ExtDesk_ToolStripButton ctlNot {get;set;}
		public ExtDesk_ToolStripButton ctlOr {get;set;}
		public ExtDesk_ToolStripButton ctlRefresh {get;set;}
		public ExtDesk_ToolStripButton ctlReset {get;set;}
		public ExtDesk_ToolStripButton ctlSave {get;set;}
		public ExtDesk_ToolStripButton ctlSQL {get;set;}
		public ExtDesk_ToolStripButton ctlToggleAndOr {get;set;}
		public ExtDesk_ToolStripButton ctlZoom {get;set;}

public ExtDesk_SearchPanel(
ExtCore.ExtCore_Context context) : base(context)
{
}

/// <summary>
/// The flag makes a re-entrant `Clear` throw; it is reset only on a normal return from
/// `Clear_User`.
/// </summary>
public virtual void Clear()
{
	if (flgProcessingClear)
	{
throw new ExtCore.ExtCore_Exception("Endless loop error.");
	}

	flgProcessingClear = true;

	Clear_User();

	flgProcessingClear = false;
}

public virtual void Clear_User()
{
}

/// <summary>
/// Needs a non-null owner. `GetSearchGroup` throws unless `searchgroupOwner` is null, so
/// `RemoveSearchPanel` must leave it cleared. The new group takes over this panel's operator, image
/// and toggle state, is inserted at the panel's old index and becomes the selected page. The
/// `finally` block resets the creating flag even if one of these steps throws.
/// </summary>
public void CreateSearchGroup()
{
	ExtDesk_SearchGroup searchgroupPrev = searchgroupOwner;
	searchgroupPrev.CreatingSearchGroup = true;

	try
	{
		int searchpanelIndex = searchgroupPrev.RemoveSearchPanel(this);

		searchgroupOwner = GetSearchGroup();
		searchgroupOwner.intOper = intOper;
		searchgroupOwner.SetImage(bitmap);
		searchgroupOwner.ctlToggleAndOr.Checked = ctlToggleAndOr.Checked;
		searchgroupOwner.SetEnabledStatus();
		searchgroupOwner.Left = ExtDesk_SearchPage.MarginLeft;
		searchgroupOwner.Top = ExtDesk_SearchPage.MarginTop;

		searchgroupPrev.InsertSearchPanel(searchpanelIndex, searchgroupOwner);

		searchgroupPrev.tabpanelpageSelected = searchgroupOwner;
	}
	finally
	{
		searchgroupPrev.CreatingSearchGroup = false;
	}

	// This panel is now the only panel in the new group, so its own operator, image and toggle are
	// reset.
	intOper = 6003;
	SetImage(null);
	ctlToggleAndOr.Checked = false;
	SetEnabledStatus();
}

/// <summary>
/// Returns the panel's position within its owner's pages and throws when the panel has no owner.
/// </summary>
public int GetIndex()
{
	int index = 0;

	if (searchgroupOwner != null)
	{
		index = searchgroupOwner.Pages.IndexOf(this);
	}
	else if (searchgroupOwner is ExtDesk_SearchRoot)
	{
		index = 0;
	}
	else
	{
throw new ExtCore.ExtCore_Exception();
	}

	return index;
}

public ExtDesk_SearchGroup GetSearchGroup()
{
	if (searchgroupOwner != null)
	{
throw new ExtCore.ExtCore_Exception();
	}

	// The group copies this panel's size and shares its root and master; its tab text wraps the
	// original unit's label in parentheses, so "Name" becomes "(Name)".
	ExtDesk_SearchGroup searchgroup = new ExtDesk_SearchGroup(context, null)
	{
		Size = Size,

		SpaceAfterToolStrip = 1,

		TabText = "(" + searchroot.searchunitOriginal.TabText + ")",

		searchroot = searchroot,

		searchrootMaster = searchrootMaster
	};

	searchgroup.PrepareDoNotRename();

	searchgroup.DesignSize = searchgroup.Size;

	// Adding the panel sets it as the group's only page; `CreateSearchGroup` then inserts the
	// whole group where the panel was.
	searchgroup.AddSearchPanel(this);

	searchgroup.ActionTab();

	return searchgroup;
}

public ExtDesk_SearchSettings GetSearchSettings()
{
	return ExtDesk_SearchSettings.GetSettings(context, SearchPanelTypeId);
}

public virtual string GetSql()
{
	return GetSql_User();
}

public virtual string GetSql_User()
{
	return "";
}

/// <summary>
/// A panel owned directly by the root is first wrapped in a group, so the new unit is inserted
/// right after this one inside that group. It gets 5996 with the toggle checked, which is the same
/// pairing `OnClickToggleAndOr` uses.
/// </summary>
public void OnClickAnd(object sender, EventArgs evArgs)
{
	if (searchgroupOwner is ExtDesk_SearchRoot)
	{
		CreateSearchGroup();
	}

	ExtDesk_SearchUnit searchunit = searchgroupOwner.CreateAdditionalUnit(
		GetIndex() + 1,
		ExtDesk_Icon.orange_font_ascii_char38_16);

	searchunit.intOper = 5996;

	searchunit.ctlToggleAndOr.Checked = true;

	searchunit.SetEnabledStatus();

	searchroot.Verify();
}

public void OnClickCreateGroup(object sender, EventArgs evArgs)
{
	CreateSearchGroup();

	searchroot.Verify();
}

public virtual void OnClickLoad(object sender, EventArgs evArgs)
{
}

/// <summary>
/// This mirrors `OnClickAnd`, but uses 6006, an unchecked toggle and the green icon.
/// </summary>
public void OnClickOr(object sender, EventArgs evArgs)
{
	if (searchgroupOwner is ExtDesk_SearchRoot)
	{
		CreateSearchGroup();
	}

	ExtDesk_SearchUnit searchunit = searchgroupOwner.CreateAdditionalUnit(
		GetIndex() + 1,
		ExtDesk_Icon.green_font_ascii_char124_16);

	searchunit.intOper = 6006;
	
	searchunit.ctlToggleAndOr.Checked = false;
	
	searchunit.SetEnabledStatus();

	searchroot.Verify();
}

public virtual void OnClickRefresh(object sender, EventArgs evArgs)
{
}

/// <summary>
/// Empty SQL asks for confirmation, and cancelling stops the save. The dialog reads the table from
/// `searchrootMaster.sqltable`, and its resources are freed after the modal dialog closes.
/// </summary>
public void OnClickSave(object sender, EventArgs evArgs)
{
	string strSql = GetSql();

	if (strSql == "")
	{
		if (ExtDesk_MessageBox.VerifyIntent(this, "No search criteria has been specified, so there may not be any point in saving this as a favorite.  Do you still wish to continue?") != DialogResult.OK)
		{
			return;
		}
	}

	ExtDesk_Compact_FavoriteSearchSave form =
		new ExtDesk_Compact_FavoriteSearchSave(context, this)
		{
			IsSaveAs = true,
			TableId = searchrootMaster.sqltable.TableId,
			SQL = strSql
		};
	
	form.LaunchAsModalDialog();
	
	form.FreeResources();
}

public void OnClickSql(object sender, EventArgs evArgs)
{
	string strSql = GetSql();

	ExtDesk_Compact_SQL form = new ExtDesk_Compact_SQL(context, null);

	form.SQLText = strSql;

	form.Prepare();

	form.LaunchAsModalDialog();

	form.FreeResources();
}

/// <summary>
/// Keeps `intOper` and the icon in step with the toggle: checked gives 5996 with the &amp; icon,
/// and unchecked gives 6006 with the | icon.
/// </summary>
public void OnClickToggleAndOr(object sender, EventArgs evArgs)
{
	if (ctlToggleAndOr.Checked)
	{
		intOper = 5996;

		SetImage(ExtDesk_Icon.orange_font_ascii_char38_16);
	}
	else
	{
		intOper = 6006;

		SetImage(ExtDesk_Icon.green_font_ascii_char124_16);
	}

	searchroot.Verify();
}

/// <summary>
/// Only a panel owned directly by the root triggers resizing of the chainback unit.
/// </summary>
override public void PageSizeChanged_User()
{
	if (searchgroupOwner == searchroot)
	{
		searchroot.AdjustChainbackUnitSize();
	}
}

public void PrepareToolStrip_Load(ExtDesk_ToolStrip toolstrip)
{
	ctlLoad = toolstrip.AddButton(
		null,
		"Load previously saved favorite.",
		ExtDesk_Icon.insert_doc16,
		OnClickLoad);
}

public void PrepareToolStrip_Refresh(ExtDesk_ToolStrip toolstrip)
{
	ctlRefresh = toolstrip.AddButton(
		null,
		"Refresh contents by rereading lists from database.",
		ExtDesk_Icon.refresh_doc16,
		OnClickRefresh);
}

public void PrepareToolStrip_Save(ExtDesk_ToolStrip toolstrip)
{
	ctlSave = toolstrip.AddButton(
		null,
		"Save search criteria as a \"favorite\" for later use.",
		ExtDesk_Icon.save16,
		OnClickSave);

	// When favorites are disabled, the button is still added but cannot be clicked.
	if (!context.global.EnableFavoriteSearch)
	{
		ctlSave.Enabled = false;
	}
}

public void PrepareToolStrip_ToggleAndOr(ExtDesk_ToolStrip toolstrip)
{
	// There are two tooltips, one for each checked state of the toggle.
	ctlToggleAndOr = toolstrip.AddButton(
		null,
		"Change from 'Or' to 'And' condition.",
		"Change from 'And' to 'Or' condition.",
		ExtDesk_Icon.refresh_square16,
		null,
		OnClickToggleAndOr);
}

public void PrepareToolStrip_Zoom(ExtDesk_ToolStrip toolstrip)
{
	ctlZoom = toolstrip.AddButton(
		null,
		"Expand this search unit into a larger pop-up form",
		ExtDesk_Icon.search16,
		OnClickZoom);
}

public virtual void Refresh()
{
	Refresh_User();
}

public virtual void Refresh_User()
{
}

public virtual void SetEnabledStatus()
{
}

/// <summary>
/// Any result other than an empty string counts, including null.
/// </summary>
public virtual bool WillGenerateSql()
{
	if (GetSql() != "")
	{
		return true;
	}

	return false;
}
	}
}
