/*
 * Lists the merchandise products attached to one event in a grid and lets the user add, edit,
 * delete and reload them. Prepare creates the event-product table with the product joined to it,
 * sets the grid format, loads rows when EventId is set, and sets the title and summary. ActionNew
 * and OpenExisting show a modal card whose values are copied into sqleventproduct, the table
 * behind the grid. ActionRefresh and LoadData fill that table through a modal loading panel, which
 * gets the table through its sqleventnotion field. Capacity, quantity purchased and quantity
 * available have column totals, and QuantityAvailable is recomputed whenever an edit changes
 * Capacity.
 */
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
  {
   public class TrlDesk_DataGridUnit_EventMerchandise:TrlDesk_DataGridUnit
    {
     /// <summary>
     /// Id of the owning event. Zero means the event has not been saved: ActionNew shows an error,
     /// ActionRefresh does nothing and Prepare skips LoadData.
     /// </summary>
     public int EventId;

     public TrlCore_SqlTable_EventProduct     sqleventproduct;
     public TrlCore_SqlTable_Product          sqlproduct;
     /// <summary>
     /// Every grid option is set before PrepareBase is called, so any of them that PrepareBase
     /// reads already holds its final value.
     /// </summary>
     public TrlDesk_DataGridUnit_EventMerchandise(TrlCore_Context context):base(context)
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
             TrlDesk_Card_EventProduct_Merchandise displaypanel = new TrlDesk_Card_EventProduct_Merchandise(context,null);
             // RecordID 0 is used for a new entry. The card also gets the grid's own table through
             // sqleventproductcaller.
             displaypanel.formCreator = formContainer;

             displaypanel.RecordID                = 0;
             displaypanel.EventId                 = EventId;
             displaypanel.sqleventproductcaller   = sqleventproduct;

             displaypanel.Prepare();
             displaypanel.LaunchAsModalDialog();
             try
               {
                // The cancel return happens inside the try, so the finally block still frees the
                // card.
                if (displaypanel.DialogResult == DialogResult.Cancel) return;
                // A row is added to the grid only when the card's event-specific box is ticked. If
                // it is not ticked, the summary and the title are still refreshed but no row is
                // created.
                if (displaypanel.ctlEventSpecific.Checked)
                {
                  // SqlInitialize starts a fresh row buffer, which is filled from the card's
                  // sqleventproduct. Include is set to true so the new row shows as included. Only
                  // these fields are copied: QuantityPurchased and QuantityAvailable are not set
                  // for a new row.
                  sqleventproduct.SqlInitialize();
                  sqleventproduct.Include.Data                   = true;
                  sqleventproduct.EventProductId.Data            = displaypanel.sqleventproduct.EventProductId.Data;
                  sqleventproduct.EventId.Data                   = EventId;
                  sqleventproduct.Sequence.Data                  = displaypanel.sqleventproduct.Sequence.Data;
                  sqleventproduct.sqlproduct.Capacity.Data               = displaypanel.sqleventproduct.sqlproduct.Capacity.Data;
                  sqleventproduct.sqlproduct.MaxOrderQuantity.Data       = displaypanel.sqleventproduct.sqlproduct.MaxOrderQuantity.Data;
                  sqleventproduct.sqlproduct.UnitPrice.Data              = displaypanel.sqleventproduct.sqlproduct.UnitPrice.Data;
                  sqleventproduct.sqlproduct.Description.Text            = displaypanel.sqleventproduct.sqlproduct.Description.Text;

                  sqleventproduct.CreateDataRow();
                }
   
                  PrepareSummaryGrid_Refresh();
                  SetTitle();
                }
              finally
                {
                 displaypanel.FreeResources();
                }
            }//end of action

            /// <summary>
            /// Clears the table, checks the columns against their descriptors before and after
            /// SelectRebuild, and then reloads the event's rows through the modal loading panel.
            /// The summary totals and the title count are refreshed last, so they reflect the new
            /// rows.
            /// </summary>
            public override void ActionRefresh()
            {
              if (EventId == 0) return;
              sqleventproduct.SqlClear();
              sqleventproduct.VerifyColumnsInSyncWithDescriptors();
              sqleventproduct.SelectRebuild();
              sqleventproduct.VerifyColumnsInSyncWithDescriptors();

               TrlDesk_Compact_LoadEventMerchandise displaypanel = new TrlDesk_Compact_LoadEventMerchandise(context,this);
               displaypanel.EventID     = EventId;
               displaypanel.sqleventnotion       = sqleventproduct;
               displaypanel.LaunchAsModalDialog();
               displaypanel.FreeResources();
              SetAutoSizeRowsAsAppropriate();
              PrepareSummaryGrid_Refresh();
              SetTitle();
            }//end of action

          /// <summary>
          /// Loads rows for EventId through the modal loading panel and frees it straight away. It
          /// leaves the summary and the title to the caller, as Prepare does.
          /// </summary>
          public override void LoadData()
            {
               TrlDesk_Compact_LoadEventMerchandise displaypanel = new TrlDesk_Compact_LoadEventMerchandise(context,this);
               displaypanel.EventID     = EventId;
               displaypanel.sqleventnotion       = sqleventproduct;
               displaypanel.LaunchAsModalDialog();
               displaypanel.FreeResources();
              SetAutoSizeRowsAsAppropriate();
            }//end of load data

          /// <summary>
          /// Reached from either link column. It edits the clicked entry in a modal card and then
          /// writes the changes into the current row.
          /// </summary>
          public void OpenExisting(int intRow,int intId)
            {
             TrlDesk_Card_EventProduct_Merchandise displaypanel = new TrlDesk_Card_EventProduct_Merchandise(context,null);
             displaypanel.formCreator = formContainer;

             displaypanel.RecordID              = intId;
             // With PublishDelete false, a delete in the card only removes the grid row, in the
             // DeleteOccurred branch.
             displaypanel.PublishDelete         = false;
             displaypanel.sqleventproductcaller  = sqleventproduct;

             displaypanel.Prepare();
             displaypanel.LaunchAsModalDialog();
             try
               {
                if (displaypanel.DialogResult==DialogResult.Cancel) return;
                if (displaypanel.DeleteOccurred) 
                  {
                    sqleventproduct.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                    return;
                  }
                ///###########

                      sqleventproduct.Sequence.AssignIfDifferent(displaypanel.sqleventproduct.Sequence.Data);

                // QuantityAvailable is recomputed only when Capacity actually changes. It is
                // Capacity minus QuantityPurchased: for example, capacity raised from 100 to 120
                // with 30 purchased gives 90 available. If Capacity is unchanged,
                // QuantityAvailable is left as loaded.
                if (sqleventproduct.sqlproduct.Capacity.Data!=displaypanel.sqleventproduct.sqlproduct.Capacity.Data)
                  {
                    sqlproduct.Capacity.Data                   = displaypanel.sqleventproduct.sqlproduct.Capacity.Data;
                    sqlproduct.QuantityAvailable.Data          =(decimal)sqlproduct.Capacity.Data - sqlproduct.QuantityPurchased.Data;
                  }
                      sqlproduct.MaxOrderQuantity.AssignIfDifferent(displaypanel.sqleventproduct.sqlproduct.MaxOrderQuantity.Data);
                      sqlproduct.UnitPrice.AssignIfDifferent(displaypanel.sqleventproduct.sqlproduct.UnitPrice.Data);
                             sqlproduct.Description.Assign(displaypanel.sqleventproduct.sqlproduct.Description.Text);

                    // SetData and GetData come after every field assignment, so the edited values
                    // reach the row together.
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
        /// Fixed order: the table must exist before Prepare_Format uses it. SetTitle reads
        /// sqleventproduct.dataview, so it needs Prepare_CreateTable to have run first.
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
          /// Allowed only once. A second call throws because sqleventproduct is already set. Unlike
          /// the membership grid, no duration unit table is joined.
          /// </summary>
          public override ExtCore_SqlTable Prepare_CreateTable()
          { if (sqleventproduct != null) throw new ExtCore_Exception("redundant Prepare Table request");
                // prepare the context specific/private storage (typically as a cached SqlTable structure)

            sqleventproduct                  = new TrlCore_SqlTable_EventProduct(context);
            sqlproduct                       = sqleventproduct.Join_Product();

            sqleventproduct.panelformOwner_Actual   = panelformOwner;
            sqleventproduct.SetOwner(panelformOwner);
            return sqleventproduct; 
          }//end of prepare

            public override void Prepare_SystemFormat()
              {
                DeleteAllColumns();

                CreateIncludeColumn();
                // The id link passes null as its extra argument and the Description link passes
                // EventProductId. Both open OpenExisting.
                CreateLinkColumn((ExtCore_DescObj)sqleventproduct.EventProductId,"Event Notion ID",5,
                  new ExtCore_Delegate_OpenExisting(OpenExisting),null);
                CreateTextBoxColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.ProductId,"Notion ID",5);
                CreateLinkColumn((ExtCore_DescObj)sqleventproduct.sqlproduct.Description,"Description",200,
                  new ExtCore_Delegate_OpenExisting(OpenExisting),sqleventproduct.EventProductId);
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.Sequence,"Sequence",60); 
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.sqlproduct.Capacity,"Capacity",60); 
                // ActivateSummary_Total is called right after the Capacity, Quantity Purchased and
                // Quantity Available columns, and after no other column.
                ActivateSummary_Total();
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.sqlproduct.QuantityPurchased,"Quantity Purchased",60); 
                ActivateSummary_Total();
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.sqlproduct.QuantityAvailable,"Quantity Available",60); 
                ActivateSummary_Total();
                CreateTextBoxColumn_Format0((ExtCore_DescObj)sqleventproduct.sqlproduct.MaxOrderQuantity,"Max Order Quantity",60); 
                // Format2 is used for the two money columns, and Format0 for the counts above
                // them.
                CreateTextBoxColumn_Format2((ExtCore_DescObj)sqleventproduct.sqlproduct.UnitPrice,"Unit Price",60);
                CreateTextBoxColumn_Format2((ExtCore_DescObj)sqleventproduct.sqlproduct.UnitCost,"Unit Cost",60);
              }//end of system format

            /// <summary>
            /// Selects EventId as well, although no column shows it. QuantityPurchased is selected
            /// as well, so the Capacity edit in OpenExisting can subtract it.
            /// </summary>
            public override void Prepare_SystemSelect()
              {
               sqleventproduct.SelectColumn(sqleventproduct.Include);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.EventProductId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.EventId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqleventproduct.Sequence);

               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.ProductId);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.Description);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.Capacity);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.MaxOrderQuantity);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.QuantityPurchased);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.QuantityAvailable);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.UnitPrice);
               sqleventproduct.SelectColumn((ExtCore_DescObj)sqlproduct.UnitCost);

              }//end of system select
          /// <summary>
          /// The caption shows the data view's row count. For example, a view of 5 rows gives
          /// "Merchandise [5 records found]".
          /// </summary>
          public void SetTitle()
            {
             SetCaptionText(@"Merchandise ["+sqleventproduct.dataview.Count.ToString()+@" records found]");
            }
          }
  }//end of namespace
