/*
 * Builds this table's schema description in memory and carries out row and schema deletions. The
 * DefineIndex_* overloads pack their column descriptors into a list and hand it to a list-taking
 * method. That method creates Indexes on first use, derives a name by joining "IX" or "IX_UQ" with
 * each column's Name, and appends a new ExtCore_SqlIndex. JoinOptions, ModelColumns,
 * ModelRowParameters and ForeignConstraints are filled the same way: created on first use, then
 * appended to. The Delete* methods issue DELETE statements, drop constraints found by querying the
 * table's constraint list by name prefix, forward trigger and index removal to dataprovider, or
 * remove rows from the in-memory dtable while keeping dtable.ActiveRowCount and the current row
 * drow in step. Virtual methods with empty bodies let subclasses add indexes, join options, a
 * VoterElection table definition and child deletions.
 */
using System.Collections.Generic;
using System.Data;
using ExtCore;

namespace ExtCore
{

	public abstract partial class ExtCore_SqlTable : System.IComparable
	// ===============================================================
	{

		//=========================================================================================================
		// define indexes
		//

		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{
			// Each fixed-arity overload only collects its arguments into a list in the order given
			// and delegates to the list-taking overload. That order becomes both the index's
			// column order and the order of the segments in the generated index name.
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

		/// <summary>
		/// Same pattern as the two-column overload, with three columns; the overloads up to seven
		/// columns differ only in how many descriptors they add.
		/// </summary>
		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);
			listDescObj.Add(descobj7);

			return DefineIndex_Filtered(strFilter, listDescObj);
		}

        /// <summary>
        /// Does the real work for every DefineIndex_Filtered overload and for the FilteredOn*
        /// helpers below. The filter text is stored exactly as passed; nothing here checks its
        /// syntax.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex_Filtered(string strFilter, List<ExtCore_DescObj> listDescObj)
        {
            // Indexes stays null until the first index is defined, so each Define method must
            // create the list before adding to it.
            if (Indexes == null)
            {
                Indexes = new List<ExtCore_SqlIndex>();
            }

            // The name depends only on the columns, not on the filter. For example, columns named
            // Code and Region give "IX_Code_Region". An empty list gives just "IX".
            string indexName = "IX";
            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                indexName = indexName + "_" + descobj.Name;
            }

            // Only this method looks up an existing name, so a second filtered index on the same
            // columns throws even when its filter differs. For example, calling FilteredOnFlagSet
            // and then FilteredOnFlagNotSet for one column both produce "IX_<Name>", and the
            // second call throws.
            ExtCore_SqlIndex index = FindIndexByName(indexName);
            if (index != null)
            {
                throw new ExtCore_Exception($"index \"{indexName}\" already defined.");
            }

            // The caller's list is assigned to DescObjs together with the derived name and the
            // filter. UniqueValues is left at its default here.
            index = new ExtCore_SqlIndex(context)
            {
                Filter = strFilter,
                DescObjs = listDescObj,
                IndexName = indexName,
            };

            // The index is appended only after the duplicate check passes, so a throwing call
            // leaves Indexes unchanged.
            Indexes.Add(index);

