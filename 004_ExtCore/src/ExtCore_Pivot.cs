/*
 * Builds pivot summaries over the records of one ExtCore_SqlTable. GetPivotTable collects the
 * distinct combinations of the row fields and, when a column field is given, that field's sorted
 * distinct values. For each row combination it finds the matching source rows through a sorted
 * DataView and writes counts and sums into a new in-memory ExtCore_SqlTable_Pivot, one data row
 * per combination. GetUniqueValues and GetMultiPartUniqueValues scan every record and keep only
 * those for which GetData returns 0 and that pass the Include filter. Each long loop returns null
 * as soon as the progress object's CancelFlag is set, so callers must check for null.
 */
using System;

namespace ExtCore
{
    public class ExtCore_Pivot
    {
        /// <summary>
        /// Each numeric _ID_ constant pairs with a _CL_ string below that repeats the same number,
        /// zero-padded to six digits, after a CL prefix; change both together.
        /// </summary>
        public static readonly System.Int32 _ID_ColumnDescription = 45976;
        public static readonly System.Int32 _ID_DescObj = 45977;
        public static readonly System.Int32 _ID_Heading = 45978;
        public static readonly System.Int32 _ID_RowCount = 45975;
        public static readonly System.Int32 _ID_RowLabel = 45973;
        public static readonly System.Int32 _ID_RowTotal = 45974;
        public static readonly System.Int32 _ID_Total = 45979;
        public static readonly System.Int32 _ID_Width = 53040;
        public static readonly System.Int32 _ID_WordWrap = 53041;
        public static readonly string _CL_ColumnDescription = "CL045976";
        public static readonly string _CL_DescObj = "CL045977";
        public static readonly string _CL_Heading = "CL045978";
        public static readonly string _CL_RowCount = "CL045975";
        public static readonly string _CL_RowLabel = "CL045973";
        public static readonly string _CL_RowTotal = "CL045974";
        public static readonly string _CL_Total = "CL045979";
        public static readonly string _CL_Width = "CL053040";
        public static readonly string _CL_WordWrap = "CL053041";
        public ExtCore_Context context;
        /// <summary>
        /// Source of every record these methods scan; the scans read descriptor values right after
        /// calling GetData for a record.
        /// </summary>
        public ExtCore_SqlTable sqltable;

        public ExtCore_Pivot(ExtCore_Context context, ExtCore_SqlTable sqltableConstructor)
        {
            this.context = context;
            this.sqltable = sqltableConstructor;
        }

        /// <summary>
        /// Builds the key for the current record with one value part per row detail, in
        /// pivotrow.arraylistDetail order. GetPivotTable relies on that order when it matches parts
        /// to PivotRowLabels by index and passes them to DataView.FindRows.
        /// </summary>
        public ExtCore_MultiPartUniqueValue GetMultiPartUniqueValue(
          ExtCore_PivotRow pivotrow)
        {
            ExtCore_MultiPartUniqueValue uniquePartUniqueValue = new ExtCore_MultiPartUniqueValue(this.context);
            for (int index = 0; index < pivotrow.arraylistDetail.Count; ++index)
            {
                object dataObj = ((ExtCore_PivotRowDetail)pivotrow.arraylistDetail[index]).descobj.GetDataObj();
                uniquePartUniqueValue.ValueParts.Add(dataObj);
            }
            return uniquePartUniqueValue;
        }

