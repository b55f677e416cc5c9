/*
 * Builds debt rows and summary totals from two sources: invoice balances grouped by payee, and
 * loan balances at period end. Create_Report drives the run. GetDebtInvoices and GetDebtLoans walk
 * their tables and call Find_Payee or Find_Lender to load a fresh F8Desc per payee run or per
 * loan. For each positive balance they ask the user whether the debt belongs to part 2. A Yes
 * hands F8Desc to form8II and adds to the part-2 totals; a No opens formDS_3 as a modal dialog and
 * then calls base.ActionNew, whose override ActionNew_SqlTable copies formDS_3's fields and the
 * current F8Desc into sqlFM8III. PrepareTable and SpecifyAdditionalTables must supply sqlFM8III
 * and sqldisclosurereport before rows are added.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using Drawing = System.Drawing;
using static ExtCore.ExtCore_Debug;



namespace TrlDeskNet {
public class TrlDesk_GridPanel_Fec_FM8III : TrlDesk_GridPanel
{
/// <summary>
/// Sum of form8II.AmountPaid over every debt the user placed in part 2; Create_Report copies it to
/// F8Desc.decPaymentPart2Total.
/// </summary>
decimal decTotalAmountPaidPart2;

ExtDesk_Button   ctlSave;

public  ExtDesk_Layout      layout;
/// <summary>
/// Holds the invoice rows (sqlinvoicefor with its payee) and loan rows (sqlloan with its lender)
/// that GetDebtInvoices and GetDebtLoans walk.
/// </summary>
public  TrlDesk_Card_Disclosure_Data_FEC FECData;
/// <summary>
/// Receives progress updates and missing-code warnings, and supplies the Save Text click handler
/// wired in PreparePanel.
/// </summary>
public  TrlDesk_Card_Disclosure_FEC   formDisclosure;

/// <summary>
/// Replaced with a new dialog for each debt answered No; ActionNew_SqlTable reads the creditor,
/// address, date and amounts entered there.
/// </summary>
public  TrlDesk_Compact_DebtSettlementIII  formDS_3;
public  TrlDesk_Compact_Disclosure_FEC   formCompact;

ExtDesk_TextBox   ctlTextBox1;

/// <summary>
/// Replaced by every Find_Payee and Find_Lender call, so after Create_Report's walks it holds the
/// last creditor's details plus the totals copied in.
/// </summary>
public  TrlCore_F8Desc   F8Desc;

/// <summary>
/// form8 gets the whole-report totals once, while form8II gets each part-2 creditor's F8Desc and
/// reports back an AmountPaid.
/// </summary>
public  TrlDesk_GridPanel_Fec_FM8   form8;
public  TrlDesk_GridPanel_Fec_FM8II   form8II;

public  TrlCore_SqlTable_FEC_Disclosure_Report   sqldisclosurereport;


public  TrlCore_SqlTable_FEC_Form8III   sqlFM8III;



/// <summary>
/// These totals count every positive balance whatever the user answers, while the Part2 pair counts
/// only Yes answers; all start at zero and are only ever added to.
/// </summary>
decimal decTotalDebt = 0;
decimal decTotalDebtPart2 = 0;

int intCreditorCount = 0;
int intCreditorCountPart2 = 0;


/* ----------------------------------------------------------------- */
public   TrlDesk_GridPanel_Fec_FM8III(TrlCore_Context context) : base(context)
{
// Initial F8Desc; if no creditor is found, Create_Report hands this one to form8 carrying only the
// totals.
F8Desc = new TrlCore_F8Desc(context);

DeleteMessage = "No message should show up";

ShowSummaryGrid         = true;
ShowIncludeColumn       = true;

// The New and Delete buttons are hidden; the debt walks call base.ActionNew themselves after each
// No answer.
ShowButtonNew           = false;
ShowButtonDelete        = false;
}


