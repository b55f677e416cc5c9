/*
 * Opens an email data merge record in a merge data card, owned by the table's panelformOwner and
 * shown as an MDI child window.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    #region Sql table EmailDataMerge
    public class TrlDesk_SqlTableExtension_EmailDataMerge
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context          context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }

        public TrlDesk_SqlTableExtension_EmailDataMerge(TrlCore_Context context, TrlCore_SqlTable_EmailDataMerge sqlemaildatamerge)
           : base(context, sqlemaildatamerge)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EmailDataMerge            sqlemaildatamerge
        {
            get
            {
                return ((TrlCore_SqlTable_EmailDataMerge)(sqltable));
            }
        }

        public override void            OpenExisting(int intRow, int intId)
        {
            // The card is launched as an MDI child rather than modally, so it is not freed here.
            // intRow is ignored, and only intId selects the record.
            TrlDesk_Card_Email_MergeData            panelcard = new TrlDesk_Card_Email_MergeData(context, sqlemaildatamerge.panelformOwner);

            panelcard.RecordID = intId;

            panelcard.LaunchAsMDIForm(true);
        }

    }
    #endregion
}
