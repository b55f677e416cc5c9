using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text.Json;

namespace ExtCore {
public abstract partial class ExtCore_SqlTable : IComparable {

/* public functions */
          
public ExtCore_DescObj SelectColumn (ExtCore_DescObj descobj, string strDerivation

    ) {

        ExtCore_SqlTable sqltable;
        string strColName = "";
        string strQuote;
        string strName = "";
        int intPos;
        DataColumn datacol;  

        sqltable = descobj.OwnerTable;

        if ( context.@global.Developer
                &&
             context.@global.UserId == 5
                && 
             !LoadExtraMode
                &&
             context.@global.PlatformType != ExtCore_PlatformType.Mobile
                &&
             dataprovider.datalist != null
             ) {
            throw new ExtCore_Exception(
                    "columns must be selected before the datatable gets created."
                    );
            }
        if (sqltableJoin != null) {
            throw new ExtCore_Exception (
                        "Table \"" + TableName + "\" is joined to table \"" + sqltableJoin.TableName + "\".  Columns must be selected through primary table."
                        );
            }

        if (descobj.Selected) {

            if (descobj.SelectedAsResultOfDependency) {
                return descobj;
                }

            throw new ExtCore_Exception (
                        "Column \"" + descobj.DebugName + "\" is already selected."
                        );
            }

        if (descobj.FindRootSqlTable() != this) {
            throw new ExtCore_Exception (
                        "Column \"" + descobj.DebugName + "\" is not part of current table selection."
                        );
            }
        if (descobj.Retired) {
            throw new ExtCore_Exception (
                        "Column \"" + descobj.DebugName + "\" has been retired, and cannot be selected."
                        );
            }

        if (strDerivation != null) {
            descobj.Derivation = strDerivation;
            }
        else {
            if (descobj.Handler_GetDerivation != null) {
                descobj.Derivation = descobj.Handler_GetDerivation ();
                }
            if (descobj.Handler_GetDerivationAdditional != null) {
                descobj.Derivation = descobj.Handler_GetDerivationAdditional (descobj);
                }
            }

        descobj.Selected = true;

        if (descobj.Derivation == null) {

            if (context.UseQ) {
                if (sqltable.TableNameAs == null) {
                    if (UsingFoxproDriver) {
                        if (descobj is ExtCore_DescDecimal) {
                            strColName = "CAST (" + descobj.Name + " AS NUMERIC (13,4))";
                            }
                        else {
                            strColName = descobj.Name;
                            }
                        }
                    else {
                        strColName = descobj.SqlColName;
                        }
                    }
                else {
                    strName = descobj.Name;
                    intPos = descobj.Name.IndexOf ('.');
                    if (intPos != -1) {
                        strName = descobj.Name.Substring (intPos + 1, descobj.Name.Length - intPos - 1);
                        }
                    strColName = sqltable.TableNameAs + "." + strName;
                    }
                }
            else {
                if (sqltable.TableNameAs == null) {
                    if (UsingFoxproDriver) {
                        if (descobj is ExtCore_DescDecimal) {
                            strColName = "CAST (" + descobj.Name + " AS NUMERIC (13,4))";
                            }
                        else {
                            strColName = descobj.Name;
                            }
                        }
                    else {
                        strColName = descobj.Name;
                        }
                    }
                else {
                    strName = descobj.Name;
                    intPos = descobj.Name.IndexOf ('.');
                    if (intPos != -1) {
                        strName = descobj.Name.Substring (intPos + 1, descobj.Name.Length - intPos - 1);
                        }
                    strColName = sqltable.TableNameAs + "." + strName;
                    }
                }

            if (strSelect.Length == 0) {
                strSelect = strSelect + strColName;
                }
            else {
                strSelect = strSelect + "," + strColName;
                }

            if (!context.UseQ) {
                if (sqltable.TableNameAs != null) {
                    strSelect = strSelect + " AS " + sqltable.TableNameAs + strName;
                    }
                }
            }
        else {

            if (strSelect.Length == 0) {
                strSelect = strSelect + descobj.Derivation;
                }
            else {
                strSelect = strSelect + "," + descobj.Derivation;
                }

            if (context.UseQ) {
                strSelect = strSelect + " AS " + descobj.GridColName;
                }
            else {
                if (sqltable.TableNameAs == null) {
                    strSelect = strSelect + " AS " + descobj.Name;
                    }
                else {
                    strSelect = strSelect + " AS " + descobj.GetGridColName ();
                    }
                }
            }

        if (LoadExtraMode) {
            if (descobj.DataTableCol == -1) {
                descobj.DataTableCol = NextDataTableColumn;
                NextDataTableColumn ++;
                if (context.@global.PlatformType != ExtCore_PlatformType.Mobile) {
                    datacol = new DataColumn ();
                    if (context.UseQ) {
                        datacol.ColumnName = descobj.SqlGridColName;
                        }
                    else {
                        if (sqltable.TableNameAs == null) {
                            datacol.ColumnName = descobj.Name;
                            }
                        else {
                            datacol.ColumnName = descobj.SqlGridColName;
                            }
                        }
                    if (descobj is ExtCore_DescString) {
                        datacol.DataType = typeof(String);
                        }
                    else if (descobj is ExtCore_DescBool) {
                        datacol.DataType = typeof(Boolean);
                        }
                    else if (descobj is ExtCore_DescDecimal) {
                        datacol.DataType = typeof(Decimal);
                        }
                    else if (descobj is ExtCore_DescInteger) {
                        ExtCore_DescInteger descinteger = (ExtCore_DescInteger)descobj;
                        if (descinteger.Size == 1) {
                            datacol.DataType = typeof(Byte);
                            }
                        else if (descinteger.Size == 2) {
                            datacol.DataType = typeof(Int16);
                            }
                        else {
                            datacol.DataType = typeof(Int32);
                            }
                        }
                    else if (descobj is ExtCore_DescLong) {
                        ExtCore_DescLong desclong = (ExtCore_DescLong)descobj;
                        datacol.DataType = typeof(Int64);
                        }
                    else if (descobj is ExtCore_DescDateTime) {
                        datacol.DataType = typeof(DateTime);
                        }
                    else if (descobj is ExtCore_DescImage) {
                        datacol.DataType = typeof(byte[]);
                        }
                    else {
                        throw new ExtCore_Exception (
                                    "Unexpected descriptor type = " +  descobj.GetType ()
                                    );
                        }

                    datacol.Caption = descobj.GetQualifiedDisplayLabel ();
                    dtable.Columns.Add (datacol);
                    }
                }
            }
        else {
            descobj.DataTableCol = NextDataTableColumn;
            NextDataTableColumn ++;
            }

        descobj.SelectCol = NextSelectColumn;
        NextSelectColumn ++;

        FullSelectList.Add (descobj);
        IncrementalSelectList.Add (descobj);
        descobj.OwnerTable.SelectList.Add (descobj);
        descobj.RootTable = this;

        if (!Distinct) {
            if (descobj.SelectionDependencies != null) {
                for (int i = 0; i < descobj.SelectionDependencies.Count; i ++) {
                    ExtCore_DescObj descobj2;
                    descobj2 = descobj.SelectionDependencies [i];
                    if (!descobj2.Selected) {
                        SelectColumn (descobj2);
                        descobj2.SelectedAsResultOfDependency = true;
                        }
                    }
                }
            }

        return descobj;
        }


public ExtCore_DescObj SelectColumn (ExtCore_DescObj descobj, bool flgHidden) {
    descobj = SelectColumn (descobj);
    descobj.Hidden = flgHidden;
    return descobj;
    }

public ExtCore_DescObj SelectColumn_FilterByDateRange (ExtCore_DescObj descobj, DateTime dateFrom, DateTime dateTo) {
    descobj.WhereDateFixed = true;
    descobj.WhereDateFromNullValue = false;
    descobj.WhereDateFrom = dateFrom;
    descobj.WhereDateTo = dateTo;
    return SelectColumn (descobj);
    }


public virtual void SelectColumnGroup (int intSelectColumnGroup) {
    throw new ExtCore_Exception (
                "SelectColumnGroup method not present for table " + DebugName
                );
    }

public void SelectColumnsUsingModel (ExtCore_SqlTable sqltableSource) {
    SelectColumnsUsingModel (sqltableSource, true);
    }

public void SelectColumnsUsingModel (ExtCore_SqlTable sqltableSource, bool flgIncludeDerived) {

    Type type;

    type = GetType ();
    VerifySameTableTypes (this, sqltableSource);

    foreach (ExtCore_DescObj descobjSource in sqltableSource.SelectList) {
        if (flgIncludeDerived || !descobjSource.IsDerived) {

            ExtCore_DescObj descobjSelect;

            descobjSelect = FindColumnWithinSelectedList (descobjSource.ColumnId);
            if (descobjSelect == null) {
                FieldInfo fieldinfo;
                fieldinfo = type.GetField (descobjSource.DisplayName);
                if (fieldinfo == null) {
                    PropertyInfo propertyinfo;
                    propertyinfo = type.GetProperty (descobjSource.DisplayName);
                    if (propertyinfo == null) {
                            throw new ExtCore_Exception (
                                        "Field or property [" + descobjSource.DisplayName + "] not found in table type [" + type.Name + "]"
                                        );
                        }
                    descobjSelect = (ExtCore_DescObj)propertyinfo.GetValue (this);
                    }
                else {
                    descobjSelect = (ExtCore_DescObj)fieldinfo.GetValue (this);
                    }
                SelectColumn (descobjSelect);
                }
            }
        }
    }

public virtual void SelectDefault () {
    }

public string SelectID_New (ExtCore_SqlParm sqlparm) {

    if (descintegerIdentity != null) {
        Where (this.descintegerIdentity, "=", sqlparm);
        }
    else if (desclongIdentity != null) {
        Where (this.desclongIdentity, "=", sqlparm);
        }
    else {
        throw new ExtCore_Exception (
                (string) null
                );
        }

   SetSqlSelect ();
   return strSql;
   }

public void SelectOpen () {

    DeselectAll ();
    }

public void SelectPagerBands (int intPageSize, int intCurrentPage) {

    DebugOpt = false;

    this.intLowerBand = (intCurrentPage - 1) * intPageSize;
    this.intUpperBand = (intCurrentPage * intPageSize) + 1;
    }

public void SelectRebuild () {

    String strColName = "";
    string strName = "";
    int intPos;
    
    IncrementalSelectList.Clear ();
    NextSelectColumn = 0;

    strSelect = "";

    foreach (ExtCore_DescObj descobj in FullSelectList) {
        
        if (descobj.Handler_GetDerivation != null) {
            descobj.Derivation = descobj.Handler_GetDerivation ();
            }
        if (descobj.Handler_GetDerivationAdditional != null) {
            descobj.Derivation = descobj.Handler_GetDerivationAdditional (descobj);
            }

        if (descobj.Derivation == null) {
            if (context.UseQ) {
                if (descobj.OwnerTable.TableNameAs == null) {
                    strColName = descobj.SqlColName;
                    }
                else {
                    strName = descobj.Name;
                    intPos = descobj.Name.IndexOf ('.');
                    if (intPos != -1) {
                        strName = descobj.Name.Substring (intPos + 1, descobj.Name.Length - intPos - 1);
                        }
                    strColName = descobj.OwnerTable.TableNameAs + "." + strName;
                    }
                }
            else {
                if (descobj.OwnerTable.TableNameAs == null) {
                    strColName = descobj.Name;
                    }
                else {
                    strName = descobj.Name;
                    intPos = descobj.Name.IndexOf ('.');
                    if (intPos != -1) {
                        strName = descobj.Name.Substring (intPos + 1, descobj.Name.Length - intPos - 1);
                        }
                    strColName = descobj.OwnerTable.TableNameAs + "." + strName;
                    }
                }

            if (strSelect.Length == 0) {
                strSelect = strSelect + strColName;
                }
            else {
                strSelect = strSelect + "," + strColName;
                }

            if (!context.UseQ) {
                if (descobj.OwnerTable.TableNameAs != null) {
                    strSelect = strSelect + " AS " + descobj.OwnerTable.TableNameAs + strName;
                    }
                }
            }
        else {
            if (strSelect.Length == 0) {
                strSelect = strSelect + descobj.Derivation;
                }
            else {
                strSelect = strSelect + "," + descobj.Derivation;
                }
            if (!context.UseQ) {
                if (descobj.OwnerTable.TableNameAs == null) {
                    strSelect = strSelect + " AS " + descobj.Name;
                    }
                else {
                    strSelect = strSelect + " AS " + descobj.GetGridColName ();
                    }
                }
            }

        IncrementalSelectList.Add (descobj);
        descobj.SelectCol = NextSelectColumn;
        NextSelectColumn ++;
        }

    }

public void SerializeXML (ExtCore_XmlTextWriter xmltextwriter) {
    SerializeXML (xmltextwriter, false);
    }

public void SerializeXML (ExtCore_XmlTextWriter xmltextwriter, bool flgCompress) {

    ExtCore_DescObj descobj;
    string strRef;
    string strWork;

    strRef = DisplayName.Trim();
    strRef = strRef.Replace (" ", "_");
    strRef = strRef.ToLower ();

    if (ApiAs == null) {
        strWork = TableName;
        }
    else {
        strWork = ApiAs;
        }
    xmltextwriter.WriteStartElement (strWork);

    if (ApiAs == null) {
        xmltextwriter.WriteAttributeString ("ref", strRef);
        }

    if (RequestType == 53410) {
        xmltextwriter.WriteAttributeInteger ("count", CountResult);
        }
    else {

        if (flgCompress) {

            xmltextwriter.WriteStartElement ("columns");
            for (int i = 0; i < FullSelectList.Count; i ++) {
                descobj = FullSelectList [i];
                xmltextwriter.WriteStartElement (descobj.Name);
                xmltextwriter.WriteEndElement ();
                }
            xmltextwriter.WriteEndElement ();
            }

        xmltextwriter.WriteStartElement("rows");
        for (int rownbr = 0; rownbr < dtable.Rows.Count; rownbr ++) {
        if (GetData (rownbr) == 0) {

            if (flgCompress) {
                xmltextwriter.WriteStartElement ("R");
                }
            else {
                xmltextwriter.WriteStartElement ("row");
                }

            if (flgCompress) {
                for (int i = 0; i < FullSelectList.Count; i ++) {
                    descobj = FullSelectList [i];
                    descobj.SerializeXML (xmltextwriter, i);
                    }
                }
            else {
                xmltextwriter.WriteStartElement ("columns");
                for (int i = 0; i < FullSelectList.Count; i ++) {
                    descobj = FullSelectList [i];
                    descobj.SerializeXML (xmltextwriter);
                    }

                xmltextwriter.WriteEndElement ();
                if (ChildTables.Count > 0) {
                    xmltextwriter.WriteStartElement ("tables");
                    for (int i = 0; i < ChildTables.Count; i ++) {
                        ExtCore_SqlTable sqltable = ChildTables [i];
                        sqltable.SerializeXML (xmltextwriter);
                        }
                    xmltextwriter.WriteEndElement ();
                    }
                }

            xmltextwriter.WriteEndElement();
            }
            }

        xmltextwriter.WriteEndElement();    /* rows                     */
        }

    if (XmrNestedTables != null) {
        if (flgCompress) {
            throw new ExtCore_Exception (
                        "compress code not supported yet for nested tables"
                        );
            }

        xmltextwriter.WriteStartElement ("tables");
        for (int i = 0; i < XmrNestedTables.Count; i ++) {
            ExtCore_SqlTable sqltable = XmrNestedTables [i];
            sqltable.SerializeXML (xmltextwriter);
            }
        xmltextwriter.WriteEndElement ();
        }


    xmltextwriter.WriteEndElement();        /* table           */

    }

/// <summary>
/// Serialize the table model as XML.
/// </summary>
public void SerializeXMLModel (ExtCore_XmlTextWriter xmltextwriter) {

    string strRef;

    strRef = DisplayName.Trim();
    strRef = strRef.Replace (" ", "_");
    strRef = strRef.ToLower ();

    xmltextwriter.WriteStartElement (TableName);
    xmltextwriter.WriteAttributeString ("ref", strRef);

    xmltextwriter.WriteStartElement("rows");
    xmltextwriter.WriteStartElement("row");

    if (ModelRowParameters != null) {
        xmltextwriter.WriteStartElement ("parameters");
        for (int i = 0; i < ModelRowParameters.Count; i ++) {
            ExtCore_DescModel descmodel = ModelRowParameters [i];
            descmodel.SerializeXML (xmltextwriter);
            }
        xmltextwriter.WriteEndElement ();
        }

    xmltextwriter.WriteStartElement ("columns");

    if (ModelColumns != null) {
        for (int i = 0; i < ModelColumns.Count; i ++) {
            ExtCore_DescModel descmodel = ModelColumns [i];
            descmodel.SerializeXML (xmltextwriter);
            }
        }

    xmltextwriter.WriteEndElement ();

    if (ChildTables.Count > 0) {
        xmltextwriter.WriteStartElement ("tables");
        for (int i = 0; i < ChildTables.Count; i ++) {
            ExtCore_SqlTable sqltable = ChildTables [i];
            sqltable.SerializeXMLModel (xmltextwriter);
            }
        xmltextwriter.WriteEndElement ();
        }

    xmltextwriter.WriteEndElement();        /* row              */     
    xmltextwriter.WriteEndElement();        /* rows             */
    xmltextwriter.WriteEndElement();        /* table            */

    }

public void SetCurrentRecordGeneric (int intRow) {
    dataprovider.datalist.SetCurrentRecord (intRow);
    }

public void SetCurrentRecordGeneric (ExtCore_DataRecord datarecord) {
    dataprovider.datalist.SetCurrentRecord (datarecord);
    }

/// <summary>
/// Store data from data row into table.
/// </summary>
public void SetData () {

    if (sqltableJoin != null) {
        throw new ExtCore_Exception (
                    "PutData operation for Sql table \"" + TableName + "\" not allowed, must be specified at root table level."
                    );
        }
    SetData (this);
    }

/// <summary>
/// Store data from data row into table.
/// </summary>
public void SetData (ExtCore_SqlTable sqltable) {

    if (drow == null) {
        throw new ExtCore_Exception (
                    "table " + DebugName + " - drow is null"
                    );
        }

    ExtCore_DescObj descobj;
    ExtCore_DescString descstring;      
    ExtCore_DescBool descbool;
    ExtCore_DescDecimal descdecimal;    
    ExtCore_DescInteger descinteger;    
    ExtCore_DescLong desclong;          
    ExtCore_DescDateTime descdatetime;  
    ExtCore_DescImage descimage;        
    ExtCore_DescXml descxml;
    ExtCore_SqlJoin sqljoin;

    string strColName;     

    for (int i = 0; i < sqltable.FieldList.Count; i ++) {
        descobj = sqltable.FieldList [i];

        if (descobj.Modified) {

            strColName = "";
            if (sqltable.TableNameAs != null) {
                strColName = strColName + sqltable.TableNameAs;
                }
            strColName = strColName + descobj.Name;     
            
            if (descobj is ExtCore_DescXml) {

                descxml = (ExtCore_DescXml)descobj;
                if (descxml.NullValue_Actual) {

                    if (drow [descxml.DataTableCol] != System.DBNull.Value) {
                        drow [descxml.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (ExtCore_String.IfChanged (context, descxml.Text, drow [descxml.DataTableCol])) {
                    drow [descxml.DataTableCol] = descxml.Text;
                    }
                }

            else if (descobj is ExtCore_DescString) {              
            
                descstring = (ExtCore_DescString)descobj;
                if (descstring.NullValue_Actual) {

                    if (drow [descstring.DataTableCol] != System.DBNull.Value) {
                        drow [descstring.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (descstring.Encrypt) {
                    if (!descstring.EncryptedBytes.Equals (drow [descstring.DataTableCol])) {
                        drow [descstring.DataTableCol] = descstring.EncryptedBytes;
                        }
                    }
                else if (ExtCore_String.IfChanged (context, descstring.Text, drow [descstring.DataTableCol])) {
                    drow [descstring.DataTableCol] = descstring.Text;
                    }
                }

            else if (descobj is ExtCore_DescBool) {              
                
                descbool = (ExtCore_DescBool)descobj;
                if (ExtCore_Bool.IfChanged (context, descbool.Data, drow [descbool.DataTableCol])) {
                    drow [descbool.DataTableCol] = descbool.Data;
                    }
                }

            else if (descobj is ExtCore_DescDecimal) {                
                
                descdecimal = (ExtCore_DescDecimal)descobj;
                if (descdecimal.NullValue_Actual) {

                    if (drow [descdecimal.DataTableCol] != System.DBNull.Value) {
                        drow [descdecimal.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (ExtCore_Decimal.IfChanged (context, descdecimal.Data, drow [descdecimal.DataTableCol])) {
                    drow [descdecimal.DataTableCol] = descdecimal.Data;
                    }
                }

            else if (descobj is ExtCore_DescInteger) {              
            
                descinteger = (ExtCore_DescInteger)descobj;

                if (descinteger.NullValue_Actual) {

                    if (drow [descinteger.DataTableCol] != System.DBNull.Value) {
                        drow [descinteger.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (descinteger.Size == 1) {
                    if (ExtCore_Byte.IfChanged (context, (byte)descinteger.Data, drow [descinteger.DataTableCol])) {
                        drow [descinteger.DataTableCol] = ((byte) descinteger.Data);
                        }
                    }
                else if (descinteger.Size == 2) {
                    if (ExtCore_Int16.IfChanged (context, (Int16)descinteger.Data, drow [descinteger.DataTableCol])) {
                        drow [descinteger.DataTableCol] = ((Int16) descinteger.Data);
                        }
                    }
                else {
                    if (ExtCore_Int32.IfChanged (context, descinteger.Data, drow [descinteger.DataTableCol])) {
                        drow [descinteger.DataTableCol] = descinteger.Data;
                        }
                    }
                }

            else if (descobj is ExtCore_DescLong) {               
                
                desclong = (ExtCore_DescLong)descobj;
                if (desclong.NullValue_Actual) {

                    if (drow [desclong.DataTableCol] != System.DBNull.Value) {
                        drow [desclong.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (ExtCore_Int64.IfChanged (context, desclong.Data, drow [desclong.DataTableCol])) {
                    drow [desclong.DataTableCol] = desclong.Data;
                    }
                }

            else if (descobj is ExtCore_DescDateTime) {                

                descdatetime = (ExtCore_DescDateTime)descobj;
                if (descdatetime.NullValue_Actual) {

                    if (drow [descdatetime.DataTableCol] != System.DBNull.Value) {
                        drow [descdatetime.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (IfDateChanged_Static(context, descdatetime.Data, drow [descdatetime.DataTableCol])) {
                    drow [descdatetime.DataTableCol] = descdatetime.Data;
                    }
                }

            else if (descobj is ExtCore_DescImage) {
                
                descimage = (ExtCore_DescImage)descobj;
                if (descimage.NullValue_Actual) {

                    if (drow [descimage.DataTableCol] != System.DBNull.Value) {
                        drow [descimage.DataTableCol] = System.DBNull.Value;
                        }
                    }
                else if (ExtCore_ByteArray.IfDifferent (context, descimage.Data, drow [descimage.DataTableCol])) {
                    drow [descimage.DataTableCol] = descimage.Data;
                    }
                }
            }
        }

    for (int i = 0; i < sqltable.JoinList.Count; i ++) {
        sqljoin = (ExtCore_SqlJoin) sqltable.JoinList [i];
        SetData (sqljoin.sqltable);         
        }
    }

public virtual void SetDatabase (ExtCore_Database databaseParm) {

    this.database = databaseParm;
    }

public void SetDataRecordTemplate (object objValue) {

    if (this.datalist != null) {
        if (this._DataRecordTemplate != null) {
            if (objValue.GetType () != this._DataRecordTemplate.GetType ()) {
                throw new ExtCore_Exception (
                            "DataRecordTemplate type cannot be changed after data list has been built."
                            );
                }
            }
        }
        
    this._DataRecordTemplate = (ExtCore_DataRecord) objValue;
    }

/// <summary>
/// Store a processing info reference in the current data row.
/// </summary>
/// <param name="objWork">Pointer reference object.</param>
public void SetDataRowInfo (object objWork) {

    if (!ProvideProcessingInfoInDataRow) {
        throw new ExtCore_Exception (
                    "ExtCore_SqlTable.GetDataRowTag - ProvideprocessinginfoInDataRow flag not set."
                    );
        }
    this.drow [_CL_ProcessingInfo] = objWork;
    }

/// <summary>
/// Store a tag reference in the current data row.
/// </summary>
/// <param name="objWork">Pointer reference object.</param>
public void SetDataRowTag (object objWork) {

    if (!ProvideTagInDataRow) {
        throw new ExtCore_Exception (
                    "ExtCore_SqlTable.GetDataRowTag - ProvideTagInDataRow flag not set."
                    );
        }
    this.drow ["Tag"] = objWork;
    }

public void SetDateSequenceOrder (ExtCore_DescObj descobj1) {

    if (context.@global.ShowMostRecentDateFirst) {
        this.SetOrder (descobj1, intSortOrder_Descending);
        }
    else {
        this.SetOrder (descobj1);
        }
    }

public void SetDateSequenceOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2) {

    if (context.@global.ShowMostRecentDateFirst) {
        this.SetOrder (descobj1, intSortOrder_Descending, descobj2, intSortOrder_Descending);
        }
    else {
        this.SetOrder (descobj1, descobj2);
        }
    }

public virtual void SetDefaultListOrder () {
    SetDefaultOrder ();
    }

public virtual void SetDefaultOrder () {

    if (descintegerIdentity != null) {
        this.SetOrder (descintegerIdentity);
        }
    else if (desclongIdentity != null) {
        this.SetOrder (desclongIdentity);
        }
    else {
        strOrder = "";
        }
    }


/// <summary>
/// Insert data from generic datarecord into generic datatable.
/// </summary>
public void SetGenericData () {
    
    if (sqltableJoin != null) {
        throw new ExtCore_Exception (
                    "PutData operation for Sql table \"" + TableName + "\" not allowed, must be specified at root table level."
                    );
        }
    SetGenericData (this);
    }

/// <summary>
/// Insert data from generic datarecord into generic datatable.
/// </summary>
/// <param name="sqltable">Sqltable containing descobj descriptors.</param>
public void SetGenericData (ExtCore_SqlTable sqltable) {
    
    if (datarecordCurrent == null) {
        throw new ExtCore_Exception (
                    "table " + DebugName + " - datarecordCurrent is null"
                    );
        }

    ExtCore_DescObj descobj;
    ExtCore_SqlJoin sqljoin;
    
    for (int i = 0; i < sqltable.FieldList.Count; i ++) {
        descobj = sqltable.FieldList [i];
        
        if (descobj.Modified) {                                 

            if (descobj is ExtCore_DescString) {              
                dataprovider.datalist.FlushGenericData_String 
                    (
                    null,
                    (ExtCore_DescString)descobj
                    );      
                }
            else if (descobj is ExtCore_DescBool) {              
                dataprovider.datalist.FlushGenericData_Bool 
                    (
                    null,
                    (ExtCore_DescBool)descobj
                    );      
                }
            else if (descobj is ExtCore_DescDecimal) {                
                dataprovider.datalist.FlushGenericData_Decimal 
                    (
                    null,
                    (ExtCore_DescDecimal)descobj
                    );          
                }
            else if (descobj is ExtCore_DescInteger) {              
                dataprovider.datalist.FlushGenericData_Integer 
                    (
                    null,
                    (ExtCore_DescInteger)descobj
                    );         
                }
            else if (descobj is ExtCore_DescLong) {              
                dataprovider.datalist.FlushGenericData_Long 
                    (
                    null,
                    (ExtCore_DescLong)descobj
                    );            
                }
            else if (descobj is ExtCore_DescDateTime) {                
                dataprovider.datalist.FlushGenericData_DateTime 
                    (
                    null,
                    (ExtCore_DescDateTime)descobj
                    );         
                }
            else if (descobj is ExtCore_DescImage) {               
                dataprovider.datalist.FlushGenericData_Image 
                    (
                    null,
                    (ExtCore_DescImage)descobj
                    );          
                }
            else {
                throw new ExtCore_Exception (
                            (string) null
                            );
                }
            }
        }

    for (int i = 0; i < sqltable.JoinList.Count; i ++) {    
        sqljoin = (ExtCore_SqlJoin) sqltable.JoinList [i];
        SetGenericData (sqljoin.sqltable);                   
        }
    }

public void SetGridOrder (ExtCore_DescObj[] arraydescobj) {
    this.strGridOrder = string.Join (",", Array.ConvertAll (arraydescobj, descobj => descobj.GetGridSortColumnString ()));
    }

public void SetGridOrder (ExtCore_DescObj descobj1) {
    this.strGridOrder = descobj1.GetGridSortColumnString ();
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + descobj2.GetGridSortColumnString ();
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + 
                        descobj2.GetGridSortColumnString () + "," + 
                        descobj3.GetGridSortColumnString (); 
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + descobj2.GetGridSortColumnString () + "," + 
                        descobj3.GetGridSortColumnString () + "," + descobj4.GetGridSortColumnString (); 
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + 
                        descobj2.GetGridSortColumnString () + "," + 
                        descobj3.GetGridSortColumnString () + "," + 
                        descobj4.GetGridSortColumnString () + "," +
                        descobj5.GetGridSortColumnString (); 
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + 
                        descobj2.GetGridSortColumnString () + "," + 
                        descobj3.GetGridSortColumnString () + "," + 
                        descobj4.GetGridSortColumnString () + "," +
                        descobj5.GetGridSortColumnString () + "," + 
                        descobj6.GetGridSortColumnString (); 
    }

public void SetGridOrder (ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, 
                            ExtCore_DescObj descobj7
                            ) {
    this.strGridOrder = descobj1.GetGridSortColumnString () + "," + 
                        descobj2.GetGridSortColumnString () + "," + 
                        descobj3.GetGridSortColumnString () + "," + 
                        descobj4.GetGridSortColumnString () + "," +
                        descobj5.GetGridSortColumnString () + "," + 
                        descobj6.GetGridSortColumnString () + "," + 
                        descobj7.GetGridSortColumnString (); 
    }
}

}
