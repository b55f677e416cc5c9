/*
 * Keeps tree counters on table records in step and forwards transaction, batch, checkpoint and
 * aggregate calls to the table's data provider. Tree work walks records by parent key: upward from
 * one record to adjust checked-descendant counts, or downward from the root with key 1 to fill
 * each folder's Descendants list and item and folder counts. Most other public members pass their
 * arguments unchanged to dataprovider, so their rules belong to it. The NestingLevel field, the
 * DoEvents stack and the descriptor fields (folder flag, parent key, identity) are instance state
 * that these methods share. CopySelected uses reflection to copy selected column descriptors
 * between two tables whose descriptor lists and column ids match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        public void AssignTreeChecked_UpdateAncestors( ExtCore_DataRecord rcdtree, ExtCore_SqlTable_TreeState tabletreestate, bool flgChecked )
        {
            // NestingLevel is an instance field rather than a parameter, so it counts recursion
            // depth across the whole chain. If it is 0 when the outermost call starts, that call
            // runs at level 1.
            NestingLevel++;
            // Each step climbs one parent, so a parent-key cycle would loop forever without this
            // cap. More than 100 nested calls throws instead.
            if ( NestingLevel > 100 ) // arbitrary limit
            {
                throw new Exception( ExtCore_Debug.GetSourceLoc( "AssignTreeChecked_UpdateAncestors", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1321 ) + " - runaway task exceeded nesting level" );
            }
            try
            {
                // Recursive, take advantage of existing hierarchies

                int intKey = descintegerParentKey.GetGenericData( rcdtree );
                // A parent key of 0 marks the top. The return still runs the finally block, which
                // keeps NestingLevel balanced.
                if ( intKey == 0 )
                {
                    return; // reached root...done
                }

                // Parents are looked up by key in the table's dictionary. A dangling parent key
                // throws instead of silently stopping the walk.
                ExtCore_DataRecord datarecordParent = GetRecordThruDictionaryGeneric( intKey );
                if ( datarecordParent == null )
                {
                    throw new Exception( ExtCore_Debug.GetSourceLoc( "AssignTreeChecked_UpdateAncestors", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1331 ) + " - unable to find parent record" );
                }

                // Only folders can hold children, so a non-folder parent means the parent keys are
                // inconsistent.
                bool flgIsFolder = descboolIsFolder.GetGenericData( datarecordParent );
                if ( !flgIsFolder )
                {
                    throw new Exception( ExtCore_Debug.GetSourceLoc( "AssignTreeChecked_UpdateAncestors", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1334 ) + " - parent is not a folder" );
                }

                ExtCore_DataRecord rcdtreeParent;
                // TryGetValue leaves rcdtreeParent null when the key is absent, and the check
                // below turns that case into an exception.
                tabletreestate.Index_TreeId.TryGetValue( intKey, out rcdtreeParent );
                if ( rcdtreeParent == null )
                {
                    throw new Exception( ExtCore_Debug.GetSourceLoc( "AssignTreeChecked_UpdateAncestors", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1338 ) );
                }

                if ( flgChecked )
                {
                    tabletreestate.TreeDescendantsChecked.IncrementGenericData( rcdtreeParent );
                    // Level 1 is the call made for the changed record itself, so only its direct
                    // parent gets the immediate-descendant change.
                    if ( NestingLevel == 1 )
                    {
                        tabletreestate.TreeImmediateDescendantsChecked.IncrementGenericData( rcdtreeParent );
                    }
                }
                else
                {
                    tabletreestate.TreeDescendantsChecked.DecrementGenericData( rcdtreeParent );
                    if ( NestingLevel == 1 )
                    {
                        tabletreestate.TreeImmediateDescendantsChecked.DecrementGenericData( rcdtreeParent );
                    }
                }

                // Recurses with the parent table record, not the tree-state record, because the
                // next parent key is read from table records.
                AssignTreeChecked_UpdateAncestors( datarecordParent, tabletreestate, flgChecked );
            }
            finally
            {
                // Runs on return and on any exception, so a failure partway up the tree leaves
                // NestingLevel as it was before the call.
                NestingLevel--;
            }
        }

        /// <summary>
        /// Makes the row the current row (drow), adds it to dtable, and raises dtable's active-row
        /// counter by one. DataRowCollection.Add throws if the row already belongs to a table, and
        /// in that case the counter is not changed.
        /// </summary>
        public void AttachDataRow( DataRow datarow )
        {
            drow = datarow;
            dtable.Rows.Add( datarow );
            dtable.ActiveRowCount++;
        }

        /// <summary>
        /// The three batch methods forward their arguments to dataprovider and add no checks here.
        /// </summary>
        public void BatchBuild( string strCommand )
        {
            dataprovider.BatchBuild( strCommand );
        }

        public void BatchClose()
        {
            dataprovider.BatchClose();
        }

        public void BatchOpen( int intMaxSize )
        {
            dataprovider.BatchOpen( intMaxSize );
        }

        /// <summary>
        /// The ref overloads let the provider assign a new value to the caller's connection
        /// variable. The non-ref overloads below can only use the connection they are given.
        /// </summary>
        public void BeginAuditTran( ref ExtCore_SqlConn sqlconn )
        { BeginAuditTran( ref sqlconn, 0, 0, null ); }
        public void BeginAuditTran( ref ExtCore_SqlConn sqlconn,                    int intRefType, int intRefKey, string strDescription = null )
        { dataprovider.BeginAuditTran( ref sqlconn,                    intRefType, intRefKey, strDescription ); }
        /// <summary>
        /// Takes a session key as well, and passes it to the provider unchanged.
        /// </summary>
        public void BeginAuditTran( ref ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginAuditTran( ref sqlconn, intSessionKey, intRefType, intRefKey, strDescription ); }
        /// <summary>
        /// The leading int is a checkpoint maximum. Its place before the connection is what sets
        /// this overload apart from the session-key one, since both take four ints and strings in
        /// the same types.
        /// </summary>
        public void BeginAuditTran( int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginAuditTran( intCheckpointMaximum, ref sqlconn, intRefType, intRefKey, strDescription ); }

        /// <summary>
        /// Non-ref counterpart of the defaulted form above: reference type 0, key 0, no
        /// description.
        /// </summary>
        public void BeginAuditTran( ExtCore_SqlConn sqlconn )
        { BeginAuditTran( sqlconn, 0, 0, null ); }
        public void BeginAuditTran( ExtCore_SqlConn sqlconn, int intRefType,                    int intRefKey, string strDescription )
        { dataprovider.BeginAuditTran( sqlconn, intRefType,                    intRefKey, strDescription ); }
        public void BeginAuditTran( ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginAuditTran( sqlconn, intSessionKey, intRefType, intRefKey, strDescription ); }
        public void BeginAuditTran( int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginAuditTran( intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription ); }

        /// <summary>
        /// Batch audit transactions have only ref forms. The second one also takes a buffer size
        /// limit.
        /// </summary>
        public void BeginBatchAuditTran( ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginBatchAuditTran( ref sqlconn, intRefType, intRefKey, strDescription ); }

        public void BeginBatchAuditTran( int intBufferMaxSize, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginBatchAuditTran( intBufferMaxSize, ref sqlconn, intRefType, intRefKey, strDescription ); }

        /// <summary>
        /// Dynamic audit transactions mirror the non-ref BeginAuditTran overloads, with and without
        /// a session key or checkpoint maximum.
        /// </summary>
        public void BeginDynamicAuditTran( ExtCore_SqlConn sqlconn, int intRefType,                    int intRefKey, string strDescription )
        { dataprovider.BeginDynamicAuditTran( sqlconn, intRefType,                    intRefKey, strDescription ); }
        public void BeginDynamicAuditTran( ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginDynamicAuditTran( sqlconn, intSessionKey, intRefType, intRefKey, strDescription ); }
        public void BeginDynamicAuditTran( int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        { dataprovider.BeginDynamicAuditTran( intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription ); }

        /// <summary>
        /// Forwards to dataprovider.BeginDynamicTran, which has no ref or checkpoint variant.
        /// </summary>
        public void BeginDynamicTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.BeginDynamicTran( sqlconn );
        }

        /// <summary>
        /// Turns DoEvents off and keeps its earlier value. Nested calls each push, so after two
        /// calls the stack holds the original value and then false.
        /// </summary>
        public void BeginDeferEventProcessing()
        {
            // The stack is created lazily on the first deferral and kept for later calls.
            if ( stackDoEvents == null ) stackDoEvents = new ExtCore_Stack( context );
            // The current value is pushed before it is cleared, so the earlier setting stays on
            // the stack.
            stackDoEvents.Push( DoEvents );
            DoEvents = false;
        }

        /// <summary>
        /// Plain transactions come in ref and non-ref forms, each with an optional checkpoint
        /// maximum passed first.
        /// </summary>
        public void BeginTran( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.BeginTran( ref sqlconn );
        }

        public void BeginTran( int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.BeginTran( intCheckpointMaximum, ref sqlconn );
        }

        public void BeginTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.BeginTran( sqlconn );
        }

        public void BeginTran( int intCheckpointMaximum, ExtCore_SqlConn sqlconn )
        {
            dataprovider.BeginTran( intCheckpointMaximum, sqlconn );
        }

        /// <summary>
        /// The base version only shows an informational message tagged with a source location.
        /// Derived tables override it to do real work.
        /// </summary>
        public virtual void BrowserRequest_GetGeoCodes()
        {
            ExtCore_Util.DisplayInformation( context, ExtCore_Debug.GetSourceLoc( "BrowserRequest_GetGeoCodes", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1495 ) + " - made it here" );
        }

        // Supports older/original served tree, as oppoosed to JSON served tree.
        public void BuildDescendantsTreeAlt()
        {
            // Checks the folder-flag, parent-key, folder-count and immediate-item-count
            // descriptors up front, so a missing one fails here and not in the middle of the
            // recursion.
            if ( descboolIsFolder == null )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1505 );
            }

            if ( descintegerParentKey == null )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1507 );
            }

            if ( TreeFolderCount == null )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1509 );
            }

            if ( TreeImmediateItemCount == null )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1511 );
            }

            // The root is the record with key 1. It must exist, be a folder and have parent key 0.
            ExtCore_DataRecord datarecordRoot = GetRecordThruDictionaryGeneric( 1 );
            if ( datarecordRoot == null )
            {
                throw new Exception( ExtCore_Debug.GetSourceLoc( "BuildDescendantsTreeAlt", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", 1515 ) + " - unable to find root attribute" );
            }

            bool flgIsFolder = descboolIsFolder.GetGenericData( datarecordRoot );
            if ( !flgIsFolder )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1517 );
            }

            int intParentKey = descintegerParentKey.GetGenericData( datarecordRoot );
            if ( intParentKey != 0 )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1519 );
            }

            // Starts at level 0. The recursive overload raises this to 1 for the root.
            BuildDescendantsTreeAlt( datarecordRoot, 0 );
        }

        /// <summary>
        /// Fills Descendants for datarecordParent and, depth first, for every folder below it. It
        /// updates three counters on each folder. TreeFolderCount counts direct child folders only.
        /// TreeImmediateItemCount counts direct non-folder children. TreeItemCount counts
        /// non-folder records at any depth. Example: root with items a, b and folder F holding item
        /// c gives root folder count 1, immediate items 2, total items 3. The counters are added
        /// to, never set, so correct totals need them to start at zero.
        /// </summary>
        public void BuildDescendantsTreeAlt( ExtCore_DataRecord datarecordParent, int intNestingLevel )
        {
            // The level is a by-value parameter, so each branch tracks its own depth. More than 32
            // levels throws, which also stops a parent-key cycle.
            intNestingLevel++;
            if ( intNestingLevel > 32 )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1534 );
            }

            // Children are matched on this identity value against their parent-key column.
            int intKeyParent = descintegerIdentity.GetGenericData( datarecordParent );
            // A new list replaces any earlier one, so rebuilding does not duplicate descendants.
            datarecordParent.Descendants = new List<ExtCore_DataRecord>();

            // Every row is scanned once for each folder visited, so total work grows with rows
            // times folders.
            for ( int i = 0; i < RowCountGeneric; i++ )
            {
                ExtCore_DataRecord datarecord = GetDataRecordGeneric( i );
                if ( datarecord == null )
                {
                    throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "BuildDescendantsTreeAlt", 1544 );
                }

                if ( descintegerParentKey.GetGenericData( datarecord ) == intKeyParent )
                {
                    datarecordParent.Descendants.Add( datarecord );
                    // A folder child is counted first and then filled in completely by the
                    // recursive call. Only after that are its item totals added to this parent's.
                    if ( descboolIsFolder.GetGenericData( datarecord ) )
                    {
                        TreeFolderCount.IncrementGenericData( datarecordParent );
                        BuildDescendantsTreeAlt( datarecord, intNestingLevel );
                        // The child's TreeItemCount is final at this point because its recursion
                        // has already returned.
                        int intCount = TreeItemCount.GetGenericData( datarecordParent );
                        intCount += TreeItemCount.GetGenericData( datarecord );
                        TreeItemCount.SetGenericData( datarecordParent, intCount );
                    }
                    else
                    {
                        // A non-folder child counts both as an immediate item and toward the
                        // parent's total.
                        TreeImmediateItemCount.IncrementGenericData( datarecordParent );
                        TreeItemCount.IncrementGenericData( datarecordParent );
                    }
                }
            }
        }

        /// <summary>
        /// Every Calc method returns dataprovider's result unchanged. The table adds no filtering,
        /// rounding or caching.
        /// </summary>
        public decimal CalcAverage(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcAverage( descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter );
        }

        public decimal CalcAverageLifetime()
        {
            return dataprovider.CalcAverageLifetime();
        }

        public decimal CalcAverageMonth(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear, int intMonth )
        {
            return dataprovider.CalcAverageMonth( descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth );
        }

        public decimal CalcAverageYear(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcAverageYear( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        public decimal CalcAverageYtd(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcAverageYtd( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        /// <summary>
        /// The parameterless count, like the Lifetime variants, gets no date range from the table.
        /// </summary>
        public int CalcCount()
        {
            return dataprovider.CalcCount();
        }

        public int CalcCount(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcCount( descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter );
        }

        public int CalcCountLifetime()
        {
            return dataprovider.CalcCountLifetime();
        }

        public int CalcCountMonth(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear, int intMonth )
        {
            return dataprovider.CalcCountMonth( descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth );
        }

        public int CalcCountQuarter(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear, int intQuarter )
        {
            return dataprovider.CalcCountQuarter( descdatetimeTransaction, dateBase, dateLimit, intYear, intQuarter );
        }

        public int CalcCountYear(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcCountYear( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        public int CalcCountYtd(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcCountYtd( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        /// <summary>
        /// First and last amount and date come in two forms: whole history, or one period chosen by
        /// the type, year, month and quarter arguments.
        /// </summary>
        public decimal CalcFirstAmount(
            ExtCore_DescDateTime descdatetimeTransaction )
        {
            return dataprovider.CalcFirstAmount( descdatetimeTransaction );
        }

        public decimal CalcFirstAmount(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcFirstAmount( descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter );
        }

        public DateTime CalcFirstDate(
            ExtCore_DescDateTime descdatetimeTransaction )
        {
            return dataprovider.CalcFirstDate( descdatetimeTransaction );
        }

        public DateTime CalcFirstDate(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcFirstDate( descdatetimeTransaction, intPeriodType, intYear, intMonth, intQuarter );
        }

        public decimal CalcLastAmount(
            ExtCore_DescDateTime descdatetimeTransaction )
        {
            return dataprovider.CalcLastAmount( descdatetimeTransaction );
        }

        public decimal CalcLastAmount(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcLastAmount( descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter );
        }

        public DateTime CalcLastDate(
            ExtCore_DescDateTime descdatetimeTransaction )
        {
            return dataprovider.CalcLastDate( descdatetimeTransaction );
        }

        public DateTime CalcLastDate(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcLastDate( descdatetimeTransaction, intPeriodType, intYear, intMonth, intQuarter );
        }

        public decimal CalcTotal(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit )
        {
            return dataprovider.CalcTotal( descdatetimeTransaction, dateBase, dateLimit );
        }

        /// <summary>
        /// This is the only date-bounded total that names the amount column explicitly.
        /// </summary>
        public decimal CalcTotal(
            ExtCore_DescDecimal descdecimalAmount,
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit )
        {
            return dataprovider.CalcTotal( descdecimalAmount, descdatetimeTransaction, dateBase, dateLimit );
        }

        public decimal CalcTotal(
            ExtCore_DescDateTime descdatetimeTransaction,
            int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter )
        {
            return dataprovider.CalcTotal( descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter );
        }

        public decimal CalcTotal( ExtCore_DescDecimal descdecimalAmount )
        {
            return dataprovider.CalcTotal( descdecimalAmount );
        }

        public decimal CalcTotalLifetime()
        {
            return dataprovider.CalcTotalLifetime();
        }

        public decimal CalcTotalMonth(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear, int intMonth )
        {
            return dataprovider.CalcTotalMonth( descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth );
        }

        public decimal CalcTotalQuarter(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear, int intQuarter )
        {
            return dataprovider.CalcTotalQuarter( descdatetimeTransaction, dateBase, dateLimit, intYear, intQuarter );
        }

        public decimal CalcTotalYear(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcTotalYear( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        public decimal CalcTotalYtd(
            ExtCore_DescDateTime descdatetimeTransaction,
            DateTime dateBase, DateTime dateLimit, int intYear )
        {
            return dataprovider.CalcTotalYtd( descdatetimeTransaction, dateBase, dateLimit, intYear );
        }

        /// <summary>
        /// The ref form goes to dataprovider.Checkpoint, which may assign a new connection to the
        /// caller's variable.
        /// </summary>
        public void Checkpoint( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.Checkpoint( ref sqlconn );
        }

        /// <summary>
        /// The non-ref form does not call dataprovider.Checkpoint. It routes to the dynamic
        /// checkpoint.
        /// </summary>
        public void Checkpoint( ExtCore_SqlConn sqlconn )
        {
            CheckpointDynamic( sqlconn );
        }

        public void CheckpointDynamic( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CheckpointDynamic( sqlconn );
        }

        /// <summary>
        /// The IfLimitReached variants leave it to the provider to decide whether a checkpoint is
        /// due.
        /// </summary>
        public void CheckpointDynamicIfLimitReached( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CheckpointDynamicIfLimitReached( sqlconn );
        }

        public void CheckpointIfLimitReached( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.CheckpointIfLimitReached( ref sqlconn );
        }

        public void CheckpointIfLimitReached_NoAudit( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.CheckpointIfLimitReached_NoAudit( ref sqlconn );
        }

        /// <summary>
        /// Clear is another name for SqlClear.
        /// </summary>
        public void Clear()
        {
            SqlClear();
        }

        // Typical scenario this routine is meant to support, is that
        //  we want multiple SQL search conditions to be applied, and
        //  we don't want to include a join condition when two sql tables
        //  were already previously (earlier, by a sql search condition
        //  being applied in a sql table). This routine resets those flags.

        public void ClearUsedInSQLWhereSetting()
        {
            ClearUsedInSQLWhereSetting( this );
        }

        /// <summary>
        /// Clears the flag on sqltable and then, depth first, on every table reachable through
        /// JoinList. No visited set is kept, so the join structure must not contain a cycle.
        /// </summary>
        public void ClearUsedInSQLWhereSetting( ExtCore_SqlTable sqltable )
        {
            sqltable.UsedInSQLWhere = false;
            for ( int i = 0; i < sqltable.JoinList.Count; i++ )
            {
                ExtCore_SqlJoin sqljoin = sqltable.JoinList[ i ];
                ClearUsedInSQLWhereSetting( sqljoin.sqltable );
            }
        }

        public void CloseReader( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CloseReader( sqlconn );
        }

        /// <summary>
        /// Closes the XML reader and its connection. This is supported for SQL Server only.
        /// </summary>
        public void CloseXmlReader()
        {
            if ( sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer )
            {
                // The connection is read from the command before anything is closed, so it can
                // still be closed at the end.
                SqlConnection sqlconnx = sqlcommand.Connection;
                // Cancelling first means rows that were not read do not have to be drained when
                // the XmlReader closes.
                sqlcommand.Cancel();
                xmlReader.Close();
                sqlconnx.Close();
            }
            else
            {
                // Any other database type throws, and nothing is closed.
                throw new ExtCore_Exception( "Xml support not provided by this database type", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CloseXmlReader", 1784 );
            }
        }

        /// <summary>
        /// Each commit overload matches a Begin form (plain, audit, batch or dynamic) and forwards
        /// to the provider method of the same kind.
        /// </summary>
        public void CommitAuditTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitAuditTran( sqlconn );
        }

        public void CommitAuditTran( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitAuditTran( ref sqlconn );
        }

        public void CommitAuditTran(  ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        {
            dataprovider.CommitAuditTran( ref sqlconn, intRefType, intRefKey, strDescription );
        }

        public void CommitAuditTran( ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        {
            dataprovider.CommitAuditTran( sqlconn, intRefType, intRefKey, strDescription );
        }

        /// <summary>
        /// The async forms await the provider and return its int result.
        /// </summary>
        public async Task<int> CommitAuditTran_Async( ExtCore_SqlConn sqlconn )
        {
            return await dataprovider.CommitAuditTran_Async( sqlconn );
        }

        public async Task<int> CommitAuditTran_Async( ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        {
            return await dataprovider.CommitAuditTran_Async( sqlconn, intRefType, intRefKey, strDescription );
        }

        /// <summary>
        /// Forwards to the provider method named CommitAuditTran_Basic_Async, whose word order
        /// differs from this one.
        /// </summary>
        public async Task<int> CommitAuditTran_Async_Basic( ExtCore_SqlConn sqlconn )
        {
            return await dataprovider.CommitAuditTran_Basic_Async( sqlconn );
        }

        public async Task<int> CommitAuditTran_Async_Basic( ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        {
            return await dataprovider.CommitAuditTran_Basic_Async( sqlconn, intRefType, intRefKey, strDescription );
        }

        /// <summary>
        /// Returns the provider's string without parsing or checking it.
        /// </summary>
        public string CommitAuditTran_GetCompletedXML( ExtCore_SqlConn sqlconn )
        {
            return dataprovider.CommitAuditTran_GetCompletedXML( sqlconn );
        }

        /// <summary>
        /// The provider receives listOutputParms and may fill it. The return value is the
        /// provider's int.
        /// </summary>
        public int CommitBatchAuditTran( ref ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listOutputParms )
        {
            return dataprovider.CommitBatchAuditTran( ref sqlconn, listOutputParms );
        }

        public int CommitBatchAuditTran( ref ExtCore_SqlConn sqlconn )
        {
            return dataprovider.CommitBatchAuditTran( ref sqlconn );
        }

        public void CommitDynamicAuditTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitDynamicAuditTran( sqlconn );
        }

        public void CommitDynamicAuditTran( ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription )
        {
            dataprovider.CommitDynamicAuditTran( sqlconn, intRefType, intRefKey, strDescription );
        }

        public void CommitDynamicTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitDynamicTran( sqlconn );
        }

        public void CommitTran( ref ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitTran( ref sqlconn );
        }

        public void CommitTran( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitTran( sqlconn );
        }

        /// <summary>
        /// Virtual, so derived tables can wrap or replace how pending updates are committed.
        /// </summary>
        public virtual void CommitUpdates( ExtCore_SqlConn sqlconn )
        {
            dataprovider.CommitUpdates( sqlconn );
        }

        /// <summary>
        /// Orders tables by SymbolicName with culture-sensitive string.Compare. A null name sorts
        /// before any non-null one. An argument that is not an ExtCore_SqlTable throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo( object objWork )
        {
            ExtCore_SqlTable tablework = (ExtCore_SqlTable)objWork;
            return string.Compare( SymbolicName, tablework.SymbolicName );
        }

        /// <summary>
        /// Empty hook. The base class does nothing, and derived tables override it.
        /// </summary>
        public virtual void CompleteFieldInitialization()
        {
        }

        /// <summary>
        /// This routine is designed to convert an identity value from
        /// the key space of one table, to the key space of another
        /// table (as used in a join).
        /// Both columns must of course identity columns.
        /// This will typically be encountered during EDI processing.
        /// </summary>
        /// <param name="int">ExtCore_DescInteger descint</param>
        public void ConvertKey( ExtCore_DescInteger descint )
        {
            // A descriptor whose actual value is null is left unchanged, so optional keys pass
            // through.
            if ( descint.NullValue_Actual )
            {
                return;
            }
            if ( KeyConversionList == null )
            {
                throw new ExtCore_Exception( "Conversion list not present", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "ConvertKey", 1904 );
            }
            // The old key is used directly as an index into KeyConversionList, so the highest key
            // that can be converted is Count - 1. Example: 5 entries allow keys 0 to 4, and key 5
            // throws with "intKeyOld = 5, intKeyLimit = 4".
            int intKeyLimit = KeyConversionList.Count - 1;
            int intKeyOld = descint.Data;
            if ( intKeyOld > intKeyLimit )
            {
                throw new ExtCore_Exception( "intKeyOld = " + intKeyOld.ToString() + ", intKeyLimit = " + intKeyLimit.ToString(), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "ConvertKey", 1910 );
            }
            // A null entry means no new key was recorded for this old key, and that case throws
            // instead of writing a null.
            object oKeyNew = KeyConversionList[ intKeyOld ];
            if ( oKeyNew == null )
            {
                throw new ExtCore_Exception( "Null value for key " + intKeyOld.ToString(), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "ConvertKey", 1914 );
            }
            // The unboxing cast needs a boxed int in the list. Any other type throws
            // InvalidCastException.
            int intKeyNew = (int)oKeyNew;
            descint.Data = intKeyNew;
        }

        /// <summary>
        /// Copying is often useful during transformation programs, such as during upgrades.
        /// </summary>
        /// <param name="ExtCore_SqlTable sqltableSource"></param>
        public void CopySelected( ExtCore_SqlTable sqltableSource )
        {
            CopySelected( sqltableSource, false );
        }

        /// <summary>
        /// The bool here is flgIncludeDerived, not flgBothMustBeSelected. This overload always
        /// passes false for the both-selected rule.
        /// </summary>
        public void CopySelected( ExtCore_SqlTable sqltableSource, bool flgIncludeDerived )
        {
            CopySelected( sqltableSource, false, flgIncludeDerived );
        }

        /// <summary>
        /// Copies each selected column of this table from the same column of sqltableSource.
        /// flgBothMustBeSelected = true skips columns not selected in the source. false throws for
        /// them. flgIncludeDerived also copies the virtual descriptor list.
        /// </summary>
        public void CopySelected( ExtCore_SqlTable sqltableSource, bool flgBothMustBeSelected, bool flgIncludeDerived )
        {
            // FieldInfo taken from this table's list is later read from the source too. GetValue
            // throws unless the source is an instance of the field's declaring type.
            VerifySameTableTypes( this, sqltableSource );
            EnsureDescriptorInfoListCreated();

            // The counts are compared before any copying, so a mismatch throws before either table
            // is touched.
            if ( DescriptorInfoList.Count != sqltableSource.DescriptorInfoList.Count )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1943 );
            }
            if ( VirtualDescriptorInfoList.Count != sqltableSource.VirtualDescriptorInfoList.Count )
            {
                throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1945 );
            }

            // Local function, so the same checks apply to both the real and the virtual descriptor
            // lists.
            void CopyInfoList( List<DescriptorInfo> descinfoList )
            {
                foreach ( DescriptorInfo descinfo in descinfoList )
                {
                    if ( descinfo.FieldInfo == null )
                    {
                        throw new ExtCore_Exception( null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1959 );
                    }

                    // Reflection reads the descriptor object stored in this field on this table. A
                    // field holding something other than ExtCore_DescObj comes back null and is
                    // skipped.
                    ExtCore_DescObj descobjThis = descinfo.FieldInfo.GetValue( this )          as ExtCore_DescObj;
                    // Only descriptors that exist, were not added later, and are selected on this
                    // table are copied. Everything else is left as it is.
                    if ( descobjThis != null && !descobjThis.AddedLater && descobjThis.Selected )
                    {
                        ExtCore_DescObj descobjSource = descinfo.FieldInfo.GetValue( sqltableSource ) as ExtCore_DescObj;
                        // In the lenient mode, a missing or unselected source column is skipped.
                        // In strict mode it throws with the column's and table's debug names.
                        if ( flgBothMustBeSelected )
                        {
                            if ( descobjSource == null )
                            {
                                continue;
                            }
                            if ( !descobjSource.Selected )
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if ( descobjSource == null )
                            {
                                throw new ExtCore_Exception( "Source column " + descobjThis.DebugName + " in table " + DebugName + " has not been instantiated or selected", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1983 );
                            }
                            if ( !descobjSource.Selected )
                            {
                                throw new ExtCore_Exception( "Source column " + descobjSource.DebugName + " in table " + DebugName + " has not been selected", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1985 );
                            }
                        }

                        // Even with the same field, the column ids must match. A mismatch throws
                        // with both ids in the message.
                        if ( descobjThis.ColumnId != descobjSource.ColumnId )
                        {
                            throw new ExtCore_Exception( string.Format( "Column Id mismatch -- {0} versus {1}", descobjThis.ColumnId, descobjSource.ColumnId ), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlTable.CS", "CopySelected", 1989 );
                        }

                        // Only reached once every check above has passed for this pair.
                        CopySelectedDetail( descobjThis, descobjSource );
                    }
                }
            }

            CopyInfoList( DescriptorInfoList );
            // The real descriptors are always copied first. The virtual ones follow only when
            // asked for.
            if ( flgIncludeDerived ) CopyInfoList( VirtualDescriptorInfoList );
        }
    }
}
