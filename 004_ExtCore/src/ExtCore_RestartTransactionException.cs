/*
 * Exception that wraps an inner exception with a message and keeps the context object it was
 * created with.
 */
using System;

namespace ExtCore
{
    public class ExtCore_RestartTransactionException : Exception
    {
        public ExtCore_Context context;

        public ExtCore_RestartTransactionException(
          ExtCore_Context context,
          string strError,
          Exception exception)
          : base(strError, exception)
        {
            this.context = context;
        }
    }
}
