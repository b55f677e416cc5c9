/*
 * Maps the SQL table TB019827 onto typed column descriptor objects and adds helpers that select or
 * delete rows by FM2_RptId. Each live column has an integer id constant, a column-name constant, a
 * protected backing field and a read-only property. On first read, that property's getter creates
 * the descriptor through a base-class factory and caches it; later reads return the cached
 * instance. SetTableInfo names the table and view and then calls SqlInitialize. DefineConstraints
 * links FM2_RptId to another table, and GetReflectionInfo gives the base class the properties and
 * instance fields that carry the column attributes. DeleteRowsForReport and both
 * SelectRowsForReport overloads filter on FM2_RptId, the column whose descriptor also becomes
 * descintegerOwnerKey.
 */
using ExtCore;
using System;
using System.Data;
using System.Reflection;

namespace TrlCore
{
    // ***********
    // SqlTable: FEC Form 2
    // Object Type: SqlTable
    // Area: TrlCore
    // Base Name: FEC_Form2
    // Sql Schema: dbo
    // Class Name: TrlCore_SqlTable_FEC_Form2
    // File Name: TrlCore_SqlTable_FEC_Form2.cs
    // ***********


    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form2 : TrlCore_SqlTable
    {

        // Definitions corresponding to database schema for SqlTable FEC Form 2

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// A single static descriptor object serves every instance of this class. StaticData
        /// returns this same reference from any instance, so anything held in it is shared by all
        /// instances rather than kept per object.
        /// </summary>
        private readonly static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Returns the base class's context as a TrlCore_Context so callers need no cast. It stores
        /// nothing of its own.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }



        // Columns :

        // TB019827.CL019860         0    IDENTITY              DESC(FM2_Identity) MetaColumnId: 19860 Required <<PrimaryKey>> : System.Int32 {int} 
        //
        public new const int _ID_FM2_Identity = 19860;
        /// <summary>
        /// Column names follow the id: "CL" plus the MetaColumnId padded to six digits, so 19860
        /// gives CL019860. The id constant above is declared new, which hides any inherited member
        /// of that name, so reading _ID_FM2_Identity through this class yields 19860.
        /// </summary>
        public const string _CL_FM2_Identity = "CL019860";
        /// <summary>
        /// Stays null until FM2_Identity is first read. Because it is protected, a subclass that
        /// assigns it directly skips the factory call in the getter.
        /// </summary>
        protected ExtCore_DescInteger _FM2_Identity;
        /// <summary>
        /// GetReflectionInfo returns the public properties, this one included, so these attributes
        /// are visible to whatever inspects that result. IdentityKey appears on no other property
        /// in this class.
        /// </summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger FM2_Identity
        {
            get
            {
                // This is the only column built with CreateDescInteger_Identity instead of
                // CreateDescInteger, which matches its IdentityKey attribute and its Required
                // primary-key entry in the column listing.
                return (this._FM2_Identity == null)
                    ? this._FM2_Identity = this.CreateDescInteger_Identity(_ID_FM2_Identity, _CL_FM2_Identity, "FM2_Identity")
                    : this._FM2_Identity;
            }
        }

        // TB019827.CL019861         1          <<FKEYONLY>>     DESC(FM2_RptId) MetaColumnId: 19861 : System.Int32 {int} <<FModRptSmry(FM2_RptId)>>
        //
        public new const int _ID_FM2_RptId = 19861;
        /// <summary>
        /// Holds CL019861, the same text that SelectRowsForReport(int) writes as a literal.
        /// Renaming the column means updating both places, or the string-built query will name a
        /// different column from the descriptor-based one.
        /// </summary>
        public const string _CL_FM2_RptId = "CL019861";
        /// <summary>
        /// Unlike the other backing fields, the first descriptor stored here is also copied into
        /// the base field descintegerOwnerKey by the getter below.
        /// </summary>
        protected ExtCore_DescInteger _FM2_RptId;
        [ColumnDescriptor]
        public ExtCore_DescInteger FM2_RptId
        {
            get
            {
                // Chained assignment: on the first read, the new descriptor goes into both
                // _FM2_RptId and descintegerOwnerKey, so the two refer to the same object. Later
                // reads take the cached branch and leave descintegerOwnerKey alone. This getter
                // therefore sets descintegerOwnerKey only once FM2_RptId has been read, and
                // DefineConstraints does that read.
                return (this._FM2_RptId == null)
                    ? this.descintegerOwnerKey = this._FM2_RptId = this.CreateDescInteger(_ID_FM2_RptId, _CL_FM2_RptId, "FM2_RptId")
                    : this._FM2_RptId;
            }
        }

        // TB019827.CL019830          2                       DESC(v6_2_FM2_unu_Old_FM2_03) *Retired* MetaColumnId: 19830 Column Deleted VarChar(4) {string}
        [RetiredColumnDescriptor(19830, "CL019830")]
        private readonly ExtCore_DescString v6_2_FM2_unu_Old_FM2_03;
        /// <summary>
        /// The retired column keeps id and name constants that match the values in the
        /// RetiredColumnDescriptor attribute on the field above. That private field has no property
        /// and nothing here assigns it, but GetReflectionInfo asks for non-public instance fields,
        /// so the field and its attribute still appear in that result.
        /// </summary>
        public const int _ID_v6_2_FM2_unu_Old_FM2_03 = 19830;
        public const string _CL_v6_2_FM2_unu_Old_FM2_03 = "CL019830";

        // TB019827.CL009948         3                       DESC(SignaturePrefix) MetaColumnId: 9948 VarChar(10) {string} 
        //
        public const int _ID_SignaturePrefix = 9948;
        /// <summary>
        /// The four-digit id 9948 is padded the same way as the five-digit ids, giving CL009948,
        /// not CL9948.
        /// </summary>
        public const string _CL_SignaturePrefix = "CL009948";
        protected ExtCore_DescString _SignaturePrefix;
        [ColumnDescriptor]
        public ExtCore_DescString SignaturePrefix
        {
            get
            {
                // The final argument, 10, is the length handed to the descriptor and matches the
                // VarChar(10) listed above. The length lives only in this call, so a change to the
                // column's declared width must be copied here by hand.
                return (this._SignaturePrefix == null)
                    ? this._SignaturePrefix = this.CreateDescString(_ID_SignaturePrefix, _CL_SignaturePrefix, "SignaturePrefix", 10)
                    : this._SignaturePrefix;
            }
        }

        // TB019827.CL009950         4                       DESC(SignatureMiddleName) MetaColumnId: 9950 VarChar(20) {string} 
        //
        public const int _ID_SignatureMiddleName = 9950;
        public const string _CL_SignatureMiddleName = "CL009950";
        protected ExtCore_DescString _SignatureMiddleName;
        [ColumnDescriptor]
        public ExtCore_DescString SignatureMiddleName
        {
            get
            {
                // The signer, candidate and vice-president name groups all use the same widths: 10
                // for prefix and suffix, 20 for first and middle name, 30 for last name.
                return (this._SignatureMiddleName == null)
                    ? this._SignatureMiddleName = this.CreateDescString(_ID_SignatureMiddleName, _CL_SignatureMiddleName, "SignatureMiddleName", 20)
                    : this._SignatureMiddleName;
            }
        }

        // TB019827.CL009951         5                       DESC(SignatureFirstName) MetaColumnId: 9951 VarChar(20) {string} 
        //
        public const int _ID_SignatureFirstName = 9951;
        public const string _CL_SignatureFirstName = "CL009951";
        protected ExtCore_DescString _SignatureFirstName;
        [ColumnDescriptor]
        public ExtCore_DescString SignatureFirstName
        {
            get
            {
                return (this._SignatureFirstName == null)
                    ? this._SignatureFirstName = this.CreateDescString(_ID_SignatureFirstName, _CL_SignatureFirstName, "SignatureFirstName", 20)
                    : this._SignatureFirstName;
            }
        }

        // TB019827.CL009952         6                       DESC(SignatureSuffix) MetaColumnId: 9952 VarChar(10) {string} 
        //
        public const int _ID_SignatureSuffix = 9952;
        public const string _CL_SignatureSuffix = "CL009952";
        protected ExtCore_DescString _SignatureSuffix;
        [ColumnDescriptor]
        public ExtCore_DescString SignatureSuffix
        {
            get
            {
                return (this._SignatureSuffix == null)
                    ? this._SignatureSuffix = this.CreateDescString(_ID_SignatureSuffix, _CL_SignatureSuffix, "SignatureSuffix", 10)
                    : this._SignatureSuffix;
            }
        }


        // TB019827.CL019828         7                       DESC(FormType) MetaColumnId: 19828 VarChar(4) {string} 
        //
        public const int _ID_FormType = 19828;
        public const string _CL_FormType = "CL019828";
        protected ExtCore_DescString _FormType;
        [ColumnDescriptor]
        public ExtCore_DescString FormType
        {
            get
            {
                // Length 4 matches FormType's VarChar(4). A value longer than this exceeds the
                // column's declared width.
                return (this._FormType == null)
                    ? this._FormType = this.CreateDescString(_ID_FormType, _CL_FormType, "FormType", 4)
                    : this._FormType;
            }
        }

        // TB019827.CL019829         8                       DESC(CandidateFecNumber) MetaColumnId: 19829 VarChar(9) {string} 
        //
        public const int _ID_CandidateFecNumber = 19829;
        public const string _CL_CandidateFecNumber = "CL019829";
        protected ExtCore_DescString _CandidateFecNumber;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateFecNumber
        {
            get
            {
                // Three columns, CandidateFecNumber, CommitteeFecNumber and
                // AuthCommitteeFecNumber, each get length 9 from their own separate call, so
                // changing the width of one does not change the others.
                return (this._CandidateFecNumber == null)
                    ? this._CandidateFecNumber = this.CreateDescString(_ID_CandidateFecNumber, _CL_CandidateFecNumber, "CandidateFecNumber", 9)
                    : this._CandidateFecNumber;
            }
        }

        // TB019827.CL044913         9                       DESC(CandidateLastName) MetaColumnId: 44913 VarChar(30) {string}
        //
        public const int _ID_CandidateLastName = 44913;
        public const string _CL_CandidateLastName = "CL044913";
        protected ExtCore_DescString _CandidateLastName;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateLastName
        {
            get
            {
                // The candidate name block begins with last name at 30 characters. Its ids run
                // consecutively from 44913 to 44917, but the properties are declared last, first,
                // middle, prefix, suffix, not in id order by role.
                return (this._CandidateLastName == null)
                    ? this._CandidateLastName = this.CreateDescString(_ID_CandidateLastName, _CL_CandidateLastName, "CandidateLastName", 30)
                    : this._CandidateLastName;
            }
        }

        // TB019827.CL044914         10                      DESC(CandidateFirstName) MetaColumnId: 44914 VarChar(20) {string}
        //
        public const int _ID_CandidateFirstName = 44914;
        public const string _CL_CandidateFirstName = "CL044914";
        protected ExtCore_DescString _CandidateFirstName;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateFirstName
        {
            get
            {
                return (this._CandidateFirstName == null)
                    ? this._CandidateFirstName = this.CreateDescString(_ID_CandidateFirstName, _CL_CandidateFirstName, "CandidateFirstName", 20)
                    : this._CandidateFirstName;
            }
        }

        // TB019827.CL044915         11                      DESC(CandidateMiddleName) MetaColumnId: 44915 VarChar(20) {string}
        //
        public const int _ID_CandidateMiddleName = 44915;
        public const string _CL_CandidateMiddleName = "CL044915";
        protected ExtCore_DescString _CandidateMiddleName;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateMiddleName
        {
            get
            {
                return (this._CandidateMiddleName == null)
                    ? this._CandidateMiddleName = this.CreateDescString(_ID_CandidateMiddleName, _CL_CandidateMiddleName, "CandidateMiddleName", 20)
                    : this._CandidateMiddleName;
            }
        }

        // TB019827.CL044916         12                      DESC(CandidatePrefix) MetaColumnId: 44916 VarChar(10) {string}
        //
        public const int _ID_CandidatePrefix = 44916;
        public const string _CL_CandidatePrefix = "CL044916";
        protected ExtCore_DescString _CandidatePrefix;
        [ColumnDescriptor]
        public ExtCore_DescString CandidatePrefix
        {
            get
            {
                return (this._CandidatePrefix == null)
                    ? this._CandidatePrefix = this.CreateDescString(_ID_CandidatePrefix, _CL_CandidatePrefix, "CandidatePrefix", 10)
                    : this._CandidatePrefix;
            }
        }

        // TB019827.CL044917         13                      DESC(CandidateSuffix) MetaColumnId: 44917 VarChar(10) {string}
        //
        public const int _ID_CandidateSuffix = 44917;
        public const string _CL_CandidateSuffix = "CL044917";
        protected ExtCore_DescString _CandidateSuffix;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateSuffix
        {
            get
            {
                return (this._CandidateSuffix == null)
                    ? this._CandidateSuffix = this.CreateDescString(_ID_CandidateSuffix, _CL_CandidateSuffix, "CandidateSuffix", 10)
                    : this._CandidateSuffix;
            }
        }

        // TB019827.CL053460         14                      DESC(VicePresidentLastName) MetaColumnId: 53460 VarChar(30) {string} 
        //
        public const int _ID_VicePresidentLastName = 53460;
        public const string _CL_VicePresidentLastName = "CL053460";
        protected ExtCore_DescString _VicePresidentLastName;
        [ColumnDescriptor]
        public ExtCore_DescString VicePresidentLastName
        {
            get
            {
                // The vice-president block repeats the candidate widths in the same order: last
                // 30, first 20, middle 20, prefix 10, suffix 10. Its ids run from 53460 to 53464.
                return (this._VicePresidentLastName == null)
                    ? this._VicePresidentLastName = this.CreateDescString(_ID_VicePresidentLastName, _CL_VicePresidentLastName, "VicePresidentLastName", 30)
                    : this._VicePresidentLastName;
            }
        }

        // TB019827.CL053461         15                      DESC(VicePresidentFirstName) MetaColumnId: 53461 VarChar(20) {string} 
        //
        public const int _ID_VicePresidentFirstName = 53461;
        public const string _CL_VicePresidentFirstName = "CL053461";
        protected ExtCore_DescString _VicePresidentFirstName;
        [ColumnDescriptor]
        public ExtCore_DescString VicePresidentFirstName
        {
            get
            {
                return (this._VicePresidentFirstName == null)
                    ? this._VicePresidentFirstName = this.CreateDescString(_ID_VicePresidentFirstName, _CL_VicePresidentFirstName, "VicePresidentFirstName", 20)
                    : this._VicePresidentFirstName;
            }
        }

        // TB019827.CL053462         16                      DESC(VicePresidentMiddleName) MetaColumnId: 53462 VarChar(20) {string} 
        //
        public const int _ID_VicePresidentMiddleName = 53462;
        public const string _CL_VicePresidentMiddleName = "CL053462";
        protected ExtCore_DescString _VicePresidentMiddleName;
        [ColumnDescriptor]
        public ExtCore_DescString VicePresidentMiddleName
        {
            get
            {
                return (this._VicePresidentMiddleName == null)
                    ? this._VicePresidentMiddleName = this.CreateDescString(_ID_VicePresidentMiddleName, _CL_VicePresidentMiddleName, "VicePresidentMiddleName", 20)
                    : this._VicePresidentMiddleName;
            }
        }

        // TB019827.CL053463         17                      DESC(VicePresidentPrefix) MetaColumnId: 53463 VarChar(10) {string} 
        //
        public const int _ID_VicePresidentPrefix = 53463;
        public const string _CL_VicePresidentPrefix = "CL053463";
        protected ExtCore_DescString _VicePresidentPrefix;
        [ColumnDescriptor]
        public ExtCore_DescString VicePresidentPrefix
        {
            get
            {
                return (this._VicePresidentPrefix == null)
                    ? this._VicePresidentPrefix = this.CreateDescString(_ID_VicePresidentPrefix, _CL_VicePresidentPrefix, "VicePresidentPrefix", 10)
                    : this._VicePresidentPrefix;
            }
        }

        // TB019827.CL053464         18                      DESC(VicePresidentSuffix) MetaColumnId: 53464 VarChar(10) {string} 
        //
        public const int _ID_VicePresidentSuffix = 53464;
        public const string _CL_VicePresidentSuffix = "CL053464";
        protected ExtCore_DescString _VicePresidentSuffix;
        [ColumnDescriptor]
        public ExtCore_DescString VicePresidentSuffix
        {
            get
            {
                return (this._VicePresidentSuffix == null)
                    ? this._VicePresidentSuffix = this.CreateDescString(_ID_VicePresidentSuffix, _CL_VicePresidentSuffix, "VicePresidentSuffix", 10)
                    : this._VicePresidentSuffix;
            }
        }

        // TB019827.CL044918         19                      DESC(AddressChanged) MetaColumnId: 44918 VarChar(1) {string}
        //
        public const int _ID_AddressChanged = 44918;
        public const string _CL_AddressChanged = "CL044918";
        protected ExtCore_DescString _AddressChanged;
        [ColumnDescriptor]
        public ExtCore_DescString AddressChanged
        {
            get
            {
                // A single-character column created with length 1, as CandidateOffice is further
                // down.
                return (this._AddressChanged == null)
                    ? this._AddressChanged = this.CreateDescString(_ID_AddressChanged, _CL_AddressChanged, "AddressChanged", 1)
                    : this._AddressChanged;
            }
        }

        // TB019827.CL019831         20                      DESC(CandidateStreet1) MetaColumnId: 19831 VarChar(43) {string} 
        //
        public const int _ID_CandidateStreet1 = 19831;
        public const string _CL_CandidateStreet1 = "CL019831";
        protected ExtCore_DescString _CandidateStreet1;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateStreet1
        {
            get
            {
                // Candidate street line one takes 43 characters, while CandidateStreet2 and all
                // four committee street columns take 34. Each length is passed separately, so the
                // street widths can't be assumed equal.
                return (this._CandidateStreet1 == null)
                    ? this._CandidateStreet1 = this.CreateDescString(_ID_CandidateStreet1, _CL_CandidateStreet1, "CandidateStreet1", 43)
                    : this._CandidateStreet1;
            }
        }

        // TB019827.CL019832         21                      DESC(CandidateStreet2) MetaColumnId: 19832 VarChar(34) {string} 
        //
        public const int _ID_CandidateStreet2 = 19832;
        public const string _CL_CandidateStreet2 = "CL019832";
        protected ExtCore_DescString _CandidateStreet2;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateStreet2
        {
            get
            {
                // Second street line at 34 characters, the width shared with the committee street
                // columns.
                return (this._CandidateStreet2 == null)
                    ? this._CandidateStreet2 = this.CreateDescString(_ID_CandidateStreet2, _CL_CandidateStreet2, "CandidateStreet2", 34)
                    : this._CandidateStreet2;
            }
        }

        // TB019827.CL019833         22                      DESC(CandidateCity) MetaColumnId: 19833 VarChar(30) {string} 
        //
        public const int _ID_CandidateCity = 19833;
        public const string _CL_CandidateCity = "CL019833";
        protected ExtCore_DescString _CandidateCity;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateCity
        {
            get
            {
                // City columns for the candidate, committee and authorized committee are each
                // created with length 30.
                return (this._CandidateCity == null)
                    ? this._CandidateCity = this.CreateDescString(_ID_CandidateCity, _CL_CandidateCity, "CandidateCity", 30)
                    : this._CandidateCity;
            }
        }

        // TB019827.CL019834         23                      DESC(CandidateState) MetaColumnId: 19834 VarChar(2) {string} 
        //
        public const int _ID_CandidateState = 19834;
        public const string _CL_CandidateState = "CL019834";
        protected ExtCore_DescString _CandidateState;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateState
        {
            get
            {
                // A two-character column. CandidateJurisdictionState, CommitteeState and
                // AuthCommitteeState are also created with length 2.
                return (this._CandidateState == null)
                    ? this._CandidateState = this.CreateDescString(_ID_CandidateState, _CL_CandidateState, "CandidateState", 2)
                    : this._CandidateState;
            }
        }

        // TB019827.CL019838         24                      DESC(CandidateJurisdictionState) MetaColumnId: 19838 VarChar(2) {string}
        //
        public const int _ID_CandidateJurisdictionState = 19838;
        public const string _CL_CandidateJurisdictionState = "CL019838";
        protected ExtCore_DescString _CandidateJurisdictionState;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateJurisdictionState
        {
            get
            {
                // Declared after CandidateState but before CandidateZipCode even though its id,
                // 19838, is higher than the zip code's 19835. Declaration order here follows the
                // column listing, not id order.
                return (this._CandidateJurisdictionState == null)
                    ? this._CandidateJurisdictionState = this.CreateDescString(_ID_CandidateJurisdictionState, _CL_CandidateJurisdictionState, "CandidateJurisdictionState", 2)
                    : this._CandidateJurisdictionState;
            }
        }

        // TB019827.CL019835         25                      DESC(CandidateZipCode) MetaColumnId: 19835 VarChar(9) {string} 
        //
        public const int _ID_CandidateZipCode = 19835;
        public const string _CL_CandidateZipCode = "CL019835";
        protected ExtCore_DescString _CandidateZipCode;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateZipCode
        {
            get
            {
                // Zip code columns take 9 characters here and in both committee blocks, the same
                // width as the FecNumber columns.
                return (this._CandidateZipCode == null)
                    ? this._CandidateZipCode = this.CreateDescString(_ID_CandidateZipCode, _CL_CandidateZipCode, "CandidateZipCode", 9)
                    : this._CandidateZipCode;
            }
        }

        // TB019827.CL019836         26                      DESC(CandidatePartyCode) MetaColumnId: 19836 VarChar(3) {string} 
        //
        public const int _ID_CandidatePartyCode = 19836;
        public const string _CL_CandidatePartyCode = "CL019836";
        protected ExtCore_DescString _CandidatePartyCode;
        [ColumnDescriptor]
        public ExtCore_DescString CandidatePartyCode
        {
            get
            {
                // Three-character column, the only one created with length 3.
                return (this._CandidatePartyCode == null)
                    ? this._CandidatePartyCode = this.CreateDescString(_ID_CandidatePartyCode, _CL_CandidatePartyCode, "CandidatePartyCode", 3)
                    : this._CandidatePartyCode;
            }
        }

        // TB019827.CL019837         27                      DESC(CandidateOffice) MetaColumnId: 19837 VarChar(1) {string} 
        //
        public const int _ID_CandidateOffice = 19837;
        public const string _CL_CandidateOffice = "CL019837";
        protected ExtCore_DescString _CandidateOffice;
        [ColumnDescriptor]
        public ExtCore_DescString CandidateOffice
        {
            get
            {
                return (this._CandidateOffice == null)
                    ? this._CandidateOffice = this.CreateDescString(_ID_CandidateOffice, _CL_CandidateOffice, "CandidateOffice", 1)
                    : this._CandidateOffice;
            }
        }

        // TB019827.CL019839         28                      DESC(CandidateJurisdictionDistrict) MetaColumnId: 19839 : System.Int32 {int}
        //
        public const int _ID_CandidateJurisdictionDistrict = 19839;
        public const string _CL_CandidateJurisdictionDistrict = "CL019839";
        protected ExtCore_DescInteger _CandidateJurisdictionDistrict;
        [ColumnDescriptor]
        public ExtCore_DescInteger CandidateJurisdictionDistrict
        {
            get
            {
                // Integer columns take no length, so CreateDescInteger receives only the id, the
                // column name and the property name.
                return (this._CandidateJurisdictionDistrict == null)
                    ? this._CandidateJurisdictionDistrict = this.CreateDescInteger(_ID_CandidateJurisdictionDistrict, _CL_CandidateJurisdictionDistrict, "CandidateJurisdictionDistrict")
                    : this._CandidateJurisdictionDistrict;
            }
        }

        // TB019827.CL019840         29                      DESC(YearOfElection) MetaColumnId: 19840 : System.Int32 {int}
        //
        public const int _ID_YearOfElection = 19840;
        public const string _CL_YearOfElection = "CL019840";
        protected ExtCore_DescInteger _YearOfElection;
        [ColumnDescriptor]
        public ExtCore_DescInteger YearOfElection
        {
            get
            {
                // YearOfElection is another integer descriptor. No range check appears here, so
                // any Int32 value can be assigned through it.
                return (this._YearOfElection == null)
                    ? this._YearOfElection = this.CreateDescInteger(_ID_YearOfElection, _CL_YearOfElection, "YearOfElection")
                    : this._YearOfElection;
            }
        }

        // TB019827.CL019841         30                      DESC(CommitteeFecNumber) MetaColumnId: 19841 VarChar(9) {string} 
        //
        public const int _ID_CommitteeFecNumber = 19841;
        public const string _CL_CommitteeFecNumber = "CL019841";
        protected ExtCore_DescString _CommitteeFecNumber;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeFecNumber
        {
            get
            {
                // The committee block repeats the candidate pattern: a nine-character number, then
                // name, two street lines, city, state and zip.
                return (this._CommitteeFecNumber == null)
                    ? this._CommitteeFecNumber = this.CreateDescString(_ID_CommitteeFecNumber, _CL_CommitteeFecNumber, "CommitteeFecNumber", 9)
                    : this._CommitteeFecNumber;
            }
        }

        // TB019827.CL019842         31                      DESC(CommitteeName) MetaColumnId: 19842 VarChar(200) {string}
        //
        public const int _ID_CommitteeName = 19842;
        public const string _CL_CommitteeName = "CL019842";
        protected ExtCore_DescString _CommitteeName;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeName
        {
            get
            {
                // CommitteeName and AuthCommitteeName are the widest columns here, each created
                // with length 200.
                return (this._CommitteeName == null)
                    ? this._CommitteeName = this.CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200)
                    : this._CommitteeName;
            }
        }