        /// <summary>
        /// Returns the sorted, duplicate-free set of row keys across all qualifying records, or
        /// null if the user cancels.
        /// </summary>
        public ExtCore_MultiPartUniqueValueCollection GetMultiPartUniqueValues(
          ExtCore_ControlSet_Progress_Base panelprocess,
          ExtCore_PivotRow pivotrow)
        {
            ExtCore_ArrayList list = new ExtCore_ArrayList(this.context);
            ExtCore_MultiPartUniqueValueCollection values = new ExtCore_MultiPartUniqueValueCollection(this.context);
            // Progress steps once per record, so the phase maximum is the record count.
            panelprocess.ResetPhase("Getting multi-part unique values...", this.sqltable.dtable.Rows.Count, true);
            for (int recNum = 0; recNum < this.sqltable.dtable.Rows.Count; ++recNum)
            {
                if (panelprocess.CancelFlag)
                    return (ExtCore_MultiPartUniqueValueCollection)null;
                panelprocess.StepPhase();
                // A record counts only if GetData returns 0 and, in addition, the table has no
                // Include descriptor, that column is not selected, or its Include value is true.
                if (this.sqltable.GetData(recNum) == 0 && (this.sqltable.Include == null || !this.sqltable.Include.Selected || this.sqltable.Include.Data))
                {
                    ExtCore_MultiPartUniqueValue uniquePartUniqueValue = this.GetMultiPartUniqueValue(pivotrow);
                    int recNumWhereSortedlistIndexFindEquals = values.FindValue(uniquePartUniqueValue);
                    // FindValue reports a miss as a negative number whose bitwise complement is
                    // the insert point, so inserting there keeps Values sorted and unique. For
                    // example, -3 gives ~(-3) = 2, so the new key goes at index 2; a result of 0
                    // or more is an existing key and is skipped.
                    if (recNumWhereSortedlistIndexFindEquals < 0)
                    {
                        int index = ~recNumWhereSortedlistIndexFindEquals;
                        values.Values.Insert(index, uniquePartUniqueValue);
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// descobjCol may be null, in which case no column descriptors are created and each pivot
        /// row holds only the values in ColumnTotalDescriptors.
        /// </summary>
        public ExtCore_SqlTable_Pivot GetPivotTable(
          ExtCore_ControlSet_Progress_Base progressPhase,
          ExtCore_PivotRow pivotrow,
          ExtCore_DescObj descobjCol,
          ExtCore_PivotInfo pivotinfo)
        {
            ExtCore_SqlTable_Pivot table1 = new ExtCore_SqlTable_Pivot(this.context);
            table1.HeldInMemoryOnly = true;
            progressPhase.ResetPhase("Creating row descriptors...", 1, true);
            table1.CreateRowDescriptors(pivotrow, descobjCol, pivotinfo);
            progressPhase.StepPhase();
            ExtCore_ArrayList list = (ExtCore_ArrayList)null;
            if (descobjCol != null)
            {
                // Distinct column values arrive in first-seen order and are sorted here, so the
                // column descriptors and the per-row walk below use the same order. A null list
                // only comes from a cancel, which the next check catches before the list is used.
                list = this.GetUniqueValues(progressPhase, descobjCol);
                if (progressPhase.CancelFlag)
                    return (ExtCore_SqlTable_Pivot)null;
                progressPhase.ResetPhase("Sorting unique values", 1, true);
                list.Sort();
                progressPhase.ResetPhase("Creating column descriptors...", 1, true);
                table1.CreateColumnDescriptors(descobjCol, list, pivotinfo);
            }
            table1.SelectAll();
            table1.SelectColumn((ExtCore_DescObj)table1.Include);
            table1.CreateDataTable();
            ExtCore_MultiPartUniqueValueCollection values = this.GetMultiPartUniqueValues(progressPhase, pivotrow);
            if (progressPhase.CancelFlag)
                return (ExtCore_SqlTable_Pivot)null;
            progressPhase.ResetPhase("Creating data view...", 1, true);
            // The source view is sorted by the row fields in detail order and then by the column
            // field, if there is one, because FindRows matches its key array against the sort
            // columns in that same order.
            string strSort1 = "";
            for (int index = 0; index < pivotrow.arraylistDetail.Count; ++index)
            {
                ExtCore_PivotRowDetail pivotRowDetail = (ExtCore_PivotRowDetail)pivotrow.arraylistDetail[index];
                if (index != 0)
                    strSort1 += ",";
                strSort1 += pivotRowDetail.descobj.GridColName;
            }
            if (descobjCol != null)
                strSort1 = strSort1 + "," + descobjCol.GridColName;
            System.Data.DataView table2 = this.sqltable.CreateDataView("", strSort1);
            // The progress maximum is the larger of the detail count and the column-value count,
            // times the number of row keys. For example, 3 details, 5 column values and 4 keys
            // give 5 x 4 = 20 steps.
            int num = pivotinfo.arraylistDetail.Count;
            if (descobjCol != null && list.Count > num)
                num = list.Count;
            int maxpos = num * values.Values.Count;
            progressPhase.ResetPhase("Main processing loop...", maxpos, true);
            for (int index1 = 0; index1 < values.Values.Count; ++index1)
            {
                ExtCore_MultiPartUniqueValue multiPartUniqueValue = values.GetValue(index1);
                // Each row key starts from SqlInitialize; then Include is set true and the row
                // label descriptors are loaded from the key parts by position.
                table1.SqlInitialize();
                table1.Include.Data = true;
                for (int index2 = 0; index2 < table1.PivotRowLabels.Count; ++index2)
                {
                    ExtCore_DescObj descObj = table1.PivotRowLabels[index2].DescObj;
                    descObj.SetDataObj(multiPartUniqueValue.ValueParts[index2]);
                }
                // Without a column field, all matching source rows form one group, and the results
                // go straight into ColumnTotalDescriptors.
                if (descobjCol == null)
                {
                    object[] values1 = new object[pivotrow.arraylistDetail.Count];
                    ExtCore_Array.LoadFromArrayList(this.context, values1, multiPartUniqueValue.ValueParts);
                    System.Data.DataRowView[] rows = table2.FindRows(values1);
                    int count1 = 0;
                    // Slot 0 holds the record count when IncludeCount is set, and count1 then
                    // advances only for details with IncludeTotal. So ColumnTotalDescriptors must
                    // list the count first and then one slot per totaled detail, in detail order.
                    if (pivotinfo.IncludeCount)
                    {
                        int rowCountForDataRowViewSet = this.sqltable.GetCountForDataRowViewSet(rows);
                        ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count1]).Data = rowCountForDataRowViewSet;
                        ++count1;
                    }
                    for (int index3 = 0; index3 < pivotinfo.arraylistDetail.Count; ++index3)
                    {
                        if (progressPhase.CancelFlag)
                            return (ExtCore_SqlTable_Pivot)null;
                        progressPhase.StepPhase();
                        ExtCore_PivotInfoDetail pivotInfoDetail = (ExtCore_PivotInfoDetail)pivotinfo.arraylistDetail[index3];
                        // The detail's descriptor type picks the summing method and the cast of
                        // the target slot, and booleans are summed into an integer slot. DateTime
                        // and String details add nothing and take no slot; any other type throws.
                        if (pivotInfoDetail.descobj is ExtCore_DescBool)
                        {
                            if (pivotInfoDetail.IncludeTotal)
                            {
                                ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count1]).Data = this.sqltable.GetSumForDataRowViewSet_Bool(rows, (ExtCore_DescBool)pivotInfoDetail.descobj);
                                ++count1;
                            }
                        }
                        else if (pivotInfoDetail.descobj is ExtCore_DescInteger)
                        {
                            if (pivotInfoDetail.IncludeTotal)
                            {
                                ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count1]).Data = this.sqltable.GetSumForDataRowViewSet_Integer(rows, (ExtCore_DescInteger)pivotInfoDetail.descobj);
                                ++count1;
                            }
                        }
                        else if (pivotInfoDetail.descobj is ExtCore_DescLong)
                        {
                            if (pivotInfoDetail.IncludeTotal)
                            {
                                ((ExtCore_DescLong)table1.ColumnTotalDescriptors[count1]).Data = this.sqltable.GetSumForDataRowViewSet_Long(rows, (ExtCore_DescLong)pivotInfoDetail.descobj);
                                ++count1;
                            }
                        }
                        else if (pivotInfoDetail.descobj is ExtCore_DescDecimal)
                        {
                            if (pivotInfoDetail.IncludeTotal)
                            {
                                ((ExtCore_DescDecimal)table1.ColumnTotalDescriptors[count1]).Data = this.sqltable.GetSumForDataRowViewSet_Decimal(rows, (ExtCore_DescDecimal)pivotInfoDetail.descobj);
                                ++count1;
                            }
                        }
                        else if (!(pivotInfoDetail.descobj is ExtCore_DescDateTime) && !(pivotInfoDetail.descobj is ExtCore_DescString))
                            throw new ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Pivot.CS", "GetPivotTable", 274);
                    }
                }
                else
                {
                    // With a column field, index4 walks ColumnDescriptors across all column values
                    // of this row. Each value takes a count slot if IncludeCount is set, then one
                    // slot per detail whether or not it is totaled. For example, IncludeCount with
                    // 2 details and 3 column values uses slots 0 to 8.
                    int num1 = 0;
                    int index4 = 0;
                    for (int index5 = 0; index5 < list.Count; ++index5)
                    {
                        if (progressPhase.CancelFlag)
                            return (ExtCore_SqlTable_Pivot)null;
                        progressPhase.StepPhase();
                        object obj1 = list[index5];
                        // The lookup key is the row key parts followed by this column value,
                        // matching the view's sort order; two row fields give a three-element key.
                        object[] values2 = new object[pivotrow.arraylistDetail.Count + 1];
                        ExtCore_Array.LoadFromArrayList(this.context, values2, multiPartUniqueValue.ValueParts);
                        values2[values2.Length - 1] = obj1;
                        System.Data.DataRowView[] rows = table2.FindRows(values2);
                        // count2 restarts at 0 for each column value, and each figure is also
                        // added with += into the same ColumnTotalDescriptors slot. So the total
                        // slots sum the figures across all column values of this row.
                        int count2 = 0;
                        if (pivotinfo.IncludeCount)
                        {
                            int rowCountForDataRowViewSet = this.sqltable.GetCountForDataRowViewSet(rows);
                            ((ExtCore_DescInteger)table1.ColumnDescriptors[index4]).Data = rowCountForDataRowViewSet;
                            num1 += rowCountForDataRowViewSet;
                            ++index4;
                            ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count2]).Data += rowCountForDataRowViewSet;
                            ++count2;
                        }
                        for (int index6 = 0; index6 < pivotinfo.arraylistDetail.Count; ++index6)
                        {
                            ExtCore_PivotInfoDetail pivotInfoDetail = (ExtCore_PivotInfoDetail)pivotinfo.arraylistDetail[index6];
                            // The slot is taken and index4 advanced before any type test, so a
                            // detail without IncludeTotal still uses up its column slot.
                            object obj2 = table1.ColumnDescriptors[index4];
                            ++index4;
                            // The boolean case is chosen by the detail's descriptor, while the
                            // later cases test the type of the column slot itself (obj2) and still
                            // read the sum through the detail's descriptor. DateTime and String
                            // details leave their slot unset; any other type throws.
                            if (pivotInfoDetail.descobj is ExtCore_DescBool)
                            {
                                if (pivotInfoDetail.IncludeTotal)
                                {
                                    ExtCore_DescInteger extCoreDescInteger1 = (ExtCore_DescInteger)obj2;
                                    extCoreDescInteger1.Data = this.sqltable.GetSumForDataRowViewSet_Bool(rows, (ExtCore_DescBool)pivotInfoDetail.descobj);
                                    ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count2]).Data += extCoreDescInteger1.Data;
                                    ++count2;
                                }
                            }
                            else if (obj2 is ExtCore_DescInteger)
                            {
                                if (pivotInfoDetail.IncludeTotal)
                                {
                                    ExtCore_DescInteger extCoreDescInteger2 = (ExtCore_DescInteger)obj2;
                                    extCoreDescInteger2.Data = this.sqltable.GetSumForDataRowViewSet_Integer(rows, (ExtCore_DescInteger)pivotInfoDetail.descobj);
                                    ((ExtCore_DescInteger)table1.ColumnTotalDescriptors[count2]).Data += extCoreDescInteger2.Data;
                                    ++count2;
                                }
                            }
                            else if (obj2 is ExtCore_DescLong)
                            {
                                if (pivotInfoDetail.IncludeTotal)
                                {
                                    ExtCore_DescLong extCoreDescLong = (ExtCore_DescLong)obj2;
                                    extCoreDescLong.Data = this.sqltable.GetSumForDataRowViewSet_Long(rows, (ExtCore_DescLong)pivotInfoDetail.descobj);
                                    ((ExtCore_DescLong)table1.ColumnTotalDescriptors[count2]).Data += extCoreDescLong.Data;
                                    ++count2;
                                }
                            }
                            else if (obj2 is ExtCore_DescDecimal)
                            {
                                if (pivotInfoDetail.IncludeTotal)
                                {
                                    ExtCore_DescDecimal extCoreDescDecimal = (ExtCore_DescDecimal)obj2;
                                    extCoreDescDecimal.Data = this.sqltable.GetSumForDataRowViewSet_Decimal(rows, (ExtCore_DescDecimal)pivotInfoDetail.descobj);
                                    ((ExtCore_DescDecimal)table1.ColumnTotalDescriptors[count2]).Data += extCoreDescDecimal.Data;
                                    ++count2;
                                }
                            }
                            else if (!(pivotInfoDetail.descobj is ExtCore_DescDateTime) && !(pivotInfoDetail.descobj is ExtCore_DescString))
                                throw new ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Pivot.CS", "GetPivotTable", 365);
                        }
                    }
                }
                // One pivot data row is written per row key, after all of its slots are filled.
                table1.CreateDataRow();
            }
            progressPhase.ResetPhase("Creating data view...", 1, true);
            // The result view is sorted by the row label columns only, matching the
            // one-row-per-key layout.
            string strSort2 = "";
            for (int index = 0; index < table1.PivotRowLabels.Count; ++index)
            {
                ExtCore_DescObj descObj = table1.PivotRowLabels[index].DescObj;
                if (index != 0)
                    strSort2 += ",";
                strSort2 += descObj.GridColName;
            }
            table1.dataview = table1.CreateDataView("", strSort2);
            progressPhase.StepPhase();
            return table1;
        }

        /// <summary>
        /// Example: DisplayName "Orders", IncludeCount set, detail headers "Qty" and "Amount", row
        /// headers "Region" and "Rep", and heading "Year" give "Orders Count,Qty,Amount by
        /// Region/Rep by Year". The comma before the first detail appears only when Count precedes
        /// it.
        /// </summary>
        public string GetPivotTableTitle(
          ExtCore_PivotRow pivotrow,
          ExtCore_DescObj descobjCol,
          string strColumnHeading,
          ExtCore_PivotInfo pivotinfo)
        {
            string str1 = this.sqltable.DisplayName + " ";
            if (pivotinfo.IncludeCount)
                str1 += "Count";
            for (int index = 0; index < pivotinfo.arraylistDetail.Count; ++index)
            {
                ExtCore_PivotInfoDetail pivotInfoDetail = (ExtCore_PivotInfoDetail)pivotinfo.arraylistDetail[index];
                if (index != 0 || pivotinfo.IncludeCount)
                    str1 += ",";
                str1 += pivotInfoDetail.HeaderText;
            }
            string str2 = str1 + " by ";
            for (int index = 0; index < pivotrow.arraylistDetail.Count; ++index)
            {
                ExtCore_PivotRowDetail pivotRowDetail = (ExtCore_PivotRowDetail)pivotrow.arraylistDetail[index];
                if (index != 0)
                    str2 += "/";
                str2 += pivotRowDetail.HeaderText;
            }
            if (descobjCol != null)
                str2 = str2 + " by " + strColumnHeading;
            return str2;
        }

        /// <summary>
        /// Collects the distinct values of descobj across the records that pass the same filter as
        /// GetMultiPartUniqueValues, in first-seen order, and returns null on cancel. Each record
        /// does a linear IndexOf, so the cost grows with records times distinct values.
        /// </summary>
        public ExtCore_ArrayList GetUniqueValues(
          ExtCore_ControlSet_Progress_Base progressPhase,
          ExtCore_DescObj descobj)
        {
            ExtCore_ArrayList uniqueValues = new ExtCore_ArrayList(this.context);
            progressPhase.ResetPhase("Getting unique values...", this.sqltable.dtable.Rows.Count, true);
            for (int recNum = 0; recNum < this.sqltable.dtable.Rows.Count; ++recNum)
            {
                if (progressPhase.CancelFlag)
                    return (ExtCore_ArrayList)null;
                progressPhase.StepPhase();
                if (this.sqltable.GetData(recNum) == 0)
                {
                    if (this.sqltable.Include == null || !this.sqltable.Include.Selected || this.sqltable.Include.Data)
                    {
                        object dataObj = descobj.GetDataObj();
                        if (uniqueValues.IndexOf(dataObj) == -1)
                            uniqueValues.Add(dataObj);
                    }
                }
            }
            return uniqueValues;
        }
    }
}
