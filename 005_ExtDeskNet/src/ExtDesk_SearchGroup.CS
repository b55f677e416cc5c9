using System;
using System.Windows.Forms;

//20090227A //20090304A //20090313A //20090424A //20090428A //20090430A
using System.Drawing;
using ExtCore;
using System.Data.Common;

namespace ExtDeskNet
{
  public class ExtDesk_SearchGroup : ExtDesk_SearchPanel
  {
    public ExtDesk_SearchGroup(ExtCore_Context context, ExtDesk_SearchUnit searchunit) : base(context)
    {
      MarginBottom = 10;
      MarginLeft = 10;
      MarginRight = 10;

      AllowHide = false;
      AllowTile = false;

      BorderStyle = BorderStyle.FixedSingle;

      TabText = "(Units)";

      base.Text = "ExtCore/SearchGroup";

      intOper = 6003;
    }


    public void AddPage()  //do not use.
    { //20090508 (only => AddSearchPanel)
      throw new ExtCore_Exception("AddPage not allowed.  Use AddSearchPanel instead.");
    }

    public virtual void AddSearchPanel(ExtDesk_SearchPanel searchpanel)
    { //20090424
      if (searchpanel.searchgroupOwner != null)
      {
        throw new ExtCore_Exception("searchpanel is already a child of a searchgroup.");
      }

      base.AddPage(searchpanel);

      SetSelectedTab(searchpanel);

      if (searchrootMaster == null)
      {
        throw new ExtCore_Exception();
      }
      searchpanel.searchrootMaster = searchrootMaster;
      searchpanel.searchgroupOwner = this;
      searchpanel.searchroot = searchroot;

      if (Pages.Count > 1)
      {
        foreach (ExtDesk_SearchPanel searchpanel2 in Pages)
        {
          searchpanel2.ctlDelete.Enabled = true;
        }
      }
    }


    override public void Clear()
    { //20090520 //20090521 //20090615 //20090825
      RemoveChildren();

      ExtDesk_SearchUnit searchunit = searchroot.searchunitOriginal.CreateNewInstance();

      searchunit.searchrootMaster = searchrootMaster;
      searchunit.searchroot = searchroot;

      searchunit.Prepare();
      searchunit.UnitBuilt = true;
      searchunit.Clear();

      searchunit.Size = searchunit.DesignSize;

      if (searchgroupOwner == null)
      {
        throw new ExtCore_Exception("this ExtDesk_SearchGroup is not part of an owner group.");
      }

      searchunit.TabText = searchroot.searchunitOriginal.TabText;

      searchunit.Left = ExtDesk_SearchPage.MarginLeft;
      searchunit.Top = ExtDesk_SearchPage.MarginTop;

      searchgroupOwner.ReplaceSearchPanel(this, searchunit);

      searchunit.Prepare_After();

      searchunit.ctlDelete.Enabled = false;

      searchunit.RestoreSizeFromDesignSize();

      if (searchunit.searchroot.InformParentOfSizeChange != null)
      {
        searchunit.searchroot.InformParentOfSizeChange((Object)null, (EventArgs)null);
      }
      else
      {
        //this is a good safety valve, although not logically expected.
        searchunit.searchroot.AdjustChainbackUnitSize();
      }
    }

    public ExtDesk_SearchUnit CreateAdditionalUnit(int intIndex, Bitmap bitmap)
    {
      ExtDesk_SearchUnit searchunit = searchroot.searchunitOriginal.CreateNewInstance();

      searchunit.SearchPanelTypeId = searchroot.searchunitOriginal.SearchPanelTypeId;

      searchunit.Width = searchroot.searchunitOriginal.Width;
      searchunit.Height = searchroot.searchunitOriginal.Height;

      searchunit.bitmap = bitmap;
      searchunit.TabText = searchroot.searchunitOriginal.TabText;
      searchunit.TabPath = searchroot.searchunitOriginal.TabPath;
      searchunit.searchroot = searchroot;
      searchunit.searchrootMaster = searchroot;

      searchunit.Prepare();
      searchunit.UnitBuilt = true;
      searchunit.Clear();

      if (searchunit.ctlInclude.Checked == false)
      {
        searchunit.ctlInclude.Checked = true;
        searchunit.SetEnabledStatus();
      }
      searchunit.BorderStyle = BorderStyle.None;

      InsertSearchPanel(intIndex, searchunit);

      searchunit.Prepare_After();

      return searchunit;
    }


