/*
 * Maps an external Contribution table held in its own database, apart from the numbered tables.
 * Its ten columns are public string fields, not lazily created descriptor properties, and neither
 * CreateDescriptors nor any other code here assigns them. GetReflectionInfo reports these public
 * fields along with the properties.
 */
namespace TrlCore
{
    using System;
    using System.Data.SqlClient;
    using System.Reflection;
    using ExtCore;

    
    

    
    
    /* TrlCore_SqlTable_FecContribution -- Changes will be lost after code regeneration. 
   
    
    */    
    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FecContribution : TrlCore_SqlTable
    {
        // fields //
        public ExtCore_DescString Amount = null;
        /// <summary>
        /// Every column, including Amount and Date, is declared as a string descriptor.
        /// </summary>
        public ExtCore_DescString Attributes = null;
        public ExtCore_DescString City = null;
        public ExtCore_DescString CommitteeId = null;
        public ExtCore_DescString Date = null;
        public ExtCore_DescString Employer = null;
        public ExtCore_DescString Name = null;
        public ExtCore_DescString RecordNumber = null;
        public ExtCore_DescString State = null;
        public ExtCore_DescString ZipCode = null;

        // class constants //
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// The label constants here are plain column names instead of CL-prefixed labels.
        /// CommitteeId maps to "CommitteeID".
        /// </summary>
        public const int _ID_Amount = 7704;
        public const string _CL_Amount = "Amount";
        public const int _ID_Attributes = 7702;
        public const string _CL_Attributes = "Attributes";
        public const int _ID_City = 7712;
        public const string _CL_City = "City";
        public const int _ID_CommitteeId = 7720;
        public const string _CL_CommitteeId = "CommitteeID";
        public const int _ID_Date = 7707;
        public const string _CL_Date = "Date";
        public const int _ID_Employer = 7709;
        public const string _CL_Employer = "Employer";
        public const int _ID_Name = 7705;
        public const string _CL_Name = "Name";
        public const int _ID_RecordNumber = 7706;
        public const string _CL_RecordNumber = "RecordNumber";
        public const int _ID_State = 7719;
        public const string _CL_State = "State";
        public const int _ID_ZipCode = 7718;
        public const string _CL_ZipCode = "ZipCode";

        public TrlCore_Context context { get { return (TrlCore_Context)base.context;} }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /*cend*/

        // constructors //
        public TrlCore_SqlTable_FecContribution(TrlCore_Context context) : base(context)
        {}
        public TrlCore_SqlTable_FecContribution(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {}
        public TrlCore_SqlTable_FecContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}
        public TrlCore_SqlTable_FecContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {}
        public override void CreateDescriptors()
    	{
		//start
        //end 
    	}
    	[AutoUpdate]
        protected override (System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) GetReflectionInfo ()
        {
            // The returned field list includes the ten public column fields declared above.
            return (
                Properties: this.GetType().GetProperties()
            ,    Fields: this.GetType().GetFields
                ( BindingFlags.Public 
                | BindingFlags.Instance 
                | BindingFlags.NonPublic
                )
            );
        }
        public override void SetTableInfo()
        {
            this.TableName = "Contribution";
            // The table is flagged as external and given a TableId of 0. No view name is assigned.
            this.ExternalTable = true;
            this.TableId = 0; 
            this.DisplayName = "FEC Contribution";
            this.SymbolicName = "FECContribution";
            // TriggersSupplied is false for this table, unlike the other tables shown.
            this.TriggersSupplied = false;
            // Queries go to sqldatabaseFECContributions from the global context instead of the
            // table's default database.
            this.sqldatabase = this.context.global.sqldatabaseFECContributions;
            // Registers the same two application mode ids that the Fec error log table registers.
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize is called after the database and modes are set.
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