        // TB019827.CL019843         32                      DESC(CommitteeStreet1) MetaColumnId: 19843 VarChar(34) {string} 
        //
        public const int _ID_CommitteeStreet1 = 19843;
        public const string _CL_CommitteeStreet1 = "CL019843";
        protected ExtCore_DescString _CommitteeStreet1;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeStreet1
        {
            get
            {
                return (this._CommitteeStreet1 == null)
                    ? this._CommitteeStreet1 = this.CreateDescString(_ID_CommitteeStreet1, _CL_CommitteeStreet1, "CommitteeStreet1", 34)
                    : this._CommitteeStreet1;
            }
        }

        // TB019827.CL019844         33                      DESC(CommitteeStreet2) MetaColumnId: 19844 VarChar(34) {string} 
        //
        public const int _ID_CommitteeStreet2 = 19844;
        public const string _CL_CommitteeStreet2 = "CL019844";
        protected ExtCore_DescString _CommitteeStreet2;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeStreet2
        {
            get
            {
                return (this._CommitteeStreet2 == null)
                    ? this._CommitteeStreet2 = this.CreateDescString(_ID_CommitteeStreet2, _CL_CommitteeStreet2, "CommitteeStreet2", 34)
                    : this._CommitteeStreet2;
            }
        }

        // TB019827.CL019845         34                      DESC(CommitteeCity) MetaColumnId: 19845 VarChar(30) {string} 
        //
        public const int _ID_CommitteeCity = 19845;
        public const string _CL_CommitteeCity = "CL019845";
        protected ExtCore_DescString _CommitteeCity;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeCity
        {
            get
            {
                return (this._CommitteeCity == null)
                    ? this._CommitteeCity = this.CreateDescString(_ID_CommitteeCity, _CL_CommitteeCity, "CommitteeCity", 30)
                    : this._CommitteeCity;
            }
        }

