/*
 * Produces one F2S line for each authorized committee related to the candidate's committee.
 * Generate walks the related-committee table and copies each child committee's FEC number, name
 * and address, plus the master's candidate FEC number, into a new SqlForm2S row. GetFecText then
 * reads every SqlForm2S row back and renders each as a nine-column delimited line. Generate has to
 * run first, since GetFecText only reads the rows it created.
 */
namespace FecDisclosure;
using System.Text;
using System.Linq;

using ExtCore;
using TrlCore;


public class FecForm2S : FecForm
{
    public FecForm2S(TrlCore_Context context, FecReport fecreport) : base(context, fecreport) {}

    public override void Generate()
    {
        int I;
        // The loop starts at index 1. With three related rows, only rows 1 and 2 become F2S rows,
        // and row 0 produces none.
        for (I = 1; I < SqlCommitteeRelated.dtable.Rows.Count; I++)
        {

            SqlCommitteeRelated.GetData(I);

            this.SqlForm2S.SqlInitialize();

            SqlForm2S.FormType.Text               = "F2S";
            SqlForm2S.CandidateFecNumber.Text     = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
            SqlForm2S.AuthCommitteeFecNumber.Text = this.SqlCommitteeRelated.sqlcommitteeChild.FECNumber.Text;
            SqlForm2S.AuthCommitteeName.Text      = this.SqlCommitteeRelated.sqlcommitteeChild.CommitteeName.Text;
            SqlForm2S.AuthCommitteeStreet1.Text   = this.SqlCommitteeRelated.sqlcommitteeChild.Address1.Text;
            SqlForm2S.AuthCommitteeStreet2.Text   = this.SqlCommitteeRelated.sqlcommitteeChild.Address2.Text;
            SqlForm2S.AuthCommitteeCity.Text      = this.SqlCommitteeRelated.sqlcommitteeChild.City.Text;
            SqlForm2S.AuthCommitteeState.Text     = this.SqlCommitteeRelated.sqlcommitteeChild.State.Text;
            // The ZIP code is passed with start 0 and length 5, so only its first five characters
            // are kept.
            SqlForm2S.AuthCommitteeZipCode.Text   = ExtCore_String.Substring(context, this.SqlCommitteeRelated.sqlcommitteeChild.ZipCode.Text, 0, 5);

            this.SqlForm2S.CreateDataRow();

        }
    }
    public override string GetFecText()
    {
        StringBuilder result = new StringBuilder();

        int I;
        // Rows are read from index 0, one line each, and an empty table yields an empty string.
        for (I=0; I < this.SqlForm2S.dtable.Rows.Count; I++)
        {
            this.SqlForm2S.GetData(I);

            FecLine fecline = new FecLine(context);
            fecline.flgNewFECDelimitor = true;
            fecline.AppendColumn(1, SqlForm2S.FormType.Text);
            fecline.AppendColumn(2, SqlForm2S.CandidateFecNumber.Text);
            fecline.AppendColumn(3, SqlForm2S.AuthCommitteeFecNumber.Text);
            fecline.AppendColumn(4, SqlForm2S.AuthCommitteeName.Text);
            fecline.AppendColumn(5, SqlForm2S.AuthCommitteeStreet1.Text);
            fecline.AppendColumn(6, SqlForm2S.AuthCommitteeStreet2.Text);
            fecline.AppendColumn(7, SqlForm2S.AuthCommitteeCity.Text);
            fecline.AppendColumn(8, SqlForm2S.AuthCommitteeState.Text);
            fecline.AppendColumn(9, SqlForm2S.AuthCommitteeZipCode.Text);
            fecline.Append();

            result.Append(fecline.ToString());
        }
		return result.ToString();
	}
}
