/*
 * Shows one imported master record (sqlarimaster) with its consttype and import error text,
 * followed by one tab for each of six related import tables. Each tab loads only the rows whose
 * idnumber equals the master's idnumber at the time the tab is built. The contribution and
 * expenditure grids allow editing and their tables are kept in fields, so Update_After can commit
 * their changes through the connection it is given. The other four tables live only in local
 * variables. Every tab builder uses the same order: create page, select columns, filter, load,
 * configure grid, bind data source, add columns, place the grid, then prepare handlers.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_Card_AriMaster : TrlDesk_Panel_Card
        {

        //Controls on the Page
        public ExtDesk_RichTextBox ctlErrorText;
        public ExtDesk_TextBox ctlconsttype;
        /// <summary>
        /// Also assigned to the base sqltable in the constructor, so the card loads and saves
        /// through this instance.
        /// </summary>
        public TrlCore_SqlTable_AriMaster sqlarimaster { get; set; }
        /// <summary>
        /// Set only in PrepareControls_AriCont and PrepareControls_AriExp. Update_After uses both,
        /// so the two tabs must have been built before it runs.
        /// </summary>
        public TrlCore_SqlTable_AriCont sqlaricont;
        public TrlCore_SqlTable_AriExp sqlariexp;

        /// <summary>
        /// Requests the tab control that holds the six import-table pages added by PrepareControls.
        /// </summary>
        public TrlDesk_Card_AriMaster(TrlCore_Context context, object objCreator) : base(context, objCreator)
            {
            this.WindowId = 51975;
            this.WindowPreferenceVersion = 1;
            this.IncludeTabControl = true;
            this.sqlarimaster = new TrlCore_SqlTable_AriMaster(context);
            this.sqltable = this.sqlarimaster;
            }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {

            //Create The Layout
            layout.OpenColumn();
            this.ctlconsttype = layout.CreateTextBox("consttype", 120, this.sqlarimaster.consttype, true, 0, 0);
            // The rich text box is 600 by 100 and is bound to the master's ImportErrorText column.
            this.ctlErrorText = layout.CreateRichTextBox(600, 100, this.sqlarimaster.ImportErrorText);

            layout.CloseColumn();

            // The call order sets the tab order of the six pages.
            this.PrepareControls_AriAddr();
            this.PrepareControls_AriCont();
            this.PrepareControls_AriExp();
            this.PrepareControls_AriISS();
            this.PrepareControls_AriNote();
            this.PrepareControls_AriVOL();
            }
        public void PrepareControls_AriAddr()
            {
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriAddr");
            TrlCore_SqlTable_AriAddr sqlariaddr = new TrlCore_SqlTable_AriAddr(context);
            sqlariaddr.SelectAll();
            // Filters on the master's idnumber value at this moment. The grid is not reloaded if
            // that value changes later.
            sqlariaddr.AltWhere(sqlariaddr.idnumber, "=", this.sqlarimaster.idnumber.Data);
            sqlariaddr.SqlLoad(null);

            // No AllowEdit is set on this grid, unlike the contribution and expenditure grids.
            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(sqlariaddr);
            datagridunit.CreateTextBoxColumn(sqlariaddr.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(sqlariaddr.idnumber, "idnumber", 50);
            datagridunit.CreateTextBoxColumn(sqlariaddr.add1, "add1", 200);
            datagridunit.CreateTextBoxColumn(sqlariaddr.city, "city", 100);
            datagridunit.CreateTextBoxColumn(sqlariaddr.state, "state", 50);
            tabpage.PlacePanel(datagridunit);
            // Called last, after the data source, the columns and the placement are all set.
            datagridunit.PrepareHandlers();
            }
        public void PrepareControls_AriCont()
            {
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriCont");
            // Kept in a field rather than a local variable so that Update_After can commit this
            // table's edits.
            this.sqlaricont = new TrlCore_SqlTable_AriCont(context);
            this.sqlaricont.SelectAll();
            this.sqlaricont.AltWhere(this.sqlaricont.idnumber, "=", this.sqlarimaster.idnumber.Data);
            this.sqlaricont.SqlLoad(null);

            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.AllowEdit = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();

            datagridunit.SetDataSource(this.sqlaricont);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.idnumber, "idnumber", 50);
            // Skip Import is the editable flag on each imported contribution row.
            datagridunit.CreateCheckBoxColumn(this.sqlaricont.SkipImport, "Skip Import", 50, true);
            // Uses the grid's own OnBoolChanged_Dummy as the checkbox-change callback.
            datagridunit.RegisterBoolChanged(datagridunit.OnBoolChanged_Dummy);
            datagridunit.CreateTextBoxColumn_Date(this.sqlaricont.date, "date");
            datagridunit.CreateTextBoxColumn_Format2(this.sqlaricont.amount, "amount", 80);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.period, "period", 100);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.type, "type", 100);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.note, "note",180);
            datagridunit.CreateTextBoxColumn(this.sqlaricont.contact, "contact", 100);
            tabpage.PlacePanel(datagridunit);
            // Edits in this grid are routed to the card's OnUpdate.
            datagridunit.RegisterUpdate(this.OnUpdate);

            datagridunit.PrepareHandlers();
            }
        public void PrepareControls_AriExp()
            {
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriExp");
            this.sqlariexp = new TrlCore_SqlTable_AriExp(context);
            this.sqlariexp.SelectAll();
            // Trl_InvoiceId is selected explicitly in addition to SelectAll. It is loaded but gets
            // no grid column.
            this.sqlariexp.SelectColumn(this.sqlariexp.Trl_InvoiceId);
            this.sqlariexp.AltWhere(this.sqlariexp.idnumber, "=", this.sqlarimaster.idnumber.Data);
            this.sqlariexp.SqlLoad(null);

            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.AllowEdit = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(this.sqlariexp);

            datagridunit.CreateTextBoxColumn(this.sqlariexp.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(this.sqlariexp.idnumber, "idnumber", 50);
            // Same Skip Import flag as on the contribution grid, here applied per expenditure row.
            datagridunit.CreateCheckBoxColumn(this.sqlariexp.SkipImport, "Skip Import", 50, true);
            datagridunit.RegisterBoolChanged(datagridunit.OnBoolChanged_Dummy);
            datagridunit.CreateTextBoxColumn_Date(this.sqlariexp.date, "date");
            datagridunit.CreateTextBoxColumn_Format2(this.sqlariexp.amount, "amount", 80);
            datagridunit.CreateTextBoxColumn(this.sqlariexp.period, "period", 100);
            datagridunit.CreateTextBoxColumn(this.sqlariexp.kind, "kind", 120);
            datagridunit.CreateTextBoxColumn(this.sqlariexp.purpose, "purpose", 180);
            tabpage.PlacePanel(datagridunit);
            // Routes edits to the same OnUpdate as the contribution grid.
            datagridunit.RegisterUpdate(this.OnUpdate);
            datagridunit.PrepareHandlers();
            }
        public void PrepareControls_AriISS()
            {
            // Builds a tab from the same pattern without editing, showing vote date, code and note
            // text.
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriIss");
            TrlCore_SqlTable_AriIss sqlariiss = new TrlCore_SqlTable_AriIss(context);
            sqlariiss.SelectAll();
            sqlariiss.AltWhere(sqlariiss.idnumber, "=", this.sqlarimaster.idnumber.Data);
            sqlariiss.SqlLoad(null);

            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(sqlariiss);
            datagridunit.CreateTextBoxColumn(sqlariiss.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(sqlariiss.idnumber, "idnumber", 50);
            datagridunit.CreateTextBoxColumn_Date(sqlariiss.vote_date, "vote_date");
            datagridunit.CreateTextBoxColumn(sqlariiss.vote_code, "vote_code", 200);
            datagridunit.CreateTextBoxColumn(sqlariiss.note_text, "note_text", 200);
            tabpage.PlacePanel(datagridunit);
            datagridunit.PrepareHandlers();
            }
        public void PrepareControls_AriNote()
            {
            // Builds the note tab from the same pattern, with date, staff and text columns.
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriNote");
            TrlCore_SqlTable_AriNote sqlarinote = new TrlCore_SqlTable_AriNote(context);
            sqlarinote.SelectAll();
            sqlarinote.AltWhere(sqlarinote.idnumber, "=", this.sqlarimaster.idnumber.Data);
            sqlarinote.SqlLoad(null);

            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(sqlarinote);
            datagridunit.CreateTextBoxColumn(sqlarinote.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(sqlarinote.idnumber, "idnumber", 50);
            datagridunit.CreateTextBoxColumn_Date(sqlarinote.note_date, "note_date");
            datagridunit.CreateTextBoxColumn(sqlarinote.note_staff, "note_staff", 200);
            datagridunit.CreateTextBoxColumn(sqlarinote.note_text, "note_text", 200);
            tabpage.PlacePanel(datagridunit);
            datagridunit.PrepareHandlers();
            }
        public void PrepareControls_AriVOL()
            {
            // Builds the volunteer tab from the same pattern, with date and code columns.
            ExtDesk_TabPage tabpage = this.CreateTabPage("AriVol");
            TrlCore_SqlTable_AriVOL sqlarivol = new TrlCore_SqlTable_AriVOL(context);
            sqlarivol.SelectAll();
            sqlarivol.AltWhere(sqlarivol.idnumber, "=", this.sqlarimaster.idnumber.Data);
            sqlarivol.SqlLoad(null);

            ExtDesk_DataGridUnit datagridunit = new ExtDesk_DataGridUnit(context);
            datagridunit.AllowExport = true;
            datagridunit.ShowToolStrip = true;
            datagridunit.ShowIncludeColumn = true;
            datagridunit.ShowSortFilterFormatButtons = true;
            datagridunit.PrepareBase();
            datagridunit.SetDataSource(sqlarivol);
            datagridunit.CreateTextBoxColumn(sqlarivol.ImportRecordId, "Record ID", 50);
            datagridunit.CreateTextBoxColumn(sqlarivol.idnumber, "idnumber", 50);
            datagridunit.CreateTextBoxColumn_Date(sqlarivol.vol_date, "vol_date");
            datagridunit.CreateTextBoxColumn(sqlarivol.vol_code, "vol_code", 200);
            tabpage.PlacePanel(datagridunit);
            datagridunit.PrepareHandlers();
            }
        /// <summary>
        /// Commits pending edits of the two editable grids through the supplied connection,
        /// contribution rows before expenditure rows. The other four tables are not committed here.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
            {
            this.sqlaricont.CommitUpdates(sqlconn);
            this.sqlariexp.CommitUpdates(sqlconn);
            }
        }
    }
