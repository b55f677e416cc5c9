/*
 * Asks the user one question through a combo box, with the caller supplying the window title, the
 * prompt text and, optionally, a size limit. The combo box is public and gets no items here, so
 * the caller fills it and reads back the choice. Validation always returns OK.
 */
using System;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReturnDefaultIDQuestion : TrlDesk_Panel_Info
    {
        public ExtDesk_ComboBox ctlDefaultComboBox;

        /// <summary>
        /// Passed as the third argument to CreateComboBox; it stays 250 unless the five-argument
        /// constructor replaces it.
        /// </summary>
        private int IntStringMaxSize = 250;
        private string StrQuestion;
        private string StrTitle;

        public TrlDesk_Compact_ReturnDefaultIDQuestion(TrlCore_Context context,
                                          Control controlOwner, string StrTitle, string StrQuestion) : base(context, controlOwner)
        {
            this.WindowId = 51845;
            this.WindowPreferenceVersion = 1;
            this.StrTitle = StrTitle;
            this.StrQuestion = StrQuestion;
        }
        /// <summary>
        /// This overload sets only the title, the question and the size limit.
        /// </summary>
        public TrlDesk_Compact_ReturnDefaultIDQuestion(TrlCore_Context context,
                                          Control controlOwner, string StrTitle, string StrQuestion, int intMaxSize) : base(context, controlOwner)
        {
            this.StrTitle = StrTitle;
            this.StrQuestion = StrQuestion;
            this.IntStringMaxSize = intMaxSize;
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = StrTitle;

            layout.OpenColumn();
            this.ctlDefaultComboBox = layout.CreateComboBox(this.StrQuestion, 250, this.IntStringMaxSize);
            layout.CloseColumn();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters() { }
    }
}
