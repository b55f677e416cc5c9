/*
 * Exception that carries a message and keeps the context object passed to it.
 */
using System;

namespace ExtCore
{
    public class ExtCore_ShutdownException : Exception
    {
        public ExtCore_Context context;

        public ExtCore_ShutdownException(ExtCore_Context context, string strError)
          : base(strError)
        {
            this.context = context;
        }
    }
}
