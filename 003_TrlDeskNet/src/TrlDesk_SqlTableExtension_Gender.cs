/*
 * Opens the gender card for one row of a gender table. OpenExisting places the card under the root
 * table's form, sets the record id, shows it modally and then frees it. No row is loaded through
 * the view first.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Gender : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Gender(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Gender sqlgender)
               : base(context, sqlgender)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Gender sqlgender { get { return (TrlCore.TrlCore_SqlTable_Gender)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlgender.FindRootSqlTable();

            TrlDesk_Card_Gender oPanelCard_Gender = new TrlDesk_Card_Gender(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Gender.RecordID = intId;
            oPanelCard_Gender.LaunchAsModalDialog();
            oPanelCard_Gender.FreeResources();
        }

        /// <summary>
        /// Links are registered on two columns, GenderId and Description, whereas most sibling
        /// tables link only their id column.
        /// </summary>
        public override void RegisterLinks()
        {
            sqlgender.GenderId.RegisterLink();
            sqlgender.Description.RegisterLink();
        }
    }
}
