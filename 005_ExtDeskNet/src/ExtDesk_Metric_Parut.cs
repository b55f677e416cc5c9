/* ExtDesk_Compact_MetricRename */
/* ExtDesk_Compact_MetricSaveAs */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
namespace ExtDeskNet;
/// <summary>
/// Dialog that renames one metric configuration, given the list row that shows it and the table id
/// that scopes name uniqueness. On accept it writes the new name inside an audit transaction and
/// then updates the row's text in place.
/// </summary>
public class ExtDesk_Compact_MetricRename : ExtDesk_Panel_Process
{
    public ExtDesk_TextBox ctlMetricNameCurrent;
    public ExtDesk_TextBox ctlMetricNameNew;
    public int TableId;
    public ListViewItem Listviewitem;
    /// <summary>
    /// The row's Tag must hold the header id as a boxed int, because ActionProcess casts it
    /// directly. The caller must also set intTableID to the table whose configurations share a
    /// namespace.
    /// </summary>
    public ExtDesk_Compact_MetricRename(ExtCore.ExtCore_Context context, Control controlOwner, ListViewItem listviewitemParm, int intTableID)
        : base(context, controlOwner)
    {
        WindowId = 52813;
        WindowPreferenceVersion = 1;
        Listviewitem = listviewitemParm;
        TableId = intTableID;
        AutoAccept = true;
    }
    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
    {
        ExtCore.ExtCore_SqlConn sqlconn = null;
        string strtransaction;
		// Only trailing whitespace is trimmed, so "Q1 " becomes "Q1" for the checks, but leading
		// spaces are kept.
		string strNameNew = ctlMetricNameNew.Text.TrimEnd(new char[0]);
        if (strNameNew == "")
        {
			ExtDesk_Util.DisplayError("Please enter new name.");
            ctlMetricNameNew.Focus();
            return DialogResult.Abort;
        }
        // An exact match with the current name is treated as nothing to do: focus returns to the
        // box and the dialog stays open, with no message shown.
        if (strNameNew == ctlMetricNameCurrent.Text)
        {
            ctlMetricNameNew.Focus();
            return DialogResult.Abort;
        }
		var sqlmetricheader = new ExtCore.ExtCore_SqlTable_MetricHeader(context, context.global.sqldatabasePrimary);
		sqlmetricheader.SelectColumn(sqlmetricheader.Name);
		// A zero result from ReadConditional is treated as an existing configuration with that
		// name in this table. A change of case only, such as "Sales" to "SALES", skips the lookup,
		// since that existing row is the one being renamed.
		if (strNameNew.ToLower() != ctlMetricNameCurrent.Text.ToLower() && sqlmetricheader.ReadConditional(null, TableId, strNameNew) == 0)
        {
            ExtDesk_Util.DisplayError("A metric configuration named \"" + strNameNew + "\" already exists.  Please choose another name.");
            return DialogResult.Abort;
        }
        // A Tag that is not an int throws InvalidCastException here, before any transaction is
        // opened.
        int unique = (int)Listviewitem.Tag;
        strtransaction = "Rename Metric Configuration: " + Listviewitem.Text + " -> " + ctlMetricNameNew.Text;
        // The audit transaction must be opened first so that BeginAuditTran fills sqlconn and the
        // update below runs inside it. Without it, SqlUpdate would get a null connection.
        sqlmetricheader.BeginAuditTran(ref sqlconn, 14964, unique, strtransaction);
        sqlmetricheader.Name.Text = ctlMetricNameNew.Text;
        sqlmetricheader.SqlUpdate(sqlconn, unique);
        sqlmetricheader.CommitAuditTran(ref sqlconn);
        // The row text is updated so the calling list shows the new name without reloading.
        Listviewitem.Text = ctlMetricNameNew.Text;
        return DialogResult.OK;
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        Text = "Rename Format";
        layout.OpenColumn();
        ExtDesk_GroupPanel extDeskGroupPanel = layout.OpenGroupPanel("Format Name", ExtDesk_Icon.mail_folder24, 380, 80);
        layout.y += 5;
        ctlMetricNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
        ctlMetricNameCurrent.Text = Listviewitem.Text;
        layout.y += 5;
        ctlMetricNameNew = layout.CreateTextBox("New", 60, 250, 255);
        ctlMetricNameNew.Text = Listviewitem.Text;
        layout.CloseGroupPanel();
        extDeskGroupPanel.HeaderOnly = true;
        layout.CloseColumn();
        // Tab order puts the editable box first, even though the read-only current name is laid
        // out above it.
        ctlMetricNameNew.TabIndex = 0;
        ctlMetricNameCurrent.TabIndex = 1;
    }
}

