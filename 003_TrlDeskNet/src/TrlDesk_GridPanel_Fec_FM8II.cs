using TrlCore;
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;

namespace TrlDeskNet
{
    /// <summary>
    /// TrlDesk_GridPanel_Fec_FM8II: Part II of the FEC debt settlement plan, one row per creditor
    /// the committee negotiated a settlement with. Rows are added only through GetCompactData,
    /// which asks for the settlement terms of the creditor described by F8Desc.
    /// </summary>
    public class TrlDesk_GridPanel_Fec_FM8II : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;

        public TrlDesk_Card_Disclosure_Data_FEC FECData;

        public TrlDesk_Card_Disclosure_FEC formDisclosure;

        public TrlDesk_Compact_DebtSettlementII formDS_2;

        public TrlDesk_Compact_Disclosure_FEC formCompact;

        public TrlCore_F8Desc F8Desc;

        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;

        public TrlCore_SqlTable_FEC_Form8II sqlFM8II;

        /// <summary>
        /// The amount the creditor agreed to accept on the last row added by GetCompactData.
        /// </summary>
        public decimal AmountPaid { get; set; }

        ExtDesk_Button ctlSave { get; set; }

        ExtDesk_TextBox ctlTextBox1 { get; set; }

        public TrlDesk_GridPanel_Fec_FM8II(TrlCore_Context context)
            : base(context)
        {
            F8Desc = new TrlCore_F8Desc(context);
            DeleteMessage = "No message should show up";
            // Rows are added only by GetCompactData, so the New and Delete buttons are hidden.
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
        }

        /// <summary>
        /// ActionNew_SqlTable: builds the row from the creditor in F8Desc and the answers given in
        /// formDS_2.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            string strOriginal = "*;|@$,";
            string strTranCode = "";

