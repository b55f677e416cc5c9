/*
 * Static helpers that tie an ExtCore_SqlTable to the desktop search UI and build SQL filter text
 * from form controls. GetSearchUnit resolves which search a table uses, and GetSearchRoot wraps
 * that unit in a master search root and prepares it in a fixed order. The SetWhere overloads and
 * the date range helper produce WHERE fragments, joined with StringFromAnd. SqlLoadUsingDialog
 * runs a modal load dialog for a table.
 */
using System.Windows.Forms;
using System.Data.OleDb;

using ExtCore;

namespace ExtDeskNet
  {
  public static class ExtDesk_SqlTable
    {
    public static void   EnsureSelected_Checkbox(ExtCore.ExtCore_SqlTable sqltable,ExtCore_DescObj descobj,ExtDesk_CheckBox checkbox)
      {
      // An unchecked box leaves the table's selection untouched; EnsureSelected is called only
      // when it is checked.
      if(checkbox.Checked == false) return;
      sqltable.EnsureSelected(descobj);
      }
    public static ExtDesk_SearchRoot GetSearchRoot(this ExtCore_SqlTable sqltable)
      {
      // For now we only support tables which have only one table that holds all of the data.
      // We also do not support search inheritance.      
      ExtDesk_SearchRoot searchroot;
      // Returns null when the table has no usable search.
      ExtDesk_SearchUnit searchunit = sqltable.GetSearchUnit();
      if(searchunit == null) return null;

      searchroot = new ExtDesk_SearchRoot(sqltable.context, searchunit);
      searchroot.IsMasterRoot = true;
      searchroot.searchunitOriginal = searchunit;
      searchroot.AddSearchPanel(searchunit);
      // The master root is assigned and Prepare run twice, with the root set again before the
      // second call, then the unit is prepared and enabled.
      searchunit.search.searchrootMaster = searchroot;
      searchunit.search.Prepare();
      searchunit.search.searchrootMaster = searchroot;// The last Prepare() resets searchrootMaster in the ExtDesk_Search instance.
      searchunit.search.Prepare();
      searchunit.Prepare();
      searchunit.SetEnabledStatus();
      // The optional callback gets the search after enabled status is set and before
      // Prepare_After, so initial values are in place before the final preparation step.
      if(sqltable.EventHandler_SetInitialSearchValues != null) sqltable.EventHandler_SetInitialSearchValues.Invoke(searchunit.search);
      searchunit.Prepare_After();
      searchunit.UnitBuilt = true;
      return searchroot;
      }
    public static ExtDesk_SearchUnit GetSearchUnit(this ExtCore_SqlTable sqltable)
      {
      // Note that this returns the ExtDesk_SearchUnit of the ExtDesk_Search.

      // If this is called it does not mean that the form is showing.
      ExtDesk_Search search;
      // Resolution order: an existing sqltable.search wins. Otherwise UseGenericSearch forces a
      // generic search; else GetSearch is tried, falling back to a generic search only if
      // UseGenericSearchIfNeeded is set, and null otherwise. A search built here is not stored
      // back on the table.
      if(sqltable.search == null)
        {
        if(sqltable.UseGenericSearch)
          {
          search = new ExtDesk_Search_Generic(sqltable.context);
          ((ExtDesk_Search_Generic)search).sqltable = sqltable;
          }
        else
          {
          search = (ExtDesk_Search)sqltable.GetSearch();
          if(search == null)
            {
            if(sqltable.UseGenericSearchIfNeeded)
              {
              search = new ExtDesk_Search_Generic(sqltable.context);
              ((ExtDesk_Search_Generic)search).sqltable = sqltable;
              }
            else return null;
            }
          }
        }
      else
        {
        search = (ExtDesk_Search)sqltable.search;
        }

      return search.GetSearchUnit();
      }

    public static void SetWhere(ExtCore_Context context, string strColumn, ExtDesk_TextBox textbox, ref string strWork, ref bool flgQualify)
      {
      // A null or empty box leaves strWork and flgQualify unchanged, so flgQualify is only ever
      // set to true, never reset.
      if(textbox == null) return;
      if(textbox.Text == "") return;
      // Appending % to the text makes this a prefix match: text Sm with LIKE matches values
      // starting with Sm.
      string strNew = ExtCore_SqlTable.StringFromRelation(context, strColumn, " LIKE ", textbox.Text + "%");
      strWork = ExtCore_SqlTable.StringFromAnd(context, strWork, strNew);
      flgQualify = true;
      }
    public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, ExtDesk_TextBox textbox, ref string strWork, ref bool flgQualify)
      {
      // Same as the column overload, using the descriptor's SQL column name.
      SetWhere(context, descobj.SqlColName, textbox, ref strWork, ref flgQualify);
      }
    public static void SqlLoadUsingDialog(ExtCore_Context context, ExtCore_SqlTable sqltable, ExtCore_SqlConn sqlconn)
      {
      ExtDesk_Compact_LoadTable loader = new ExtDesk_Compact_LoadTable(context, sqltable.panelformOwner_Actual);
      loader.Text = "Load Data";
      loader.sqltable = sqltable;

      // Resources are freed only after the modal dialog returns.
      loader.LaunchAsModalDialog();
      loader.FreeResources();

      }
    public static string StringFromDatePickerRange_Core(ExtCore.ExtCore_Context context, ExtCore.ExtCore_DescDateTime descdatetime, ExtDesk_DateTimePicker datetimepickerBase, ExtDesk_DateTimePicker datetimepickerLimit)
      {
      ExtCore.ExtCore_SqlTable sqltable = descdatetime.OwnerTable;
      string strBase = "";
      // Each bound applies only if its picker is checked; values are written as MM/dd/yyyy
      // HH:mm:ss and wrapped by the owning table's WrapDate.
      if(datetimepickerBase.Checked) strBase = descdatetime.SqlColName + ">=" + sqltable.WrapDate(datetimepickerBase.Value.ToString("MM/dd/yyyy HH:mm:ss"));

      string strLimit = "";
      if(datetimepickerLimit.Checked) strLimit = descdatetime.SqlColName + "<=" + sqltable.WrapDate(datetimepickerLimit.Value.ToString("MM/dd/yyyy HH:mm:ss"));

      string strCompound = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strBase, strLimit);
      // Empty result when StringFromAnd yields nothing, otherwise the range is parenthesized so it
      // combines as one term.
      if(strCompound == "") return "";

      strCompound = "(" + strCompound + ")";
      return strCompound;
      }
    }
  }
