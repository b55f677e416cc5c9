using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_EventProduct_Merchandise:TrlDesk_Panel_Card
    {
        public ExtDesk_CheckBox ctlAllowGlobalProductUpdate;
        public ExtDesk_ComboBox ctlProductType;
        private ExtDesk_CheckedListPanel ctlMerchandise;
        public ExtDesk_DecimalBox ctlUnitPrice;
        private ExtDesk_GroupBox GroupboxEventSpecific;
        private ExtDesk_GroupBox GroupboxSelectExisting;
        public ExtDesk_IntegerBox ctlCapacity;
        public ExtDesk_IntegerBox ctlMaxOrderQuantity;
        public ExtDesk_IntegerBox ctlSequence;
        public ExtDesk_RadioButton ctlEventSpecific;
        public ExtDesk_RadioButton ctlSelectExisting;
        public ExtDesk_TextBox ctlDescription;
        public int EventId;
        public TrlCore_SqlTable_EventProduct sqleventproduct;
        public TrlCore_SqlTable_EventProduct sqleventproductcaller;
        public TrlCore_SqlTable_Product sqlproduct;
        public TrlCore_SqlTable_Product sqlproductload;
        //
        //================================================
        public TrlDesk_Card_EventProduct_Merchandise( TrlCore_Context context, object objCreator ):base( context, objCreator )
        {
            WindowId = 52031;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = true;
            //
            sqleventproduct = new TrlCore_SqlTable_EventProduct( context );
            sqlproduct = sqleventproduct.Join_Product();
            sqltable = sqleventproduct;
        }
        //
        //================================================
        public override void ActionApply()
        {
            if( !CreateNewFlag )
            {
                base.ActionApply();
            }
            else if( ctlEventSpecific.Checked )
            {
                base.ActionApply();
            }
            else
            {
                var table = new TrlCore_SqlTable_EventProduct(context);
                table.SelectAll();
                //
                ExtCore_SqlConn conn = null;
                table.BeginAuditTran( ref conn, table.TableId, 0, "Select Products for Event" );
                for( int i = 0; i < ctlMerchandise.Items.Count; i++ )
                {
                    ExtDesk_ListBoxItem item = ctlMerchandise.GetItem( i );
                    if( !item.Checked )
                    {
                        continue;
                    }
                    sqlproductload.FindRow( item.ID );
                    if( sqlproductload.drow == null )
                    {
                        throw new ExtCore_Exception( null );
                    }
                    table.SqlInitialize();
                    table.ProductId.Data = item.ID;
                    table.EventId.Data = EventId;
                    table.SqlInsert( conn );
                    //
                    // Add in memory
                    //
                    sqleventproductcaller.SqlInitialize();
                    sqleventproductcaller.Include.Data = true;
                    sqleventproductcaller.EventProductId.Data = table.EventProductId.Data;
                    sqleventproductcaller.EventId.Data = EventId;
                    sqleventproductcaller.sqlproduct.ProductId.Data = sqlproductload.ProductId.Data;
                    sqleventproductcaller.sqlproduct.Description.Text = sqlproductload.Description.Text;
                    sqleventproductcaller.sqlproduct.Capacity.Data = sqlproductload.Capacity.Data;
                    sqleventproductcaller.sqlproduct.MaxOrderQuantity.Data = sqlproductload.MaxOrderQuantity.Data;
                    sqleventproductcaller.sqlproduct.UnitPrice.Data = sqlproductload.UnitPrice.Data;
                    sqleventproductcaller.sqlproduct.UnitCost.Data = sqlproductload.UnitCost.Data;
                    sqleventproductcaller.CreateDataRow();
                }
                table.CommitAuditTran( ref conn );
            }
        }
        //
        //================================================
        public override void ActionDelete()
        {
            ExtCore_SqlConn conn = null;
            String colon;
            int count;
            //
            DialogResult result = ExtDesk_MessageBox.VerifyIntent( this, "Event product record will be deleted.  Do you wish to proceed?" );
            if( result != DialogResult.OK )
            {
                return;
            }
            TrlCore_SqlTable_OrderLine sqlorderline = new TrlCore_SqlTable_OrderLine( context );
            sqlorderline.AltWhere( sqlorderline.ProductId, "=", sqlproduct.ProductId.Data );
            count = sqlorderline.GetCount( null );
            if( count != 0 )
            {
                ExtDesk_Util.DisplayError( "Ticket type \"" + sqleventproduct.sqlproduct.Description.Text + "\" has already been used in an order.  Cannot delete." );
                return;
            }
            TrlCore_SqlTable_Legacy_VoterNotion sqlvoternotion = new TrlCore_SqlTable_Legacy_VoterNotion( context );
            sqlvoternotion.AltWhere( sqlvoternotion.ProductId, "=", sqlproduct.ProductId.Data );
            count = sqlvoternotion.GetCount( null );
            if( count != 0 )
            {
                ExtDesk_Util.DisplayError( "Ticket type \"" + sqleventproduct.sqlproduct.Description.Text + "\" is referenced by a voter product record.  Cannot delete." );
                return;
            }
            colon = "Event Product Record Deleted: " + sqleventproduct.GetDescription();
            sqleventproduct.BeginAuditTran( ref conn, 13322, sqleventproduct.EventProductId.Data, colon );
            sqleventproduct.SqlDelete( conn, sqleventproduct.EventProductId.Data );
            if( sqlproduct.EventId.Data == sqleventproduct.EventId.Data )
            {
                sqlproduct.SqlDelete( conn, sqlproduct.ProductId.Data );
            }
            sqleventproduct.CommitAuditTran( ref conn );
            DeleteOccurred = true;
            ReturnToParentForm( DialogResult.OK );
        }
        //
        //================================================
        public override void Insert_Before( ExtCore_SqlConn sqlconn )
        {
            sqleventproduct.sqlproduct.EventId.Data = EventId;
            sqleventproduct.sqlproduct.ProductTypeId.Data = 49187;
            sqleventproduct.sqlproduct.SqlInsert( sqlconn );
            sqleventproduct.ProductId.Data = sqleventproduct.sqlproduct.ProductId.Data;
        }
        //
        //================================================
        public void OnCheckedChanged_AllowGlobalProductUpdate( object sender, EventArgs eventargs )
        {
            if( ctlAllowGlobalProductUpdate.Checked )
            {
                ctlDescription.ReadOnly = false;
                ctlCapacity.ReadOnly = false;
                ctlMaxOrderQuantity.ReadOnly = false;
                ctlUnitPrice.ReadOnly = false;
            }
            else
            {
                ctlDescription.ReadOnly = true;
                ctlCapacity.ReadOnly = true;
                ctlMaxOrderQuantity.ReadOnly = true;
                ctlUnitPrice.ReadOnly = true;
            }
        }
        //
        //================================================
        public void OnCheckedCountChanged( object sender, EventArgs eventargs )
        {
            OnUpdate();
        }
        //
        //================================================
        public void OnClick_EventSpecific( object sender, EventArgs eventargs )
        {
            GroupboxSelectExisting.Visible = false;
            GroupboxEventSpecific.Visible = true;
        }
        //
        //================================================
        public void OnClick_SelectExisting( object sender, EventArgs eventargs )
        {
            GroupboxEventSpecific.Visible = false;
            GroupboxSelectExisting.Visible = true;
            //
            if( ctlMerchandise != null )
            {
                return;
            }
            ctlMerchandise = new ExtDesk_CheckedListPanel( context );
            GroupboxSelectExisting.Controls.Add( ctlMerchandise );
            ctlMerchandise.Prepare();
            ctlMerchandise.Width = GroupboxSelectExisting.Width - 25;
            ctlMerchandise.Height = GroupboxSelectExisting.Height - 25;
            ctlMerchandise.Left = 10;
            ctlMerchandise.Top = 15;
            ctlMerchandise.AnchorAllSides();
            ctlMerchandise.PrepareAfter();
            //
            sqlproductload = new TrlCore_SqlTable_Product( context );
            sqlproductload.SelectColumn( sqlproductload.ProductId );
            sqlproductload.SelectColumn( sqlproductload.Description );
            sqlproductload.SelectColumn( sqlproductload.Capacity );
            sqlproductload.SelectColumn( sqlproductload.MaxOrderQuantity );
            sqlproductload.SelectColumn( sqlproductload.UnitPrice );
            sqlproductload.SelectColumn( sqlproductload.UnitCost );
            sqlproductload.AltWhere( sqlproductload.ProductTypeId, "=", 49187 );
            sqlproductload.WhereOrNull( sqlproductload.ProductTypeId );
            sqlproductload.WhereAndNull( sqlproductload.EventId );
            sqlproductload.SetOrder( sqlproductload.Description );
            sqlproductload.SqlLoad( null );
            //
            for( int i = 0; i < sqlproductload.dtable.Rows.Count; i++ )
            {
                sqlproductload.GetData( i );
                sqleventproductcaller.FindRow( sqleventproductcaller.sqlproduct.ProductId, sqlproductload.ProductId.Data );
                if( sqleventproductcaller.drow != null )
                {
                    continue;
                }
                ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - desc = " + sqlproductload.Description.Text );
                ctlMerchandise.AddFull( sqlproductload.Description.Text, sqlproductload.ProductId.Data, false );
            }
            ctlMerchandise.ShowAll();
            ctlMerchandise.RegisterCheckedCountChanged( OnCheckedCountChanged );
        }
        //
        //================================================
        protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
        {
            ExtDesk_GroupBox groupbox;
            String colon;
            //
            groupbox = null;
            if( sqlproduct.ProductId.Data == 0 )
            {
                Text = "Create New Event Merchandise Item";
            }
            else
            {
                Text = sqlproduct.Description.Text;
            }
            AcceptButton = Button_SaveAndClose;
            CancelButton = Button_Cancel;
            layout.EventHandler_Activity = new EventHandler( ActionActivity );
            //
            layout.OpenColumn();
            if( context.global.Developer )
            {
                if( sqlproduct.ProductId.Data > 0 )
                {
                    ctlProductType = layout.CreateComboBox( "[Int] Toggle Type", 240, 240, sqleventproduct.sqlproduct.ProductTypeId, true );
                    ctlProductType.Add( "Membership", 52512 );
                    ctlProductType.Add( "Merchandise", 49187 );
                    ctlProductType.Add( "Ticket", 49188 );
                }
            }
            //
            if( CreateNewFlag )
            {
                groupbox = layout.OpenGroup( "Select" );
                ctlEventSpecific = layout.CreateRadioButton( "Create an item specific to this event.", 340 );
                ctlSelectExisting = layout.CreateRadioButton( "Select existing items from the global product list.", 340 );
                layout.CloseGroup();
            }
            else
            {
                if( sqleventproduct.sqlproduct.EventId.Data == 0 )
                {
                    groupbox = layout.OpenGroup( "Allow update to global merchandise item?" );
                    colon = "This merchandise product item is global and thus potentially shared by multiple events. ";
                    colon += "Check this option if you'd like to update fields other than the Sequence field.  ";
                    colon += "Since this item is shared, any updates will apply to other events using this item.";
                    ctlAllowGlobalProductUpdate = layout.CreateCheckBox( colon, 340, 70, false, true );
                    layout.CloseGroup();
                }
            }
            //
            GroupboxEventSpecific = layout.OpenGroup( "Merchandise Item" );
            ctlDescription = layout.CreateTextBox( "Description", 240, sqleventproduct.sqlproduct.Description, true );
            ctlSequence = layout.CreateIntegerBox( "Sequence", 60, sqleventproduct.Sequence );
            ctlCapacity = layout.CreateIntegerBox( "Capacity", 60, sqleventproduct.sqlproduct.Capacity, false );
            layout.CreateLabel( "A zero value equals ** Sold Out **", 175, true );
            ctlMaxOrderQuantity = layout.CreateIntegerBox( "Max Order Qty", 60, sqleventproduct.sqlproduct.MaxOrderQuantity );
            ctlUnitPrice = layout.CreateDecimalBox( "Unit Price", 60, sqleventproduct.sqlproduct.UnitPrice );
            layout.CreateCheckBox( "This product is considered shipped when ordered -- no further fullfillment is required", 350, 40, sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered, true );
            layout.CreateCheckBox( "This product is private and is not to be displayed on web", 350, sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb, true );
            layout.CloseGroup();
            layout.CloseColumn();
            //
            if( CreateNewFlag )
            {
                layout.SyncWidths( groupbox, GroupboxEventSpecific );
                GroupboxSelectExisting = new ExtDesk_GroupBox( context );
                GroupboxSelectExisting.Text = "Select Items";
                GroupboxSelectExisting.Location = GroupboxEventSpecific.Location;
                GroupboxSelectExisting.Size = GroupboxEventSpecific.Size;
                GroupboxSelectExisting.Visible = false;
                panel.Controls.Add( GroupboxSelectExisting );
                //
                ctlEventSpecific.Checked = true;
                ctlEventSpecific.RegisterClick( OnClick_EventSpecific );
                ctlSelectExisting.RegisterClick( OnClick_SelectExisting );
            }
            else
            {
                if( sqleventproduct.sqlproduct.EventId.Data == 0 )
                {
                    layout.SyncWidths( groupbox, GroupboxEventSpecific );
                    ctlDescription.ReadOnly = true;
                    ctlCapacity.ReadOnly = true;
                    ctlMaxOrderQuantity.ReadOnly = true;
                    ctlUnitPrice.ReadOnly = true;
                    ctlAllowGlobalProductUpdate.RegisterCheckedChanged( OnCheckedChanged_AllowGlobalProductUpdate );
                }
            }
        }
        //
        //================================================
        protected override void PrepareControlsAfterBind()
        {
            if( CreateNewFlag )
            {
                ctlMaxOrderQuantity.Data = 10;
            }
        }
        //
        //================================================
        public override void Select()
        {
            sqleventproduct.SelectColumn( sqleventproduct.EventProductId );
            sqleventproduct.SelectColumn( sqleventproduct.EventId );
            sqleventproduct.SelectColumn( sqleventproduct.ProductId );
            sqleventproduct.SelectColumn( sqleventproduct.Sequence );

            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.EventId );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.ProductId );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.ProductTypeId );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.Capacity );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.MaxOrderQuantity );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.Description );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.UnitPrice );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered );
            sqleventproduct.SelectColumn( sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb );
        }
        //
        //================================================
        public override void Update_After( ExtCore_SqlConn sqlconn )
        {
            if( sqleventproduct.sqlproduct.IsModified() )
            {
                sqleventproduct.sqlproduct.SqlUpdate( sqlconn, sqleventproduct.sqlproduct.ProductId.Data );
                sqleventproduct.sqlproduct.ResetModifiedFlags();
            }
        }
        //
        //================================================
        public override void Update_Before( ExtCore_SqlConn sqlconn )
        {
            if( CreateNewFlag )
            {
                sqleventproduct.EventId.Data = EventId;
            }
        }
        //
        //================================================
        public override int Validate()
        {
            if( CreateNewFlag )
            {
            }
            return 0;
        }
    }
}
