using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{
    /// <summary>
    /// all tables must be of this basic format.
    /// </summary>
    public abstract partial class ExtCore_SqlTable : System.IComparable
    {
        private void CopySelectedDetail(ExtCore_DescObj descobj, ExtCore_DescObj descobjSource)
        {
            // This is the same dispatch as CopySelectedIfDifferentDetail, but it reports no change
            // flag.
            if      (descobj is ExtCore_DescString)
            {
                ExtCore_DescString                     var_desc   = (ExtCore_DescString)         descobj;
                ExtCore_DescString                     var_descS  = (ExtCore_DescString)   descobjSource;

                var_desc.AssignIfDifferent             (var_descS
                                                       );
            }
            else if (descobj is ExtCore_DescBool)
            {
                ExtCore_DescBool                       var_desc   = (ExtCore_DescBool)           descobj;
                ExtCore_DescBool                       var_descS  = (ExtCore_DescBool)     descobjSource;

                // Data is assigned only when it differs, which leaves an unchanged value
                // untouched.
                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;
                }
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal                    var_desc   = (ExtCore_DescDecimal)        descobj;
                ExtCore_DescDecimal                    var_descS  = (ExtCore_DescDecimal)  descobjSource;

                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;
                }
            }
            else if (descobj is ExtCore_DescInteger)
            {
                ExtCore_DescInteger                    var_desc   = (ExtCore_DescInteger)        descobj;
                ExtCore_DescInteger                    var_descS  = (ExtCore_DescInteger)  descobjSource;

                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;
                }
            }
            else if (descobj is ExtCore_DescLong)
            {
                ExtCore_DescLong                       var_desc   = (ExtCore_DescLong)           descobj;
                ExtCore_DescLong                       var_descS  = (ExtCore_DescLong)     descobjSource;

                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;
                }
            }

            else if (descobj is ExtCore_DescDateTime)
            {
                ExtCore_DescDateTime                   var_desc   = (ExtCore_DescDateTime)       descobj;
                ExtCore_DescDateTime                   var_descS  = (ExtCore_DescDateTime) descobjSource;

                var_desc.AssignIfDifferent             (var_descS
                                                       );
            }
            else if (descobj is ExtCore_DescImage)
            {
                ExtCore_DescImage                      var_desc   = (ExtCore_DescImage)          descobj;
                ExtCore_DescImage                      var_descS  = (ExtCore_DescImage)    descobjSource;

                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;
                }
            }
            else
            { throw new ExtCore_Exception(""); }
        }

        public void CopySelectedIfDifferent(ExtCore_SqlTable sqltableSource,
                                            bool flgSkipIdentityColumn,
                                            ref bool flgUpdated)
        { CopySelectedIfDifferent(sqltableSource,
                                  false,
                                  flgSkipIdentityColumn,
                                  ref flgUpdated);
        }

        /// <summary>
        /// this copy a row from another sqltable
        /// within the same class. basically it copies only the columns
        /// in the selected list from the source to the destination.
        /// </summary>
        public void CopySelectedIfDifferent(ExtCore_SqlTable sqltableSource,
                                            bool flgIncludeDerived,
                                            bool flgSkipIdentityColumn,
                                            ref bool flgUpdated
                                            )
        {
            // Both tables must be of the same type. Otherwise the casts in the detail copy could
            // fail on a descriptor of a different kind.
            VerifySameTableTypes                       (this,
                                                        sqltableSource
                                                       );
            foreach (ExtCore_DescObj descobj in SelectList)
            {
                // When flgSkipIdentityColumn is set, whichever identity descriptor this table has
                // (integer or long) is left untouched, so the destination row keeps its own key.
                // When the flag is clear, the identity is copied like any other column.
                if  (!flgSkipIdentityColumn        ||
                     ((descobj != descintegerIdentity) &&
                      (descobj != desclongIdentity)))

                {
                    // Customizable descriptors are never copied by this method, whatever the flags
                    // say.
                    if      (!descobj.IsCustomizable)
                    {
                        // Derived columns are copied only on request, because their values are
                        // normally computed rather than stored.
                        if  (flgIncludeDerived ||
                             !descobj.IsDerived)
                        {
                            // The source column is matched by ColumnId within the source's
                            // selected list, not by position. A column that is selected only in
                            // the destination is skipped silently.
                            ExtCore_DescObj			        descobjSource
                                                       =    sqltableSource.
                                                            FindColumnWithinSelectedList
                                                          (
                                                            descobj.ColumnId);
                            if (descobjSource != null)
                            {
                                CopySelectedIfDifferentDetail
                                                      (
                                                       descobj,
                                                       descobjSource,
                                                       ref flgUpdated);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Some functions pass in a flag variable.. that the function will set to true.
        /// this allows all function and subfunctions to check if an assignment was actually
        /// done, so other functions can react accordingly if desired
        /// </summary>
        public void CopySelectedIfDifferentDetail(ExtCore_DescObj descobj, ExtCore_DescObj descobjSource, ref bool flgUpdated)
        {
            // Dispatch is by the destination descriptor's runtime type, and the source is cast to
            // the same type. A source of a different kind throws InvalidCastException.
            if      (descobj is ExtCore_DescString)
            {
                ExtCore_DescString                     var_desc   = (ExtCore_DescString)         descobj;
                ExtCore_DescString                     var_descS  = (ExtCore_DescString)   descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }
            else if (descobj is ExtCore_DescBool)
            {
                ExtCore_DescBool                       var_desc   = (ExtCore_DescBool)           descobj;
                ExtCore_DescBool                       var_descS  = (ExtCore_DescBool)     descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal                    var_desc   = (ExtCore_DescDecimal)        descobj;
                ExtCore_DescDecimal                    var_descS  = (ExtCore_DescDecimal)  descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }
            else if (descobj is ExtCore_DescInteger)
            {
                ExtCore_DescInteger                    var_desc   = (ExtCore_DescInteger)        descobj;
                ExtCore_DescInteger                    var_descS  = (ExtCore_DescInteger)  descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }
            else if (descobj is ExtCore_DescLong)
            {
                ExtCore_DescLong                       var_desc   = (ExtCore_DescLong)           descobj;
                ExtCore_DescLong                       var_descS  = (ExtCore_DescLong)     descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }

            else if (descobj is ExtCore_DescDateTime)
            {
                ExtCore_DescDateTime                   var_desc   = (ExtCore_DescDateTime)       descobj;
                ExtCore_DescDateTime                   var_descS  = (ExtCore_DescDateTime) descobjSource;

                var_desc.AssignIfDifferent             (var_descS,
                                                        ref flgUpdated);
            }
            else if (descobj is ExtCore_DescImage)
            {
                ExtCore_DescImage                      var_desc   = (ExtCore_DescImage)          descobj;
                ExtCore_DescImage                      var_descS  = (ExtCore_DescImage)    descobjSource;

                // Images have no AssignIfDifferent call here. The comparison uses !=, and the flag
                // is raised only when the Data values differ under it.
                if  (var_desc.Data != var_descS.Data)
                {
                    var_desc.Data                      = var_descS.Data;

                    // flgUpdated is only ever set to true, never reset. The caller must clear it
                    // before the copy if it wants to know whether this particular copy changed
                    // anything.
                    flgUpdated                         = true;
                }
            }
            else
            { throw new ExtCore_Exception(""); }
        }

        /// <summary>
        /// Copies the selected nested.
        /// </summary>
        public void CopySelectedNested(ExtCore_SqlTable sqltableSource)
        {
            // The defaults are: derived columns excluded, and both sides not required to be
            // selected.
            CopySelectedNested                         (sqltableSource,
                                                        false
                                                       );
        }

        public void CopySelectedNested(ExtCore_SqlTable sqltableSource,
                                       bool flgIncludeDerived)
        {
            CopySelectedNested                         (sqltableSource,
                                                        false,
                                                        flgIncludeDerived
                                                       );
        }

        public void CopySelectedNested(ExtCore_SqlTable sqltableSource,
                                       bool             flgBothMustBeSelected,
                                       bool             flgIncludeDerived)
        {
            //copy current object fields
            CopySelected                               (sqltableSource,
                                                        flgBothMustBeSelected,
                                                        flgIncludeDerived
                                                       );

            //check if same # of joins.
            if (sqltableSource.JoinList.Count != JoinList.Count)
            { throw new ExtCore_Exception("JoinList.Count is not the same for source and destination tables"); }

            //copy the fields of all joins.
            //we can do this since they are in same order.

            for (int j = 0; j < sqltableSource.JoinList.Count; j++)
            {
                ExtCore_SqlJoin                        var_joinSource   = sqltableSource.JoinList[j];

                // The recursion descends through every nested join, copying each joined table with
                // the same flags.
                JoinList[j].sqltable.CopySelectedNested(var_joinSource.sqltable,
                                                        flgBothMustBeSelected,
                                                        flgIncludeDerived);
            }
        }

        /// <summary>
        /// By default this does nothing. Subclasses override it to adjust their data through the
        /// connection.
        /// </summary>
        public virtual  void Correct                   (ExtCore_SqlConn sqlconn)
        {}

        /// <summary>
        /// counts the number of times an integer id is referenced
        /// by this table.
        /// </summary>
        public int CountOccurrences(ExtCore_DescInteger descint, int intId)
        {
            int                                        var_int    = 0;

            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                DataRow                                var_row    = dtable.Rows[i];

                // Rows marked deleted are skipped. Reading their values would throw, and they no
                // longer count as references.
                if ((var_row.RowState           !=  DataRowState.Deleted))
                {
                    // The column is looked up under GridColName or under Name, depending on
                    // context.UseQ, because the datatable columns carry one or the other.
                    if (context.UseQ)
                    {
                        // The cast assumes an int column with no DBNull. A null value would throw
                        // rather than count as no match.
                        if (( ((int)var_row[descint.GridColName])    == intId))
                            var_int++;
                    }
                    else
                    {
                        if (( ((int)var_row[descint.Name])            == intId))
                            var_int++;
                    }
                }
            }

            // The result is zero when the table has no rows or no row holds the id.
            return var_int;
        }

        /// <summary>
        /// this is mainly used for naturalkeys.
        /// typically once a class has been loaded from the database and you wish to
        /// search the class for data rows, this function comes in handy.
        /// this version uses the identity column.
        /// </summary>
        public List<string> CreateArrayListIndex(ExtCore_DescString descstr)
        {
            // This uses the integer identity only. A table keyed by desclongIdentity does not fit
            // this overload.
            return                                         CreateArrayListIndex(descintegerIdentity, descstr);
        }

        /// <summary>
        /// this is mainly used for naturalkeys.
        /// typically once a class has been loaded from the database and you wish to
        /// search the class for data rows, this function comes in handy.
        /// </summary>
        public List<string> CreateArrayListIndex(ExtCore_DescInteger descint, ExtCore_DescString descstr)
        {
            List<string>                               var_liststr                = new List<string>();

            // Both descriptors must belong to this table, because GetData loads this table's rows
            // into them.
            if (descint.OwnerTable != this)
            { throw new                                    ExtCore_Exception(""); }

            if (descstr.OwnerTable != this)
            { throw new                                    ExtCore_Exception(""); }

            //loop each datarow.
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                // GetData moves the descriptors to row i, so the current row position is left on
                // the last row when the loop ends.
                GetData                                (i);

                ExtCore_ListUtil.Create                (context,
                                                        var_liststr,
                                                        descint.Data,
                                                        descstr.Text
                                                       );
            }

            // On an empty table this returns an empty list, not null.
            return                                         var_liststr;
        }

        /// <summary>
        /// conditional version.
        /// </summary>
        public (bool flgCreated, List<string> listCreated) CreateConstraints
                                                      (ExtCore_SqlConn sqlconn,
                                                       bool flgConditional = false)
        {
            // The three kinds are created in a fixed order: foreign, then unique, then check. Each
            // kind runs only once per table, so a second call adds nothing.
            bool                                       var_flgCreated;
            List<string>                               var_listCreated            = new List<string>();

            (bool flgCreated, List<string> listCreated)
                                                          var_results_1            = CreateConstraints_Foreign
                                                                                     (
                                                                                       sqlconn,
                                                                                       flgConditional
                                                                                     );

            List<string>                               var_listCreated1;

            (var_flgCreated,
             var_listCreated1)                         = var_results_1;

            if          (var_flgCreated)
            {
                var_listCreated.AddRange               (var_listCreated1);
            }

            (bool flgCreated, List<string> listCreated)
                                                          var_results_2            = CreateConstraints_Unique
                                                                                     (
                                                                                       sqlconn,
                                                                                       flgConditional
                                                                                     );

            List<string>                               var_listCreated2;

            (var_flgCreated,
             var_listCreated2)                         = var_results_2;

            if          (var_flgCreated)
            {
                var_listCreated.AddRange               (var_listCreated2);
            }

            (bool flgCreated, List<string> listCreated)
                                                          var_results_3            = CreateConstraints_Check
                                                                                     (
                                                                                       sqlconn,
                                                                                       flgConditional
                                                                                     );

            List<string>                               var_listCreated3;

            (var_flgCreated,
             var_listCreated3)                         = var_results_3;

            if          (var_flgCreated)
            {
                var_listCreated.AddRange               (var_listCreated3);
            }

            // Callers can test either the flag or the list. When nothing was created, the list is
            // null, never empty.
            if          (var_listCreated.Count        >  0)
            {
                return                                    (true,
                                                           var_listCreated);
            }
            else
            {
                return                                    (false,
                                                           null);
            }
        }

        /// <summary>
        /// conditional version.
        /// </summary>
        public (bool flgCreated, List<string> listCreated) CreateConstraints_Check
                                                        (ExtCore_SqlConn sqlconn,
                                                         bool flgConditional = false)
        {
            List<string>                              var_listCreated            = new List<string>();

            // After the first run, later calls return at once without issuing SQL, even if
            // flgConditional differs.
            if          (CheckConstraintsCreated)
            {
                return                                    (false,
                                                           var_listCreated);
            }

            // DefineConstraints is shared by all three constraint kinds. This flag makes it run
            // once, whichever kind is created first.
            if  (!ConstraintsDefined)
            {
                DefineConstraints                      ();

                ConstraintsDefined                     = true;
            }

            if          (CheckConstraints             != null)
            {
                for (int i = 0; i < CheckConstraints.Count; i++)
                {
                    ExtCore_SqlCheckConstraint         var_constrain
                                                       = CheckConstraints[i];

                    (bool flgConstrained, string strSql)
                                                          var_results              = SqlConstrain_Check
                                                                                     (
                                                                                       sqlconn,
                                                                                       var_constrain,
                                                                                       flgConditional
                                                                                     );

                    (bool flgConstrained, string strSql)
                                                       var_values                 = var_results;

                    bool                               var_flgConstrained;
                    string                             var_strSql;

                    (var_flgConstrained,
                     var_strSql)                       = var_values;

                    if  (var_flgConstrained)
                    {
                        var_listCreated.Add            (var_strSql);
                    }
                }
            }

            // The flag is set even when no statement was produced, so a table with no check
            // constraints is not revisited.
            CheckConstraintsCreated                    = true;

            // A run that produced nothing returns null, not an empty list.
            if          (var_listCreated.Count        == 0)
            {
                return                                    (false,
                                                           null);
            }
            else
            {
                return                                    (true,
                                                           var_listCreated);
            }
        }

        /// <summary>
        /// conditional version.
        /// </summary>
        public (bool flgCreated, List<string> listCreated) CreateConstraints_Foreign
                                                        (ExtCore_SqlConn sqlconn,
                                                         bool flgConditional = false)
        {
            List<string>                              var_listCreated            = new List<string>();

            if          (ForeignConstraintsCreated)
            {
                return                                    (false,
                                                           var_listCreated);
            }

            if  (!ConstraintsDefined)
            {
                DefineConstraints                      ();

                ConstraintsDefined                     = true;
            }

            if          (ForeignConstraints           != null)
            {
                for (int i = 0; i < ForeignConstraints.Count; i++)
                {
                    ExtCore_SqlForeignConstraint       var_constrain
                                                       = ForeignConstraints[i];

                    // Passive foreign constraints are skipped entirely.
                    if  (!var_constrain.Passive)
                    {
                        bool                           var_flgConstrained;
                        string                         var_strSql;

                        // The number of filled descriptors selects the overload: only descobj1
                        // gives a one-column key, descobj2 without descobj3 gives two columns, and
                        // all three give three columns.
                        if  (var_constrain.descobj2   == null)
                        {
                            (bool flgConstrained, string strSql)
                                                          var_results           = SqlConstrain_Foreign_NoCheck
                                                                                  (
                                                                                      sqlconn,
                                                                                      var_constrain.descobj1,
                                                                                      var_constrain.strTableRef,
                                                                                      var_constrain.strColumnRef1,
                                                                                      flgConditional
                                                                                  );

                            (bool flgConstrained, string strSql)
                                                       var_values                 = var_results;

                            (var_flgConstrained,
                             var_strSql)               = var_values;
                        }
                        else
                        if  (var_constrain.descobj3   == null)
                        {
                            (bool flgConstrained, string strSql)
                                                          var_results           = SqlConstrain_Foreign_NoCheck
                                                                                  (
                                                                                      sqlconn,
                                                                                      var_constrain.descobj1,
                                                                                      var_constrain.descobj2,
                                                                                      var_constrain.strTableRef,
                                                                                      var_constrain.strColumnRef1,
                                                                                      var_constrain.strColumnRef2,
                                                                                      flgConditional
                                                                                  );

                            (bool flgConstrained, string strSql)
                                                       var_values                 = var_results;

                            (var_flgConstrained,
                             var_strSql)               = var_values;
                        }
                        else
                        {
                            (bool flgConstrained, string strSql)
                                                          var_results           = SqlConstrain_Foreign_NoCheck
                                                                                  (
                                                                                      sqlconn,
                                                                                      var_constrain.descobj1,
                                                                                      var_constrain.descobj2,
                                                                                      var_constrain.descobj3,
                                                                                      var_constrain.strTableRef,
                                                                                      var_constrain.strColumnRef1,
                                                                                      var_constrain.strColumnRef2,
                                                                                      var_constrain.strColumnRef3,
                                                                                      flgConditional
                                                                                  );
                            (bool flgConstrained, string strSql)
                                                       var_values                 = var_results;

                            (var_flgConstrained,
                             var_strSql)               = var_values;
                        }

                        if  (var_flgConstrained)
                        {
                            var_listCreated.Add        (var_strSql);
                        }
                    }
                }
            }

            // This is set after the loop. An exception part-way through leaves the flag false, so
            // a later call tries all the constraints again.
            ForeignConstraintsCreated                  = true;

            if          (var_listCreated.Count        != 0)
            {
                return                                    (true,
                                                           var_listCreated);
            }
            else
            {
                return                                    (false,
                                                           null);
            }
        }

        /// <summary>
        /// conditional version.
        /// </summary>
        public (bool flgCreated, List<string> listCreated) CreateConstraints_Unique
                                                        (ExtCore_SqlConn sqlconn,
                                                         bool flgConditional = false)
        {
            List<string>                               var_listCreated            = new List<string>();

            // When the constraints already exist, this returns null for the list.
            if          (UniqueConstraintsCreated)
            {
                return                                    (false,
                                                           null);
            }

            if (!ConstraintsDefined)
            {
                DefineConstraints                      ();
                ConstraintsDefined                     = true;
            }

            if          (UniqueConstraints            != null)
            {
                for     (int i = 0; i < UniqueConstraints.Count; i++)
                {
                    ExtCore_SqlUniqueConstraint        var_constrain
                                                       = UniqueConstraints[i];

                    (bool flgConstrained, string strSql)
                                                          var_results           = SqlConstrain_Unique
                                                                                 (
                                                                                     sqlconn,
                                                                                     var_constrain.DescObjs,
                                                                                     flgConditional
                                                                                 );

                    (bool flgConstrained, string strSql)
                                                       var_values                 = var_results;

                    bool                               var_flgConstrained;
                    string                             var_strSql;

                    (var_flgConstrained,
                     var_strSql)                       = var_values;

                    if  (var_flgConstrained)
                    {
                        var_listCreated.Add            (var_strSql);
                    }
                }
            }

            // The table is marked done regardless of how many unique statements were produced.
            UniqueConstraintsCreated                   = true;

            if          (var_listCreated.Count        == 0)
            {
                return                                    (false,
                                                           null);
            }
            else
            {
                return                                    (true,
                                                           var_listCreated);
            }
        }

        /// <summary>
        /// this function is to simplify the use process.
        /// to create a datacolumn. it will take car
        /// of creating the datatable if it has not been created yet.
        /// </summary>
        public void CreateDataColumn (string strName, Type typeObj)
        {
            //call the dataprovider to handle it.
            dataprovider.CreateDataColumn              (strName, typeObj);
        }

        /// <summary>
        /// this void is to allow the use process to call
        /// this function. and it will determine if the
        /// datatable has been created yet.
        /// </summary>
        public void CreateDataRow()
        {
            // The datatable is built lazily on the first row added through this overload.
            if          (!DataTableCreated)
            {
                CreateDataTable                        ();
            }

            dataprovider.CreateDataRow                 ();
        }

        /// <summary>
        /// this void is to allow the use process to call
        /// this function.
        /// it puts the new row at the end and reorders it to the chosen
        /// insertion row.
        /// </summary>
        public void CreateDataRow(int intRowInsert)
        {
            // The insert position is handed straight to the provider. Unlike the overload above,
            // this one does not create the datatable first.
            dataprovider.CreateDataRow                 (intRowInsert);
        }

        /// <summary>
        /// this function is mainly here to
        /// simplify this process as well, because
        /// this default inline function is used
        /// across all the classes.
        /// specifically this is used during an automated
        /// build to create a datatable of dates in advance - at runtime.
        /// </summary>
        public int CreateDataRow_DateSequence()
        {
            return                                         dataprovider.CreateDataRow_DateSequence();
        }

        /// <summary>
        /// this function is used to create an added datarow to the table.
        /// </summary>
        public void CreateDataRow_DetailExtra
                                                      (ExtCore_SqlTable sqltable,
                                                       ref bool flgDynamic)
        {
            dataprovider.CreateDataRow_DetailExtra     (sqltable,
                                                        ref flgDynamic);
        }

        /// <summary>
        /// this is not recommened for direct use.
        /// this is only used for specific cases.
        /// if a table does not allow inserts,updates, and delete.
        /// it probably does not require a primary key order.
        /// on some cases there are exceptions to this rule. hence
        /// this function was created to allow creation of a table
        /// which does not overwrite and generate a primary key.
        /// this functionis not for general use and you will break
        /// the system if it called without precautions taken.
        /// this function is mainly used in executing a stored procedure lookup.
        /// </summary>
        public void CreateDataTable()
        {
            dataprovider.CreateDataTable               ();
        }

        /// <summary>
        /// this function is to manually create a dataview from within the current sqltable.
        /// and give the user's interface the dataview so i can show the grid
        /// in a different way than a database primary key order, so typically
        /// we set in on sorting by some other descriptor that user decided it's sort on.
        /// </summary>
        public DataView CreateDataView                 (string strFilter,
                                                        string strSort)
        {
            // The view needs an existing datatable. It is built over the current rows, so deleted
            // rows and original versions are left out.
            if  (dtable == null)
            {
                throw new ExtCore_Exception            ("datatable has not been created yet.");
            }

            // Filter and sort follow DataView expression syntax. An invalid column name in either
            // one throws when the view is built.
            DataView                                   var_dataview               = new DataView(dtable,
                                                                                                 strFilter,
                                                                                                 strSort,
                                                                                                 DataViewRowState.CurrentRows);

            //we do not ever set the dataview as the accessible one
            //externally. it is only used to calculate a different
            //visible row in relation to the primary key identity.
            return                                         var_dataview;
        }

        /// <summary>
        /// this function is to manually create a dataview to only the identity column.
        /// this is important because we must obtain a data row for the primary key.
        /// </summary>
        public DataView CreateDataView_Identity()
        {
            // The integer identity wins when both kinds are present. A table with neither identity
            // cannot have this view.
            string                                     var_strColumnName          = "";

            if  (dtable == null)
            {
                throw new ExtCore_Exception            ("datatable has not been created yet.");
            }

            if (descintegerIdentity != null)
            { var_strColumnName     = descintegerIdentity.GridColName; }
            else
            if (desclongIdentity    != null)
            { var_strColumnName     = desclongIdentity.GridColName; }
            else
            { throw new ExtCore_Exception(""); }


            // No filter is applied and the rows are sorted by the identity column, so Find on this
            // view locates a row by its key. The view is kept in dataviewIdentity and replaced on
            // every call.
            dataviewIdentity            = new DataView(dtable,
                                                       "",
                                                       var_strColumnName,
                                                       DataViewRowState.CurrentRows);

            //we do set the dataview as the accessible one, because
            //we must always identify a record within the database using the primary key.
            return                                         dataviewIdentity;
        }

        /// <summary>
        /// perform a post constructor.
        /// </summary>
        public void CreateDesc(ExtCore_DescObj descobj)
        {
            //if we specify to be true, we want to
            //override the descriptor name with the
            //display name.
            if  (UseDisplayNameAsColumnName)
            {
                // This runs before the "CL" check below, so that check sees the display name and
                // not the name the descriptor was built with.
                descobj.Name                           = descobj.DisplayName;
            }

            //automatically detect special InternalPrivate variables.
            if  ((descobj.ColumnId == 0) &&
                 (descobj.Name.StartsWith("CL")))
            {
                // The name must be exactly 8 characters: the "CL" prefix plus six characters that
                // become the column id. Any other length is rejected here, before parsing is
                // tried.
                if      (descobj.Name.Length != 8)
                {
                    throw new ExtCore_Exception        ("invalid descriptor name length for [" + descobj.Name + "]");
                }

                bool                                   var_flgIntegerError;

                // The six characters after the prefix are parsed as the column id. For example,
                // "CL000123" gives ColumnId 123.
                descobj.ColumnId                       = ExtCore_Int32.Parse
                                                         (
                                                           context,
                                                           descobj.Name.Substring(2),
                                                           out var_flgIntegerError
                                                        );

                // If the six characters do not parse as an integer, the descriptor is rejected, so
                // it never reaches FieldList with a column id of zero.
                if  (var_flgIntegerError)
                {
                    throw new ExtCore_Exception        ("invalid descriptor name [" + descobj.Name + "]");

                }
            }

            // Registration comes last, so a descriptor that fails the name checks is never added
            // to FieldList and never gets an owner table.
            FieldList.Add(descobj);
            descobj.AddedToFieldList                   = true;
            // CreateArrayListIndex checks this owner, so a descriptor registered on another table
            // is refused there.
            descobj.OwnerTable                         = this;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(string strName)
        {
            ExtCore_DescBool                           var_descbool
                                                       = new ExtCore_DescBool(context, strName);

            CreateDesc                                 (var_descbool
                                                       );
            return                                         var_descbool;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(string strName,
                                               string strDisplayName)
        {
            ExtCore_DescBool                           var_descbool
                                                       = new ExtCore_DescBool(context, strName, strDisplayName);

            CreateDesc                                 (var_descbool
                                                       );
            return                                         var_descbool;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(int intId,
                                               string strName,
                                               string strDisplayName)
        {
            // Columns created through this overload are read-only.
            return                                         CreateDescBool(intId,
                                                           strName,
                                                           strDisplayName,
                                                           false
                                                          );
        }

        /// <summary>
        /// this call does not allow edit. use the overridden constructor for that.
        /// this function is useful for dynamically created columns.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(int            intId,
                                               string         strName,
                                               string         strDisplayName,
                                               ExtCore_Delegate_GetDerivation
                                                              delegategetderivation)
        {
            // The base overload already registers the descriptor with editing turned off. The
            // handler is attached after registration.
            ExtCore_DescBool                           var_descbool
                                                       = CreateDescBool(intId,
                                                                        strName,
                                        		strDisplayName,
                                        		false);

            var_descbool.Handler_GetDerivation         = delegategetderivation;

            return                                         var_descbool;
        }


        /// <summary>
        /// this call does not allow edit. use the overridden constructor for that.
        /// this function is useful for dynamically created columns.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(int            intId,
                                               string         strName,
                                               string         strDisplayName,
                                               string         strDerivation)
        {
            ExtCore_DescBool                           var_descbool
                                                       = CreateDescBool(intId,
                                                                        strName,
                                        		strDisplayName,
                                        		false);

            var_descbool.Derivation                    = strDerivation;

            return                                         var_descbool;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// the allow edit flag decides whether it is editable.
        /// this function is really useful for dynamically created columns.
        /// </summary>
        public ExtCore_DescBool CreateDescBool(int intId,
                                               string strName,
                                               string strDisplayName,
                                               bool flgAllowEdit)
        {
            // A zero id means "allocate one". The table hands out NextDynamicColumnId and advances
            // it, so two dynamic columns created in a row get consecutive ids, for example 5000
            // and then 5001.
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescBool                           var_descbool
                                                       = new ExtCore_DescBool(context,
                                                                              intId,
                                                                              strName,
                                                                              strDisplayName);
            CreateDesc                                 (var_descbool);
            // AllowEdit is set after CreateDesc, so while registration runs the descriptor still
            // has its constructor default.
            var_descbool.AllowEdit                     = flgAllowEdit;

            return                                         var_descbool;
        }

        public void CreateDescBool_Include()
        {
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDateTime CreateDescDateTime(string strName)
        {
            ExtCore_DescDateTime                       var_descdatetime
                                                       = new ExtCore_DescDateTime(context, strName);

            CreateDesc                                 (var_descdatetime
                                                       );
            return                                         var_descdatetime;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDateTime CreateDescDateTime(string strName,
                                                       string strDisplayName)
        {
            ExtCore_DescDateTime                       var_descdatetime
                                                       = new ExtCore_DescDateTime(context, strName, strDisplayName);

            CreateDesc                                 (var_descdatetime
                                                       );
            return                                         var_descdatetime;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDateTime CreateDescDateTime(int intId,
                                                       string strName,
                                                       string strDisplayName)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDateTime                       var_descdatetime
                                                       = new ExtCore_DescDateTime(context,
                                                                                  intId,
                                                                                  strName,
                                            					  strDisplayName);
            CreateDesc                                 (var_descdatetime
                                                       );
            return                                         var_descdatetime;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDateTime CreateDescDateTime(int                    intId,
                                                       string                 strName,
                                                       string                 strDisplayName,
                                                       ExtCore_Delegate_GetDerivation
                                                                              delegategetderivation)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDateTime                       var_descdatetime
                                                       = new ExtCore_DescDateTime(context,
                                                                                  intId,
                                                                                  strName,
                                            					  strDisplayName);

            // Here the handler is attached before CreateDesc, so it is in place when the
            // descriptor enters FieldList. This differs from the bool overloads, which attach it
            // afterwards.
            var_descdatetime.Handler_GetDerivation     = delegategetderivation;

            CreateDesc                                 (var_descdatetime
                                                       );
            return                                         var_descdatetime;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDateTime CreateDescDateTime(int intId,
                                                       string strName,
                                                       string strDisplayName,
                                                       string strLabel)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDateTime                       var_descdatetime
                                                       = new ExtCore_DescDateTime(context,
                                                                                  intId,
                                                                                  strName,
                                            					  strDisplayName);
            // The label is set before registration, like the other pre-registration assignments in
            // these overloads.
            var_descdatetime.DisplayLabel              = strLabel;
            CreateDesc                                 (var_descdatetime
                                                       );
            return                                         var_descdatetime;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(string strName)
        {
            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context, strName);

            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(string strName,
                                                     string strDisplayName)
        {
            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context, strName, strDisplayName);

            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName);
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                                 strDisplayName);
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName,
                                            		     string strLabel)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                            					 strDisplayName);
            var_descdecimal.DisplayLabel               = strLabel;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     int    intDecPos)
        {
            // The id is allocated before the decimal-position check. A call that then throws has
            // still used up one dynamic id.
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            // Only more than 15 decimal positions is rejected here. Any value up to 15 is passed
            // on to DecimalPositions as given.
            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName);
            var_descdecimal.DecimalPositions           = intDecPos;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int    intDecPos)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                                 strDisplayName);
            var_descdecimal.DecimalPositions           = intDecPos;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     string strLabel,
                                                     int    intDecPos,
                                                     ExtCore_Delegate_GetDerivation
                                                            delegategetderivation)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                            					         strDisplayName);

            var_descdecimal.DecimalPositions           = intDecPos;
            var_descdecimal.DisplayLabel               = strLabel;
            var_descdecimal.Handler_GetDerivation      = delegategetderivation;

            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this is useful, because you can pass in a label which is used to overwrite
        /// the datatable column name.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     string strLabel,
                                                     int    intDecPos,
                                                     ExtCore_Delegate_GetDerivationAdditional
                                                            delegategetderivationadditional)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                         strDisplayName);

            var_descdecimal.DecimalPositions           = intDecPos;
            var_descdecimal.DisplayLabel               = strLabel;
            // This overload stores the additional-derivation handler rather than the plain one.
            // Both handlers are set before registration.
            var_descdecimal.Handler_GetDerivationAdditional
                                                       = delegategetderivationadditional;

            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// dynamic columns use these forms. since if they use a database derived
        /// form. the column was already created. meaning it wouldnt
        /// work, to create duplicates. so thats when i use these forms.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int intDecPos,
                                                     ExtCore_Delegate_GetDerivation delegategetderivation)
        {
            // This defaults the user filter to off.
            return                                         CreateDescDecimal(intId,
                                                                             strName,
                                                                             strDisplayName,
                                                                             intDecPos,
                                                                             delegategetderivation,
                                                                             false);
        }

        /// <summary>
        /// dynamic columns use these forms. since if they use a database derived
        /// form. the column was already created. meaning it wouldnt
        /// work, to create duplicates. so thats when i use these forms.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int intDecPos,
                                                     ExtCore_Delegate_GetDerivationAdditional delegategetderivationadditional)
        {
            return                                         CreateDescDecimal(intId,
                                                                             strName,
                                                                             strDisplayName,
                                                                             intDecPos,
                                                                             delegategetderivationadditional,
                                                                             false);
        }

        /// <summary>
        /// dynamic columns use these forms. since if they use a database derived
        /// form. the column was already created. meaning it wouldnt
        /// work, to create duplicates. so thats when i use these forms.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int    intDecPos,
                                                     ExtCore_Delegate_GetDerivation
                                                            delegategetderivation,
                                                     bool   flgSupportsUserFilter)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                                 strDisplayName);
            var_descdecimal.DecimalPositions           = intDecPos;
            // The filter setting and the handler are both in place before CreateDesc registers the
            // column.
            var_descdecimal.SupportsUserFilter         = flgSupportsUserFilter;
            var_descdecimal.Handler_GetDerivation      = delegategetderivation;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// dynamic columns use these forms. since if they use a database derived
        /// form. the column was already created. meaning it wouldnt
        /// work, to create duplicates. so thats when i use these forms.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int    intDecPos,
                                                     ExtCore_Delegate_GetDerivationAdditional
                                                            delegategetderivationadditional,
                                                     bool   flgSupportsUserFilter)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                                 strDisplayName);
            var_descdecimal.DecimalPositions           = intDecPos;
            var_descdecimal.SupportsUserFilter         = flgSupportsUserFilter;
            var_descdecimal.Handler_GetDerivationAdditional
                                                       = delegategetderivationadditional;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// dynamic columns use these forms. since if they use a database derived
        /// form. the column was already created. meaning it wouldnt
        /// work, to create duplicates. so thats when i use these forms.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int    intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int    intDecPos,
                                                     string strDerivation)
        {
            // This delegates to the four-argument overload, which allocates a dynamic id when
            // intId is zero and checks the decimal positions. The derivation string is set only
            // after the descriptor is already registered.
            ExtCore_DescDecimal                        var_descdecimal
                                                       = CreateDescDecimal(intId,
                                                                           strName,
                                                      		   strDisplayName,
                                                      		   intDecPos);

            // The derivation is assigned after CreateDesc has already added the descriptor to
            // FieldList.
            var_descdecimal.Derivation                 = strDerivation;

            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     int intDecPos,
                                                     bool flgAllowEdit)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                                                                 strDisplayName,
                                                                                 flgAllowEdit);
            // Editing is decided by the constructor argument, not by a property set afterwards as
            // in the bool overload.
            var_descdecimal.DecimalPositions           = intDecPos;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }

        /// <summary>
        /// this function is to streamline this
        /// descriptor creation for so many lines of
        /// code throughout this application.
        /// it is also setup to correct itself automatically.
        /// this is useful, because you can pass in a label which is used to overwrite
        /// the datatable column name.
        /// when the integer and decimal indicators are combined, we obtain a total length.
        /// </summary>
        public ExtCore_DescDecimal CreateDescDecimal(int intId,
                                                     string strName,
                                                     string strDisplayName,
                                                     string strLabel,
                                                     int intDecPos,
                                                     bool flgAllowEdit)
        {
            if  (intId == 0)
            {
                intId                                  = NextDynamicColumnId;
                NextDynamicColumnId++;
            }

            if (intDecPos > 15)
            { throw new ExtCore_Exception(""); }

            ExtCore_DescDecimal                        var_descdecimal
                                                       = new ExtCore_DescDecimal(context,
                                                                                 intId,
                                                                                 strName,
                                            					 strDisplayName,
                                                                                 flgAllowEdit);
            // The label and decimal positions are set before registration, so the column is
            // created with them.
            var_descdecimal.DisplayLabel               = strLabel;
            var_descdecimal.DecimalPositions           = intDecPos;
            CreateDesc                                 (var_descdecimal
                                                       );
            return                                         var_descdecimal;
        }
    }
}