/// <summary>
/// Save-as form for metric configurations: it lists existing names for TableId and creates a new
/// header row under a typed or picked name. Before the form is shown, the caller must assign
/// sqlmetricheader, Panelmetric and TableId, because OnClickSave and the list loading read them.
/// </summary>
public class ExtDesk_Compact_MetricSaveAs : ExtDesk_Panel_Form
{
    public bool SaveAs;
    public ExtDesk_CheckBox ctlDetails;
    public ExtDesk_ComboBox ctlMetricName;
    public ExtDesk_Compact_Format Compactformat;
    public ExtDesk_DataGridUnit Datagridunit;
    public ExtDesk_ListView ctlMetricList;
    public ExtDesk_Panel_Metric Panelmetric;
    public ExtCore.ExtCore_SqlDatabase sqldatabase;
    public ExtCore.ExtCore_SqlTable_MetricColumn sqlmetriccolumn;
	public ExtCore.ExtCore_SqlTable_MetricHeader sqlmetricheader;
	public ExtCore.ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup;
    public int LocationId;
    public int TableId;
    public ExtDesk_Compact_MetricSaveAs(ExtCore.ExtCore_Context context, Control controlOwner)
        : base(context, (object)controlOwner)
    {
        WindowId = 52804;
        WindowPreferenceVersion = 1;
    }

