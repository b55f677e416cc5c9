using System.Collections;
using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
  [SqlTableEnumerable]
  [AutoUpdate]
  public class TrlCore_SqlTableEnumerable_Precinct : IEnumerable<PrecinctVM>
  {
    public TrlCore_Context context { get; set; }

    public TrlCore_SqlTable_Precinct SqlTable { get; set; }
    public TrlCore_SqlTableEnumerable_Precinct(TrlCore_Context context, TrlCore_SqlTable_Precinct sqlprecinct)
    {
      this.SqlTable = sqlprecinct;
    }
    public IEnumerator<PrecinctVM> GetEnumerator()
    {
      return new ExtCore_SqlTableEnumerator<PrecinctVM>(context, SqlTable);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      throw new ExtCore_Exception("Needed to satisfy IEnumerable interface, but is not used by our app.");
    }
  }
}