/* ---------------------------------------------------------- */
public override void ActionNew_SqlTable()
{
// Characters stripped from both ends of the amount text before parsing, e.g. "$1,250.00" loses its
// leading "$" to give "1,250.00", which Decimal.Parse accepts under a culture that groups
// thousands with commas; separators inside the number stay.
string strOriginal = "*;|@$,";
string strTranCode = "";

// The new row starts included and is linked to the record of the report table given in
// SpecifyAdditionalTables.
sqlFM8III.Include.Data = true;

sqlFM8III.F8III_RptId.Data =  sqldisclosurereport.RecordID;

sqlFM8III.newF8III_01_oldF8III_01.Text = "F83";

sqlFM8III.newF8III_02_oldF8III_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

// Creditor code and entity type come from F8Desc as filled for the debt just answered No; names
// and address come from what the user entered in formDS_3.
sqlFM8III.newF8III_19_oldF8III_03.Text = F8Desc.strCreditorCode;
// This column also receives the first name, the same value as the first-name column below.
sqlFM8III.newUnuseddd_oldF8III_04.Text = formDS_3.ctlFirstName.Text;


sqlFM8III.newF8III_04_oldUnuseddd.Text          =  F8Desc.strEntityTypeCode;
sqlFM8III.newF8III_05_oldF8III_04_derived.Text  =  formDS_3.ctlOrganizationName.Text;
sqlFM8III.newF8III_06_oldF8III_04_derived.Text  =  formDS_3.ctlLastName.Text;
sqlFM8III.newF8III_07_oldF8III_04_derived.Text  =  formDS_3.ctlFirstName.Text;
sqlFM8III.newF8III_08_oldF8III_04_derived.Text  =  formDS_3.ctlMiddleName.Text;
sqlFM8III.newF8III_09_oldF8III_04_derived.Text  =  formDS_3.ctlTitle.Text;
sqlFM8III.newF8III_10_oldF8III_04_derived.Text  =  formDS_3.ctlSuffix.Text;

sqlFM8III.newF8III_11_oldF8III_05.Text = formDS_3.ctlStreet.Text;
sqlFM8III.newF8III_12_oldF8III_06.Text = formDS_3.ctlStreet2.Text;
sqlFM8III.newF8III_13_oldF8III_07.Text = formDS_3.ctlCity.Text;
sqlFM8III.newF8III_14_oldF8III_08.Text = formDS_3.ctlState.Text;
sqlFM8III.newF8III_15_oldF8III_09.Text = formDS_3.ctlZip.Text;

// The checkbox becomes a one-letter flag: "Y" when checked, otherwise "N".
if(formDS_3.ctlDisputed.Checked)
    sqlFM8III.newF8III_20_oldF8III_10.Text  =  "Y";
else
    sqlFM8III.newF8III_20_oldF8III_10.Text  =  "N";



sqlFM8III.newF8III_16_oldF8III_11.Data = formDS_3.ctlDateIncurred.Value;

// The cleaned text is written back into the dialog's control before parsing; an empty or
// non-numeric remainder makes Decimal.Parse throw a FormatException, and no later fields are set.
formDS_3.ctlAmountOwed.Text = formDS_3.ctlAmountOwed.Text.Trim(strOriginal.ToCharArray());
formDS_3.ctlAmountOwed.Text = formDS_3.ctlAmountOwed.Text.Trim();
sqlFM8III.newF8III_17_oldF8III_12.Data = Decimal.Parse(formDS_3.ctlAmountOwed.Text);

formDS_3.ctlAmountOffered.Text = formDS_3.ctlAmountOffered.Text.Trim(strOriginal.ToCharArray());
formDS_3.ctlAmountOffered.Text = formDS_3.ctlAmountOffered.Text.Trim();
sqlFM8III.newF8III_18_oldF8III_13.Data = Decimal.Parse(formDS_3.ctlAmountOffered.Text);



// Only "CAN" fills the candidate columns, the four committee-like codes fill only the committee
// id, and any other code leaves both groups untouched.
if(F8Desc.strEntityTypeCode == "CAN")
    {
    sqlFM8III.newF8III_22_oldF8III_15.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
    sqlFM8III.newUnuseddd_oldF8III_16.Text = context.global.sqlcommitteeMaster.CandidateName.Text;

    // Looks up the candidate's contact record by CandidateContactId, selecting only the five name
    // columns.
    TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context); 

    sqlvoter.SelectColumn(sqlvoter.FirstName);
    sqlvoter.SelectColumn(sqlvoter.LastName);
    sqlvoter.SelectColumn(sqlvoter.MiddleName);
    sqlvoter.SelectColumn(sqlvoter.Title);
    sqlvoter.SelectColumn(sqlvoter.Suffix);

    sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data.ToString();
    sqlvoter.Conditional = true;

    int intRows = sqlvoter.SqlRead();

    // When SqlRead returns zero, the name columns are copied from sqlvoter's fields; otherwise the
    // committee's candidate name string is split by ExtractNameParts and each part stored through
    // Assign_Truncate.
    if(intRows == 0)
        {
        sqlFM8III.newF8III_23_oldF8III_16_derived.Text =  sqlvoter.LastName.Text;
        sqlFM8III.newF8III_24_oldF8III_16_derived.Text =  sqlvoter.FirstName.Text;
        sqlFM8III.newF8III_25_oldF8III_16_derived.Text =  sqlvoter.MiddleName.Text;
        sqlFM8III.newF8III_26_oldF8III_16_derived.Text =  sqlvoter.Title.Text;
        sqlFM8III.newF8III_27_oldF8III_16_derived.Text =  sqlvoter.Suffix.Text;
        }
    else
        {
        // The parts start empty, so any part ExtractNameParts leaves untouched is stored as an
        // empty string.
        string strPre, strF, strM, strL, strSuf;

        strPre = "";
        strF = "";
        strM = "";
        strL = "";
        strSuf = "";

        ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strPre, ref strF, ref strM, ref strL, ref strSuf);

        sqlFM8III.newF8III_23_oldF8III_16_derived.Assign_Truncate(strL);
        sqlFM8III.newF8III_24_oldF8III_16_derived.Assign_Truncate(strF);
        sqlFM8III.newF8III_25_oldF8III_16_derived.Assign_Truncate(strM);
        sqlFM8III.newF8III_26_oldF8III_16_derived.Assign_Truncate(strPre);
        sqlFM8III.newF8III_27_oldF8III_16_derived.Assign_Truncate(strSuf);
        }

    // Maps the office code to one letter; a value not listed leaves strTranCode empty, so the
    // office column is stored as "".
    switch(context.global.sqlcommitteeMaster.OfficeSought.Data)
       {
       case 10526 : strTranCode = "P";
                    break;
       case 10519 : strTranCode = "H";
                    break;
       case 10518 : strTranCode = "S";
                    break;
       }

    sqlFM8III.newF8III_28_oldF8III_17.Text = strTranCode;
    sqlFM8III.newF8III_29_oldF8III_18.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;


    // The district is parsed only when there is text, leaving the column unset otherwise;
    // non-numeric text makes Int32.Parse throw.
    if(context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
        sqlFM8III.newF8III_30_oldF8III_19.Data =  Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
    }