        // TB019827.CL019846         35                      DESC(CommitteeState) MetaColumnId: 19846 VarChar(2) {string} 
        //
        public const int _ID_CommitteeState = 19846;
        public const string _CL_CommitteeState = "CL019846";
        protected ExtCore_DescString _CommitteeState;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeState
        {
            get
            {
                return (this._CommitteeState == null)
                    ? this._CommitteeState = this.CreateDescString(_ID_CommitteeState, _CL_CommitteeState, "CommitteeState", 2)
                    : this._CommitteeState;
            }
        }

        // TB019827.CL019847         36                      DESC(CommitteeZipCode) MetaColumnId: 19847 VarChar(9) {string} 
        //
        public const int _ID_CommitteeZipCode = 19847;
        public const string _CL_CommitteeZipCode = "CL019847";
        protected ExtCore_DescString _CommitteeZipCode;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeZipCode
        {
            get
            {
                return (this._CommitteeZipCode == null)
                    ? this._CommitteeZipCode = this.CreateDescString(_ID_CommitteeZipCode, _CL_CommitteeZipCode, "CommitteeZipCode", 9)
                    : this._CommitteeZipCode;
            }
        }

        // TB019827.CL019848         37                      DESC(AuthCommitteeFecNumber) MetaColumnId: 19848 VarChar(9) {string}
        //
        public const int _ID_AuthCommitteeFecNumber = 19848;
        public const string _CL_AuthCommitteeFecNumber = "CL019848";
        protected ExtCore_DescString _AuthCommitteeFecNumber;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeFecNumber
        {
            get
            {
                // The authorized-committee block has the same widths as the committee block above:
                // 9, 200, 34, 34, 30, 2, 9.
                return (this._AuthCommitteeFecNumber == null)
                    ? this._AuthCommitteeFecNumber = this.CreateDescString(_ID_AuthCommitteeFecNumber, _CL_AuthCommitteeFecNumber, "AuthCommitteeFecNumber", 9)
                    : this._AuthCommitteeFecNumber;
            }
        }

