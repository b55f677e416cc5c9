/*
 * Keeps a caller-supplied FEC disclosure report table in the panel's sqldisclosurereport field.
 */
namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void SpecifyAdditionalTables(TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Replaces any table set earlier, and a null argument leaves the field null.
            sqldisclosurereport = sqlfecdisclosurereport;
        }

    }

}
