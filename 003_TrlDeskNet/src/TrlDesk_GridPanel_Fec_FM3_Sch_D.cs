/*
 * Turns invoice rows into Schedule D records of form type "SD10" or "SD9", holding the creditor's
 * name, address, description and period balances, and raises warnings on the disclosure card for
 * values that are missing or truncated. Create_Report runs Get_Invoices and then the summary grid
 * calculation. For each invoice row, Get_Invoices loads the row, skips some rows, works out the
 * per-invoice values into instance fields and calls ActionNew. ActionNew_SqlTable passes on to
 * ActionNew_SqlTable_Invoices only when formType is "SB17", and that method copies those fields
 * into sqlschd. PrepareTable and SpecifyAdditionalTables must run before Create_Report, because
 * sqlschd and sqldisclosurereport are dereferenced while rows are filled.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrailBlazer;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3_Sch_D : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Amounts for the invoice being processed. Get_Invoices sets them to zero for each row,
        /// FigureInvoiceNumbers fills them, and ActionNew_SqlTable_Invoices writes them to the
        /// Schedule D balance columns.
        /// </summary>
        decimal decBeginningPeriodBalance;
        decimal decIncurredThisPeriod;
        decimal decOutstandingCloseofPeriod;
        decimal decPaymentsThisPeriod;
        public ExtDesk_Layout layout;
        /// <summary>
        /// Chooses the fill routine in ActionNew_SqlTable and labels warnings. Get_Invoices sets it
        /// to "SB17" for each row it keeps, and ResetVariables clears it.
        /// </summary>
        string formType;
        /// <summary>
        /// City and state come from the payee record, or from the joined zip code table when the
        /// payee's own value is blank.
        /// </summary>
        string strCity;
        string strEntityType;
        string strName;
        string strState;
        string strTranID;
        string strZipCode;
        /// <summary>
        /// Candidate and committee values start empty and are cleared again for each invoice by
        /// ResetVariables, so one row's lookup does not carry over to the next.
        /// </summary>
        string strFecCandidateDistrict = "";
        string strFecCandidateID = "";
        string strFecCandidateName = "";
        string strFecCandidateOffice = "";
        string strFecCandidateState = "";
        string strFecCommitteeID = "";
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        /// <summary>
        /// Set by SpecifyAdditionalTables; its RecordID becomes SD_RptId on every Schedule D
        /// record.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        /// <summary>
        /// The base sqltable cast to the Schedule D table type by PrepareTable; PrepareGrid,
        /// PreparePanel and the fill routine all use it.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleD sqlschd;
        /// <summary>
        /// Sets up a summary grid with an include column and hides the New and Delete buttons, so
        /// records come from Get_Invoices rather than from user entry.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3_Sch_D(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
            ShowButtonNew = false;
            ShowButtonDelete = false;
            context.global.GetLogonCommittee();
        }
        public override int ActionNew_Edit()
        {
            int e = 0;
            return e;
        }
        public override void ActionNew_Panel()
        {
        }
        /// <summary>
        /// Only "SB17" has a fill routine; any other formType, including the empty value left by
        /// ResetVariables, fills nothing.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            switch (formType)
            {
                case "SB17":
                    ActionNew_SqlTable_Invoices(); break;
            }
        }
        /// <summary>
        /// Copies the per-invoice fields set by Get_Invoices into the current sqlschd record. It
        /// checks and truncates each text value, and each failed check adds a warning tagged with
        /// the form type chosen here.
        /// </summary>
        public void ActionNew_SqlTable_Invoices()
        {
            sqlschd.Include.Data = true;
            // Needs SpecifyAdditionalTables to have run first, otherwise sqldisclosurereport is
            // null here.
            sqlschd.SD_RptId.Data = sqldisclosurereport.RecordID;
            sqlschd.FormType.Text = "SD10";
            string formtype = sqlschd.FormType.Text;
            // SD9 is used when neither balance is positive. For example, a beginning balance of 0
            // and an end balance of -50 gives SD9 with an end balance of 50. This matches the
            // "SD9-INV" transaction ID that Get_Invoices builds from the same test.
            if (decOutstandingCloseofPeriod <= 0.00M && decBeginningPeriodBalance <= 0.00M)
            {
                sqlschd.FormType.Text = "SD9"; formtype = sqlschd.FormType.Text; 
                decOutstandingCloseofPeriod = decimal.Negate(decOutstandingCloseofPeriod);
            }
            // The filer ID comes from the logged-on committee master record, not from the invoice.
            sqlschd.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschd.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschd.EntityType.Text = strEntityType;
            // Every entity type except IND and CAN is filled as an organization, including an
            // empty one left after an unknown creditor type code.
            if (strEntityType != "IND" && strEntityType != "CAN")
            {
                if (FECData.sqlinvoicefor.sqlpayee.CompanyName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Error: Payee company name is required", FECData.sqlinvoicefor.sqlpayee);
                if (sqlschd.CreditorOrganizationName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee company name truncated", FECData.sqlinvoicefor.sqlpayee);
            }
            else
            {
                if (sqlschd.CreditorLastName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.LastName.Text))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee last name truncated", FECData.sqlinvoicefor.sqlpayee);

                if (sqlschd.CreditorFirstName.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.FirstName.Text))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee first name truncated", FECData.sqlinvoicefor.sqlpayee);
            }
            // Middle name, prefix and suffix are always written empty.
            sqlschd.CreditorMiddleName.Text = "";
            sqlschd.CreditorPrefix.Text = "";
            sqlschd.CreditorSuffix.Text = "";
            if (FECData.sqlinvoicefor.sqlpayee.Street.Text.Trim() == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee street missing", FECData.sqlinvoicefor.sqlpayee);
            // strCity and strState are checked here instead of the payee fields, so a value filled
            // from the zip code table avoids the warning.
            if (strCity.Trim() == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee City missing", FECData.sqlinvoicefor.sqlpayee);
            if (strState.Trim() == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee State missing", FECData.sqlinvoicefor.sqlpayee);
            if (sqlschd.CreditorStreet1.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee Street truncated", FECData.sqlinvoicefor.sqlpayee);
            if (sqlschd.CreditorStreet2.Assign_Truncate(FECData.sqlinvoicefor.sqlpayee.Street2.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee Street2 truncated", FECData.sqlinvoicefor.sqlpayee);
            if (sqlschd.CreditorCity.Assign_Truncate(strCity))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee city truncated", FECData.sqlinvoicefor.sqlpayee);
            if (sqlschd.CreditorState.Assign_Truncate(strState))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee state truncated", FECData.sqlinvoicefor.sqlpayee);
            // Zip codes longer than 5 characters have hyphens removed. Exactly 9 digits remain
            // stays, for example "12345-6789" becomes "123456789". Any other length over 5 falls
            // back to the first 5 characters of the raw text with a warning, for example
            // "12345-67" gives "12345". Input of 5 or fewer characters after stripping, such as
            // "12345-", is kept stripped.
            if (FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Length > 5)
            {
                strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text;
                strZipCode = strZipCode.Replace("-", "");
                if (strZipCode.Length > 9)
                {
                    strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Substring(0, 5);
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee ZIP truncated", FECData.sqlinvoicefor.sqlpayee);
                }
                else
                if (strZipCode.Length > 5)
                {
                    if (strZipCode.Length == 9)
                    {
                    }
                    else
                    {
                        strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text.Substring(0, 5);
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee ZIP truncated", FECData.sqlinvoicefor.sqlpayee);
                    }
                }
                else
                {
                }
            }
            else
            {
                // Codes of 5 characters or fewer are stored unchanged. A blank code or one shorter
                // than 5 only raises a warning.
                strZipCode = FECData.sqlinvoicefor.sqlpayee.ZipCode.Text;
                if (strZipCode.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee Zip Code missing", FECData.sqlinvoicefor.sqlpayee);
                else if (strZipCode.Length < 5)
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee ZIP is less than 5 digits in length", FECData.sqlinvoicefor.sqlpayee);
                else
                {
                }
            }
            sqlschd.CreditorZipCode.Text = strZipCode;
            // The invoice description is prefixed with "Invoice: " and ends with a trailing space
            // before truncation.
            string strDescription = "Invoice: " + FECData.sqlinvoicefor.Description.Text + " ";
            if (sqlschd.Description.Assign_Truncate(strDescription))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Warning: Payee Invoice Description truncated", FECData.sqlinvoicefor.sqlpayee);
            sqlschd.PeriodBeginBalance.Data = decBeginningPeriodBalance;
            sqlschd.IncurredThisPeriod.Data = decIncurredThisPeriod;
            sqlschd.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
            sqlschd.PeriodEndBalance.Data = decOutstandingCloseofPeriod;
            sqlschd.TransactionId.Text = strTranID;
        }
        /// <summary>
        /// Builds a display name whose order depends on the creditor type code. CAN, EMP and OTH
        /// use last and first name, falling back to company. ICV uses company, falling back to last
        /// and first. UCV picks company whenever its text is non-empty. Any other code adds a
        /// warning and appends nothing.
        /// </summary>
        public string BuildName()
        {
            var Name = new TrlDesk_Card_Disclosure_Line(context);
            switch (FECData.sqlinvoicefor.sqlpayee.CreditorTypeCode.Text)
            {
                case "CAN":
                case "EMP":
                case "OTH":
                    Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
                    Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
                    // The company name is only tried when last and first name produced nothing.
                    if (Name.ToString() == "") Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
                    break;
                case "ICV":
                    Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
                    if (Name.ToString() == "")
                    {
                        Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
                        Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
                    }
                    break;
                case "UCV":
                    if (FECData.sqlinvoicefor.sqlpayee.CompanyName.Text.Length > 0)
                        Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text, true);
                    else
                    {
                        Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.LastName.Text, true);
                        Name.Append_Name(FECData.sqlinvoicefor.sqlpayee.FirstName.Text, true);
                    }
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Payee type ID not set. Please verify payee id", FECData.sqlinvoicefor.sqlpayee); break;
            }
            return Name.ToString();
        }
        /// <summary>
        /// Fills all Schedule D records first, so the summary grid calculation that follows sees
        /// every row.
        /// </summary>
        public void Create_Report()
        {
            Get_Invoices();
            Datagridunit.PrepareSummaryGrid_Calculate();
        }
        /// <summary>
        /// Incurred is the original amount less deductions, and payments are non-memo expenditures
        /// less refunds; for example 500 original and 100 deducted give 400 incurred. Both balances
        /// are copied as stored.
        /// </summary>
        public void FigureInvoiceNumbers(int intInvoiceId)
        {
            decIncurredThisPeriod = FECData.sqlinvoicefor.OriginalAmountThisPeriod.Data - FECData.sqlinvoicefor.DeductionsThisPeriod.Data;
            decBeginningPeriodBalance = FECData.sqlinvoicefor.BalanceAtPeriodStart.Data;
            decPaymentsThisPeriod = FECData.sqlinvoicefor.NonMemoExpendituresThisPeriod.Data - FECData.sqlinvoicefor.ExpenditureRefundsThisPeriod.Data;
            decOutstandingCloseofPeriod = FECData.sqlinvoicefor.BalanceAtPeriodEnd.Data;
        }
        /// <summary>
        /// Goes through every loaded invoice row in order, reporting progress for each one. Rows
        /// that pass the filters and have a non-zero end or beginning balance each produce one
        /// Schedule D record through ActionNew.
        /// </summary>
        public void Get_Invoices()
        {
            if (FECData.sqlinvoicefor.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Schedule D", FECData.sqlinvoicefor.dtable.Rows.Count);
                for (int Count = 0; Count < FECData.sqlinvoicefor.dtable.Rows.Count; Count++)
                {
                    // ResetVariables clears only the string fields, so the four amounts are zeroed
                    // separately on the next lines.
                    ResetVariables();
                    formDisclosure.GetProgress_Current();
                    decBeginningPeriodBalance = 0.00M;
                    decIncurredThisPeriod = 0.00M;
                    decPaymentsThisPeriod = 0.00M;
                    decOutstandingCloseofPeriod = 0.00M;
                    // Loads row Count into the sqlinvoicefor and sqlpayee fields read below.
                    FECData.sqlinvoicefor.GetData(Count);
                    // Invoices dated after the period end are passed over without any record.
                    if (FECData.sqlinvoicefor.InvoiceDate.Data > FECData.dtEndingPeriod) { }
                    else
                    {
                        // A paid invoice with a zero original amount is skipped, and so is any
                        // returned check.
                        if (FECData.sqlinvoicefor.OriginalAmount.Data == 0.00M)
                            if (FECData.sqlinvoicefor.Paid.Data) continue;
                        if (FECData.sqlinvoicefor.ReturnedCheck.Data)
                            continue;
                        if (FECData.sqlinvoicefor.sqlpayee.City.Text.Trim() == "") strCity = FECData.sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
                        else strCity = FECData.sqlinvoicefor.sqlpayee.City.Text;
                        if (FECData.sqlinvoicefor.sqlpayee.State.Text.Trim() == "") strState = FECData.sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
                        else strState = FECData.sqlinvoicefor.sqlpayee.State.Text;
                        // Set before BuildName so that its warnings and the later
                        // ActionNew_SqlTable dispatch both see "SB17".
                        formType = "SB17";
                        strName = BuildName();
                        FigureInvoiceNumbers(FECData.sqlinvoicefor.InvoiceId.Data);
                        strTranID = "SD10-INV" + FECData.sqlinvoicefor.InvoiceId.Data.ToString();
                        // Uses the same test as ActionNew_SqlTable_Invoices, so the transaction ID
                        // prefix always matches the SD9 or SD10 form type given to the record.
                        if (decOutstandingCloseofPeriod <= 0.00M && decBeginningPeriodBalance <= 0.00M)
                            strTranID = "SD9-INV" + FECData.sqlinvoicefor.InvoiceId.Data.ToString();
                        // An explicit entity type code on the payee wins. Otherwise CAN maps to
                        // CAN, ICV and UCV to ORG, and OTH and EMP to IND. Any other code adds a
                        // warning and leaves the type empty.
                        if (FECData.sqlinvoicefor.sqlpayee.EntityTypeCode.Text == "")
                        {
                            switch (FECData.sqlinvoicefor.sqlpayee.CreditorTypeCode.Text)
                            {
                                case "CAN":
                                    strEntityType = "CAN"; break;
                                case "ICV":
                                case "UCV":
                                    strEntityType = "ORG"; break;
                                case "OTH":
                                case "EMP":
                                    strEntityType = "IND"; break;
                                default:
                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set\nPlease verify Payee", FECData.sqlinvoicefor.sqlpayee); break;
                            }
                        }
                        else strEntityType = FECData.sqlinvoicefor.sqlpayee.EntityTypeCode.Text;
                        // A non-zero end balance is tested first; only when it is zero does a
                        // non-zero beginning balance still produce a record. When both are zero
                        // nothing is written.
                        if (decOutstandingCloseofPeriod != 0.00M)
                        {
                            if (FECData.sqlinvoicefor.CandidateXId.Data > 0)
                            {
                                // The office type and details are then read from sqlcandidate
                                // after this lookup by candidate ID.
                                strFecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlinvoicefor.CandidateXId.Data);
                                if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "H" ||
                                    FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "S" ||
                                    FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "P")
                                {
                                    strFecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    strFecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                                    strFecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                    strFecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                                    strFecCommitteeID = FECData.sqlinvoicefor.sqlpayee.PayeeFilerId.Text;
                                }
                                else if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "C")
                                {
                                    strFecCandidateName = "";
                                    strFecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                                    strFecCandidateID = "";
                                }
                                else if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "O")
                                {
                                    strFecCandidateID = "";
                                }
                            }
                            // Comes after all per-invoice fields are set, because
                            // ActionNew_SqlTable_Invoices reads them when the new record is
                            // filled.
                            ActionNew();
                        }
                        else if (decBeginningPeriodBalance != 0.00M)
                        {
                            if (FECData.sqlinvoicefor.CandidateXId.Data > 0)
                            {
                                strFecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlinvoicefor.CandidateXId.Data);
                                if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "H" ||
                                    FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "S" ||
                                    FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "P")
                                {
                                    strFecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    strFecCandidateName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                                    strFecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                    strFecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                                    strFecCommitteeID = FECData.sqlinvoicefor.sqlpayee.PayeeFilerId.Text;
                                }
                                else if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "C")
                                {
                                    strFecCandidateName = "";
                                    strFecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                                    strFecCandidateID = "";
                                }
                                else if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text == "O")
                                {
                                    strFecCandidateID = "";
                                }
                            }
                            ActionNew();
                        }
                        else { }
                    }
                }
            }
        }
        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_D(sqlschd);
        }
        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;
            // The panel is built on the form type and transaction ID fields of sqlschd, so
            // PrepareTable must already have set sqlschd.
            var PanelText = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschd.FormType, sqlschd.TransactionId);
            layout.CtrlsCurrent.Add(PanelText);
            SetPanelWidth(250);
        }
        /// <summary>
        /// The cast fails if the base table is not a Schedule D table.
        /// </summary>
        public override void PrepareTable() { sqlschd = (TrlCore_SqlTable_FEC_ScheduleD)sqltable; }
        /// <summary>
        /// Clears every per-invoice string, so values such as the entity type or a candidate ID
        /// from one invoice cannot leak into the next.
        /// </summary>
        public void ResetVariables()
        {
            formType = "";
            strEntityType = "";
            strCity = "";
            strState = "";
            strZipCode = "";
            strFecCommitteeID = "";
            strFecCandidateID = "";
            strFecCandidateName = "";
            strFecCandidateOffice = "";
            strFecCandidateState = "";
            strFecCandidateDistrict = "";
            strTranID = "";
        }
        /// <summary>
        /// Stores the report record whose ID is linked to each Schedule D record; call it before
        /// Create_Report.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
