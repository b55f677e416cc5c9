/*
 * Describes the Fec column table with seven lazily built descriptors: three integers and four
 * strings. Each property creates its descriptor on first read and keeps it for later reads.
 * SetDefaultOrder sorts rows by FecColumnNumber. SetTableInfo chooses the database before setting
 * the other table info: unless the primary database reports IsLicense as true, the table reads
 * from the license database instead.
 */
namespace TrlCore
{
    using System;
    using System.Data.SqlClient;
    using System.Reflection;
    using ExtCore;

    
    

    
    
    /* TrlCore_SqlTable_FecColumn -- Changes will be lost after code regeneration. 
   
    
    */    
    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FecColumn : TrlCore_SqlTable
    {
        // fields //
        protected ExtCore_DescInteger  _FecColumnId = null;
        /// <summary>
        /// Each backing field is followed by its own id and label constants, which its property
        /// passes to the Create* call.
        /// </summary>
        public const int _ID_FecColumnId = 57794;
        public const string _CL_FecColumnId = "CL057794";
        protected ExtCore_DescInteger  _FecColumnNumber = null;
        public const int _ID_FecColumnNumber = 57795;
        public const string _CL_FecColumnNumber = "CL057795";
        protected ExtCore_DescInteger  _FecColumnNumber2 = null;
        public const int _ID_FecColumnNumber2 = 57798;
        public const string _CL_FecColumnNumber2 = "CL057798";
        protected ExtCore_DescString   _Description = null;
        public const int _ID_Description = 57796;
        public const string _CL_Description = "CL057796";
        protected ExtCore_DescString   _LineNumber = null;
        public const int _ID_LineNumber = 57800;
        public const string _CL_LineNumber = "CL057800";
        protected ExtCore_DescString   _Value = null;
        public const int _ID_Value = 57797;
        public const string _CL_Value = "CL057797";
        protected ExtCore_DescString   _Value2 = null;
        public const int _ID_Value2 = 57799;
        public const string _CL_Value2 = "CL057799";

        // class fields //
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        // descriptor properties //

        public TrlCore_Context context { get { return (TrlCore_Context)base.context;} }
        [IdentityKey] 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecColumnId  // explicitly named //
        { 
            get
            {
                // The descriptor is created only when the field is still null, so repeated reads
                // share one object.
                if (this._FecColumnId == null)
                { 
                    this._FecColumnId = this.CreateDescInteger(_ID_FecColumnId, _CL_FecColumnId, "FecColumnId");
                } 
                return this._FecColumnId;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecColumnNumber  // explicitly named //
        { 
            get
            {
                if (this._FecColumnNumber == null)
                { 
                    this._FecColumnNumber = this.CreateDescInteger(_ID_FecColumnNumber, _CL_FecColumnNumber, "FecColumnNumber");
                } 
                return this._FecColumnNumber;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecColumnNumber2  // explicitly named //
        { 
            get
            {
                if (this._FecColumnNumber2 == null)
                { 
                    this._FecColumnNumber2 = this.CreateDescInteger(_ID_FecColumnNumber2, _CL_FecColumnNumber2, "FecColumnNumber2");
                } 
                return this._FecColumnNumber2;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString Description  // explicitly named //
        { 
            get
            {
                if (this._Description == null)
                { 
                    this._Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                } 
                return this._Description;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString LineNumber  // explicitly named //
        { 
            get
            {
                if (this._LineNumber == null)
                { 
                    this._LineNumber = this.CreateDescString(_ID_LineNumber, _CL_LineNumber, "LineNumber", 255);
                } 
                return this._LineNumber;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString Value  // explicitly named //
        { 
            get
            {
                if (this._Value == null)
                { 
                    // Value and Value2 are built with a length of 64000, far larger than the 255
                    // used for Description and LineNumber.
                    this._Value = this.CreateDescString(_ID_Value, _CL_Value, "Value", 64000);
                } 
                return this._Value;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString Value2  // explicitly named //
        { 
            get
            {
                if (this._Value2 == null)
                { 
                    this._Value2 = this.CreateDescString(_ID_Value2, _CL_Value2, "Value2", 64000);
                } 
                return this._Value2;
            }
                
        } 
        /// <summary>
        /// The static data is shared by all instances of this table type.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /*cend*/

        // constructors //
        public TrlCore_SqlTable_FecColumn(TrlCore_Context context) : base(context)
        {}
        public TrlCore_SqlTable_FecColumn(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {}
        public TrlCore_SqlTable_FecColumn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}
        public TrlCore_SqlTable_FecColumn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {}
        public override void DefineConstraints()
        {
            //start
            //end
        }
    	[AutoUpdate]
        protected override (System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) GetReflectionInfo ()
        {
            // Returns every public property and every public and non-public instance field, so the
            // protected descriptor backing fields are included.
            return (
                Properties: this.GetType().GetProperties()
            ,    Fields: this.GetType().GetFields
                ( BindingFlags.Public 
                | BindingFlags.Instance 
                | BindingFlags.NonPublic
                )
            );
        }
    	[AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        /// <summary>
        /// Rows are ordered by FecColumnNumber by default. Reading that property here also creates
        /// its descriptor if it does not exist yet.
        /// </summary>
        public override void SetDefaultOrder()
        {
            //start
            this.SetOrder(this.FecColumnNumber);
            //end
        }
        public override void SetTableInfo()
        {
            // The null-conditional makes a missing primary database count as unlicensed. For
            // example, when the primary is null, null != true holds and the table switches to
            // sqldatabaseLicense. Only a primary whose IsLicense is true keeps the current
            // database.
            if (this.context.global.sqldatabasePrimary?.IsLicense != true)
            {
                this.sqldatabase = this.context.global.sqldatabaseLicense;
            }
            // Table info is set after the database choice, and SqlInitialize is called last, once
            // everything is in place.
            this.TableName = "TB057793";
            this.TableId = 57793; 
            this.ViewName = "viewFecColumn";
           this.DisplayName = "FecColumn";
            this.SymbolicName = "FecColumn";
            this.TriggersSupplied = true;
            this.SqlInitialize();
            /*cstart*/
      //end
      }
    	//start
      //end
      
      /*cstart*/
          }
      /*cend*/
}
