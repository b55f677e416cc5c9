/*
 * Gives the email domain table a search panel and a format filter dialog, and allows neither
 * opening nor linking of its rows. OnFormatFilter passes the table, data table and row to a modal
 * filter compact and frees it after it closes. That compact shows the email campaign filter but
 * not the committee filter.
 */
namespace TrlDeskNet
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailDomain
    public class TrlDesk_SqlTableExtension_EmailDomain
        : ExtCore_SqlTableExtension
    {
        public new  TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_EmailDomain(TrlCore_Context context, TrlCore_SqlTable_EmailDomain sqlemaildomain)
           : base(context, sqlemaildomain)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailDomain           sqlemaildomain
        {
            get
            {
                return ((TrlCore_SqlTable_EmailDomain)(sqltable));
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_EmailDomain           panelsearch = new TrlDesk_Search_EmailDomain(context);

            panelsearch.sqlemaildomain = sqlemaildomain;

            return panelsearch;
        }
        
        /// <summary>
        /// descobj is not passed on; only the table, the data table and the data row reach the
        /// filter compact.
        /// </summary>
        public override void            OnFormatFilter(ExtCore_DataTable datatable, DataRow datarow, ExtCore_DescObj descobj)
        {
            TrlDesk_Compact_FormatFilter          panelcompact = new TrlDesk_Compact_FormatFilter(context, sqlemaildomain.panelformOwner_Actual);

            panelcompact.sqltabletrl = sqlemaildomain;
            panelcompact.Datatable = datatable;
            panelcompact.Datarow = datarow;

            panelcompact.IncludeCommitteeFilter = false;
            panelcompact.IncludeEmailCampaignFilter = true;

            // The compact is freed only after the modal dialog returns, and its result is
            // discarded.
            panelcompact.LaunchAsModalDialog();

            panelcompact.FreeResources();
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // dont allow open.
        }
        
        /// <summary>
        /// This override is empty, so the constructor registers no links for email domain columns.
        /// </summary>
        public override void RegisterLinks()
        {
           
        }
        
    }
    #endregion
}
