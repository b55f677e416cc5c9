/*
 * Connects the meta-database table to the desk UI: a search editor, a card for a database record,
 * and a support-only path that launches an external logon for a named database. RegisterLinks
 * passes OpenExisting as an explicit delegate for both the id and name columns, with DatabaseId as
 * the key column. OpenExisting_Database checks the current user id against a fixed set, reads the
 * record, builds an escaped launch address and starts it. If the launch throws, it shows an error
 * instead.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrailBlazer;
using TrlCore;
using static ExtCore.Include;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_MetaDatabase : ExtDeskNet.ExtDesk_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_MetaDatabase(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase) : base(context, sqlmetadatabase)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase { get { return (TrlCore_SqlTable_MetaDatabase)sqltable; } }
        /// <summary>
        ///  Get search card 
        /// </summary>
        /// <returns></returns>
        public override Object GetSearch()
        {
            TrlDesk_Search_MetaDatabase SearchEditor;
            SearchEditor = new TrlDesk_Search_MetaDatabase(context);
            SearchEditor.sqlmetadatabase =  sqlmetadatabase;
            return SearchEditor;
        }

        /// <summary>
        /// Declared without override; it is reached through the delegate given in RegisterLinks.
        /// </summary>
        public  void OpenExisting(int intRow, int intId)
        {
            TrlDesk_Card_MetaDatabase CardEditor = new TrlDesk_Card_MetaDatabase(context, sqlmetadatabase.panelformOwner);
            CardEditor.RecordID = intId;
            // The card gets this table itself as its caller, with the owner form taken from this
            // table rather than the root.
            CardEditor.sqltableCaller = sqlmetadatabase;
            CardEditor.LaunchAsMDIForm();
            return;
        }

        public void OpenExisting_Database(int intRow, int intId)
        {

            // Any user id outside this fixed set gets a message and the method returns before
            // anything is read or launched.
            if (context.global.UserId != 2 &&
                context.global.UserId != 3 &&
                context.global.UserId != 5 &&
                context.global.UserId != 17 &&
                context.global.UserId != 43955 &&
                context.global.UserId != 50107)
            {
                ExtCore_Util.DisplayResult(context, "This hyperlink is used for logging on to a cusomter's database, and is usable only by support staff.");
                return;
            }
            string strDatabaseAddress;
            string strDatabaseName;
            TrlCore_SqlTable_MetaDatabase sqlmetadatabaseThis;
            // A separate table object is built on the same database and read for the given id,
            // with only DatabaseName selected.
            sqlmetadatabaseThis = new TrlCore_SqlTable_MetaDatabase(context, this.sqlmetadatabase.sqldatabase);
            sqlmetadatabaseThis.SelectColumn(sqlmetadatabase.DatabaseName);
            sqlmetadatabaseThis.SqlRead(null, intId);

            try
            {
                strDatabaseName = sqlmetadatabase.DatabaseName.Text;
                // The name is escaped for a query string, and a null name becomes an empty string,
                // because EscapeDataString throws on null.
                strDatabaseAddress = "https://www.campaignapp.example/app/launcher.application?operation=logontech&dbsource=sqlhost.campaignapp.example&dbname=" + Uri.EscapeDataString(strDatabaseName ?? "");
                // Process.Start hands the address to the shell; any exception it throws is caught
                // below and shown as a message.
                Process.Start(strDatabaseAddress);
            }
            catch (Exception)
            {
                ExtDesk_Util.DisplayError("Bummer. Some things are out of my control and this is one of them.\nI'm unable to launch your browser :-(. \n", "Grrrr...");
            }
            return;
        }

        public override void RegisterLinks()
        {
            // Both links open the record keyed by DatabaseId, so clicking the name opens the same
            // card as clicking the id.
            sqlmetadatabase.DatabaseId.RegisterLink(new ExtCore_Delegate_OpenExisting(OpenExisting), sqlmetadatabase.DatabaseId);
            sqlmetadatabase.DatabaseName.RegisterLink(new ExtCore_Delegate_OpenExisting(OpenExisting), sqlmetadatabase.DatabaseId);
        }
    }
}
