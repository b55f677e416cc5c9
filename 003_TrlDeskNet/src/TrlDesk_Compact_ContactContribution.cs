/*
 * Configures a small chart-only metric panel that shows a contact's contribution figures, read
 * from a voter table. The voter table must be put in sqlvoter after construction and before
 * AfterConstructor runs. AfterConstructor then hands it to the base class as sqltableBase, and
 * DefineMetrics reads four of its columns.
 */
using ExtCore;
using ExtDeskNet;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ContactContribution : TrlDesk_Panel_MetricAlt
	{
		public TrlCore_SqlTable_Voter sqlvoter = null;

		public const string SerializationName = "Ext._TY015637";

		public TrlDesk_Compact_ContactContribution(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 53102;
			WindowPreferenceVersion = 1;

			Extension.SerializationName = SerializationName;

			ShowControlPanel = false;
			ShowToolStrip = true;
			ShowGrid		= false;
			ShowChart		= true;
			SplitterDistanceLeft = 365;
			SplitterDistanceTop = 200;
			ProgrammaticallyDefineMetrics = true;
			IncludePeriodDates = false;
			SetWindowTitle("Contributions");
		}

		public TrlDesk_Compact_ContactContribution(TrlCore_Context context) : this(context, null)
		{
		}

		public override void AfterConstructor()
		{
            // The check fails with an exception when no voter table was assigned, so whoever
            // creates the panel must set sqlvoter between the constructor and this call.
            if (sqlvoter == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_ContactContribution.CS", "AfterConstructor", 46);
            }
            sqltableBase = sqlvoter;
        }

		/// <summary>
		/// Each voter column is registered with its display label and a number: the two totals
		/// share 1, the count uses 2 and the average uses 3.
		/// </summary>
		public override void DefineMetrics()
		{
			DefineMetric(sqlvoter.ContributionTotal, "Contributions", 1);
			DefineMetric(sqlvoter.PledgeOpenTotal, "Pledges Due", 1);
			DefineMetric(sqlvoter.ContributionCount, "Number Contributions", 2);
			DefineMetric(sqlvoter.ContributionAverage, "Average Contribution", 3);
		}

		public override Size GetZoomSize()
		{
			return new Size(600, 300);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetSizeAbsolute(400, 200);
		}
	}
}
