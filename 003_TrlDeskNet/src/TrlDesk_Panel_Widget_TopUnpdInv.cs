/*
 * Shows a collapsible dashboard panel listing the payees with the largest unpaid invoice totals.
 * The list is limited to intTopX rows and can be narrowed by an election id and an invoice date
 * range. PrepareControls builds the sqlpayee query and the grid once and then calls Read; after
 * that, the criteria dialog and the Refresh button reload through ReRead. GetWhereStr turns the
 * criteria into a filter and stores it on two ad hoc where fields of sqlpayee, which is how the
 * criteria reach the derived amount and date columns. Criteria are saved to and restored from XML
 * panel properties, and restoring them triggers an immediate Read.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Widget_TopUnpdInv: TrlDesk_Panel_Form
    {
        public ExtDesk_DataGridUnit ctlCtrGrid;
        public ExtDesk_Panel_CollapseContainer Panelcollapsecontainer;
        /// <summary>
        /// True when the begin bound is part of the criteria; DateInvoiceFrom is only used for
        /// filtering or saving while this is set, and BoolCtrDateEndPicked does the same for
        /// DateInvoiceTo.
        /// </summary>
        public bool BoolCtrDateBeginPicked = false;
        public bool BoolCtrDateEndPicked = false;
        public DateTime DateInvoiceFrom;
        public DateTime DateInvoiceTo;
        /// <summary>
        /// Set when any criterion changes in the dialog and never reset in this class, so after the
        /// first change every later confirmed dialog reloads the grid.
        /// </summary>
        public bool BoolModifiedCriteria = false;
        /// <summary>
        /// Zero or less means no election filter is applied.
        /// </summary>
        public int intElectionId = 0;
        /// <summary>
        /// Row limit copied into sqlpayee.strTop on every load.
        /// </summary>
        public int intTopX = 5;
        public string StrDefaultTitle = "Top Unpaid Invoices";

        /// <summary>
        /// Recreated on every GetWhereStr call; only its column objects are used, to name invoice
        /// columns in the filter.
        /// </summary>
        private TrlCore_SqlTable_Invoice sqlinvoice;
        private TrlCore_SqlTable_Payee sqlpayee;

        public TrlDesk_Panel_Widget_TopUnpdInv(TrlCore_Context context, object objOwner) : base(context, objOwner)
        {
        }
 
        /// <summary>
        /// Restores the criteria and reloads at once. A missing date element yields the sentinel
        /// "n/a" and leaves that bound unpicked. A present one goes through DateTime.Parse, which
        /// uses the current culture and throws FormatException on unreadable text. A missing Top
        /// falls back to 10, not the field's initial 5.
        /// </summary>
        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
            string str;
            // Both flags are cleared first so a bound active before but absent from this XML does
            // not carry over.
            BoolCtrDateBeginPicked = false;
            BoolCtrDateEndPicked = false;
            intElectionId = xmlelementProperties.GetChildInteger("CL010989", 0);

            str = xmlelementProperties.GetChildString("CL010986_BEGIN", "n/a");
            if (str != "n/a")
            {
                BoolCtrDateBeginPicked = true;
                DateInvoiceFrom = DateTime.Parse(str);
            }
            str = xmlelementProperties.GetChildString("CL010986_END", "n/a");
            if (str != "n/a")
            {
                BoolCtrDateEndPicked = true;
                DateInvoiceTo = DateTime.Parse(str);
            }
            intTopX = xmlelementProperties.GetChildInteger("Top", 10);

            // Read uses sqlpayee and ctlCtrGrid, so PrepareControls must already have run.
            this.Read();
        }

        /// <summary>
        /// Chains one AND clause per active criterion onto strWhere; for example, election 3 with
        /// only a begin date gives an election equality clause ANDed with an invoice-date lower
        /// bound. The filter is stored on sqlpayee's ad hoc where fields, and the return value is
        /// always empty, so callers that pass it on set an empty general where.
        /// </summary>
        public string GetWhereStr()
        {
            string strWhere = "";

            // With UseQ the clauses use the invoice column objects under the alias TB010978;
            // otherwise they use raw column names for the same election and invoice-date columns.
            if (context.UseQ)
            {
                sqlinvoice = new TrlCore_SqlTable_Invoice(context);
                sqlinvoice.TableNameAs = "TB010978";

                if (intElectionId > 0)
                    strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlinvoice.ElectionId, "=", intElectionId);

                if (BoolCtrDateBeginPicked)
                    strWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhere, sqlinvoice.InvoiceDate, DateInvoiceFrom);
                if (BoolCtrDateEndPicked)
                    strWhere = ExtCore_SqlTable.StringFromDateToAnd(context, strWhere, sqlinvoice.InvoiceDate, DateInvoiceTo);
            }
            else
            {
                sqlinvoice = new TrlCore_SqlTable_Invoice(context);

                if (intElectionId > 0)
                    strWhere = ExtCore_SqlTable.StringFromRelationAnd(
                        context,
                        strWhere,
                        "CL010989",
                        "=",
                        intElectionId
                    );

                if (BoolCtrDateBeginPicked)
                    strWhere = ExtCore_SqlTable.StringFromDateFromAnd(
                        context,
                        strWhere,
                        "CL010986",
                        DateInvoiceFrom
                    );

                if (BoolCtrDateEndPicked)
                    strWhere = ExtCore_SqlTable.StringFromDateToAnd(
                        context,
                        strWhere,
                        "CL010986",
                        DateInvoiceTo
                    );
            }

            // Both derived columns get the same conditions, so the total and the earliest date are
            // built from one filter. This needs sqlpayee, which PrepareControls creates.
            sqlpayee.strAmountAdHoc1Where = strWhere;
            sqlpayee.strDateAdHoc1Where = strWhere;

            return "";
        }

        /// <summary>
        /// Opens the search dialog pre-filled with the current criteria, copies back what changed,
        /// and reloads only if something did.
        /// </summary>
        public void OnClick_ChangeCriteria(object sender, EventArgs eventargs)
        {
            string strMsgsAll = "";
            string strWhere;

            TrlDesk_Compact_Widget_FinancialSearch widgetsearch = null;

            widgetsearch = new TrlDesk_Compact_Widget_FinancialSearch(context, this.formContainer);
            // Layout is suspended while the modal dialog is up and resumed at the top of the try,
            // before the cancel check, so it resumes on every path after the dialog closes.
            ctlCtrGrid.datagridview.SuspendLayout();
            widgetsearch.SetElectionId(intElectionId);
            // Unpicked dates are not passed, so the dialog keeps its own defaults; picked dates
            // travel as text in the current culture's format.
            if (BoolCtrDateBeginPicked)
                widgetsearch.SetFromDate(BoolCtrDateBeginPicked, DateInvoiceFrom.ToString());
            if (BoolCtrDateEndPicked)
                widgetsearch.SetToDate(BoolCtrDateEndPicked, DateInvoiceTo.ToString());
            widgetsearch.SetTopX((int)intTopX);
            widgetsearch.LaunchAsModalDialog();
            try
            {
                ctlCtrGrid.datagridview.ResumeLayout();
                // Cancel leaves every criterion untouched, and the finally block still frees the
                // dialog.
                if (widgetsearch.DialogResult == DialogResult.Cancel)
                    return;

                if (intElectionId != widgetsearch.GetSelectedElectionId())
                {
                    this.intElectionId = widgetsearch.GetSelectedElectionId();
                    strMsgsAll += " " + widgetsearch.ctlElection.GetText_Id(intElectionId);

                    this.BoolModifiedCriteria = true;
                }

                // The date value is copied even when its box is unchecked, but it only matters
                // while the matching flag is set.
                DateInvoiceFrom = widgetsearch.GetSelectedFromDate();

                // A checked box marks the criteria as modified even if the date and flag are
                // unchanged, so confirming with a checked date always reloads.
                if (widgetsearch.GetSelectedFromDateChecked())
                {
                    this.BoolCtrDateBeginPicked = widgetsearch.GetSelectedFromDateChecked();
                    this.BoolModifiedCriteria = true;
                }
                else
                {
                    // An unchecked box counts as a change only when the bound was active before.
                    if (BoolCtrDateBeginPicked)
                    {
                        BoolCtrDateBeginPicked = false;
                        this.BoolModifiedCriteria = true;
                    }
                }

                DateInvoiceTo = widgetsearch.GetSelectedToDate();

                if (widgetsearch.GetSelectedToDateChecked())
                {
                    this.BoolCtrDateEndPicked = widgetsearch.GetSelectedToDateChecked();
                    this.BoolModifiedCriteria = true;
                }
                else
                {
                    if (BoolCtrDateEndPicked)
                    {
                        BoolCtrDateEndPicked = false;
                        this.BoolModifiedCriteria = true;
                    }
                }

                // An invalid row count in the dialog is ignored and the old intTopX is kept.
                if (widgetsearch.BoolValidTopX)
                {
                    if (this.intTopX != widgetsearch.IntTopX)
                    {
                        this.BoolModifiedCriteria = true;
                        this.intTopX = widgetsearch.IntTopX;
                    }
                }

                if (BoolModifiedCriteria)
                {
                    // GetWhereStr refreshes the ad hoc filters on sqlpayee; the empty string it
                    // returns becomes the general where for ReRead.
                    strWhere = this.GetWhereStr();
                    this.ReRead(strWhere);
                }
            }
            finally
            {
                widgetsearch.FreeResources();
            }
        }

        /// <summary>
        /// Creates a new ownerless panel sized 720 by 200 with the default title; the collapse
        /// container is configured and placed before Prepare runs.
        /// </summary>
        public static void OnClick_CreateWidget(Object sender, EventArgs evArgs)
        {
            TrlDesk_Panel_Widget_TopUnpdInv thispanel;

            TrlCore_Context context = (TrlCore_Context) sender.GetContext();

            thispanel = new TrlDesk_Panel_Widget_TopUnpdInv(context, null);

            thispanel.Size = new System.Drawing.Size(720, 200);
            thispanel.Panelcollapsecontainer = thispanel.GetCollapseContainer();
            thispanel.Panelcollapsecontainer.HeaderText = thispanel.StrDefaultTitle;
            thispanel.Panelcollapsecontainer.PlaceOnDefaultPallette();
            thispanel.Panelcollapsecontainer.SetupContextMenu();
            thispanel.Prepare();
        }

        /// <summary>
        /// Reloads with the current general where and row limit; the ad hoc filters keep whatever
        /// the last GetWhereStr set.
        /// </summary>
        public void OnClick_Refresh(System.Object sender, EventArgs eventargs)
        {
            ReRead(sqlpayee.strWhere);
        }

        /// <summary>
        /// Builds a fresh panel on each call, runs Prepare before placing its container, and uses a
        /// different header title from OnClick_CreateWidget.
        /// </summary>
        public static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_CollapseContainer panel;

            TrlDesk_Panel_Widget_TopUnpdInv thispanel = new TrlDesk_Panel_Widget_TopUnpdInv(context, null);

            thispanel.Prepare();

            panel = thispanel.GetCollapseContainer();
            panel.HeaderText = "Top Unpaid Invoice Stats";
            panel.PlaceOnDefaultPallette();
            panel.SetupContextMenu();
        }

        /// <summary>
        /// Styling applies only when the application renders with visual styles; otherwise the grid
        /// keeps its defaults.
        /// </summary>
        public void Prepare_GridStyle(ExtDesk_DataGridUnit datagridunit)
        {
            if (!context.global.Application.RenderWithVisualStyles)
                return;

            datagridunit.datagridview.RowTemplate.Height = 20;

            DataGridViewCellStyle DGVcellStyle = new DataGridViewCellStyle();
            DGVcellStyle.Font = ExtDesk_Font.Arial_8pt_Regular;
            DGVcellStyle.Padding = new Padding(0, 0, 0, 0);
            datagridunit.datagridview.DefaultCellStyle = DGVcellStyle;

            DataGridViewCellStyle DGVcellStyleAlt = new DataGridViewCellStyle();
            DGVcellStyleAlt.Padding = new Padding(0, 0, 0, 0);
            datagridunit.datagridview.AlternatingRowsDefaultCellStyle = DGVcellStyleAlt;

            datagridunit.datagridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
        } // End of Prepare_GridStyle

        private void Prepare_OnGridFormating(Object sender, DataGridViewCellFormattingEventArgs DGVcellFormat)
        {
            ExtDesk_DataGridViewRow datagridviewrow;

            datagridviewrow = (ExtDesk_DataGridViewRow)ctlCtrGrid.datagridview.Rows[DGVcellFormat.RowIndex];
        } // End of Prepare_OnGridFormating

        /// <summary>
        /// Builds the payee query and the grid, then loads data with Read, which needs both to
        /// exist.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Create the SqlTable.
            sqlpayee = new TrlCore_SqlTable_Payee(context);

            // Decide which columns are to be selected in the grid.
            sqlpayee.SelectColumn(sqlpayee.PayeeId);
            sqlpayee.SelectColumn(sqlpayee.CompanyName);
            sqlpayee.SelectColumn(sqlpayee.LastName);
            sqlpayee.SelectColumn(sqlpayee.FirstName);
            sqlpayee.SelectColumn(sqlpayee.Street);
            sqlpayee.SelectColumn(sqlpayee.Street2);
            sqlpayee.SelectColumn(sqlpayee.City);
            sqlpayee.SelectColumn(sqlpayee.State);
            sqlpayee.SelectColumn(sqlpayee.ZipCode);

            sqlpayee.SelectColumn(sqlpayee.AmountAdHoc1);
            // AmountAdHoc1 and DateAdHoc1 are not plain table columns; these handlers on the payee
            // table supply their values.
            sqlpayee.AmountAdHoc1.Handler_GetDerivation = new ExtCore_Delegate_GetDerivation(sqlpayee.GetDerivation_AmountAdHoc1_InvoiceBalance);

            sqlpayee.DateAdHoc1.Handler_GetDerivation = new ExtCore_Delegate_GetDerivation(sqlpayee.GetDerivation_DateAdHoc1_EarliestUnpdInvDt);
            sqlpayee.SelectColumn(sqlpayee.DateAdHoc1);

            sqlpayee.strTop = intTopX.ToString();
            sqlpayee.strWhere = "";
            // An empty argument skips the GetWhereStr call inside SetSqlPayee. The SetOrder below
            // then replaces the order set there and puts the date column first.
            SetSqlPayee("");

            sqlpayee.SetOrder(sqlpayee.DateAdHoc1, sqlpayee.AmountAdHoc1, sqlpayee.CompanyName, sqlpayee.LastName, sqlpayee.FirstName, sqlpayee.City, sqlpayee.State);

            sqlpayee.CreateDataTable();

            // Create the Grid
            layout.OpenColumn();

            ctlCtrGrid = layout.CreateDataGridUnit(this.Width, this.Height);
            ctlCtrGrid.Dock = DockStyle.Fill;
            ctlCtrGrid.ShowSummary = false;
            ctlCtrGrid.ShowCaption = false;
            ctlCtrGrid.ShowPivotButton = false;
            ctlCtrGrid.AllowExport = true;
            ctlCtrGrid.ShowToolStrip = true;
            ctlCtrGrid.PrepareBase();
            ctlCtrGrid.toolstripbuttonPrint.Visible = false;

            // Both buttons are wired to handlers on this instance, so they act on this panel's
            // query and criteria.
            ctlCtrGrid.toolstrip.AddButton("Change Criteria", "Change Criteria and Search",
                ExtDesk_Icon.binoc16, OnClick_ChangeCriteria);
            ctlCtrGrid.toolstrip.AddButton("Refresh", "Refresh Data in the Grid",
                ExtDesk_Icon.refresh_square16, OnClick_Refresh);

            ctlCtrGrid.datagridview.BorderStyle = BorderStyle.None;
            ctlCtrGrid.datagridview.RowHeadersVisible = false;
            ctlCtrGrid.datagridview.ColumnHeadersVisible = true;

            ctlCtrGrid.datagridview.Register_CellFormatting(Prepare_OnGridFormating);

            ctlCtrGrid.SetDataSource(sqlpayee);

            ctlCtrGrid.CaptionText = "Top Un Paid Invoices";

            ExtDesk_DataGridViewTextBoxColumn dgvcolumntextbox;

            // Create the grid columns
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.PayeeId, "ID", 60);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.CompanyName, "Company Name", 150);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.FirstName, "First Name", 150);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.LastName, "Last Name", 130);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.City, "City", 95);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.State, "State", 50);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.ZipCode, "ZIP", 50);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.DateAdHoc1, "Earliest Unpaid Invoice", 110);
            dgvcolumntextbox = ctlCtrGrid.CreateTextBoxColumn(sqlpayee.AmountAdHoc1, "Total Unpaid Invoices", 90);
            // dgvcolumntextbox holds the last column created, so the two-decimal format applies
            // only to the total amount.
            dgvcolumntextbox.SetDecimalFormat(2);

            ctlCtrGrid.PrepareHandlers();

            Prepare_GridStyle(ctlCtrGrid);

            layout.CloseColumn();

            this.Read();
        }

        /// <summary>
        /// Full load: recomputes the filters, resets the query and row limit, reloads, then filters
        /// the grid view to rows whose total is above zero.
        /// </summary>
        public void Read()
        {
            string strWhere;
            string str1;

            // Called first for its side effect of setting the ad hoc filters on sqlpayee.
            strWhere = GetWhereStr();

            sqlpayee.Clear();

            sqlpayee.strTop = intTopX.ToString();
            sqlpayee.strWhere = strWhere;
            SetSqlPayee(strWhere);
            sqlpayee.SqlLoad(null, true);

            // Under UseQ the grid filter names the amount column by its grid name, and otherwise
            // by the raw column name. For example, a payee whose unpaid total is 0 is hidden.
            if (context.UseQ)
            {
                str1 = ExtCore_SqlTable.StringFromRelation(context, sqlpayee.AmountAdHoc1.GridColName, " > ", 0);
                ctlCtrGrid.Filter(str1);
            }
            else
            {
                str1 = ExtCore_SqlTable.StringFromRelation(context, "CL048131", " > ", 0);
                ctlCtrGrid.Filter(str1);
            }
        }

        /// <summary>
        /// Reload used after the first load; unlike Read, it sets no grid filter of its own.
        /// </summary>
        public void ReRead(string str1)
        {
            sqlpayee.Clear();

            sqlpayee.strTop = intTopX.ToString();
            SetSqlPayee(sqlpayee.strAmountAdHoc1Where);
            // Assigned after SetSqlPayee because that call may overwrite strWhere when the ad hoc
            // where is non-empty; this order makes str1 the final value.
            sqlpayee.strWhere = str1;

            sqlpayee.SqlLoad(null, true);
        }

        /// <summary>
        /// Dates are written only while picked, so on reading they come back absent and their
        /// bounds stay unpicked.
        /// </summary>
        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
            xmlwriter.WriteElementInteger("CL016242", intElectionId);

            if (BoolCtrDateBeginPicked)
                xmlwriter.WriteElementDateTime("CL010986_BEGIN", DateInvoiceFrom);
            if (BoolCtrDateEndPicked)
                xmlwriter.WriteElementDateTime("CL010986_END", DateInvoiceTo);

            xmlwriter.WriteElementInteger("Top", intTopX);
        }

        /// <summary>
        /// Rebuilds the column selection and sort order, starting from DeselectAll so that each
        /// call begins from an empty selection.
        /// </summary>
        private void SetSqlPayee(string strCtrTotalWhere)
        {
            sqlpayee.DeselectAll();

            sqlpayee.SelectColumn(sqlpayee.PayeeId);
            sqlpayee.SelectColumn(sqlpayee.CompanyName);
            sqlpayee.SelectColumn(sqlpayee.LastName);
            sqlpayee.SelectColumn(sqlpayee.FirstName);
            sqlpayee.SelectColumn(sqlpayee.Street);
            sqlpayee.SelectColumn(sqlpayee.Street2);
            sqlpayee.SelectColumn(sqlpayee.City);
            sqlpayee.SelectColumn(sqlpayee.State);
            sqlpayee.SelectColumn(sqlpayee.ZipCode);

            // Account for the Special AdHoc 1 - Sum of Invoices and DebitAmounts by Payee
            if (strCtrTotalWhere != "")
                sqlpayee.strWhere = GetWhereStr();

            sqlpayee.SelectColumn(sqlpayee.DateAdHoc1);

            // Customer wants it from big to small
            sqlpayee.AmountAdHoc1.SortDescending = true;
            sqlpayee.SelectColumn(sqlpayee.AmountAdHoc1);

            // Set OrderBy
            sqlpayee.SetOrder(sqlpayee.AmountAdHoc1, sqlpayee.DateAdHoc1, sqlpayee.CompanyName, sqlpayee.LastName, sqlpayee.FirstName, sqlpayee.City, sqlpayee.State);
            sqlpayee.CreateDataTable();
        }
    } // End of class TrlDesk_Panel_Widget_TopUnpdInv
} // End of namespace
