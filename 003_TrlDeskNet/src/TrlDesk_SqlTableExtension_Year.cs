/*
 * Desktop extension for the year table. It opens a year record in a modal card owned by the root
 * table's actual owner form.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_Year : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_Year(TrlCore_Context context, TrlCore_SqlTable_Year sqlyear) : base(context, sqlyear)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_Year sqlyear
        {
            get
            {
                return (TrlCore_SqlTable_Year)this.sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The owner comes from the root table. intId becomes the RecordID, and the card's
            // resources are freed once the dialog returns.
            ExtCore_SqlTable table = this.sqlyear.FindRootSqlTable();
            ExtDesk_Panel_Card card = new TrlDesk_Card_Year(this.context, table.panelformOwner_Actual) {
                RecordID = intId
            };
            card.LaunchAsModalDialog();
            card.FreeResources();
        }
    }
}
