/*
 * Builds the user search screen as an ExtDesk_Search bound to the user table held in sqluser.
 * PrepareControls adds a favorites page, a General page, an Attribute page, and column and SQL
 * pages, all against that one table. The Attribute page is wired to the user attribute and
 * assignment tables. CreateNewInstance copies sqluser and searchrootMaster into a fresh search
 * before preparing it. Initial focus goes to a control of the General unit, which exists only once
 * PrepareControls has built it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using ExtCore;

namespace ExtDeskNet
  {
  public class ExtDesk_Search_User : ExtDesk_Search
    {
    public ExtDesk_SearchUnit_Attribute SearchUnitAttribute;
    public ExtDesk_SearchUnit_User_General SearchUnitUserGeneral;
    public ExtCore.ExtCore_SqlTable_User sqluser;
    //------------------------------------------------------------------
    public ExtDesk_Search_User(ExtCore_Context context) : base(context)
      {
      }
    public override ExtDesk_Search CreateNewInstance()
      {
      // Both fields are copied before Prepare is called, so the new instance prepares against the
      // same user table and master root as this one.
      ExtDesk_Search_User newsearch = new ExtDesk_Search_User(context);
      newsearch.sqluser = sqluser;
      newsearch.searchrootMaster = searchrootMaster;
      newsearch.Prepare();
      return newsearch;
      }

    public override int GetClassId()
      {
      return 16775;
      }
    /// <summary>
    /// Page order matters here: favorites first, then General, Attribute, column and SQL pages,
    /// each created with a null tab control.
    /// </summary>
    public override void PrepareControls()
      {
      ExtCore.ExtCore_SqlTable_UserAttribute sqltableAttr = context.global.GetUserAttributes();
      ExtCore.ExtCore_SqlTable_UserAttributeAssignment sqltableAssignment = new ExtCore.ExtCore_SqlTable_UserAttributeAssignment(context);

      CreateFavoritesPage(sqluser);

      SearchUnitUserGeneral = new ExtDesk_SearchUnit_User_General(context, sqluser);

      // Only the General page result is kept as SelectedTab, so it is the tab shown first.
      SelectedTab = (TabPage)CreateSearchPage((ExtDesk_TabControl)null, "General", SearchUnitUserGeneral);      

      // The attribute unit needs its group table, the two group column names, and the key, parent,
      // name and folder descriptors of the attribute table before its page is created.
      SearchUnitAttribute = new ExtDesk_SearchUnit_Attribute(context, sqluser);
      SearchUnitAttribute.GroupTableName = ExtCore_TableNames.UserAttributeAssignment;
      SearchUnitAttribute.GroupColumnName_IdentityId = "CL009169";
      SearchUnitAttribute.GroupColumnName_GroupId = "CL009170";
      SearchUnitAttribute.GroupDescription = "Attributes";
      SearchUnitAttribute.sqltableAttr = sqltableAttr;
      SearchUnitAttribute.sqltableAttrAssignment = sqltableAssignment;
      SearchUnitAttribute.DescKey = sqltableAttr.AttributeKey;
      SearchUnitAttribute.DescParentKey = sqltableAttr.ParentKey;
      SearchUnitAttribute.DescName = sqltableAttr.Name;
      SearchUnitAttribute.DescIsFolder = sqltableAttr.IsFolder;
      SearchUnitAttribute.Icon = ExtDesk_Icon.user_properties24;
      CreateSearchPage((ExtDesk_TabControl)null, "Attribute", SearchUnitAttribute);

      CreateSearchPage_Column(sqluser);
      CreateSearchPage_SQL(sqluser);
      }
    public override Control SpecifyInitialFocus()
      {
      // Relies on PrepareControls having run, since SearchUnitUserGeneral is only assigned there.
      return SearchUnitUserGeneral.ctlLogonUserID;
      }
    }
  }
