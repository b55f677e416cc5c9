/*
 * Copies an existing event under a new name and new times, together with its product links and
 * promos, inside one audited transaction. The caller sets sqleventsource before the panel is
 * shown. PrepareControls seeds the name and time pickers from that event, and ActionProcess reads
 * them back. ActionProcess first validates the input and loads the source event's product and
 * promo rows. It then inserts the new event, re-links each product (cloning products tied to the
 * source event and reusing shared ones), copies each promo and commits.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /*  ----------------------------------------------------------------
     *  DESK Class: TrlDesk_Compact_DuplicateEvent
    */
    public class TrlDesk_Compact_DuplicateEvent: TrlDesk_Panel_Process
    {
    #region public
      public ExtDesk_TextBox        ctlName;
      /// <summary>
      /// ctlCloseRegistrationTime is created only when the source event has
      /// CloseRegistrationBeforeEvent set, and ActionProcess reads it only under that same
      /// condition, so it is left null otherwise.
      /// </summary>
      public ExtDesk_DateTimePicker ctlCloseRegistrationTime, ctlStartTime, ctlEndTime;

      /// <summary>
      /// Source event; it must be loaded before PrepareControls runs, because it supplies the
      /// default control values and the EventId whose product and promo rows are copied.
      /// </summary>
      public TrlCore_SqlTable_Event sqleventsource;
    /*  ----------------------------------------------------------------
     *  Constructor
    */
        public TrlDesk_Compact_DuplicateEvent(TrlCore_Context context, Control controlOwner):base(context, controlOwner){
            WindowId              = 51647;
            WindowPreferenceVersion  = 1;
            Text                  = "Duplicate Event";
        }
        /*  ----------------------------------------------------------------
         *  Action Process
        */
        public override DialogResult ActionProcess(
                            object sender,
                            EventArgs evArgs
        ){
                TrlCore_SqlTable_Event sqlevent, sqlfind;
                TrlCore_SqlTable_EventProduct sqleventproduct, sqlfindeventproduct;
                TrlCore_SqlTable_EventPromo sqleventpromo, sqlfindeventpromo;
                TrlCore_SqlTable_Product sqlproduct;
                ExtCore_SqlConn sqlconn = null;
                int row;

                // Uniqueness check on the typed name, selecting only EventId. It runs before
                // anything is written, so a rejected name leaves the database untouched.
                sqlfind = new TrlCore_SqlTable_Event(context);
                sqlfind.SelectColumn(sqlfind.EventId);
                sqlfind.AltWhere(sqlfind.EventName,"=", ctlName.Text);
                // The code treats a zero result from SqlReadConditional as an existing event with
                // this name, and aborts.
                if( sqlfind.SqlReadConditional() == 0){
                    ExtDesk_Util.DisplayError(this, "Event \"" + ctlName.Text + "\" already exists -- please enter a unique name.");
                    return DialogResult.Abort;
                }

                // Only a start strictly after the end is rejected; equal start and end times pass.
                if( ctlStartTime.Value > ctlEndTime.Value){
                    ExtDesk_Util.DisplayError(this, "End time must come after start time.");
                    return DialogResult.Abort;
                }

                // Every column is selected so that CopySelected below can carry all of the source
                // event's columns into the new row.
                sqlevent                    = new TrlCore_SqlTable_Event(context);
                sqlevent.SelectAll();

                sqleventproduct             = new TrlCore_SqlTable_EventProduct(context);
                // The product join gives each link row the product fields needed to clone it, and
                // the product's own EventId decides between cloning and reuse in the loop below.
                sqleventproduct.Join_Product();
                sqleventproduct.SelectColumn(sqleventproduct.EventId);
                sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
                sqleventproduct.SelectColumn(sqleventproduct.ProductId);
                sqleventproduct.SelectColumn(sqleventproduct.Sequence);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Capacity);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Code);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.EventId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.IsSalesTaxExempt);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ItemHasFreeShipping);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MaxOrderQuantity);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductTypeId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.QuantityAvailable);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.QuantityOnHand);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.QuantityPurchased);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitCost);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitHandlingFee);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitPrice);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenueChartId);
                sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenuePriceLevelId);
                // These rows are read before BeginAuditTran assigns sqlconn, so they are loaded
                // while sqlconn is still null.
                sqleventproduct.LoadRowsForEvent(sqlconn, sqleventsource.EventId.Data);

                // sqlfindeventproduct, sqlproduct and sqlfindeventpromo serve as write buffers,
                // reinitialized and inserted once per copied row.
                sqlfindeventproduct         = new TrlCore_SqlTable_EventProduct(context);
                sqlfindeventproduct.SelectAll();
                sqlproduct                  = new TrlCore_SqlTable_Product(context);
                sqlproduct.SelectAll();

                sqleventpromo               = new TrlCore_SqlTable_EventPromo(context);
                sqleventpromo.SelectAll();
                sqleventpromo.LoadRowsForEvent(sqlconn, sqleventsource.EventId.Data);
                sqlfindeventpromo           = new TrlCore_SqlTable_EventPromo(context);
                sqlfindeventpromo.SelectAll();


                // Opens the audited transaction and fills sqlconn by reference; every insert below
                // passes that connection, and CommitAuditTran at the end completes it.
                sqlevent.BeginAuditTran(ref sqlconn, 11277, 0,  "Duplicate event");
                sqlevent.CopySelected(sqleventsource, true, false);
                // sqlevent.EventId.Data is read after SqlInsert as the new event's key when the
                // child rows are built.
                sqlevent.EventId.Modified = false;     //  copy the primary key but don't update it
                sqlevent.BeginTime.Data = ctlStartTime.Value;
                sqlevent.EndTime.Data = ctlEndTime.Value;
                // Otherwise the close-registration value copied from the source is kept as is.
                if( sqleventsource.CloseRegistrationBeforeEvent.Data)sqlevent.CloseRegistrationTime.Data = ctlCloseRegistrationTime.Value;
                sqlevent.EventName.Text = ctlName.Text;
                sqlevent.SqlInsert(sqlconn);

                // Example: a link to a product whose EventId is 0 becomes a new link to the same
                // product. A link to a product with EventId 12 first inserts a clone of that
                // product under the new event, then links to the clone.
                for( row = 0; row < sqleventproduct.dtable.Rows.Count; row++){
                    sqleventproduct.GetData(row);
                    // Clears the buffer so no field from the previous row's insert carries over.
                    sqlfindeventproduct.SqlInitialize();
                    sqlfindeventproduct.EventId.Data     = sqlevent.EventId.Data;
                    if( sqleventproduct.sqlproduct.EventId.Data == 0)
                        sqlfindeventproduct.ProductId.Data  = sqleventproduct.ProductId.Data;
                    else{
                        sqlproduct.SqlInitialize();
                        sqlproduct.Capacity.Data             = sqleventproduct.sqlproduct.Capacity.Data;
                        sqlproduct.Code.Text                 = sqleventproduct.sqlproduct.Code.Text;
                        sqlproduct.ConsiderCompleteWhenOrdered.Data = sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered.Data;
                        sqlproduct.Description.Text          = sqleventproduct.sqlproduct.Description.Text;
                        sqlproduct.EventId.Data              = sqlevent.EventId.Data;
                        sqlproduct.IsSalesTaxExempt.Data     = sqleventproduct.sqlproduct.IsSalesTaxExempt.Data;
                        sqlproduct.ItemHasFreeShipping.Data  = sqleventproduct.sqlproduct.ItemHasFreeShipping.Data;
                        sqlproduct.MaxOrderQuantity.Data     = sqleventproduct.sqlproduct.MaxOrderQuantity.Data;
                        sqlproduct.ProductTypeId.Data        = sqleventproduct.sqlproduct.ProductTypeId.Data;
                        // The clone starts with zero on hand rather than inheriting the source
                        // product's count.
                        sqlproduct.QuantityOnHand.Data       = 0;
                        sqlproduct.UnitCost.Data             = sqleventproduct.sqlproduct.UnitCost.Data;
                        sqlproduct.UnitHandlingFee.Data      = sqleventproduct.sqlproduct.UnitHandlingFee.Data;
                        sqlproduct.UnitPrice.Data            = sqleventproduct.sqlproduct.UnitPrice.Data;
                        // Venue chart and price level are assigned only when the source has them,
                        // leaving the initialized value otherwise.
                        sqlproduct.VenueChartId.AssignIfNotNull(sqleventproduct.sqlproduct.VenueChartId);
                        sqlproduct.VenuePriceLevelId.AssignIfNotNull(sqleventproduct.sqlproduct.VenuePriceLevelId);
                        sqlproduct.SqlInsert(sqlconn);
                        // The clone's ProductId is read after its insert, so the link points at
                        // the new product.
                        sqlfindeventproduct.ProductId.Data  = sqlproduct.ProductId.Data;
                    }
                    // Keeps the source ordering of products within the event.
                    sqlfindeventproduct.Sequence.Data        = sqleventproduct.Sequence.Data;
                    sqlfindeventproduct.SqlInsert(sqlconn);
                }

                // Each promo is copied whole, with only EventId repointed at the new event.
                for( row = 0; row < sqleventpromo.dtable.Rows.Count; row++){
                    sqleventpromo.GetData(row);
                    sqlfindeventpromo.SqlInitialize();
                    sqlfindeventpromo.CopySelected(sqleventpromo, true, false);
                    sqlfindeventpromo.EventId.Data = sqlevent.EventId.Data;
                    sqlfindeventpromo.SqlInsert(sqlconn);
                }


                sqlevent.CommitAuditTran(ref sqlconn);

                ExtCore_Util.DisplayResult(context, "Event \"" + sqlevent.EventName.Text + "\" created.");
                    
                return DialogResult.OK;
        }
        /*  ----------------------------------------------------------------
         *  Event Time Changed
        */
        public void OnTimeChanged(
                            object sender,
                            EventArgs eventargs
        ){
        }
        /*  ----------------------------------------------------------------
         *  Prepare Controls
        */
        protected override void PrepareControls(
                            ExtDesk_Panel panel, 
                            ExtDesk_Layout layout)
        {
            ExtDesk_Layout  L = layout;

            L.OpenColumn();
            //
            //  Begin Group 1
            //    
            L.OpenGroup("Values to assign to new event -- please update");

            ctlName                 = L.CreateTextBox("Event Name", 200, 255);
            // Defaults to the source name, which the uniqueness check in ActionProcess rejects, so
            // the user must change it before the copy succeeds.
            ctlName.Text            = sqleventsource.EventName.Text;

            {
                ctlStartTime            = L.CreateDateTimePicker_Time("Start Time", 200);
                // With no checkbox, each picker always holds a value for ActionProcess to read.
                ctlStartTime.ShowCheckBox = false;
                ctlStartTime.Value      = sqleventsource.BeginTime.Data;
                ctlStartTime.RegisterValueChanged(OnTimeChanged);
            }
            {
                ctlEndTime              = L.CreateDateTimePicker_Time("End Time", 200);
                ctlEndTime.ShowCheckBox = false;
                ctlEndTime.Value        = sqleventsource.EndTime.Data;
                ctlEndTime.RegisterValueChanged(OnTimeChanged);
            }
            // Same condition that ActionProcess uses before reading this picker.
            if(sqleventsource.CloseRegistrationBeforeEvent.Data){
                ctlCloseRegistrationTime                = L.CreateDateTimePicker_Time("Close Registration", 200);
                ctlCloseRegistrationTime.ShowCheckBox   = false;
                ctlCloseRegistrationTime.Value          = sqleventsource.CloseRegistrationTime.Data;
            }
            //
            //  End Group 1
            //
            L.CloseGroup();
            L.CloseColumn();
        }
    #endregion
    }
}
