/*
 * Desktop extension for the voter lawn sign table. It supplies a lawn sign search bound to this
 * table. It also opens a record in a modal lawn sign card that is given the caller's grid row,
 * table, grid and related voter table.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_VoterLawnSign : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_VoterLawnSign(TrlCore_Context context, TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign) : base(context, sqlvoterlawnsign)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign
        {
            get
            {
                return (TrlCore_SqlTable_VoterLawnSign)this.sqltable;
            }
        }

        /// <summary>
        /// The search object is tied to this table instance through its sqllawnsign field.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_LawnSign search = new TrlDesk_Search_LawnSign(this.context);
            search.sqllawnsign = this.sqlvoterlawnsign;
            return search;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The desktop global's window state is saved here and restored after the modal card
            // closes, so the dialog cannot leave it changed.
            FormWindowState formWindowState = ((ExtCore_Context)this.context).GlobalDesk().FormWindowState;
            ExtCore_SqlTable table = this.sqlvoterlawnsign.FindRootSqlTable();
            // The root table is loaded at the clicked grid row first, so its drow is that row when
            // it is handed to the card as CallerDataRow.
            table.GetDataThruView(intRow);
            TrlDesk_Card_LawnSign card = new TrlDesk_Card_LawnSign(this.context, (ExtDesk_Panel_Form)table.panelformOwner_Actual);
            card.RecordID = intId;
            card.CallerDataRow = table.drow;
            card.sqltableCaller = ExtCore_SqlTable.GetReference_Static((ExtCore_Context)this.context, table);
            card.datagridunitCaller = (ExtDesk_DataGridUnit)table.GridControl;
            card.sqllawnsignCaller = this.sqlvoterlawnsign;
            // The card also gets this table and its voter caller, so it can work with the same
            // voter the grid belongs to.
            card.sqlvoterCaller = this.sqlvoterlawnsign.sqlvoterCaller;
            card.LaunchTitle = this.sqlvoterlawnsign.GetDescription();
            card.LaunchAsModalDialog(true);
            ((ExtCore_Context)this.context).GlobalDesk().FormWindowState = formWindowState;
        }
    }
}