        // TB019827.CL019849         38                      DESC(AuthCommitteeName) MetaColumnId: 19849 VarChar(200) {string}
        //
        public const int _ID_AuthCommitteeName = 19849;
        public const string _CL_AuthCommitteeName = "CL019849";
        protected ExtCore_DescString _AuthCommitteeName;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeName
        {
            get
            {
                return (this._AuthCommitteeName == null)
                    ? this._AuthCommitteeName = this.CreateDescString(_ID_AuthCommitteeName, _CL_AuthCommitteeName, "AuthCommitteeName", 200)
                    : this._AuthCommitteeName;
            }
        }

        // TB019827.CL019850         39                      DESC(AuthCommitteeStreet1) MetaColumnId: 19850 VarChar(34) {string} 
        //
        public const int _ID_AuthCommitteeStreet1 = 19850;
        public const string _CL_AuthCommitteeStreet1 = "CL019850";
        protected ExtCore_DescString _AuthCommitteeStreet1;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeStreet1
        {
            get
            {
                return (this._AuthCommitteeStreet1 == null)
                    ? this._AuthCommitteeStreet1 = this.CreateDescString(_ID_AuthCommitteeStreet1, _CL_AuthCommitteeStreet1, "AuthCommitteeStreet1", 34)
                    : this._AuthCommitteeStreet1;
            }
        }

