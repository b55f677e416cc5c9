/*
 * Builds the second step of a precinct list report as an info panel. The constructor stores the
 * voter table and fixes the window id and preference version. PrepareControls then lays out a
 * report title box and a row-label choice. Each row-label item pairs a label from the context's
 * global labels with the matching home-address column of the voter table, so the voter table must
 * be passed in before controls are prepared. Validation always returns OK and VerifyParameters
 * does nothing, so no input is rejected here.
 */
using System;
using System.Collections.Generic;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_Precinct_Group_Step2 : TrlDesk_Panel_Info
    {
        public ExtCore_ArrayList ArrayCtlObjectandSqlTable;

        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintContribution;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlPrintNote;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_ComboBox ctlRowLabel;
        public ExtDesk_TextBox ctlTitle;

        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Compact_Report_Precinct_Group_Step2(TrlCore_Context context,
                                          Control controlOwner,
                                          TrlCore_SqlTable_Voter sqlvoter)
            : base(context, controlOwner)
        {
            // Created with the panel's context and left empty by the code here.
            this.ArrayCtlObjectandSqlTable = new ExtCore_ArrayList(context);

            this.WindowId = 51837;
            this.WindowPreferenceVersion = 1;
            this.sqlvoter = sqlvoter;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // The window caption and the default title both follow the configured precinct-code
            // label, so renaming that label renames the report.
            this.Text = this.context.globalLabel.Address_PrecinctCode.Label + " List";

            layout.OpenSection();
            this.ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
            this.ctlTitle.Text = this.context.globalLabel.Address_PrecinctCode.Label + " List";
            layout.CloseSection();

            layout.OpenSection();
            this.ctlRowLabel = layout.CreateComboBox("Row Label", 200, 200);
            // Each entry keeps the visible label with the address column object as its value, so
            // code reading the selection gets the column to group by rather than text.
            this.ctlRowLabel.Add(this.context.globalLabel.General_Zip.Label, this.sqlvoter.sqladdressHome.ZipCode);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_CD.Label, this.sqlvoter.sqladdressHome.CD);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_County.Label, this.sqlvoter.sqladdressHome.County);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_LD.Label, this.sqlvoter.sqladdressHome.LD);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_PrecinctName.Label, this.sqlvoter.sqladdressHome.PrecinctName);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_Ward.Label, this.sqlvoter.sqladdressHome.VoterWardCode);
            this.ctlRowLabel.Add(this.context.globalLabel.Address_PrecinctCode.Label, this.sqlvoter.sqladdressHome.PrecinctCode);

            // Selects by text, so the default relies on the precinct-code label matching the text
            // given to the last Add call above.
            this.ctlRowLabel.SetIndex_Text(context.globalLabel.Address_PrecinctCode.Label);
            layout.CloseSection();
        }
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }
        public override void VerifyParameters() { }
    }
}
