/*
 * Builds the column layout for a pivot result at run time instead of from a fixed schema, since
 * CreateDescriptors is empty. CreateColumnDescriptors walks the distinct values of the pivot
 * column and, through CreateColumnDescriptorSet, adds an optional count column and one sum column
 * per totalled detail for each value. CreateRowDescriptors separately adds one label descriptor
 * per row detail and the grand-total descriptors. The results collect in four public lists, and
 * generated ids fall in the 500000, 700000 and 800000 ranges so each group stays apart.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace ExtCore
{
    [Copyright("Copyright (c) Contoso Example Ltd.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_Pivot : ExtCore_SqlTable
    {
        /// <summary>
        /// Table metadata sits in a static field, so every instance of this class shares one
        /// ExtCore_SqlTableStaticData object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// The reference list is also static and shared; RegisterTableReferences below adds nothing
        /// to it.
        /// </summary>
        protected override System.Collections.Generic.List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;
        private static readonly System.Collections.Generic.List<ExtCore_SqlTableReference> __TableReferenceList = new System.Collections.Generic.List<ExtCore_SqlTableReference>();

        /// <summary>
        /// Hides the base member with `new` so callers get the context typed as ExtCore_Context.
        /// </summary>
        public new ExtCore_Context context => base.context;

        // column descriptors
        [DynamicColumnDescriptor]
        public ExtCore_DescInteger RowCount;

        /// <summary>
        /// RowLabel and RowTotal are marked as dynamic descriptors like RowCount, but none of the
        /// methods here assigns them.
        /// </summary>
        [DynamicColumnDescriptor]
        public ExtCore_DescObj RowLabel;

        [DynamicColumnDescriptor]
        public ExtCore_DescObj RowTotal;

        /// <summary>
        /// All four constructors pass their arguments straight to the base table class and add no
        /// setup of their own.
        /// </summary>
        public ExtCore_SqlTable_Pivot(ExtCore_Context context)
            : base(context)
        {
        } // ExtCore_SqlTable_Pivot

        public ExtCore_SqlTable_Pivot(ExtCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        } // ExtCore_SqlTable_Pivot

        public ExtCore_SqlTable_Pivot(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        } // ExtCore_SqlTable_Pivot

        public ExtCore_SqlTable_Pivot(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        } // ExtCore_SqlTable_Pivot

        /// <summary>
        /// An empty value list adds no columns. The loop index goes to CreateColumnDescriptorSet as
        /// intId, but the ids it builds come from the current ColumnDescriptors count instead.
        /// </summary>
        public void CreateColumnDescriptors(ExtCore_DescObj descobjCol, ExtCore_ArrayList arraylistUniqueValues, ExtCore_PivotInfo pivotinfo)
        {
            for (int i = 0; i < arraylistUniqueValues.Count; i++)
            {
                object obj = arraylistUniqueValues[i];
                // Columns are appended in the order of arraylistUniqueValues, so each value's
                // count and sum columns end up grouped together.
                CreateColumnDescriptorSet(descobjCol, obj, i, pivotinfo);
            }    // for
        } // CreateColumnDescriptors

        /// <summary>
        /// First turns objValue into display text, then appends the count and sum descriptors
        /// labelled with that text. The casts assume objValue matches the type of descobjCol: a
        /// boxed DateTime for a date column and a boxed decimal for a decimal column.
        /// </summary>
        public void CreateColumnDescriptorSet(ExtCore_DescObj descobjCol, object objValue, int intId, ExtCore_PivotInfo pivotinfo)
        {
            ExtCore_DescInteger descint;
            ExtCore_DescDecimal descdecimal, descdecimalT;
            DateTime dtValue;
            int intNew;
            string strNewId, strValue = "";

            if (descobjCol is ExtCore_DescDateTime)
            {
                ExtCore_DescDateTime descdattetime = (ExtCore_DescDateTime)descobjCol;
                dtValue = (DateTime)objValue;
                // With LargeDateTime set, the value uses the culture's default DateTime text,
                // which includes the time. Otherwise only the date is shown, as two-digit month,
                // two-digit day and four-digit year.
                if (descdattetime.LargeDateTime)
                {
                    strValue = dtValue.ToString();
                }
                else
                {
                    strValue = dtValue.ToString("MM/dd/yyyy");
                } // if (descDateTime.LargeDateTime)
            }
            else if (descobjCol is ExtCore_DescDecimal)
            {
                descdecimalT = (ExtCore_DescDecimal)descobjCol;
                // Decimal values are formatted with the pivot column's own DecimalPositions, so
                // the header text matches how that column is shown elsewhere.
                strValue = ExtCore_Decimal.GetFormatted(context, (decimal)objValue, descdecimalT.DecimalPositions);
            }
            else
            {
                // Any other type uses its own ToString; a null value would throw here before any
                // column is added.
                strValue = objValue.ToString();
            } // 

            if (pivotinfo.IncludeCount)
            {
                // The id comes from the list's current size. On an empty list this gives 500000
                // and the name "CL500000"; after that add, the next column gets 500001. Ids
                // therefore stay distinct as long as descriptors reach this list only through this
                // method.
                intNew = 500000 + ColumnDescriptors.Count;
                strNewId = "CL" + intNew.ToString("000000");

                descint = CreateDescInteger(intNew, strNewId, null);

                // For a value shown as "East", the label becomes "COUNT (*) East"; label and name
                // are kept identical.
                string strLabel = "COUNT (*) " + strValue;
                descint.DisplayLabel = strLabel;
                descint.DisplayName = strLabel;

                ColumnDescriptors.Add(descint);
            } // if (pivotinfo.IncludeCount)

            for (int i = 0; i < pivotinfo.arraylistDetail.Count; i++)
            {
                ExtCore_PivotInfoDetail info = (ExtCore_PivotInfoDetail)pivotinfo.arraylistDetail[i];

                if (info.IncludeTotal)
                {
                    // For a detail with header "Qty" and value "East", the label becomes "SUM
                    // (Qty) East".
                    string strLabel = "SUM (" + info.HeaderText + ") " + strValue;

                    // The id is computed before the type check. A skipped string or date detail
                    // adds nothing, so the next column reuses the same number and no gap appears.
                    intNew = 500000 + ColumnDescriptors.Count;
                    strNewId = "CL" + intNew.ToString("000000");

                    // String and date details get no sum column even when IncludeTotal is set.
                    if (info.descobj is ExtCore_DescString)
                    {
                        // do nothing
                    }
                    else if (info.descobj is ExtCore_DescBool)
                    {
                        // Boolean details are totalled in an integer column, the same as integer
                        // details.
                        descint = CreateDescInteger(intNew, strNewId, null);

                        descint.DisplayLabel = strLabel;
                        descint.DisplayName = strLabel;

                        ColumnDescriptors.Add(descint);
                    }
                    else if (info.descobj is ExtCore_DescInteger)
                    {
                        descint = CreateDescInteger(intNew, strNewId, null);

                        descint.DisplayLabel = strLabel;
                        descint.DisplayName = strLabel;

                        ColumnDescriptors.Add(descint);
                    }
                    else if (info.descobj is ExtCore_DescDecimal)
                    {
                        // The sum column copies the source detail's DecimalPositions, so totals
                        // keep the same precision as the summed values.
                        descdecimalT = (ExtCore_DescDecimal)info.descobj;
                        descdecimal = CreateDescDecimal(intNew, strNewId, null, descdecimalT.DecimalPositions);

                        descdecimal.DisplayLabel = strLabel;
                        descdecimal.DisplayName = strLabel;

                        ColumnDescriptors.Add(descdecimal);
                    }
                    else if (info.descobj is ExtCore_DescDateTime)
                    {
                        // do nothing
                    }
                    else
                    {
                        // Any descriptor type not covered above stops the build with an
                        // ExtCore_Exception rather than being skipped silently.
                        throw new ExtCore_Exception("code missing", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable\\ExtCore_SqlTable_Pivot.CS", "CreateColumnDescriptorSet", 135);
                    } // if 
                } // if (info.IncludeTotal)
            } // for

        } // CreateColumnDescriptorSet

        /// <summary>
        /// Left empty because this table has no fixed columns; all descriptors come from the
        /// Create*Descriptors methods.
        /// </summary>
        public override void CreateDescriptors()
        {
        } // CreateDescriptors

        /// <summary>
        /// Builds the row side of the pivot: one typed label column per row detail, then the count
        /// and sum total columns. It adds to RowLabelDescriptors, PivotRowLabels and
        /// ColumnTotalDescriptors without clearing them, so a second call would append duplicates.
        /// </summary>
        public void CreateRowDescriptors(ExtCore_PivotRow pivotrow, ExtCore_DescObj descobjCol, ExtCore_PivotInfo pivotinfo)
        {
            // create descriptor to store result
            ExtCore_DescObj descobj = null;

            // create Include flag which resides in _Std
            CreateDescBool_Include();

            // itereate all detail definitions
            for (int i = 0; i < pivotrow.arraylistDetail.Count; i++)
            {
                // use int as a new id for uniqueness
                int id = 700000 + i;

                // make new id
                string newId = "CL" + id.ToString("000000");

                // Each label column is created with the same descriptor type as its source detail,
                // and string labels keep the source MaxLength.
                ExtCore_PivotRowDetail detail = (ExtCore_PivotRowDetail)pivotrow.arraylistDetail[i];

                // get value 
                object o = detail.descobj;

                if (o is ExtCore_DescString)
                {
                    ExtCore_DescString descstring = (ExtCore_DescString)o;

                    descobj = CreateDescString(id, newId, null, descstring.MaxLength);
                }
                else if (o is ExtCore_DescInteger)
                {
                    ExtCore_DescInteger descinteger = (ExtCore_DescInteger)o;
                    descobj = CreateDescInteger(id, newId, null);
                }
                else if (o is ExtCore_DescDecimal)
                {
                    ExtCore_DescDecimal descdecimal = (ExtCore_DescDecimal)o;
                    descobj = CreateDescDecimal(id, newId, null, descdecimal.DecimalPositions);
                }
                else if (o is ExtCore_DescDateTime)
                {
                    ExtCore_DescDateTime descdatetime = (ExtCore_DescDateTime)o;
                    descobj = CreateDescDateTime(id, newId, null);
                }
                else if (o is ExtCore_DescBool)
                {
                    ExtCore_DescBool descbool = (ExtCore_DescBool)o;
                    descobj = CreateDescBool(id, newId, null);
                }
                else
                {
                    // An unsupported row detail type throws before descobj is used, so the
                    // DisplayLabel assignments below never see a null from this branch.
                    throw new ExtCore_Exception("code missing", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable\\ExtCore_SqlTable_Pivot.CS", "CreateRowDescriptors", 201);
                } // if

                // The header text becomes both label and name, mirroring how the column
                // descriptors are labelled.
                descobj.DisplayLabel = detail.HeaderText;
                descobj.DisplayName = detail.HeaderText;

                // RowLabelDescriptors and PivotRowLabels grow in step, one entry per row detail,
                // so index i refers to the same detail in both lists.
                RowLabelDescriptors.Add(descobj);

                // The label wrapper carries the descriptor together with the detail's Width and
                // WordWrap layout settings.
                ExtCore_PivotRowLabel plabel = new ExtCore_PivotRowLabel(context);
                plabel.DescObj = descobj;
                plabel.Width = detail.Width;
                plabel.WordWrap = detail.WordWrap;
                PivotRowLabels.Add(plabel);
            } // for

            if (pivotinfo.IncludeCount)
            {
                // create "RowCount" column descriptor
                RowCount = CreateDescInteger(ExtCore_Pivot._ID_RowCount, ExtCore_Pivot._CL_RowCount, nameof(RowCount));

                // set its label
                RowCount.DisplayLabel = "COUNT (*)";

                // set its name (misleading)
                RowCount.DisplayName = "COUNT (*)";

                // Unlike the generated columns, the row count uses the fixed id and column name
                // from ExtCore_Pivot and is also stored in the RowCount field.
                ColumnTotalDescriptors.Add(RowCount);
            } // if (IncludeCount)

            // create column descriptor
            for (int i = 0; i < pivotinfo.arraylistDetail.Count; i++)
            {
                // Total ids are 800000 plus the detail index, not the list size. Skipped details
                // therefore leave gaps: if only detail 2 is totalled, its column is CL800002.
                ExtCore_PivotInfoDetail info = (ExtCore_PivotInfoDetail)pivotinfo.arraylistDetail[i];

                if (info.IncludeTotal)
                {
                    // The grand-total label leaves out the value suffix, for example "SUM (Qty)".
                    string strTotalLabel = "SUM (" + info.HeaderText + ")";

                    // use int as a new id for uniqueness
                    int id = 800000 + i;

                    // make new id
                    string newId = "CL" + id.ToString("000000");

                    if (info.descobj is ExtCore_DescString)
                    {
                        // do nothing
                    }
                    else if (info.descobj is ExtCore_DescInteger)
                    {
                        ExtCore_DescInteger descinteger = CreateDescInteger(id, newId, null);

                        descinteger.DisplayLabel = strTotalLabel;
                        descinteger.DisplayName = strTotalLabel;

                        ColumnTotalDescriptors.Add(descinteger);
                    }
                    else if (info.descobj is ExtCore_DescDecimal)
                    {
                        ExtCore_DescDecimal descdecimalT = (ExtCore_DescDecimal)info.descobj;
                        ExtCore_DescDecimal descdecimal = CreateDescDecimal(id, newId, null, descdecimalT.DecimalPositions);

                        descdecimal.DisplayLabel = strTotalLabel;
                        descdecimal.DisplayName = strTotalLabel;

                        ColumnTotalDescriptors.Add(descdecimal);
                    }
                    else if (info.descobj is ExtCore_DescBool)
                    {
                        // As with column totals, a boolean detail gets an integer total column.
                        ExtCore_DescInteger descinteger = CreateDescInteger(id, newId, null);

                        descinteger.DisplayLabel = strTotalLabel;
                        descinteger.DisplayName = strTotalLabel;

                        ColumnTotalDescriptors.Add(descinteger);
                    }
                    else if (info.descobj is ExtCore_DescDateTime)
                    {
                        // do nothing
                    }
                    else
                    {
                        // Unhandled descriptor types throw here as well, so both loops accept
                        // exactly the same set of types.
                        throw new ExtCore_Exception("code missing", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable\\ExtCore_SqlTable_Pivot.CS", "CreateRowDescriptors", 266);
                    } // if 
                } // if (info.IncludeTotal)
            } // for

        } // CreateRowDescriptors

        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Returns public instance and static properties, plus public and non-public instance
            // fields, so the dynamic descriptor fields and the descriptor lists are all visible to
            // the base class.
            System.Reflection.PropertyInfo[] pi = GetType().GetProperties();

            System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
            System.Reflection.FieldInfo[] fi = GetType().GetFields(Flags);

            return (pi, fi);
        } // GetReflectionInfo

        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
        } // RegisterRelatedTables

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        } // RegisterTableReferences

        public override void SetTableInfo()
        {
            // Sets the fixed identity of the table first, because SqlInitialize is called last and
            // works with these values.
            TableName = ExtCore_TableNames.Pivot;
            TableId = 45972;
            ViewName = "viewPivot";
            SymbolicName = "Pivot";
            DisplayName = "Pivot";
            TriggersSupplied = false;

            // Must come after the assignments above; moving it earlier would initialise with unset
            // names.
            SqlInitialize();
        } // SetTableInfo

        /// <summary>
        /// Filled by CreateColumnDescriptorSet with per-value count and sum columns; its Count
        /// drives the 500000-range ids.
        /// </summary>
        public List<ExtCore_DescObj> ColumnDescriptors = new List<ExtCore_DescObj>();
        /// <summary>
        /// Holds the optional row count followed by the per-detail grand-total columns added in
        /// CreateRowDescriptors.
        /// </summary>
        public List<ExtCore_DescObj> ColumnTotalDescriptors = new List<ExtCore_DescObj>();
        /// <summary>
        /// One entry per row detail, in the same order as RowLabelDescriptors, pairing each
        /// descriptor with its width and wrap settings.
        /// </summary>
        public List<ExtCore_PivotRowLabel> PivotRowLabels = new List<ExtCore_PivotRowLabel>();
        public List<ExtCore_DescObj> RowLabelDescriptors = new List<ExtCore_DescObj>();

    } // ExtCore_SqlTable_Pivot

} // namespace ExtCore