        // TB019827.CL019851         40                      DESC(AuthCommitteeStreet2) MetaColumnId: 19851 VarChar(34) {string} 
        //
        public const int _ID_AuthCommitteeStreet2 = 19851;
        public const string _CL_AuthCommitteeStreet2 = "CL019851";
        protected ExtCore_DescString _AuthCommitteeStreet2;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeStreet2
        {
            get
            {
                return (this._AuthCommitteeStreet2 == null)
                    ? this._AuthCommitteeStreet2 = this.CreateDescString(_ID_AuthCommitteeStreet2, _CL_AuthCommitteeStreet2, "AuthCommitteeStreet2", 34)
                    : this._AuthCommitteeStreet2;
            }
        }

        // TB019827.CL019852         41                      DESC(AuthCommitteeCity) MetaColumnId: 19852 VarChar(30) {string} 
        //
        public const int _ID_AuthCommitteeCity = 19852;
        public const string _CL_AuthCommitteeCity = "CL019852";
        protected ExtCore_DescString _AuthCommitteeCity;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeCity
        {
            get
            {
                return (this._AuthCommitteeCity == null)
                    ? this._AuthCommitteeCity = this.CreateDescString(_ID_AuthCommitteeCity, _CL_AuthCommitteeCity, "AuthCommitteeCity", 30)
                    : this._AuthCommitteeCity;
            }
        }

