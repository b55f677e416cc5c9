/*
 * Describes one column of an import file as a database row and turns a file's comma-separated
 * header into such rows, each with a database column id. CreateColumnsFromHeaderLine resolves each
 * compressed label in stages: attribute prefixes for one import type, then earlier rows tied to an
 * import map, then the alias table. It inserts one row per field. CreateColumnsFromMapSignature
 * instead copies the column ids of an existing import map whose label signature matches the
 * header. Once a job's rows are loaded, ValidateMapping and GetMappedColumnDescriptors check and
 * apply the mapping; both read the sqlimportcolumn join, so JoinOuter_ImportColumn (and
 * JoinOuter_ImportDateFormat for date columns) must be called before loading.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace TrlCore
{
    // ================================================================================
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ImportJobColumn : TrlCore_SqlTable
    {
        // ------------------------------------------------------------
        // static data
        // ------------------------------------------------------------
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        // ------------------------------------------------------------
        // columns
        // ------------------------------------------------------------
        // instance variables
        protected ExtCore_DescInteger _ColumnNumber;
        /// <summary>
        /// Each descriptor field stays null until its property getter first runs; the getter then
        /// builds it once and returns the same object on every later call.
        /// </summary>
        protected ExtCore_DescInteger _ImportColumnId;
        protected ExtCore_DescInteger _ImportDateFormatId;
        protected ExtCore_DescInteger _ImportJobColumnId;
        protected ExtCore_DescInteger _ImportJobId;
        protected ExtCore_DescInteger _ImportMapId;
        protected ExtCore_DescInteger _ImportRunId;
        /// <summary>
        /// Every _CL_ code is "CL" followed by the matching _ID_ value padded to six digits, so
        /// 56349 gives CL056349; keep each pair in step when adding a column.
        /// </summary>
        public const int _ID_ImportMapId = 56349;
        public const string _CL_ImportMapId = "CL056349";
        protected ExtCore_DescString _CellValue;
        protected ExtCore_DescString _CompressedLabel;
        protected ExtCore_DescString _Label;
        public const int _ID_CellValue = 57464;
        public const int _ID_ColumnNumber = 51344;
        public const int _ID_CompressedLabel = 56350;
        public const int _ID_ImportDateFormatId = 54222;
        public const int _ID_ImportColumnId = 51343;
        public const int _ID_ImportJobColumnId = 51340;
        public const int _ID_ImportJobId = 51341;
        public const int _ID_ImportRunId = 55317;
        public const int _ID_Label = 51342;
        public const string _CL_CellValue = "CL057464";
        public const string _CL_ColumnNumber = "CL051344";
        public const string _CL_CompressedLabel = "CL056350";
        public const string _CL_ImportColumnId = "CL051343";
        public const string _CL_ImportDateFormatId = "CL054222";
        public const string _CL_ImportJobColumnId = "CL051340";
        public const string _CL_ImportJobId = "CL051341";
        public const string _CL_ImportRunId = "CL055317";
        public const string _CL_Label = "CL051342";
        // ------------------------------------------------------------
        // allow access to the context within the class without explicit casting
        public new TrlCore_Context context { get { return base.context; } }
        // ------------------------------------------------------------
        // accessors
        public int ImportTypeId;


        // ------------------------------------------------------------
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }


        /// <summary>
        /// NullAllowed is left unset here, unlike most integer columns in this class; the insert
        /// paths always fill this column with the field's 1-based position in the header.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ColumnNumber
        {
            get
            {
                if (_ColumnNumber == null)
                {
                    _ColumnNumber = CreateDescInteger(_ID_ColumnNumber, _CL_ColumnNumber, "ColumnNumber");
                }
                return _ColumnNumber;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ImportDateFormatId
        {
            get
            {
                if (_ImportDateFormatId == null)
                {
                    _ImportDateFormatId = CreateDescInteger(_ID_ImportDateFormatId, _CL_ImportDateFormatId, "ImportDateFormatId");
                    // NullAllowed is set only when the descriptor is first built, so the setting
                    // lasts for the life of this instance.
                    _ImportDateFormatId.NullAllowed = true;
                }
                return _ImportDateFormatId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ImportColumnId
        {
            get
            {
                if (_ImportColumnId == null)
                {
                    _ImportColumnId = CreateDescInteger(_ID_ImportColumnId, _CL_ImportColumnId, "ImportColumnId");
                    _ImportColumnId.NullAllowed = true;
                }
                return _ImportColumnId;
            }
        }


        /// <summary>
        /// Built with CreateDescInteger_Identity, and none of the inserts in this class assign it,
        /// so the key comes from the database on insert.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportJobColumnId
        {
            get
            {
                if (_ImportJobColumnId == null)
                {
                    _ImportJobColumnId = CreateDescInteger_Identity(_ID_ImportJobColumnId, _CL_ImportJobColumnId, "ImportJobColumnId");
                }
                return _ImportJobColumnId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ImportJobId
        {
            get
            {
                if (_ImportJobId == null)
                {
                    _ImportJobId = CreateDescInteger(_ID_ImportJobId, _CL_ImportJobId, "ImportJobId");
                    // Nullable, but both insert paths in this class fill it with the job id passed
                    // to them.
                    _ImportJobId.NullAllowed = true;
                }
                return _ImportJobId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ImportMapId
        {
            get
            {
                if (_ImportMapId == null)
                {
                    _ImportMapId = CreateDescInteger(_ID_ImportMapId, _CL_ImportMapId, "ImportMapId");
                    // Nullable; the label lookup in CreateColumnsFromHeaderLine only counts
                    // earlier rows where this is set, so rows created there are not matched by it.
                    _ImportMapId.NullAllowed = true;
                }
                return _ImportMapId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ImportRunId
        {
            get
            {
                if (_ImportRunId == null)
                {
                    _ImportRunId = CreateDescInteger(_ID_ImportRunId, _CL_ImportRunId, "ImportRunId");
                    // SelectRowsForImportJob reads only rows where this is still null.
                    _ImportRunId.NullAllowed = true;
                }
                return _ImportRunId;
            }
        }


        /// <summary>
        /// Marked as a virtual column: besides a length, it gets a derivation delegate that the
        /// other string columns do not.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString CellValue
        {
            get
            {
                // The delegate is rebuilt on every get but is only passed on the first, when the
                // descriptor is created; it returns the two-character text ''.
                ExtCore_Delegate_GetDerivation GetDerivation = delegate ()
                {
                    return "''";
                };
                if (_CellValue == null)
                {
                    // Length 64000, far wider than the 255 given to the two label columns.
                    _CellValue = CreateDescString(_ID_CellValue, _CL_CellValue, "CellValue", 64000, GetDerivation);
                }
                return _CellValue;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescString CompressedLabel
        {
            get
            {
                if (_CompressedLabel == null)
                {
                    _CompressedLabel = CreateDescString(_ID_CompressedLabel, _CL_CompressedLabel, "CompressedLabel", 255);
                }
                return _CompressedLabel;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescString Label
        {
            get
            {
                if (_Label == null)
                {
                    _Label = CreateDescString(_ID_Label, _CL_Label, "Label", 255);
                }
                return _Label;
            }
        }


        /// <summary>
        /// These stay null until the matching JoinOuter_ method or a caller sets them; code that
        /// reads a joined column first needs that join in place.
        /// </summary>
        public TrlCore_SqlTable_ImportColumn sqlimportcolumn { get; set; }
        public TrlCore_SqlTable_ImportDateFormat sqlimportdateformat { get; set; }
        public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
        public TrlCore_SqlTable_ImportMap sqlimportmap { get; set; }


        public bool HasFirstName
        {
            // Passes ImportColumnId and the id 48802 to HasRow; ValidateName pairs this with
            // HasLastName's 48810.
            get { return HasRow(ImportColumnId, 48802); }
        }


        public bool HasLastName
        {
            get { return HasRow(ImportColumnId, 48810); }
        }


        // ============================================================
        // constructors
        // ============================================================
        public TrlCore_SqlTable_ImportJobColumn(TrlCore_Context context) : base(context)
        {
        }


        /// <summary>
        /// flgSelect is passed to the base unchanged; the insert paths below use this form with
        /// true.
        /// </summary>
        public TrlCore_SqlTable_ImportJobColumn(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }


        /// <summary>
        /// Binds the table to the given database instead of the context's default one.
        /// </summary>
        public TrlCore_SqlTable_ImportJobColumn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }


        public TrlCore_SqlTable_ImportJobColumn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


        /// <summary>
        /// No correction work is done for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }


        // ------------------------------------------------------------
        public static void CreateColumnsFromHeaderLine(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intImportFileId, int intImportTypeId, string strHeader)
        {
            // Every element of the resulting array becomes one inserted row, numbered by its
            // position.
            string[] array = ExtCore_Util.ParseDelimited(context, strHeader, ',', false);
            // The alias table is read from the license database with its ImportColumn join and
            // three Include flags from that join.
            TrlCore_SqlTable_ImportColumnAlias sqlimportcolumnalias = new TrlCore_SqlTable_ImportColumnAlias(context, context.global.sqldatabaseLicense);
            sqlimportcolumnalias.Join_ImportColumn();
            sqlimportcolumnalias.SelectAll();
            sqlimportcolumnalias.SelectColumn(sqlimportcolumnalias.sqlimportcolumn.IncludeForAddressImport);
            sqlimportcolumnalias.SelectColumn(sqlimportcolumnalias.sqlimportcolumn.IncludeForContactImport);
            sqlimportcolumnalias.SelectColumn(sqlimportcolumnalias.sqlimportcolumn.IncludeForContributionImport);
            // Loaded once before the loop; every header field reuses this data through
            // GetDatabaseColumn.
            sqlimportcolumnalias.SqlLoad(null); // use default connection
            // Database column ids already given to earlier fields of this header, used below to
            // stop a second field from claiming the same column.
            List<int> listColumnIds = new List<int>();
            for (int intarray = 0; intarray < array.Length; intarray++)
            {
                // A fresh row object per field, so no value from the previous field carries over.
                TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context, true);
                // Positions are 1-based: the third header field gets ColumnNumber 3.
                sqlimportjobcolumn.ColumnNumber.Data = intarray + 1;
                // The file id parameter is stored as the job id.
                sqlimportjobcolumn.ImportJobId.Data = intImportFileId;
                string strLabel = array[intarray];
                sqlimportjobcolumn.Label.Text = strLabel;
                sqlimportjobcolumn.CompressedLabel.Text = GetCompressedLabel(strLabel);
                string strCompressedLabel = GetCompressedLabel(strLabel);
                // -1 means unresolved; each later stage runs only while the value is still -1.
                int intCurrentColumnId = -1;
                // conduit imports never have a heading; test for special names used by conduit and do special processing
                if (intImportTypeId == 48691 && intCurrentColumnId == -1)
                {
                    // Only for import type 48691. For example, "ATTRD_Score" compresses to
                    // "attrd_score", which fails the attrf_ and attr_ tests and matches attrd_,
                    // giving 54208.
                    if (strCompressedLabel.StartsWith("attrf_"))
                    {
                        intCurrentColumnId = 54206;
                    }
                    else
                    if (strCompressedLabel.StartsWith("attr_"))
                    {
                        intCurrentColumnId = 54207;
                    }
                    else
                    if (strCompressedLabel.StartsWith("attrd_"))
                    {
                        intCurrentColumnId = 54208;
                    }
                    else
                    if (strCompressedLabel.StartsWith("attrv_"))
                    {
                        intCurrentColumnId = 54209;
                    }
                }
                // try to find this compressed label in a previous already defined import map - that takes precedence
                if (intCurrentColumnId == -1)
                {
                    // Second stage: earlier job columns with the same compressed label, a non-null
                    // ImportMapId, and a joined map of the same import type.
                    TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumnZ = new TrlCore_SqlTable_ImportJobColumn(context);
                    sqlimportjobcolumnZ.JoinOuter_ImportMap();
                    sqlimportjobcolumnZ.SelectAll();
                    sqlimportjobcolumnZ.AltWhere(sqlimportjobcolumnZ.CompressedLabel, "=", strCompressedLabel);
                    sqlimportjobcolumnZ.WhereAndNotNull(sqlimportjobcolumnZ.ImportMapId);
                    sqlimportjobcolumnZ.AltWhereAnd(sqlimportjobcolumnZ.sqlimportmap.ImportTypeId, "=", intImportTypeId);
                    // Sorted by ImportJobColumnId with ordering code 48683; row 0 is the one whose
                    // column id is adopted below.
                    sqlimportjobcolumnZ.SetOrder(sqlimportjobcolumnZ.ImportJobColumnId, 48683);
                    sqlimportjobcolumnZ.SqlLoad(sqlconn);
                    if (sqlimportjobcolumnZ.dtable.Rows.Count != 0)
                    {
                        // Loads row 0 into the descriptors so that ImportColumnId.Data and
                        // ImportMapId.Data refer to it.
                        sqlimportjobcolumnZ.GetData(0);
                        if (sqlimportjobcolumnZ.dtable.Rows.Count == 1) // found a single match
                        {
                            // A single earlier row decides the column id.
                            intCurrentColumnId = sqlimportjobcolumnZ.ImportColumnId.Data;
                        }
                        else
                        if (sqlimportjobcolumnZ.dtable.Rows.Count > 1)  // check if multiple matches are all identical
                        {
                            // With several rows, row 0's column id is taken only when row 1's
                            // ImportMapId differs from row 0's; otherwise the value stays -1 and
                            // the general match runs.
                            DataRow rowZ = sqlimportjobcolumnZ.dtable.Rows[1];
                            if (sqlimportjobcolumnZ.ImportMapId.GetData(rowZ) != sqlimportjobcolumnZ.ImportMapId.Data)
                            {
                                intCurrentColumnId = sqlimportjobcolumnZ.ImportColumnId.Data;
                            }
                        }
                    }
                }
                // try a more general match
                if (intCurrentColumnId == -1)
                {
                    // Third stage: the alias table preloaded above, keyed by import type and
                    // compressed label.
                    intCurrentColumnId = sqlimportcolumnalias.GetDatabaseColumn(intImportTypeId, strCompressedLabel);
                }
                // ensure single use of only mappable database columns
                if (intCurrentColumnId == -1)
                    intCurrentColumnId = 48732;         // Trail_Import_Ignore
                else
                if (listColumnIds.IndexOf(intCurrentColumnId) == -1)
                    listColumnIds.Add(intCurrentColumnId);
                else
                if (intCurrentColumnId == 48811                // FullName
                || intCurrentColumnId == 54206                 // attrf_
                || intCurrentColumnId == 54207                 // attr_
                || intCurrentColumnId == 54208                 // attrd_
                || intCurrentColumnId == 54209)                // attrv_
                    ;
                else
                    intCurrentColumnId = 48732;         // Trail_Import_Ignore

                // Before this point, an unresolved id became 48732 and a first use was recorded. A
                // repeated FullName or attribute id was kept, and any other repeat became 48732.
                // For example, "Email" and "E-mail" both compress to "email", so they resolve
                // alike and the second one is stored as 48732.
                sqlimportjobcolumn.ImportColumnId.Data = intCurrentColumnId;
                // Inserted at once, inside the loop, so a failure partway through leaves the
                // earlier fields' rows in place.
                sqlimportjobcolumn.SqlInsert(sqlconn);
            }
        }


        // ------------------------------------------------------------
        public static int CreateColumnsFromMapSignature(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intImportJobId, int intImportTypeId, string strHeader)
        {
            // Uses the same comma split as CreateColumnsFromHeaderLine, so label positions line up
            // with ColumnNumber.
            string[] arrayLabels = ExtCore_Util.ParseDelimited(context, strHeader, ',', false);
            // The signature is the comma-joined compressed labels: "First Name,Last-Name" gives
            // "firstname,lastname".
            string strLabelSequence = GetLabelMapDefinition(context, arrayLabels);
            TrlCore_SqlTable_ImportMap sqlimportmap = new TrlCore_SqlTable_ImportMap(context);
            sqlimportmap.SelectAll();
            sqlimportmap.AltWhere(sqlimportmap.ImportTypeId, "=", intImportTypeId);
            sqlimportmap.AltWhereAnd(sqlimportmap.MapDefinition, "=", strLabelSequence);
            sqlimportmap.SetOrder(sqlimportmap.ImportMapId, 48683);
            sqlimportmap.SqlLoad(sqlconn);
            // No map of this import type has that signature.
            if (sqlimportmap.dtable.Rows.Count == 0)
            {
                // Returns 1 and inserts nothing.
                return 1;
            }
            // With several matching maps, the first in ordering 48683 is used.
            sqlimportmap.GetData(0);
            TrlCore_SqlTable_ImportJobColumn sqlrow = new TrlCore_SqlTable_ImportJobColumn(context);
            sqlrow.SelectAll();
            sqlrow.AltWhere(sqlrow.ImportMapId, "=", sqlimportmap.ImportMapId.Data);
            // Sorted by ImportJobColumnId, so the map's rows are paired with header labels by
            // position.
            sqlrow.SetOrder(sqlrow.ImportJobColumnId);
            sqlrow.SqlLoad(sqlconn);
            // A map whose row count differs from the number of labels cannot be paired, so the
            // method throws before inserting anything.
            if (sqlrow.dtable.Rows.Count != arrayLabels.Length)
            {
                throw new ExtCore_Exception(null);
            }
            // One row object is reused for all inserts; SqlInitialize in the loop resets it before
            // each row is filled.
            TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn = new TrlCore_SqlTable_ImportJobColumn(context, true);
            for (int introw = 0; introw < sqlrow.dtable.Rows.Count; introw++)
            {
                sqlrow.GetData(introw);
                sqlimportjobcolumn.SqlInitialize();
                sqlimportjobcolumn.ColumnNumber.Data = introw + 1;
                sqlimportjobcolumn.ImportJobId.Data = intImportJobId;
                string strLabel = arrayLabels[introw];
                sqlimportjobcolumn.Label.Text = strLabel;
                sqlimportjobcolumn.CompressedLabel.Text = GetCompressedLabel(strLabel);
                // Label and CompressedLabel come from the current header, while the column id and
                // date format come from the map's row.
                sqlimportjobcolumn.ImportColumnId.Data = sqlrow.ImportColumnId.Data;
                // AssignNullIfZero is used so that a zero date format id from the map row is not
                // stored as a plain 0.
                sqlimportjobcolumn.ImportDateFormatId.AssignNullIfZero(sqlrow.ImportDateFormatId.Data);
                sqlimportjobcolumn.SqlInsert(sqlconn);
            }
            // Returns 0 once every row is inserted.
            return 0; // not significant
        }


        // ------------------------------------------------------------
        public override void CreateTableExtension()
        {
            // The extension is fetched only while none is attached, so repeated calls do not
            // replace it.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_ImportFileColumn(this);
            }
        }


        // ------------------------------------------------------------
        public override void DefineConstraints()
        {
            // Foreign keys for the five id columns, each given as a target table code and column
            // code.
            DefineConstraint_Foreign(ImportJobId, "TB051284", "CL051293");
            DefineConstraint_Foreign(ImportRunId, "TB054149", "CL054150");
            DefineConstraint_Foreign(ImportMapId, "TB054167", "CL054168");
            DefineConstraint_Foreign(ImportColumnId, "TB046163", "CL046162");
            DefineConstraint_Foreign(ImportDateFormatId, "TB054212", "CL054213");
        }


        // ------------------------------------------------------------
        public override void DefineIndexes()
        {
            // Every index ends with ImportJobColumnId; the CompressedLabel index fits the lookup
            // by label in CreateColumnsFromHeaderLine.
            DefineIndex(ImportJobId, ImportJobColumnId);
            DefineIndex(ImportRunId, ImportJobColumnId);
            DefineIndex(ImportMapId, ImportJobColumnId);
            DefineIndex(CompressedLabel, ImportJobColumnId);
        }


        // ------------------------------------------------------------
        public static string GetCompressedLabel(string strLabel)
        {
            // Lowercases first, so every later comparison ignores case; a null label throws here.
            strLabel = strLabel.ToLower();
            if (strLabel.StartsWith("attrf_")
            ||  strLabel.StartsWith("attr_")
            ||  strLabel.StartsWith("attrd")
            ||  strLabel.StartsWith("attrv_"))
            {
                // Labels with an attribute prefix are returned only lowercased, keeping their
                // underscores for the prefix tests in CreateColumnsFromHeaderLine.
                return strLabel;
            }
            // Other labels lose spaces, dots, underscores and hyphens: "First_Name" and
            // "first-name" both become "firstname".
            strLabel = strLabel.Replace(" ", "");
            strLabel = strLabel.Replace(".", "");
            strLabel = strLabel.Replace("_", "");
            strLabel = strLabel.Replace("-", "");
            return strLabel;
        }


        /// <summary>
        /// Builds the signature from the loaded rows' Label values in row order, in the same format
        /// as the static overload. With no rows it returns an empty string.
        /// </summary>
        public string GetLabelMapDefinition()
        {
            StringBuilder sb = new StringBuilder();
            for (int introw = 0; introw < dtable.Rows.Count; introw++)
            {
                DataRow row = dtable.Rows[introw];
                if (introw != 0)
                {
                    sb.Append(",");
                }
                string strLabel = Label.GetText(row);
                strLabel = GetCompressedLabel(strLabel);
                sb.Append(strLabel);
            }
            return sb.ToString();
        }


        /// <summary>
        /// Same format as the instance overload, built from raw header labels;
        /// CreateColumnsFromMapSignature compares it with MapDefinition.
        /// </summary>
        public static string GetLabelMapDefinition(TrlCore_Context context, string[] arrayLabels)
        {
            StringBuilder sb = new StringBuilder();
            for (int introw = 0; introw < arrayLabels.Length; introw++)
            {
                if (introw != 0)
                {
                    sb.Append(",");
                }
                string strLabel = arrayLabels[introw];
                strLabel = GetCompressedLabel(strLabel);
                sb.Append(strLabel);
            }
            return sb.ToString();
        }


        /// <summary>
        /// Walks the loaded rows in order and returns one descriptor per row, found by its
        /// ImportColumnId in the eligible list. It sets MappedForImport and HasImportData on the
        /// shared descriptors and never clears them, so the list passed in must start unmapped.
        /// </summary>
        public List<ExtCore_DescObj> GetMappedColumnDescriptors(List<ExtCore_DescObj> listElegibleColumnDescriptors)
        {
            List<ExtCore_DescObj> ar = new List<ExtCore_DescObj>();
            for (int introw = 0; introw < dtable.Rows.Count; introw++)
            {
                GetData(introw);
                ExtCore_DescObj descColumnDescriptor = FindDescriptor(ImportColumnId.Data);
                // The ignore descriptor is added as it is for every row that maps to it, without
                // setting any flags, so it may appear many times in the result.
                if (ImportColumnId.Data == 48732)  // Trail_Import_Ignore
                {
                    ar.Add(descColumnDescriptor);
                }
                else
                if (descColumnDescriptor.AllowMultiMap)
                {
                    // A later field mapped to a multi-map column gets a clone; the clone is linked
                    // to the first descriptor through AdditionalInstances and Instances.
                    if (descColumnDescriptor.MappedForImport)   // another is already mapped to this database column
                    {
                        // create a duplicate copy of the originating (first instance) descriptor
                        ExtCore_DescObj descNewInstance = descColumnDescriptor.GetClone();
                        descNewInstance.HasImportData = true;
                        descNewInstance.ImportColumnHeading = Label.Text;

                        // connect the copy to the originating instance
                        descColumnDescriptor.AdditionalInstances.Add(descNewInstance);
                        descColumnDescriptor.Instances.Add(descNewInstance);

                        // A DataType of 3 uses the Format of the joined date-format row, so that
                        // join must be loaded for such columns.
                        if (sqlimportcolumn.DataType.Data == 3)
                        {
                            descColumnDescriptor.ImportFormat = sqlimportdateformat.Format.Text;
                        }
                        ar.Add(descNewInstance);
                    }
                    else                                        // first instance is mapped to this database column
                    {
                        // set this instance's import flag and header as usual
                        descColumnDescriptor.MappedForImport = true;
                        descColumnDescriptor.HasImportData = true;
                        descColumnDescriptor.ImportColumnHeading = Label.Text;

                        if (sqlimportcolumn.DataType.Data == 3)
                        {
                            descColumnDescriptor.ImportFormat = sqlimportdateformat.Format.Text;
                        }

                        // but also add this instance to its instance list as the only existing instance
                        descColumnDescriptor.Instances.Add(descColumnDescriptor);
                        ar.Add(descColumnDescriptor);
                    }
                }
                else
                {
                    // all other columns are disallowed multi-maps
                    if (descColumnDescriptor.MappedForImport)
                    {
                        // For columns without AllowMultiMap, a second field mapped to the same
                        // column stops the whole method.
                        throw new ExtCore_Exception("Column \"" + sqlimportcolumn.ColumnName.Text + "\" already has a source column mapped to it.");
                    }

                    descColumnDescriptor.MappedForImport = true;
                    descColumnDescriptor.HasImportData = true;
                    if (sqlimportcolumn.DataType.Data == 3)
                    {
                        descColumnDescriptor.ImportFormat = sqlimportdateformat.Format.Text;
                    }
                    ar.Add(descColumnDescriptor);
                }
            }
            return ar;


            // A linear search of the eligible list; an id that is not there throws instead of
            // returning null.
            ExtCore_DescObj FindDescriptor(int intColumnId)
            {
                for(int ix = 0; ix < listElegibleColumnDescriptors.Count; ix++)
                {
                    if (listElegibleColumnDescriptors[ix].ColumnId == intColumnId)
                    {
                        return listElegibleColumnDescriptors[ix];
                    }
                }
                throw new ExtCore_Exception(String.Format("Column {0} not found in eligible descriptor list", intColumnId));
            }
        }
        

        // ------------------------------------------------------------
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns public properties and all instance fields, both public and non-public.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        
        // ------------------------------------------------------------
        public (bool FirstName, bool LastName) IsAddressPresent()
        {
            // Returns two flags: the first is true when any row maps to an id in the first list,
            // and the second when any row maps to an id in the second list. The tuple names are
            // FirstName and LastName.
            bool flgAddressPresent;
            List<int> arLine1 = new List<int>()
            { 46178, 46180, 46181, 46173, 46174, 46194, 46195, 46196, 46177, 46170, 46171, 46172, 46187, 46188, 46213, 46214, 46215, 46216, 46175, 46176 };
            List<int> arLine2 = new List<int>()
            { 46226, 46168, 46169, 46222, 46227, 46228, 46229, 48767, 46223, 46219, 46220, 46221, 48760, 48761, 46231, 46232, 46233, 46234, 46224, 46225 };
            flgAddressPresent = false;
            for (int intLine1 = 0; intLine1 < arLine1.Count; intLine1++)
            {
                // Stops at the first id found, since one match is enough to set the flag.
                if (FindRow_Alt(ImportColumnId, arLine1[intLine1]) != null)
                {
                    flgAddressPresent = true;
                    break;
                }
            }
            bool flgAddressPresent2 = false;
            for (int intLine2 = 0; intLine2 < arLine2.Count; intLine2++)
            {
                if (FindRow_Alt(ImportColumnId, arLine2[intLine2]) != null)
                {
                    flgAddressPresent2 = true;
                    break;
                }
            }
            return (flgAddressPresent, flgAddressPresent2);
        }


        // ------------------------------------------------------------
        public TrlCore_SqlTable_ImportColumn JoinOuter_ImportColumn()
        {
            // Each join can be made once per instance; a second request throws instead of
            // replacing the joined table.
            if (sqlimportcolumn != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlimportcolumn = new TrlCore_SqlTable_ImportColumn(context);
            // Joins on ImportColumnId; being an outer join, a row with a null id still appears.
            JoinOuter(54176, sqlimportcolumn, ImportColumnId, sqlimportcolumn.ImportColumnId);
            return sqlimportcolumn;
        }


        public TrlCore_SqlTable_ImportDateFormat JoinOuter_ImportDateFormat()
        {
            if (sqlimportdateformat != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlimportdateformat = new TrlCore_SqlTable_ImportDateFormat(context);
            JoinOuter(54223, sqlimportdateformat, ImportDateFormatId, sqlimportdateformat.ImportDateFormatId);
            return sqlimportdateformat;
        }


        public TrlCore_SqlTable_ImportMap JoinOuter_ImportMap()
        {
            if (sqlimportmap != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlimportmap = new TrlCore_SqlTable_ImportMap(context);
            JoinOuter(56351, sqlimportmap, ImportMapId, sqlimportmap.ImportMapId);
            return sqlimportmap;
        }


        // ------------------------------------------------------------
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }


        // ------------------------------------------------------------
        public string SelectRowsForImportJob(ExtCore_SqlParm sqlparmImportFileId)
        {
            // Selects the job's rows that are not yet tied to a run, ordered by ColumnNumber to
            // match header order.
            Where(ImportJobId, "=", sqlparmImportFileId);
            WhereAndNull(ImportRunId);
            SetOrder(ColumnNumber);
            SetSqlSelect();
            // Returns the SQL text that SetSqlSelect built; nothing is loaded here.
            return strSql;
        }


        // ------------------------------------------------------------
        public 
        override void SetTableInfo()
        {
            // TriggersSupplied is false for this table.
            TableName = "TB051339";
            TableId = 51339;
            ViewName = "viewImportJobColumn";
            DisplayName = "Import Job Column";
            SymbolicName = "ImportJobColumn";
            TriggersSupplied = false;
            SqlInitialize();
        }


        // ------------------------------------------------------------
        public (int errorstatus, string errormessage) ValidateMapping()
        {
            // Loops over the loaded rows; because the error message reads sqlimportcolumn, the
            // ImportColumn join must be in place.
            for (int introw = 0; introw < dtable.Rows.Count; introw++)
            {
                GetData(introw);

                int intImportColumnId = ImportColumnId.Data;
                // These ids may be shared by several fields, so they are skipped. Any other id
                // must occur exactly once, as counted by CountOccurrences.
                if (intImportColumnId == 48732          // Trail_Import_Ignore
                ||  intImportColumnId == 48811          // FullName
                ||  intImportColumnId == 54206          // attrf_
                ||  intImportColumnId == 54207          // attr_
                ||  intImportColumnId == 54208          // attrd_
                ||  intImportColumnId == 54209)         // attrv_
                {
                    continue;
                }
                else
                if (CountOccurrences(ImportColumnId, ImportColumnId.Data) != 1)
                {
                    // Returns at the first column that occurs more than once, so only that column
                    // is reported.
                    return (1, "Mapping error -- database column \"" + sqlimportcolumn.ColumnName.Text + "\" is associated with multiple file columns.");
                }
            }

            (int errorstatus, string errormessage) = ValidateName();
            // The name check runs only after every row has passed the duplicate check.
            if (errorstatus != 0)
            {
                return (errorstatus, errormessage);
            }

            return (0, null);
        }


        public (int errorstatus, string errormessagetest) ValidateName()
        {
            // FirstName and LastName must be mapped together or not at all; having neither passes.
            if (HasLastName && !HasFirstName)
            {
                string strMessage = "File has a column mapped to \"LastName\" but no column mapped to \"FirstName\".";
                return (1, strMessage);
            }
            if (HasFirstName && !HasLastName)
            {
                string strMessage = "File has a column mapped to \"FirstName\" but no column mapped to \"LastName\".";
                return (1, strMessage);
            }
            return (0, null);
        }


    }
}
