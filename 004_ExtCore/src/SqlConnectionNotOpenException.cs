/*
 * An exception that carries an ExtCore_Context; strError becomes its Message.
 */
using System;

namespace ExtCore
{

public class SqlConnectionNotOpenException : Exception
{
public ExtCore_Context context;

////////////////////
public SqlConnectionNotOpenException(ExtCore_Context context, string strError) : base(strError)
{
this.context = context;

}
}
}
