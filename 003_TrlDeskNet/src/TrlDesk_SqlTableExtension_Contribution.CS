using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for Contribution.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Contribution : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqlcontribution"></param>
        public TrlDesk_SqlTableExtension_Contribution(
            TrlCore_Context context,
            TrlCore_SqlTable_Contribution sqlcontribution) :
            base(
                context,
                sqlcontribution) 
        {

            RegisterLinks();
        }


        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_Contribution sqlcontribution
        {
            get
            {
                return (TrlCore_SqlTable_Contribution)sqltable;
            }
        }


        /// <summary>
        /// GetSearch.
        /// </summary>
        /// <returns></returns>
        public override object GetSearch() 
        { 
			TrlDesk_Search_Contribution searchObject = new TrlDesk_Search_Contribution(context);

            searchObject.sqlcontribution = sqlcontribution;

            return searchObject;
        }

        /// <summary>
        /// OnRecordDeleted.
        /// </summary>
        /// <param name="sqlconn"></param>
        /// <param name="sqltable"></param>
        /// <param name="sqltableAddedParm"></param>
        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            if (sqltable.GetType() != typeof(TrlCore_SqlTable_Contribution))
                throw new ExtCore_Exception("Incorrect table type -- should be TrlCore_SqlTable_Contribution");

            TrlCore_SqlTable_Contribution sqlcontribution_row = sqltable as TrlCore_SqlTable_Contribution;

            // If we were passed the currently loaded row?
            if (sqlcontribution.ContributionId.Data == sqlcontribution_row.ContributionId.Data)
            {

                // Get current data.
                if (sqlcontribution.ContributionId.GetData(sqlcontribution.drow) != sqlcontribution.ContributionId.Data)
                    throw new ExtCore_Exception("ContributionId value out of sync with underlying datarow");

                // Delete loaded row.
                sqlcontribution.DeleteCurrentDataRow();

                // Update summary display.
                sqlcontribution.GridControl.PrepareSummaryGrid_Size();
                sqlcontribution.GridControl.PrepareSummaryGrid_Calculate();
            }
            else
            {

                DataRow dATaRowTarget = sqlcontribution.FindRow_Alt(sqlcontribution_row.ContributionId.Data);

                // If the target row doesn't exist, we're done.
                if (dATaRowTarget == null)
                    return;

                DataRow dataRowDoomed = sqlcontribution.drow;
                try
                {
                    // Delete target row.
                    sqlcontribution.DeleteDataRow(dATaRowTarget);

                    // Update summary display.
                    sqlcontribution.GridControl.PrepareSummaryGrid_Size();
                    sqlcontribution.GridControl.PrepareSummaryGrid_Calculate();
                }
                finally
                {
                    if (dataRowDoomed != dATaRowTarget)
                        sqlcontribution.GetData(dataRowDoomed);
                }

            }
        }


        /// <summary>
        /// OnRecordUpdated.
        /// </summary>
        /// <param name="sqlconn"></param>
        /// <param name="sqltable"></param>
        /// <param name="sqltableAddedParm"></param>
        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            if (sqltable.GetType() != typeof(TrlCore_SqlTable_Contribution))
                throw new ExtCore_Exception("Incorrect table type -- should be TrlCore_SqlTable_Contribution");

            TrlCore_SqlTable_Contribution sqlcontribution_row = sqltable as TrlCore_SqlTable_Contribution;

            // If we were passed the currently loaded row?
            if (sqlcontribution.ContributionId.Data == sqlcontribution_row.ContributionId.Data)
            {

                // Get current data.
                if (sqlcontribution.ContributionId.GetData(sqlcontribution.drow) != sqlcontribution.ContributionId.Data)
                    throw new ExtCore_Exception("ContributionId value out of sync with underlying datarow");

                sqlcontribution.GetData(sqlcontribution.drow);

                // Overwrite current data with changes.
                sqlcontribution.CopySelected(sqlcontribution_row, true, false);

                // Write the new data to the row.
                sqlcontribution.SetData();

                // Update summary display.
                sqlcontribution.GridControl.PrepareSummaryGrid_Size();
                sqlcontribution.GridControl.PrepareSummaryGrid_Calculate();
            }
            else
            {
                DataRow dATaRowTarget = sqlcontribution.FindRow_Alt(sqlcontribution_row.ContributionId.Data);

                // If the target row doesn't exist, we're done.
                if (dATaRowTarget == null)
                    return;


                DataRow dataRowDoomed = sqlcontribution.drow;
                try
                {
                    sqlcontribution.GetData(dATaRowTarget);

                    // Overwrite current data with changes.
                    sqlcontribution.CopySelected(sqlcontribution_row, true, false);

                    // Write the new data to the row.
                    sqlcontribution.SetData();

                    // Update summary display.
                    sqlcontribution.GridControl.PrepareSummaryGrid_Size();
                    sqlcontribution.GridControl.PrepareSummaryGrid_Calculate();
                }
                finally
                {
                    sqlcontribution.GetData(dataRowDoomed);
                }
            }
        }

        /// <summary>
        /// Open record editor for an existing record.
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(
            int intRow,
            int intId
            )
        {
            ExtCore_SqlTable sqltableDataOwner = sqlcontribution.FindRootSqlTable();
            sqltableDataOwner.GetDataThruView(intRow);

            TrlDesk_Card_Contribution dlg;

            if (context.global.DisclosureMode)
            {
                sqltableDataOwner = sqlcontribution.FindRootSqlTable();
                sqltableDataOwner.GetDataThruView(intRow);

                dlg = new TrlDesk_Card_Contribution(
                                        context,
                                        sqltableDataOwner.panelformOwner_Actual,
                                        sqlcontribution.sqldatabase, null, null);
                dlg.RecordID = intId;
                dlg.CalledFromContributionList = true;

                dlg.sqlcontributionOwner = sqlcontribution;

                //NEW 5/29/2018 temp-fix to address bug occurring when telemarketer adjusts date
                dlg.sqlvoterOwner = sqlcontribution.sqlvoter;

                if (sqltableDataOwner == sqlcontribution)
                {
                    dlg.CallerDataRow = sqltableDataOwner.drow;
                    dlg.sqltableCaller = sqltableDataOwner;
                    dlg.RegisterRecordDeleted(new ExtCore_Delegate_RecordDeleted(OnRecordDeleted));
                    dlg.RegisterRecordUpdated(new ExtCore_Delegate_RecordUpdated(OnRecordUpdated));
                }


                dlg.LaunchTitle = string.Format("{0} {1} Contribution", sqlcontribution.ContributionDate.Data, sqlcontribution.Amount.Data);

                dlg.Prepare();
                if (dlg.InitializationError == true)
                    return;



                if (context.GlobalDesk().FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modal)
                {
                    dlg.LaunchAsModalDialog();
                    return;
                }
                else if (context.GlobalDesk().FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Modeless)
                {
                    dlg.LaunchAsModelessDialog();
                    return;
                }
                else if (context.GlobalDesk().FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.MDI)
                {
                    FormWindowState oldstate = context.GlobalDesk().FormWindowState;
                    try
                    {
                        dlg.LaunchAsMDIForm(true, null);
                    }
                    finally
                    {
                        context.GlobalDesk().FormWindowState = oldstate;

                    }
                    return;
                }
                else
                    throw new ExtCore_Exception();
            }
            else
            {
                dlg = new TrlDesk_Card_Contribution(
                                        context,
                                        sqltableDataOwner.panelformOwner_Actual,
                                        sqltableDataOwner.sqldatabase, null, null);
                dlg.RecordID = intId;
                dlg.CalledFromContributionList = true;

                //NEW 5/31/2018 fix to address bug where telemarketer changes date, throws error with Save
                dlg.sqlvoterOwner = sqlcontribution.sqlvoter;

                if (sqltableDataOwner == sqlcontribution)
                {
                    dlg.CallerDataRow = sqltableDataOwner.drow;
                    dlg.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, sqltableDataOwner);
                }

                DialogResult dialogResult = dlg.LaunchAsModalDialog();
                try
                {
                    if (dialogResult != DialogResult.OK)
                        return;


                    if (dlg.DeleteRequested)
                    {
                        sqltableDataOwner.DeleteCurrentDataRow();

                        // Update summary display.
                        sqltableDataOwner.GridControl.PrepareSummaryGrid_Size();
                        sqltableDataOwner.GridControl.PrepareSummaryGrid_Calculate();

                        return;
                    }


                    sqlcontribution.CopySelected(dlg.sqlcontribution, true, false);

                    //NEW 5/29/2018 temp-fix to address bug occurring when telemarketer adjusts date
                    sqlcontribution.sqlvoter.CopySelected(dlg.sqlvoter, true, false);


                    if (context.global.SupportSoftCredits)
                    {

                        if (sqlcontribution.SoftCreditTotal.Selected)
                        {
                            sqlcontribution.SoftCreditTotal.Data = 
                                dlg.sqlsoftcredit.CalcTotal(dlg.sqlsoftcredit.Amount);
                        }
                    }

                    // Write the new data to the row.
                    sqltableDataOwner.SetData();

                    // Update size.
                    if (sqltableDataOwner.GridControl.WordWrapActive)
                        sqltableDataOwner.GridControl.ResizeRow(intRow);
                }
                finally
                {
                    dlg.FreeResources();

                    if (context.global.Developer)
                    {
                        if (sqlcontribution.dataprovider == null)
                            throw new ExtCore_Exception();
                    }
                }

            }
        }

        /// <summary>
        /// method registers link codes
        /// </summary>
        public override void RegisterLinks()
        { 
            if (sqlcontribution.ContributionId.LinkDelegate == null)
                sqlcontribution.ContributionId.RegisterLink();
        }
    }
}
