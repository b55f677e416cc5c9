using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;


namespace ExtCore
{
    /// <summary>
    /// Abstract base class that defines an SQL table.
    ///
    ///	NOTES:
    ///	
    ///			If you change the list of columns the table, or the data type of any column in the
    ///			table, OR its nullability, you must also eventually change the following methods:
    ///					
    ///					ALTER THESE FIRST!!!					
    ///					
    ///			CreateDataList()
    ///			CreatePropertyDescriptors()
    ///			CreateTriggers()
    ///
    ///					ALTERING ANY OF THE FOLLOWING IS OPTIONAL (for performance)
    ///
    ///			ExtractParmsFromDataRow()
    ///			ExtractParmsFromGrid()
    ///			ExtractParmsFromGrid_Unfocused()
    ///			En masse alterations on all the subclass implementations
    ///				of each class that inherits from this class.
    /// 
    ///		CreateNewExportTable() must exist in each sqltable. It is used to create the temporary table used by export.
    /// 
    ///		It is permissible to alter the nullability of a string type that has both empty/nullable
    ///		and non-empty/non-nullable instances. Doing so is only a formality for the SQL database.
    ///		The code does not care.
    /// 
    /// </summary>
    public abstract partial class ExtCore_SqlTable : IComparable
    {

        #region Methods


        /// <summary>
        /// Creates a "safe" SQL table suitable for temporary use by an export operation.
        /// The search property is assigned to the newly created instance so that Export
        /// operations can be driven.
        /// </summary>
        public virtual ExtCore_SqlTable CreateExportTable()
        {
            object[] args = new object[1] { context };
            ExtCore_SqlTable sqltableExport = (ExtCore_SqlTable)Activator.CreateInstance(GetType(), args);

            // Automatically assign the initial search value handler (if any exists) onto the new table.
            sqltableExport.EventHandler_SetInitialSearchValues += EventHandler_SetInitialSearchValues;

            sqltableExport.JoinSearchTables();

            sqltableExport.search = sqltableExport.GetSearch();

            return sqltableExport;
        }


        /// <summary>
        /// Creates the identity dictionary.
        /// </summary>
        public void CreateIdentityDictionary()
        {
            dataprovider.datalist.CreateIdentityDictionary();
        }


        /// <summary>
        /// Called once per instance to create/map all declared descriptors (properties).
        /// These are the properties that are declared as:
        /// ExtCore_Desc* _descPropertyName;
        /// NOTE THAT THEY ARE PRIVATE!  The same properties are made available externally as:
        /// ExtCore_Desc* descPropertyName { get { return _descPropertyName; } }
        /// </summary>
        public void CreatePropertyDescriptors()
        {
            if (PropertyDescriptorsCreated)
            {
                return;
            }

            EnsureDescriptorInfoListCreated();

            foreach (DescriptorInfo descriptorInfo in DescriptorInfoList)
            {
                if (!descriptorInfo.isDerived)
                {
                    if (!descriptorInfo.isLicenseDatabaseOnly || sqldatabase.IsLicense == true)
                    {
                        ExtCore_DescObj descobj = (ExtCore_DescObj)descriptorInfo.PropertyInfo.GetValue(this);
                        if (descobj == null)
                        {
                            throw new ExtCore_Exception();
                        }

                        if (descobj.ColumnId != descriptorInfo.ColumnId)
                        {
                            throw new ExtCore_Exception("ColumnId mismatch for " + descriptorInfo.PropertyInfo.Name + " in table " + GetType().Name);
                        }
                        if (descobj.Name != descriptorInfo.ColumnName)
                        {
                            throw new ExtCore_Exception("ColumnName mismatch for " + descriptorInfo.PropertyInfo.Name + " in table " + GetType().Name +
                                " -- \"" + descobj.Name + "\" versus \"" + descriptorInfo.ColumnName + "\"");
                        }
                    }
                }
            }

            PropertyDescriptorsCreated = true;
        }


