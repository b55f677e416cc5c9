/*
 * Configures a small chart-only metric panel for a contact's email statistics, following the same
 * setup as the contribution panel. sqlvoter must be set from outside before AfterConstructor runs,
 * because AfterConstructor throws otherwise and then passes the table to the base class as
 * sqltableBase.
 */
using ExtCore;
using ExtDeskNet;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ContactEmail : TrlDesk_Panel_MetricAlt
	{
		public TrlCore_SqlTable_Voter sqlvoter = null;

		public const string SerializationName = "Ext._TY015649";

        /// <summary>
        /// Hides the inherited member with new and just returns base.context, so callers reach the
        /// same object through the TrlCore_Context type.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

		public TrlDesk_Compact_ContactEmail(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 53115;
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
			SetWindowTitle("Email Messages");
		}

		public TrlDesk_Compact_ContactEmail(TrlCore_Context context) : this(context, null)
		{
		}

		public override void AfterConstructor()
		{
			if (sqlvoter == null)
			{
			throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_ContactEmail.CS", "AfterConstructor", 48);
			}
            sqltableBase = sqlvoter;
		}

		/// <summary>
		/// Sent and Opened share the number 1, and Open Rate uses 2.
		/// </summary>
		public override void DefineMetrics()
		{
			DefineMetric(sqlvoter.EmailMessagesSent, "Sent", 1);
			DefineMetric(sqlvoter.EmailMessagesOpened, "Opened", 1);
			DefineMetric(sqlvoter.EmailOpenRate, "Open Rate", 2);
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
