using System;

namespace ExtCore
{
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /// <summary>
    /// Exception raised when an API session has expired
    /// </summary>
    public class ExtCore_ApiSessionExpiredException : Exception
    {
        /// <summary>
        /// The context is kept on the exception so a handler catching an expired session can still
        /// reach the context it was raised under.
        /// </summary>
        public ExtCore_Context context;
        /************************************************************************************************************/
        /// <summary>
        /// Initializes a new instance of the ExtCore_ApiSessionExpiredException class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="strError">
        /// A string describing the error.
        /// </param>
        /// <seealso cref="ExtCore_Context"/>
        public ExtCore_ApiSessionExpiredException(ExtCore_Context context, string strError) : base(strError)
        {
            // The context is stored as given; a null context is not rejected here.
            this.context = context;
        } /* ExtCore_ApiSessionExpiredException */
    } /* ExtCore_ApiSessionExpiredException */
} /* ExtCore */