        /// <summary>
        /// Called once per instance to create/map all declared descriptors (properties).
        /// Include virtual (retrieved, not set) properties, that derive from this table. These are
        /// the properties that are declared as:
        /// ExtCore_Desc* _descPropertyName;
        /// NOTE THAT THEY ARE PRIVATE!  The same properties are made available externally as:
        /// ExtCore_Desc* descPropertyName { get { return _descPropertyName; } }
        /// </summary>
        public void CreatePropertyDescriptorsIncludingVirtual()
        {
            CreatePropertyDescriptors();

            if (VirtualPropertyDescriptorsCreated)
            {
                return;
            }

            foreach (DescriptorInfo descriptorInfo in VirtualDescriptorInfoList)
            {
                if (!descriptorInfo.isLicenseDatabaseOnly || sqldatabase.IsLicense == true)
                {
                    ExtCore_DescObj descobj = (ExtCore_DescObj)descriptorInfo.PropertyInfo.GetValue(this);
                    if (descobj == null)
                    {
                        throw new ExtCore_Exception();
                    }

                    if (descriptorInfo.ColumnId == 0)
                    {
                        if (descobj.ColumnId != TableId)
                        {
                            throw new ExtCore_Exception("Include column shows " + descobj.ColumnId + " for ColumnId, but we're expecting the TableId value of " + TableId);
                        }
                    }
                    else if (descriptorInfo.ColumnId == 700000)
                    {
                        if (descobj.ColumnId != 700000 + TableId)
                        {
                            throw new ExtCore_Exception("AuditFirstDate column shows " + descobj.ColumnId + " for ColumnId, but we're expecting the a value of " + (700000 + TableId));
                        }
                    }
                    else if (descriptorInfo.ColumnId == 800000)
                    {
                        if (descobj.ColumnId != 800000 + TableId)
                        {
                            throw new ExtCore_Exception("AuditLastDate column shows " + descobj.ColumnId + " for ColumnId, but we're expecting the a value of " + (800000 + TableId));
                        }
                    }
                    else if (descriptorInfo.ColumnId == 900000)
                    {
                        if (descobj.ColumnId != 900000 + TableId)
                        {
                            throw new ExtCore_Exception("AuditCount column shows " + descobj.ColumnId + " for ColumnId, but we're expecting the a value of " + (900000 + TableId));
                        }
                    }
                    else
                    {
                        if (descobj.ColumnId != descriptorInfo.ColumnId)
                        {
                            throw new ExtCore_Exception("ColumnId mismatch for " + descriptorInfo.PropertyInfo.Name + " in table " + GetType().Name);
                        }
                        if (descobj.Name != descriptorInfo.ColumnName)
                        {
                            throw new ExtCore_Exception("ColumnName mismatch for " + descriptorInfo.PropertyInfo.Name + " in table " + GetType().Name +
                                " -- \"" + descobj.Name + "\" versus \"" + descriptorInfo.ColumnName + "\"");
                        }
                    }
                }
            }

            VirtualPropertyDescriptorsCreated = true;
        }