            sqlFM8II.Include.Data = true;
            sqlFM8II.F8II_RptId.Data = sqldisclosurereport.RecordID;
            sqlFM8II.newF8II_01_oldF8II_01.Text = "F82";
            sqlFM8II.newF8II_02_oldF8II_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlFM8II.newF8II_03_oldF8II_29.Text = F8Desc.strTranId;
            sqlFM8II.newF8II_04_oldUnusedd.Text = F8Desc.strEntityTypeCode;
            sqlFM8II.newUnusedd_oldF8II_04.Assign_Truncate(F8Desc.strName);
            sqlFM8II.newF8II_05_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlName.Text);
            sqlFM8II.newF8II_06_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlNameLast.Text);
            sqlFM8II.newF8II_07_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlNameFirst.Text);
            sqlFM8II.newF8II_08_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlNameMiddle.Text);
            sqlFM8II.newF8II_09_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlNamePrefix.Text);
            sqlFM8II.newF8II_10_oldF8II_04_derived.Assign_Truncate(formDS_2.ctlNameSuffix.Text);

            sqlFM8II.newF8II_11_oldF8II_05.Assign_Truncate(formDS_2.ctlStreet.Text);
            sqlFM8II.newF8II_12_oldF8II_06.Assign_Truncate(formDS_2.ctlStreet2.Text);
            sqlFM8II.newF8II_13_oldF8II_07.Assign_Truncate(formDS_2.ctlcity.Text);
            sqlFM8II.newF8II_14_oldF8II_08.Assign_Truncate(formDS_2.ctlstate.Text);
            sqlFM8II.newF8II_15_oldF8II_09.Assign_Truncate(formDS_2.ctlzip.Text);

            sqlFM8II.newF8II_16_oldF8II_10.Data = formDS_2.ctlDateIncurred.Value;

            // The owed amount is shown as currency in the dialog, so the symbols are trimmed before
            // parsing, as in Part III.
            formDS_2.ctlAmountOwed.Text = formDS_2.ctlAmountOwed.Text.Trim(strOriginal.ToCharArray());
            formDS_2.ctlAmountOwed.Text = formDS_2.ctlAmountOwed.Text.Trim();
            sqlFM8II.newF8II_17_oldF8II_11.Data = Decimal.Parse(formDS_2.ctlAmountOwed.Text);
            sqlFM8II.newF8II_18_oldF8II_12.Data = formDS_2.ctlAmountOffered.Data;
            AmountPaid = formDS_2.ctlAmountOffered.Data;

            sqlFM8II.newF8II_19_oldF8II_03.Text = F8Desc.strCreditorCode;

            sqlFM8II.newF8II_20_oldF8II_13.Assign_Truncate(formDS_2.ctlDebtDetails.Text);
            sqlFM8II.newF8II_21_oldF8II_14.Assign_Truncate(formDS_2.ctlPaymentPlan.Text);
            sqlFM8II.newF8II_22_oldF8II_15.Assign_Truncate(formDS_2.ctlCollection.Text);
            if (formDS_2.ctlCompareCollection.Checked)
                sqlFM8II.newF8II_23_oldF8II_16.Text = "Y";
            else
                sqlFM8II.newF8II_23_oldF8II_16.Text = "N";
            sqlFM8II.newF8II_24_oldF8II_17.Assign_Truncate(formDS_2.ctlCollectionDifferences.Text);
            if (formDS_2.ctlCompareTerms.Checked)
                sqlFM8II.newF8II_25_oldF8II_18.Text = "Y";
            else
                sqlFM8II.newF8II_25_oldF8II_18.Text = "N";
            sqlFM8II.newF8II_26_oldF8II_19.Assign_Truncate(formDS_2.ctlTermDifferences.Text);

            // Candidate creditors get the committee's candidate id, name, office, state and
            // district; committee creditors get their filer id; any other entity type neither.
            if (F8Desc.strEntityTypeCode == "CAN")
            {
                sqlFM8II.newF8II_28_oldF8II_21.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                sqlFM8II.newUnusedd_oldF8II_22.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateName.Text);

                string strPre = "";
                string strF = "";
                string strM = "";
                string strL = "";
                string strSuf = "";
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strPre, ref strF, ref strM, ref strL, ref strSuf);
                sqlFM8II.newF8II_29_oldF8II_22_derived.Assign_Truncate(strL);
                sqlFM8II.newF8II_30_oldF8II_22_derived.Assign_Truncate(strF);
                sqlFM8II.newF8II_31_oldF8II_22_derived.Assign_Truncate(strM);
                sqlFM8II.newF8II_32_oldF8II_22_derived.Assign_Truncate(strPre);
                sqlFM8II.newF8II_33_oldF8II_22_derived.Assign_Truncate(strSuf);

                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: strTranCode = "P";
                        break;
                    case 10519: strTranCode = "H";
                        break;
                    case 10518: strTranCode = "S";
                        break;
                }
                sqlFM8II.newF8II_34_oldF8II_23.Text = strTranCode;
                sqlFM8II.newF8II_35_oldF8II_24.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlFM8II.newF8II_36_oldF8II_25.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else if (F8Desc.strEntityTypeCode == "CCM"
                  || F8Desc.strEntityTypeCode == "COM"
                  || F8Desc.strEntityTypeCode == "PAC"
                  || F8Desc.strEntityTypeCode == "PTY")
            {
                sqlFM8II.newF8II_27_oldF8II_20.Text = F8Desc.strFilerId;
            }

            // The creditor's signature.
            string strSignature = formDS_2.ctlCreditorSignatureFirstName.Text + " " + formDS_2.ctlCreditorSignatureMiddleName.Text + " " + formDS_2.ctlCreditorSignatureLastName.Text;
            sqlFM8II.newUnusedd_oldF8II_26.Assign_Truncate(strSignature.Replace("  ", " ").Trim());
            sqlFM8II.newF8II_37_oldF8II_26_derived.Assign_Truncate(formDS_2.ctlCreditorSignatureLastName.Text);
            sqlFM8II.newF8II_38_oldF8II_26_derived.Assign_Truncate(formDS_2.ctlCreditorSignatureFirstName.Text);
            sqlFM8II.newF8II_39_oldF8II_26_derived.Assign_Truncate(formDS_2.ctlCreditorSignatureMiddleName.Text);
            sqlFM8II.newF8II_42_oldF8II_27.Data = formDS_2.ctlSignatureDate.Value;
        }

        public void Create_Report()
        {
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// GetCompactData: asks for the settlement of the creditor in f8Desc and adds its row;
        /// AmountPaid then holds what the creditor agreed to accept.
        /// </summary>
        public void GetCompactData(TrlCore_F8Desc f8Desc)
        {
            F8Desc = f8Desc;
            AmountPaid = 0;
            // A new dialog is created on each call, so answers for an earlier creditor do not
            // carry over. It is modal, so base.ActionNew runs only after it closes.
            formDS_2 = new TrlDesk_Compact_DebtSettlementII(context, this);
            formDS_2.F8Desc = f8Desc;
            formDS_2.LaunchAsModalDialog();
            base.ActionNew();
        }

        /// <summary>
        /// PrepareGrid
        /// </summary>
        public override void PrepareGrid()
        {
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlFM8II.F8II_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.F8II_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_01_oldF8II_01, "Form Type", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_02_oldF8II_02, "Filer Fec Committee Id", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_03_oldF8II_29, "Tran Id", 90);
            // Columns up to the transaction id stay fixed while the rest scroll.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_04_oldUnusedd, "Entity Type", 30);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_05_oldF8II_04_derived, "Creditor Organization", 100);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_06_oldF8II_04_derived, "Creditor Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_07_oldF8II_04_derived, "Creditor First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_08_oldF8II_04_derived, "Creditor MiddleName", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_09_oldF8II_04_derived, "Creditor Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_10_oldF8II_04_derived, "Creditor Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_11_oldF8II_05, "Street 1", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_12_oldF8II_06, "Street 2", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_13_oldF8II_07, "City", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_14_oldF8II_08, "State", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_15_oldF8II_09, "Zip", 70);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_16_oldF8II_10, "Date Incurred", 60);
            Datagridunit.CreateTextBoxColumn_Format2(sqlFM8II.newF8II_17_oldF8II_11, "Amount Owed", 80);
            // Each call follows the amount column it applies to.
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlFM8II.newF8II_18_oldF8II_12, "Amount Creditor Agreed to Accept", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_19_oldF8II_03, "Creditor Code", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_20_oldF8II_13, "Terms of Initial Extension of Credit", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_21_oldF8II_14, "Efforts Made to Pay", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_22_oldF8II_15, "Steps Taken by Creditor", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_23_oldF8II_16, "Similar Collection Efforts", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_24_oldF8II_17, "Collection Differences", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_25_oldF8II_18, "Comparable Terms", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_26_oldF8II_19, "Term Differences", 120);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_27_oldF8II_20, "Fec Committee Id", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_28_oldF8II_21, "Fec Candidate Id", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_29_oldF8II_22_derived, "Creditor Candidate Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_30_oldF8II_22_derived, "Creditor Candidate First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_31_oldF8II_22_derived, "Creditor Candidate MiddleName", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_32_oldF8II_22_derived, "Creditor Candidate Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_33_oldF8II_22_derived, "Creditor Candidate Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_34_oldF8II_23, "Candidate Office", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_35_oldF8II_24, "Candidate State", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_36_oldF8II_25, "Candidate District", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_37_oldF8II_26_derived, "Creditor Signature Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_38_oldF8II_26_derived, "Creditor Signature First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_39_oldF8II_26_derived, "Creditor Signature MiddleName", 50);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newF8II_42_oldF8II_27, "Date Signed", 60);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newUnusedd_oldF8II_04, "Name", 100);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newUnusedd_oldF8II_22, "Candidate Name", 100);
            Datagridunit.CreateTextBoxColumn(sqlFM8II.newUnusedd_oldF8II_26, "Creditor Signature", 100);
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// PreparePanel
        /// </summary>
        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;
            layout.x += 8;
            layout.y += 10;
            layout.OpenColumn();
            layout.y += 5;
            layout.OpenGroup("FEC Report Text");
            layout.y += 5;
            ctlTextBox1 = layout.CreateTextBox("Text id", 100, 400);
            layout.x += 140;
            layout.y += 3;
            // Saving text is handled by the disclosure card, so formDisclosure must be set before
            // PreparePanel runs.
            ctlSave = layout.CreateButton("Save Text", formDisclosure.OnClick_SaveFORMText);
            layout.CloseGroup();
            layout.CloseColumn();
        }

        /// <summary>
        /// PrepareTable
        /// </summary>
        public override void PrepareTable()
        {
            // sqltable must be a TrlCore_SqlTable_FEC_Form8II, or this cast throws.
            sqlFM8II = (TrlCore_SqlTable_FEC_Form8II)sqltable;
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Must be set before any row is added, because ActionNew_SqlTable stamps each row with
            // this report's record id.
            sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
