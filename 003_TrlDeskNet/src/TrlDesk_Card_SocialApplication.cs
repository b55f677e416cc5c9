/*
 * Defines a record card that edits one social application row through a single "Application" text
 * box bound to the table's Description column. The constructor hides the delete button and hands
 * the table to the base card as its data source.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_SocialApplication : TrlDesk_Panel_Card
    {
        ExtDesk_TextBox ctlDescription;

        TrlCore_SqlTable_SocialApplication sqlfacebookapplication;

        public TrlDesk_Card_SocialApplication(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            // The table object is built on the primary database first, because sqltable is
            // assigned from it and PrepareControls binds its Description column.
            sqlfacebookapplication = new TrlCore_SqlTable_SocialApplication(context, (ExtCore_SqlDatabase)context.global.sqldatabasePrimary);
            
            this.WindowId = 52126;
            this.WindowPreferenceVersion = 1;

            this.ShowDeleteButton = false;

            this.sqltable = (ExtCore_SqlTable)sqlfacebookapplication;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();

            ctlDescription = layout.CreateTextBox(
                strLabel: "Application", 
                intWidth: 275, 
                descobj: sqlfacebookapplication.Description);

            layout.CloseColumn();
        }
    }
}
