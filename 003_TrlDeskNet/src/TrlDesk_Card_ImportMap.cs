/*
 * Card for one import map record, shown as a window with a tab control holding Mapping and Options
 * pages. The constructor selects only ImportMapId on the map table and hands that query to the
 * base card. Read loads the map by id. PrepareControls sets the title, wires the layout's activity
 * handler to ActionActivity, and then creates both tab pages. Each page registers its own builder
 * through RegisterBuildPage, so page content is built through that callback rather than in
 * PrepareControls.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Card_ImportMap : TrlDesk_Panel_Card
   {
      public TrlCore.TrlCore_SqlTable_ImportMap sqlimportmap { get; set; }

      public TrlCore.TrlCore_SqlTable_ImportLine sqlimportline { get; set; }

      /// <summary>
      /// Row owned by the window that opened this card.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_ImportMap sqlimportmapCaller { get; set; }

      public TrlDesk_Card_ImportMap(TrlCore.TrlCore_Context context, object objCreator)
         : base(context, objCreator)
      {
         WindowId = 54172;

         WindowPreferenceVersion = 1;

         // The tab control is needed because PrepareControls adds the Mapping and Options pages.
         IncludeTabControl = true;
         EnableMenuFile = true;

         sqlimportmap = new TrlCore.TrlCore_SqlTable_ImportMap(context);

         sqlimportmap.SelectColumn(sqlimportmap.ImportMapId);
         
         sqltable = sqlimportmap;
         TreeNodeImage = ExtDesk_Icon.pricelist16;
      }

      public override void ActionApply()
      {

      }

      public override void ActionDelete()
      {
      }

      public ExtDeskNet.ExtDesk_TabPage TabpageMap { get; set; }

      /// <summary>
      /// Passes the method group CreatePage_Map; which of the two same-named overloads binds
      /// follows from the delegate type RegisterBuildPage expects.
      /// </summary>
      public void CreatePage_Map()
      {
         TabpageMap = CreateTabPage("Mapping");
         TabpageMap.RegisterBuildPage(CreatePage_Map);
      }

      public void CreatePage_Map(ExtDeskNet.ExtDesk_TabPage tabpage)
      {
      }

      public ExtDeskNet.ExtDesk_TabPage TabpageOptions { get; set; }

      public void CreatePage_Options()
      {
         TabpageOptions = CreateTabPage("Options");
         TabpageOptions.RegisterBuildPage(CreatePage_Options);
      }

      public void CreatePage_Options(ExtDeskNet.ExtDesk_TabPage tabpage)
      {
      }


      public override void PrepareAfterLaunch()
      {
      }

      /// <summary>
      /// The title is set before layout, and the tab pages are created after the column is closed.
      /// </summary>
      protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {
         SetTitle();
         layout.EventHandler_Activity = ActionActivity;

         layout.OpenColumn();

         layout.CloseColumn();

         CreatePage_Map();
         CreatePage_Options();


         SetToolStripButtonStatus();
      }

      public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      }

      public override void PrepareToolStrip_User(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
      {
      }

      /// <summary>
      /// Reads one map by id in a SQL group. An id of 0 returns 0 without reading, a missing row
      /// shows a message and returns 1, and an id that differs from the requested one throws.
      /// </summary>
      public override int Read(int intImportMapId)
      {
         if (intImportMapId == 0)
            return 0;

         SqlGroupOpen();

         ExtCore.ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intImportMapId);
         SqlGroupRead(sqlimportmap, sqlimportmap.SelectID_New(sqlparm));

         SqlGroupClose();

         int intReturnCode = 0;

         if (sqlimportmap.dtable.Rows.Count == 0)
         {
            MessageBox.Show("Import map number " + sqlimportmap.RecordID.ToString() + " not found.");
            return 1;
         }

         sqlimportmap.RecordID = sqlimportmap.ImportMapId.Data;

         if (sqlimportmap.ImportMapId.Data != intImportMapId)
            throw new ExtCore.ExtCore_Exception("id mismatch");

         return intReturnCode;
      }

      public void SetEnableEditStatus(int intOrderStatusId)
      {
      }

      /// <summary>
      /// In create mode the title is "Create new map"; otherwise an id of 7 gives "Import map 7".
      /// The title is copied to the container form and the tree node when they exist.
      /// </summary>
      public override void SetTitle()
      {
         if (CreateNewFlag)
            Text = "Create new map";
         else
            Text = "Import map " + sqlimportmap.ImportMapId.Data.ToString();

         if (formContainer != null)
            formContainer.Text = Text;

         if (WindowTreeNode != null)
            WindowTreeNode.Text = Text;
      }

      public override void SetToolStripButtonStatus()
      {
      }

      public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
      {
      }

      public override int Validate()
      {
         return 0;
      }

      public override void VerifyParameters()
      {
      }
   }
}
