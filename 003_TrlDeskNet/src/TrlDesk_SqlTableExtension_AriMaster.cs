/*
 * Desktop extension for the AriMaster table. It returns a search form bound to the table, lays out
 * a list of import records with name links and import status flags, and opens the master card for
 * a row. ImportRecordId is registered with OpenExisting as its handler, so that field opens the
 * same card as a list row.
 */
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AriMaster :
    ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AriMaster(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AriMaster sqlarimaster)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlarimaster)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AriMaster sqlarimaster
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AriMaster)sqltable;
            }
        }
        public override object GetSearch()
        {
            TrlDesk_Search_AriMaster frm;
            frm = new TrlDesk_Search_AriMaster(context);
            frm.sqlarimaster = sqlarimaster;
            return frm;
        }
        /// <summary>
        /// Names are link columns. The three check boxes keep their default state, unlike the Skip
        /// Import column made editable in the AriCont list, and ImportErrorText gets a 750-wide
        /// column for long error text.
        /// </summary>
        public void ListGeneric_SetHeading(object objPanelList)
        {
            ExtDeskNet.ExtDesk_Panel_List panel;
            panel = (ExtDeskNet.ExtDesk_Panel_List)objPanelList;
            panel.CreateLinkColumn(sqlarimaster.last_name, "last_name", 120);
            panel.CreateLinkColumn(sqlarimaster.first_name, "first_name", 120);
            panel.CreateTextBoxColumn(sqlarimaster.idnumber, "idnumber", 60);
            panel.CreateCheckBoxColumn(sqlarimaster.SkipImport, "Skip Import", 50);
            panel.CreateCheckBoxColumn(sqlarimaster.Imported, "Imported", 50);
            panel.CreateCheckBoxColumn(sqlarimaster.ImportError, "Import Error", 50);
            panel.CreateTextBoxColumn(sqlarimaster.ImportErrorText, "Import Error Text", 750);
        }
        /// <summary>
        /// GetDataThruView runs first so the root table sits on intRow before the card is created
        /// with that table's owner; the card then launches as an MDI form.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlarimaster.FindRootSqlTable();
            sqltableRoot.GetDataThruView(intRow);
            newCard = new TrlDesk_Card_AriMaster(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsMDIForm(true);
        }
        public override void RegisterLinks()
        {
            sqlarimaster.ImportRecordId.RegisterLink(OpenExisting, sqlarimaster.ImportRecordId);
        }
    }
}
