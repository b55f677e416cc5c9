using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public abstract class FecForm3P : FecForm
    {
        public TrlCore_SqlTable_ExpenditureCategory SqlExpenditureCategory { get; set; }
        public TrlCore_SqlTable_ExpenditureType SqlExpenditureType { get; set; }
        public TrlCore_SqlTable_FEC_Form3P SqlForm3P { get; set; }
        public TrlCore_SqlTable_Invoice SqlInvoice_All { get; set; }

        public FecForm3P(TrlCore_Context context, FecReport fecreport) : base(context, fecreport)
        {
            SqlExpenditureCategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
            SqlExpenditureType = new TrlCore_SqlTable_ExpenditureType(context, true);
            SqlInvoice_All = new TrlCore_SqlTable_Invoice(context, true);
        }
    }
}
