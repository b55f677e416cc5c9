/*
 * Shows the candidate's name as signed, prefilled from a voter record passed to the constructor,
 * plus the date of signing. PrepareControls copies that record's first, middle, last, title and
 * suffix texts into five editable text boxes inside one group. It then places the date picker in a
 * second group. The record must be non-null before controls are prepared, since its fields are
 * read directly. Editing a box changes only the box, not the record.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned : TrlDesk_Panel_Info
    {

        public ExtDesk_DateTimePicker ctlDate;
        public ExtDesk_TextBox ctlNameFirst;
        public ExtDesk_TextBox ctlNameLast;
        public ExtDesk_TextBox ctlNameMiddle;
        public ExtDesk_TextBox ctlNamePrefix;
        public ExtDesk_TextBox ctlNameSuffix;

        /// <summary>
        /// Stored so that PrepareControls can copy its name fields into the boxes.
        /// </summary>
        TrlCore_SqlTable_Voter sqlvoter;
        public TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned(TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_Voter sqlvoter) : base(context, controlOwner)
        {
            this.WindowId = 51627;
            this.WindowPreferenceVersion = 1;
            this.sqlvoter = sqlvoter;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Candidates Signed Name and Date Information";

            var cmm = context.GlobalDesk().sqlcommitteeMaster;

            int lblx = 75;
            // The helper receives the five captions as one comma-separated string along with the
            // starting width of 75. Its result is then used for every label below, so the boxes
            // share one left edge.
            lblx = TrlDesk_Util.FindLabelSizefromStringArray_Static(context, "First,Middle,Last,Prefix,Suffix", lblx);
            
            layout.OpenGroup("Candidate Name as Signed");

            layout.CreateLabel("First", lblx);
            ctlNameFirst = layout.CreateTextBox(null, 100, 100);
            ctlNameFirst.Text = sqlvoter.FirstName.Text;

            layout.CreateLabel("Middle", lblx);
            ctlNameMiddle = layout.CreateTextBox(null, 100, 100);
            ctlNameMiddle.Text = sqlvoter.MiddleName.Text;

            layout.CreateLabel("Last", lblx);
            ctlNameLast = layout.CreateTextBox(null, 100, 100);
            ctlNameLast.Text = sqlvoter.LastName.Text;

            layout.CreateLabel("Prefix", lblx);
            ctlNamePrefix = layout.CreateTextBox(null, 100,100);
            // The Prefix box is filled from the record's Title field.
            ctlNamePrefix.Text = sqlvoter.Title.Text;

            layout.CreateLabel("Suffix", lblx);
            ctlNameSuffix = layout.CreateTextBox(null, 100, 100);
            ctlNameSuffix.Text = sqlvoter.Suffix.Text;

            layout.CloseGroup();
            layout.OpenGroup("Signed on");

            // The signing date is not prefilled from the record, unlike the name boxes.
            ctlDate = layout.CreateDateTimePicker("Date", 100);

            layout.CloseGroup();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters()
        {
        }
    }
}