        // TB019827.CL019853         42                      DESC(AuthCommitteeState) MetaColumnId: 19853 VarChar(2) {string} 
        //
        public const int _ID_AuthCommitteeState = 19853;
        public const string _CL_AuthCommitteeState = "CL019853";
        protected ExtCore_DescString _AuthCommitteeState;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeState
        {
            get
            {
                return (this._AuthCommitteeState == null)
                    ? this._AuthCommitteeState = this.CreateDescString(_ID_AuthCommitteeState, _CL_AuthCommitteeState, "AuthCommitteeState", 2)
                    : this._AuthCommitteeState;
            }
        }

        // TB019827.CL019854         43                      DESC(AuthCommitteeZipCode) MetaColumnId: 19854 VarChar(9) {string} 
        //
        public const int _ID_AuthCommitteeZipCode = 19854;
        public const string _CL_AuthCommitteeZipCode = "CL019854";
        protected ExtCore_DescString _AuthCommitteeZipCode;
        [ColumnDescriptor]
        public ExtCore_DescString AuthCommitteeZipCode
        {
            get
            {
                return (this._AuthCommitteeZipCode == null)
                    ? this._AuthCommitteeZipCode = this.CreateDescString(_ID_AuthCommitteeZipCode, _CL_AuthCommitteeZipCode, "AuthCommitteeZipCode", 9)
                    : this._AuthCommitteeZipCode;
            }
        }

