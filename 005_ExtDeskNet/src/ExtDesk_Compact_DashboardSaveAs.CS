using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_DashboardSaveAs: ExtDesk_Panel_Form
	{
		public ExtDesk_CheckBox		ctlDetails;
		public ExtDesk_ComboBox		ctlDashboardName;
		public ExtDesk_ListView		ctlDashboardList;

		public ExtDesk_Panel_Pallette	Panelpallette;

		public bool					SaveAs=true;


		public ExtDesk_Compact_DashboardSaveAs (ExtCore.ExtCore_Context context, Control controlOwner): base(context, controlOwner)
		{
		//
		// This window is unlike other windows, in that it does not launch as a modeless window. 70300
		//
			WindowId						= (int)ExtCore_Enum_Window.DashboardSaveAs;
			WindowPreferenceVersion			= 1;
		}

		public void OnCheckChanged_Details (object sender, System.EventArgs evArgs)
		{
			if (ctlDetails.Checked)
			{
				ctlDashboardList.View = System.Windows.Forms.View.Details;
			}
			else
			{
				ctlDashboardList.View = System.Windows.Forms.View.List;
			}
		}

		public void OnClickDelete (object sender, System.EventArgs evArgs)
		{
			ExtCore.ExtCore_SqlConn			sqlconn	=	null;
			ListViewItem		listviewitem;
			int					index;


			listviewitem = ctlDashboardList.GetItem();
			if (listviewitem == null)
				return;

			index						= (int) listviewitem.Tag;

			ExtCore.ExtCore_SqlTable_Dashboard	sqldashboard;

			sqldashboard				= new ExtCore.ExtCore_SqlTable_Dashboard (context, context.global.sqldatabasePrimary);
			sqldashboard.SelectColumn (sqldashboard.DashboardId);
			sqldashboard.SelectColumn (sqldashboard.UseCount);
			sqldashboard.SelectColumn (sqldashboard.Name);

			if (sqldashboard.SqlReadConditional (null, index) != 0)
			{
				ExtDesk_Util.DisplayError ("Format \"" + listviewitem.Text + "\" appears to have already been deleted.");
				return;
			}

			if (sqldashboard.DashboardId.Data == Panelpallette.sqldashboard.DashboardId.Data)
			{
				ExtDesk_Util.DisplayError ("Dashboard \"" + sqldashboard.Name.Text + "\" is your current dashboard -- cannot be deleted.");
				return;
			}

			if (sqldashboard.UseCount.Data != 0)
			{
				ExtDesk_Util.DisplayError ("Dashboard \"" + sqldashboard.Name.Text + "\" is currently in use -- cannot be deleted.");
				return;
			}

			if (ExtDesk_MessageBox.VerifyIntent (this, "Dashboard \"" + listviewitem.Text + "\" will be deleted.") == System.Windows.Forms.DialogResult.Cancel)
				return;

			string			comment;

			comment						= "Delete Dashboard: " + sqldashboard.Name.Text + " [" + sqldashboard.DashboardId.Data.ToString() + "]";

			sqldashboard.BeginAuditTran (ref sqlconn, sqldashboard.TableId, sqldashboard.DashboardId.Data, comment);

			sqldashboard.SqlDelete (sqlconn, sqldashboard.DashboardId.Data);

			sqldashboard.CommitAuditTran (ref sqlconn);

			ctlDashboardList.Items.Remove (listviewitem);

			return;
		}

		public void OnClickRename (object sender, System.EventArgs evArgs)
		{
			ListViewItem		listviewitem;

			listviewitem = ctlDashboardList.GetItem();
			if (listviewitem == null)
				return;

			int					index;
			index						= (int)listviewitem.Tag;

			ExtCore.ExtCore_SqlTable_Dashboard	sqldashboard;

			sqldashboard				= new ExtCore.ExtCore_SqlTable_Dashboard (context, context.global.sqldatabasePrimary);
			sqldashboard.SelectColumn (sqldashboard.DashboardId);
			sqldashboard.SelectColumn (sqldashboard.Name);

			if (sqldashboard.SqlReadConditional (null, index) != 0)
			{
				ExtDesk_Util.DisplayError ("Dashboard \"" + listviewitem.Text + "\" appears to have been deleted.");
				return;
			}

			ExtDesk_Compact_DashboardRename		dialogForm;

			dialogForm					= new ExtDesk_Compact_DashboardRename (context, this, listviewitem, Panelpallette.TableId);
			DialogResult		dialogresult;

			dialogresult				= dialogForm.LaunchAsModalDialog();
			try
			{
				if (dialogresult != DialogResult.OK)
					return;

				if (Panelpallette.sqldashboard.DashboardId.Data == index)
				{
					Panelpallette.sqldashboard.Name.Text = dialogForm.ctlDashboardNameNew.Text;
				}
			}
			finally
			{
				dialogForm.FreeResources();
			}
		}

		public void OnClickSaveAs (object sender, System.EventArgs evArgs)
		{

		//
		//  Validate data.
		//
			if (ctlDashboardName.Text == "")
			{
				ExtDesk_Util.DisplayError (this, "Dashboard name required.");
				return;
			}


			ExtCore.ExtCore_SqlTable_Dashboard	sqldashboard;

			sqldashboard				= new ExtCore.ExtCore_SqlTable_Dashboard (context, context.global.sqldatabasePrimary);
			sqldashboard.SelectColumn (sqldashboard.DashboardId);

			if (sqldashboard.ReadConditional (null, 0, Panelpallette.TableId, ctlDashboardName.Text) == 0)
			{
				if (sqldashboard.DashboardId.Data == Panelpallette.sqldashboard.DashboardId.Data)
				{
					Panelpallette.Save (null);
					ReturnToParentForm (DialogResult.OK);
					return;
				}

				ExtDesk_Util.DisplayError (this, "Dashboard \"" + ctlDashboardName.Text + "\" already exists.  Please either enter another name or first delete or rename the existing dashboard.");
				return;
			}


			Panelpallette.SaveAs (ctlDashboardName.Text);
			ReturnToParentForm (DialogResult.OK);

			return;
		}

		public void OnClickSelectSaved (object sender, System.EventArgs evArgs)
		{
			ListViewItem		listviewitem;

			if (ctlDashboardList.SelectedItems.Count == 0)
			{
				ExtDesk_Util.DisplayError ("Please select a dashboard to load.");
				return;
			}

			listviewitem				= ctlDashboardList.SelectedItems[0];
			ExtCore.ExtCore_SqlTable_Dashboard		sqldashboard;
			int					index;
			ListViewItem.ListViewSubItem	item;

			item						= listviewitem.SubItems[0];
			index						= (int)listviewitem.Tag;


			sqldashboard				= new ExtCore.ExtCore_SqlTable_Dashboard (context, context.global.sqldatabasePrimary);
			sqldashboard.SelectColumn (sqldashboard.DashboardId);
			sqldashboard.SelectColumn (sqldashboard.DateCreated);
			sqldashboard.SelectColumn (sqldashboard.DateUpdated);
			sqldashboard.SelectColumn (sqldashboard.IsTemplate);
			sqldashboard.SelectColumn (sqldashboard.Name);
			sqldashboard.SelectColumn (sqldashboard.TableType);
			sqldashboard.SelectColumn (sqldashboard.Type);
			sqldashboard.SelectColumn (sqldashboard.UserId);
			sqldashboard.SelectColumn (sqldashboard.XML);

			if (index != 0  &&  sqldashboard.SqlRead (null, index) != 0)
			{
				ExtDesk_Util.DisplayError ("Dashboard \"" + item.Text + "\" appears to have been deleted.  Please select another dashboard.");
				return;
			}

			Panelpallette.SelectSaved (sqldashboard);
			ReturnToParentForm (DialogResult.OK);

			return;
		}

		public void OnDoubleClick (object sender, System.EventArgs evArgs)
		{
			if (SaveAs)
				OnClickSaveAs (sender, evArgs);
			else
				OnClickSelectSaved (sender, evArgs);
		}

		public void OnSelectedIndexChanged (System.Object sender, System.EventArgs eventargs)
		{
			if (ctlDashboardList.SelectedItems.Count == 0)
				return;

			if (SaveAs)
			{
				ListViewItem.ListViewSubItem		item;
				item										= ctlDashboardList.SelectedItems[0].SubItems[0];
				ctlDashboardName.Text					= item.Text;
			}

			return;
		}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			ImageList		imagelist;

			imagelist = new ImageList();

			if (SaveAs)
			{
				Text = "Save Dashboard";
			}
			else
			{
				Text = "Select Dashboard";
			}

			SupportsResizing			= true;

			layout.OpenColumn (60);

			if (SaveAs)
			{
				ctlDashboardName		= layout.CreateComboBox ("Name", 225, 255);
				ctlDashboardName.DropDownStyle = ComboBoxStyle.DropDown;
				ctlDashboardName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				ctlDashboardName.AutoCompleteSource = AutoCompleteSource.ListItems;
				ctlDashboardName.Sorted = true;
			}

			layout.y					= layout.y + 5;
			ctlDashboardList		= layout.CreateListView (360, 160);
			ctlDashboardList.AnchorAllSides();
			ctlDashboardList.FullRowSelect = true;
			ctlDashboardList.HideSelection = false;
			ctlDashboardList.AllowColumnReorder = true;
			ctlDashboardList.MultiSelect = false;
			ctlDashboardList.Name = "listviewDashboardSave";
			ctlDashboardList.TabIndex = 0;
			ctlDashboardList.View = System.Windows.Forms.View.List;
			ctlDashboardList.Scrollable = true;
			ctlDashboardList.GridLines = true;
			ctlDashboardList.AddHeader ("Dashboard Name", 150);
			ctlDashboardList.AddHeader ("Created", 80);
			ctlDashboardList.AddHeader ("Usage", 120);
			imagelist.Images.Add (ExtDesk_Icon.table16);
			ctlDashboardList.SmallImageList			= imagelist;
			PrepareControls_AddDashboardItems();
			ctlDashboardList.PrepareSorting();
			ctlDashboardList.RegisterDoubleClick (OnDoubleClick);
			ctlDashboardList.RegisterSelectedIndexChanged (OnSelectedIndexChanged);

			layout.NewLine();
			ctlDetails				= layout.CreateCheckBox ("Details");
			ctlDetails.AnchorBottomLeft();
			ctlDetails.RegisterCheckedChanged (OnCheckChanged_Details);


			layout.CloseColumn();

			CreateControlButton_Cancel ();

			if (SaveAs)
			{
				AcceptButton				= CreateControlButton ("Save", OnClickSaveAs);
			}
			else
			{
				AcceptButton				= CreateControlButton ("Select", OnClickSelectSaved);
			}

			PrepareControls_ContextMenu();
		}

		public void PrepareControls_AddDashboardItems()
		{
			ExtCore.ExtCore_SqlTable_Dashboard		sqldashboard;

			sqldashboard				= new ExtCore.ExtCore_SqlTable_Dashboard (context, context.global.sqldatabasePrimary);

			if (!SaveAs)
			{
				PrepareControls_AddDashboardItems_Detail ("<System Dashboard>", "", "", 0);
			}

			sqldashboard.SelectColumn (sqldashboard.DashboardId);
			sqldashboard.SelectColumn (sqldashboard.Name);
			sqldashboard.SelectColumn (sqldashboard.DateCreated);
			sqldashboard.SelectColumn (sqldashboard.UseCount);
			sqldashboard.SetOrder (sqldashboard.Name, sqldashboard.DashboardId);

			sqldashboard.AltWhere (sqldashboard.TableType, "=", Panelpallette.TableId);

			sqldashboard.SqlLoad(null);

			string				strDate;
			string				strUsage;
			int					i;

			for (i=0; i < sqldashboard.dtable.Rows.Count; i++)
			{
				sqldashboard.GetData(i);

				strDate					= sqldashboard.DateCreated.Text;

				strUsage						= "";
				if (sqldashboard.UseCount.Data != 0)
				{
					strUsage					= "Default for " + sqldashboard.UseCount.Data.ToString() + " user(s)";
				}

				PrepareControls_AddDashboardItems_Detail
				(	sqldashboard.Name.Text,
					strDate,
					strUsage,
					sqldashboard.DashboardId.Data
				);
			}
		}

		public void PrepareControls_AddDashboardItems_Detail(string strText, string strDate, string strUsage, int intId)
		{
			ListViewItem				listviewitem;

			listviewitem				= new ListViewItem ("");
			listviewitem.ImageIndex		= 0;
			listviewitem.Text			= strText;
			listviewitem.SubItems.Add (strDate);
			listviewitem.SubItems.Add (strUsage);
			listviewitem.Tag			= intId;
			ctlDashboardList.Items.Add (listviewitem);
			ctlDashboardList.Refresh();
			if (SaveAs)
			{
				ctlDashboardName.Add (strText);
			}
		}

		public void PrepareControls_ContextMenu()
		{
			ExtDesk_ContextMenuStrip	contextmenustrip;

			contextmenustrip			= new ExtDesk_ContextMenuStrip (context);
			ctlDashboardList.SetContextMenuStrip (contextmenustrip);

			contextmenustrip.CreateMenuItem (ExtDesk_Icon.delete_x16, "Delete", null, OnClickDelete);
			contextmenustrip.CreateMenuItem (ExtDesk_Icon.properties16, "Rename", null, OnClickRename);

			return;
		}
	}
}
