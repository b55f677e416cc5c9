/*
 * Lays out a Schedule H1 entry form for the logged-on committee and decides which of its
 * percentage, support and points boxes the user may edit. The constructor loads the logon
 * committee. PrepareControls fills the committee-type combo from the committee-type table and
 * creates the text boxes. It then calls SetFormulaType, which maps the committee's office-sought
 * code and the combo text to a formula type, and VariableControls, which locks every box and
 * unlocks those that formula type uses. Changing the committee type reruns SetFormulaType and
 * toggles only the two A-Percent boxes.
 */
using System;
using System.Data;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;
namespace TrlDeskNet
{
    public class TrlDesk_Compact_ScheduleH1 : TrlDesk_Panel_Form
    {
        private ExtDesk_Button ctlApply { get; set; }
        private ExtDesk_Button ctlCancel { get; set; }
        private ExtDesk_Button ctlUpdate { get; set; }

        private ExtDesk_ComboBox ctlCommitteeType;
        private ExtDesk_TextBox TbxFederalPercent;
        private ExtDesk_TextBox TbxPointsExtraNonFederal;
        private ExtDesk_TextBox TbxPointsFederal;
        private ExtDesk_TextBox TbxPointsGovernor;
        private ExtDesk_TextBox TbxPointsLocal;
        private ExtDesk_TextBox TbxPointsNonFederal;
        private ExtDesk_TextBox TbxPointsPresident;
        private ExtDesk_TextBox TbxPointsStateRep;
        private ExtDesk_TextBox TbxPointsStateSenate;
        private ExtDesk_TextBox TbxPointsStateWide;
        private ExtDesk_TextBox TbxPointsTotal;
        private ExtDesk_TextBox TbxPointsUSCongress;
        private ExtDesk_TextBox TbxPointsUSSenate;
        private ExtDesk_TextBox TbxStatePercent;
        private ExtDesk_TextBox TbxSupportFederal;
        private ExtDesk_TextBox TbxSupportNonFederal;

        /// <summary>
        /// Set by SetFormulaType to NONE, National, HouseSenate, StateLocal or Separate. It keeps
        /// its previous value when the office-sought code matches no case, and it is null until
        /// first set.
        /// </summary>
        private string StrFormulaType;
        /// <summary>
        /// Reference to the logon committee; its OfficeSought drives the formula type and its
        /// CommitteeTypeId sets the initial combo selection.
        /// </summary>
        private TrlCore_SqlTable_Committee sqlcommittee;
        private TrlCore_SqlTable_CommitteeType sqlcommitteetype;

