/*
 * Describes one SQL table, TB020299 (id 20299), whose rows hang off a report row through
 * F8III_RptId. Each column is a descriptor object built on first read from a numeric id, a "CL"
 * label and a name string, then cached in a protected field. SetTableInfo assigns the table names
 * and application modes and then calls SqlInitialize. DefineConstraints links F8III_RptId to the
 * report table's identity column. The report methods filter on that same column to delete rows or
 * to build SELECT text, which they return from strSql.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_FEC_Form8III : TrlCore_SqlTable
  {

        /// <summary>
        /// Returns base.context typed as TrlCore_Context; the property holds no state of its own.
        /// </summary>
        public TrlCore_Context context { get { return (base.context); } }

        /// <summary>
        /// Backing fields for the column descriptors. Each stays null until its property below is
        /// first read, then keeps that one descriptor for the life of the instance. They are
        /// protected, so GetReflectionInfo still returns them because it asks for non-public
        /// instance fields.
        /// </summary>
        protected ExtCore_DescDateTime _newF8III_16_oldF8III_11;
        protected ExtCore_DescDecimal _newF8III_17_oldF8III_12;
        protected ExtCore_DescDecimal _newF8III_18_oldF8III_13;
        protected ExtCore_DescInteger _F8III_Identity;
        protected ExtCore_DescInteger _F8III_RptId;
        protected ExtCore_DescInteger _newF8III_30_oldF8III_19;
        protected ExtCore_DescString _newF8III_01_oldF8III_01;
        protected ExtCore_DescString _newF8III_02_oldF8III_02;
        protected ExtCore_DescString _newF8III_03_oldF8III_21;
        protected ExtCore_DescString _newF8III_04_oldUnuseddd;
        protected ExtCore_DescString _newF8III_05_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_06_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_07_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_08_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_09_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_10_oldF8III_04_derived;
        protected ExtCore_DescString _newF8III_11_oldF8III_05;
        protected ExtCore_DescString _newF8III_12_oldF8III_06;
        protected ExtCore_DescString _newF8III_13_oldF8III_07;
        protected ExtCore_DescString _newF8III_14_oldF8III_08;
        protected ExtCore_DescString _newF8III_15_oldF8III_09;
        protected ExtCore_DescString _newF8III_19_oldF8III_03;
        protected ExtCore_DescString _newF8III_20_oldF8III_10;
        protected ExtCore_DescString _newF8III_21_oldF8III_14;
        protected ExtCore_DescString _newF8III_22_oldF8III_15;
        protected ExtCore_DescString _newF8III_23_oldF8III_16_derived;
        protected ExtCore_DescString _newF8III_24_oldF8III_16_derived;
        protected ExtCore_DescString _newF8III_25_oldF8III_16_derived;
        protected ExtCore_DescString _newF8III_26_oldF8III_16_derived;
        protected ExtCore_DescString _newF8III_27_oldF8III_16_derived;
        protected ExtCore_DescString _newF8III_28_oldF8III_17;
        protected ExtCore_DescString _newF8III_29_oldF8III_18;
        protected ExtCore_DescString _newUnuseddd_oldF8III_04;
        protected ExtCore_DescString _newUnuseddd_oldF8III_16;
        protected ExtCore_DescString _newUnuseddd_oldF8III_20;
        /// <summary>
        /// Numeric column ids. Each pairs with the _CL_ label of the same column, which is "CL"
        /// followed by the id padded to six digits: 20301 gives "CL020301". Change both together.
        /// The ids do not follow name order: newF8III_19_oldF8III_03 is 20304, while newF8III_05 to
        /// _10 take 44518 to 44523 and newF8III_04_oldUnuseddd takes 44517.
        /// </summary>
        public const int _ID_F8III_Identity = 20300;
        public const int _ID_F8III_RptId = 20301;
        public const int _ID_newF8III_01_oldF8III_01 = 20302;
        public const int _ID_newF8III_02_oldF8III_02 = 20303;
        public const int _ID_newF8III_03_oldF8III_21 = 20322;
        public const int _ID_newF8III_04_oldUnuseddd = 44517;
        public const int _ID_newF8III_05_oldF8III_04_derived = 44518;
        public const int _ID_newF8III_06_oldF8III_04_derived = 44519;
        public const int _ID_newF8III_07_oldF8III_04_derived = 44520;
        public const int _ID_newF8III_08_oldF8III_04_derived = 44521;
        public const int _ID_newF8III_09_oldF8III_04_derived = 44522;
        public const int _ID_newF8III_10_oldF8III_04_derived = 44523;
        public const int _ID_newF8III_11_oldF8III_05 = 20306;
        public const int _ID_newF8III_12_oldF8III_06 = 20307;
        public const int _ID_newF8III_13_oldF8III_07 = 20308;
        public const int _ID_newF8III_14_oldF8III_08 = 20309;
        public const int _ID_newF8III_15_oldF8III_09 = 20310;
        public const int _ID_newF8III_16_oldF8III_11 = 20312;
        public const int _ID_newF8III_17_oldF8III_12 = 20313;
        public const int _ID_newF8III_18_oldF8III_13 = 20314;
        public const int _ID_newF8III_19_oldF8III_03 = 20304;
        public const int _ID_newF8III_20_oldF8III_10 = 20311;
        public const int _ID_newF8III_21_oldF8III_14 = 20315;
        public const int _ID_newF8III_22_oldF8III_15 = 20316;
        public const int _ID_newF8III_23_oldF8III_16_derived = 44524;
        public const int _ID_newF8III_24_oldF8III_16_derived = 44525;
        public const int _ID_newF8III_25_oldF8III_16_derived = 44526;
        public const int _ID_newF8III_26_oldF8III_16_derived = 44527;
        public const int _ID_newF8III_27_oldF8III_16_derived = 44528;
        public const int _ID_newF8III_28_oldF8III_17 = 20318;
        public const int _ID_newF8III_29_oldF8III_18 = 20319;
        public const int _ID_newF8III_30_oldF8III_19 = 20320;
        public const int _ID_newUnuseddd_oldF8III_04 = 20305;
        public const int _ID_newUnuseddd_oldF8III_16 = 20317;
        public const int _ID_newUnuseddd_oldF8III_20 = 20321;
        /// <summary>
        /// Column labels, which serve as column names in SQL text. SelectRowsForReport(int) writes
        /// "CL020301" as a literal, so that string must stay equal to _CL_F8III_RptId.
        /// DefineConstraints likewise names the report column by its label "CL010770".
        /// </summary>
        public const string _CL_F8III_Identity = "CL020300";
        public const string _CL_F8III_RptId = "CL020301";
        public const string _CL_newF8III_01_oldF8III_01 = "CL020302";
        public const string _CL_newF8III_02_oldF8III_02 = "CL020303";
        public const string _CL_newF8III_03_oldF8III_21 = "CL020322";
        public const string _CL_newF8III_04_oldUnuseddd = "CL044517";
        public const string _CL_newF8III_05_oldF8III_04_derived = "CL044518";
        public const string _CL_newF8III_06_oldF8III_04_derived = "CL044519";
        public const string _CL_newF8III_07_oldF8III_04_derived = "CL044520";
        public const string _CL_newF8III_08_oldF8III_04_derived = "CL044521";
        public const string _CL_newF8III_09_oldF8III_04_derived = "CL044522";
        public const string _CL_newF8III_10_oldF8III_04_derived = "CL044523";
        public const string _CL_newF8III_11_oldF8III_05 = "CL020306";
        public const string _CL_newF8III_12_oldF8III_06 = "CL020307";
        public const string _CL_newF8III_13_oldF8III_07 = "CL020308";
        public const string _CL_newF8III_14_oldF8III_08 = "CL020309";
        public const string _CL_newF8III_15_oldF8III_09 = "CL020310";
        public const string _CL_newF8III_16_oldF8III_11 = "CL020312";
        public const string _CL_newF8III_17_oldF8III_12 = "CL020313";
        public const string _CL_newF8III_18_oldF8III_13 = "CL020314";
        public const string _CL_newF8III_19_oldF8III_03 = "CL020304";
        public const string _CL_newF8III_20_oldF8III_10 = "CL020311";
        public const string _CL_newF8III_21_oldF8III_14 = "CL020315";
        public const string _CL_newF8III_22_oldF8III_15 = "CL020316";
        public const string _CL_newF8III_23_oldF8III_16_derived = "CL044524";
        public const string _CL_newF8III_24_oldF8III_16_derived = "CL044525";
        public const string _CL_newF8III_25_oldF8III_16_derived = "CL044526";
        public const string _CL_newF8III_26_oldF8III_16_derived = "CL044527";
        public const string _CL_newF8III_27_oldF8III_16_derived = "CL044528";
        public const string _CL_newF8III_28_oldF8III_17 = "CL020318";
        public const string _CL_newF8III_29_oldF8III_18 = "CL020319";
        public const string _CL_newF8III_30_oldF8III_19 = "CL020320";
        public const string _CL_newUnuseddd_oldF8III_04 = "CL020305";
        public const string _CL_newUnuseddd_oldF8III_16 = "CL020317";
        public const string _CL_newUnuseddd_oldF8III_20 = "CL020321";

        /// <summary>
        /// One static object shared by every instance of this class. StaticData hands out this same
        /// object from each instance, so anything stored in it is per class, not per table object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        /// <summary>
        /// Every descriptor property follows one pattern. On first read it calls the matching base
        /// factory (CreateDescDateTime here) with the column's id, label and name string. It stores
        /// the result in the backing field, and each later read on the same instance returns that
        /// stored object.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime newF8III_16_oldF8III_11
        {
          get
          {
            // object.Equals(field, null) is true only while the field is unset, so the factory
            // runs on the first read and is skipped after that.
            if (object.Equals(_newF8III_16_oldF8III_11, null))
            { _newF8III_16_oldF8III_11 = CreateDescDateTime(
              _ID_newF8III_16_oldF8III_11, _CL_newF8III_16_oldF8III_11, "newF8III_16_oldF8III_11"); }
            return (_newF8III_16_oldF8III_11);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal newF8III_17_oldF8III_12
        {
          get
          {
            // Built with CreateDescDecimal, as is newF8III_18_oldF8III_13 below; these are the
            // only two decimal columns in the class.
            if (object.Equals(_newF8III_17_oldF8III_12, null))
            { _newF8III_17_oldF8III_12 = CreateDescDecimal(
              _ID_newF8III_17_oldF8III_12, _CL_newF8III_17_oldF8III_12, "newF8III_17_oldF8III_12"); }
            return (_newF8III_17_oldF8III_12);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal newF8III_18_oldF8III_13
        {
          get
          {
            if (object.Equals(_newF8III_18_oldF8III_13, null))
            { _newF8III_18_oldF8III_13 = CreateDescDecimal(
              _ID_newF8III_18_oldF8III_13, _CL_newF8III_18_oldF8III_13, "newF8III_18_oldF8III_13"); }
            return (_newF8III_18_oldF8III_13);
          }
        }

        /// <summary>
        /// The only column built with CreateDescInteger_Identity and marked [IdentityKey]; the
        /// other integer columns use plain CreateDescInteger.
        /// </summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger F8III_Identity
        {
          get
          {
            if (object.Equals(_F8III_Identity, null))
            { _F8III_Identity = CreateDescInteger_Identity(
              _ID_F8III_Identity, _CL_F8III_Identity, "F8III_Identity"); }
            return (_F8III_Identity);
          }
        }

        /// <summary>
        /// Report id column. DeleteRowsForReport, the ExtCore_SqlParm overload of
        /// SelectRowsForReport and DefineConstraints all reach it through this property.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger F8III_RptId
        {
          get
          {
            // The chained assignment stores the new descriptor both in the backing field and in
            // the base member descintegerOwnerKey. This happens only inside the first-read branch,
            // so this class sets descintegerOwnerKey only once F8III_RptId has been read.
            // SelectRowsForReport(int) does not read it, because it uses the literal label
            // instead.
            if (object.Equals(_F8III_RptId, null))
            { descintegerOwnerKey = _F8III_RptId = CreateDescInteger(
              _ID_F8III_RptId, _CL_F8III_RptId, "F8III_RptId"); }
            return (_F8III_RptId);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger newF8III_30_oldF8III_19
        {
          get
          {
            // A plain integer column: no identity factory and no assignment to
            // descintegerOwnerKey, unlike the two integer columns above.
            if (object.Equals(_newF8III_30_oldF8III_19, null))
            { _newF8III_30_oldF8III_19 = CreateDescInteger(
              _ID_newF8III_30_oldF8III_19, _CL_newF8III_30_oldF8III_19, "newF8III_30_oldF8III_19"); }
            return (_newF8III_30_oldF8III_19);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_01_oldF8III_01
        {
          get
          {
            // String columns pass a fourth argument that differs per column: 8 here. Across this
            // class it runs from 1 up to 90.
            if (object.Equals(_newF8III_01_oldF8III_01, null))
            { _newF8III_01_oldF8III_01 = CreateDescString(
              _ID_newF8III_01_oldF8III_01, _CL_newF8III_01_oldF8III_01, "newF8III_01_oldF8III_01", 8); }
            return (_newF8III_01_oldF8III_01);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_02_oldF8III_02
        {
          get
          {
            if (object.Equals(_newF8III_02_oldF8III_02, null))
            { _newF8III_02_oldF8III_02 = CreateDescString(
              _ID_newF8III_02_oldF8III_02, _CL_newF8III_02_oldF8III_02, "newF8III_02_oldF8III_02", 9); }
            return (_newF8III_02_oldF8III_02);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_03_oldF8III_21
        {
          get
          {
            if (object.Equals(_newF8III_03_oldF8III_21, null))
            { _newF8III_03_oldF8III_21 = CreateDescString(
              _ID_newF8III_03_oldF8III_21, _CL_newF8III_03_oldF8III_21, "newF8III_03_oldF8III_21", 20); }
            return (_newF8III_03_oldF8III_21);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_04_oldUnuseddd
        {
          get
          {
            if (object.Equals(_newF8III_04_oldUnuseddd, null))
            { _newF8III_04_oldUnuseddd = CreateDescString(
              _ID_newF8III_04_oldUnuseddd, _CL_newF8III_04_oldUnuseddd, "newF8III_04_oldUnuseddd", 3); }
            return (_newF8III_04_oldUnuseddd);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_05_oldF8III_04_derived
        {
          get
          {
            // Fourth argument 90, the largest in the class, also used by newUnuseddd_oldF8III_04.
            if (object.Equals(_newF8III_05_oldF8III_04_derived, null))
            { _newF8III_05_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_05_oldF8III_04_derived, _CL_newF8III_05_oldF8III_04_derived, "newF8III_05_oldF8III_04_derived", 90); }
            return (_newF8III_05_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_06_oldF8III_04_derived
        {
          get
          {
            if (object.Equals(_newF8III_06_oldF8III_04_derived, null))
            { _newF8III_06_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_06_oldF8III_04_derived, _CL_newF8III_06_oldF8III_04_derived, "newF8III_06_oldF8III_04_derived", 30); }
            return (_newF8III_06_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_07_oldF8III_04_derived
        {
          get
          {
            if (object.Equals(_newF8III_07_oldF8III_04_derived, null))
            { _newF8III_07_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_07_oldF8III_04_derived, _CL_newF8III_07_oldF8III_04_derived, "newF8III_07_oldF8III_04_derived", 20); }
            return (_newF8III_07_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_08_oldF8III_04_derived
        {
          get
          {
            if (object.Equals(_newF8III_08_oldF8III_04_derived, null))
            { _newF8III_08_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_08_oldF8III_04_derived, _CL_newF8III_08_oldF8III_04_derived, "newF8III_08_oldF8III_04_derived", 20); }
            return (_newF8III_08_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_09_oldF8III_04_derived
        {
          get
          {
            if (object.Equals(_newF8III_09_oldF8III_04_derived, null))
            { _newF8III_09_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_09_oldF8III_04_derived, _CL_newF8III_09_oldF8III_04_derived, "newF8III_09_oldF8III_04_derived", 10); }
            return (_newF8III_09_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_10_oldF8III_04_derived
        {
          get
          {
            if (object.Equals(_newF8III_10_oldF8III_04_derived, null))
            { _newF8III_10_oldF8III_04_derived = CreateDescString(
              _ID_newF8III_10_oldF8III_04_derived, _CL_newF8III_10_oldF8III_04_derived, "newF8III_10_oldF8III_04_derived", 10); }
            return (_newF8III_10_oldF8III_04_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_11_oldF8III_05
        {
          get
          {
            if (object.Equals(_newF8III_11_oldF8III_05, null))
            { _newF8III_11_oldF8III_05 = CreateDescString(
              _ID_newF8III_11_oldF8III_05, _CL_newF8III_11_oldF8III_05, "newF8III_11_oldF8III_05", 34); }
            return (_newF8III_11_oldF8III_05);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_12_oldF8III_06
        {
          get
          {
            if (object.Equals(_newF8III_12_oldF8III_06, null))
            { _newF8III_12_oldF8III_06 = CreateDescString(
              _ID_newF8III_12_oldF8III_06, _CL_newF8III_12_oldF8III_06, "newF8III_12_oldF8III_06", 34); }
            return (_newF8III_12_oldF8III_06);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_13_oldF8III_07
        {
          get
          {
            if (object.Equals(_newF8III_13_oldF8III_07, null))
            { _newF8III_13_oldF8III_07 = CreateDescString(
              _ID_newF8III_13_oldF8III_07, _CL_newF8III_13_oldF8III_07, "newF8III_13_oldF8III_07", 18); }
            return (_newF8III_13_oldF8III_07);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_14_oldF8III_08
        {
          get
          {
            if (object.Equals(_newF8III_14_oldF8III_08, null))
            { _newF8III_14_oldF8III_08 = CreateDescString(
              _ID_newF8III_14_oldF8III_08, _CL_newF8III_14_oldF8III_08, "newF8III_14_oldF8III_08", 2); }
            return (_newF8III_14_oldF8III_08);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_15_oldF8III_09
        {
          get
          {
            if (object.Equals(_newF8III_15_oldF8III_09, null))
            { _newF8III_15_oldF8III_09 = CreateDescString(
              _ID_newF8III_15_oldF8III_09, _CL_newF8III_15_oldF8III_09, "newF8III_15_oldF8III_09", 9); }
            return (_newF8III_15_oldF8III_09);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_19_oldF8III_03
        {
          get
          {
            if (object.Equals(_newF8III_19_oldF8III_03, null))
            { _newF8III_19_oldF8III_03 = CreateDescString(
              _ID_newF8III_19_oldF8III_03, _CL_newF8III_19_oldF8III_03, "newF8III_19_oldF8III_03", 3); }
            return (_newF8III_19_oldF8III_03);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_20_oldF8III_10
        {
          get
          {
            // Fourth argument 1, the smallest used here. It is shared with newF8III_28_oldF8III_17
            // and newUnuseddd_oldF8III_20.
            if (object.Equals(_newF8III_20_oldF8III_10, null))
            { _newF8III_20_oldF8III_10 = CreateDescString(
              _ID_newF8III_20_oldF8III_10, _CL_newF8III_20_oldF8III_10, "newF8III_20_oldF8III_10", 1); }
            return (_newF8III_20_oldF8III_10);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_21_oldF8III_14
        {
          get
          {
            if (object.Equals(_newF8III_21_oldF8III_14, null))
            { _newF8III_21_oldF8III_14 = CreateDescString(
              _ID_newF8III_21_oldF8III_14, _CL_newF8III_21_oldF8III_14, "newF8III_21_oldF8III_14", 9); }
            return (_newF8III_21_oldF8III_14);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_22_oldF8III_15
        {
          get
          {
            if (object.Equals(_newF8III_22_oldF8III_15, null))
            { _newF8III_22_oldF8III_15 = CreateDescString(
              _ID_newF8III_22_oldF8III_15, _CL_newF8III_22_oldF8III_15, "newF8III_22_oldF8III_15", 9); }
            return (_newF8III_22_oldF8III_15);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_23_oldF8III_16_derived
        {
          get
          {
            // The five _oldF8III_16_derived columns take ids 44524 to 44528 and fourth arguments
            // 30, 20, 20, 10 and 10.
            if (object.Equals(_newF8III_23_oldF8III_16_derived, null))
            { _newF8III_23_oldF8III_16_derived = CreateDescString(
              _ID_newF8III_23_oldF8III_16_derived, _CL_newF8III_23_oldF8III_16_derived, "newF8III_23_oldF8III_16_derived", 30); }
            return (_newF8III_23_oldF8III_16_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_24_oldF8III_16_derived
        {
          get
          {
            if (object.Equals(_newF8III_24_oldF8III_16_derived, null))
            { _newF8III_24_oldF8III_16_derived = CreateDescString(
              _ID_newF8III_24_oldF8III_16_derived, _CL_newF8III_24_oldF8III_16_derived, "newF8III_24_oldF8III_16_derived", 20); }
            return (_newF8III_24_oldF8III_16_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_25_oldF8III_16_derived
        {
          get
          {
            if (object.Equals(_newF8III_25_oldF8III_16_derived, null))
            { _newF8III_25_oldF8III_16_derived = CreateDescString(
              _ID_newF8III_25_oldF8III_16_derived, _CL_newF8III_25_oldF8III_16_derived, "newF8III_25_oldF8III_16_derived", 20); }
            return (_newF8III_25_oldF8III_16_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_26_oldF8III_16_derived
        {
          get
          {
            if (object.Equals(_newF8III_26_oldF8III_16_derived, null))
            { _newF8III_26_oldF8III_16_derived = CreateDescString(
              _ID_newF8III_26_oldF8III_16_derived, _CL_newF8III_26_oldF8III_16_derived, "newF8III_26_oldF8III_16_derived", 10); }
            return (_newF8III_26_oldF8III_16_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_27_oldF8III_16_derived
        {
          get
          {
            if (object.Equals(_newF8III_27_oldF8III_16_derived, null))
            { _newF8III_27_oldF8III_16_derived = CreateDescString(
              _ID_newF8III_27_oldF8III_16_derived, _CL_newF8III_27_oldF8III_16_derived, "newF8III_27_oldF8III_16_derived", 10); }
            return (_newF8III_27_oldF8III_16_derived);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_28_oldF8III_17
        {
          get
          {
            if (object.Equals(_newF8III_28_oldF8III_17, null))
            { _newF8III_28_oldF8III_17 = CreateDescString(
              _ID_newF8III_28_oldF8III_17, _CL_newF8III_28_oldF8III_17, "newF8III_28_oldF8III_17", 1); }
            return (_newF8III_28_oldF8III_17);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newF8III_29_oldF8III_18
        {
          get
          {
            if (object.Equals(_newF8III_29_oldF8III_18, null))
            { _newF8III_29_oldF8III_18 = CreateDescString(
              _ID_newF8III_29_oldF8III_18, _CL_newF8III_29_oldF8III_18, "newF8III_29_oldF8III_18", 2); }
            return (_newF8III_29_oldF8III_18);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newUnuseddd_oldF8III_04
        {
          get
          {
            // The newUnuseddd_ columns keep ids from the 20300 range (20305, 20317, 20321). They
            // carry [ColumnDescriptor] and follow the same lazy pattern as every other column.
            if (object.Equals(_newUnuseddd_oldF8III_04, null))
            { _newUnuseddd_oldF8III_04 = CreateDescString(
              _ID_newUnuseddd_oldF8III_04, _CL_newUnuseddd_oldF8III_04, "newUnuseddd_oldF8III_04", 90); }
            return (_newUnuseddd_oldF8III_04);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newUnuseddd_oldF8III_16
        {
          get
          {
            if (object.Equals(_newUnuseddd_oldF8III_16, null))
            { _newUnuseddd_oldF8III_16 = CreateDescString(
              _ID_newUnuseddd_oldF8III_16, _CL_newUnuseddd_oldF8III_16, "newUnuseddd_oldF8III_16", 38); }
            return (_newUnuseddd_oldF8III_16);
          }
        }

        [ColumnDescriptor]
        public ExtCore_DescString newUnuseddd_oldF8III_20
        {
          get
          {
            if (object.Equals(_newUnuseddd_oldF8III_20, null))
            { _newUnuseddd_oldF8III_20 = CreateDescString(
              _ID_newUnuseddd_oldF8III_20, _CL_newUnuseddd_oldF8III_20, "newUnuseddd_oldF8III_20", 1); }
            return (_newUnuseddd_oldF8III_20);
          }
        }

        /// <summary>
        /// Each constructor only forwards its arguments to the matching base constructor. No
        /// descriptor is built here; all of them are created lazily on first read.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form8III(TrlCore_Context context) : base(context)
        {
        }
        
        /// <summary>
        /// flgSelect goes straight to the base; DeleteRowsForReport calls this overload with true.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form8III(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        
        /// <summary>
        /// Takes an explicit ExtCore_SqlDatabase and forwards it unchanged.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form8III(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        
        /// <summary>
        /// Combines the database and flgSelect overloads, passing both on.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form8III(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


    /// <summary>
    /// Declares the single foreign key of this table. Reading F8III_RptId here also creates that
    /// descriptor, and so sets descintegerOwnerKey, if it was not built yet.
    /// </summary>
    public override void DefineConstraints()
        {
          // The target table and column are given as literals, "TB010713" and "CL010770", with
          // their meanings noted beside them. They must be kept in step with the report table's
          // own constants by hand.
          DefineConstraint_Foreign(F8III_RptId /* Ultimate Superior Table */, "TB010713" /* TrlCore_SqlTable_FEC_Report.SymbolicName */
            , "CL010770" /* TrlCore_SqlTable_FEC_Report.FEC_Report_Identity */);
        }


        /// <summary>
        /// Deletes the rows whose F8III_RptId equals intId. It builds a fresh table object, so the
        /// filter set here touches no other instance.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
          TrlCore_SqlTable_FEC_Form8III tablFEC_Form8III = new TrlCore_SqlTable_FEC_Form8III(context, true);
          // The filter goes through the F8III_RptId descriptor and the value intId, not through
          // the literal column label.
          tablFEC_Form8III.AltWhere(tablFEC_Form8III.F8III_RptId, "=", intId);
          // sqlconn comes from the caller; this method neither opens nor closes it.
          tablFEC_Form8III.SqlDelete(sqlconn);
        }


        /// <summary>
        /// Returns a pair of reflection data: the public properties, which include every
        /// [ColumnDescriptor] property, and all instance fields, public or not, which include the
        /// protected backing fields.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
          // GetProperties() with no flags returns only public members, instance and static;
          // GetFields is given explicit flags so non-public instance fields are included.
          return ((GetType().GetProperties(), GetType().GetFields(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
        }


        /// <summary>
        /// Registers no table references. The only link to the report table is the constraint made
        /// in DefineConstraints.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
          return;
        }


        /// <summary>
        /// Adds the base member Include to the column selection.
        /// </summary>
        public override void SelectAdditionalColumns()
        {
          SelectColumn(Include);
          return;
        }


        /// <summary>
        /// Builds SELECT text for one report by writing the filter as raw text: intId 42 gives
        /// strWhere "CL020301=42", and -5 gives "CL020301=-5". Assigning strWhere replaces whatever
        /// it held before on this instance.
        /// </summary>
        public string SelectRowsForReport(int intId)
        {
          strWhere = "CL020301=" + intId.ToString();
          // Order matters: the filter is set first, then SetSqlSelect runs, and only after that is
          // strSql read and returned.
          SetSqlSelect();
          return (strSql);
        }

        /// <summary>
        /// Variant that passes the report id as an ExtCore_SqlParm through Where on the F8III_RptId
        /// descriptor instead of concatenating it into the text. It returns strSql the same way,
        /// after SetSqlSelect.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
          Where(F8III_RptId, "=", sqlparmReportId);
          SetSqlSelect();
          return (strSql);
        }

        public override void SetTableInfo()  // Can be called multiple times without harm, but must be called at least once before usage.
        { TableName = "TB020299";
          TableId = 20299;
          ViewName = "viewFEC_Form8III";
          DisplayName = "FEC Form 8III";
          SymbolicName = "FECForm8III";
          TriggersSupplied = false;
          // Both mode ids go through AddIfNeeded, in line with the note that repeated calls do no
          // harm.
          ApplicationModes.AddIfNeeded(43957);//train
          ApplicationModes.AddIfNeeded(44182);//wall
          // SqlInitialize comes last, so it runs after every name, id and mode above has been
          // assigned.
          SqlInitialize();
        }

    }
}