else if(  F8Desc.strEntityTypeCode == "CCM"
       || F8Desc.strEntityTypeCode == "COM"
       || F8Desc.strEntityTypeCode == "PAC"
       || F8Desc.strEntityTypeCode == "PTY")
    {
    sqlFM8III.newF8III_21_oldF8III_14.Text = F8Desc.strFilerId;
    }



// Stores the transaction id built by Find_Payee or Find_Lender, such as "F8-P5I9" for payee 5 and
// invoice 9.
sqlFM8III.newF8III_03_oldF8III_21.Text  =  F8Desc.strTranId;
}

/* ---------------------------------------------------------- */
public void Create_Report()
{
// Invoices run before loans, so invoice creditors are asked about first; both walks add to the
// same totals fields.
GetDebtInvoices();
GetDebtLoans();

// The totals are copied onto whichever F8Desc the last Find_Payee or Find_Lender call created, or
// onto the constructor's if neither ran.
F8Desc.decDebtTotal       = decTotalDebt;
F8Desc.intCreditorCount   = intCreditorCount;

F8Desc.intCreditorCountPart2  = intCreditorCountPart2;
F8Desc.decDebtPart2Total      = decTotalDebtPart2;
F8Desc.decPaymentPart2Total   = decTotalAmountPaidPart2;

form8.GetCompactData(F8Desc);

// Recalculates the summary grid only after both walks and their dialogs have finished.
Datagridunit.PrepareSummaryGrid_Calculate();
}




