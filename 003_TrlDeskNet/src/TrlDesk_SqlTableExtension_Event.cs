/*
 * Gives the event table its search panel, its format filter, metric edit and metric filter
 * dialogs, and its opening behaviour. Each dialog hook builds a modal compact over this table and
 * the given data table and row, then frees it after it closes. The hooks differ only in which
 * committee, date, election and event filters they show. OpenExisting fetches the clicked row on
 * the root table and opens an event card as an MDI child. It passes the caller row only when this
 * table is itself the root.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;

    using System.Windows.Forms.DataVisualization.Charting;
    #region Sql table events
    public class TrlDesk_SqlTableExtension_Event
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context      context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_Event(TrlCore_Context context, TrlCore_SqlTable_Event sqlevent)
           : base(context, sqlevent)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Event       sqlevent
        {
            get
            {
                return ((TrlCore_SqlTable_Event)(sqltable));
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_Event           panelsearch = new TrlDesk_Search_Event(context);

            panelsearch.sqlevent = sqlevent;

            return panelsearch;
        }

        /// <summary>
        /// The format filter shows the date and election filters, with the committee and event
        /// filters turned off; descobj is unused.
        /// </summary>
        public override void            OnFormatFilter(ExtCore_DataTable datatable, DataRow datarow, ExtCore_DescObj descobj)
        {
            TrlDesk_Compact_FormatFilter          panelcompact = new TrlDesk_Compact_FormatFilter(context, sqlevent.panelformOwner_Actual);

            panelcompact.sqltabletrl = sqlevent;
            panelcompact.Datatable = datatable;
            panelcompact.Datarow = datarow;
            
            panelcompact.IncludeCommitteeFilter = false;
            panelcompact.IncludeDateFilter = true;
            panelcompact.IncludeElectionFilter = true;
            panelcompact.IncludeEventFilter = false;

            panelcompact.LaunchAsModalDialog();

            panelcompact.FreeResources();
        }

        /// <summary>
        /// The delete and rebuild flags are read from the compact after the modal dialog returns
        /// and before it is freed. flgDerivationUpdated_obsolete is always false.
        /// </summary>
        public override ExtCore_DialogResult            OnMetricEdit(ExtCore_DataTable datatable, DataRow datarow, bool flgCreateNew, out bool flgDeleteOccurred, out bool flgRebuildRequired, out bool flgDerivationUpdated_obsolete)
        {
            TrlDesk_Compact_MetricEdit          panelcompact = new TrlDesk_Compact_MetricEdit(context, sqlevent.panelformOwner_Actual);

            panelcompact.sqltabletrl = sqlevent;
            panelcompact.Datatable = datatable;
            panelcompact.Datarow = datarow;
            panelcompact.CreatingNewMetric = flgCreateNew;

            // Metric edit shows the committee, election and event filters but no date filter.
            panelcompact.IncludeCommitteeFilter = true;
            panelcompact.IncludeDateFilter = false;
            panelcompact.IncludeElectionFilter = true;
            panelcompact.IncludeEventFilter = true;

            ExtCore_DialogResult              result = (ExtCore_DialogResult)panelcompact.LaunchAsModalDialog();

            flgDeleteOccurred = panelcompact.DeleteOccurred;
            flgRebuildRequired = panelcompact.RebuildRequired;
            flgDerivationUpdated_obsolete = false;

            panelcompact.FreeResources();

            return result;
        }

        /// <summary>
        /// Metric filter shows only the election filter and returns the dialog result without
        /// reading anything else from the compact.
        /// </summary>
        public override ExtCore_DialogResult            OnMetricFilter(ExtCore_DataTable datatable, DataRow datarow)
        {
            TrlDesk_Compact_FormatFilter          panelcompact = new TrlDesk_Compact_FormatFilter(context, sqlevent.panelformOwner_Actual);

            panelcompact.sqltabletrl = sqlevent;
            panelcompact.Datatable = datatable;
            panelcompact.Datarow = datarow;

            panelcompact.IncludeCommitteeFilter = false;
            panelcompact.IncludeDateFilter = false;
            panelcompact.IncludeElectionFilter = true;
            panelcompact.IncludeEventFilter = false;

            ExtCore_DialogResult              result = (ExtCore_DialogResult)panelcompact.LaunchAsModalDialog();

            panelcompact.FreeResources();

            return result;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable              sqltableroot = sqlevent.FindRootSqlTable();

            // The root table fetches data for intRow through its view before its drow is read
            // below.
            sqltableroot.GetDataThruView(intRow);

            TrlDesk_Card_Event              panelcard = new TrlDesk_Card_Event(context, sqltableroot.panelformOwner_Actual);
            
            panelcard.RecordID = intId;

            // The caller table and row are passed only when the event table is the root. Otherwise
            // the card gets just the record id.
            if (sqltableroot == sqlevent)
            {
                panelcard.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, sqltableroot);
                panelcard.CallerDataRow = sqltableroot.drow;
            }

            // The card is an MDI child, so it is not freed here.
            panelcard.LaunchAsMDIForm(true);
        }

        /// <summary>
        /// EventId and EventName become links, registered from the constructor.
        /// </summary>
        public override void            RegisterLinks()
        {
            sqlevent.EventId.RegisterLink();
            sqlevent.EventName.RegisterLink();
        }
    }
    #endregion
}
