/*
 * Looks up the saved print margins of a report for the logged-on user, reading the records through
 * the global context on the given connection. Margins comes back null when no record matches.
 */
using ExtCore;
using System;
using System.Drawing.Printing;
using System.Linq;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for ReportPreference table</summary>
    public class ExtDesk_SqlTableExtension_ReportPreference : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlreportpreference"></param>
        public ExtDesk_SqlTableExtension_ReportPreference(ExtCore_Context context, ExtCore_SqlTable_ReportPreference sqlreportpreference) : base(context, sqlreportpreference)
        {
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_ReportPreference sqlreportpreference
        {
            get
            {
                return (ExtCore_SqlTable_ReportPreference)sqltable;
            }
        }

        /// <summary>
        /// Get default preference parameters of reports from database</summary>
        /// <param name="context"></param>
        /// <param name="sqlconn"></param>
        /// <param name="intReportId"></param>
        /// <param name="intReportPreferenceVersion"></param>
        /// <param name="margins">Selected margins</param>
        public static void GetDefaultPreference(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intReportId, int intReportPreferenceVersion, out System.Drawing.Printing.Margins margins)
        {
            int i;
            ExtCore_SqlTable_ReportPreference sqltable = null;

            margins = null;
            sqltable = context.global.GetReportPreferenceRecords(sqlconn);
            // Linear scan that loads each row with GetData and stops at the first row whose report
            // id, preference version and user id all match; later duplicates are never read.
            for (i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                if (sqltable.ReportId.Data == intReportId && sqltable.PreferenceVersion.Data == intReportPreferenceVersion && sqltable.UserId.Data == context.global.LogonUserIdFromUserTable)
                    break;
            }
            // When nothing matched, i ends equal to the row count; for example, 4 rows with no
            // match leave i at 4, and margins stays null for the caller to detect.
            if (i == sqltable.dtable.Rows.Count)
                return;
            // The table's field values still hold the matched row, since GetData loaded it just
            // before the break, so each side is copied from that row.
            margins = new Margins(0, 0, 0, 0);
            margins.Left = sqltable.MarginLeft.Data;
            margins.Right = sqltable.MarginRight.Data;
            margins.Top = sqltable.MarginTop.Data;
            margins.Bottom = sqltable.MarginBottom.Data;
        }
    }
}
