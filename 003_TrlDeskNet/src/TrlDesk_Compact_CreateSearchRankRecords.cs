using ExtCore;
using TrlCore;
using System;
using System.Windows.Forms;
using System.Linq;
using ExtDeskNet;

namespace TrlDeskNet
{
/// <summary>
/// Admin panel that adds one search-rank row per monitored phrase for the chosen date, skipping
/// phrases that already have a row for that date.
/// </summary>
public class TrlDesk_Compact_CreateSearchRankRecords : TrlDesk_Panel_Process
{

    public ExtDesk_DateTimePicker ctlDate;

public TrlDesk_Compact_CreateSearchRankRecords(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
	{
		WindowId = 51602;
		WindowPreferenceVersion = 1;
	}

	public override DialogResult ActionProcess(object sender, EventArgs evArgs)
	{
    // Runs only in internal marketing mode; anywhere else it throws instead of showing an error.
    if (!context.global.IsInternalMarketingMode) throw new ExtCore_Exception();

        DateTime currentDate = DateTime.Now.Date;

        if (ctlDate.Value.Date < currentDate.Date)
        {
            ExtDesk_Util.DisplayError("Date must be >= today's date.");
            return DialogResult.Abort;
        }

        // The date must lie between today and four days ahead inclusive, so a run made on the 10th
        // accepts the 10th through the 14th.
        if (ctlDate.Value.Date > currentDate.Date.AddDays(4))
        {
            ExtDesk_Util.DisplayError("Date must be no greater than 4 days after today's date.");
            return DialogResult.Abort;
        }

            ExtCore_SqlConn pSqlConn = null;

            TrlCore_SqlTable_SearchPhrase pPhrase = new TrlCore_SqlTable_SearchPhrase(context);
            pPhrase.SelectColumn(pPhrase.SearchPhraseId);
            pPhrase.AltWhere(pPhrase.MonitorSearchRank, "=", true);
            pPhrase.SqlLoad(null);

            TrlCore_SqlTable_SearchRank pRank = new TrlCore_SqlTable_SearchRank(context);
            pRank.SelectColumn(pRank.SearchRankId);
            pRank.SelectColumn(pRank.SearchPhraseId);
            pRank.SelectColumn(pRank.RankDate);

            // All reads and inserts share this one audited transaction, so a failure part way
            // through leaves nothing committed.
            pRank.BeginAuditTran(ref pSqlConn, 0, 0, "Create Search Rank Records");

            int iIndex = 0;

            int iCount = 0;

            while (iIndex < pPhrase.dtable.Rows.Count)
            {
                pPhrase.GetData(iIndex);

                // The filter is set again on each pass so that every read looks for the current
                // phrase on the chosen date only.
                pRank.AltWhere(pRank.SearchPhraseId, "=", pPhrase.SearchPhraseId.Data);

                pRank.AltWhereAnd(pRank.RankDate, "=", ctlDate.Value.Date);

                int iResult = pRank.SqlReadConditional(pSqlConn);

                // A nonzero result is taken to mean no row was found; only then is one inserted,
                // so running the panel twice for the same date adds no duplicates.
                if (iResult != 0)
                {
                    pRank.SqlInitialize();

                    pRank.SearchPhraseId.Data = pPhrase.SearchPhraseId.Data;

                    // Stores the picker's full value, while the existence check above compares
                    // against its date part only.
                    pRank.RankDate.Data = ctlDate.Value;

                    pRank.SqlInsert(pSqlConn);

                    iCount++;
                }

                iIndex++;
            }

            pRank.CommitAuditTran(ref pSqlConn);

            ExtCore_Util.DisplayResult(context, "Operation complete - " + iCount + " search rank records created.");

            return DialogResult.OK;
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Create Search Rank Records";

		layout.OpenColumn(180);

		layout.OpenGroup();
        ctlDate = layout.CreateDateTimePicker("Rank Date", 140, false);
        ctlDate.ShowCheckBox = false;
        layout.CloseGroup();

        layout.CloseColumn();
	}

	public override void VerifyParameters()
	{
		return;
	}
}
}