    override public string GetSql()
    { //20090508
      ExtDesk_SearchPanel searchpanel;
      ExtDesk_SearchUnit searchUnit;
      String strReturn = "";
      String strNext;

      if (flgIncludeSQL == false)
      {
        return ("");
      }

      for (int ctrPage = 0; ctrPage < Pages.Count; ctrPage++)
      {
        searchpanel = (ExtDesk_SearchPanel)Pages[ctrPage];
        if (searchpanel.flgIncludeSQL)
        {
          if (searchpanel is ExtDesk_SearchUnit)
          {
            searchUnit = (ExtDesk_SearchUnit)searchpanel;
            if (searchUnit.UnitBuilt)
            {
              strNext = searchUnit.GetSql();
            }
            else
            {
              strNext = "";
            }
          }
          else
          {
            strNext = searchpanel.GetSql();
          }
        }
        else
        {
          strNext = "";
        }

        switch (searchpanel.intOper)
        {
          case 6003:
            //starting point:
            strReturn = strNext;
            break;
          case 5996:
            strReturn = ExtCore_SqlTable.StringFromAnd(context, strReturn, strNext);
            break;
          case 6006:
            strReturn = ExtCore_SqlTable.StringFromOr(context, strReturn, strNext);
            break;
          default:
            throw new ExtCore_Exception();
        }
      }

      if (strReturn != "")
      {
        if (ctlNot.Checked)
        { //20090509
          //put "Not" conditional around this branch:
          strReturn = "(NOT " + strReturn + ")";
        }
      }

      return (strReturn);
    }


    public virtual void HideAllAdvancedUnitToolStrips()
    { //20090523
      foreach (ExtDesk_SearchPanel searchpanel in Pages)
      {
        if (searchpanel is ExtDesk_SearchGroup)
        {
          ((ExtDesk_SearchGroup)searchpanel).HideAllAdvancedUnitToolStrips();
        }
        else if (searchpanel is ExtDesk_SearchUnit)
        {
          if (searchpanel.ToolStrip.ctlShowAdvanced.Checked)
          {
            searchpanel.ToolStrip.HideAdvancedToolStrip();
          }
        }
        else
        {
          throw new ExtCore_Exception();
        }
      }
    }

    public virtual void InsertSearchPanel(int intIndex, ExtDesk_SearchPanel searchpanel)
    { //20090424
      if (searchpanel.searchgroupOwner != null)
      {
        throw new ExtCore_Exception("searchpanel is already a child of a searchgroup.");
      }

      base.InsertPage(intIndex, searchpanel);

      SetSelectedTab(searchpanel);

      searchpanel.searchrootMaster = searchrootMaster;
      searchpanel.searchgroupOwner = this;
      searchpanel.searchroot = searchroot;

      if (Pages.Count > 1)
      {
        foreach (ExtDesk_SearchPanel searchpanel2 in Pages)
        {
          searchpanel2.ctlDelete.Enabled = true;
        }
      }
    }


    //DataBuilding: AND DataBuilding: AND DataBuilding: AND DataBuilding: AND DataBuilding: AND//
    public void OnClickAndChild(object sender, EventArgs eventargs)
    {
      ExtDesk_SearchUnit searchUnit = CreateAdditionalUnit(Pages.Count, ExtDesk_Icon.orange_font_ascii_char38_16);

      searchUnit.intOper = 5996;

      searchroot.Verify();
    }

    public void OnClickClear(Object sender, EventArgs eventargs)
    { //20090523
      Clear();
      searchroot.Verify();
    }

    public void OnClickDelete(object sender, EventArgs evArgs)
    {
      ExtDesk_SearchGroup searchgroupMyself = searchgroupOwner;

      if (searchgroupMyself == null)
      {
        return;
      }

      if (searchgroupMyself.Pages.Count == 1)
      {
        return;
      }

      int intIndex = searchgroupMyself.GetPageIndex(this);

      searchgroupMyself.RemoveSearchPanel(this);

      if (intIndex == searchgroupMyself.Pages.Count)
      {
        intIndex--;
      }

      searchgroupMyself.SetSelectedTab(intIndex);

      if (intIndex == 0)
      {
        ExtDesk_SearchPanel searchpanel = (ExtDesk_SearchPanel)searchgroupMyself.Pages[intIndex];
        searchpanel.SetImage(null);
        searchpanel.intOper = 6003;
      }

      searchroot.Verify();
    }

    public void OnClickInclude(object sender, EventArgs eventargs)
    {
      SetEnabledStatus();
    }