/* ---------------------------------------------------------- */
public void Find_Lender()
{
// A new F8Desc for each lender, so no field carries over from the previous creditor; a reference
// already handed to formDS_3 keeps the old object.
F8Desc = new TrlCore_F8Desc(context);

TrlDesk_Card_Disclosure_Line line = new  TrlDesk_Card_Disclosure_Line(context);

// An empty company name means a person: the line gets the last name, then the first name;
// otherwise it gets only the company name.
if(FECData.sqlloan.sqllender.CompanyName.Text == "")
{
F8Desc.strFirstName       =  FECData.sqlloan.sqllender.FirstName.Text;
F8Desc.strLastName        =  FECData.sqlloan.sqllender.LastName.Text;

line.Append_Name(F8Desc.strLastName, true);
line.Append_Name(F8Desc.strFirstName, true);
}
else
{
F8Desc.strCompanyName     =  FECData.sqlloan.sqllender.CompanyName.Text;

line.Append_Name(F8Desc.strCompanyName, true);
}


line.Trim();

// Joins the lender and loan ids, e.g. lender 12 and loan 34 give "F8-L12L34", so each loan row
// gets its own id.
F8Desc.strTranId              =  "F8-L" + FECData.sqlloan.sqllender.LenderId.Data.ToString() 
                              + "L" + FECData.sqlloan.LoanId.Data.ToString();

F8Desc.strFilerId             =  FECData.sqlloan.sqllender.EntityFilerId.Text;

F8Desc.strCreditorCode        =  FECData.sqlloan.sqllender.CreditorTypeCode.Text;

// A missing code only adds a warning to formDisclosure; processing continues with the empty code,
// which ActionNew_SqlTable then stores.
if(F8Desc.strCreditorCode == "")
    formDisclosure.AddWarning(GetSourceLoc(), "", "Error: Creditor Type Code not set\nPlease verify Lender id. " + 
                              FECData.sqlloan.sqllender.LenderId.Data.ToString());

F8Desc.strEntityTypeCode      =  FECData.sqlloan.sqllender.EntityTypeCode.Text;

if(F8Desc.strEntityTypeCode == "")
    formDisclosure.AddWarning(GetSourceLoc(), "", "Error: Entity Type Code not set\nPlease verify Lender id. " + 
                              FECData.sqlloan.sqllender.LenderId.Data.ToString());

F8Desc.strName                =  line.ToString();

F8Desc.strStreet              =  FECData.sqlloan.sqllender.Street.Text;
F8Desc.strStreet2             =  FECData.sqlloan.sqllender.Street2.Text;

// City and state come from the lender's zip lookup, and only when a zip exists; with no zip they
// keep whatever the new F8Desc starts with.
if (FECData.sqlloan.sqllender.ZipCode.Text != "")
{
F8Desc.strCity               =  FECData.sqlloan.sqllender.sqlzipcode.City.Text;
F8Desc.strState              =  FECData.sqlloan.sqllender.sqlzipcode.State.Text;
}

F8Desc.strZip                 =  FECData.sqlloan.sqllender.ZipCode.Text;

// Builds the one-line address shown in the question; an empty Street2 still adds its spaces, e.g.
// "1 Main St  Springfield, IL 62701".
F8Desc.strAddress             =  F8Desc.strStreet + " " + F8Desc.strStreet2 + " "
                              +  F8Desc.strCity + ", " + F8Desc.strState + " " + F8Desc.strZip;

}


