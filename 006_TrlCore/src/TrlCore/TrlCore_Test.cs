/*
 * Keeps only the context object passed to its constructor, with no other fields or behavior.
 */
using System.Xml.Serialization;

using System.Data.SqlClient;
using TrlCore;

namespace TrlCore
{
    public class TrlCore_Test
    {
        public TrlCore_Context context;

        public TrlCore_Test(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
