using System;
using System.Linq ;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Sets the specification for this table's Where clause.
		/// </summary>
		/// <param name="strWhereParm">Statement to use as WHERE.</param>
		/// <returns>Copy of strWhereParm.</returns>
		public string Where (string strWhereParm) {
			// Replaces any existing clause; the WhereAnd overloads append instead.
			strWhere = strWhereParm;
			return strWhere ;
		}

		// These are overloads to the Where () method above, which permits the
		// relation to be converted from a relation code (e.g. ExtCore.Rel.gt)
		// to a string form (e.g. >).

		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="strValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescObj descobj, string strRel, string strValue) {
			// Every Where overload overwrites strWhere with a single relation.
			strWhere = StringFromRelation (context, descobj, strRel, strValue);
			return strWhere ;
		}
		/// <summary>
		/// Where the specified descobj, strRel, strValue and flgQuote.
		/// </summary>
		/// <param name="descobj">Descobj.</param>
		/// <param name="strRel">String rel.</param>
		/// <param name="strValue">String value.</param>
		/// <param name="flgQuote">If set to <c>true</c> flg quote.</param>
		public string Where (ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote) {
		  strWhere = StringFromRelation(context, descobj, strRel, strValue, flgQuote) ;
		  return strWhere;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="sqlparm">Sql parm.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm) {
			// The parameter name is passed unquoted so it stays a parameter reference, not a
			// string literal.
			strWhere = StringFromRelation (context, descobj, strRel, sqlparm.ParmName, false) ;
			return strWhere ;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="descobj2">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2) {
		    strWhere = StringFromRelation (context, descobj, strRel, descobj2) ;
		    return strWhere ;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descbool">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="flgValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescBool descbool, string strRel, bool flgValue) {
		    strWhere = StringFromRelation (context, descbool, strRel, flgValue) ;
		    return strWhere ;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descdec">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="decValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescDecimal descdec, string strRel, decimal decValue) {
		    strWhere = StringFromRelation (context, descdec, strRel, decValue) ;
		    return strWhere ;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="descint">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="intId">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescInteger descint, string strRel, int intId) {
			strWhere = StringFromRelation (context, descint, strRel, intId) ;
			return strWhere ;
		}
		/// <summary>
		/// Adds a specification for this table's Where clause.
		/// </summary>
		/// <param name="desclong">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="lngID">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string Where (ExtCore_DescLong desclong, string strRel, long lngID) {
			strWhere = StringFromRelation (context, desclong, strRel, lngID) ;
			return strWhere ;
		}
		/// <summary>
		/// Wheres the specified strColumn, strRel and intId.
		/// </summary>
		/// <param name="strColumn">String column.</param>
		/// <param name="strRel">String rel.</param>
		/// <param name="intId">Int identifier.</param>
		public string Where (string strColumn, string strRel, int intId) {
			strWhere = StringFromRelation (context, strColumn, strRel, intId) ;
			return strWhere ;
		}
		/// <summary>
		/// Condatenates the specification for this table's Where clause.
		/// </summary>
		/// <param name="strRel">Text to condatenate.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (string strRel) {
			// Appends to the current clause through StringFromAnd.
			strWhere = StringFromAnd (context, strWhere, strRel) ;
			return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="strValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescObj descobj, string strRel, string strValue) {
			strWhere = StringFromRelationAnd (context, strWhere, descobj, strRel, strValue) ;
			return strWhere ;
		}
		/// <summary>
		/// Wheres the and.
		/// </summary>
		/// <param name="descobj">Descobj.</param>
		/// <param name="strRel">String rel.</param>
		/// <param name="strValue">String value.</param>
		/// <param name="flgQuote">If set to <c>true</c> flg quote.</param>
		public string WhereAnd (ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote) {
			strWhere = StringFromRelationAnd (context, strWhere, descobj, strRel, strValue, flgQuote);
			return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="sqlparm">Sql parm.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm) {
			// The parameter name is passed unquoted so it stays a parameter reference, not a
			// string literal.
			strWhere = StringFromRelationAnd (context, strWhere, descobj, strRel, sqlparm.ParmName, false) ;
			return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descobj">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="descobj2">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2) {
			strWhere = StringFromRelationAnd (context, strWhere, descobj, strRel, descobj2) ;
			return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descbool">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="flgValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescBool descbool, string strRel, bool flgValue) {
		    strWhere = StringFromRelationAnd (context, strWhere, descbool, strRel, flgValue) ;
		    return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descdec">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="decValue">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescDecimal descdec, string strRel, decimal decValue) {
			strWhere = StringFromRelationAnd (context, strWhere, descdec, strRel, decValue) ;
			return strWhere ;
		}
		/// <summary>
		/// Condatenates to the specification for this table's Where clause.
		/// </summary>
		/// <param name="descint">Object for left side of relation.</param>
		/// <param name="strRel">Relation code.</param>
		/// <param name="intId">Object for right side of relation.</param>
		/// <returns>Copy of WHERE clause.</returns>
		public string WhereAnd (ExtCore_DescInteger descint, string strRel, int intId) {
			strWhere = StringFromRelationAnd (context, strWhere, descint, strRel, intId) ;
			return strWhere ;
		}
		/// <summary>
		/// SQL to add to the where clause to test for the column not being null
		/// </summary>
		/// <param name="descobj"></param>
		/// <returns></returns>
		public string WhereAndNotNull (ExtCore_DescObj descobj) {
			// The column's SQL name is used as is; no value is involved, so nothing is quoted.
			string strTest = descobj.SqlColName + " IS NOT NULL";
			strWhere = StringFromAnd (context, strWhere, strTest) ;
			return strWhere ;
		}
		/// <summary>
		/// SQL to add to the where clause to test for the column being null
		/// </summary>
		/// <param name="descobj"></param>
		/// <returns></returns>
		public string WhereAndNull (ExtCore_DescObj descobj) {
			string strTest = descobj.SqlColName + " IS NULL";
			strWhere = StringFromAnd (context, strWhere, strTest) ;
			return strWhere ;
		}
		/// <summary>
		/// Converts the where clause into a clause within an EXISTS clause.
		/// </summary>
		/// <returns>Entire clause with EXISTS.</returns>
		public string WhereExists () {
			// The result is stored back, so calling this twice nests one EXISTS inside another.
			strWhere = WhereExists (strWhere);
			return strWhere ;
		}
		/// <summary>
		/// Generates an SQL fragment with the EXISTS operator applied to the fragment passed in 
		/// strText.  This method was intended for general uses where the specific table to be tested
		/// is unknown because it can change during processing.  Thus, this is very similar to WhereExists (),
		/// but WhereExists () inherits the table and alias from the SqlTable object.
		/// </summary>
		/// <param name="strText"></param>
		/// <returns></returns>
		public string WhereExists (string strText) {
			// With table T, alias A and text "X=1" this gives "(EXISTS (SELECT * FROM T AS A
			// <joins> WHERE X=1))"; the outer parentheses let it be joined with AND or OR
			// directly.
			string strPredicate, strExists, strTable;

			strTable = TableName;
			// The alias is added only when TableNameAs is set, so the inner query can refer to it
			// by that name.
			if (TableNameAs != null) {
				strTable = strTable + " AS " + TableNameAs;
			}

			// The join text comes from this table's join setup, so joined columns can be used in
			// strText.
			strPredicate = SetSqlSelect_Table_Join () ;

			strExists = "(EXISTS (SELECT * " 
				+ "FROM " + strTable + " " + strPredicate + " WHERE " + strText + "))";
			return strExists ;
		}
	}
}