/* ---------------------------------------------------------- */
public void Find_Payee()
{
// Follows the same steps as Find_Lender but reads the payee of the invoice row currently loaded.
F8Desc = new TrlCore_F8Desc(context);

TrlDesk_Card_Disclosure_Line line = new  TrlDesk_Card_Disclosure_Line(context);

if(FECData.sqlinvoicefor.sqlpayee.CompanyName.Text == "")
{
F8Desc.strFirstName       =  FECData.sqlinvoicefor.sqlpayee.FirstName.Text;
F8Desc.strLastName        =  FECData.sqlinvoicefor.sqlpayee.LastName.Text;

line.Append_Name(F8Desc.strLastName, true);
line.Append_Name(F8Desc.strFirstName, true);
}
else
{
F8Desc.strCompanyName     =  FECData.sqlinvoicefor.sqlpayee.CompanyName.Text;

line.Append_Name(F8Desc.strCompanyName, true);
}


line.Trim();

// Uses the invoice id of the loaded row, which in GetDebtInvoices is the first row of a payee run;
// e.g. payee 5 and invoice 9 give "F8-P5I9".
F8Desc.strTranId              =  "F8-P" + FECData.sqlinvoicefor.sqlpayee.PayeeId.Data.ToString() 
                              + "I" + FECData.sqlinvoicefor.InvoiceId.Data.ToString();

F8Desc.strFilerId             =  FECData.sqlinvoicefor.sqlpayee.PayeeFilerId.Text;

F8Desc.strCreditorCode        =  FECData.sqlinvoicefor.sqlpayee.CreditorTypeCode.Text;

if(F8Desc.strCreditorCode == "")
    formDisclosure.AddWarning(GetSourceLoc(), "", "Error: Creditor Type Code not set\nPlease verify Payee id. " + 
                              FECData.sqlinvoicefor.sqlpayee.PayeeId.Data.ToString());

F8Desc.strEntityTypeCode      =  FECData.sqlinvoicefor.sqlpayee.EntityTypeCode.Text;

if(F8Desc.strEntityTypeCode == "")
    formDisclosure.AddWarning(GetSourceLoc(), "", "Error: Entity Type Code not set\nPlease verify Payee id. " + 
                              FECData.sqlinvoicefor.sqlpayee.PayeeId.Data.ToString());

F8Desc.strName                =  line.ToString();

F8Desc.strStreet              =  FECData.sqlinvoicefor.sqlpayee.Street.Text;
F8Desc.strStreet2             =  FECData.sqlinvoicefor.sqlpayee.Street2.Text;

// Unlike Find_Lender, city and state come from the payee's own fields, still only when a zip is
// present.
if (FECData.sqlinvoicefor.sqlpayee.ZipCode.Text != "")
{
F8Desc.strCity               =  FECData.sqlinvoicefor.sqlpayee.City.Text;
F8Desc.strState              =  FECData.sqlinvoicefor.sqlpayee.State.Text;
}

F8Desc.strZip                 =  FECData.sqlinvoicefor.sqlpayee.ZipCode.Text;

F8Desc.strAddress             =  F8Desc.strStreet + " " + F8Desc.strStreet2 + " "
                              +  F8Desc.strCity + ", " + F8Desc.strState + " " + F8Desc.strZip;

}

/* ---------------------------------------------------------- */
public void GetDebtInvoices()
{
int intPayeeId;
decimal decBalance;

decBalance = 0;

// Rows with the same PayeeId must be adjacent, because each consecutive run is one creditor; a
// payee split across runs is asked about and counted once per run.
if(FECData.sqlinvoicefor.dtable.Rows.Count > 0)
    {
    formDisclosure.SetProgress_Current("Debt Totals", FECData.sqlinvoicefor.dtable.Rows.Count);

    // There is no increment here; the inner while moves intIndex past the whole run, leaving it on
    // the next payee's first row.
    for (int intIndex = 0; intIndex < FECData.sqlinvoicefor.dtable.Rows.Count;)
        {
        formDisclosure.GetProgress_Current();

        // Loads the run's first row so that Find_Payee reads its payee and invoice.
        FECData.sqlinvoicefor.GetData(intIndex);

        Find_Payee();

        intPayeeId = FECData.sqlinvoicefor.PayeeId.Data;

        decBalance = 0;

        F8Desc.dtDateIncurred = FECData.sqlinvoicefor.InvoiceDate.Data;

        // Example: payees 5, 5, 7 with balances 10, 20, -5 give a run summing 30 for payee 5, then
        // a run of -5 for payee 7 that the check below skips.
        while (intPayeeId == FECData.sqlinvoicefor.PayeeId.Data)
            {
            decBalance += FECData.sqlinvoicefor.Balance.Data;
            
            intIndex++;
            
            // Past the last row nothing more is loaded and the run ends at the end of the table.
            if(intIndex < FECData.sqlinvoicefor.dtable.Rows.Count)
                FECData.sqlinvoicefor.GetData(intIndex);
            else
                {
                break;
                }

            // Keeps the earliest invoice date in the run; the payee check ignores the date of the
            // next payee's row that was just loaded.
            if(intPayeeId == FECData.sqlinvoicefor.PayeeId.Data
               && F8Desc.dtDateIncurred > FECData.sqlinvoicefor.InvoiceDate.Data)
                F8Desc.dtDateIncurred = FECData.sqlinvoicefor.InvoiceDate.Data;
            }

        // Only a positive run total is reported; zero or negative totals add nothing to any total
        // or count.
        if (decBalance > 0)
            {
            decTotalDebt += decBalance;
            intCreditorCount++;

            F8Desc.decAmountOwed = decBalance;

            DialogResult dialogDebt = MessageBox.Show(  "Is the debt to " + F8Desc.strName +
                                                      ",\naddress of " + F8Desc.strAddress +
                                                      ",\nfor " + decBalance.ToString("c") + 
                                                      " part of part 2 the debt settlement plan?" +
                                                      "\n(Are they someone you negotiated a settlement with?)",
                                                        "Question", 
                                                         MessageBoxButtons.YesNo, 
                                                         MessageBoxIcon.Question,
                                                         MessageBoxDefaultButton.Button1);




            // On No, the debt is entered in a new modal formDS_3 seeded with this F8Desc, then
            // base.ActionNew is called; ActionNew_SqlTable reads formDS_3, which is why it is
            // assigned first.
            if(dialogDebt == DialogResult.No)
                {
                formDS_3 = new TrlDesk_Compact_DebtSettlementIII(context, this);

                formDS_3.F8Desc = F8Desc;

                formDS_3.LaunchAsModalDialog();
                base.ActionNew();
                }
            else
                {
                // On Yes, form8II takes this creditor's details, and its AmountPaid afterwards is
                // added to the part-2 payment total.
                form8II.GetCompactData(F8Desc);
                decTotalAmountPaidPart2 += form8II.AmountPaid;
                intCreditorCountPart2++;

                decTotalDebtPart2 += decBalance;
                }
            }
        }
    }
}

