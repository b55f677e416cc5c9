/*
 * Sets one chosen FEC expense category on every included expense-category row that has none yet.
 * PrepareControls fills a combo box with all FEC categories, showing each description with its id
 * and code attached. ActionProcess confirms, requires a selection and reads the chosen FEC row.
 * Then, in one audit transaction, it copies that row's id, code and description into each included
 * row whose FEC id is 0. It uses the public sqlexpensecategory field, which this class does not
 * assign, so that field must hold the loaded rows before processing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetFECExpenseCategory : TrlDesk_Panel_Process
    {
        public ExtDesk_ComboBox ctlFecCategory;
        public TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
        public TrlDesk_Compact_SetFECExpenseCategory(TrlCore_Context context,
            System.Windows.Forms.Control controlOwner) :
            base(context, controlOwner)
        {
            WindowId = 51860;
            WindowPreferenceVersion = 1;
        }

        override public DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;
            int iActionCount = 0;

            // Confirmation comes before the selection check, so the user can confirm and still be
            // stopped by the missing selection.
            DialogResult dlgResult = ExtDesk_MessageBox.VerifyIntent(this,
                   "The FEC Expense Category will be set for all checked non-set items in the current list.");
            if (dlgResult == DialogResult.Cancel) return DialogResult.Abort;

            if (ctlFecCategory.SelectedIndex == -1)
            {
                ExtDesk_Util.DisplayError("Please select a FEC expense category.");
                return DialogResult.Abort;
            }

            TrlCore_SqlTable_ExpenditureCategoryFEC sqlfec =
                new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
            sqlfec.SelectAll();
            // Reads the single FEC row whose id is the selected combo item's id; its fields supply
            // the values copied below.
            sqlfec.SqlRead(null, this.ctlFecCategory.GetId());

            ProgressOpen(sqlexpensecategory.dtable.Rows.Count);

            try
            {
                sqlexpensecategory.BeginAuditTran(ref sqlconn, sqlexpensecategory.TableId, 0, "Assign FEC Categories");
                for (int i = 0; i < sqlexpensecategory.dtable.Rows.Count; i++)
                {
                    // GetData loads the row before the cancel check, and the progress step is
                    // counted for every row, included or not.
                    sqlexpensecategory.GetData(i);
                    ProgressStep();
                    if (this.ProgressCancel)
                    {
                        break;
                    }
                    if (!sqlexpensecategory.RowIncluded)
                        continue;
                    // Only rows whose FEC id is 0 count as unset. A row already holding any other
                    // FEC id is left as it is and not counted.
                    if (sqlexpensecategory.FECExpenditureCategoryId.Data == 0)
                    {

                        sqlexpensecategory.FECExpenditureCategoryId.Data = sqlfec.FecExpenditureCategoryId.Data;
                        sqlexpensecategory.ExpenditureCategoryFECCode.Text = sqlfec.FecExpenditureCategoryCode.Text;
                        sqlexpensecategory.ExpenditureCategoryFECDescription.Text = sqlfec.FecExpenditureCategoryDescript.Text;
                        // The update is keyed on the row's own ExpenditureCategoryId.
                        sqlexpensecategory.SqlUpdate(sqlconn, sqlexpensecategory.ExpenditureCategoryId.Data);
                        // Writes the changed fields back into the in-memory data row, so the list
                        // reflects the new FEC values without reloading.
                        sqlexpensecategory.SetData();
                        iActionCount++;
                    }
                }
                // Also reached after a cancel break, so rows updated before cancelling are
                // committed.
                sqlexpensecategory.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            System.Windows.Forms.MessageBox.Show("Update complete -- " + iActionCount.ToString() + " rows updated.");
            return System.Windows.Forms.DialogResult.OK;
        }


        override protected void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Mass Update - Set FEC ID";

            layout.OpenColumn();
            ctlFecCategory = layout.CreateComboBox("Fec Category", 250, 0);
           
            PrepareControls_FECCode();
            layout.CloseColumn();
        }

        public void PrepareControls_FECCode()
        {
            // Loads every FEC category row. Each combo item shows the description, carries the id
            // that ActionProcess reads back with GetId, and keeps the code as extra data.
            TrlCore_SqlTable_ExpenditureCategoryFEC sqlfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
            sqlfec.SelectAll();
            sqlfec.SqlLoad(null, true);
            for (int i = 0; i < sqlfec.dtable.Rows.Count; i++)
            {
                sqlfec.GetData(i);
                this.ctlFecCategory.Add(sqlfec.FecExpenditureCategoryDescript.Text,
                    sqlfec.FecExpenditureCategoryId.Data, sqlfec.FecExpenditureCategoryCode.Text);
            }
        }
    }
}
