using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// Schedule E of a form 24 48-hour report: the same lines as the 24-hour report, with a
    /// 10,000 threshold. The 48-hour report's data load has no expenditures, so they are loaded here.
    /// </summary>
    public class FecScheduleE_F24_48 : FecScheduleE_F24_24
    {
        public override decimal ThresholdAmount => 10000;

        public FecScheduleE_F24_48(TrlCore_Context context, FecForm24 fecform24) : base(context, fecform24)
        {
        }

        public override void Generate()
        {
            FecReport.GetSqlExpenditures(null);
            base.Generate();
        }
    }
}
