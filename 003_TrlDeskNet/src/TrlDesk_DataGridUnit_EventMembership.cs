/*
 * Lists the membership products attached to one event in a grid and lets the user add, edit,
 * delete and reload them. Prepare builds the shared event-product table, with the product and
 * duration unit joined to it, then sets the grid format, loads rows when EventId is set, and sets
 * the title and summary. ActionNew and OpenExisting show a modal card. They copy the card's values
 * into the current row of sqleventproduct, which the grid shows. ActionRefresh and LoadData fill
 * that table through a modal loading panel. EventId must be set before Prepare, because a zero
 * EventId means nothing is loaded and nothing can be added.
 */
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
  {
   public class TrlDesk_DataGridUnit_EventMembership:TrlDesk_DataGridUnit
    {
     /// <summary>
     /// Id of the owning event. Zero stands for an event that has not been saved yet: ActionNew
     /// shows an error, ActionRefresh returns at once and Prepare skips LoadData.
     /// </summary>
     public int EventId;

     /// <summary>
     /// These three tables are created together in Prepare_CreateTable. sqlproduct is joined off
     /// sqleventproduct, and sqldurationunit is outer-joined off sqlproduct.
     /// </summary>
     public TrlCore_SqlTable_DurationUnit     sqldurationunit;
     public TrlCore_SqlTable_EventProduct     sqleventproduct;
     public TrlCore_SqlTable_Product          sqlproduct;
     /// <summary>
     /// Every grid option is set before PrepareBase is called, so any of them that PrepareBase
     /// reads already holds its final value.
     /// </summary>
     public TrlDesk_DataGridUnit_EventMembership(TrlCore_Context context):base(context)
       {
        AllowExport=true;
        AllowFormatSave=true;
        AllowFormatDefault=true;
        ShowNewButton=true;
        ShowRefreshButton=true;
        ShowToolStrip=true;
        ShowIncludeColumn=true;
        ShowSummary=true;
        ShowSortFilterFormatButtons=true;
        MultiSelect=true;

        this.PrepareBase();
       }//end of constructor             
          public override void ActionNew()
            {
             /*################################################################################################################*/
             if (EventId == 0) {ExtDesk_Util.DisplayError("Please save event before adding ticket types."); return;}
                /*################################################################################################################*/
             TrlDesk_Card_EventProduct_Membership displaypanel = new TrlDesk_Card_EventProduct_Membership(context,null);
             // The card is opened with RecordID 0 for a new entry, while OpenExisting passes the
             // id of the clicked row. It also gets the grid's own table through
             // sqleventproductcaller.
             displaypanel.formCreator = formContainer;

             displaypanel.RecordID                = 0;
             displaypanel.EventId                 = EventId;
             displaypanel.sqleventproductcaller   = sqleventproduct;

             displaypanel.Prepare();
             displaypanel.LaunchAsModalDialog();
             try
               {
                // The return happens inside the try, so the finally block still frees the card
                // when the user cancels.
                if (displaypanel.DialogResult == DialogResult.Cancel) return;

                  // SqlInitialize starts a fresh row buffer, which the assignments below fill from
                  // the card's own sqleventproduct. Include is set to true so the new row appears
                  // ticked in the include column.
                  sqleventproduct.SqlInitialize();
                  sqleventproduct.Include.Data                   = true;
                  sqleventproduct.EventProductId.Data            = displaypanel.sqleventproduct.EventProductId.Data;
                  sqleventproduct.EventId.Data                   = EventId;
                  sqleventproduct.sqlproduct.ProductId.Data      = displaypanel.sqleventproduct.ProductId.Data;
                  sqleventproduct.Sequence.Data                  = displaypanel.sqleventproduct.Sequence.Data; 
                  sqleventproduct.sqlproduct.MaxOrderQuantity.Data       = displaypanel.sqleventproduct.sqlproduct.MaxOrderQuantity.Data;
                  sqleventproduct.sqlproduct.UnitPrice.Data              = displaypanel.sqleventproduct.sqlproduct.UnitPrice.Data;
                  sqlproduct.DurationUnitId.Data                 = displaypanel.sqleventproduct.sqlproduct.DurationUnitId.Data;
                  sqlproduct.DurationQuantity.Data               = displaypanel.sqleventproduct.sqlproduct.DurationQuantity.Data;
                  sqlproduct.DurationUnitId.Data                  = displaypanel.sqleventproduct.sqlproduct.DurationUnitId.Data;
                  // The duration unit text comes from the card's control and not from its table,
                  // so the Duration Unit column shows the chosen description right away, without a
                  // reload.
                  sqlproduct.sqldurationunit.Description.Text     = displaypanel.ctlDurationUnit.Text;                
                  sqlproduct.MembershipPortalAccess.Data         = displaypanel.sqleventproduct.sqlproduct.MembershipPortalAccess.Data;
                  sqleventproduct.sqlproduct.Description.Text            = displaypanel.sqleventproduct.sqlproduct.Description.Text;

                  // CreateDataRow runs only after all fields are assigned, so the new row is added
                  // with complete values. The summary and the title count are refreshed after it.
                  sqleventproduct.CreateDataRow();
   
                  PrepareSummaryGrid_Refresh();
                  SetTitle();
                }
              finally
                {
                 displaypanel.FreeResources();
                }
            }//end of action
            /// <summary>
            /// Rebuilds the table from scratch: it clears the rows, checks the columns against
            /// their descriptors, rebuilds the select, and checks again after the rebuild. It then
            /// reloads through the same modal panel that LoadData uses. The summary and the title
            /// are refreshed afterward, so the record count matches the new rows.
            /// </summary>
            public override void ActionRefresh()
            {
              if (EventId == 0) return;
              sqleventproduct.SqlClear();
              sqleventproduct.VerifyColumnsInSyncWithDescriptors();
              sqleventproduct.SelectRebuild();
              sqleventproduct.VerifyColumnsInSyncWithDescriptors();

               TrlDesk_Compact_LoadEventMembership displaypanel = new TrlDesk_Compact_LoadEventMembership(context,this);
               displaypanel.EventID     = EventId;
               displaypanel.sqleventproduct       = sqleventproduct;
               displaypanel.LaunchAsModalDialog();
               displaypanel.FreeResources();
              SetAutoSizeRowsAsAppropriate();
              PrepareSummaryGrid_Refresh();
              SetTitle();
            }//end of action

          /// <summary>
          /// Fills sqleventproduct for EventId through a modal loading panel. The panel is freed
          /// straight after the dialog closes. Unlike ActionRefresh, it does not clear the table or
          /// refresh the summary and title, because Prepare does those steps itself.
          /// </summary>
          public override void LoadData()
            {
               TrlDesk_Compact_LoadEventMembership displaypanel = new TrlDesk_Compact_LoadEventMembership(context,this);
               displaypanel.EventID     = EventId;
               displaypanel.sqleventproduct       = sqleventproduct;
               displaypanel.LaunchAsModalDialog();
               displaypanel.FreeResources();
              SetAutoSizeRowsAsAppropriate();
            }//end of load data

          /// <summary>
          /// Called from the two link columns with the row and id of the clicked entry. It edits
          /// that entry in a modal card and then updates or removes the grid's current row.
          /// </summary>
          public void OpenExisting(int intRow,int intId)
            {
             TrlDesk_Card_EventProduct_Membership displaypanel = new TrlDesk_Card_EventProduct_Membership(context,null);
             displaypanel.formCreator = formContainer;

             displaypanel.RecordID              = intId;
             // PublishDelete is false, so when the card deletes a record only the grid row is
             // removed, through the DeleteOccurred branch below.
             displaypanel.PublishDelete         = false;
             displaypanel.sqleventproductcaller  = sqleventproduct;

             displaypanel.Prepare();
             displaypanel.LaunchAsModalDialog();
             try
               {
                if (displaypanel.DialogResult==DialogResult.Cancel) return;
                // After a delete, only the current data row is dropped and the summary grid is
                // resized. No field values are copied back.
                if (displaypanel.DeleteOccurred) 
                  {
                    sqleventproduct.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                    return;
                  }
                ///###########

                      sqleventproduct.Sequence.AssignIfDifferent(displaypanel.sqleventproduct.Sequence.Data);
                      sqlproduct.UnitPrice.AssignIfDifferent(displaypanel.sqleventproduct.sqlproduct.UnitPrice.Data);

                             sqlproduct.DurationUnitId.Assign(displaypanel.sqleventproduct.sqlproduct.DurationUnitId.Data);
                           sqlproduct.DurationQuantity.Assign(displaypanel.sqleventproduct.sqlproduct.DurationQuantity.Data) ;

                         sqlproduct.MembershipPortalAccess.Assign(displaypanel.sqleventproduct.sqlproduct.MembershipPortalAccess.Data);
                             sqlproduct.Description.Assign(displaypanel.sqleventproduct.sqlproduct.Description.Text);

                           sqlproduct.DurationUnitId.Assign(displaypanel.sqleventproduct.sqlproduct.DurationUnitId.Data);
                  sqlproduct.sqldurationunit.Description.Assign(displaypanel.ctlDurationUnit.Text);

                    // SetData and GetData are called only after every field has been assigned, so
                    // the edits reach the row as one set.
                    sqleventproduct.SetData();
                    sqleventproduct.GetData();

                ///###########
                }
              finally
                {
                 displaypanel.FreeResources();
                }
            }//end of custom action
        /// <summary>
        /// Fixed order: the table has to exist before Prepare_Format uses it. SetTitle reads
        /// sqleventproduct.dataview, so calling it before Prepare_CreateTable would throw a null
        /// reference.
        /// </summary>
        public void Prepare()
            {
             Prepare_CreateTable();
             Prepare_Format(sqleventproduct);

             if (EventId != 0) LoadData();

            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
            }//end of prepare

          /// <summary>
          /// Called once per grid. A second call throws, because sqleventproduct is already set.
          /// </summary>
          public override ExtCore_SqlTable Prepare_CreateTable()
          { if (sqleventproduct != null) throw new ExtCore_Exception("redundant Prepare Table request");
                // prepare the context specific/private storage (typically as a cached SqlTable structure)

            sqleventproduct                  = new TrlCore_SqlTable_EventProduct(context);
            sqlproduct                       = sqleventproduct.Join_Product();
            sqldurationunit                  = sqlproduct.JoinOuter_DurationUnit();
            // The table gets the grid's owning panel both through panelformOwner_Actual and
            // through SetOwner.
            sqleventproduct.panelformOwner_Actual   = panelformOwner;
            sqleventproduct.SetOwner(panelformOwner);
            return sqleventproduct; 
          }//end of prepare

            public override void Prepare_SystemFormat()
              {
                DeleteAllColumns();

                CreateIncludeColumn();

                // The id link passes null as its extra argument, while the Description link passes
                // EventProductId. Both open OpenExisting.
                CreateLinkColumn((ExtCore_DescObj)sqleventproduct.EventProductId,"Event Product ID",5,
                  new ExtCore_Delegate_OpenExisting(OpenExisting),null);
                CreateTextBoxColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.ProductId,"Product ID",5);

                CreateLinkColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.Description,"Description",200,
                  new ExtCore_Delegate_OpenExisting(OpenExisting),sqleventproduct.EventProductId);
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.Sequence,"Sequence",60); 

                // The Duration Unit column reads the description through the outer-joined duration
                // unit table. That is why Prepare_SystemSelect also selects sqldurationunit's
                // columns.
                CreateTextBoxColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.sqldurationunit.Description,"Duration Unit",80);
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.sqlproduct.DurationQuantity,"Duration Quantity",60); 

                CreateTextBoxColumn_Format2((ExtCore_DescObj)sqleventproduct.sqlproduct.UnitPrice,"Unit Price",60);
                CreateCheckBoxColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.MembershipPortalAccess,"Provide Logon",50);
              }//end of system format

            /// <summary>
            /// Selects more columns than the grid shows, such as EventId, Capacity,
            /// QuantityPurchased, QuantityAvailable and UnitCost. The cards and the loader can then
            /// read them from the same rows.
            /// </summary>
            public override void Prepare_SystemSelect()
              {
               sqleventproduct.SelectColumn(sqleventproduct.Include);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.EventProductId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.EventId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.Sequence);

               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.ProductId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.DurationUnitId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.DurationQuantity);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.Description);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.Capacity);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.MaxOrderQuantity);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.MembershipPortalAccess);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.QuantityPurchased);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.QuantityAvailable);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.UnitPrice);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.UnitCost);

               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.sqldurationunit.DurationUnitId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.sqldurationunit.Description);
              }//end of system select
          /// <summary>
          /// The caption shows the row count of the data view. For example, a view of 3 rows gives
          /// "Membership [3 records found]".
          /// </summary>
          public void SetTitle()
            {
             SetCaptionText(@"Membership ["+sqleventproduct.dataview.Count.ToString()+@" records found]");
            }
          }
  }//end of namespace
