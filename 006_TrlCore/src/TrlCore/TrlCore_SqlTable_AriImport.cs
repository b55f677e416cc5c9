/*
 * Base for the import tables: it declares the bookkeeping columns each one carries and the layout
 * version, and it supplies the column selection and setup they share. SelectAristotleColumns first
 * sets VendorVersion from the primary database name. It then walks FieldList and selects each data
 * column that the subclass's IsColumnPresent accepts. Subclasses fill ImportRecordId from their
 * own identity getter and call base.SetTableInfo before naming the table.
 */
using System;
using System.Collections.Generic;

using ExtCore;

namespace TrlCore
{
    using ExtCore;

    //--------------------------------//
    //  TrlCore_SqlTable_AriImport.CS //
    //--------------------------------//

    // Master source file.

    //--------------------
    // TrlCore_SqlTable_AriImport //
    //--------------------

    /// <summary>
    /// base class for Aristotle import files
    /// </summary>
    [AutoUpdate]
    public abstract class TrlCore_SqlTable_AriImport : TrlCore_SqlTable
    {
        public TrlCore_Context context { get { return base.context; } }
        //---------------------
        // column descriptors //
        //---------------------
        
        #region Descriptors
        [GenericColumnDescriptor]
        public ExtCore_DescBool Imported;

        [GenericColumnDescriptor]
        public ExtCore_DescBool ImportError;

        [GenericColumnDescriptor]
        public ExtCore_DescBool SkipImport;                  // record exists with zero values; allows identity for import records

        /// <summary>
        /// This is a plain field that no code here sets; the subclasses' ImportRecordId getters
        /// store their identity descriptor in it.
        /// </summary>
        [GenericColumnDescriptor]
        public ExtCore_DescInteger ImportRecordId;

        [GenericColumnDescriptor]
        public ExtCore_DescString ImportErrorText;

        /// <summary>
        /// to extract file layout version numbers
        /// </summary>
        public int VendorVersion;
        #endregion Descriptors

        //-----------------
        // initialization //
        //-----------------

        #region Constructors

        public TrlCore_SqlTable_AriImport(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_AriImport(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AriImport(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AriImport(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion Constructors

        //---------//
        // methods //
        //---------//

        #region SqlTable

        public abstract override void CreateDescriptors();

        /// <summary>
        /// The default accepts every column; subclasses override it to decide per VendorVersion.
        /// </summary>
        public virtual bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            return true;
        }

        public void SelectAristotleColumns()
        {
            ExtCore_DescObj descobj;
            // The loop below walks this list by index.
            List<ExtCore_DescObj> fields = FieldList;

            // determine layout version from the database name
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - database.name = " + context.global.sqldatabasePrimary.DatabaseNameProperty);

            // Lowercasing makes the match ignore case, and a null database name would throw here.
            // Names in the first group give 9022, while the second group and any unlisted name
            // both give 9062.
            switch (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower())
            {
                case "clientalpha":
                case "clientbravo":
                case "clientcharlietestimport":
                case "clientcharlie":
                case "clientdelta":
                case "clientecho":
                case "clientfoxtrot":
                case "clientgolf":
                case "clientgolf_test":
				case "clienthotel":
                    VendorVersion = 9022;
                    break;

                case "clientindia":
                case "clientindiatestimport":

                    VendorVersion = 9062;
                    break;

                default:
                    VendorVersion = 9062;

                    break;
            }

            // Each field is selected unless it is one of the bookkeeping columns or Include, or
            // IsColumnPresent rejects it. With one side cast to Object, these tests compare
            // references, so the exclusion works only on the very descriptor objects held in these
            // fields.
            for (int iField = 0; iField < fields.Count; iField++)
            {
                descobj = fields[iField];

                if ((Object)descobj != ImportRecordId
                 && (Object)descobj != Imported
                 && (Object)descobj != ImportError
                 && (Object)descobj != ImportErrorText
                 && (Object)descobj != SkipImport
                 && (Object)descobj != Include
                 && IsColumnPresent(descobj)) 
                    SelectColumn(descobj);
            }
        }

        /// <summary>
        /// Subclasses call this before assigning their own names. It sets the flags shared by every
        /// import table and then calls SqlInitialize.
        /// </summary>
        public override void SetTableInfo()
        {
            SkipExport = true;     // no standard export support for Aristotle tables; they are project specific; set per table for special cases
            TriggersSupplied = true;
            CreateManually = true;
            DeveloperOnly = true;
            SqlInitialize();
        }

        #endregion SqlTable
    }
}
