using System.Data.SqlClient;
using ExtCore;

namespace FenmeDex
{
    /// <summary>
    /// Holds a sign type id and its web label; the constructor sets only the context.
    /// </summary>
    public class FenmeDex_SignType
    {
        public FenmeDex_Context                      context;
        public int SignTypeID;
        public string WebLabel;

        /****************************************************************************
        **  PUBLIC method - constructor
        ****************************************************************************
        */
        public FenmeDex_SignType(FenmeDex_Context context)
        {
            this.context = context;
        } // FenmeDex_SignType ()
    } // class
} // namespace
