using System.Windows.Forms;

using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadDocument : TrlDesk_Panel_Load
    {
        public int DocumentId;

        /// <summary>
        /// This holds the result of the last LoadData. The caller reads it afterwards to tell
        /// whether the document was read.
        /// </summary>
        public int sqlreadreturncode;

        /// <summary>
        /// the items in document combo box
        /// </summary>
        public TrlCore_SqlTable_Document sqldocument;


        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadDocument(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 52240;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Document";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // This reads one document by id, and the return code is kept rather than thrown.
            // sqldocument must be assigned by the caller first.
            sqlreadreturncode = sqldocument.SqlReadConditional(
                null,
                DocumentId
                );

        }//end method


    }
}
