/*
 * Loads the period's transfers in and out, sends report building to a form-specific method chosen
 * by report type code, and decides whether contributions and refunds are itemized. Each transfer
 * loader builds its query in a fixed order (joins, selected columns, filters, ordering) and then
 * loads it into the sqltransferin or sqltransferout field of this partial class. The filters read
 * dtBeginCycle and dtEndingPeriod, so both must be set before either loader runs. The itemization
 * checks compare amounts with formCompact.FECContributionItemizedLevel, and the refund check also
 * reads FecGlobal.ContributionsByContactId.
 */
using ExtCore;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
        /// <summary>
        /// Joins must be added before SelectColumn names the joined columns. The transferer and its
        /// zip code use outer joins, so a transfer with no matching transferer or zip code still
        /// loads. The entity type join is not the outer variant.
        /// </summary>
        public void GetSqlTransferIn(ExtCore_SqlConn sqlconn)
        {
            sqltransferin = new TrlCore_SqlTable_TransferIn(context);

            sqltransferin.JoinOuter_Transferer();
            sqltransferin.sqltransferer.JoinOuter_ZipCode();
            sqltransferin.sqltransferer.Join_EntityType();

            // SelectAll takes the transfer-in table's own columns; each joined column the caller
            // needs has to be added one by one below.
            sqltransferin.SelectAll();
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.CommitteeName);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.EntityTypeId);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.FilerId);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.FirstName);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.LastName);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.Phone);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street2);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.TransfererId);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.ZipCode);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.sqlZipCode.City);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.sqlZipCode.State);
            sqltransferin.SelectColumn(sqltransferin.sqltransferer.sqlEntitytype.EntityTypeCode);

            // Only transfers dated between dtBeginCycle and dtEndingPeriod are loaded, and only
            // those whose own AccountFecTypeId is one of the two values passed, 1 or 0.
            sqltransferin.AltWhereDateRange(sqltransferin.TransferDate, dtBeginCycle, dtEndingPeriod);
            sqltransferin.AltWhereInAnd(sqltransferin.AccountFecTypeId, 1, 0);
            // Ordering by date and then by id keeps transfers on the same date in a repeatable
            // order.
            sqltransferin.SetOrder(sqltransferin.TransferDate, sqltransferin.TransferInId);
            sqltransferin.SqlLoad(sqlconn);
        }
        /// <summary>
        /// The transfer-out table has no account type column of its own, so the account table is
        /// joined to filter on AccountFecTypeId. The transferee and account joins are not outer, so
        /// a transfer with no matching row for either is not loaded.
        /// </summary>
        public void GetSqlTransferOut(ExtCore_SqlConn sqlconn)
        {
            sqltransferout = new TrlCore_SqlTable_TransferOut(context);

            sqltransferout.Join_Transferee();
            sqltransferout.sqlTransferee.JoinOuter_ZipCode();
            sqltransferout.sqlTransferee.Join_EntityType();
            sqltransferout.Join_Account();

            sqltransferout.SelectAll();
            sqltransferout.SelectColumn(sqltransferout.sqlaccount.AccountFecTypeId);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.CommitteeName);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.EntityTypeId);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.FilerId);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.FirstName);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.LastName);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.Phone);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.Street);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.Street2);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.TransfereeId);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.ZipCode);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.sqlzipcode.City);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.sqlzipcode.State);
            sqltransferout.SelectColumn(sqltransferout.sqlTransferee.sqlentitytype.EntityTypeCode);

            sqltransferout.AltWhereDateRange(sqltransferout.Date, dtBeginCycle, dtEndingPeriod);
            // Unlike transfers in, only account type 1 is accepted here.
            sqltransferout.AltWhereAnd(sqltransferout.sqlaccount.AccountFecTypeId, "=", 1);
            // The order is set by assigning strOrder directly rather than through SetOrder.
            sqltransferout.strOrder = "CL011579";
            sqltransferout.SqlLoad(sqlconn);
        }

        public void Initialize()
        {
            // Nothing assigns sqlconn in this method, so every Form method below is called with
            // null.
            ExtCore_SqlConn sqlconn = null; // database native connnection

            switch (formCompact.ctlReportType.GetCode())
            {
                case "12C":
                case "12G":
                case "12P":
                case "12R":
                case "12S":
                case "30R":
                case "30S":
                case "60D":
                case "M2":
                case "M3":
                case "M4":
                case "M5":
                case "M6":
                case "M7":
                case "M8":
                case "M9":
                case "M10":
                case "M11":
                case "M12":
                case "MY":
                case "Q1":
                case "Q2":
                case "Q3":
                case "YE":
                case "MYE":
                case "TER":
                case "24":
                    Form3(sqlconn);
                    break;
                // The election date is looked up and the post-election flag is set before Form3
                // runs, so Form3 can read both.
                case "30G":
                    dtGeneralElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context,
                        formCompact.ctlElection.GetId());
                    FecGlobal.PostElectionAggregateRequired = true;
                    Form3(sqlconn);
                    break;
                // These codes are built by Form3L instead of Form3.
                case "Q2S":
                case "QSA":
                case "QYS":
                case "QYE":
                case "QMS":
                case "M7S":
                case "MSA":
                case "MYS":
                case "MSY":
                    Form3L(sqlconn);
                    break;
                case "F1":
                    Form1(sqlconn);
                    break;
                case "F2":
                    Form2(sqlconn);
                    break;
                case "F8":
                    Form8(sqlconn);
                    break;
                case "48":
                    Form6(sqlconn);
                    break;
                case "F99":
                    Form99(sqlconn);
                    break;
                // An unrecognised code shows a message and is then built as Form 3 anyway.
                default:
                    MessageBox.Show("Report type Unknown, Default to Form 3");
                    Form3(sqlconn);
                    break;
            } // END switch report type code
        } // END Initialize

        /// <summary>
        /// Returns true on the first test that passes. A row is itemized when it is forced, when
        /// its cycle aggregate is above the level, or when the absolute amount is above it. With a
        /// level of 200, an aggregate of exactly 200 fails the second test, and an amount of -250
        /// passes the third.
        /// </summary>
        public bool IsContributionItemized(DataRow row)
        {
            if (sqlcontribution.ForceItemization.GetData(row))
                return true;
            if (sqlcontribution.Disclosure_CycleAggregate.GetData(row) > formCompact.FECContributionItemizedLevel)
                return true;
            if (ExtCore_Decimal.GetAbsolute(context, sqlcontribution.Amount.GetData(row))
                > formCompact.FECContributionItemizedLevel)
                return true;

            return false;
        }

        public bool IsContributionRefundItemized(DataRow rowRefund)
        {
            // Forced itemization is checked first, so it wins when a row is both forced and
            // prevented.
            if (sqlcontributionrefund.ForceItemization.GetData(rowRefund))
                return true;
            if (sqlcontributionrefund.PreventItemization.GetData(rowRefund))
                return false;

            // Looks up the refunded contributor's contributions by the refund's VoterId.
            DataRowView[] rowarray = FecGlobal.ContributionsByContactId.FindRows(
                sqlcontributionrefund.VoterId.GetData(rowRefund));

            // With no matching contribution, the refund's own cycle aggregate decides; a value
            // equal to the level is not itemized.
            if (rowarray.Length == 0) // contributor/voter not found when creating data
            {
                if (sqlcontributionrefund.Disclosure_CycleAggregate.GetData(rowRefund)
                    <= formCompact.FECContributionItemizedLevel)
                    return false;

                return true;
            }

            // The last matching row in the view's order supplies the cycle aggregate, read with
            // the contribution table's column accessor.
            DataRowView rowv = rowarray[rowarray.Length - 1];

            if (sqlcontribution.Disclosure_CycleAggregate.GetData(rowv.Row)
                <= formCompact.FECContributionItemizedLevel)
                return false;

            return true;
        }
    }
}
