using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Holds a sign type id and its web label; the constructor sets only the context.
    /// </summary>
    public class TrlCore_SignType
    {
        public TrlCore_Context                      context;
        public int SignTypeID;
        public string WebLabel;

        /****************************************************************************
        **  PUBLIC method - constructor
        ****************************************************************************
        */
        public TrlCore_SignType(TrlCore_Context context)
        {
            this.context = context;
        } // TrlCore_SignType ()
    } // class
} // namespace
