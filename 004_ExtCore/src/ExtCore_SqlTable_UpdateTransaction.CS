using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection;
using System.Net.Http;
using System.Net.Mail;

namespace ExtCore
  {
  /*
  ===================================================================================================
  ===================================================================================================
                                             Class Definition
  ===================================================================================================
  ===================================================================================================
  */
  [Copyright("Copyright (c) Example Systems, Inc.  All rights reserved.")]
  [SqlTable][AutoUpdate]
  public class ExtCore_SqlTable_UpdateTransaction : ExtCore_SqlTable
    {
    /*
    ===================================================================================================
    ===================================================================================================
                                             Static Data
    ===================================================================================================
    ===================================================================================================
    */
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

    /*
    ===================================================================================================
    ===================================================================================================
                                             Private (Backing) Data
    ===================================================================================================
    ===================================================================================================
    */
    protected ExtCore_DescDateTime _UpdateTime;
    protected ExtCore_DescInteger _ReferenceKey;
    protected ExtCore_DescInteger _ReferenceType;
    protected ExtCore_DescInteger _Status;
    protected ExtCore_DescInteger _RowsUpdated; public const int _ID_RowsUpdated = 57479; public const string _CL_RowsUpdated = "CL057479";
    protected ExtCore_DescLong _RollbackTransactionKey;
    protected ExtCore_DescLong _SessionKey;
    protected ExtCore_DescLong _UpdateTransactionKey;
    protected ExtCore_DescString _Description;
    protected ExtCore_DescString _UpdateText;

    public const int _ID_Description = 43199;
    public const int _ID_ReferenceKey = 43197;
    public const int _ID_ReferenceType = 43198;
    public const int _ID_RollbackTransactionKey = 43310;
    public const int _ID_SessionKey = 43155;
    public const int _ID_Status = 43196;
    public const int _ID_UpdateText = 43195;
    public const int _ID_UpdateTime = 43153;
    public const int _ID_UpdateTransactionKey = 43154;

    public const string _CL_Description = "CL043199";
    public const string _CL_ReferenceKey = "CL043197";
    public const string _CL_ReferenceType = "CL043198";
    public const string _CL_RollbackTransactionKey = "CL043310";
    public const string _CL_SessionKey = "CL043155";
    public const string _CL_Status = "CL043196";
    public const string _CL_UpdateText = "CL043195";
    public const string _CL_UpdateTime = "CL043153";
    public const string _CL_UpdateTransactionKey = "CL043154";
    public ExtCore_SqlTable_UserSession sqlSession;
    public const string _CL_VoterKey = "CL043156";
    public const int _ID_VoterKey = 43156;

    /*
    ===================================================================================================
    ===================================================================================================
                                             Public Class Properties
    ===================================================================================================
    ===================================================================================================
    */
    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    [ColumnDescriptor] public ExtCore_DescDateTime UpdateTime { get { if (_UpdateTime == null) { _UpdateTime = CreateDescDateTime(_ID_UpdateTime, _CL_UpdateTime, "UpdateTime"); _UpdateTime.LargeDateTime = true; _UpdateTime.DefaultDisplayFormat = "g"; } return _UpdateTime; } }
    [ColumnDescriptor] public ExtCore_DescInteger ReferenceKey { get { if (_ReferenceKey == null) { _ReferenceKey = CreateDescInteger(_ID_ReferenceKey, _CL_ReferenceKey, "ReferenceKey"); } return _ReferenceKey; } }
    [ColumnDescriptor] public ExtCore_DescInteger ReferenceType { get { if (_ReferenceType == null) { _ReferenceType = CreateDescInteger(_ID_ReferenceType, _CL_ReferenceType, "ReferenceType"); } return _ReferenceType; } }
    [ColumnDescriptor] public ExtCore_DescInteger Status { get { if (_Status == null) { _Status = CreateDescInteger(_ID_Status, _CL_Status, "Status"); } return _Status; } }
    [VirtualColumnDescriptor] public ExtCore_DescInteger RowsUpdated { get { if (_RowsUpdated == null) { _RowsUpdated = CreateDescInteger(_ID_RowsUpdated, _CL_RowsUpdated, "RowsUpdated", new ExtCore_Delegate_GetDerivation(() => { ExtCore_SqlTable_UpdateHeader sqlupdateheader = new ExtCore_SqlTable_UpdateHeader(context); string strRelation = StringFromRelation(context, sqlupdateheader.UpdateTransactionKey, "=", UpdateTransactionKey); return "(SELECT COUNT (*) " + sqlupdateheader.GetSql_FromClause() + " WHERE " + strRelation + ")"; })); } return _RowsUpdated; } }
    [ColumnDescriptor] public ExtCore_DescLong RollbackTransactionKey { get { if (_RollbackTransactionKey == null) { _RollbackTransactionKey = CreateDescLong(_ID_RollbackTransactionKey, _CL_RollbackTransactionKey, "RollbackTransactionKey"); _RollbackTransactionKey.NullAllowed = true; } return _RollbackTransactionKey; } }
    [ColumnDescriptor] public ExtCore_DescLong SessionKey { get { if (_SessionKey == null) { _SessionKey = CreateDescLong(_ID_SessionKey, _CL_SessionKey, "SessionKey"); } return _SessionKey; } }
    [IdentityKey] [ColumnDescriptor] public ExtCore_DescLong UpdateTransactionKey { get { if (_UpdateTransactionKey == null) { _UpdateTransactionKey = CreateDescLong_Identity(_ID_UpdateTransactionKey, _CL_UpdateTransactionKey, "UpdateTransactionKey"); } return _UpdateTransactionKey; } }
    [ColumnDescriptor] public ExtCore_DescString Description { get { if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true, false); } return _Description; } }
    [ColumnDescriptor] public ExtCore_DescString UpdateText { get { if (_UpdateText == null) { _UpdateText = CreateDescString(_ID_UpdateText, _CL_UpdateText, "UpdateText", 256000).SetEntityName("Text"); } return _UpdateText; } }
    protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

    /*
    ===================================================================================================
    ===================================================================================================
                                             Public Methods
    ===================================================================================================
    ===================================================================================================
    */
    public ExtCore_SqlTable_UpdateTransaction(ExtCore_Context context) : base(context) {}

    public ExtCore_SqlTable_UpdateTransaction(ExtCore_Context context, bool flgSelect) : base(context, flgSelect) {}

    public ExtCore_SqlTable_UpdateTransaction(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

    public ExtCore_SqlTable_UpdateTransaction(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

    public override void Correct(ExtCore_SqlConn sqlconn) {}

    public override void CreateDescriptors() {}

    public override ExtCore_SqlTable CreateExportTable()
      {
      ExtCore_SqlTable_UpdateTransaction sqlExportTable = new ExtCore_SqlTable_UpdateTransaction(context, sqldatabase);
      sqlExportTable.Join_Session();
      return sqlExportTable;
      }

    public override void CreateTableExtension()
      {
      if (_TableExtension == null) { context.@global.TableExtensions.GetInstance_UpdateTransaction(this); }
      }

    public override void DefineConstraints() { DefineConstraint_Foreign(SessionKey, ExtCore_TableNames.UserSession, "CL043150"); }

    public override void DefineIndexes() { DefineIndex(ReferenceType, ReferenceKey); DefineIndex(SessionKey, UpdateTransactionKey); }

    public override string GetDescription() { return "Update Transaction: [" + UpdateTransactionKey.Data.ToString() + "]"; }
    [AutoUpdate] protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo() { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)); }
    [JoinInner][JoinTableReference("sqlSession")][JoinLinkage("SessionKey", "SessionKey")]
    public ExtCore_SqlTable_UserSession Join_Session()
      {
      if (sqlSession != null) { throw new ExtCore_Exception("redundant join request"); }
      if (context.@global.InstantiatedByXmdCmdL) { return null; }
      sqlSession = (ExtCore_SqlTable_UserSession) context.@global.SessionTableClassTemplate.CreateNewInstance(sqldatabase);
      Join(sqlSession, SessionKey, sqlSession.SessionKey);
      return sqlSession;
      }

    public void LoadRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
      {
      AltWhere(ReferenceType, "=", 5498);
      AltWhereAnd(ReferenceKey, "=", intVoterId);
      SetOrder(UpdateTransactionKey);
      SqlLoad(sqlconn);
      }
    [AutoUpdate] public override void RegisterRelatedTables() {}

    [AutoUpdate] public override void RegisterTableReferences() {}

    [AutoUpdate] public override void RegisterViewModels() {}

    public string Rollback(bool flgVerify)
      {
      ExtCore_SqlConn sqlconn = null;
      ExtCore_SqlTable_UpdateHeader sqlupdateheader = new ExtCore_SqlTable_UpdateHeader(context, sqldatabase);
      ExtCore_DescObj ptrdescobjErr = null;
      string strNewValue = "";
      string strMessage;
      string strResult;
      int intResult = 0;

      if (RollbackTransactionKey.Data != 0) { throw new ExtCore_Exception(); }
      if (context.@global.TableList == null) { throw new ExtCore_Exception("need to have caller make sure tables have been loaded"); }

      sqlupdateheader.SelectColumn(sqlupdateheader.Operation);
      sqlupdateheader.SelectColumn(sqlupdateheader.RowKey);
      sqlupdateheader.SelectColumn(sqlupdateheader.SqlTableName);
      sqlupdateheader.SelectColumn(sqlupdateheader.UpdateHeaderKey);
      sqlupdateheader.SelectColumn(sqlupdateheader.UpdateTransactionKey);
      sqlupdateheader.CreateDataTable();

      strMessage = "Rollback Transaction: " + UpdateTransactionKey.Data.ToString() + " / " + Description.Text;
      BeginAuditTran(ref sqlconn, TableId, (int) UpdateTransactionKey.Data, strMessage);

      try
        {
        sqlupdateheader.LoadRowsForTransaction(sqlconn, UpdateTransactionKey.Data);
        for (int i = sqlupdateheader.dtable.Rows.Count - 1; i >= 0; i--)
          {
          sqlupdateheader.GetData(i);
          switch ((ExtCore_Enum_UpdateHeader_Operation) sqlupdateheader.Operation.Data)
            {
            case ExtCore_Enum_UpdateHeader_Operation.Create: intResult = Rollback_Create(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr, out strNewValue);  break;
            case ExtCore_Enum_UpdateHeader_Operation.Modify: intResult = Rollback_Update(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr, out strNewValue);  break;
            case ExtCore_Enum_UpdateHeader_Operation.Delete: intResult = Rollback_Delete(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr);  break;
            default: throw new ExtCore_Exception();
            }
          if (intResult != 0)
            {
            RollbackTran(sqlconn);
            strResult = "Unable to rollback transaction " + UpdateTransactionKey.Data.ToString() + " -- data in table " + sqlupdateheader.SqlTableName.Text + " [" +
              context.@global.GetTableTitle(sqlupdateheader.SqlTableName.Text) + "] row " + sqlupdateheader.RowKey.Data.ToString() +
              " appears to have been updated in a subsequent transaction.";
            if (ptrdescobjErr != null) { strResult += "  Column = " + ptrdescobjErr.Name + " [" + ptrdescobjErr.DisplayName + "], old data = " + ptrdescobjErr.GetExportValue("MM/DD/YYYY HH:MM", true) + ", new data = \"" + strNewValue + "\"."; }
            return strResult;
            }
          }
        RollbackTransactionKey.Data = sqldatabase.TransactionKey;
        Status.Data = 1;
        SqlUpdate(sqlconn, UpdateTransactionKey.Data);
        CommitAuditTran(ref sqlconn);
        }
      catch (Exception exc)
        {
        RollbackTran(ref sqlconn);
        strResult = "Unable to rollback transaction " + UpdateTransactionKey.Data.ToString() + " due to the following error: " + exc.GetMessage();
        return strResult;
        }

      return null;
      }

    public string Rollback(ExtCore_SqlConn sqlconn, bool flgVerify)
      {
      ExtCore_SqlTable_UpdateHeader sqlupdateheader = new ExtCore_SqlTable_UpdateHeader(context, sqldatabase);
      ExtCore_DescObj ptrdescobjErr = null;
      string strNewValue = "";
      string strMessage;
      string strResult;
      int intResult = 0;

      if (RollbackTransactionKey.Data != 0) { throw new ExtCore_Exception(); }
      if (context.@global.TableList == null) { throw new ExtCore_Exception("need to have caller make sure tables have been loaded"); }

      sqlupdateheader.SelectColumn(sqlupdateheader.Operation);
      sqlupdateheader.SelectColumn(sqlupdateheader.RowKey);
      sqlupdateheader.SelectColumn(sqlupdateheader.SqlTableName);
      sqlupdateheader.SelectColumn(sqlupdateheader.UpdateHeaderKey);
      sqlupdateheader.SelectColumn(sqlupdateheader.UpdateTransactionKey);
      sqlupdateheader.CreateDataTable();

      strMessage = "Rollback Transaction: " + UpdateTransactionKey.Data.ToString() + " / " + Description.Text;
      BeginAuditTran(sqlconn, TableId, (int) UpdateTransactionKey.Data, strMessage);

      try
        {
        sqlupdateheader.LoadRowsForTransaction(sqlconn, UpdateTransactionKey.Data);
        for (int i = sqlupdateheader.dtable.Rows.Count - 1; i >= 0; i--)
          {
          sqlupdateheader.GetData(i);
          switch ((ExtCore_Enum_UpdateHeader_Operation) sqlupdateheader.Operation.Data)
            {
            case ExtCore_Enum_UpdateHeader_Operation.Create: intResult = Rollback_Create(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr, out strNewValue);  break;
            case ExtCore_Enum_UpdateHeader_Operation.Modify: intResult = Rollback_Update(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr, out strNewValue);  break;
            case ExtCore_Enum_UpdateHeader_Operation.Delete: intResult = Rollback_Delete(sqlconn, sqlupdateheader, flgVerify, out ptrdescobjErr);  break;
            default: throw new ExtCore_Exception();
            }
          if (intResult != 0)
            {
            RollbackTran(sqlconn);
            strResult = "xxxx - Unable to rollback transaction " + UpdateTransactionKey.Data.ToString() + " -- data in table " + sqlupdateheader.SqlTableName.Text + " [" +
              context.@global.GetTableTitle(sqlupdateheader.SqlTableName.Text) + "] row " + sqlupdateheader.RowKey.Data.ToString() +
              " appears to have been updated in a subsequent transaction.";
            if (ptrdescobjErr != null) { strResult += "  Column = " + ptrdescobjErr.Name + " [" + ptrdescobjErr.DisplayName + "], old data = " + ptrdescobjErr.GetExportValue("MM/DD/YYYY HH:MM", true) + ", new data = \"" + strNewValue + "\"."; }
            return strResult;
            }
          }
        RollbackTransactionKey.Data = sqldatabase.TransactionKey;
        Status.Data = 1;
        SqlUpdate(sqlconn, UpdateTransactionKey.Data);
        CommitAuditTran(sqlconn);
        }
      catch (Exception exc)
        {
        RollbackTran(sqlconn);
        strResult = "Unable to rollback transaction " + UpdateTransactionKey.Data.ToString() + " due to the following error: " + exc.GetMessage();
        return strResult;
        }

      return null;
      }

    public void Rollback_Assign(ExtCore_DescObj descobjDest, ExtCore_DescString descstrSource)
      {
      if (descobjDest is ExtCore_DescBool descboolDest)
        {
        descboolDest.Data = ExtCore_Bool.Parse(context, descstrSource.Text);
        return;
        }

      if (descobjDest is ExtCore_DescDateTime descdatetimeDest)
        {
        if (descstrSource.Text == "") { descdatetimeDest.NullValue_Actual = true; descdatetimeDest.Modified = true; }
        else
          {
          descdatetimeDest.Data = DateTime.Parse(descstrSource.Text);
          }
        return;
        }

      if (descobjDest is ExtCore_DescDecimal descdecimalDest)
        {
        descdecimalDest.Data = decimal.Parse(descstrSource.Text);
        return;
        }

      if (descobjDest is ExtCore_DescImage descimageDest)
        {
        throw new ExtCore_Exception();
        }

      if (descobjDest is ExtCore_DescInteger descintegerDest)
        {
        if (descstrSource.Text == "") { descintegerDest.NullValue_Actual = true; descintegerDest.Modified = true; }
        else
          {
          descintegerDest.Data = int.Parse(descstrSource.Text);
          }
        return;
        }

      if (descobjDest is ExtCore_DescLong desclongDest)
        {
        if (descstrSource.Text == "") { desclongDest.NullValue_Actual = true; desclongDest.Modified = true; }
        else
          {
          desclongDest.Data = long.Parse(descstrSource.Text);
          }
        return;
        }

      if (descobjDest is ExtCore_DescString descstringDest)
        {
        if (!descstringDest.Encrypt) { descstringDest.Text = descstrSource.Text; }
        return;
        }

      throw new ExtCore_Exception();
      }

    public string Rollback_CallSQLProcedure(bool flgVerify)
      {
      string strMessage = null;

      if (ExtCore_SqlProc_TrlCalls.Call_Rollback(context, sqldatabase.sqlconnPrimary, sqldatabase.SessionKey, UpdateTransactionKey.Data, flgVerify, out strMessage) == 0) { return null; }
      return strMessage;
      }

    public string Rollback_CallSQLProcedure(ExtCore_SqlConn sqlconn, bool flgVerify)
      {
      string strMessage = null;

      if (ExtCore_SqlProc_TrlCalls.Call_Rollback(context, sqlconn, (int) sqlconn.SessionKey, UpdateTransactionKey.Data, flgVerify, out strMessage) == 0) { return null; }
      return strMessage;
      }

    public int Rollback_Create(ExtCore_SqlConn sqlconn, ExtCore_SqlTable_UpdateHeader sqlupdateheader, bool flgVerify,
                                                           out ExtCore_DescObj descobjErr, out string strNewValue)
      {
      ExtCore_SqlTable sqlDestination;
      ExtCore_DescObj descobjDest;
      int intIdentityId;
      ExtCore_SqlTable_UpdateDetail sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail(context, sqldatabase);
      
      strNewValue = "";
      descobjErr = null;

      sqlupdatedetail.SelectColumn(sqlupdatedetail.ColumnName);
      sqlupdatedetail.SelectColumn(sqlupdatedetail.NewValue);
      sqlupdatedetail.CreateDataTable();
      sqlupdatedetail.LoadRowsForHeader(sqlconn, sqlupdateheader.UpdateHeaderKey.Data);

      ExtCore_SqlTable sqlTemplate = context.@global.GetTable(sqlupdateheader.SqlTableName.Text);
      if (sqlTemplate == null) { throw new ExtCore_Exception(); }
      sqlDestination = sqlTemplate.GetInstance();
      for (int row = 0; row < sqlupdatedetail.dtable.Rows.Count; row++)
        {
        sqlupdatedetail.GetData(row);
        if (sqlupdatedetail.ColumnName.Text == "CL020745") { throw new ExtCore_Exception(); }
        descobjDest = sqlDestination.FindStoredColumn(sqlupdatedetail.ColumnName.Text);
        sqlDestination.SelectColumn(descobjDest);
        }

      sqlDestination.Conditional = true;
      intIdentityId = sqlDestination.SqlRead(sqlconn, sqlupdateheader.RowKey.Data);
      if (intIdentityId != 0) { return 1; }

      if (flgVerify)
        {
        for (int row = 0; row < sqlupdatedetail.dtable.Rows.Count; row++)
          {
          sqlupdatedetail.GetData(row);
          if (sqlupdatedetail.ColumnName.Text == "CL020745") { throw new ExtCore_Exception(); }
          descobjDest = sqlDestination.FindStoredColumn(sqlupdatedetail.ColumnName.Text);
          intIdentityId = Rollback_Verify(descobjDest, sqlupdatedetail.NewValue);
          if (intIdentityId != 0) { descobjErr = descobjDest; strNewValue = sqlupdatedetail.NewValue.Text; return intIdentityId; }
          }
        }

      sqlDestination.SqlDelete(sqlconn, sqlupdateheader.RowKey.Data);
      
      return 0;
      }

    public int Rollback_Delete(ExtCore_SqlConn sqlconn, ExtCore_SqlTable_UpdateHeader sqlupdateheader, bool flgVerify,
                               out ExtCore_DescObj descobjErr)
      {
      ExtCore_SqlTable sqlAux;
      ExtCore_SqlTable sqlDestination;
      ExtCore_DescObj descobjOriginal;
      ExtCore_SqlTable_UpdateDetail sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail(context, sqldatabase);

      descobjErr = null;

      ExtCore_SqlTable sqlTemplate = context.@global.GetTable(sqlupdateheader.SqlTableName.Text);
      if (sqlTemplate == null) { throw new ExtCore_Exception(); }
      sqlAux = sqlTemplate.GetInstance();
      sqlAux.SelectColumn(sqlAux.descintegerIdentity);
      sqlAux.Conditional = true;
      if (sqlAux.SqlRead(sqlconn, sqlupdateheader.RowKey.Data) == 0) { return 1; }

      sqlupdatedetail.SelectColumn(sqlupdatedetail.ColumnName);
      sqlupdatedetail.SelectColumn(sqlupdatedetail.OldValue);
      sqlupdatedetail.CreateDataTable();
      sqlupdatedetail.LoadRowsForHeader(sqlconn, sqlupdateheader.UpdateHeaderKey.Data);

      sqlDestination = sqlTemplate.GetInstance();
      for (int row = 0; row < sqlupdatedetail.dtable.Rows.Count; row++)
        {
        sqlupdatedetail.GetData(row);
        if (sqlupdatedetail.ColumnName.Text == "CL020745") { throw new ExtCore_Exception(); }
        if (sqlupdatedetail.ColumnName.Text == "CL043242") continue;
        descobjOriginal = sqlDestination.FindStoredColumn(sqlupdatedetail.ColumnName.Text);
        sqlDestination.SelectColumn(descobjOriginal);

        Rollback_Assign(descobjOriginal, sqlupdatedetail.OldValue);
        }
      if (sqlDestination.descintegerIdentity.Data != sqlupdateheader.RowKey.Data) throw new ExtCore_Exception();
      sqlDestination.SetIdentityInsert(sqlconn, true);
      try
        {
        sqlDestination.SqlInsert(sqlconn);
        }
      finally
        {
        sqlDestination.SetIdentityInsert(sqlconn, false);
        }

      return 0;
      }

    public int Rollback_Update(ExtCore_SqlConn sqlconn, ExtCore_SqlTable_UpdateHeader sqlupdateheader, bool flgVerify, 
                                                       out ExtCore_DescObj descobjErr, out string strNewValue)
      {
      ExtCore_SqlTable sqlDestination;
      ExtCore_DescObj descobjDest;
      int intIdentityId;
      ExtCore_SqlTable_UpdateDetail sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail(context, sqldatabase);

      descobjErr = null;
      strNewValue = "";

      sqlupdatedetail.SelectColumn(sqlupdatedetail.ColumnName);
      sqlupdatedetail.SelectColumn(sqlupdatedetail.OldValue);
      sqlupdatedetail.SelectColumn(sqlupdatedetail.NewValue);
      sqlupdatedetail.CreateDataTable();
      sqlupdatedetail.LoadRowsForHeader(sqlconn, sqlupdateheader.UpdateHeaderKey.Data);

      ExtCore_SqlTable sqlTemplate = context.@global.GetTable(sqlupdateheader.SqlTableName.Text);
      if (sqlTemplate == null) { throw new ExtCore_Exception(); }
      sqlDestination = sqlTemplate.GetInstance();
      for (int row = 0; row < sqlupdatedetail.dtable.Rows.Count; row++)
        {
        sqlupdatedetail.GetData(row);
        if (sqlupdatedetail.ColumnName.Text == "CL020745") { throw new ExtCore_Exception(); }
        descobjDest = sqlDestination.FindStoredColumn(sqlupdatedetail.ColumnName.Text);
        sqlDestination.SelectColumn(descobjDest);
        }
      sqlDestination.Conditional = true;
      intIdentityId = sqlDestination.SqlRead(sqlconn, sqlupdateheader.RowKey.Data);
      if (intIdentityId != 0) { return 1; }

      for (int row = 0; row < sqlupdatedetail.dtable.Rows.Count; row++)
        {
        sqlupdatedetail.GetData(row);
        if (sqlupdatedetail.ColumnName.Text == "CL020745") { throw new ExtCore_Exception(); }
        descobjDest = sqlDestination.FindStoredColumn(sqlupdatedetail.ColumnName.Text);

        if (flgVerify)
          {
          intIdentityId = Rollback_Verify(descobjDest, sqlupdatedetail.NewValue);
          if (intIdentityId != 0) { descobjErr = descobjDest; strNewValue = sqlupdatedetail.NewValue.Text; return intIdentityId; }
          }

        Rollback_Assign(descobjDest, sqlupdatedetail.OldValue);
        }

      sqlDestination.SqlUpdate(sqlconn, sqlupdateheader.RowKey.Data);

      return 0;
      }

    public int Rollback_Verify(ExtCore_DescObj descobjDest, ExtCore_DescString descstrSource)
      {
      DateTime dttm;

      if (descobjDest is ExtCore_DescBool descboolDest)
        {
        if (ExtCore_Bool.Parse(context, descstrSource.Text) != descboolDest.Data) { return 1; }
        return 0;
        }

      if (descobjDest is ExtCore_DescDateTime descdatetimeDest)
        {
        if (descstrSource.Text == "") { if (!descdatetimeDest.NullValue_Actual) { return 1; } }
        else
          {
          dttm = descdatetimeDest.Data;
          dttm = new DateTime(dttm.Year, dttm.Month, dttm.Day, dttm.Hour, dttm.Minute, 0);
          if (new DateTime(DateTime.Parse(descstrSource.Text).Year, DateTime.Parse(descstrSource.Text).Month, DateTime.Parse(descstrSource.Text).Day, DateTime.Parse(descstrSource.Text).Hour, DateTime.Parse(descstrSource.Text).Minute, 0) != dttm) { return 1; }
          }
        return 0;
        }

      if (descobjDest is ExtCore_DescDecimal descdecimalDest)
        {
        if (decimal.Parse(descstrSource.Text) != descdecimalDest.Data) { return 1; }
        return 0;
        }

      if (descobjDest is ExtCore_DescImage descimageDest)
        {
        throw new ExtCore_Exception();
        }

      if (descobjDest is ExtCore_DescInteger descintegerDest)
        {
        if (descstrSource.Text == "") { if (!descintegerDest.NullValue_Actual) { return 1; } }
        else
          {
          if (int.Parse(descstrSource.Text) != descintegerDest.Data) { return 1; }
          }
        return 0;
        }

      if (descobjDest is ExtCore_DescLong desclongDest)
        {
        if (descstrSource.Text == "") { if (!desclongDest.NullValue_Actual) { return 1; } }
        else
          {
          if (long.Parse(descstrSource.Text) != desclongDest.Data) { desclongDest.Data = long.Parse(descstrSource.Text); }
          }
        return 0;
        }

      if (descobjDest is ExtCore_DescString descstringDest)
        {
        if (descstringDest.MaxLength > 255) { return 0; }
        if (! descstringDest.Encrypt) { if (descstringDest.Text != descstrSource.Text) { return 1; } }
        return 0;
        }

      throw new ExtCore_Exception();
      }

    public override void SetTableInfo()
      {
      TableName = ExtCore_TableNames.UpdateTransaction;
      TableId = 43145;
      ViewName = "viewUpdateTransaction";
      SymbolicName = "UpdateTransaction";
      DisplayName = "Update Transaction";
      SkipExport = true;
      SqlInitialize();
      }
    }
  }
