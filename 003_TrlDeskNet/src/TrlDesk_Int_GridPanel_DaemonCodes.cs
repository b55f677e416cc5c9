/*
 * Grid plus side edit panel for e-mail daemon codes belonging to one internal domain. The base
 * grid panel supplies sqltable, which PrepareTable casts to the daemon code table. PrepareGrid and
 * PreparePanel then bind columns and editors to that table, so the cast must happen first. New
 * rows take their domain id from the domain table passed in through SpecifyAdditionalTables, and
 * the current time as their creation date.
 */
using System;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet {
  public class TrlDesk_Int_GridPanel_DaemonCodes : TrlDesk_GridPanel {
    public TrlCore_SqlTable_EmailDaemonCode sqldaemoncode;
    public TrlCore_SqlTable_EmailDomainInternal sqldomain;
    public TrlDesk_Int_GridPanel_DaemonCodes(TrlCore_Context context)
        : base(context) {
      this.ShowButtonPrint = false;
      this.ShowButtonExport = false;
      this.DeleteMessage = "Selected item will be deleted.";
    }

    public override void ActionNew_SqlTable() {
      // sqldomain must already have been supplied by SpecifyAdditionalTables and be positioned on
      // the owning domain. Its current DomainId is copied as is.
      sqldaemoncode.DomainId.Data = sqldomain.DomainId.Data;
      sqldaemoncode.DateCreated.Data = DateTime.Now;
    }

    ExtDesk_DateTimePicker ctlDateCreated;
    ExtDesk_ComboBox ctlCodeBox;
    ExtDesk_ComboBox ctlActionCode;
    public override void PrepareGrid() {
      Datagridunit.CreateLinkColumn(sqldaemoncode.DaemonCodeId,
          "ID", 35);
      Datagridunit.CreateLinkColumn(sqldaemoncode.DaemonCodes,
          "Daemon Code", 55);
      Datagridunit.CreateTextBoxColumn(sqldaemoncode.ActionToDoId,
          "Action ToDo", 75);
      Datagridunit.CreateTextBoxColumn(sqldaemoncode.DescriptionShort,
          "Short Description", 300);
      Datagridunit.CreateTextBoxColumn_Date(sqldaemoncode.DateCreated,
          "Date Created");
    }

    public override void PreparePanel() {
      PanelEdit.Visible = true;
      PanelEdit.Width = 320;
      ExtDesk_Layout layout = this.Layout_Ext_GridPanel;
      layout.intLabelWidth = 90;
      // Initializing stays true while the editors are created and bound, and is cleared only after
      // BindDisplay fills them from the current row.
      layout.Initializing = true;
      layout.y += 5;
      ctlActionCode = layout.CreateComboBox("Action ToDo", 210,
          210, sqldaemoncode.ActionToDoId, true);
      // Action codes are stored as the integers 0 to 3 given beside each label.
      ctlActionCode.Add("No Action", 0);
      ctlActionCode.Add("Bounced", 1);
      ctlActionCode.Add("Rejected Spam", 2);
      ctlActionCode.Add("Rejected Relay Denied", 3);
      ctlCodeBox = layout.CreateComboBox("Daemon Code", 210,
          210, sqldaemoncode.DaemonCodes, true);
      // DropDown style lets the user type a code that is not in the list. The blank first entry
      // allows an empty code, and each entry stores the same string it shows.
      ctlCodeBox.DropDownStyle = ComboBoxStyle.DropDown;
      ctlCodeBox.Add("", "");
      ctlCodeBox.Add("4.0.0", "4.0.0");
      ctlCodeBox.Add("4.1.1", "4.1.1");
      ctlCodeBox.Add("4.1.7", "4.1.7");
      ctlCodeBox.Add("4.1.8", "4.1.8");
      ctlCodeBox.Add("4.2.0", "4.2.0");
      ctlCodeBox.Add("4.2.1", "4.2.1");
      ctlCodeBox.Add("4.2.2", "4.2.2");
      ctlCodeBox.Add("4.3.0", "4.3.0");
      ctlCodeBox.Add("4.3.2", "4.3.2");
      ctlCodeBox.Add("4.3.5", "4.3.5");
      ctlCodeBox.Add("4.4.7", "4.4.7");
      ctlCodeBox.Add("4.7.1", "4.7.1");
      ctlCodeBox.Add("5.0.0", "5.0.0");
      ctlCodeBox.Add("5.1.0", "5.1.0");
      ctlCodeBox.Add("5.1.1", "5.1.1");
      ctlCodeBox.Add("5.1.2", "5.1.2");
      ctlCodeBox.Add("5.1.3", "5.1.3");
      ctlCodeBox.Add("5.1.6", "5.1.6");
      ctlCodeBox.Add("5.1.8", "5.1.8");
      ctlCodeBox.Add("5.2.0", "5.2.0");
      ctlCodeBox.Add("5.2.1", "5.2.1");
      ctlCodeBox.Add("5.2.2", "5.2.2");
      ctlCodeBox.Add("5.3.0", "5.3.0");
      ctlCodeBox.Add("5.3.2", "5.3.2");
      ctlCodeBox.Add("5.3.5", "5.3.5");
      ctlCodeBox.Add("5.4.0", "5.4.0");
      ctlCodeBox.Add("5.4.1", "5.4.1");
      ctlCodeBox.Add("5.5.0", "5.5.0");
      ctlCodeBox.Add("5.5.4", "5.5.4");
      ctlCodeBox.Add("5.6.0", "5.6.0");
      ctlCodeBox.Add("5.7.0", "5.7.0");
      ctlCodeBox.Add("5.7.1", "5.7.1");
      ctlCodeBox.Add("5.7.3", "5.7.3");

      ctlDateCreated = layout.CreateDateTimePicker("Date Created", 210,
          sqldaemoncode.DateCreated, true);
      ctlDateCreated.ShowCheckBox = false;
      layout.CreateTextBox("Desc, Full", 210, sqldaemoncode.DescriptionFull, true);
      layout.CreateTextBox("Desc, Short", 210, sqldaemoncode.DescriptionShort, true);
      this.Layout_Ext_GridPanel.BindDisplay();
      layout.Initializing = false;
    }

    public override void PrepareTable() {
      // Throws InvalidCastException if sqltable holds a different table type.
      sqldaemoncode = (TrlCore_SqlTable_EmailDaemonCode) this.sqltable;
    }

    public void SpecifyAdditionalTables(
        TrlCore_SqlTable_EmailDomainInternal sqldomaininternal) {
      // Only stores the reference; nothing is loaded here.
      sqldomain = sqldomaininternal;
    }
  }
}