/* ---------------------------------------------------------- */
public void GetDebtLoans()
{
decimal decBalance;

decBalance = 0;

if(FECData.sqlloan.dtable.Rows.Count > 0)
    {
    formDisclosure.SetProgress_Current("Loan Debt Totals", FECData.sqlloan.dtable.Rows.Count);

    // Each loan row is its own creditor with no grouping by lender, so two loans from one lender
    // are asked about separately.
    for (int intIndex = 0; intIndex < FECData.sqlloan.dtable.Rows.Count; intIndex++)
        {
        formDisclosure.GetProgress_Current();

        FECData.sqlloan.GetData(intIndex);

        decBalance = (FECData.sqlloan.BalanceAtPeriodEnd).Data;

        // Find_Lender runs only for positive balances, so F8Desc is not replaced for loans with
        // nothing owed.
        if (decBalance > 0)
            {
            Find_Lender();

            // The incurred date is the loan row's own date; no earliest-date search is needed
            // since loans are not grouped.
            F8Desc.dtDateIncurred = (FECData.sqlloan.Date).Data;

            decTotalDebt += decBalance;
            intCreditorCount++;

            F8Desc.decAmountOwed = decBalance;

            DialogResult dialogDebt = MessageBox.Show(  "Is the debt to " + F8Desc.strName +
                                                      ",\naddress of " + F8Desc.strAddress +
                                                      ",\nfor " + decBalance.ToString("c") + 
                                                      " part of part 2 the debt settlement plan?" +
                                                      "\n(Are they someone you negotiated a settlement with?)",
                                                        "Question", 
                                                         MessageBoxButtons.YesNo, 
                                                         MessageBoxIcon.Question,
                                                         MessageBoxDefaultButton.Button1);




            // Branches as in GetDebtInvoices: No opens formDS_3 and calls base.ActionNew, while
            // Yes feeds form8II and the part-2 totals.
            if(dialogDebt == DialogResult.No)
                {
                formDS_3 = new TrlDesk_Compact_DebtSettlementIII(context, this);

                formDS_3.F8Desc = F8Desc;

                formDS_3.LaunchAsModalDialog();
                base.ActionNew();
                }
            else
                {
                form8II.GetCompactData(F8Desc);
                decTotalAmountPaidPart2 += form8II.AmountPaid;
                intCreditorCountPart2++;

                decTotalDebtPart2 += decBalance;
                }
            }
        }
    }
}

