using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_CreateDashboard : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlDetails;
        ExtDesk_CheckBox ctlTemplate;
        public ExtDesk_ListView ctlTemplateList;
        
        ExtCore_SqlTable_Dashboard sqldashboardload;
        public ExtCore_SqlTable_Dashboard sqldashboardsave;
        ExtDesk_TextBox ctlCurrentTemplate;        
        ExtDesk_TextBox ctlName;
        public System.Drawing.Printing.Margins Margins;
        public bool SaveAs = false;

        public TrlDesk_Compact_CreateDashboard(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            sqldashboardsave = new ExtCore_SqlTable_Dashboard((ExtCore_Context)context, context.global.sqldatabasePrimary);
            WindowId = 51593;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            sqldashboardsave.SelectColumn(sqldashboardsave.DateCreated);
            sqldashboardsave.SelectColumn(sqldashboardsave.DateUpdated);
            sqldashboardsave.SelectColumn(sqldashboardsave.Name);
            sqldashboardsave.SelectColumn(sqldashboardsave.DashboardId);
            sqldashboardsave.SelectColumn(sqldashboardsave.IsTemplate);
            sqldashboardsave.SelectColumn(sqldashboardsave.Type);
            sqldashboardsave.SelectColumn(sqldashboardsave.UserId);
            sqldashboardsave.SelectColumn(sqldashboardsave.XML);
            sqldashboardsave.CreateDataTable();
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int rc;
            ExtCore_SqlTable_Dashboard sqldashboard;

            if (ctlName.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please give your dashboard a unique name before saving.");
                return DialogResult.Abort;
            }

            sqldashboard = new ExtCore_SqlTable_Dashboard((ExtCore_Context)context, context.global.sqldatabasePrimary);
            sqldashboard.SelectColumn(sqldashboard.Name);
            sqldashboard.SelectColumn(sqldashboard.DashboardId);
            sqldashboard.SelectColumn(sqldashboard.Type);
            sqldashboard.CreateDataTable();

            rc = sqldashboard.ReadConditional(null, 16902, ctlName.Text);
            if (rc == 0)
            {
                ExtDesk_Util.DisplayError("A dashboard with the name of \"" + ctlName.Text + "\" already exists.  Please provide a unique name for the new dashboard.");
                return DialogResult.Abort;
            }

            if (Save())
                return DialogResult.Abort;

            return DialogResult.OK;
        }

        public void OnCheckChanged(object sender, EventArgs evArgs)
        {        
            if (ctlDetails.Checked)
            {
                ctlTemplateList.View = View.Details;
                ctlTemplateList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
                ctlTemplateList.View = View.List;
        }

        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            var dashboard = context.global.sqldatabasePrimary.sqldashboard;
            ListViewItem listselected;
            ExtCore_SqlConn sqlconn = null;
            int intDashboard;
            DialogResult rsltValue;
            string strDescrip;

            listselected = ctlTemplateList.GetItem();
            if (listselected == null)
                return;
            
            intDashboard = (int)listselected.Tag;
            if (intDashboard == -1)
            {
                MessageBox.Show("Sorry the default template can not be deleted.");
            }
            else
            {                                
                rsltValue = ExtDesk_MessageBox.VerifyIntent(this, "Template \"" + listselected.Text + "\" will be deleted.");
                if (rsltValue == DialogResult.Cancel) return;

                strDescrip = "Delete Message Template: " + listselected.Text + " [" + intDashboard.ToString() + "]";
                dashboard.BeginAuditTran(ref sqlconn, 7618, intDashboard, strDescrip);
                dashboard.SqlDelete(sqlconn, intDashboard);
                dashboard.CommitAuditTran(ref sqlconn);
                ctlTemplateList.Items.Remove(listselected);                
            }
        }

        public void OnSelectedIndexChanged(object sender, System.EventArgs eventargs)
        {
            if (ctlTemplateList.SelectedItems.Count == 0)
                return;

            ListViewItem item;
            item = ctlTemplateList.SelectedItems[0];

            ListViewItem.ListViewSubItem subItem;
            if (item == null)
                throw new ExtCore_Exception();
            if (item.SubItems == null)
                throw new ExtCore_Exception();
            subItem = item.SubItems[0];
            if (subItem == null)
                throw new ExtCore_Exception();
            
            ctlCurrentTemplate.Text = subItem.Text; 
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Create New Dashboard";
            Width = 565;
            Height = 350;
            ImageList imageList = new ImageList();

            layout.OpenColumn();
            
            if (context.global.Developer)
                layout.OpenGroupPanel(ExtDesk_Icon.views24, 385, 265);
            else
                layout.OpenGroupPanel(ExtDesk_Icon.views24, 385, 80);
            layout.intLabelWidth = 60;
            ctlCurrentTemplate = layout.CreateTextBox("Template", 235, 255);
            ctlCurrentTemplate.Enabled = false;
            if (!context.global.Developer)
                ctlCurrentTemplate.Text = "<Empty Dashboard>";

            layout.NewLine();
            ctlName = layout.CreateTextBox("Name", 235, 255);

            layout.NewLine();
            if (context.global.Developer)
                ctlTemplate = layout.CreateCheckBox("[Internal] This Dashboard Is A Primary Template.", 300);
            
            if (context.global.Developer)
            {
                layout.y += 5;
                ctlTemplateList = layout.CreateListView(300, 140);
                ctlTemplateList.AnchorAllSides();
                ctlTemplateList.FullRowSelect = true;
                ctlTemplateList.HideSelection = false;
                ctlTemplateList.AllowColumnReorder = true;
                ctlTemplateList.MultiSelect = false;
                ctlTemplateList.Name = "listviewTemplateSave";
                ctlTemplateList.TabIndex = 0;
                ctlTemplateList.View = View.List;
                ctlTemplateList.Scrollable = true;
                ctlTemplateList.GridLines = true;
                ctlTemplateList.Sorting = System.Windows.Forms.SortOrder.Descending;               
                ctlTemplateList.AddHeader("Template Name", 220);
                ctlTemplateList.AddHeader("Created", 70);
                imageList.Images.Add(ExtDesk_Icon.views16);
                ctlTemplateList.SmallImageList = imageList;

                PrepareControls_AddTemplateItems();
                ctlTemplateList.PrepareSorting();

                ctlTemplateList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);                
    
                layout.NewLine();
                ctlDetails = layout.CreateCheckBox("[Internal] Details", 200);
                ctlDetails.AnchorBottomLeft();
                 ctlDetails.RegisterCheckedChanged(OnCheckChanged);
            }
            
            layout.CloseGroupPanel();            
            layout.CloseColumn();

            PrepareControls_ContextMenu();
        }

        public void PrepareControls_AddTemplateItems()
        {
            sqldashboardload = new ExtCore_SqlTable_Dashboard((ExtCore_Context)context, context.global.sqldatabasePrimary);
            sqldashboardload.SelectColumn(sqldashboardload.DateCreated);
            sqldashboardload.SelectColumn(sqldashboardload.DateUpdated);
            sqldashboardload.SelectColumn(sqldashboardload.Name);
            sqldashboardload.SelectColumn(sqldashboardload.DashboardId);
            sqldashboardload.SelectColumn(sqldashboardload.IsTemplate);
            sqldashboardload.SelectColumn(sqldashboardload.Type);
            sqldashboardload.SelectColumn(sqldashboardload.UserId);
            sqldashboardload.SelectColumn(sqldashboardload.XML);
            sqldashboardload.CreateDataTable();
            sqldashboardload.AltWhere(sqldashboardload.IsTemplate, "=", true);
            sqldashboardload.SqlLoad(null);

            ListViewItem listItem;
            listItem = PrepareControls_AddTemplateItems_Detail("<Empty Dashboard>", "No Date", -1);
            listItem.Selected = true;

            string strDate;

            for (int ii = 0; ii < sqldashboardload.dtable.Rows.Count; ii++)
            {
                sqldashboardload.GetData(ii);
                strDate = ExtCore_DateTime.ToString_CultureSensitive((ExtCore_Context)context, sqldashboardload.DateCreated.Data);
                PrepareControls_AddTemplateItems_Detail(sqldashboardload.Name.Text, strDate, sqldashboardload.DashboardId.Data);
            }
        }

        public ListViewItem PrepareControls_AddTemplateItems_Detail(string strText, string strDate, int intId)
        {
            ListViewItem listItem = new ListViewItem("");
            listItem.ImageIndex = 0;
            listItem.Text = strText;
            listItem.SubItems.Add(strDate);
            listItem.Tag = intId;

            ctlTemplateList.Items.Add(listItem);
            ctlTemplateList.Refresh();
            return listItem;
        }

        public void PrepareControls_ContextMenu()
        {
            ExtDesk_ContextMenuStrip contextMenuStrip = new ExtDesk_ContextMenuStrip((ExtCore_Context)context);
            ImageList imagelist = new ImageList();

            // Attach context menu
            if (ctlTemplateList != null)
                ctlTemplateList.SetContextMenuStrip(contextMenuStrip);

            imagelist.Images.Add(ExtDesk_Icon.delete_x16);
            contextMenuStrip.ImageList = imagelist;
            contextMenuStrip.CreateMenuItem(0, "Delete", null, OnClickDelete);
        }

        public void PrepareData()
        {

        }

        public bool Save()
        {
            ExtCore_SqlConn sqlconn = null;
            int intTemplate = 0;
            
            if (ctlTemplateList != null)
            {
                var item = ctlTemplateList.GetItem();
                if (item != null)
                {
                    intTemplate = (int)item.Tag;
                    if (ctlName.Text=="<Empty Dashboard>")
                    {
                        MessageBox.Show("A Blank Dashboard Template is already created.");
                        return true;
                    }
                }
            }

            string strXML = "";
            if (intTemplate > 0)
            {
                sqldashboardload.FindRow(intTemplate);
                strXML = sqldashboardload.XML.Text;
            }

            sqldashboardsave.BeginAuditTran(ref sqlconn, 0, 0, "");
            sqldashboardsave.SqlInitialize();
            sqldashboardsave.DateCreated.Data = DateTime.Now;
            sqldashboardsave.DateUpdated.Data = DateTime.Now;
            sqldashboardsave.Name.Text = ctlName.Text;
            sqldashboardsave.Type.Data = 16902;
            sqldashboardsave.UserId.AssignIfDifferent(context.global.LogonUserIdFromUserTable);
            if (ctlTemplate != null)
                sqldashboardsave.IsTemplate.Data = ctlTemplate.Checked;
            sqldashboardsave.XML.AssignIfDifferent(strXML);
            sqldashboardsave.SqlInsert(sqlconn);
            sqldashboardsave.DashboardId.Data = (int)sqldashboardsave.GetIdentity(sqlconn);
            sqldashboardsave.CreateDataRow();
            sqldashboardsave.SetData();
            sqldashboardsave.CommitAuditTran(ref sqlconn, sqldashboardsave.TableId, sqldashboardsave.DashboardId.Data, ("Create dashboard: " + sqldashboardsave.GetDescription()));            
            return false;
        }

        public override void VerifyParameters()
        {

        }        
    }
}