        /// <summary>
        /// Called to verify that no descriptors were added in error to the descriptor list.
        /// </summary>
        protected void CreatePropertyDescriptors_VerifyNoneCreated()
        {
            FieldInfo[] fieldinfoArray = GetType().GetFields();
            foreach (FieldInfo fieldInfo in fieldinfoArray)
            {
                if (fieldInfo.FieldType.IsSubclassOf(typeof(ExtCore_DescObj)))
                {
                    if (fieldInfo.Name.StartsWith("_") == true)
                    {
                        ExtCore_DescObj descobj = (ExtCore_DescObj)fieldInfo.GetValue(this);
                        if (descobj != null)
                        {
                            throw new ExtCore_Exception("Descriptor [" + fieldInfo.Name + "] has inappropriately been added to the descriptor list");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the FieldList in sequenced form.
        /// </summary>
        public List<ExtCore_DescObj> GetSequencedFieldList()
        {
            List<ExtCore_DescObj> listSeqDescObj = FieldList.OrderBy(s => s.ColumnId).ToList<ExtCore_DescObj>();

            int nPrevColId = 0;
            for (int i = 0; i<listSeqDescObj.Count; i++)
            {
                ExtCore_DescObj descobj = listSeqDescObj[i];

                if (descobj.ColumnId == nPrevColId)
                {
                    throw new ExtCore_Exception("Duplicate descriptors in FieldList - table = " + DebugName + " descriptor = " + descobj.DebugName);
                }
                nPrevColId = descobj.ColumnId;
            }
            return listSeqDescObj;
        }


        public (bool xobt, List<string> strCommands) CreateIndexes(ExtCore_SqlConn sqlconn, bool flgConditional = false)
        {
            return dataprovider.CreateIndexes(sqlconn, flgConditional);
        }


        /// <summary>
        /// Creates new list.
        /// </summary>
        public List<string> CreateList(ExtCore_DescString descstr)
        {
            return dataprovider.CreateList(descstr);
        }


        /// <summary>
        /// Creates a new instance of this table and database, using the context of the current context.
        /// </summary>
        public ExtCore_SqlTable CreateNewInstance()
        {
            if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
            {
                throw new ExtCore_Exception();
            }

            object[] args = new object[1] { context };
            return (ExtCore_SqlTable)Activator.CreateInstance(GetType(), args);
        }


        /// <summary>
        /// Creates a new instance of this table and database, specifying a new ExtCore_SqlDatabase property, using the context of the current context.
        /// </summary>
        public ExtCore_SqlTable CreateNewInstance(ExtCore_SqlDatabase sqldatabaseProperty)
        {
            if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
            {
                throw new ExtCore_Exception();
            }

            ExtCore_SqlTable sqltableNew = CreateNewInstance();
            sqltableNew.context = context;
            sqltableNew.sqldatabase = sqldatabaseProperty;

            return sqltableNew;
        }


        /// <summary>
        /// Creates new parmlist.
        /// </summary>
        public void CreateParmList()
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
        }


        public string CreateSQLColumnList(List<ExtCore_DescObj> listDescObj, bool skipIdentityColumn = false)
        {
            StringBuilder strbSql = new StringBuilder(64000);

            bool xobtFirst = true;

            if (listDescObj == null)
            {
                listDescObj = FieldList;
            }

            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                if (!skipIdentityColumn || ((descobj != descintegerIdentity && (descobj != desclongIdentity))))
                {
                    if (!descobj.Retired &&
                        !descobj.Legacy &&
                        descobj.Derivation == null &&
                        descobj.Handler_GetDerivation == null &&
                        descobj.Handler_GetDerivationAdditional == null)
                    {
                        if (!xobtFirst)
                        {
                            strbSql.Append(",");
                        }
                        xobtFirst = false;

                        strbSql.Append(descobj.Name);
                    }
                }
            }

            return strbSql.ToString();
        }


        public string CreateSQLParameterList(string strPrefix, List<ExtCore_DescObj> listDescObj, bool skipIdentityColumn)
        {
            StringBuilder strbSql = new StringBuilder(64000);
            bool xobtFirst = true;

            if (listDescObj == null)
            {
                listDescObj = FieldList;
            }

            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                if (!skipIdentityColumn || ((descobj != descintegerIdentity && (descobj != desclongIdentity))))
                {
                    if (!descobj.Retired &&
                        !descobj.Legacy &&
                        descobj.Derivation == null &&
                        descobj.Handler_GetDerivation == null &&
                        descobj.Handler_GetDerivationAdditional == null)
                    {
                        if (!xobtFirst)
                        {
                            strbSql.Append(",");
                        }
                        xobtFirst = false;

                        strbSql.Append("@");
                        if (strPrefix != null)
                        {
                            strbSql.Append(strPrefix);
                        }
                        strbSql.Append(descobj.Name);
                        strbSql.Append(" ");

                        if (descobj is ExtCore_DescString)
                        {
                            if (((ExtCore_DescString)descobj).MaxLength > 255)
                            {
                                strbSql.Append("varchar(8000) = ''");
                            }
                            else
                            {
                                strbSql.Append("varchar(255) = ''");
                            }
                        }
                        else if (descobj is ExtCore_DescBool)
                        {
                            strbSql.Append("bit = 0");
                        }
                        else if (descobj is ExtCore_DescDecimal)
                        {
                            if (descobj.IsFloatTypeNeededToCircumventSqlBug())
                            {
                                strbSql.Append("float = 0");
                            }
                            else
                            {
                                strbSql.Append("money = 0");
                            }
                        }
                        else if (descobj is ExtCore_DescInteger)
                        {
                            strbSql.Append("int");

                            if (descobj.NullAllowed)
                            {
                                strbSql.Append(" = NULL");
                            }
                            else
                            {
                                strbSql.Append(" = 0");
                            }
                        }
                        else if (descobj is ExtCore_DescLong)
                        {
                            strbSql.Append("bigint");

                            if (descobj.NullAllowed)
                            {
                                strbSql.Append(" = NULL");
                            }
                            else
                            {
                                strbSql.Append(" = 0");
                            }
                        }
                        else if (descobj is ExtCore_DescDateTime)
                        {
                            strbSql.Append("datetime");

                            strbSql.Append(" = NULL");
                        }
                        else if (descobj is ExtCore_DescGeography)
                        {
                            strbSql.Append("geography");

                            strbSql.Append(" = NULL");
                        }
                        else if (descobj is ExtCore_DescImage)
                        {
                            strbSql.Append("varbinary(max)");

                            strbSql.Append(" = NULL");
                        }
                        else
                        {
                            throw new ExtCore_Exception("Unexpected descriptor type encountered.");
                        }
                        strbSql.Append("\n");
                    }
                }
            }

            return strbSql.ToString();
        }


        /// <summary>
        /// Used to create all stored procedures.
        /// </summary>
        public virtual void CreateSQLProcedures(ExtCore_SqlConn sqlconn)
        {

        }


        public string CreateSQLValueList(string strPrefix, List<ExtCore_DescObj> listDescObj, bool skipIdentityColumn = false)
        {
            StringBuilder strbSql = new StringBuilder(64000);

            bool xobtFirst = true;

            if (listDescObj == null)
            {
                listDescObj = FieldList;
            }

            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                if (!skipIdentityColumn || ((descobj != descintegerIdentity && (descobj != desclongIdentity))))
                {
                    if (!descobj.Retired &&
                        !descobj.Legacy &&
                        descobj.Derivation == null &&
                        descobj.Handler_GetDerivation == null &&
                        descobj.Handler_GetDerivationAdditional == null)
                    {
                        if (!xobtFirst)
                        {
                            strbSql.Append(",");
                        }
                        xobtFirst = false;

                        strbSql.Append("@");
                        if (strPrefix != null)
                        {
                            strbSql.Append(strPrefix);
                        }
                        strbSql.Append(descobj.Name);
                    }
                }
            }

            return strbSql.ToString();
        }


        /// <summary>
        /// Creates the table extension. Overridden if needed.
        /// </summary>
        public virtual void CreateTableExtension()
        {
            if (_TableExtension != null)
            {
                throw new ExtCore_Exception();
            }

            _TableExtension = new ExtCore_SqlTableExtension(context, this);
        }


        public void CreateTrigger_All(ExtCore_SqlConn sqlconn)
        {
            CreateTrigger_Insert(sqlconn);
            CreateTrigger_Update(sqlconn);
            CreateTrigger_Delete(sqlconn);
        }


        public void CreateTrigger_Delete(ExtCore_SqlConn sqlconn)
        {
            dataprovider.CreateTrigger_Delete(sqlconn);
        }


        public void CreateTrigger_Insert(ExtCore_SqlConn sqlconn)
        {
            dataprovider.CreateTrigger_Insert(sqlconn);
        }


        public void CreateTrigger_Update(ExtCore_SqlConn sqlconn)
        {
            dataprovider.CreateTrigger_Update(sqlconn);
        }


        public void CreateTriggers(ExtCore_SqlConn sqlconn)
        {
            if (TriggersSupplied == false)
            {
                throw new ExtCore_Exception();
            }

            CreateTrigger_All(sqlconn);
        }


        /// <summary>
        /// Creates new unattached DataRow.
        /// </summary>
        public void CreateUnattachedDataRow()
        {
            dataprovider.CreateUnattachedDataRow();
        }


        /// <summary>
        /// Marks the user virtual (calculated) column descriptors as created.
        /// </summary>
        public void CreateUserVirtualDescriptors()
        {
            if (UserVirtualDescriptorsCreated)
            {
                return;
            }
            UserVirtualDescriptorsCreated = true;
        }


        /// <summary>
        /// Creates the SQL view method.
        /// </summary>
        public void CreateView(ExtCore_SqlConn sqlconn)
        {
            dataprovider.CreateView(sqlconn);
        }


        public string DeclareSQLVariables_Batch()
        {
            string strSql = "";
            if (descintegerIdentity != null)
            {
                strSql += "DECLARE " + descintegerIdentity.SqlVarName + " int" + "\n";
            }
            else if (desclongIdentity != null)
            {
                strSql += "DECLARE " + desclongIdentity.SqlVarName + " bigint" + "\n";
            }
            else
            {
                throw new ExtCore_Exception();
            }

            return strSql;
        }


        /// <summary>
        /// Defines an attribute relation.
        /// </summary>
        public void DefineAttributeRelation(ExtCore_SqlTable sqltableAttributeRef, ExtCore_DescInteger descintAttributeRefOwnerId, ExtCore_DescInteger descintAttributeRefAttributeId, ExtCore_SqlTable sqltableAttribute, ExtCore_DescString descstrAttributeName)
        {
            ExtCore_SqlAttributeRelation attributeRelation = new ExtCore_SqlAttributeRelation(context,
                sqltableAttributeRef,
                descintAttributeRefOwnerId,
                descintAttributeRefAttributeId,
                sqltableAttribute,
                descstrAttributeName);

            if (AttributeRelationList == null)
            {
                AttributeRelationList = new List<ExtCore_SqlAttributeRelation>();
            }
            AttributeRelationList.Add(attributeRelation);
        }


        /// <summary>
        /// Defines attribute relations.
        /// </summary>
        public virtual void DefineAttributeRelations()
        {
            AttributeRelationList = new List<ExtCore_SqlAttributeRelation>();
        }


        /// <summary>
        /// Defines attribute tables.
        /// </summary>
        public virtual void DefineAttributeTable()
        {
        }


        /// <summary>
        /// Defines a child table.
        /// </summary>
        public void DefineChildTable(ExtCore_SqlTable sqltable)
        {
            if (ChildTables.IndexOf(sqltable) != -1)
            {
                throw new ExtCore_Exception();
            }
            ChildTables.Add(sqltable);
        }


        /// <summary>
        // Defines constraint check.
        // Template for strCheck:
        //
        // (CHECK LEN([_Base64Password]) = 44
        /// </summary>
        public void DefineConstraint_Check(ExtCore_DescObj descobj,
                                           string          strCheck,
                                           string          strThisVersion)
        {
            if (CheckConstraints == null)
            {
                CheckConstraints = new List<ExtCore_SqlCheckConstraint>();
            }

            ExtCore_SqlCheckConstraint sqlcheckconstraint = new ExtCore_SqlCheckConstraint(context);
            sqlcheckconstraint.descobj = descobj;
            sqlcheckconstraint.strCheck = strCheck;
            sqlcheckconstraint.Name = GetConstraintName_Check(descobj, strThisVersion);
            CheckConstraints.Add(sqlcheckconstraint);
        }


        /// <summary>
        /// Defines a unary-column foreign constraint.
        /// </summary>
        public void DefineConstraint_Foreign(ExtCore_DescObj descobj,
                                             string          strTableRef,
                                             string          strColumnRef)
        {
            if (ForeignConstraints == null)
            {
                ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
            }

            ExtCore_SqlForeignConstraint foreignConstraint = new ExtCore_SqlForeignConstraint(context);
            foreignConstraint.descobj1 = descobj;
            foreignConstraint.strTableRef = strTableRef;
            foreignConstraint.strColumnRef1 = strColumnRef;
            foreignConstraint.sqltable = this;
            foreignConstraint.Name = GetConstraintName(descobj, strColumnRef);
            ForeignConstraints.Add(foreignConstraint);
        }


        /// <summary>
        /// Defines a two-column foreign constraint.
        /// </summary>
        public void DefineConstraint_Foreign(ExtCore_DescObj descobj1,
                                             ExtCore_DescObj descobj2,
                                             string          strTableRef,
                                             string          strColumnRef1,
                                             string          strColumnRef2)
        {
            if (ForeignConstraints == null)
            {
                ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
            }

            ExtCore_SqlForeignConstraint foreignConstraint = new ExtCore_SqlForeignConstraint(context);
            foreignConstraint.descobj1 = descobj1;
            foreignConstraint.descobj2 = descobj2;
            foreignConstraint.strTableRef = strTableRef;
            foreignConstraint.strColumnRef1 = strColumnRef1;
            foreignConstraint.strColumnRef2 = strColumnRef2;
            foreignConstraint.sqltable = this;
            foreignConstraint.Name = GetConstraintName(descobj1, descobj2, strColumnRef1, strColumnRef2);
            ForeignConstraints.Add(foreignConstraint);
        }


        /// <summary>
        /// Defines a three-column foreign constraint.
        /// </summary>
        public void DefineConstraint_Foreign(ExtCore_DescObj descobj1,
                                             ExtCore_DescObj descobj2,
                                             ExtCore_DescObj descobj3,
                                             string          strTableRef,
                                             string          strColumnRef1,
                                             string          strColumnRef2,
                                             string          strColumnRef3)
        {
            if (ForeignConstraints == null)
            {
                ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
            }

            ExtCore_SqlForeignConstraint foreignConstraint = new ExtCore_SqlForeignConstraint(context);
            foreignConstraint.descobj1 = descobj1;
            foreignConstraint.descobj2 = descobj2;
            foreignConstraint.descobj3 = descobj3;
            foreignConstraint.strTableRef = strTableRef;
            foreignConstraint.strColumnRef1 = strColumnRef1;
            foreignConstraint.strColumnRef2 = strColumnRef2;
            foreignConstraint.strColumnRef3 = strColumnRef3;
            foreignConstraint.sqltable = this;
            foreignConstraint.Name = GetConstraintName(descobj1, descobj2, descobj3, strColumnRef1, strColumnRef2, strColumnRef3);
            ForeignConstraints.Add(foreignConstraint);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2,
                                                                   ExtCore_DescObj descobj3)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2,
                                                                   ExtCore_DescObj descobj3,
                                                                   ExtCore_DescObj descobj4)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2,
                                                                   ExtCore_DescObj descobj3,
                                                                   ExtCore_DescObj descobj4,
                                                                   ExtCore_DescObj descobj5)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2,
                                                                   ExtCore_DescObj descobj3,
                                                                   ExtCore_DescObj descobj4,
                                                                   ExtCore_DescObj descobj5,
                                                                   ExtCore_DescObj descobj6)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            listDescObj.Add(descobj6);
            return DefineConstraint_Unique(listDescObj);
        }


        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(ExtCore_DescObj descobj1,
                                                                   ExtCore_DescObj descobj2,
                                                                   ExtCore_DescObj descobj3,
                                                                   ExtCore_DescObj descobj4,
                                                                   ExtCore_DescObj descobj5,
                                                                   ExtCore_DescObj descobj6,
                                                                   ExtCore_DescObj descobj7)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            listDescObj.Add(descobj6);
            listDescObj.Add(descobj7);
            return DefineConstraint_Unique(listDescObj);
        }


        /// <summary>
        /// Defines a unique constraint.
        /// </summary>
        public ExtCore_SqlUniqueConstraint DefineConstraint_Unique(List<ExtCore_DescObj> listDescObj)
        {
            if (UniqueConstraints == null)
            {
                UniqueConstraints = new List<ExtCore_SqlUniqueConstraint>();
            }

            ExtCore_SqlUniqueConstraint uc = new ExtCore_SqlUniqueConstraint(context);
            uc.DescObjs = listDescObj;

            // Create the constraint name.

            string strName = "UQ";
            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                strName += "_" + descobj.Name;
            }
            uc.Name = strName;

            UniqueConstraints.Add(uc); // Add it to the collection.

            return uc;
        }


        /// <summary>
        /// Defines constraints.
        /// </summary>
        public virtual void DefineConstraints()
        {
        }


        /// <summary>
        /// Defines a group relation.
        /// </summary>
        public void DefineGroupRelation(ExtCore_SqlTable sqltableGroupRef, ExtCore_DescInteger descintGroupRefOwnerId, ExtCore_DescInteger descintGroupRefGroupId, ExtCore_SqlTable sqltableGroup, ExtCore_DescString descstrGroupName)
        {
            ExtCore_SqlGroupRelation groupRelation = new ExtCore_SqlGroupRelation(context,
                sqltableGroupRef,
                descintGroupRefOwnerId,
                descintGroupRefGroupId,
                sqltableGroup,
                descstrGroupName);

            if (GroupRelationList == null)
            {
                GroupRelationList = new List<ExtCore_SqlGroupRelation>();
            }
            GroupRelationList.Add(groupRelation);
        }


        /// <summary>
        /// Defines group relations.
        /// </summary>
        public virtual void DefineGroupRelations()
        {
            GroupRelationList = new List<ExtCore_SqlGroupRelation>();
        }


        /// <summary>
        /// Defines a unary index.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            return DefineIndex(listDescObj);
        }


        /// <summary>
        /// Defines a binary index.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            return DefineIndex(listDescObj);
        }


        /// <summary>
        /// Defines a ternary index.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2,
                                            ExtCore_DescObj descobj3)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            return DefineIndex(listDescObj);
        }


        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2,
                                            ExtCore_DescObj descobj3,
                                            ExtCore_DescObj descobj4)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            return DefineIndex(listDescObj);
        }


        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2,
                                            ExtCore_DescObj descobj3,
                                            ExtCore_DescObj descobj4,
                                            ExtCore_DescObj descobj5)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            return DefineIndex(listDescObj);
        }


        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2,
                                            ExtCore_DescObj descobj3,
                                            ExtCore_DescObj descobj4,
                                            ExtCore_DescObj descobj5,
                                            ExtCore_DescObj descobj6)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            listDescObj.Add(descobj6);
            return DefineIndex(listDescObj);
        }


        public ExtCore_SqlIndex DefineIndex(ExtCore_DescObj descobj1,
                                            ExtCore_DescObj descobj2,
                                            ExtCore_DescObj descobj3,
                                            ExtCore_DescObj descobj4,
                                            ExtCore_DescObj descobj5,
                                            ExtCore_DescObj descobj6,
                                            ExtCore_DescObj descobj7)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            listDescObj.Add(descobj2);
            listDescObj.Add(descobj3);
            listDescObj.Add(descobj4);
            listDescObj.Add(descobj5);
            listDescObj.Add(descobj6);
            listDescObj.Add(descobj7);
            return DefineIndex(listDescObj);
        }


        /// <summary>
        /// Defines an index.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex(List<ExtCore_DescObj> listDescObj)
        {
            if (Indexes == null)
            {
                Indexes = new List<ExtCore_SqlIndex>();
            }

            ExtCore_SqlIndex indexable;

            // Create the index name.

            string strName = "IX";
            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                strName += "_" + descobj.Name;
            }

            indexable = FindIndexByName(strName);

            if (indexable != null)
            {
                throw new ExtCore_Exception("index \"" + strName + "\" already defined.");
            }

            indexable = new ExtCore_SqlIndex(context);
            indexable.DescObjs = listDescObj;
            indexable.IndexName = strName;
            Indexes.Add(indexable); // Add it to the collection.

            return indexable;
        }


        /// <summary>
        /// Defines a unary filtered index.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1)
        {
            List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();
            listDescObj.Add(descobj1);
            return DefineIndex_Filtered(strFilter, listDescObj);
        }
        #endregion
    }
}