            return index;
        }

		/// <summary>
		/// Wraps the single descriptor in a one-element list so it can share the list-based check
		/// and filter logic.
		/// </summary>
		public ExtCore_SqlIndex DefineIndex_FilteredOnFlagNotSet(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>
			{
				descobj1
			};

			return DefineIndex_FilteredOnFlagNotSet(listDescObj);
		}

        public ExtCore_SqlIndex DefineIndex_FilteredOnFlagNotSet(List<ExtCore_DescObj> listDescObj)
        {
            // The flag, blank and null helpers build a filter for exactly one column. A list of
            // any other size, including an empty one, throws before any filter text is made.
            if (listDescObj.Count != 1)
            {
                throw new ExtCore_Exception("designed only for one column");
            }

            ExtCore_DescObj descobj = listDescObj[0];

            // The filter compares the column, by name, with "=" and "0". The exact SQL text is
            // whatever StringFromRelation produces for the context.
            string strFilter = StringFromRelation(context, descobj.Name, "=", "0");

            return DefineIndex_Filtered(strFilter, listDescObj);
        }

        public ExtCore_SqlIndex DefineIndex_FilteredOnFlagSet(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>
			{
				descobj1
			};

			return DefineIndex_FilteredOnFlagSet(listDescObj);
		}

        public ExtCore_SqlIndex DefineIndex_FilteredOnFlagSet(List<ExtCore_DescObj> listDescObj)
        {
            if (listDescObj.Count != 1)
            {
                throw new ExtCore_Exception("designed only for one column");
            }

            ExtCore_DescObj descobj = listDescObj[0];

            // Same as the not-set helper, but compares with "1", so the index covers only rows
            // where the flag is set.
            string strFilter = StringFromRelation(context, descobj.Name, "=", "1");

            return DefineIndex_Filtered(strFilter, listDescObj);
        }

        public ExtCore_SqlIndex DefineIndex_FilteredOnNonBlank(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>
			{
				descobj1
			};

			return DefineIndex_FilteredOnNonBlank(listDescObj);
		}

        public ExtCore_SqlIndex DefineIndex_FilteredOnNonBlank(List<ExtCore_DescObj> listDescObj)
        {
            if (listDescObj.Count != 1)
            {
                throw new ExtCore_Exception("designed only for one column");
            }

            ExtCore_DescObj descobj = listDescObj[0];

            // Compares the column with "<>" against an empty value, through the same
            // StringFromRelation helper as the flag filters.
            string strFilter = StringFromRelation(context, descobj.Name, "<>", "");

            return DefineIndex_Filtered(strFilter, listDescObj);
        }

        public ExtCore_SqlIndex DefineIndex_FilteredOnNonNull(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>
			{
				descobj1
			};

			return DefineIndex_FilteredOnNonNull(listDescObj);
		}

        public ExtCore_SqlIndex DefineIndex_FilteredOnNonNull(List<ExtCore_DescObj> listDescObj)
        {
            if (listDescObj.Count != 1)
            {
                throw new ExtCore_Exception("designed only for one column");
            }

            ExtCore_DescObj descobj = listDescObj[0];

            // Unlike the relation-based helpers, StringFromNotNull receives the whole descriptor
            // rather than just its Name.
            string strFilter = StringFromNotNull(context, descobj);

            return DefineIndex_Filtered(strFilter, listDescObj);
        }

        /// <summary>
        /// Single-column unique overload; like the two- to seven-column overloads below, it only
        /// builds the list and delegates.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);

			return DefineIndex_Unique(listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);
			listDescObj.Add(descobj7);

			return DefineIndex_Unique(listDescObj);
		}

        /// <summary>
        /// Builds the name from "IX_UQ", so a unique index and a non-unique index on the same
        /// columns get different names. For example, Code alone gives "IX_UQ_Code". No
        /// FindIndexByName lookup is made here; the index is appended directly with UniqueValues
        /// set and no filter.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex_Unique(List<ExtCore_DescObj> listDescObj)
        {
            if (Indexes == null)
            {
                Indexes = new List<ExtCore_SqlIndex>();
            }

            string indexName = "IX_UQ";
            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                indexName = indexName + "_" + descobj.Name;
            }

            ExtCore_SqlIndex index = new ExtCore_SqlIndex(context)
            {
                DescObjs = listDescObj,
                IndexName = indexName,
                UniqueValues = true,
            };

            Indexes.Add(index);

            return index;
        }

		/// <summary>
		/// The Unique_Filtered overloads take one to seven columns plus a filter string, and follow
		/// the same build-list-and-delegate pattern.
		/// </summary>
		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);
			listDescObj.Add(descobj2);
			listDescObj.Add(descobj3);
			listDescObj.Add(descobj4);
			listDescObj.Add(descobj5);
			listDescObj.Add(descobj6);
			listDescObj.Add(descobj7);

			return DefineIndex_Unique_Filtered(strFilter, listDescObj);
		}

        /// <summary>
        /// Combines the unique naming and flag of DefineIndex_Unique with a filter, as
        /// DefineIndex_Filtered has. Again no name lookup is done before appending.
        /// </summary>
        public ExtCore_SqlIndex DefineIndex_Unique_Filtered(string strFilter, List<ExtCore_DescObj> listDescObj)
        {
            if (Indexes == null)
            {
                Indexes = new List<ExtCore_SqlIndex>();
            }

            string indexName = "IX_UQ";
            foreach (ExtCore_DescObj descobj in listDescObj)
            {
                indexName = indexName + "_" + descobj.Name;
            }

            ExtCore_SqlIndex index = new ExtCore_SqlIndex(context)
            {
                DescObjs = listDescObj,
                IndexName = indexName,
                UniqueValues = true,
                Filter = strFilter,
            };

            Indexes.Add(index);

            return index;
        }

        public ExtCore_SqlIndex DefineIndex_Unique_FilteredOnNonBlank(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);

			// Builds the filter with StringFromNotBlank from the descriptor. The non-unique blank
			// helper instead uses StringFromRelation with "<>".
			return DefineIndex_Unique_Filtered(StringFromNotBlank(context, descobj1), listDescObj);
		}

		public ExtCore_SqlIndex DefineIndex_Unique_FilteredOnNonNull(ExtCore_DescObj descobj1)
		{
			List<ExtCore_DescObj> listDescObj = new List<ExtCore_DescObj>();

			listDescObj.Add(descobj1);

			// Builds the filter with StringFromNotNull, as the non-unique null helper does, then
			// creates a unique filtered index on that one column.
			return DefineIndex_Unique_Filtered(StringFromNotNull(context, descobj1), listDescObj);
		}


		//=========================================================================================================
		// define indexes - chachable
		//

		public virtual void DefineIndexes()
		{
			// override as necessary
		}

		//=========================================================================================================
		// Define JoinOptions
		//

		public ExtCore_JoinOption DefineJoinOption(int intTableID, int intTableSubID, int intJoinType, int intBaseColumnId, int intJoinColumnId)
		{
			// Created on first use, like Indexes; tables that define no join options keep a null
			// list.
			if (JoinOptions == null)
			{
				JoinOptions = new List<ExtCore_JoinOption>();
			}

			// The five integers are copied onto the option unchanged. Nothing here checks that the
			// table or column ids exist.
			ExtCore_JoinOption joinOption = new ExtCore_JoinOption(context);

			joinOption.JoinTableId = intTableID;
			joinOption.JoinTableSubId = intTableSubID;
			joinOption.JoinType = intJoinType;
			joinOption.BaseColumnId = intBaseColumnId;
			joinOption.JoinColumnId = intJoinColumnId;

			JoinOptions.Add(joinOption);

			return joinOption;
		}

		/// <summary>
		/// Subclasses override this to call DefineJoinOption for each join they support; the base
		/// version adds none.
		/// </summary>
		public virtual void DefineJoinOptions()
		{
			// override as necessary
		}

		//=========================================================================================================
		// Define Model columns
		//

		public void DefineModelColumn(ExtCore_DescObj descobj)
		{
			// The two shorter overloads pass null down the chain. DefineModelColumn(descobj) ends
			// as DefineModelColumn(descobj, null, null), so no value is assigned and the comment
			// is null.
			DefineModelColumn(descobj, null);
		}

		public void DefineModelColumn(ExtCore_DescObj descobj, string strComment)
		{
			DefineModelColumn(descobj, null, strComment);
		}

		/// <summary>
		/// Creates ModelColumns on first use and appends one ExtCore_DescModel that refers to the
		/// given descriptor. Columns keep the order of the calls.
		/// </summary>
		public void DefineModelColumn(ExtCore_DescObj descobj, object objValue, string strComment)
		{
			if (ModelColumns == null)
			{
				ModelColumns = new List<ExtCore_DescModel>();
			}

			ExtCore_DescModel descmodel = new ExtCore_DescModel(context);

			descmodel.descobj = descobj;

			descmodel.Comment = strComment;

			// A value is written into the column descriptor itself, not into descmodel, chosen by
			// the descriptor's runtime type. A descriptor of any other type is accepted but keeps
			// its current value.
			if (objValue != null)
			{
				if (descobj is ExtCore_DescString descstring)
				{
					descstring.Text = (string)objValue;
				}
				else if (descobj is ExtCore_DescBool descbool)
				{
					descbool.Data = (bool)objValue;
				}
				else if (descobj is ExtCore_DescDecimal descdecimal)
				{
					// These casts unbox, so the boxed type must match exactly. For example,
					// passing 5 (an int) for a decimal column throws InvalidCastException; 5m
					// works.
					descdecimal.Data = (decimal)objValue;
				}
				else if (descobj is ExtCore_DescInteger descinteger)
				{
					descinteger.Data = (int)objValue;
				}
				else if (descobj is ExtCore_DescLong desclong)
				{
					desclong.Data = (long)objValue;
				}
				else if (descobj is ExtCore_DescDateTime descdatetime)
				{
					// LargeDateTime is set to false before the value is stored, so model date
					// columns always use the non-large setting.
					descdatetime.LargeDateTime = false;
					descdatetime.Data = (System.DateTime)objValue;
				}
			}

			ModelColumns.Add(descmodel);
		}

		public void DefineModelRowParameter(string strName)
		{
			// Both shorter overloads pass null for the value; the one-argument form also passes a
			// null comment.
			DefineModelRowParameter(strName, null, null);
		}

		public void DefineModelRowParameter(string strName, string strComment)
		{
			DefineModelRowParameter(strName, null, strComment);
		}

		/// <summary>
		/// A row parameter is an ExtCore_DescModel carrying only a name, a value and a comment. No
		/// column descriptor is attached, unlike DefineModelColumn.
		/// </summary>
		public void DefineModelRowParameter(string strName, string strValue, string strComment)
		{
			if (ModelRowParameters == null)
			{
				ModelRowParameters = new List<ExtCore_DescModel>();
			}

			ExtCore_DescModel descmodelparameter = new ExtCore_DescModel(context);

			descmodelparameter.Comment = strComment;

			descmodelparameter.ParameterName = strName;
			descmodelparameter.ParameterValue = strValue;

			ModelRowParameters.Add(descmodelparameter);
		}

		//=========================================================================================================
		// define passive foreign constraints (these are documentation purpose only)
		//

		public void DefinePassiveConstraint_Foreign(ExtCore_DescObj descobj, string strTableRef, string strColumnRef)
		{
			// Every DefinePassiveConstraint_Foreign overload sets Passive to true and points
			// sqltable back at this table. The file's own header describes these constraints as
			// documentation only.
			if (ForeignConstraints == null)
			{
				ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
			}

			ExtCore_SqlForeignConstraint ext_sqlForeignConstraint = new ExtCore_SqlForeignConstraint(context);

			ext_sqlForeignConstraint.descobj1 = descobj;
			ext_sqlForeignConstraint.strTableRef = strTableRef;
			ext_sqlForeignConstraint.strColumnRef1 = strColumnRef;
			ext_sqlForeignConstraint.sqltable = this;
			// The name is derived by GetConstraintName from the local column and the referenced
			// column name, not from strTableRef.
			ext_sqlForeignConstraint.Name = GetConstraintName(descobj, strColumnRef);
			ext_sqlForeignConstraint.Passive = true;

			ForeignConstraints.Add(ext_sqlForeignConstraint);
		}

		public void DefinePassiveConstraint_Foreign(
			ExtCore_DescObj descobj1, ExtCore_DescObj descobj2,
			string strTableRef, string strColumnRef1, string strColumnRef2)
		{
			// The two-column overload without a where clause forwards null as strWhere, leaving
			// strAdditionalWhere null.
			DefinePassiveConstraint_Foreign(
				descobj1, descobj2, strTableRef, strColumnRef1, strColumnRef2, null);
		}

		public void DefinePassiveConstraint_Foreign(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2,
			string strTableRef, string strColumnRef1, string strColumnRef2,
			string strWhere)
		{
			// Two-column variant: both local descriptors and both referenced column names are kept
			// in matching order, plus the optional extra where text.
			if (ForeignConstraints == null)
			{
				ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
			}

			ExtCore_SqlForeignConstraint ext_sqlForeignConstraint = new ExtCore_SqlForeignConstraint(context);

			ext_sqlForeignConstraint.descobj1 = descobj1;
			ext_sqlForeignConstraint.descobj2 = descobj2;
			ext_sqlForeignConstraint.strTableRef = strTableRef;
			ext_sqlForeignConstraint.strColumnRef1 = strColumnRef1;
			ext_sqlForeignConstraint.strColumnRef2 = strColumnRef2;
			ext_sqlForeignConstraint.strAdditionalWhere = strWhere;
			ext_sqlForeignConstraint.sqltable = this;
			ext_sqlForeignConstraint.Name = GetConstraintName(descobj1, descobj2, strColumnRef1, strColumnRef2);
			ext_sqlForeignConstraint.Passive = true;

			ForeignConstraints.Add(ext_sqlForeignConstraint);
		}

		public void DefinePassiveConstraint_Foreign(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3,
			string strTableRef, string strColumnRef1, string strColumnRef2, string strColumnRef3)
		{
			// Like the two-column form, this forwards null for strWhere.
			DefinePassiveConstraint_Foreign(
				descobj1, descobj2, descobj3,
				strTableRef, strColumnRef1, strColumnRef2, strColumnRef3, null);
		}

		public void DefinePassiveConstraint_Foreign(ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3,
			string strTableRef, string strColumnRef1, string strColumnRef2, string strColumnRef3,
			string strWhere)
		{
			// Three-column variant; the name is derived from all three local columns and all three
			// referenced columns.
			if (ForeignConstraints == null)
			{
				ForeignConstraints = new List<ExtCore_SqlForeignConstraint>();
			}

			ExtCore_SqlForeignConstraint ext_sqlForeignConstraint = new ExtCore_SqlForeignConstraint(context);

			ext_sqlForeignConstraint.descobj1 = descobj1;
			ext_sqlForeignConstraint.descobj2 = descobj2;
			ext_sqlForeignConstraint.descobj3 = descobj3;
			ext_sqlForeignConstraint.strTableRef = strTableRef;
			ext_sqlForeignConstraint.strColumnRef1 = strColumnRef1;
			ext_sqlForeignConstraint.strColumnRef2 = strColumnRef2;
			ext_sqlForeignConstraint.strColumnRef3 = strColumnRef3;
			ext_sqlForeignConstraint.strAdditionalWhere = strWhere;
			ext_sqlForeignConstraint.sqltable = this;
			ext_sqlForeignConstraint.Name = GetConstraintName(descobj1, descobj2, descobj3, strColumnRef1, strColumnRef2, strColumnRef3);
			ext_sqlForeignConstraint.Passive = true;

			ForeignConstraints.Add(ext_sqlForeignConstraint);
		}

		//=====================================================================================================================================
		// define schema for table VoterElection
		//

		public virtual void DefineVoterElectionTable()
		{
			// override as necessary.
		}

		//=====================================================================================================================================
		// DeleteAll()
		//
		public void DeleteAll(ExtCore_SqlConn sqlconn)
		{
			// Sends "DELETE " followed by the table name with no WHERE clause, so every row goes.
			// For example, TableName "Orders" gives "DELETE Orders".
			sqldatabase.ExecuteNonQuery(sqlconn, "DELETE " + TableName);
		}

		//=====================================================================================================================================
		// DeleteAll_Batch()
		//
		public string DeleteAll_Batch()
		{
			// Returns the same statement text instead of running it, ending in a newline so
			// several calls can be joined into one batch.
			return "DELETE " + TableName + "\n";
		}

		//=====================================================================================================================================
		// DeleteChildren()
		//

		public virtual void DeleteChildren(ExtCore_SqlConn sqlconn)
		{
			// do nothing, override as necessary
		}

		/// <summary>
		/// The int and long overloads take the identity of the parent row; the base versions do
		/// nothing. The string-returning overload below returns an empty statement by default.
		/// </summary>
		public virtual void DeleteChildren(ExtCore_SqlConn sqlconn, int intIdentity)
		{
			// do nothing, override as necessary.
		}

		public virtual void DeleteChildren(ExtCore_SqlConn sqlconn, long lngIdentity)
		{
			// do nothing, override as necessary.
		}

		// SqlStatements

		public virtual string DeleteChildren(int intIdentity)
		{
			// do nothing, override as necessary.
			return "";
		}

		//=====================================================================================================================================
		// DeleteConstraints()
		//  In order to delete a table (administratively) all constraints must be deleted.
		//  delete all Check, Foreign, and Unique constraints (but leave on all table defns and primary keys intact)

		public void DeleteConstraints(ExtCore_SqlConn sqlconn)
		{
			// Reads this table's constraint names through a helper table, selecting TABLE_NAME and
			// Constraint_Name and filtering on TableName.
			ExtCore_SqlTable_SysTableConstraints ext_sqlTable_SysTableConstraints = new ExtCore_SqlTable_SysTableConstraints(context, sqldatabase);
			ext_sqlTable_SysTableConstraints.SelectColumn(ext_sqlTable_SysTableConstraints.TABLE_NAME);
			ext_sqlTable_SysTableConstraints.SelectColumn(ext_sqlTable_SysTableConstraints.Constraint_Name);
			ext_sqlTable_SysTableConstraints.AltWhere(ext_sqlTable_SysTableConstraints.TABLE_NAME, "=", TableName);
			ext_sqlTable_SysTableConstraints.SqlLoad(sqlconn);
			for (int intRow = 0; intRow < ext_sqlTable_SysTableConstraints.dtable.Rows.Count; intRow++)
			{
				// GetData(intRow) loads that row into the helper's descriptors, which is why
				// Constraint_Name.Text can be read right after it.
				ext_sqlTable_SysTableConstraints.GetData(intRow);
				// Only names beginning with these three prefixes are dropped. For example,
				// "UQ_Orders_Code" is dropped, but a name such as "PK_Orders" matches none of them
				// and stays.
				if (ext_sqlTable_SysTableConstraints.Constraint_Name.Text.StartsWith("CK_") ||
					ext_sqlTable_SysTableConstraints.Constraint_Name.Text.StartsWith("FOREIGN_") ||
					ext_sqlTable_SysTableConstraints.Constraint_Name.Text.StartsWith("UQ_"))
				{
					SqlDropConstraint(sqlconn, ext_sqlTable_SysTableConstraints.Constraint_Name.Text);
				}
			}

			// These flags are cleared whatever was found, so they report that none of the three
			// kinds of constraint exists after the call.
			ForeignConstraintsCreated = false;
			UniqueConstraintsCreated = false;
			CheckConstraintsCreated = false;
		}

		// DeleteConstraints_Foreign() version of DeleteConstraints() above, modified to delete only explicit foreign keys

		public void DeleteConstraints_Foreign(ExtCore_SqlConn sqlconn)
		{
			// Logs the database name and each constraint name it reads to ExtCore_Console, so a
			// run can be traced.
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc(nameof(DeleteConstraints_Foreign)) + " - sqldatabase.databasename = " + sqldatabase.DatabaseNameProperty);
			ExtCore_SqlTable_SysTableConstraints ext_sqlTable_SysTableConstraints = new ExtCore_SqlTable_SysTableConstraints(context, sqldatabase);
			ext_sqlTable_SysTableConstraints.SelectColumn(ext_sqlTable_SysTableConstraints.TABLE_NAME);
			ext_sqlTable_SysTableConstraints.SelectColumn(ext_sqlTable_SysTableConstraints.Constraint_Name);
			ext_sqlTable_SysTableConstraints.AltWhere(ext_sqlTable_SysTableConstraints.TABLE_NAME, "=", TableName);
			ext_sqlTable_SysTableConstraints.SqlLoad(sqlconn);
			for (int intRow = 0; intRow < ext_sqlTable_SysTableConstraints.dtable.Rows.Count; intRow++)
			{
				ext_sqlTable_SysTableConstraints.GetData(intRow);
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc(nameof(DeleteConstraints_Foreign)) + " - Constraint_Name = " + ext_sqlTable_SysTableConstraints.Constraint_Name.Text);
				// Only the "FOREIGN_" prefix is matched here, so check and unique constraints
				// survive.
				if (ext_sqlTable_SysTableConstraints.Constraint_Name.Text.StartsWith("FOREIGN_"))
				{
					SqlDropConstraint(sqlconn, ext_sqlTable_SysTableConstraints.Constraint_Name.Text);
				}
			}

			// Only the foreign flag is cleared; the unique and check flags keep their values.
			ForeignConstraintsCreated = false;
		}

		//=====================================================================================================================================
		// DeleteCurrentDataRow()
		public void DeleteCurrentDataRow()
        {
            // Deleting the same row twice throws at once, before any count or list changes.
            if (drow.RowState == DataRowState.Deleted)
            {
                throw new ExtCore_Exception(null);
            }

			// A row that was only added in memory is removed from dtable outright and drow is
			// cleared, because it has no stored record behind it.
			if (drow.RowState == DataRowState.Added) // never permanently created, the easier scenario...
			{
				dtable.Rows.Remove(drow);
				drow = null;
			}
			else
			{
				// For a row loaded from storage, the identity value currently held in
				// descintegerIdentity is recorded in DeletedList. The row is then marked Deleted
				// rather than removed.
				DeletedList.Add(descintegerIdentity.Data);
				drow.Delete();
			}

			// ActiveRowCount drops by one in both branches, so it counts rows that are not
			// deleted, not dtable.Rows.Count.
			--dtable.ActiveRowCount;
		
			// SqlInitialize runs after every successful delete.
			SqlInitialize();
		}

		//=====================================================================================================================================
		// DeleteDataRow()
		public void DeleteDataRow(int intId)
		{
			bool blnFound = false;

			// The search matches on the identity column, so a table without one throws before
			// scanning.
			if (descintegerIdentity == null)
			{
				throw new ExtCore_Exception("Identity column not specifified.  Table = " + TableName);
			}

			for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
			{
				drow = dtable.Rows[intRow];
				// Rows already marked Deleted are skipped, since DataRow throws when the current
				// values of a deleted row are read.
				if (drow.RowState != DataRowState.Deleted)
				{
					// GetData loads drow into the column descriptors so the identity can be
					// compared. When no match is found, drow and the descriptors are left on the
					// last row examined.
					GetData();
					if (descintegerIdentity.Data == intId)
					{
						blnFound = true;
						break;
					}
				}
			}

			if (blnFound)
			{
				// Rows.Remove takes the row out of dtable entirely, and no entry is added to
				// DeletedList, unlike DeleteCurrentDataRow for stored rows.
				dtable.Rows.Remove(drow);
				--dtable.ActiveRowCount;

				// it's gone... 
				// but there yet remains the "instantiated" record....
				// there is no data stream behind it.

				drow = null;
			}
		}

		public void DeleteDataRow(DataRow datarow)
		{
			// Removes the given row directly, without looking at its RowState, then decrements the
			// count and clears drow.
			dtable.Rows.Remove(datarow);
			--dtable.ActiveRowCount;
			drow = null;
		}

		//=====================================================================================================================================
		// DeleteDataRowAlternate()
		public void DeleteDataRowAlternate(int intId)
		{
			// Uses a local row and reads the identity with GetData(datarow), so the current row
			// drow and the loaded descriptor values stay untouched.
			bool blnFound = false;
			DataRow datarow = null;

			if (descintegerIdentity == null)
			{
				throw new ExtCore_Exception("Identity column not specifified.  Table = " + TableName);
			}

			for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
			{
				datarow = dtable.Rows[intRow];
				if (datarow.RowState != DataRowState.Deleted)
				{
					if (descintegerIdentity.GetData(datarow) == intId)
					{
						blnFound = true;
						break;
					}
				}
			}

			if (blnFound)
			{
				// As in DeleteDataRow, the matched row is removed from dtable and the active count
				// is decremented; if no id matches, nothing changes.
				dtable.Rows.Remove(datarow);
				--dtable.ActiveRowCount;
			}
		}

		//=====================================================================================================================================
		// DeleteIndexes()
		public void DeleteIndexes(ExtCore_SqlConn sqlconn)
		{
			// Index and trigger removal is forwarded unchanged to dataprovider; this class adds no
			// steps around those calls.
			dataprovider.DeleteIndexes(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTrigger_All()
		public void DeleteTrigger_All(ExtCore_SqlConn sqlconn)
		{
			dataprovider.DeleteTrigger_All(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTrigger_Delete()
		public void DeleteTrigger_Delete(ExtCore_SqlConn sqlconn)
		{
			dataprovider.DeleteTrigger_Delete(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTrigger_Insert()
		public void DeleteTrigger_Insert(ExtCore_SqlConn sqlconn)
		{
			dataprovider.DeleteTrigger_Insert(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTrigger_Update()
		public void DeleteTrigger_Update(ExtCore_SqlConn sqlconn)
		{
			dataprovider.DeleteTrigger_Update(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTriggers()
		public void DeleteTriggers(ExtCore_SqlConn sqlconn)
		{
			dataprovider.DeleteTriggers(sqlconn);
		}

		//=====================================================================================================================================
		// DeleteTriggersAndIndexes()
		// ( the constraints... may be a different animal... may require a different method )
		public void DeleteTriggersAndIndexes(ExtCore_SqlConn sqlconn)
		{
			// Forwards to the provider's combined method. Constraints are handled separately by
			// DeleteConstraints.
			dataprovider.DeleteTriggersAndIndexes(sqlconn);
		}

		//=========================================================================================================
		// DeployRecord_UpdateIndexes 
		//

		public virtual void DeployRecord_UpdateIndexes()
		{
			// override as necessary.
		}

		//=====================================================================================================================================
		// DeselectAll()
		public void DeselectAll()
		{
			// Detail reset runs first, then the select bookkeeping is cleared. Both column
			// counters return to zero, strSelect is emptied and both select lists are cleared, so
			// the next SelectColumn starts from a blank selection.
			DeselectAll_Detail(this);

			NextDataTableColumn = 0;
			NextSelectColumn = 0;
			strSelect = "";
			FullSelectList.Clear();
			IncrementalSelectList.Clear();
		}

	}
}