    /// <summary>
    /// Details view shows the Created and Usage columns. List view shows names only.
    /// </summary>
    public void OnCheckChanged(object sender, EventArgs evArgs)
    {
        if (!ctlDetails.Checked)
        {
            ctlMetricList.View = View.List;
            return;
        }
        ctlMetricList.View = View.Details;
    }
    public void OnClickDelete(object sender, EventArgs evArgs)
    {
        ctlMetricList.DeleteListItem_MetricHeader();
    }
    public void OnClickRename(object sender, EventArgs evArgs)
    {
    }
    /// <summary>
    /// The name is not trimmed here, so a name made only of spaces passes this check.
    /// </summary>
    public void OnClickSave(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn sqlconn = null;
        if (ctlMetricName.Text == "")
        {
            ExtDesk_Util.DisplayError(this, "Metric name required.");
            return;
        }
		var sqlmetricheaderCheck = new ExtCore.ExtCore_SqlTable_MetricHeader(context);
        sqlmetricheaderCheck.SelectColumn(sqlmetricheaderCheck.MetricHeaderId);
        // As in the rename dialog, a zero result means a configuration with this name already
        // exists for TableId.
        if (sqlmetricheaderCheck.ReadConditional(null, TableId, ctlMetricName.Text) == 0)
        {
            ExtDesk_Util.DisplayError(this, "Metric configuration \"" + ctlMetricName.Text + "\" already exists.  Please either enter another name or first delete or rename the existing metric configuration.");
            return;
        }

        sqlmetricheader.sqldatabase = context.global.sqldatabasePrimary;
        // The audit transaction is opened without an id, because the header row does not exist
        // yet. The record is supplied at commit time.
        sqlmetricheader.BeginAuditTran(ref sqlconn, 0, 0, null);
        sqlmetricheader.Name.Text = ctlMetricName.Text;
        sqlmetricheader.MetricTableId.Data = TableId;
        sqlmetricheader.DateCreated.Data = DateTime.Now;
        sqlmetricheader.DateUpdated.SetNull();
        sqlmetricheader.CreateUserId.Data = context.global.LogonUserIdFromUserTable;
        sqlmetricheader.UpdateUserId.AssignIfDifferent_NullIfZero(0);
        // Order matters: Part1 runs before the insert, and Part2 runs after the insert and
        // SetData, on the same connection. The commit then records the audit against
        // MetricHeaderId.Data as read after the insert.
        Panelmetric.SaveConfig_CommonToSaveAndSaveAs_Part1();
        sqlmetricheader.SqlInsert(sqlconn);
		sqlmetricheader.SetData();
        Panelmetric.SaveConfig_CommonToSaveAndSaveAs_Part2(sqlconn);
        sqlmetricheader.CommitAuditTran(ref sqlconn, sqlmetricheader.TableId, sqlmetricheader.MetricHeaderId.Data, "Create metric configuration");
        ReturnToParentForm(DialogResult.OK);
    }
    public void OnColumnClick(object sender, ExtCore.ExtCore_ColumnClickEventArgs columnclickeventargs)
    {
    }
    /// <summary>
    /// Double-clicking a row saves under that row's name. This relies on OnSelectedIndexChanged
    /// having already copied the name into ctlMetricName, which makes a duplicate-name error likely
    /// for any existing row.
    /// </summary>
    public void OnDoubleClick(object sender, EventArgs evArgs)
    {
        OnClickSave(sender, evArgs);
    }
    public void OnDoubleClick_Open(object sender, EventArgs evArgs)
    {
    }
    public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
    {
        if (ctlMetricList.SelectedItems.Count == 0)
        {
            return;
        }
        // SubItems[0] is the item's own Text, which is the configuration name.
        ListViewItem.ListViewSubItem listViewSubItem = ctlMetricList.SelectedItems[0].SubItems[0];
        ctlMetricName.Text = listViewSubItem.Text;
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        ImageList imagelist = new ImageList();
        Text = "Save Metrics Configuration";
        SupportsResizing = true;
        layout.OpenColumn(60);
        ctlMetricName = layout.CreateComboBox("Name", 225, 255);
        ctlMetricName.DropDownStyle = ComboBoxStyle.DropDown;
        ctlMetricName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        ctlMetricName.AutoCompleteSource = AutoCompleteSource.ListItems;
        ctlMetricName.Sorted = true;
        layout.y += 5;
        ctlMetricList = layout.CreateListView(360, 160);
        ctlMetricList.AnchorAllSides();
        ctlMetricList.FullRowSelect = true;
        ctlMetricList.HideSelection = false;
        ctlMetricList.AllowColumnReorder = true;
        ctlMetricList.MultiSelect = false;
        ctlMetricList.Name = "listviewFormatSave";
        ctlMetricList.TabIndex = 0;
        ctlMetricList.View = View.List;
        ctlMetricList.Scrollable = true;
        ctlMetricList.GridLines = true;
        ctlMetricList.AddHeader("Configuration Name", 150);
        ctlMetricList.AddHeader("Created", 80);
        ctlMetricList.AddHeader("Usage", 120);
        imagelist.Images.Add(ExtDesk_Icon.table16);
        ctlMetricList.SmallImageList = imagelist;
        // Rows are loaded before sorting is prepared and before the double-click and selection
        // handlers are registered, so populating the list does not run them.
        PrepareControls_AddMetricItems();
        ctlMetricList.PrepareSorting();
        ctlMetricList.RegisterDoubleClick(OnDoubleClick);
        ctlMetricList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
        layout.NewLine();
        ctlDetails = layout.CreateCheckBox("Details");
        ctlDetails.AnchorBottomLeft();
        ctlDetails.RegisterCheckedChanged(OnCheckChanged);
        layout.CloseColumn();
        CreateControlButton_Cancel();
        // Making Save the accept button lets Enter trigger OnClickSave.
        AcceptButton = CreateControlButton("Save", OnClickSave);
        PrepareControls_ContextMenu();
    }
    public void PrepareControls_AddMetricItems()
    {
		// Only the id, name and creation date are read, and the rows are limited to the current
		// TableId.
		var sqlmetricheader = new ExtCore.ExtCore_SqlTable_MetricHeader(context, context.global.sqldatabasePrimary);
		sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
        sqlmetricheader.SelectColumn(sqlmetricheader.Name);
        sqlmetricheader.SelectColumn(sqlmetricheader.DateCreated);
        sqlmetricheader.strOrder = "CL049985";
        sqlmetricheader.AltWhere(sqlmetricheader.MetricTableId, "=", TableId);
        sqlmetricheader.SqlLoad(null);
        int index = 0;
        for (; index < sqlmetricheader.dtable.Rows.Count; index++)
        {
            sqlmetricheader.GetData(index);
            string text = sqlmetricheader.DateCreated.Text;
            // Usage is always passed as an empty string, so the Usage column stays blank.
            string strUsage = "";


            PrepareControls_AddMetricItems_Detail(sqlmetricheader.Name.Text, text, strUsage, sqlmetricheader.MetricHeaderId.Data);
        }

    }
    /// <summary>
    /// Each configuration is added both as a list row, with its id in Tag for the delete helper,
    /// and as a combo entry. Because the combo box autocompletes from ListItems, typing suggests
    /// existing names.
    /// </summary>
    public void PrepareControls_AddMetricItems_Detail(string strText, string strDate, string strUsage, int intId)
    {
        ListViewItem listviewitem = new ListViewItem("");
        listviewitem.ImageIndex = 0;
        listviewitem.Text = strText;
        listviewitem.SubItems.Add(strDate);
        listviewitem.SubItems.Add(strUsage);
        listviewitem.Tag = intId;
        ctlMetricList.Items.Add(listviewitem);
        ctlMetricList.Refresh();
        ctlMetricName.Add(strText);
    }
    public void PrepareControls_ContextMenu()
    {
        ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
        ctlMetricList.SetContextMenuStrip(contextmenustrip);
        // Delete is handled entirely by the list's own metric-header delete helper, which acts on
        // the selected row.
        contextmenustrip.CreateMenuItem(ExtDesk_Icon.delete_x16, "Delete", null, OnClickDelete);
        contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "Rename", null, OnClickRename);
    }
}
