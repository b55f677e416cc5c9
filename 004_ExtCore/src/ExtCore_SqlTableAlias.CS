using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
namespace ExtCore
{
  public class ExtCore_SqlTableAlias
  {
    public ExtCore_Context context;
    public Int32 TableId;
    public String TableNameAlias;
    public String TableNameSymbolic;
    public ExtCore_SqlTableAlias(ExtCore_Context context) { this.context = context; }
  } // ExtCore_SqlTableAlias
} // ExtCore
