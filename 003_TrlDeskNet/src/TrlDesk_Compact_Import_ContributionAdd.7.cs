/*
 * Imports contribution rows from a mapped source into contributions on the matched contact.
 * PrepareControls and PrepareControls_ListView build the panel. OnClickMatchFields reads the
 * source columns for the chosen file type and enables Pre-Check and Run Import. OnClickImport
 * builds sqlvoterimport from the mapping and sqlvoter for the contact lookup, checks the required
 * columns and precision, runs the modal address questions dialog, then hands off to an
 * ActionImport variant chosen by file type. Make_Contribution turns the current row of
 * sqlvoterimport into one contribution in the shared sqlcontribution_create object and inserts it.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

using TrlCore;
using ExtCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Builds and inserts one contribution from the current import row; strLine is used only as
        /// context for CreateImportError. The method returns without inserting in three cases: the
        /// Amount column is unmapped, the amount is zero and zero contributions are not allowed, or
        /// the payment type string is "pledge", "other receipt" or "offsets to operating
        /// expenditu".
        /// </summary>
        public void Make_Contribution(ExtCore_SqlConn sqlconn, ExtCore_LogBuilder logbuilder, string strLine)
        {
            // An unmapped Amount column makes the whole method a no-op, so nothing below runs.
            if (sqlvoterimport.Amount != null)
            {
                // Zero-dollar rows are skipped unless the "Allow $0 Contributions" checkbox is
                // checked.
                if ((sqlvoterimport.Amount.Data == 0) && (!ctlAllowZeroContributions.Checked))
                {
                    return;
                }

                // This amount is what ends up in Amount and AmountAfterRefunds just before the
                // insert, and it is also what gets passed to the allocation step.
                decimal decSaveAmount = sqlvoterimport.Amount.Data;

                decimal decRemainingAmountToDistribute;
                decRemainingAmountToDistribute = 0;

                // The shared sqlcontribution_create object is initialized for each row before its
                // fields are set, and the contact always comes from the voter held in sqlvoter.
                sqlcontribution_create.SqlInitialize();
                sqlcontribution_create.ContactId.Data = sqlvoter.ContactId.Data;

                // The payment method is settled in this order, and later steps win: the form
                // default, then the numeric PaymentTypeId, then the zero-amount override, then
                // PaymentTypeString. For example, a zero amount with the string "cash" ends as
                // Cash, not NonMonetary.
                IntPaymentMethod = IntDefaultPaymentMethod;

                // Only the Cash, Check and CreditCard ids are taken as given; any other numeric id
                // falls back to the form default.
                if (sqlvoterimport.PaymentTypeId != null)
                {
                    switch (sqlvoterimport.PaymentTypeId.Data)
                    {
                        case (int)TrlCore_Enum_PaymentMethod.Cash: IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.Cash; break;
                        case (int)TrlCore_Enum_PaymentMethod.Check: IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.Check; break;
                        case (int)TrlCore_Enum_PaymentMethod.CreditCard: IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.CreditCard; break;
                        default: IntPaymentMethod = IntDefaultPaymentMethod; break;
                    }
                }

                // Any mapped PaymentTypeString below replaces this NonMonetary choice, because
                // each case of that switch either assigns a method or returns.
                if (sqlvoterimport.Amount.Data == 0)
                {
                    IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.NonMonetary;
                }

                if (sqlvoterimport.RecurrenceTypeId != null)
                {
                    sqlcontribution_create.RecurrenceTypeId.Data = sqlvoterimport.RecurrenceTypeId.Data;
                }

                // The text is lowercased and trimmed before matching, so "  Credit Card " matches
                // "credit card". "earmarked(receipt)" is recorded as a Check and also sets the
                // earmark flag. Unknown strings fall back to the form default.
                if (sqlvoterimport.PaymentTypeString != null)
                {
                    string PaymentTypeString;

                    PaymentTypeString = sqlvoterimport.PaymentTypeString.Text.ToLower();

                    PaymentTypeString = PaymentTypeString.Trim();

                    switch (PaymentTypeString)
                    {
                        case "cash": IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.Cash; break;
                        case "receipt":
                        case "memo":
                        case "check": IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.Check; break;

                        case "creditcard":
                        case "credit":
                        case "credit card":
                        case "cc":
                        case "ccard": IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.CreditCard; break;
                        case "in-kind":
                        case "inkind": IntPaymentMethod = 4; break;
                        case "earmarked(receipt)": sqlcontribution_create.EarmarkGoingOutFlag.Data = true; IntPaymentMethod = (int)TrlCore_Enum_PaymentMethod.Check; break;

                        // These cases return before the insert, so the row produces no
                        // contribution, even though sqlcontribution_create has already been partly
                        // filled.
                        case "pledge": return;
                        case "other receipt":
                        case "offsets to operating expenditu":
                            return;

                        default: IntPaymentMethod = IntDefaultPaymentMethod; break;
                    }
                }
                
                // The payment method and FEC account type are set on every contribution that
                // reaches this point.
                sqlcontribution_create.PaymentMethodId.Data = IntPaymentMethod;

                sqlcontribution_create.AccountFecTypeId.Data = IntAccountFECTypeID;

                // A nonzero numeric EventId takes priority over EventString. If FindEvent gives
                // zero or less, an import error is logged and the contribution is still created,
                // without an event.
                if ((sqlvoterimport.EventId != null) && (sqlvoterimport.EventId.Data != 0))
                {
                    int IntEventId;

                    IntEventId = context.global.FindEvent(sqlvoterimport.EventId.Data);

                    if (IntEventId <= 0)
                    {
                        string str676;
                        str676 = "Error - event not found by Trail Blazer Event ID. Contribution created without event attached.";
                        CreateImportError(sqlvoterimport, logbuilder, strLine, str676);
                    }
                    else if (IntEventId > 0)
                    {
                        // The imported id itself is stored; FindEvent's result is used only to
                        // decide between this branch and the error branch.
                        sqlcontribution_create.EventId.Data = sqlvoterimport.EventId.Data;

                        // Links the contact to the event. The row is inserted only when
                        // Read_ByVoterIdEventId returns a nonzero value, and it gets response type
                        // 0, participant role Other and the current local time.
                        TrlCore_SqlTable_EventVoter sqleventvoterAdd = new TrlCore_SqlTable_EventVoter(context);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.ResponseTypeId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.DateCreated);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.EventId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.ParticipantRoleType);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.VoterEventId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.VoterId);
                        sqleventvoterAdd.Conditional = true;

                        int i;
                        i = sqleventvoterAdd.Read_ByVoterIdEventId(sqlconn, sqlcontribution_create.ContactId.Data, sqlcontribution_create.EventId.Data);
                        if (i != 0)
                        {
                            sqleventvoterAdd.VoterId.Data = sqlcontribution_create.ContactId.Data;
                            sqleventvoterAdd.EventId.Data = sqlcontribution_create.EventId.Data;
                            sqleventvoterAdd.ResponseTypeId.Data = 0;
                            sqleventvoterAdd.ParticipantRoleType.Data =
                        (int)TrlCore_Enum_EventParticipantType.Other;
                            sqleventvoterAdd.DateCreated.Data = System.
                        DateTime.Now;
                            sqleventvoterAdd.SqlInsert(sqlconn);
                        }
                    }


                }
                else if (sqlvoterimport.EventString != null)
                {
                    // The trimmed text is written back into the import field. A blank name leaves
                    // the contribution without an event.
                    sqlvoterimport.EventString.Text = sqlvoterimport.EventString.Text.Trim();

                    if (sqlvoterimport.EventString.Text == "")
                    {

                    }
                    else
                    {
                        // The name is capitalized before the lookup. Only a result of -1 creates a
                        // new event through Import_Detail_Create_Event; any other value is stored
                        // as the event id.
                        sqlvoterimport.EventString.Text = ExtCore_Util.
                    SetFirstLetterToUpper(context, sqlvoterimport.EventString.Text);

                        int IntEventId;
                        IntEventId = context.global.FindEvent(sqlvoterimport.
                    EventString.Text);

                        if (IntEventId == -1)
                        {
                            IntEventId = Import_Detail_Create_Event(sqlconn);
                            sqlcontribution_create.EventId.Data = IntEventId;
                        }
                        else
                            sqlcontribution_create.EventId.Data = IntEventId;

                        // Same event link as in the numeric branch: the row is inserted only when
                        // the read returns nonzero.
                        TrlCore_SqlTable_EventVoter sqleventvoterAdd = new TrlCore_SqlTable_EventVoter(context);

                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.ResponseTypeId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.DateCreated);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.EventId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.ParticipantRoleType);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.VoterEventId);
                        sqleventvoterAdd.SelectColumn(sqleventvoterAdd.VoterId);
                        sqleventvoterAdd.Conditional = true;

                        int i;
                        i = sqleventvoterAdd.Read_ByVoterIdEventId(sqlconn, sqlcontribution_create.ContactId.Data, sqlcontribution_create.EventId.Data);
                        if (i != 0)
                        {
                            sqleventvoterAdd.VoterId.Data = sqlcontribution_create.ContactId.Data;
                            sqleventvoterAdd.EventId.Data = sqlcontribution_create.EventId.Data;
                            sqleventvoterAdd.ResponseTypeId.Data = 0;
                            sqleventvoterAdd.ParticipantRoleType.Data =
                        (int)TrlCore_Enum_EventParticipantType.Other;
                            sqleventvoterAdd.DateCreated.Data = System.
                        DateTime.Now;
                            sqleventvoterAdd.SqlInsert(sqlconn);
                        }
                    }

                }
                else
                {

                }

                if (sqlvoterimport.BatchCode != null)
                    sqlcontribution_create.BatchCode.Text =
                sqlvoterimport.BatchCode.Text;

                // The string column wins over the numeric one. Int32.Parse throws on text that is
                // not an integer, such as an empty cell, and that exception leaves this method.
                if (sqlvoterimport.NonMonetaryTypeID_string != null)
                {
                    int IntNonMonetaryTypeId = System.Int32.Parse(
                sqlvoterimport.NonMonetaryTypeID_string.Text);
                    sqlcontribution_create.NonMonetaryTypeId.Data =
                IntNonMonetaryTypeId;
                }
                else if (sqlvoterimport.NonMonetaryTypeId != null)
                    sqlcontribution_create.NonMonetaryTypeId.Data = (int)
                sqlvoterimport.NonMonetaryTypeId.Data;
                else
                {
                }

                // The string column wins here as well. Decimal.Parse uses the current culture, so
                // "1,5" and "1.5" can read differently on different machines.
                if (sqlvoterimport.NonMonetaryDecimal_string != null)
                {
                    decimal DecDecimal = System.Decimal.Parse(sqlvoterimport.NonMonetaryDecimal_string.Text);
                    sqlcontribution_create.NonMonetaryItemQuantity.Data = DecDecimal;
                }
                else if (sqlvoterimport.NonMonetaryDecimal != null)
                    sqlcontribution_create.NonMonetaryItemQuantity.Data =
                sqlvoterimport.NonMonetaryDecimal.Data;
                else
                {
                }

                // A mapped ThankYouSent value is copied as is. Without one, the flag is set to
                // true unless "Do NOT set ThankYou" is checked, in which case the initialized
                // value stays.
                if (sqlvoterimport.ThankYouSent != null)
                    sqlcontribution_create.ThankYouLetterSent.Data =
                sqlvoterimport.ThankYouSent.Data;
                else
                {
                    if (!ctlDoNotSetThankyouOnImport.Checked)
                        sqlcontribution_create.ThankYouLetterSent.Data = true;
                }


                // A mapped committee name is trimmed and looked up, and the result is stored
                // unchanged, including -1 when the name is not found. With no committee column
                // mapped, committee 1 is used.
                int IntCommitteeId;
                if (sqlvoterimport.MultiCommittee_String != null)
                {
                    string StrCommitteeName;

                    StrCommitteeName = sqlvoterimport.MultiCommittee_String.
                Text.Trim();
                    IntCommitteeId = context.global.sqldatabasePrimary.
                FindCommittee(StrCommitteeName);

                    if (IntCommitteeId == -1)
                    {
                    }
                }
                else
                    IntCommitteeId = 1;

                sqlcontribution_create.CommitteeId.Data = IntCommitteeId;

                // Date is never null here when the import comes through OnClickImport, because
                // that method refuses to start without a Date mapping.
                sqlcontribution_create.ContributionDate.Data = sqlvoterimport.
            Date.Data;


            
                // An empty election name becomes "Unknown" in the import field before the lookup.
                // A missing election is created; if creation also gives -1, an ExtCore_Exception
                // aborts the import. With no election column mapped, the default election from
                // ctlElection is used.
                if (sqlvoterimport.ElectionName != null)
                {
                    if (sqlvoterimport.ElectionName.Text == "")
                        sqlvoterimport.ElectionName.Text = "Unknown";

                    int i;
                    i = context.global.FindElection(sqlvoterimport.ElectionName.
                Text);

                    if (i == -1)
                    {
                        i = Import_Detail_Create_Election(sqlconn);

                        if (i == -1)
                            throw new ExtCore_Exception(
                    "Error Creating Election or Reloading Trl/Global");
                    }

                    sqlcontribution_create.ElectionId.Data = i;
                }
                else
                {
                    sqlcontribution_create.ElectionId.Data = ctlElection.
                GetId();
                }

                

            
                // Optional pass-through columns are copied only when mapped. Note that
                // ContributionUser002 goes into MemorialPerson, not a user field.
                if (sqlvoterimport.ImportReferenceKey != null)
                    sqlcontribution_create.ImportReferenceKey.Data =
                sqlvoterimport.ImportReferenceKey.Data;
                if (sqlvoterimport.ImportReferenceString != null)
                    sqlcontribution_create.ImportReferenceString.Text =
                sqlvoterimport.ImportReferenceString.Text;
                if (sqlvoterimport.ContributionUser001 != null)
                    sqlcontribution_create.User001.Text =
                sqlvoterimport.ContributionUser001.Text;
                if (sqlvoterimport.ContributionUser002 != null)
                    sqlcontribution_create.MemorialPerson.Text =
                sqlvoterimport.ContributionUser002.Text;
                if (sqlvoterimport.ContributionUserDecimal01 != null)
                    sqlcontribution_create.UserDecimal1.Data =
                sqlvoterimport.ContributionUserDecimal01.Data;

                // The memo is chosen in this order: both misc texts joined by a space (for example
                // "Gift" and "Dinner" give "Gift Dinner"), then either one alone, then CheckMemo
                // only when neither misc text is mapped.
                if ((sqlvoterimport.MiscText1 != null) && (sqlvoterimport.MiscText2 != null))
                    sqlcontribution_create.MemoText.Assign_Trim_Truncate(sqlvoterimport.MiscText1.Text + " " + sqlvoterimport.MiscText2.Text);
                else if (sqlvoterimport.MiscText1 != null)
                    sqlcontribution_create.MemoText.Assign_Trim_Truncate(sqlvoterimport.MiscText1);
                else if (sqlvoterimport.MiscText2 != null)
                    sqlcontribution_create.MemoText.Assign_Trim_Truncate(sqlvoterimport.MiscText2);
                else if (sqlvoterimport.CheckMemo != null)
                    sqlcontribution_create.MemoText.Assign_Trim_Truncate(sqlvoterimport.CheckMemo.Text);
                else
                { }

                // These run after the memo and payment method are set and before the amount and
                // the insert; SetInHonor_MemorialOf runs only in VA2021 mode.
                SetReferenceBy_PaymentMethod();

                if (context.global.ApplMode == TrlCore_Enum.ApplMode.VA2021)
                    SetInHonor_MemorialOf();

                // AmountAfterRefunds starts equal to Amount.
                sqlcontribution_create.Amount.Data = decSaveAmount;
                sqlcontribution_create.AmountAfterRefunds.Data =
            sqlcontribution_create.Amount.Data;

                // The PCR number is copied only when it is non-empty, and PCRDate is copied only
                // together with a number.
                if (sqlvoterimport.PCRNumber != null)
                {
                    if (sqlvoterimport.PCRNumber.Text != "")
                    {
                        sqlcontribution_create.PCRNumber.Text =
                    sqlvoterimport.PCRNumber.Text;
                        if (sqlvoterimport.PCRDate != null)
                            sqlcontribution_create.PCRDate.Data =
                        sqlvoterimport.PCRDate.Data;
                    }
                }

                // The insert must come before the allocation, because the allocation uses
                // ContributionId from the inserted row.
                sqlcontribution_create.SqlInsert(sqlconn);

                if (context.global.ApplMode == TrlCore_Enum.ApplMode.VA2021 )
                    SetContribution_Allocation(sqlcontribution_create.ContributionId.Data, decSaveAmount, sqlconn);

                if (decRemainingAmountToDistribute != 0 )
                    TrlCore_Util.DisplayError_SupportPhone(context, "You have entered Split amount logic, this code has been removed contact support");
              
                

            }
        }

        /// <summary>
        /// Fills the transfer-in combo with one entry per TransferIn row, using that row's
        /// TransferInId as the item id.
        /// </summary>
        public void Make_TransferIn()
        {
            string StrTransferIn;
            StrTransferIn = "";


            // The reference is reset on each loop pass, so its initial empty value is never used.
            TrlCore_SqlTable_TransferIn SqlTableTransferIn = new TrlCore_SqlTable_TransferIn(context, true);
            SqlTableTransferIn.SqlLoad(null);

            TrlCore_SqlTable_Transferer SqlTableTransferer = new TrlCore_SqlTable_Transferer(context, true);

            // GetData(intRow) moves the table's field values to row intRow, and the shared
            // transferer object is then re-read for that row's TransfererId.
            for (int intRow = 0; intRow < SqlTableTransferIn.dtable.Rows.Count; intRow++)
            {
                SqlTableTransferIn.GetData(intRow);

                decimal DecAmount;
                DecAmount = SqlTableTransferIn.Amount.Data;


                SqlTableTransferer.SqlRead(null, SqlTableTransferIn.TransfererId.Data);
                // The label is the committee name when there is one, otherwise first and last
                // name. For example, a committee "X" with amount 250.00 is listed as "X 250.00".
                if (SqlTableTransferer.CommitteeName.Text != "")
                    StrTransferIn = SqlTableTransferer.CommitteeName.Text;
                else
                    StrTransferIn = SqlTableTransferer.FirstName.Text + " " + SqlTableTransferer.LastName.Text;


                ctlTransferIn.Add(StrTransferIn + " " + DecAmount.ToString(),  SqlTableTransferIn.TransferInId.Data);

            }

        }


        /// <summary>
        /// Creates the layout on formContainer for PnlColumns, starts it 5 pixels lower, and places
        /// the panel at (10,100) with scrolling and a 3D border.
        /// </summary>
        public void MakeLayoutPanel()
        {
            LayoutPanel = new ExtDesk_Layout(context, this.formContainer, 
        PnlColumns);
            LayoutPanel.y += 5;

            PnlColumns.Location = new Point(10, 100);
            PnlColumns.AutoScroll = true;
            PnlColumns.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Always returns 0. The Run Import button is disabled at the start and re-enabled on every
        /// early return; after the import has been dispatched it stays disabled.
        /// </summary>
        public async Task<int> OnClickImport(object sender, EventArgs evArgs)
        {
            ctlImport.Enabled = false;

            // Builds the import row reader from the source database, table name, column mapping
            // list and list box name. Make_Contribution later reads this same field.
            sqlvoterimport = new TrlCore_SqlTable_Voter_Import(context, 
        sqldatabase_source, StrTable, ColumnNameList, ListBoxName);

            // Date and Amount must both be mapped before anything else runs.
            if (sqlvoterimport.Date == null)
            {
                MessageBox.Show("No column has been mapped to Contribution " +
                    "Date.", "Problem");
                ctlImport.Enabled = true;
                return 0;
            }

            if (sqlvoterimport.Amount == null)
            {
                MessageBox.Show("No column has been mapped to Amount.", 
                    "Problem");
                ctlImport.Enabled = true;
                return 0;
            }


            // Allocation columns must come as a set: a mapped fund needs an amount or a percent
            // column, and an amount or percent column needs a fund.
            if (sqlvoterimport.AllocationFund != null)
            {
                if ((sqlvoterimport.AllocationAmount == null) && (sqlvoterimport.AllocationPercent == null))
                {
                    MessageBox.Show("A column has been mapped to Allocation Fund has been mapped, yet there is no column " +
                    "mapped to either Allocation Amount or Allocation Percentage.", "Problem");
                    ctlImport.Enabled = true;
                    return 0;
                }

            }
            else
            {
                if (sqlvoterimport.AllocationAmount != null)
                {
                    MessageBox.Show("A column has been mapped to Allocation Amount, yet no column " +
                    "has been mapped to Allocation Fund.", "Problem");
                    ctlImport.Enabled = true;
                    return 0;
                }
                if (sqlvoterimport.AllocationPercent != null)
                {
                    MessageBox.Show("A column has been mapped to Allocation Percent, yet no column " +
                    "has been mapped to Allocation Fund.", "Problem");
                    ctlImport.Enabled = true;
                    return 0;
                }

            }



            // The precision ids come from PrepareControls_ListView: 0 Max, 1 High, 2 Medium, 3
            // Low, 4 Ask. Only 1, 2 and 3 are checked here.
            int IntPrecision;
            IntPrecision = ctlPrecision.GetId();

            switch (IntPrecision)
            {
                case 1:
                    {
                        // High precision with no key id column (Trail Blazer id string, SOS voter
                        // number or employee id) needs both a city and either an address or a
                        // street name.
                        if ((sqlvoterimport.TrailBlazerVoterIDstring == null) &&
                    (sqlvoterimport.SOSVoterNumber == null) &&
                    (sqlvoterimport.EmployeeId == null))
                        {
                            if ((sqlvoterimport.NA_Address == null) &&
                        (sqlvoterimport.NA_StreetName == null))
                            {
                                MessageBox.Show(
                            "High Precision needs City and Address, " +
                            "or a Key ID set.");
                                ctlImport.Enabled = true;
                                return 0;
                            }

                            if (sqlvoterimport.NA_City == null)
                            {
                                MessageBox.Show(
                            "High Precision needs City and Address, " +
                            "or a Key ID set.");
                                ctlImport.Enabled = true;
                                return 0;
                            }
                        }

                        break;
                    }
                case 2:
                case 3:
                    {
                        // Medium and Low precision without a city and address only warn; any
                        // answer except Yes cancels the import.
                        if (((sqlvoterimport.NA_Address == null) &&
                    (sqlvoterimport.NA_StreetName == null)) ||
                    (sqlvoterimport.NA_City == null))
                        {
                            DialogResult result;
                            result = MessageBox.Show("Medium and Low Precision work best\n" +
                        "with a city and address\n" +
                        "Would you like to try without the city and address?",
                        "Warning", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                            if (result != DialogResult.Yes)
                            {
                                ctlImport.Enabled = true;
                                return 0;
                            }
                        }
                        break;
                    }
            }

            int ImportFileTypeId;
            ImportFileTypeId = FormSelectImport.ctlImportFileType.GetId();

            //Now we have to set up the voter 
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // The voter table selects all columns and outer-joins the home address when the data
            // is normalized.
            sqlvoter.SelectAll();
            sqlvoter.JoinOuter_HomeAddress_IfNormalized();

            VoterImportAddress = new TrlDesk_VoterImport(context);

            // The condition is true when any second-address column is mapped, counting OldZipCode
            // as well, and that marks the import as having a second address.
            if (!((sqlvoterimport.NA2_AddressTypeString == null) &&
        (sqlvoterimport.NA2_oldAptBuilder1 == null) &&
        (sqlvoterimport.NA2_oldAptBuilder2 == null) &&
        (sqlvoterimport.NA2_OldCity == null) &&
        (sqlvoterimport.NA2_oldCityStateZip == null) &&
        (sqlvoterimport.NA2_oldHouseNumBuilder1 == null) &&
        (sqlvoterimport.NA2_oldHouseNumBuilder2 == null) &&
        (sqlvoterimport.NA2_oldHouseNumBuilder3 == null) &&
        (sqlvoterimport.NA2_OldState == null) &&
        (sqlvoterimport.NA2_oldStreet == null) &&
        (sqlvoterimport.NA2_oldStreet2 == null) &&
        (sqlvoterimport.NA2_oldStreet3 == null) &&
        (sqlvoterimport.NA2_oldCounty == null) &&
        (sqlvoterimport.NA2_oldCountyCode == null) &&
        (sqlvoterimport.NA2_oldStreetBuilder1 == null) &&
        (sqlvoterimport.NA2_oldStreetBuilder2 == null) &&
        (sqlvoterimport.NA2_oldStreetBuilder3 == null) &&
        (sqlvoterimport.NA2_oldStreetBuilder4 == null) &&
        (sqlvoterimport.NA2_OldZip4 == null)) ||
        (sqlvoterimport.NA2_OldZipCode != null))
                VoterImportAddress.FlgSecondAddress = true;

            // The dialog gets the import row and the second-address flag before it is shown
            // modally.
            VoterImportAddress.CompactAddressQuestions = new
        TrlDesk_Compact_Import_AddressQuestions(context, this);
            VoterImportAddress.CompactAddressQuestions.sqlvoterimport =
        sqlvoterimport;

            VoterImportAddress.CompactAddressQuestions.FlgSecondAddress =
        VoterImportAddress.FlgSecondAddress;
            VoterImportAddress.CompactAddressQuestions.LaunchAsModalDialog();

            // The finally block frees the dialog and clears the reference on every path out,
            // including a cancel and an exception.
            try
            {
                if (VoterImportAddress.CompactAddressQuestions.DialogResult ==
            DialogResult.Cancel)
                {
                    ctlImport.Enabled = true;
                    return 0;
                }


                VoterImportAddress.sqlvoterimport = sqlvoterimport;

                VoterImportAddress.sqlvoter = sqlvoter;

                // Stores the allow-zero checkbox state under the same user registry key that
                // PrepareControls reads it from, so the choice carries to the next import.
                ctlAllowZeroContributions.SetUserRegistryBool((int)TrlCore_Enum_Key.Import_Contribution_AllowZero);

                if (sqlvoterimport.Amount != null)
                {
                    try
                    {
                        // CSV and Trail Blazer import files have their own import routines; every
                        // other file type uses ActionImport. A NotImplementedException cancels the
                        // form; any other exception propagates after the finally block.
                        switch (ImportFileTypeId)
                        {
                            case SqlCodes._IMPORTFILETYPE_CSV_2:
                                ActionImport_CSV(); break;
                            case SqlCodes._IMPORTFILETYPE_TBIMPORTFILE_13:
                                ActionImport_TBImportFile(); break;
                            default:
                                ActionImport(); break;
                        }
                    }
                    catch (NotImplementedException)
                    {
                    await ActionCancel();
                    return 0;
                    }




                    
                }
                else
                    MessageBox.Show("Be sure that Amount is set");
            }
            finally
            {
                VoterImportAddress.CompactAddressQuestions.FreeResources();
                VoterImportAddress.CompactAddressQuestions = null;
            }
            return 0;
        }

        /// <summary>
        /// Reads the source column names for the selected file type. Excel and general SQL sources
        /// first take the table name from the Tables combo, and SQL adds a schema prefix to it.
        /// </summary>
        public void OnClickMatchFields(object sender, EventArgs evArgs)
        {
            int ImportFileTypeId;

            ImportFileTypeId = FormSelectImport.ctlImportFileType.GetId();

            bool GlFlag = true;
            bool FlgColumnsFound = false;

            // Only the CSV and Trail Blazer import-file branches set FlgColumnsFound, so the other
            // file types always leave Import and Pre-Check disabled.
            switch (ImportFileTypeId)
            {
                case SqlCodes._IMPORTFILETYPE_EXCEL_3:
                    StrTable = this.ctlTable.Text;
                    GetColumnNames();
                    break;
                case SqlCodes._IMPORTFILETYPE_CSV_2:
                    FlgColumnsFound = GetColumnNames_CSV();
                    break;
                case SqlCodes._IMPORTFILETYPE_SQLGENERAL_10:
                    StrTable = "alroloruser." + this.ctlTable.Text;
                    GetColumnNamesSQL_General();
                    break;
                case SqlCodes._IMPORTFILETYPE_TBIMPORTFILE_13:
                    FlgColumnsFound = GetColumnNames_TBImportFile(); 
                    break;
                default:
                    GetColumnNames();
                    break;
            }

            ctlPrecision.Enabled = true;

            if (!FlgColumnsFound)
            {
                ctlImport.Enabled = false;
                ctlPreCheck.Enabled = false;
            }
            else
            {
                // Once columns are found, Run Import is enabled only for developers, while
                // Pre-Check is enabled for everyone.
                if (context.global.Developer)
                    ctlImport.Enabled = true;
                else
                    ctlImport.Enabled = false;
                ctlPreCheck.Enabled = true;

                // When user registry key 50502 reads false, the wireless warning is shown.
                GlFlag = context.global.GetSqlRegistryBool(null, context.global.LogonUserIdFromVoterTable, 50502, 0, false);
                if (!GlFlag)
                    ShowWirelessWarning();
                GlFlag = context.global.GetSqlRegistryBool(null, context.global.LogonUserIdFromVoterTable, 50502, 0, false);

                // Match Fields is disabled after a successful match, and the list view is
                // invalidated so it repaints.
                ctlMatchFields.Enabled = false;
                ctlViews.Invalidate();
            }
          
        }

        /// <summary>
        /// The CSV pre-import check runs whatever the file type is.
        /// </summary>
        public void OnClickPreCheck(object sender, EventArgs evArgs)
        {
            ActionImport_CSV_PreImportCheck();
        }

        /// <summary>
        /// The transfer-in combo is enabled only in BallotFee or LouisianaSosOfficial mode and only
        /// while the TransferIn payment type is selected.
        /// </summary>
        public void OnSelectedPaymentChanged(object sender, EventArgs evArgs)
        {
            if ((context.global.ApplMode == 
TrlCore_Enum.ApplMode.BallotFee) || 
         (context.global.ApplMode ==
TrlCore_Enum.ApplMode.LouisianaSosOfficial))
            {
                int IntPaymentType;
                IntPaymentType = ctlPaymentType.GetId();

                if (IntPaymentType == (int)TrlCore_Enum_PaymentMethod.TransferIn)
                    ctlTransferIn.Enabled = true;
                else
                    ctlTransferIn.Enabled = false;
            }
            else
                ctlTransferIn.Enabled = false;
        }

        /// <summary>
        /// Keeps StrTable in step with the Tables combo, which OnClickImport uses to build the
        /// import reader.
        /// </summary>
        public void OnSelectedTableChanged(object sender, EventArgs evArgs)
        {
            StrTable = ctlTable.Text;
        }

        public void OnSelectedTransferChanged(object sender, EventArgs evArgs)
        {
            MessageBox.Show("The tranferin id is=" + ctlTransferIn.GetId().ToString());
        }

        /// <summary>
        /// Builds the "Import Details" group with two columns of settings, then the precision and
        /// list view section, then the Cancel and Match Fields buttons, and finally calls Import.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, 
    ExtDesk_Layout Layout)
        {
            this.Text = "Add Contribution";

            int ImportFileTypeId;

            string StrElectionLabel;
            StrElectionLabel = context.global.GetElectionLabel();

            ImportFileTypeId = FormSelectImport.ctlImportFileType.GetId();


            Layout.OpenColumn();

            ExtDesk_GroupBox GrpElection;
            GrpElection = Layout.OpenGroup("Import Details");

            Layout.OpenColumn();

                ctlTable = Layout.CreateComboBox("Tables", 150, 0);
                ctlTable.RegisterSelectedIndexChanged(
            new EventHandler(this.OnSelectedTableChanged));
                ctlTable.DropDownWidth = 250;
                // For CSV sources the table combo is read-only.
                if (ImportFileTypeId == SqlCodes._IMPORTFILETYPE_CSV_2)
                    ctlTable.ReadOnly = true;
                ctlPaymentType = Layout.CreateComboBox("Payment Type", 150, 
            150);
                // The payment type list is filled first, so that "Check" can be selected before
                // the change handler is registered.
                PrepareControls_PaymentType();
                ctlPaymentType.SetIndex_Text("Check");

                ctlPaymentType.RegisterSelectedIndexChanged(new EventHandler(this.OnSelectedPaymentChanged));

                ctlAccountType = Layout.CreateComboBox("Account Type", 
            150, 0);

                PreparePanel_AccountTypesFec();

                ctlElection = Layout.CreateComboBox("Default " +
            StrElectionLabel, 150, 150);

                PreparePanel_Elections();

            Layout.CloseColumn();

            Layout.OpenColumn();

                ctlAddNew = Layout.CreateComboBox(
            "Add new " + context.global.VoterTitlePlural, 50, 0);
                ctlAddNew.Add("Yes",
            TrlCore_Enum.Flg.Yes);
                ctlAddNew.Add("No", 
            TrlCore_Enum.Flg.No);
                // Adding new contacts defaults to Yes; "Allow Duplicates" starts checked only for
                // developers.
                ctlAddNew.SetIndex_Id(TrlCore_Enum.Flg.Yes);

                ctlIgnoreDuplicate = Layout.CreateCheckBox("Allow Duplicates",
            150, false);
                if (context.global.Developer)
                    ctlIgnoreDuplicate.Checked = true;

                ctlDoNotSetThankyouOnImport =
            Layout.CreateCheckBox("Do NOT set ThankYou", 150);

                ctlAllowZeroContributions = Layout.CreateCheckBox("Allow $0 Contributions",
            150);

                // The allow-zero checkbox is restored from the same user registry key that
                // OnClickImport saves it to.
                ctlAllowZeroContributions.Checked =
            ExtCore_User.GetRegistryBool(context,
            (int)TrlCore_Enum_Key.Import_Contribution_AllowZero, false);
                ctlAllowZeroContributions.Checkpoint();

                Layout.CreateLabel("All zero dollar contributions to nonmonetary payment type", 350, true);

            ctlTransferIn = Layout.CreateComboBox("Transferin", 150, 150);



            // The transfer-in combo is filled here but stays disabled until
            // OnSelectedPaymentChanged enables it.
            Make_TransferIn();

            ctlTransferIn.Enabled = false;

            ctlTransferIn.AutoSizeDropDownWidth();
            
            Layout.CloseColumn();


            Layout.CloseGroup();

            Layout.y += 10;

            PrepareControls_ListView(Layout);

            Layout.CloseColumn();

            CreateControlButton_Cancel();

            ctlMatchFields = CreateControlButton("Match Fields", 125,
        new EventHandler(OnClickMatchFields));

            Import();
        }

        /// <summary>
        /// Adds the precision combo, the Pre-Import Check and Run Import buttons, and a two-column
        /// details list view.
        /// </summary>
        public void PrepareControls_ListView(ExtDesk_Layout Layout)
        {
            Layout.NewLine();
            Layout.x += 5;

            ctlPrecision = Layout.CreateComboBox("Precision", 200, 200, false);

            ctlPrecision.Add("Max-All Available Fields",
        0);
            ctlPrecision.Add("High-Most Available Fields",
        1);
            ctlPrecision.Add("Medium - Available Fields",
        2);
            ctlPrecision.Add("Low - First, Last Name only",
        3);
            ctlPrecision.Add("Ask", 4);
            // Index 1 selects High precision; the combo stays disabled until OnClickMatchFields
            // enables it.
            ctlPrecision.SelectedIndex = 1;
            ctlPrecision.Enabled = false;

            Layout.x += 15;

            ctlPreCheck = Layout.CreateButton("Pre-Import Check",
        new EventHandler(OnClickPreCheck));
            ctlPreCheck.Width += 30;
            ctlPreCheck.Enabled = false;

            Layout.x += 31;

            // Run Import uses an async handler and starts enabled only for developers, the same
            // rule OnClickMatchFields applies.
            ctlImport = Layout.CreateButton("Run Import",
            new AsyncEventHandler(OnClickImport));

            if (context.global.Developer)
                ctlImport.Enabled = true;
            else
                ctlImport.Enabled = false;

            Layout.NewLine();
            Layout.y += 5;
            Layout.x = 5;

            // A 1x21 spacer image in the small image list makes each details row 21 pixels tall.
            Imm.Images.Add(
        ExtDesk_Icon.spacer);
            Imm.ImageSize = new Size(1, 21);

            // The list view is anchored on all four sides, so it grows with the form.
            ctlViews = Layout.CreateListView(530, 350);
            ctlViews.SmallImageList = Imm;
            ctlViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ctlViews.FullRowSelect = true;
            ctlViews.HideSelection = false;

            ctlViews.AllowColumnReorder = true;
            ctlViews.MultiSelect = false;
            ctlViews.Name = "listView1";
            ctlViews.TabIndex = 0;
            ctlViews.View = System.Windows.Forms.View.Details;

            ctlViews.Scrollable = true;
            ctlViews.GridLines = true;

            ctlViews.AddHeader("Source Column", 200);
            ctlViews.AddHeader("Trail Blazer Column", 280);
        }


    }
}
