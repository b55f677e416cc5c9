/*
 * Exception for import failures that keeps the ExtCore_Context it arose in, with a message and
 * optionally the exception that caused it.
 */
using System;

namespace ExtCore
{
	public class ExtCore_FatalImportException : Exception
	{
		public ExtCore_Context context;
        public ExtCore_FatalImportException(ExtCore_Context context, string strError, Exception exception) : base(strError, exception) { this.context = context; }
        public ExtCore_FatalImportException(ExtCore_Context context, string strError) : base(strError) { this.context = context; }
    }
}
