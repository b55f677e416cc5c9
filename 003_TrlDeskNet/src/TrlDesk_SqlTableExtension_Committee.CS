using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// SQL Table Desk Level Extension for Committee.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Committee : ExtCore_SqlTableExtension
    {
        /// <summary>
        /// TrlCore_Context
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqlcommittee"></param>
        public TrlDesk_SqlTableExtension_Committee(
            TrlCore_Context context,
            TrlCore_SqlTable_Committee sqlcommittee) :
            base(
                context,
                sqlcommittee)
        {
            RegisterLinks();
        }

        /// <summary>
        /// This instance's SQL Core table.
        /// </summary>
        new public TrlCore_SqlTable_Committee sqlcommittee
        {
            get
            {
                return (TrlCore_SqlTable_Committee)this.sqltable;
            }
        }


        /// <summary>
        /// Handle format filter action.
        /// </summary>
        /// <param name="datatable"></param>
        /// <param name="datarow"></param>
        /// <param name="descobj"></param>
        public override void OnFormatFilter(
                    ExtCore_DataTable datatable,
                    DataRow datarow,
                    ExtCore_DescObj descobj)
        {
            TrlDesk_Compact_FormatFilter dlg = new TrlDesk_Compact_FormatFilter(
                                        context,
                                        sqltable.panelformOwner_Actual
                                        );

            dlg.sqltabletrl = sqlcommittee;

            dlg.Datatable = datatable;
            dlg.Datarow = datarow;

            dlg.IncludeCommitteeFilter = false;

            dlg.IncludeElectionFilter = false;
            dlg.IncludeEventFilter = false;

            dlg.LaunchAsModalDialog();
            dlg.FreeResources();
        }

        /// <summary>
        /// Handle metric edit action.
        /// </summary>
        /// <param name="datatable"></param>
        /// <param name="datarow"></param>
        /// <param name="flgCreateNew"></param>
        /// <param name="flgDeleteOccurred"></param>
        /// <param name="flgRebuildRequired"></param>
        /// <returns></returns>
        public override ExtCore_DialogResult OnMetricEdit(
                    ExtCore_DataTable datatable,
                    DataRow datarow,
                    bool flgCreateNew,
                    out bool flgDeleteOccurred,
                    out bool flgRebuildRequired,
                    out bool flgDerivationUpdated_obsolete)
        {
            TrlDesk_Compact_MetricEdit dlg;
            ExtCore_DialogResult dialogResult;

            ExtCore_DescObj descobjSnapshotInTime = (ExtCore_DescObj)datarow["CL021146"];


            dlg = new TrlDesk_Compact_MetricEdit(
                        context,
                        sqltable.panelformOwner_Actual
                        );

            dlg.sqltabletrl = sqlcommittee;

            dlg.Datatable = datatable;
            dlg.Datarow = datarow;

            dlg.CreatingNewMetric = flgCreateNew;

            dlg.IncludeCommitteeFilter = true;

            dlg.IncludeDateFilter = false;

            dlg.IncludeElectionFilter = true;
            dlg.IncludeEventFilter = true;
            if (descobjSnapshotInTime.SnapshotInTime)
                dlg.IncludeSnapshotFilter = true;
                
            if (context.global.IsInternalMarketingMode)
            {
                dlg.IncludeLicenseLengthFilter = true;
            }

            dialogResult = (ExtCore_DialogResult)dlg.LaunchAsModalDialog();

            flgDeleteOccurred = dlg.DeleteOccurred;
            flgRebuildRequired = dlg.RebuildRequired;
            flgDerivationUpdated_obsolete = false;

            dlg.FreeResources();

            return dialogResult;
        }


        /// <summary>
        /// Handle metric filter action.
        /// </summary>
        /// <param name="datatable"></param>
        /// <param name="datarow"></param>
        /// <returns></returns>
        public override ExtCore_DialogResult OnMetricFilter(
                    ExtCore_DataTable datatable,
                    DataRow datarow)
        {
            TrlDesk_Compact_FormatFilter dlg = new TrlDesk_Compact_FormatFilter(
                                        context,
                                        sqltable.panelformOwner_Actual
                                        );

            dlg.sqltabletrl = sqlcommittee;

            dlg.Datatable = datatable;
            dlg.Datarow = datarow;

            dlg.IncludeCommitteeFilter = false;

            dlg.IncludeDateFilter = false;

            dlg.IncludeElectionFilter = true;
            dlg.IncludeEventFilter = false;

            ExtCore_DialogResult dialogResult = (ExtCore_DialogResult)dlg.LaunchAsModalDialog();
            dlg.FreeResources();
            return dialogResult;
        }

        /// <summary>
        ///  Open record editor for an existing record.
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(
            int intRow,
            int intId
            )
        {
            ExtDesk_Panel_Card dlg = new TrlDesk_Card_Committee(
                                        context,
                                        (ExtDesk_Form)sqlcommittee.formOwner
                                        );

            dlg.RecordID = intId;
            dlg.LaunchAsMDIForm(true, null);
        }

        /// <summary>
        /// Prepare CheckedListPanel for committee selection.
        /// </summary>
        /// <param name="checkedlistpanel"></param>
        /// <param name="flgInternal"></param>
        public static void PrepareCheckedListPanelForCommitteeSelect(
                                        TrlCore_Context context,
                                        ExtDesk_CheckedListPanel checkedlistpanel,
                                        bool flgInternal)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqldatabasePrimary.sqlcommittees;

            for (int intRow = 0; intRow < sqlcommittee.dtable.Rows.Count; intRow++)
            {
                int intId = sqlcommittee.GetData(intRow);

                // Skip incomplete row.
                if (intId != 0)
                    continue;

                // Exclude external committees from this list.
                if (flgInternal && sqlcommittee.ExternalCommittee.Data)
                    continue;

                checkedlistpanel.AddFull(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data, true);
            }
        }

        /// <summary>
        /// Prepare CheckedListPanel for committee selection.
        /// </summary>
        /// <param name="checkedlistpanel"></param>
        /// <param name="flgInternal"></param>
        public static void PrepareCheckedListPanelForCommitteeSelect_Core(
                                        TrlCore_Context context,
                                        ExtDesk_CheckedListPanel checkedlistpanel,
                                        bool flgInternal)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqldatabasePrimary.sqlcommittees;

            for (int intRow = 0; intRow < sqlcommittee.dtable.Rows.Count; intRow++)
            {
                int intId = sqlcommittee.GetData(intRow);

                // Skip incomplete row.
                if (intId != 0)
                    continue;

                // Exclude external committees from this list.
                if (flgInternal && sqlcommittee.ExternalCommittee.Data)
                    continue;

                checkedlistpanel.AddFull(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data, true);
            }
        }

        /// <summary>
        /// Prepare the specified ExtCore_DataComboBox subclass for committee
        /// selection.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="combobox"></param>
        /// <param name="flgInternal"></param>
        public static void PrepareComboBoxForCommitteeSelection(
                                        TrlCore_Context context,
                                        ExtDesk_ComboBox combobox,
                                        bool flgInternal)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqldatabasePrimary.sqlcommittees;

            combobox.BeginUpdate();
            try {
                for (int intRow = 0; intRow < sqlcommittee.dtable.Rows.Count; intRow++)
                {
                    int intId = sqlcommittee.GetData(intRow);

                    // Skip incomplete row.
                    if (intId != 0)
                        continue;

                    // Exclude external committees from this list.
                    if (flgInternal && sqlcommittee.ExternalCommittee.Data)
                        continue;

                    combobox.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
                }
            } finally { combobox.EndUpdate();}
        }

        /// <summary>
        /// Prepare the specified ExtCore_DataComboBox subclass for committee
        /// selection.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="combobox"></param>
        /// <param name="flgInternal"></param>
        public static void PrepareComboBoxForCommitteeSelection_Core(
                                        TrlCore_Context context,
                                        ExtDesk_ComboBox combobox,
                                        bool flgInternal)
        {
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqldatabasePrimary.sqlcommittees;

            combobox.BeginUpdate();
            try {
                for (int intRow = 0; intRow < sqlcommittee.dtable.Rows.Count; intRow++)
                {
                    int intId = sqlcommittee.GetData(intRow);

                    // Skip incomplete row.
                    if (intId != 0)
                        continue;

                    // Exclude external committees from this list.
                    if (flgInternal && sqlcommittee.ExternalCommittee.Data)
                        continue;

                    combobox.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
                }
            } finally { combobox.EndUpdate(); }
        }
    }
}
