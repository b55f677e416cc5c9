/*
 * Opens disclosure report records in a disclosure card picked for the committee's state.
 * OpenExisting asks a helper for that card and stops if none comes back; otherwise it sets the
 * record id and shows the card as an MDI child.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;
    using System.Windows.Forms;

    #region Sql table Disclosure Report
    public class TrlDesk_SqlTableExtension_DisclosureReport
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context              context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public TrlDesk_SqlTableExtension_DisclosureReport(TrlCore_Context context, TrlCore_SqlTable_DisclosureReport sqldisclosurereport)
           : base(context, sqldisclosurereport)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_DisclosureReport            sqldisclosurereport
        {
            get
            {
                return ((TrlCore_SqlTable_DisclosureReport)(sqltable));
            }
        }

        public override void            OpenExisting(int intRow, int intId)
        {
            // The card depends on the State text of the committee tied to this table; intRow is
            // not used.
            TrlDesk_Card_Disclosure         panelcard = TrlDesk_SqlTableExtensionMethods_DisclosureReport.GetCardDisclosure(sqldisclosurereport, sqldisclosurereport.sqlcommittee.State.Text);
            
            if (panelcard == null)
                return;

            panelcard.RecordID = intId;

            // The card is shown as an MDI child, so unlike the modal cards it is not freed here.
            panelcard.LaunchAsMDIForm(true);
          
        }

    }
    #endregion
}
