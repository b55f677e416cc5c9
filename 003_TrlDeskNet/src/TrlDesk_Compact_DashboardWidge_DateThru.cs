/*
 * Dialog panel with a single date picker for choosing a through date. ctlDateThru is public so the
 * caller can read the picked date. Validate always returns OK, so no date is rejected. Three
 * constructors exist, and only the two-argument one sets WindowId and the preference version; the
 * others store a year flag or a format string instead.
 */
namespace TrlDeskNet
{
    using System;
    using System.Windows.Forms;

    using ExtDeskNet;
    using ExtCore;
    using TrlCore;

    public class TrlDesk_Compact_DashboardWidge_DateThru : TrlDesk_Panel_Info
    {
        public ExtDesk_DateTimePicker ctlDateThru;

        /// <summary>
        /// Exposes the base context typed as TrlCore_Context.
        /// </summary>
        new public TrlCore_Context context
        {
            get { return base.context; }
        }

        private Boolean Checkyear = false;

        /// <summary>
        /// Set only by the string constructor; empty otherwise.
        /// </summary>
        public string DateFormat = "";

        public TrlDesk_Compact_DashboardWidge_DateThru(TrlCore_Context context, Control controlOwner)
                : base(context, controlOwner)
        {
            WindowId = 051833;
            WindowPreferenceVersion = 1;
            
        }

        public TrlDesk_Compact_DashboardWidge_DateThru(TrlCore_Context context, Control controlOwner, Boolean flgValue)
            : base(context, controlOwner)
        {
            
            Checkyear = flgValue;

        }

        public TrlDesk_Compact_DashboardWidge_DateThru(TrlCore_Context context, Control controlOwner, string strFormat)
            : base(context, controlOwner)
        {
            
            DateFormat = strFormat;

        }

        protected override void PrepareControls(ExtDesk_Panel panel,
                                                  ExtDesk_Layout layout)
        {

            Text = "Set Through Date";

            layout.OpenColumn();

            // The only input on the panel.
            ctlDateThru = layout.CreateDateTimePicker("Select Thru Date", 100);

            layout.CloseColumn();


        }

        public void SetYearDates()
        {

           

        }

        /// <summary>
        /// Accepts any state of the picker.
        /// </summary>
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        //*************************************************************************
        public override void VerifyParameters()
        {
        }

    }
}
