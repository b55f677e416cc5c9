/*
 * Fills a combo box with task recurrence cycles through a static helper. The entries are a fixed
 * list of six labels in order of cycle length, each paired with a numeric value. The global
 * context's recurrence cycle query runs before they are added.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_TaskRecurrenceCycle : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_TaskRecurrenceCycle (TrlCore_Context context, TrlCore_SqlTable_TaskRecurrenceCycle sqltaskrecurrencecycle) : base (context, sqltaskrecurrencecycle)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_TaskRecurrenceCycle sqltaskrecurrencecycle => (TrlCore_SqlTable_TaskRecurrenceCycle)sqltable;

    public static void LoadComboBox (TrlCore_Context context, ExtDesk_ComboBox combobox)
    {
      TrlCore_SqlTable_TaskRecurrenceCycle sqltask;

      // query the db to list types

      sqltask = context.global.GetTaskRecurrenceCycles ();

      // fill the combo box

      combobox.Add ("Daily", 49751);
      combobox.Add ("Weekly", 49752);
      combobox.Add ("Monthly", 49753);
      combobox.Add ("Quarterly", 49754);
      combobox.Add ("Semi-yearly", 57463);
      combobox.Add ("Yearly", 49755);
    }
  }
}