    public void OnClickOrChild(object sender, EventArgs eventargs)
    {
      ExtDesk_SearchUnit searchUnit = CreateAdditionalUnit(Pages.Count, ExtDesk_Icon.green_font_ascii_char124_16);

      searchUnit.intOper = 6006;

      searchroot.Verify();
    }

    public override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    { //20090527
      base.Text = "ExtCore/SearchGroup";
    }

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
      PrepareToolStrip_View(toolstrip);

      toolstrip.AddSeparator();

      toolstrip.AddButton_ShowAdvanced();

      toolstrip.AddSeparator();

      ctlInclude = toolstrip.AddButton
        (
        null, //Text
        "Connect/disconnect search group -- when connected, include in search.",
        null,
        ExtDesk_Icon.disconnect16,
        ExtDesk_Icon.connect16,
        new EventHandler(OnClickInclude)
        );

      ctlInclude.Checked = true;

      toolstrip.AddSeparator();

      ctlAnd = toolstrip.AddButton
        (
        null, //Text
        "Narrow your search results (Create new search block and perform logical 'And' with prior blocks).",
        ExtDesk_Icon.orange_font_ascii_char38_16,
        new EventHandler(OnClickAnd)
        );

      ctlOr = toolstrip.AddButton
        (
        null, //Text
        "Expand your search results (Create new search block and perform logical 'Or' with prior blocks).",
        ExtDesk_Icon.green_font_ascii_char124_16,
        new EventHandler(OnClickOr)
        );

      toolstrip.AddSeparator();

      toolstrip.AddSeparator();

      PrepareToolStrip_ToggleAndOr(toolstrip);

      toolstrip.AddSeparator();

      ctlReset = toolstrip.AddButton
        (
        null, //Text
        "Reset search criteria to initial values.",
        ExtDesk_Icon.cleanup16,
        new EventHandler(OnClickClear)
        );

      toolstrip.AddSeparator();

      ctlDelete = toolstrip.AddButton
        (
        null, //Text
        "Delete this search group.",
        ExtDesk_Icon.delete_x16,
        new EventHandler(OnClickDelete)
        );

      toolstrip.AddSeparator();

      ctlNot = toolstrip.AddButton
        (
        null, //Text
        "Activate/inactivate NOT (Opposite) condition.  Red X indicates records are retrieved only if the following criteria are NOT true.",
        null,
        ExtDesk_Icon.contact_add16a,
        ExtDesk_Icon.contact_delete16a,
        new EventHandler(ExtCore_Util.DummyEvent)
        );

      toolstrip.AddSeparator();

      ctlCreateGroup = toolstrip.AddButton
        (
        null, //Text
        "Create a search group, and cause this search group to be part of that search group.",
        ExtDesk_Icon.increase_indent16,
        new EventHandler(OnClickCreateGroup)
        );

      toolstrip.AddSeparator();

      PrepareToolStrip_Save(toolstrip);

      toolstrip.AddSeparator();

      PrepareToolStrip_Help();

      toolstrip.AddSeparator();

      ctlSQL = toolstrip.AddButton
        (
        "SQL", //Text
        "Display generated SQL.",
        null,
        new EventHandler(OnClickSql)
        );

      PrepareToolStrip_Debug();

      ctlDelete.Enabled = false;
    }


    override public void Refresh() { //20090505
      for (int ctr = 0; ctr < Pages.Count; ctr++) {
         ((ExtDesk_SearchPanel)Pages[ctr]).Refresh();
      }
    }

    public void RemoveChildren()
    { //20090520
      ExtDesk_SearchPanel searchpanel;
      for (int ctr = Pages.Count - 1; ctr >= 0; ctr--)
      {
        searchpanel = (ExtDesk_SearchPanel)Pages[ctr];
        if (searchpanel is ExtDesk_SearchGroup)
        {
          ((ExtDesk_SearchGroup)searchpanel).RemoveChildren();
        }
        RemoveSearchPanel(searchpanel);
      }
    }

    public void RemovePage() //not supported
    { //20090508 (only => RemoveSearchPanel)
      throw new ExtCore_Exception("RemovePage not allowed.  Use RemoveSearchPanel instead.");
    }