        // TB019827.CL019855         44                      DESC(v6_2_FM2_unu_Old_FM2_28) *Retired* MetaColumnId: 19855 Column Deleted VarChar(1) {string}
        [RetiredColumnDescriptor(19855, "CL019855")]
        private readonly ExtCore_DescString v6_2_FM2_unu_Old_FM2_28;
        /// <summary>
        /// Another retired column with a single-character width. Its attribute on the field above
        /// repeats 19855 and CL019855, matching these constants.
        /// </summary>
        public const int _ID_v6_2_FM2_unu_Old_FM2_28 = 19855;
        public const string _CL_v6_2_FM2_unu_Old_FM2_28 = "CL019855";

        // TB019827.CL019856         45                      DESC(DateSigned) MetaColumnId: 19856 : System.Int32 {int}
        //
        public const int _ID_DateSigned = 19856;
        /// <summary>
        /// DateSigned is an Int32 column, not a date type. This class does no date conversion, so
        /// its value is whatever integer callers write to it.
        /// </summary>
        public const string _CL_DateSigned = "CL019856";
        protected ExtCore_DescInteger _DateSigned;
        [ColumnDescriptor]
        public ExtCore_DescInteger DateSigned
        {
            get
            {
                // Created like the other integer columns. Callers work with it through the cached
                // descriptor returned by this getter.
                return (this._DateSigned == null)
                    ? this._DateSigned = this.CreateDescInteger(_ID_DateSigned, _CL_DateSigned, "DateSigned")
                    : this._DateSigned;
            }
        }

        // TB019827.CL019857         46                      DESC(v6_4_unusedd_v6_2_FM2_033) *Retired* MetaColumnId: 19857 Column Deleted Real {decimal}
        [RetiredColumnDescriptor(19857, "CL019857")]
        private readonly ExtCore_DescDecimal v6_4_unusedd_v6_2_FM2_033;
        /// <summary>
        /// Two retired decimal columns are kept as ExtCore_DescDecimal fields, matching the Real
        /// type noted for them. Their id and name constants match their RetiredColumnDescriptor
        /// attributes.
        /// </summary>
        public const int _ID_v6_4_unusedd_v6_2_FM2_033 = 19857;
        public const string _CL_v6_4_unusedd_v6_2_FM2_033 = "CL019857";

        // TB019827.CL019858         47                      DESC(v6_4_unusedd_v6_2_FM2_034) *Retired* MetaColumnId: 19858 Column Deleted Real {decimal}
        [RetiredColumnDescriptor(19858, "CL019858")]
        private readonly ExtCore_DescDecimal v6_4_unusedd_v6_2_FM2_034;
        /// <summary>
        /// The second retired decimal column. Like the others, its field is private and readonly
        /// and has no property.
        /// </summary>
        public const int _ID_v6_4_unusedd_v6_2_FM2_034 = 19858;
        public const string _CL_v6_4_unusedd_v6_2_FM2_034 = "CL019858";

