/*
 * Shows a voter's lawn-sign records in a grid unit hosted on a voter card. The constructor sets
 * the toolbar and grid options. Prepare then builds the joined lawn-sign table, formats its
 * columns, loads rows when a voter id is set, and sets up the title, summary and handlers. Loading
 * and refreshing both run through a modal TrlDesk_Compact_LoadLawnSigns form that fills
 * sqlvoterlawnsign. New and existing signs open modally in a TrlDesk_Card_LawnSign that receives
 * this unit and the caller tables. The sqlvoter field must be set before Prepare runs, and
 * cardVoter and sqlvoter before ActionNew, since those methods read them.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
    {
    public class TrlDesk_DataGridUnit_LawnSign : TrlDesk_DataGridUnit
        {      
        /// <summary>
        /// Owning voter card; ActionNew reads its address table, so it must be assigned before New
        /// is pressed.
        /// </summary>
        public TrlDesk_Card_Voter                cardVoter;
        /// <summary>
        /// Current voter. A ContactId of 0 skips loading in Prepare and makes ActionRefresh return
        /// at once.
        /// </summary>
        public TrlCore_SqlTable_Voter            sqlvoter;
        public TrlCore_SqlTable_VoterAddress     sqlvoteraddress;
        /// <summary>
        /// Created only by Prepare_CreateTable and null until then, yet SetTitle and the format and
        /// select methods all dereference it.
        /// </summary>
        public TrlCore_SqlTable_VoterLawnSign    sqlvoterlawnsign;

        /// <summary>
        /// Set by InheritReadOnlyState; in this class its only effect is disabling the New button.
        /// </summary>
        public bool FlgReadOnly = false;

        public TrlDesk_DataGridUnit_LawnSign( TrlCore_Context context ) : base( context )
            {
            AllowExport              = true;
            AllowFormatSave          = true;
            AllowFormatDefault       = true;
            ShowNewButton            = true;
            ShowRefreshButton        = true;
            ShowToolStrip            = true;
            ShowIncludeColumn        = true;
            ShowSummary              = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect              = true;
            PrepareBase();
            }

        public override void ActionNew()
            {
            var panelform = new TrlDesk_Card_LawnSign( context, panelformOwner );
            // RecordID 0 opens the card on a new sign; the voter id and caller tables let it
            // attach the sign to this voter.
            panelform.RecordID = 0;
            panelform.InvokedFromVoterCard = true;
            panelform.sqlvoterCaller = sqlvoter;
            panelform.sqlvoteraddressCaller = sqlvoteraddress;
            panelform.sqllawnsignCaller = sqlvoterlawnsign;
            panelform.InitialVoterId = sqlvoter.ContactId.Data;
            // Calls FindRow on the voter card's address table with its AddressId column and the
            // voter's main home address id, before that table is handed to the card.
            cardVoter.sqlvoteraddress.FindRow( cardVoter.sqlvoteraddress.AddressId, sqlvoter.AddressMainHomeId.Data );
            panelform.sqlvoteraddressCaller = cardVoter.sqlvoteraddress;
            panelform.datagridunitCaller = this;
            panelform.LaunchAsModalDialog();
            // FreeResources runs once the modal dialog has returned, so the card is released after
            // it closes.
            panelform.FreeResources();
            }
        
        public override void ActionRefresh()
            {
            if ( sqlvoter.ContactId.Data == 0 ) return;
            // Clears the previous rows and rebuilds the select list, checking columns against
            // descriptors before and after the rebuild, so the load below runs on a freshly built
            // query.
            sqlvoterlawnsign.SqlClear();
            sqlvoterlawnsign.VerifyColumnsInSyncWithDescriptors();
            sqlvoterlawnsign.SelectRebuild();
            sqlvoterlawnsign.VerifyColumnsInSyncWithDescriptors();
            var form = new TrlDesk_Compact_LoadLawnSigns( context, this );
            form.VoterId = sqlvoter.ContactId.Data;
            form.AddressId = sqlvoter.AddressMainHomeId.Data;
            form.sqlvoterlawnsign = sqlvoterlawnsign;
            form.LaunchAsModalDialog();
            form.FreeResources();
            // After the load, rows are resized, then the summary and caption are updated, so the
            // title counts the new rows.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetTitle();
            // The cast throws InvalidCastException if the owner is not a TrlDesk_Card_Voter, so
            // this refresh works only when the unit is hosted on a voter card.
            var cardparent = (TrlDesk_Card_Voter)panelformOwner;
            cardparent.TabpageOrder.DrawTabItemIfNeeded();
            }

        public void InheritReadOnlyState( bool flgReadOnlyParent )
            {
            FlgReadOnly = flgReadOnlyParent;
            // Missing global voter update rights force read-only even when the parent is editable.
            // This method only disables the New button and never re-enables it.
            if ( !context.global.AllowUpdate_Voter ) FlgReadOnly = true;
            if ( FlgReadOnly ) SetEnableState_NewButton( false );
            }

        public override void LoadData()
            {
            // Same load as ActionRefresh but without clearing or rebuilding the table or updating
            // the summary and title; Prepare calls SetTitle and PrepareSummaryGrid itself
            // afterwards.
            var form = new TrlDesk_Compact_LoadLawnSigns( context, this );
            form.VoterId = sqlvoter.ContactId.Data;
            form.AddressId = sqlvoter.AddressMainHomeId.Data;
            form.sqlvoterlawnsign = sqlvoterlawnsign;
            form.LaunchAsModalDialog();
            form.FreeResources();
            SetAutoSizeRowsAsAppropriate();
            }

        /// <summary>
        /// Called by the Sign ID link column with the clicked row and sign id; opens the sign card
        /// modally on that record and frees it after it closes.
        /// </summary>
        public void OpenExisting( int intRow, int intId )
            {
            var panelform = new TrlDesk_Card_LawnSign( context, panelformOwner );
            panelform.InvokedFromVoterCard = true;
            panelform.RecordID = intId;
            panelform.sqllawnsignCaller = sqlvoterlawnsign;
            panelform.datagridunitCaller = this;
            panelform.LaunchAsModalDialog( true );
            panelform.FreeResources();          
            }

        public void Prepare()
            {
            // The table must exist before Prepare_Format receives it. A second call to Prepare
            // throws, because Prepare_CreateTable rejects a table that already exists.
            Prepare_CreateTable();
            Prepare_Format( sqlvoterlawnsign );
            if ( sqlvoter.ContactId.Data != 0 )
                LoadData();
            // SetTitle follows the load so the caption counts the rows just fetched, for example 0
            // when the voter id is 0.
            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
            datagridview.MultiSelect = true;
            }

        public override ExtCore_SqlTable Prepare_CreateTable()
            {
            // Guards against building the table twice, which would otherwise replace the existing
            // one.
            if ( sqlvoterlawnsign != null )
                throw new ExtCore_Exception( "redundant Prepare Table request",
                                             "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_LawnSign.CS",
                                             "Prepare_CreateTable",
                                             147 );
            sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign( context );
            // Outer joins expose the sqladdress, sqlelection, sqllawnsignstatus, sqlsigntype and
            // sqlvoter sub-tables that the format and select methods read from.
            sqlvoterlawnsign.JoinOuter_Address();
            sqlvoterlawnsign.JoinOuter_Election();
            sqlvoterlawnsign.JoinOuter_LawnSignStatus();
            sqlvoterlawnsign.JoinOuter_SignType();
            sqlvoterlawnsign.JoinOuter_Voter();
            sqlvoterlawnsign.SetOwner( panelformOwner );
            return sqlvoterlawnsign;
            }

        public override void Prepare_SystemFormat()
            {
            DeleteAllColumns();
            CreateIncludeColumn();            
            // Columns are added in display order; Address ID and the voter ID column are created
            // with width 0.
            CreateLinkColumn( sqlvoterlawnsign.SignId, 
                              "Sign ID", 
                              50, 
                              new ExtCore_Delegate_OpenExisting( OpenExisting ), 
                              null );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.AddressId, "Address ID", 0 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.Street, "Street", 120 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.Street2, "Street 2", 80 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.Street3, "Street 3", 3 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.City, "City", 100 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.State, context.globalLabel.General_State.Label, 35 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqladdress.ZipCode, context.globalLabel.General_Zip.Label, 70 );
            // Freeze is called after the address columns and before the contact columns.
            Freeze();
            CreateTextBoxColumn( sqlvoterlawnsign.sqlvoter.ContactId, context.global.VoterTitle + " ID", 0 );     
            CreateTextBoxColumn( sqlvoterlawnsign.sqlvoter.FirstLastName, "Contact Name", 120 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqlvoter.PhoneHome, "Home Phone", 90 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqlvoter.PhoneCell, "Cell Phone", 90 );
            CreateTextBoxColumn_Format0( sqlvoterlawnsign.Quantity, "Qty", 40 );
            // ActivateSummary_Total is called directly after the Qty column.
            ActivateSummary_Total();
            CreateTextBoxColumn( sqlvoterlawnsign.sqlsigntype.Description, "Sign Type", 100 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqlelection.ElectionName, "Election", 100 );
            CreateTextBoxColumn( sqlvoterlawnsign.sqllawnsignstatus.Status, "Status", 80 );
            CreateTextBoxColumn_Date( sqlvoterlawnsign.DateRequested, "Date Requested" );
            CreateTextBoxColumn_Date( sqlvoterlawnsign.DateInstalled, "Date Installed" );
            CreateTextBoxColumn_Date( sqlvoterlawnsign.DateChecked, "Date Inspected" );
            CreateTextBoxColumn_Date( sqlvoterlawnsign.DateRemoved, "Date Removed" );
            CreateTextBoxColumn( sqlvoterlawnsign.Note, "Note", 180 );
            }

        public override void Prepare_SystemSelect()
            {
            // Selects every field the grid shows, plus Include and NationCode; NationCode has no
            // grid column.
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.Include );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.SignId );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.Quantity );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.DateRequested );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.DateInstalled );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.DateChecked );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.DateRemoved );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.Note );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.AddressId );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.Street );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.Street2 );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.Street3 );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.City );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.State );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.ZipCode );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqladdress.NationCode );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqllawnsignstatus.Status );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlsigntype.Description );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlelection.ElectionName );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlvoter.ContactId );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlvoter.FirstLastName );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlvoter.PhoneCell );
            sqlvoterlawnsign.SelectColumn( sqlvoterlawnsign.sqlvoter.PhoneHome );
            }

        public void SetTitle()
            {
            // The count comes from the dataview, so 12 rows in it give "Lawn Signs [12 records
            // found]".
            SetCaptionText( "Lawn Signs [" + sqlvoterlawnsign.dataview.Count.ToString() + " records found]" );
            }
        }
    }