        public TrlDesk_Compact_ScheduleH1(TrlCore_Context context,
                                          Control controlOwner)
            : base(context, controlOwner)
        {
            // These three buttons are replaced by the ones CreateControlButton returns in
            // PrepareControls.
            this.ctlApply = new ExtDesk_Button(context);
            this.ctlCancel = new ExtDesk_Button(context);
            this.ctlUpdate = new ExtDesk_Button(context);
            this.sqlcommitteetype = new TrlCore_SqlTable_CommitteeType(context);

            this.WindowId = 51847;
            this.WindowPreferenceVersion = 1;

            // Loads the logon committee before GetReference is read, so sqlcommittee is set by the
            // time PrepareControls needs it.
            context.global.GetLogonCommittee();
            sqlcommittee = context.global.sqlcommitteeLogon.GetReference();
        }
        public void OnClickApply(object sender, EventArgs evArgs)
        {
        }
        public void OnClickCancel(object sender, EventArgs evArgs)
        {
        }
        public void OnClickUpdate(object sender, EventArgs evArgs)
        {
        }
        /// <summary>
        /// Only the A-Percent boxes are toggled here: locked for NONE and unlocked for any other
        /// value, including a value left over from an earlier call. The remaining boxes keep
        /// whatever VariableControls set.
        /// </summary>
        public void OnCommitteeTypeChange(object sender, EventArgs evArgs)
        {
            try
            {
                SetFormulaType();
                if (StrFormulaType == "NONE")
                {
                    TbxFederalPercent.ReadOnly = true;
                    TbxStatePercent.ReadOnly = true;
                }
                else
                {
                    TbxFederalPercent.ReadOnly = false;
                    TbxStatePercent.ReadOnly = false;
                }
            }
            catch (Exception eX)
            {
                // When the global flag for a shutdown after a failed reconnect is set, the
                // exception is rethrown instead of being reported.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, eX);
            }
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Schedule H1";

            // The combo is created and filled before the text boxes because SetFormulaType reads
            // its text.
            this.ctlCommitteeType = layout.CreateComboBox("Committee Type", 100, 330);
            PrepareControls_CommitteeType();

            layout.OpenColumn();
            this.TbxFederalPercent = layout.CreateTextBox("A-Percent Federal", 100, 250);
            this.TbxStatePercent = layout.CreateTextBox("A-Percent State", 100, 250);
            this.TbxSupportFederal = layout.CreateTextBox("B-Support Federal", 100, 250);
            this.TbxSupportNonFederal = layout.CreateTextBox("B-Support Non Federal", 100, 250);
            layout.CloseColumn();

            layout.OpenColumn();
            this.TbxPointsPresident = layout.CreateTextBox("Points President ", 100, 250);
            this.TbxPointsUSSenate = layout.CreateTextBox("Points US Senate  ", 100, 250);
            this.TbxPointsUSCongress = layout.CreateTextBox("Points US Congress", 100, 250);
            this.TbxPointsFederal = layout.CreateTextBox("Subtotal Federal", 100, 250);
            this.TbxPointsGovernor = layout.CreateTextBox("Points Governor      ", 100, 250);
            this.TbxPointsStateWide = layout.CreateTextBox("Points StateWide     ", 100, 250);
            this.TbxPointsStateSenate = layout.CreateTextBox("Points StateSenate   ", 100, 250);
            this.TbxPointsStateRep = layout.CreateTextBox("Points StateRep      ", 100, 250);
            this.TbxPointsLocal = layout.CreateTextBox("Points Local         ", 100, 250);
            this.TbxPointsExtraNonFederal = layout.CreateTextBox("Points Extra NonFederal", 100, 250);
            this.TbxPointsNonFederal = layout.CreateTextBox("Percent State", 100, 250);
            this.TbxPointsTotal = layout.CreateTextBox("Percent State", 100, 250);
            layout.CloseColumn();

            // Order matters. SetFormulaType needs the combo selection made in
            // PrepareControls_CommitteeType, and VariableControls needs both StrFormulaType and
            // every text box created above.
            SetFormulaType();
            VariableControls();

            // Registered after the initial setup, so filling and selecting the combo above does
            // not fire OnCommitteeTypeChange.
            this.ctlCommitteeType.RegisterSelectedIndexChanged(new EventHandler(OnCommitteeTypeChange));

            this.ctlApply = CreateControlButton("Apply", new EventHandler(OnClickApply));
            this.ctlCancel = CreateControlButton("Cancel", new EventHandler(OnClickCancel));
            this.ctlUpdate = CreateControlButton("Update", new EventHandler(OnClickUpdate));
        }
        public void PrepareControls_CommitteeType()
        {
            // Loads the committee types; each row becomes a combo item whose value is its type id.
            sqlcommitteetype.SqlLoad(null, true);
            for (int intIndex = 0; intIndex < sqlcommitteetype.dtable.Rows.Count; intIndex++)
            {
                sqlcommitteetype.GetData(intIndex);
                this.ctlCommitteeType.Add(sqlcommitteetype.CommitteeType.Text, sqlcommitteetype.CommitteeTypeId.Data);
            }
            // Selects the item whose id matches the committee's stored type id.
            ctlCommitteeType.SetIndex_Id(sqlcommittee.CommitteeTypeId.Data);
        }
        public void PrepareData()
        {

        }
        /// <summary>
        /// Picks the formula type from the committee's office-sought code. For the first group of
        /// codes the result is NONE either way. For each later group, a Principal Campaign
        /// Committee shows a message and gives NONE, and any other committee type gives that
        /// group's formula. A code in no case leaves StrFormulaType unchanged.
        /// </summary>
        public void SetFormulaType()
        {
            switch (sqlcommittee.OfficeSought.Data)
            {
                case 10518:
                case 10519:
                case 10520:
                case 10521:
                case 10522:
                case 10523:
                case 10524:
                case 10525:
                case 10526:
                case 10527:
                case 10528:
                case 10529:
                case 10530:
                case 10531:
                case 10532:
                case 10533:
                case 10536:
                case 42327:
                case 43311:
                case 44114:
                    // Both branches set NONE; the text comparison only decides whether the message
                    // appears.
                    if (ctlCommitteeType.Text != "Principal Campaign Committee")
                    {
                        MessageBox.Show("some kind of error in the commmitte type please goto committee and check settings");
                        StrFormulaType = "NONE";
                    }
                    else StrFormulaType = "NONE";
                    break;

                case 11467:
                    // Example: code 11467 with a type other than Principal Campaign Committee
                    // gives National, while with that type it shows a message and gives NONE.
                    if (ctlCommitteeType.Text == "Principal Campaign Committee")
                    {
                        MessageBox.Show("Office/None/???????? and Principal Campaign can not be - some kind of error");
                        StrFormulaType = "NONE";
                    }
                    else StrFormulaType = "National";
                    break;

                case 11468:
                case 11469:
                    if (ctlCommitteeType.Text == "Principal Campaign Committee")
                    {
                        MessageBox.Show("Office/None/???????? and Principal Campaign can not be - some kind of error");
                        StrFormulaType = "NONE";
                    }
                    else StrFormulaType = "HouseSenate";
                    break;

                case 11472:
                case 11473:
                    if (ctlCommitteeType.Text == "Principal Campaign Committee")
                    {
                        MessageBox.Show("Office/None/???????? and Principal Campaign can not be - some kind of error");
                        StrFormulaType = "NONE";
                    }
                    else StrFormulaType = "StateLocal";
                    break;

                case 11470:
                case 11471:
                    if (ctlCommitteeType.Text == "Principal Campaign Committee")
                    {
                        MessageBox.Show("Office/None/???????? and Principal Campaign can not be - some kind of error");
                        StrFormulaType = "NONE";
                    }
                    else StrFormulaType = "Separate";
                    break;
            }
        }
        /// <summary>
        /// Starts with every box read-only, then unlocks boxes by formula type. National unlocks
        /// both A-Percent boxes and prefills the federal share from the current year. HouseSenate
        /// and StateLocal unlock both B-Support boxes. Separate, NONE and any other value leave
        /// everything locked, so no points box is made editable by this method.
        /// </summary>
        public void VariableControls()
        {
            DateTime dt;
            dt = new DateTime();
            dt = DateTime.Now;
            MessageBox.Show(dt.Year.ToString());
            TbxFederalPercent.ReadOnly = true;
            TbxStatePercent.ReadOnly = true;
            TbxSupportFederal.ReadOnly = true;
            TbxSupportNonFederal.ReadOnly = true;
            TbxPointsTotal.ReadOnly = true;
            TbxPointsPresident.ReadOnly = true;
            TbxPointsUSSenate.ReadOnly = true;
            TbxPointsUSCongress.ReadOnly = true;
            TbxPointsFederal.ReadOnly = true;
            TbxPointsGovernor.ReadOnly = true;
            TbxPointsStateWide.ReadOnly = true;
            TbxPointsStateSenate.ReadOnly = true;
            TbxPointsStateRep.ReadOnly = true;
            TbxPointsLocal.ReadOnly = true;
            TbxPointsExtraNonFederal.ReadOnly = true;
            TbxPointsNonFederal.ReadOnly = true;
            if (StrFormulaType == "National")
            {
                // The year test is a plain remainder by 4: every year divisible by 4 prefills 65
                // and every other year prefills 60, with no century rule applied.
                if ((dt.Year % 4) == 0)
                {
                    TbxFederalPercent.ReadOnly = false;;
                    TbxFederalPercent.Text = "65";
                    TbxStatePercent.ReadOnly = false;
                }
                else
                {
                    TbxFederalPercent.Text = "60";
                    TbxFederalPercent.ReadOnly = false;
                    TbxStatePercent.ReadOnly = false;;
                }
            }
            else if (StrFormulaType == "HouseSenate")
            {
                TbxSupportFederal.ReadOnly = false;
                TbxSupportNonFederal.ReadOnly = false;
            }
            else if (StrFormulaType == "StateLocal")
            {
                // These lines repeat locks already applied at the top; only the two support boxes
                // end up editable.
                TbxFederalPercent.ReadOnly = true;
                TbxStatePercent.ReadOnly = true;
                TbxFederalPercent.ReadOnly = true;
                TbxStatePercent.ReadOnly = true;
                TbxSupportFederal.ReadOnly = false;
                TbxSupportNonFederal.ReadOnly = false;
                TbxPointsPresident.ReadOnly = true;
                TbxPointsUSSenate.ReadOnly = true;
                TbxPointsUSCongress.ReadOnly = true;
                TbxPointsFederal.ReadOnly = true;
                TbxPointsGovernor.ReadOnly = true;
                TbxPointsStateWide.ReadOnly = true;
                TbxPointsStateSenate.ReadOnly = true;
                TbxPointsStateRep.ReadOnly = true;
                TbxPointsLocal.ReadOnly = true;
                TbxPointsExtraNonFederal.ReadOnly = true;
                TbxPointsNonFederal.ReadOnly = true;
                TbxPointsTotal.ReadOnly = true;
            }
            else if (StrFormulaType == "Separate")
            {
                TbxFederalPercent.ReadOnly = true;
                TbxStatePercent.ReadOnly = true;
            }
            else
            {
                //Nothing changes
            }
        }
        public override void VerifyParameters() { }
    }
}
