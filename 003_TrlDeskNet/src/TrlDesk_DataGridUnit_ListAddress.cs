/*
 * Lists the addresses of one list header in a grid, together with joined address details and the
 * name of the voter who canvassed each address. Prepare creates the list-address table with its
 * address and canvasser joins, sets the width, formats the columns and hooks up the summary and
 * handlers. ActionRefresh rebuilds the query, lets a loading dialog fill the table for the owner's
 * ListHeaderId, and then updates row sizing, totals and a caption that carries the records-found
 * count. The new, open and record-change members have empty bodies, so the rows only change
 * through a refresh.
 */
using ExtCore;
using ExtDeskNet;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;
namespace TrlDeskNet
{
    /// <summary>
    /// Grid unit over list addresses. sqllistheaderowner must be set by the caller before
    /// ActionRefresh, and sqllistaddress is created by Prepare_CreateTable.
    /// </summary>
    public   class TrlDesk_DataGridUnit_ListAddress
        : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Backing table shared with the loading dialog, which fills it during ActionRefresh. It
        /// carries sqladdress and sqlvoterCanvassedBy as joined tables.
        /// </summary>
        public TrlCore_SqlTable_ListAddress sqllistaddress;
        /// <summary>
        /// Owning list header; its ListHeaderId selects which addresses are loaded.
        /// </summary>
        public TrlCore_SqlTable_ListHeader sqllistheaderowner;
        public TrlDesk_DataGridUnit_ListAddress(TrlCore_Context context)
            : base(context)
        {
            // Options are set before PrepareBase so the base initialization uses them; export
            // follows the global setting carried by the context.
            ShowToolStrip = true;
            ShowNewButton = true;
            ShowRefreshButton = true;
            ShowSortFilterFormatButtons = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowSummary = true;
            MultiSelect = true;
            PrepareBase();  // all initialization taken care of at this
                            // level for this panel
        }
        //----------------------------------------------------------------
        public override void ActionNew()
        {
            //- Do nothing
        }
        //----------------------------------------------------------------
        public override void ActionRefresh()
        {
            // With a header id of 0 nothing is loaded, and the grid and its caption stay as they
            // are.
            if (sqllistheaderowner.
                ListHeaderId.Data == 0)
                return;

            // Clears the previous query and rebuilds the SELECT from the selected columns,
            // checking column/descriptor sync before and after the rebuild.
            sqllistaddress.
                SqlClear();
            sqllistaddress
               .VerifyColumnsInSyncWithDescriptors();
            sqllistaddress
                .SelectRebuild();
            sqllistaddress
                .VerifyColumnsInSyncWithDescriptors();
            //--
            TrlDesk_Compact_LoadListAddress load;
            // The loader gets the header id and the shared table instance, so the rows it loads
            // are the ones the grid shows afterwards.
            load = new TrlDesk_Compact_LoadListAddress(this.context, this);
            load.ListHeaderID =
                sqllistheaderowner.
                    ListHeaderId.Data;
            load.sqllistaddress =
                sqllistaddress;
            load.LaunchAsModalDialog();
            load.FreeResources();


            // Sizing and totals are recomputed after the load so they match the new rows.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();

            // The caption is recomputed last so that it reflects the count from this load.
            SetTitle();
        } // ActionRefresh
          //----------------------------------------------------------------
        public void OnRecordCreated
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable
            )
        {
            // do nothing
        } // OnRecordCreated
          //----------------------------------------------------------------
        public void OnRecordDeleted
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable
            )
        {
            // do nothing
        } // OnRecordDeleted
          //----------------------------------------------------------------
        public void OnRecordUpdated
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable
            )
        {
            // do nothing
        } // OnRecordUpdated
          //----------------------------------------------------------------
        public void OpenExisting
            (
            int intRow,
            int intId
            )
        {
            //- nothing in this edition
        } // OpenExisting
          //----------------------------------------------------------------
        public void Prepare()
        {
            // The table must exist before formatting reads it, and Width is fixed at 500 before
            // the columns are laid out.
            Prepare_CreateTable();
            Width = 500;
            Prepare_Format(sqllistaddress);
            PrepareSummaryGrid();
            PrepareHandlers();
            // With no owner header the New button is disabled; ActionNew does nothing in either
            // case.
            if (sqllistheaderowner == null)
                toolstripbuttonNew.Enabled = false;
        } // Prepare()
        //----------------------------------------------------------------
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // A second call throws instead of replacing the table already shared with the grid and
            // the loader.
            if (sqllistaddress != null)
                throw new ExtCore_Exception("redundant Prepare Table request",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_ListAddress.CS",
                    "Prepare_CreateTable", 168);
            //--
            sqllistaddress =
                new TrlCore_SqlTable_ListAddress(this.context);
            //--

            sqllistaddress.Join_Address();
            // The joins are added before the table is returned, so the select and format code can
            // refer to sqladdress and sqlvoterCanvassedBy columns.
            sqllistaddress.sqladdress.JoinSearchTables();
            //-
            sqllistaddress.JoinOuter_Voter_CanvassedBy();
            //--
            sqllistaddress.panelformOwner_Actual = this.panelformOwner;
            //--
            sqllistaddress.SetOwner
                (panelformOwner);
            // The table gets the panel form as its owner, and panelformOwner_Actual is set just
            // before, so the table sees this unit's form through both.
            return sqllistaddress;
        } // Prepare_CreateTable
          //----------------------------------------------------------------    
          //----------------------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            // Rebuilds the columns from scratch, starting with the include checkbox.
            DeleteAllColumns();
            CreateIncludeColumn();

          
            // ID and Sequence are plain text columns; the header "Seq- uence" is passed as it
            // stands.
            CreateTextBoxColumn
                    (sqllistaddress.ListAddressId,
                    "ID", 50);
            CreateTextBoxColumn
                    (sqllistaddress.Sequence,
                    "Seq- uence", 50);


            // Address ID and Street are link columns created without an open delegate, and
            // OpenExisting here is empty.
            CreateLinkColumn
                    (sqllistaddress.sqladdress.AddressId,
                    "Address ID"
                    );

            CreateLinkColumn
                    (sqllistaddress.sqladdress.Street,
                    "Street", 120);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.Street2,
                    "Street2 2"
                    );
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.City,
                    "City", 80);
            // The State and Zip headers come from context.globalLabel, so they follow the
            // configured wording; the district, precinct, ward and county headers below do the
            // same.
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.State,
                    context.globalLabel.General_State.Label, 35);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.ZipCode,
                    context.globalLabel.General_Zip.Label, 70);
            // Freeze is called after the identification and street/city/state/zip block, before
            // the canvassing and district columns.
            Freeze();


            // Canvassing time is shown as date and time, followed by the canvasser's name as a
            // link column.
            CreateTextBoxColumn_DateTime
                    (sqllistaddress.DateCanvassed,
                    "Date Canvassed");

            CreateLinkColumn
                (sqllistaddress.sqlvoterCanvassedBy.LastFirstMiddleName, "Canvassed By", 100);
           
            // Use Count is a plain text column that comes right after the canvasser column.
            CreateTextBoxColumn
                    (sqllistaddress.UseCount, "Use Count", 50);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.CD, 
                    context.globalLabel.Address_CD.Label, 40);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.SD, 
                    context.globalLabel.Address_SD.Label, 40);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.LD, 
                    context.globalLabel.Address_LD.Label, 40);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.PrecinctCode,
                    context.globalLabel.Address_PrecinctCode.Label, 60);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.PrecinctName,
                    context.globalLabel.Address_PrecinctName.Label, 150);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.VoterWardCode,
                    context.globalLabel.Address_Ward.Label, 40);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.StreetName,
                    "Street Name", 100);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.StreetNumber,
                    "Street Number", 70);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.StreetFraction,
                    "Street Fraction", 70);
            // The county code header is the configured county label followed by " Code", for
            // example "County Code" when the label reads "County".
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.CountyCode,
                    context.globalLabel.Address_County.Label + " Code", 60);
            CreateTextBoxColumn
                    (sqllistaddress.sqladdress.County,
                    context.globalLabel.Address_County.Label, 50);
        }
        //----------------------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            //- select Columns
            sqllistaddress
                .SelectColumn(sqllistaddress.Include);
            //--
            sqllistaddress
                .SelectColumn(sqllistaddress.ListAddressId);
            // The keys and canvassing fields of the list address are selected even where no column
            // shows them: AddressId, ListHeaderId, DateServerProcessed, CanvassedById and
            // TransactionNumber.
            sqllistaddress
                .SelectColumn(sqllistaddress.AddressId);
            sqllistaddress
                .SelectColumn(sqllistaddress.ListHeaderId);
            sqllistaddress
                .SelectColumn(sqllistaddress.Sequence);

            sqllistaddress
                .SelectColumn(sqllistaddress.DateCanvassed);
            sqllistaddress
                .SelectColumn(sqllistaddress.DateServerProcessed);
            sqllistaddress
                .SelectColumn(sqllistaddress.CanvassedById);
            sqllistaddress
                .SelectColumn(sqllistaddress.TransactionNumber);
            sqllistaddress
                .SelectColumn(sqllistaddress.UseCount);
            //- select Columns        
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.AddressId);
            // Joined address fields; each one that has a grid column in Prepare_SystemFormat is
            // selected here, plus the joined AddressId used by the Address ID link.
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.StreetName);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.StreetNumber);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.StreetFraction);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.Street);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.Street2);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.City);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.State);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.ZipCode);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.CountyCode);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.County);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.CD);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.SD);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.LD);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.PrecinctCode);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.PrecinctName);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqladdress.VoterWardCode);

            // The canvasser's ContactId is selected alongside the name used by the Canvassed By
            // link column.
            sqllistaddress
                .SelectColumn(sqllistaddress.sqlvoterCanvassedBy.ContactId);
            sqllistaddress
                .SelectColumn(sqllistaddress.sqlvoterCanvassedBy.LastFirstMiddleName);
        }   // Prepare_SystemSelect()
            //---------------------------------------------------------------
        public void SetTitle()
        {
            // The caption is "Addresses " followed by the table's records-found description, so it
            // changes with every load.
            string strDescription;
            strDescription = 
                "Addresses " +
                    sqllistaddress
                        .GetRecordsFoundDescription();

            SetCaptionText(strDescription);
        } // SetTitle
          //----------------------------------------------------------------

    } // TrlDesk_DataGridUnit_ListAddress
} // TrlDeskNet