        // TB019827.CL019859         48                      DESC(SignatureLastName) MetaColumnId: 19859 VarChar(30) {string} 
        //
        public const int _ID_SignatureLastName = 19859;
        public const string _CL_SignatureLastName = "CL019859";
        protected ExtCore_DescString _SignatureLastName;
        [ColumnDescriptor]
        public ExtCore_DescString SignatureLastName
        {
            get
            {
                // The signer's last name is declared here, apart from the other signature columns,
                // and takes length 30 like the other last-name columns.
                return (this._SignatureLastName == null)
                    ? this._SignatureLastName = this.CreateDescString(_ID_SignatureLastName, _CL_SignatureLastName, "SignatureLastName", 30)
                    : this._SignatureLastName;
            }
        }

        // TB019827.CL019860         49                      DESC(FM2_Identity) MetaColumnId: 19860 Required <<PrimaryKey>> : System.Int32 {int} 
        //
        // Already defined.  See above.


        public TrlCore_SqlTable_FEC_Form2(TrlCore_Context context) : base(context) { }
        /// <summary>
        /// Each of the four constructors only forwards to the matching base constructor. The
        /// context is required in every one, and sqldatabase and flgSelect are passed through
        /// unchanged, so any behavior tied to them comes from the base class.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form2(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_FEC_Form2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_Form2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Builds nothing up front, because each column property creates its own descriptor on
        /// first read. Adding a column means adding the constants, field and lazy property, not
        /// code here.
        /// </summary>
        public override void CreateDescriptors() { }

        /// <summary>
        /// Reading FM2_RptId here creates its descriptor if needed, which also sets
        /// descintegerOwnerKey as a side effect. The constraint then links that column to column
        /// CL010770 of table TB010713, as the column listing notes.
        /// </summary>
        public override void DefineConstraints()
        {
            // TB019827.CL019861         50                      DESC(FM2_RptId) MetaColumnId: 19861 : System.Int32 {int} <<FModRptSmry(FM2_RptId)>>
            // Constraint: TB010713/CL010770 
            this.DefineConstraint_Foreign(this.FM2_RptId, "TB010713", "CL010770");

        }

        /// <summary>
        /// The base class calls this override and uses the result to find column attributes on this
        /// concrete type.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() with no flags returns the public properties, instance and static.
            // GetFields with these flags returns public and non-public instance fields, so private
            // retired fields and protected backing fields are included. Static fields are
            // excluded, which leaves out _StaticData and every const, because consts are static.
            // Private fields declared in base classes are not returned for this type.
            return (PropertiesFound: this.GetType().GetProperties(),
                    FieldsFound: this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// Registers nothing. The only link to another table is the foreign constraint in
        /// DefineConstraints.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Deletes, through the supplied connection, the rows whose FM2_RptId equals intId; for
        /// example, intId 42 targets rows with report id 42. Being static, it needs no existing
        /// instance, and the caller owns sqlconn and any transaction on it.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // A fresh table object is used, so the filter set below does not leak into any
            // instance the caller holds.
            var s = new TrlCore_SqlTable_FEC_Form2(context);
            s.AltWhere(s.FM2_RptId, "=", intId);
            // The delete runs with only the FM2_RptId filter in place. If nothing matches intId,
            // no rows are removed.
            s.SqlDelete(sqlconn);
        }
        /// <summary>
        /// Returns the SELECT text without running it. strWhere is assigned outright, so any
        /// condition set earlier on this instance is replaced.
        /// </summary>
        public string SelectRowsForReport(int intId)
        {
            // Builds the condition by concatenation: intId 42 gives CL019861=42 and intId -7 gives
            // CL019861=-7. Because intId is an int, no quoting is involved. The column name is a
            // literal that must stay in step with _CL_FM2_RptId.
            this.strWhere = "CL019861=" + intId.ToString();
            // SetSqlSelect runs after strWhere is set so the new condition becomes part of strSql,
            // which is returned next. Reversing these two lines would return SQL built before the
            // condition was assigned.
            this.SetSqlSelect();
            return this.strSql;
        }

        /// <summary>
        /// Same purpose as the int overload, but the report id comes from an ExtCore_SqlParm and
        /// the condition is expressed through the FM2_RptId descriptor rather than a literal column
        /// name.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            // Where is given the descriptor, so the column name comes from the descriptor instead
            // of hand-written text. Reading FM2_RptId here can also set descintegerOwnerKey if
            // this is the first read.
            this.Where(this.FM2_RptId, "=", sqlparmReportId);
            this.SetSqlSelect();
            return this.strSql;
        }

        /// <summary>
        /// Sets the table's identity and display details, then initializes. Every assignment must
        /// come before SqlInitialize, as the closing comment requires.
        /// </summary>
        public override void SetTableInfo()
        {
            // TableName follows the same padding scheme as the columns: "TB" plus TableId 19827
            // padded to six digits. The two values must be changed together.
            this.TableName = "TB019827";
            this.TableId = 19827;
            // The view name is the only name here that is not derived from the numeric id.
            this.ViewName = "viewFEC_Form2";
            this.DisplayName = "FEC Form 2";
            this.SymbolicName = "FECForm2";
            this.TriggersSupplied = false;
            // Registers two application mode ids through AddIfNeeded. Their meaning is not defined
            // in this class.
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);

            // Do last;     
            this.SqlInitialize();
        }
    }
}
