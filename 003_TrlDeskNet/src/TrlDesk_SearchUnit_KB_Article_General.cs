/*
 * Builds the WHERE fragment for a knowledge-base article search. A search term can be matched
 * against any checked mix of title, keyword and text columns, with optional created and updated
 * date bounds added. The term matches are joined with OR into one parenthesized group. A keyword
 * exclusion and the date bounds are then ANDed onto that group. GetSql_Common runs only when a
 * term condition was built. Prepare must run first, and the help-panel checkbox exists only in
 * developer sessions.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_KB_Article_General : TrlDesk_SearchUnit
    {
    public ExtDesk_DateTimePicker ctlDateCreatedBegin;
    public ExtDesk_DateTimePicker ctlDateCreatedEnd;
    public ExtDesk_DateTimePicker ctlDateUpdatedBegin;
    public ExtDesk_DateTimePicker ctlDateUpdatedEnd;
    public ExtDesk_CheckBox ctl_CheckBox_Title;
    public ExtDesk_CheckBox ctl_CheckBox_Keyword;
    public ExtDesk_CheckBox ctl_CheckBox_Text;
    public ExtDesk_CheckBox ctlIncludeHelpPanels;
    public ExtDesk_Label ctlWarning;
    public ExtDesk_TextBox ctlSearchTerm;
    public ExtDesk_TextBox ctlKeyword;
    public ExtCore_SqlTable_KB_Article sqlkb_article;

    public TrlDesk_SearchUnit_KB_Article_General(TrlCore_Context context, ExtCore_SqlTable_KB_Article sqlkb_article) : base(context)
      {
      this.sqlkb_article = sqlkb_article;
      SearchPanelTypeId = 17592;
      SetWidth(562);
      }

    public override void Clear()
      {
      base.Clear();
      }

    public override ExtDesk_SearchUnit CreateNewInstance()
      {
      ExtDesk_SearchUnit searchtray = new TrlDesk_SearchUnit_KB_Article_General(context, sqlkb_article);
      return searchtray;
      }

    public override string GetSql()
      {
      string where_temp = "";
      string where_title = "";
      string where_keywords = "";
      string where_text = "";
      string sqldate;
      string subwhere_toggle = "";
      string subwhere_search = "";
      // Passed by ref to SetWhere together with each column's string. It later decides whether
      // GetSql_Common runs.
      bool singlesearch = false;

      // Get Search Box

      if (ctlSearchTerm.Text.Trim() != "")
        {
        if (ctl_CheckBox_Title.Checked)
          ExtCore_SqlTable.SetWhere(context, ctlSearchTerm.GetSql("CL043951"), ref where_title, ref singlesearch);
        if (ctl_CheckBox_Keyword.Checked)
          ExtCore_SqlTable.SetWhere(context, ctlSearchTerm.GetSql("CL006004"), ref where_keywords, ref singlesearch);
        if (ctl_CheckBox_Text.Checked)
          ExtCore_SqlTable.SetWhere(context, ctlSearchTerm.GetSql("CL043949"), ref where_text, ref singlesearch);

        if (where_title != "")
          {
          // Inserting % after LIKE ' puts a leading wildcard on the pattern, so the term can match
          // after any leading text, not only at the start.
          subwhere_search = where_title.Replace("LIKE '", "LIKE '%");
          // Console traces of the OR group as each part is added.
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " >>> 1 >>> " + subwhere_search);

          if (where_keywords != "")
            subwhere_search = subwhere_search + " OR " + where_keywords.Replace("LIKE '", "LIKE '%");
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " >>> 2 >>> " + subwhere_search);

          if (where_text != "")
            subwhere_search = subwhere_search + " OR " + where_text.Replace("LIKE '", "LIKE '%");
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " >>> 3 >>> " + subwhere_search);
          }

        else
          {
          // Without a title condition, keywords lead and text is appended. When only the text
          // column gave a condition, it is used as is, without the added leading wildcard.
          if (where_keywords != "")
            {
            subwhere_search = where_keywords.Replace("LIKE '", "LIKE '%");
            if (where_text != "")
              subwhere_search = subwhere_search + " OR " + where_text.Replace("LIKE '", "LIKE '%");
            }
          else
            subwhere_search = where_text;
          }
        }

      // The parentheses keep the ORs together when ANDs are appended. For example, title OR
      // keyword then becomes (title OR keyword) AND toggle.
      if (subwhere_search != "")
        subwhere_search = "(" + subwhere_search + ")";

      // Apply toggle buttons
      // Include button

      bool showdevitems = false; // Add a false variable for use as a toggle later

      // The Developer test comes first because ctlIncludeHelpPanels is only created for
      // developers. For anyone else it is null and must not be read.
      if (context.global.Developer)
        {
        if (ctlIncludeHelpPanels.Checked)
          showdevitems = true;
        }

      if (!showdevitems)
        {
        // Unless the developer box is checked, rows whose Keywords match the _TY% pattern are
        // excluded.
        subwhere_toggle = ExtCore_SqlTable.StringFromRelation(context, sqlkb_article.Keywords, " NOT LIKE ", "_TY%");
        subwhere_search = ExtCore_SqlTable.StringFromAnd(context, subwhere_search, subwhere_toggle);
        }

      // Get Date Created

      if (ctlDateCreatedBegin.Checked)
        {
        // Each begin date gets 00:00:00 and each end date 23:59:59, both in MM/dd/yyyy form and
        // wrapped by the table. A begin and end on the same day therefore cover that whole day.
        sqldate = sqlkb_article.WrapDate(ctlDateCreatedBegin.Value.ToString("MM/dd/yyyy") + " 00:00:00");
        where_temp = ExtCore_SqlTable.StringFromRelation(context, "CL049784", " >= ", sqldate, false);
        subwhere_search = ExtCore_SqlTable.StringFromAnd(context, subwhere_search, where_temp);
        }

      if (ctlDateCreatedEnd.Checked)
        {
        sqldate = sqlkb_article.WrapDate(ctlDateCreatedEnd.Value.ToString("MM/dd/yyyy") + " 23:59:59");
        where_temp = ExtCore_SqlTable.StringFromRelation(context, "CL049784", " <= ", sqldate, false);
        subwhere_search = ExtCore_SqlTable.StringFromAnd(context, subwhere_search, where_temp);
        }

      // Get Date Updated

      if (ctlDateUpdatedBegin.Checked)
        {
        // Same bounds as above, applied to the CL043947 column instead of CL049784.
        sqldate = sqlkb_article.WrapDate(ctlDateUpdatedBegin.Value.ToString("MM/dd/yyyy") + " 00:00:00");
        where_temp = ExtCore_SqlTable.StringFromRelation(context, "CL043947", " >= ", sqldate, false);
        subwhere_search = ExtCore_SqlTable.StringFromAnd(context, subwhere_search, where_temp);
        }

      if (ctlDateUpdatedEnd.Checked)
        {
        sqldate = sqlkb_article.WrapDate(ctlDateUpdatedEnd.Value.ToString("MM/dd/yyyy") + " 23:59:59");
        where_temp = ExtCore_SqlTable.StringFromRelation(context, "CL043947", " <= ", sqldate, false);
        subwhere_search = ExtCore_SqlTable.StringFromAnd(context, subwhere_search, where_temp);
        }

      // When only dates or the toggle were set, singlesearch stays false and GetSql_Common is
      // skipped.
      if (singlesearch)
        subwhere_search = GetSql_Common(subwhere_search);
      // Almost always true for non-developers, since the keyword exclusion is always added for
      // them.
      if (subwhere_search != "")
        sqlkb_article.UsedInSQLWhere = true;
      return subwhere_search;
      }

    public override void Prepare()
      {
      ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);
      layout.OpenColumn();

      ctl_CheckBox_Title = layout.CreateCheckBox("Search Title", 165);
      // Title and keyword start checked without raising events. Text starts unchecked, next to the
      // slowness warning.
      ctl_CheckBox_Title.SetCheckedWithoutFiringEvents(true);
      ctl_CheckBox_Keyword = layout.CreateCheckBox("Search Keyword(s)", 165);
      ctl_CheckBox_Keyword.SetCheckedWithoutFiringEvents(true);
      ctl_CheckBox_Text = layout.CreateCheckBox("Search Article Text", 165);
      ctlWarning = layout.CreateLabel("Warning - searching by article text may be slow!", 165, 40);

      layout.CloseColumn();
      layout.OpenColumn();

      // These small y offsets line the text box and pickers up with the checkbox column.
      layout.y = layout.y + 3;
      ctlSearchTerm = layout.CreateTextBox("Search for: ", 70, 255, 255);
      layout.y = layout.y + 3;
      ctlDateCreatedBegin = layout.CreateDateTimePicker("Created: ", 70, 111, false);
      // Each picker starts unchecked, so no date bound applies until the user ticks one.
      ctlDateCreatedBegin.Checked = false;
      ctlDateCreatedEnd = layout.CreateDateTimePicker(" ...to", 30, 111);
      ctlDateCreatedEnd.Checked = false;
      layout.y = layout.y + 3;
      ctlDateUpdatedBegin = layout.CreateDateTimePicker("Updated: ", 70, 111, false);
      ctlDateUpdatedBegin.Checked = false;
      ctlDateUpdatedEnd = layout.CreateDateTimePicker(" ...to", 30, 111);
      ctlDateUpdatedEnd.Checked = false;

      // Developer Options Checkbox
      if (context.global.Developer)
        ctlIncludeHelpPanels = layout.CreateCheckBox("[Internal] Include help panels", 250);

      layout.CloseColumn();

      Prepare_Epilog();
      }
    }
  }
