/*
 * Lets the user pick one event or one poll, or "(all)", for a report. The constructor saves the
 * report name, and PrepareControls picks the combo label and the loader method from it. Each
 * loader asks the context's global object to fetch its rows, then copies every row's name and id
 * into ctlChoices. It puts "(all)" first with id 0 and selects it.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_Choice : TrlDesk_Panel_Info
    {
        public ExtDesk_ComboBox ctlChoices;
        /// <summary>
        /// Matched without regard to case in PrepareControls, so "poll", "Poll" and "POLL" all take
        /// the poll branch.
        /// </summary>
        private string StrReportName;

        public TrlDesk_Compact_Report_Choice(TrlCore_Context context, Control controlOwner, string StrReportName) : base(context, controlOwner)
        {
            WindowId = 51832;
            WindowPreferenceVersion = 1;

            this.StrReportName = StrReportName;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Report Choice";
            // ToUpper is called on the stored name, so a null report name throws here.
            switch (StrReportName.ToUpper())
            {
                case "EVENT":
                    ctlChoices = layout.CreateComboBox("Event Name", 100, 100);
                    PrepareControls_Event();
                    break;
                case "POLL":
                    ctlChoices = layout.CreateComboBox("Poll Name", 100, 100);
                    PrepareControls_Poll();
                    break;
                default:
                    PrepareControls_Event();
                    break;
            }
        }
        /// <summary>
        /// Fills ctlChoices from the event table. GetData(i) loads row i into the sqlevent field
        /// objects, and the name text and id are then read back from them. Row order decides the
        /// list order after "(all)".
        /// </summary>
        public void PrepareControls_Event()
        {
            context.global.GetEvents();
            ctlChoices.Add("(all)", 0);
            context.global.GetEvents();
            for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
            {
                context.global.sqlevent.GetData(i);
                ctlChoices.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
            }
            // Selects the entry with id 0, the "(all)" entry added first.
            ctlChoices.SetIndex_Id(0);
        }
        /// <summary>
        /// Works like the event loader, using the poll table. The result is "(all)" followed by one
        /// entry for each poll row.
        /// </summary>
        public void PrepareControls_Poll()
        {
            context.global.GetPolls();
            ctlChoices.Add("(all)", 0);
            for (int i = 0; i < context.global.sqlpoll.dtable.Rows.Count; i++)
            {
                context.global.sqlpoll.GetData(i);
                ctlChoices.Add(context.global.sqlpoll.PollName.Text, context.global.sqlpoll.PollId.Data);
            }
            ctlChoices.SetIndex_Id(0);
        }

        public void PrepareData()
        {

        }

        /// <summary>
        /// Any choice is accepted, including "(all)".
        /// </summary>
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {

        }
    }
}
