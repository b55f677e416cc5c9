/*
 * Gives the import-job table its desktop behaviour: a search object bound to the table, a card
 * that opens one record, and links on the job id and file name. OpenExisting loads the chosen row
 * through the root table's view before it builds the card, and it passes this table to the card as
 * its caller.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ImportJob: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                // Hides the base property and casts the stored context back to the type the
                // constructor received. A context of any other type would throw
                // InvalidCastException.
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_ImportJob(TrlCore_Context context, TrlCore_SqlTable_ImportJob sqlimportfile): base(context, sqlimportfile)
        {
            // RegisterLinks reads the typed table through sqltable. The base constructor has
            // already finished when this body runs.
            RegisterLinks();
        }

        public TrlCore_SqlTable_ImportJob sqlimportjob
        {
            get
            {
                return (TrlCore_SqlTable_ImportJob) sqltable;
            }
        }
        public override object GetSearch()
        {
            return new TrlDesk_Search_ImportJob(context) { sqlimportjob = sqlimportjob };
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlimportjob.FindRootSqlTable();
            extCore_SqlTable.GetDataThruView(intRow);
            ExtDesk_Panel_Card extDesk_Panel_Card = new TrlDesk_Card_ImportJob(context, extCore_SqlTable.panelformOwner_Actual) {
                                                                    RecordID = intId,
                                                                    sqlimportjobCaller = sqlimportjob
            };
            extDesk_Panel_Card.LaunchAsMDIForm(true, null);
        }

        public override void RegisterLinks()
        {
            sqlimportjob.ImportJobId.RegisterLink();
            sqlimportjob.FileName.RegisterLink();
        }
    }
}
