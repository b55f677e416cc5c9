/*
 * Hosts a tab control of search pages whose combined output is a SQL WHERE fragment for one table.
 * Subclasses override PrepareControls to add pages through the CreateSearchPage family, and
 * Prepare runs that override only once. Prepare and every page-building method throw while
 * searchrootMaster is null, so it must be assigned first. Each page holds either a search unit
 * inside its own search root or a nested ExtDesk_Search, and the master root is copied onto every
 * page, unit and nested search. GetSql, Clear, Refresh, SetInitialSql, the icon calls and the
 * chainback calls each walk the tab pages in order and delegate to them. HideInactivePages and
 * ShowInactivePages take the page set out of Controls and put it back.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;
using FontStyle = System.Drawing.FontStyle;

namespace ExtDeskNet
{
    public class ExtDesk_Search : ExtDesk_TabControl
    {
        /// <summary>
        /// Set by Prepare after PrepareControls returns. A later Prepare call then returns at once,
        /// so each instance builds its pages only once.
        /// </summary>
        public bool PrepareCompleted;
        /// <summary>
        /// When false, CreateFavoritesPage, CreateSearchPage_Column and CreateSearchPage_SQL add
        /// nothing, and only the pages a subclass creates directly remain.
        /// </summary>
        public bool IncludeGenericSearchUnits = true;
        /// <summary>
        /// Optional transform that GetSql applies to the combined WHERE text, but only when that
        /// text is not empty.
        /// </summary>
        public ExtCore.ExtCore_Delegate_ReplaceString WrapSql;
        /// <summary>
        /// Shared root copied onto every page, unit and nested search this control creates. It must
        /// be assigned before Prepare or any page-creating method is called, because those throw
        /// when it is null.
        /// </summary>
        public ExtDesk_SearchRoot searchrootMaster;
        public ExtDesk_SearchUnit_BadReference searchunitbadreference;
        public ExtDesk_SearchUnit_Column searchunitcolumn;
        /// <summary>
        /// Holds the favorites unit from the most recent CreateFavoritesPage call that passed the
        /// IncludeGenericSearchUnits check.
        /// </summary>
        public ExtDesk_SearchUnit_Favorite searchunitfavorite;
        /// <summary>
        /// Set only by CreateSearchPage_SQL. IsCustomSqlPresent reads it to tell whether the user
        /// typed extra SQL.
        /// </summary>
        public ExtDesk_SearchUnit_SQL searchunitsql;
        //=============================================================================================================================
        public ExtDesk_Search(ExtCore.ExtCore_Context context) : base(context)
        {
            DataPresentSupport = true;
        }
        //=============================================================================================================================
        public virtual void Clear()
        {
            // Every tab page is cast to ExtDesk_SearchPage here and in the other page loops. Any
            // other page type causes an InvalidCastException.
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)GetPage(i);
                sp.Clear();
            }
        }
        //=============================================================================================================================
        public void CreateFavoritesPage(ExtCore.ExtCore_SqlTable sqltable)
        {
            // By default the favorites unit is not built now but on its first paint; see the
            // DeferPrepare branch in CreateSearchPage.
            CreateFavoritesPage(sqltable, true);
        }
        //=============================================================================================================================
        public void CreateFavoritesPage(ExtCore.ExtCore_SqlTable sqltable, bool flgDeferPrepare)
        {
            if (IncludeGenericSearchUnits)
            {
                searchunitfavorite = new ExtDesk_SearchUnit_Favorite(context, sqltable);
                // DeferPrepare selects the CreateSearchPage branch. A deferred unit registers
                // Prepare_WhenFirstPainted instead of being prepared immediately.
                searchunitfavorite.DeferPrepare = flgDeferPrepare;
                // Passing null as the tab control makes CreateSearchPage add the page to this
                // control.
                CreateSearchPage(null, "Favorites", searchunitfavorite);
            }
        }
        //=============================================================================================================================
        public virtual ExtDesk_Search CreateNewInstance()
        {
            // GetNewInstance supplies a new object cast to ExtDesk_Search. The master root is
            // copied before Prepare is called, because Prepare throws without it.
            ExtDesk_Search search = (ExtDesk_Search)ExtCore.ExtCore_Util.GetNewInstance(context, this);
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchGroupPage(ExtDesk_TabControl tabcontrol, string strHeading, ExtDesk_Search search)
        {
            // Null means this control. The page takes its size and panel design settings from that
            // target's client area.
            if (tabcontrol == null) tabcontrol = this;
            ExtDesk_SearchPage sp = new ExtDesk_SearchPage(context, strHeading);
            sp.Width = tabcontrol.ClientSize.Width;
            sp.Height = tabcontrol.ClientSize.Height;
            sp.DesignAsPanel = tabcontrol.DesignAsPanel;
            sp.PanelForm = tabcontrol.PanelForm;
            Controls.Add(sp);
            // The nested search is inset 4 pixels from the top and 6 from the left. Its width
            // shrinks by 12 and its height by its top plus 6, and it is anchored on all sides so
            // it follows the page. For a 400 by 300 client area the result is 388 by 290.
            search.Top = 4;
            search.Left = 6;
            search.Width = sp.ClientSize.Width - 12;
            search.Height = sp.ClientSize.Height - search.Top - 6;
            search.AnchorAllSides();
            search.Alignment = TabAlignment.Top;
            sp.Controls.Add(search);
            sp.search = search;
            if (searchrootMaster == null)
                throw new ExtCore.ExtCore_Exception(null);
            // The nested search needs the master root before its own Prepare, and the page keeps a
            // reference to the same root.
            search.searchrootMaster = searchrootMaster;
            sp.searchrootMaster = searchrootMaster;
            // Builds the nested search's pages. The call returns immediately if that search is
            // already prepared.
            search.Prepare();
            return (sp);
        }
        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchGroupPage_SmartLabel(ExtDesk_TabControl tabcontrol, 
                                                                    ExtCore.ExtCore_SmartLabel smartLabel, 
                                                                    ExtDesk_Search search)
        {
            // The page is always built in this control and headed with the label text, then the
            // label and a new context menu are attached to it.
            ExtDesk_SearchPage sp =CreateSearchGroupPage(null, smartLabel.Label, search);
            sp.SmartLabel = smartLabel;
            sp.SetContextMenuStrip(new ExtDesk_ContextMenuStrip(context));
            // Only editable labels get the rename entry, which is wired to the page's
            // OnClickRenameSmartLabel.
            if (smartLabel.IsEditable)
                sp.ContextMenuStrip.CreateMenuItem("Rename Label...", null, sp.OnClickRenameSmartLabel);
            return sp;
        }
        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchPage(ExtDesk_TabControl tabcontrol, string strHeading, ExtDesk_SearchUnit searchunit)
        {
            return (CreateSearchPage(tabcontrol, strHeading, searchunit, null));
        }
        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchPage(ExtDesk_TabControl tabcontrol, string strHeading, ExtDesk_SearchUnit searchunit, string strIncl)
        {
            // Null means this control. Unlike the group-page path, this page is added to the tab
            // control that was passed in.
            if (tabcontrol == null) tabcontrol = this;
            ExtDesk_SearchPage sp = new ExtDesk_SearchPage(context, strHeading);
            sp.Width = tabcontrol.ClientSize.Width;
            sp.Height = tabcontrol.ClientSize.Height;
            sp.DesignAsPanel = tabcontrol.DesignAsPanel;
            sp.PanelForm = tabcontrol.PanelForm;
            tabcontrol.Controls.Add(sp);
            // The unit supplies its own search root, which fills the page and links back to the
            // unit through searchunitOriginal. Page, unit and root are then wired to each other
            // and to the master root.
            ExtDesk_SearchRoot searchroot = searchunit.GetSearchRoot();
            searchroot.searchunitOriginal = searchunit;
            searchroot.Size = sp.Size;
            searchroot.AnchorAllSides();
            sp.Controls.Add(searchroot);
            sp.searchroot = searchroot;
            searchunit.searchroot = searchroot;
            if (searchrootMaster == null)
                throw new ExtCore.ExtCore_Exception(null);
            sp.searchrootMaster = searchrootMaster;
            searchunit.searchrootMaster = searchrootMaster;
            searchroot.searchrootMaster = searchrootMaster;
            // A deferred unit is only positioned and titled here. Its controls are built through
            // the callback registered with RegisterBuildUnit, and UnitBuilt is not set on this
            // path.
            if (searchunit.DeferPrepare)
            {
                searchunit.Left = ExtDesk_SearchPage.MarginLeft;
                searchunit.Top = ExtDesk_SearchPage.MarginTop;
                searchunit.TabText = strHeading;
                searchunit.RegisterBuildUnit(searchunit.Prepare_WhenFirstPainted);
            }
            else
            {
                // On the immediate path, Prepare creates the controls before the unit is moved to
                // the page margins. Prepare_After then runs, and the unit is marked built last.
                searchunit.Prepare();
                searchunit.Left = ExtDesk_SearchPage.MarginLeft;
                searchunit.Top = ExtDesk_SearchPage.MarginTop;
                searchunit.TabText = strHeading;
                searchunit.Prepare_After();
                if (sp.searchrootMaster == null)
                    throw new ExtCore.ExtCore_Exception(null);
                searchunit.UnitBuilt = true;
            }
            return (sp);
        }

        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchPage(string strHeading, ExtDesk_SearchUnit searchunit, string strIncl)
        {
            // Same as the four-argument form, with this control as the target.
            ExtDesk_SearchPage sp = CreateSearchPage(this, strHeading, searchunit, strIncl);
            return (sp);
        }
        //=============================================================================================================================
        public ExtDesk_SearchPage CreateSearchPage(string strHeading)
        {
            // Creates an empty page with no unit and no nested search, sized to this control and
            // added to it, for the caller to fill.
            ExtDesk_SearchPage sp = new ExtDesk_SearchPage(context, strHeading);
            sp.Width = ClientSize.Width;
            sp.Height = ClientSize.Height;
            sp.DesignAsPanel = DesignAsPanel;
            sp.PanelForm = PanelForm;
            if (searchrootMaster == null)
                throw new ExtCore.ExtCore_Exception(null);
            sp.searchrootMaster = searchrootMaster;
            Controls.Add(sp);
            return (sp);
        }
        //=============================================================================================================================
        public void CreateSearchPage_Column(ExtCore.ExtCore_SqlTable sqltable)
        {
            // The nested internal search appears only for developers and only when generic units
            // are included.
            if (context.global.Developer && IncludeGenericSearchUnits)
                CreateSearchGroupPage(null, "Internal", new ExtDesk_Search_Internal(context, sqltable));
        }
        //=============================================================================================================================
        public void CreateSearchPage_SQL(ExtCore.ExtCore_SqlTable sqltable)
        {
            // Skipped unless the SQL search module is active and generic units are included. In
            // that case searchunitsql stays null and IsCustomSqlPresent returns false.
            if(context.global.SqlSearchModuleActive && IncludeGenericSearchUnits)
            {
                searchunitsql = new ExtDesk_SearchUnit_SQL(context, sqltable);
                CreateSearchPage(null, "SQL", searchunitsql);
            }
        }
        //=============================================================================================================================
        public virtual int GetClassId()
        {
            // Subclasses must override this. GetSearchUnit calls it, so GetSearchUnit throws when
            // run on the base class.
            throw new ExtCore.ExtCore_Exception(null);
        }
        //=============================================================================================================================
        public Size GetMaxSize()
        {
            // Width and height are maximised separately over all pages, so the result can pair one
            // page's width with another page's height.
            int intHeight = 0;
            int intWidth = 0;
            Size size;
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage searchpage = (ExtDesk_SearchPage)GetPage(i);
                size = searchpage.GetMaxSize();
                if (size.Width > intWidth) intWidth = size.Width;
                if (size.Height > intHeight) intHeight = size.Height;
            }
            // Adds 5 pixels of width and 30 of height. Pages of 300 by 200 and 250 by 260 give 305
            // by 290, and no pages at all give 5 by 30.
            intWidth += 5;
            intHeight += 30;
            size = new Size(intWidth, intHeight);
            return (size);
        }
        //=============================================================================================================================
        public ExtDesk_SearchUnit GetSearchUnit()
        {
            // Wraps this whole search control as a single unit sized to fit its largest page. Its
            // type id comes from GetClassId, and it is marked built at once.
            ExtDesk_SearchUnit searchunit = new ExtDesk_SearchUnit(context);
            searchunit.Size = GetMaxSize();
            searchunit.DesignSize = searchunit.Size;
            searchunit.search = this;
            searchunit.Text = "ExtCore/SearchUnit";
            searchunit.TabText = "Global";
            searchunit.BorderStyle = BorderStyle.None;
            searchunit.AutoScroll = true;
            searchunit.SearchPanelTypeId = GetClassId();
            searchunit.UnitBuilt = true;
            return (searchunit);
        }
        //=============================================================================================================================
        public virtual string GetSql()
        {
            // Starts from an empty string and folds each page's SQL into it in tab order through
            // ExtCore_SqlTable.StringFromAnd.
            string strWhere = "";
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)TabPages[i];
                strWhere = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strWhere, sp.GetSql());
            }
            // Empty text is returned as is, so WrapSql never receives empty input.
            if (strWhere != "" && WrapSql != null)
                strWhere = WrapSql(strWhere);
            return (strWhere);
        }
        //=============================================================================================================================
        public override void HideInactivePages()
        {
            // The flag stops a repeat call from replacing the saved list with only the pages still
            // shown, which would lose the hidden ones.
            if (FlgInactivePagesHidden)
                return;
            // All pages are saved in tab order before Controls is cleared, so ShowInactivePages
            // can restore them.
            ArrayListPages = new ExtCore.ExtCore_ArrayList(context);
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)GetPage(i);
                ArrayListPages.Add(sp);
            }
            // Only active pages are added back, but every page is told to hide its own inactive
            // pages, whether or not it stays visible.
            Controls.Clear();
            for (int i = 0; i < ArrayListPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)ArrayListPages[i];
                if (sp.IsPageActive())
                    Controls.Add(sp);
                sp.HideInactivePages();
            }
            FlgInactivePagesHidden = true;
        }
        //=============================================================================================================================
        public bool IsCustomSqlPresent()
        {
            // Returns true only when the SQL unit exists and its GetSql returns non-empty text.
            if (searchunitsql == null) return (false);
            if (searchunitsql.GetSql() == "") return (false);
            return (true);
        }
        //=============================================================================================================================
        public void Prepare()
        {
            // Returns at once when already prepared, and checks the master root first because
            // every page-creating method needs it.
            if (PrepareCompleted) return;
            if (searchrootMaster == null)
                throw new ExtCore.ExtCore_Exception("searchrootMaster must be set before calling Prepare");
            try
            {
                PrepareControls();
            }
            catch (Exception)
            {
                throw;
            }
            // If PrepareControls throws, this flag stays false and a later Prepare call runs
            // PrepareControls again.
            PrepareCompleted = true;
        }
        //=============================================================================================================================
        public virtual void PrepareControls()
        {
        }
        //=============================================================================================================================
        public virtual void Refresh()
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)TabPages[i];
                sp.Refresh();
            }
        }
        //=============================================================================================================================
        public void SetInitialSql()
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)GetPage(i);
                sp.SetInitialSql();
            }
        }
        //=============================================================================================================================
        public virtual void SetSearchUnitChainback(ExtDesk_SearchUnit searchunitChainback)
        {
            // Passes the same chainback unit to every page.
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage search = (ExtDesk_SearchPage)TabPages[i];
                search.SetSearchUnitChainback(searchunitChainback);
            }
        }
        //=============================================================================================================================
        public bool SetTabPageIcons()
        {
            // SetIcon runs on every page, even after one has returned true. The result is true if
            // any page set an icon.
            bool icon = false;
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)TabPages[i];
                if(sp.SetIcon())
                        icon = true;
            }
            return icon;
        }
        //=============================================================================================================================
        public override void ShowInactivePages()
        {
            // Does nothing unless pages are hidden. Otherwise it re-adds the saved pages in their
            // original order and lets each one restore its own hidden pages.
            if (!FlgInactivePagesHidden)
                return;
            Controls.Clear();
            for (int i = 0; i < ArrayListPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)ArrayListPages[i];
                Controls.Add(sp);
                sp.ShowInactivePages();
            }
            FlgInactivePagesHidden = false;
        }
        //=============================================================================================================================
        public virtual Control SpecifyInitialFocus()
        {
            // The base search names no control for initial focus. Subclasses return a text box
            // from one of their units.
            return(null);
        }
        //=============================================================================================================================
        public virtual bool WillGenerateSql()
        {
            // Stops at the first page that will generate SQL. Returns false when there are no
            // pages or none of them will.
            for (int i = 0; i < TabPages.Count; i++)
            {
                ExtDesk_SearchPage sp = (ExtDesk_SearchPage)TabPages[i];
                if (sp.WillGenerateSql())
                    return true;
            }
            return false;
        } 
    }
}
