/*
 * Supplies two static helpers that list the same four task statuses, created, started, completed
 * and canceled, with identical values: one fills a checked list panel and one a combo box. Keep
 * the two lists in step when a status is added or its value changes.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_TaskStatus : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_TaskStatus (TrlCore_Context context, TrlCore_SqlTable_TaskStatus sqltaskstatus) : base (context, sqltaskstatus)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_TaskStatus sqltaskstatus => (TrlCore_SqlTable_TaskStatus)sqltable;

    public static void LoadCheckedListPanel (TrlCore_Context context, ExtDesk_CheckedListPanel checkedlistpanel)
    {
      // fill the checked list panel

      checkedlistpanel.AddFull ("Created", 21672, false);
      checkedlistpanel.AddFull ("Started", 21673, false);
      checkedlistpanel.AddFull ("Completed", 21675, false);
      checkedlistpanel.AddFull ("Canceled", 22103, false);
    }

    public static void LoadComboBox (TrlCore_Context context, ExtDesk_ComboBox combobox)
    {
      // fill the combo box

      combobox.Add ("Created", 21672);
      combobox.Add ("Started", 21673);
      combobox.Add ("Completed", 21675);
      combobox.Add ("Canceled", 22103);
    }
  }
}