    virtual public int RemoveSearchPanel(ExtDesk_SearchPanel searchpanel)
    {  //20090424
      if (searchpanel.searchgroupOwner == null)
      {
        throw new ExtCore_Exception("searchpanel is not a child of a ExtDesk_SearchGroup.");
      }

      if (searchpanel.searchgroupOwner != this)
      {
        throw new ExtCore_Exception("searchpanel is not a child of this ExtDesk_SearchGroup.");
      }

      int result = base.RemovePage(searchpanel);

      searchpanel.Parent = null;
      searchpanel.searchgroupOwner = null;

      if (Pages.Count == 1)
      {
        searchpanel = (ExtDesk_SearchPanel)Pages[0];
        searchpanel.ctlDelete.Enabled = false;
      }

      return result;
    }

    virtual public void ReplaceSearchPanel(ExtDesk_SearchPanel searchpanelOrig, ExtDesk_SearchPanel searchpanelRepl)
    { //20090616 //20090623
      searchpanelRepl.intOper = searchpanelOrig.intOper;
      searchpanelRepl.bitmap = searchpanelOrig.bitmap;

      int intIndex = Pages.IndexOf(searchpanelOrig);

      if (intIndex == -1)
      {
        throw new ExtCore_Exception();
      }

      RemoveSearchPanel(searchpanelOrig);

      InsertSearchPanel(intIndex, searchpanelRepl);
    }

    override public void SetEnabledStatus()
    {
      for (int ctr = 0; ctr < Pages.Count; ctr++)
      {
        ExtDesk_SearchPanel searchpanel = ((ExtDesk_SearchPanel)Pages[ctr]);
        if (ctlInclude.Checked)
        {
          searchpanel.Enabled = true;
        }
        else
        {
          searchpanel.Enabled = false;
        }
      }

      if (ctlInclude.Checked)
      {
        ctlReset.Enabled = true;
        EnableViewControls();
        ctlAnd.Enabled = true;
        ctlOr.Enabled = true;
        if (intOper == 6003)
        {
          ctlToggleAndOr.Enabled = false;
        }
        else
        {
          ctlToggleAndOr.Enabled = true;
        }
        ctlNot.Enabled = true;
        ctlDelete.Enabled = false;
        if (searchgroupOwner != null && searchgroupOwner.Pages.Count > 1)
        {
          ctlDelete.Enabled = true;
        }
      }
      else
      {
        ctlReset.Enabled = false;
        DisableViewControls();
        ctlAnd.Enabled = false;
        ctlOr.Enabled = false;
        ctlToggleAndOr.Enabled = false;
        ctlNot.Enabled = false;
        ctlDelete.Enabled = false;
      }
    }

    virtual public void ShowAllAdvancedUnitToolStrips()
    { //20090523
      foreach (ExtDesk_SearchPanel searchpanel in Pages)
      {
        if (searchpanel is ExtDesk_SearchGroup)
        {
          ((ExtDesk_SearchGroup)searchpanel).ShowAllAdvancedUnitToolStrips();
        }
        else if (searchpanel is ExtDesk_SearchUnit)
        {
          if (searchpanel.ToolStrip.ctlShowAdvanced.Checked == false)
          {
            searchpanel.ToolStrip.ShowAdvancedToolStrip();
          }
        }
        else
        {
          throw new ExtCore_Exception();
        }
      }
    }

    virtual public void Verify()
    { //20090504 A // 20090508

      ExtDesk_SearchPanel searchpanel;

      for (int ctr = 0; ctr < Pages.Count; ctr++)
      {
        searchpanel = (ExtDesk_SearchPanel)Pages[ctr];

        if (searchpanel.searchgroupOwner != this)
        {
          throw new ExtCore_Exception();
        }

        if (searchpanel.searchrootMaster == null)
        {
          throw new ExtCore_Exception();
        }

        if (searchpanel.searchrootMaster.IsMasterRoot == false)
        {
          throw new ExtCore_Exception();
        }

        if (ctr == 0)
        {
          if (searchpanel.intOper != 6003)
          {
            throw new ExtCore_Exception();
          }
          if (searchpanel.bitmap != null)
          {
            throw new ExtCore_Exception();
          }
        }
        else
        {
          switch (searchpanel.intOper)
          {
            case 5996:
              break;
            case 6006:
              break;
            case 6003:
              throw new ExtCore_Exception();
            default:
              throw new ExtCore_Exception();
          }
        }

        if (searchpanel is ExtDesk_SearchGroup)
        {
          ((ExtDesk_SearchGroup)searchpanel).Verify();
        }
        else if (searchpanel is ExtDesk_SearchUnit)
        {
        }
        else
        {
          throw new ExtCore_Exception();
        }
      }
    }
  }
}
