/*
 * Wraps an appointment SQL table so foreach over it yields AppointmentVM items, handing its
 * context and table to ExtCore_SqlTableEnumerator.
 */
using System.Collections;
using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
  [SqlTableEnumerable]
  [AutoUpdate]
  public class TrlCore_SqlTableEnumerable_Appointment : IEnumerable<AppointmentVM>
  {
    public TrlCore_Context context { get; set; }

    public TrlCore_SqlTable_Appointment SqlTable { get; set; }
    public TrlCore_SqlTableEnumerable_Appointment(TrlCore_Context context, TrlCore_SqlTable_Appointment sqlEvent)
    {
      this.SqlTable = sqlEvent;
    }
    public IEnumerator<AppointmentVM> GetEnumerator()
    {
      // Each call builds a new enumerator, so separate loops never share a position.
      return new ExtCore_SqlTableEnumerator<AppointmentVM>(context, SqlTable);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      // Only the generic GetEnumerator works; non-generic enumeration throws.
      throw new ExtCore_Exception("Needed to satisfy IEnumerable interface, but is not used by our app.");
    }
  }
}