/* ---------------------------------------------------------- */
public override void PrepareGrid()
{
// Creates the include column first, then identity, report id, form type, filer id and transaction
// id, all before Freeze.
Datagridunit.CreateIncludeColumn();

Datagridunit.CreateTextBoxColumn(sqlFM8III.F8III_Identity,   "ID",          30);
Datagridunit.CreateTextBoxColumn(sqlFM8III.F8III_RptId,      "Rpt ID",       30);

Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_01_oldF8III_01,           "Form Type",              60);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_02_oldF8III_02,           "Filer Fec Committee Id",              60);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_03_oldF8III_21,           "Tran Id",              90);

// Freeze is called after these six columns; moving a column across this call changes which ones
// are created before it.
Datagridunit.Freeze();

Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_04_oldUnuseddd,         "Entity Type",          30);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_05_oldF8III_04_derived,           "Creditor Organization",              100);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_06_oldF8III_04_derived,           "Creditor Last Name",              80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_07_oldF8III_04_derived,           "Creditor First Name",              80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_08_oldF8III_04_derived,           "Creditor MiddleName",               50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_09_oldF8III_04_derived,           "Creditor Prefix",               50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_10_oldF8III_04_derived,           "Creditor Suffix",               50);

Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_11_oldF8III_05,  "Street 1",         120);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_12_oldF8III_06,  "Street 2",          50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_13_oldF8III_07,  "City",              80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_14_oldF8III_08,  "State",             50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_15_oldF8III_09,  "Zip",               70);

Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_16_oldF8III_11,     "Date",      60);
// Each ActivateSummary_Total call comes right after one of the two amount columns, so keep each
// pair adjacent when reordering.
Datagridunit.CreateTextBoxColumn_Format2(sqlFM8III.newF8III_17_oldF8III_12,  "Amount Owed",      80);
Datagridunit.ActivateSummary_Total();
Datagridunit.CreateTextBoxColumn_Format2(sqlFM8III.newF8III_18_oldF8III_13,  "Amount Will Be Paying",      80);
Datagridunit.ActivateSummary_Total();
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_19_oldF8III_03,    "Creditor Code",    60);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_20_oldF8III_10,    "Disputed Debt",    60);

Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_21_oldF8III_14,    "Fec Committee Id",   60);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_22_oldF8III_15,    "Fec Candidate Id",   60);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_23_oldF8III_16_derived,    "Creditor Candidate Last Name",   80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_24_oldF8III_16_derived,    "Creditor Candidate First Name",   80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_25_oldF8III_16_derived,    "Creditor Candidate MiddleName",   50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_26_oldF8III_16_derived,    "Creditor Candidate Prefix",   50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_27_oldF8III_16_derived,    "Creditor Candidate Suffix",   50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_28_oldF8III_17,    "Candidate Office",   80);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_29_oldF8III_18,    "Candidate State",   50);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newF8III_30_oldF8III_19,    "Candidate District",   50);

// These three columns show the fields whose names start with newUnuseddd; ActionNew_SqlTable fills
// the first two with the first name and the candidate name.
Datagridunit.CreateTextBoxColumn(sqlFM8III.newUnuseddd_oldF8III_04,    "Name",   100);
Datagridunit.CreateTextBoxColumn(sqlFM8III.newUnuseddd_oldF8III_16,    "Candidate Name",   100);

Datagridunit.CreateTextBoxColumn(sqlFM8III.newUnuseddd_oldF8III_20,    "Not Used",   60);



Datagridunit.Width = 515;
}

/* ---------------------------------------------------------- */
public override void PreparePanel()
{
// The text box and button are placed by offsets from the grid panel's layout position, each y step
// spacing the group's parts.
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
// Needs formDisclosure to be set before this runs, since the click handler is taken from it.
ctlSave      = layout.CreateButton("Save Text", formDisclosure.OnClick_SaveFORMText);
layout.CloseGroup();

layout.CloseColumn();
}

/* ---------------------------------------------------------- */
public override void PrepareTable()
{
// The cast throws InvalidCastException if the base table is another type; PrepareGrid and
// ActionNew_SqlTable both read sqlFM8III.
sqlFM8III = (TrlCore_SqlTable_FEC_Form8III)sqltable;
}

/* ---------------------------------------------------------- */
public void SpecifyAdditionalTables(  TrlCore_SqlTable_FEC_Disclosure_Report   sqlfecdisclosurereport)
{
// ActionNew_SqlTable takes the report id from this table's RecordID, so it must be supplied before
// any row is added.
sqldisclosurereport  = sqlfecdisclosurereport;
}
}
}
