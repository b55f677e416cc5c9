/*
 * Desktop extension for the candidate table: it returns a search form bound to the table, opens
 * the candidate card for a record as a modal dialog, and marks the id and three name fields as
 * links.
 */
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Candidate : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Candidate(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_Candidate sqlcandidate)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlcandidate)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Candidate sqlcandidate
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_Candidate)base.sqltable;
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_Candidate frm;
            frm = new TrlDesk_Search_Candidate(context);
            frm.sqlcandidate = sqlcandidate;
            return frm;
        }
        /// <summary>
        /// The owner is the table's formOwner cast to ExtDesk_Form, which throws if it is another
        /// type. Prepare runs before the launch and FreeResources after it, and only intId selects
        /// the record.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            newCard = new TrlDesk_Card_Candidate(context, (ExtDeskNet.ExtDesk_Form)sqlcandidate.formOwner);
            newCard.RecordID = intId;
            newCard.Prepare();
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
        /// <summary>
        /// Runs from the constructor, so these four fields are links as soon as the extension is
        /// built.
        /// </summary>
        public override void RegisterLinks()
        {
            sqlcandidate.CandidateXId.RegisterLink();
            sqlcandidate.FirstName.RegisterLink();
            sqlcandidate.MiddleName.RegisterLink();
            sqlcandidate.LastName.RegisterLink();
        }
    }
}
