/*
 * Loads the document references for one owner, sorted by document name, and logs how many rows
 * came back. LoadData builds the query on sqldocumentreference in a set order: the owner
 * condition, then the sort order, then SqlLoad, then the console line that reads the loaded table.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadDocumentReferences : TrlDesk_Panel_Load
    {
        public int Category;
        public int OwnerId;

        /// <summary>
        /// the documents contained within the record 
        /// </summary>
        public TrlCore_SqlTable_DocumentReference
            sqldocumentreference;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadDocumentReferences(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51734;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Documents/Images";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // OwnerId 0 is treated as no owner, so only the null-owner condition is set. Any other
            // id adds an equality on OwnerId followed by the or-null condition on the same column.
            if (OwnerId == 0)
            {
                sqldocumentreference.WhereNull(
                    sqldocumentreference.OwnerId
                    );
            }
            else
            {
                sqldocumentreference.AltWhere(
                    sqldocumentreference.OwnerId,
                    "=",
                    OwnerId);

                sqldocumentreference.WhereOrNull(
                    sqldocumentreference.OwnerId
                    );
            }


            // Sorted by the joined document's Name, with DocumentReferenceId breaking ties so rows
            // with equal names keep a stable order.
            sqldocumentreference.SetOrder(
                sqldocumentreference.sqldocument.Name,
                sqldocumentreference.DocumentReferenceId
                );


            sqldocumentreference.SqlLoad(
                null
                );

            // Runs after SqlLoad and reads dtable.Rows.Count, so dtable must be non-null here or
            // this line throws.
            ExtCore_Console.WriteLine(context,
                ExtCore_Debug.GetSourceLoc("LoadData", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_LoadDocumentReferences.CS", 49)
                + " - count = " + sqldocumentreference.dtable.Rows.Count);

        }//end method


    }
}
