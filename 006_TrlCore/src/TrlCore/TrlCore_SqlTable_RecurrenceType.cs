/*
 * Defines a recurrence-type lookup table with an identity key, an enabled flag, a sort sequence,
 * two descriptions and a one-letter frequency code, and seeds it with eleven fixed rows. Each
 * descriptor is created on first access in its getter and cached in a protected field.
 * GetReflectionInfo returns those fields alongside the properties. Load switches identity insert
 * on, inserts every row through Load_Detail with an explicit id, and switches it off again in a
 * finally block. The class declares columns and seeds data but reads no rows back itself.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore 
	{
	[AutoUpdate]
		[SqlTable]
		public class TrlCore_SqlTable_RecurrenceType : TrlCore_SqlTable 
	  {
	  new public  TrlCore.TrlCore_Context context { get {return base.context;} } 

    /// <summary>SQL Table Meta Data</summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>SQL Table Meta Data</summary>
    public override ExtCore_SqlTableStaticData StaticData { get {return(_StaticData);} }
	      /// <summary>
	      /// These fields stay null until the matching property is first read, after which the same
	      /// descriptor is reused.
	      /// </summary>
	      protected ExtCore.ExtCore_DescBool _Enabled;
        protected ExtCore.ExtCore_DescInteger _RecurrenceTypeId;
        protected ExtCore.ExtCore_DescInteger _Sequence;
        protected ExtCore.ExtCore_DescString _DescriptionDefault;
        protected ExtCore.ExtCore_DescString _VancoFrequencyCode;
        protected ExtCore.ExtCore_DescString _WebDescription;
        /// <summary>
        /// Ids and labels pair up as "CL" plus the id zero-padded to six digits, e.g. 49233 and
        /// "CL049233". The table's own id, 49219, falls within the range of its column ids.
        /// </summary>
        public  const int _ID_DescriptionDefault = 49233;
        public  const int _ID_Enabled = 49216;
        public  const int _ID_RecurrenceTypeId = 49215;
        public  const int _ID_Sequence = 49232;
        public  const int _ID_VancoFrequencyCode = 49218;
        public  const int _ID_WebDescription = 49217;
        public  const string _CL_DescriptionDefault = "CL049233";
        public  const string _CL_Enabled = "CL049216";
        public  const string _CL_RecurrenceTypeId = "CL049215";
        public  const string _CL_Sequence = "CL049232";
        public  const string _CL_VancoFrequencyCode = "CL049218";
        public  const string _CL_WebDescription = "CL049217";
			[ColumnDescriptor]
        public ExtCore.ExtCore_DescBool Enabled 
  				  {
          get { 
              if (_Enabled == null) {
                  _Enabled = CreateDescBool(_ID_Enabled, _CL_Enabled, "Enabled", true);
                  }
              			return _Enabled;
              }      
        } 
        
				
        /// <summary>
        /// The identity key receives explicit values only in Load_Detail, while Load has identity
        /// insert switched on.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger RecurrenceTypeId 
  				  {
          get { 
              if (_RecurrenceTypeId == null) {
                  _RecurrenceTypeId = CreateDescInteger_Identity(_ID_RecurrenceTypeId, _CL_RecurrenceTypeId, "RecurrenceTypeId");
                  }
              			return _RecurrenceTypeId;
              }      
        } 
        
				
				[ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger Sequence 
  				  {
          get { 
              if (_Sequence == null) {
                  _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence", true);
                  }
              			return _Sequence;
              }      
        } 
        
				
				[ColumnDescriptor]
        public ExtCore.ExtCore_DescString DescriptionDefault 
  				  {
          get { 
              if (_DescriptionDefault == null) {
                  _DescriptionDefault = CreateDescString(_ID_DescriptionDefault, _CL_DescriptionDefault, "DescriptionDefault", 255);
                  }
              			return _DescriptionDefault;
              }      
        } 
        
				
				[ColumnDescriptor]
        public ExtCore.ExtCore_DescString VancoFrequencyCode 
  				  {
          get { 
              if (_VancoFrequencyCode == null) {
                  // The size argument is 1, which matches the single-letter codes that Load passes
                  // in.
                  _VancoFrequencyCode = CreateDescString(_ID_VancoFrequencyCode, _CL_VancoFrequencyCode, "VancoFrequencyCode", 1);
                  }
              			return _VancoFrequencyCode;
              }      
        } 
        
				
				[ColumnDescriptor]
        public ExtCore.ExtCore_DescString WebDescription 
  				  {
          get { 
              if (_WebDescription == null) {
                  _WebDescription = CreateDescString(_ID_WebDescription, _CL_WebDescription, "WebDescription", 255, true);
                  // EntityName is set only when the descriptor is first built, and it stays on the
                  // cached object after that.
                  _WebDescription.EntityName = "Description";
                  }
              			return _WebDescription;
              }      
        } 
        
				
        /// <summary>Constructor</summary>
        public TrlCore_SqlTable_RecurrenceType(TrlCore_Context context) : base(context) {
          }
        
        /// <summary>Constructor, optionally initialize SQL Select SQL,cols</summary>
        public TrlCore_SqlTable_RecurrenceType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }
        
        /// <summary>Constructor point to existing sql database</summary>
        public TrlCore_SqlTable_RecurrenceType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }
        
        /// <summary>Constructor point to existing sql database</summary>
        public TrlCore_SqlTable_RecurrenceType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }
        
        /// <summary>Try to correct errors after customized load, delete attempts</summary>
        public override void Correct(ExtCore_SqlConn sqlconn) {
        }
    
        /// <summary>Create descriptors</summary>
        public override void CreateDescriptors() {
          }

        /// <summary>Define Constraints</summary>
        public override void DefineConstraints() {
            }

		///<summary>Automatic Update Use Reflection Load Descriptor Information (SetTableInfo needs to be the first statement)</summary>
		[AutoUpdate]
			protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() 
	  		{
		      // Only instance fields are requested, so the protected descriptor fields are
		      // returned but the static const ids and labels are left out.
		      return 
		      (
			        GetType().GetProperties(),
			        GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
			     );
		  	}
	
        /// <summary>Load static and constant data into SQL Table</summary>
        public override void Load(ExtCore_SqlConn sqlconn) {
        //--------------------------------------------------------------------
            SetIdentityInsert(sqlconn, true);
	          try {
	                // Every frequency except one-time appears twice: a plain row and a "/
	                // Recurring" row. The pair shares the web description and frequency code but
	                // differs in id, default description and sequence. Sequence rises by 100, from
	                // 100 to 1100, in listing order, while the ids do not; e.g. 49230 has sequence
	                // 300. Only "One Time Only" (49225) and "Monthly / Recurring" (49228) are
	                // loaded enabled.
	                Load_Detail(sqlconn, 49225, "One Time Only", "Single", 100, true, "O");
	                Load_Detail(sqlconn, 49220, "Weekly", "Weekly", 200, false, "W");
	                Load_Detail(sqlconn, 49230, "Weekly", "Weekly / Recurring", 300, false, "W");
	                Load_Detail(sqlconn, 49221, "Biweekly", "Biweekly", 400, false, "B");
	                Load_Detail(sqlconn, 49227, "Biweekly", "Biweekly / Recurring", 500, false, "B");
	                Load_Detail(sqlconn, 49222, "Monthly", "Monthly", 600, false, "M");
	                Load_Detail(sqlconn, 49228, "Monthly", "Monthly / Recurring", 700, true, "M");
	                Load_Detail(sqlconn, 49223, "Quarterly", "Quarterly", 800, false, "Q");
	                Load_Detail(sqlconn, 49229, "Quarterly", "Quarterly / Recurring", 900, false, "Q");
	                Load_Detail(sqlconn, 49224, "Annually", "Annually", 1000, false, "A");
	                Load_Detail(sqlconn, 49226, "Annually", "Annually / Recurring", 1100, false, "A");
	                }
	           finally {
	                // Runs even when an insert throws, so an insert failure does not leave
	                // identity insert switched on.
	                SetIdentityInsert(sqlconn, false); 
	                }
        }

        //--------------------------------------------------------------------
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intId, string strDescription, string strDescriptionDefault, int intSequence, bool flgEnabled, string strVancoFrequencyCode)
        	{
          //------------
						base.SqlInitialize();
						// After SqlInitialize, every column is assigned before SqlInsert. The
						// second Load_Detail argument goes to WebDescription and the third to
						// DescriptionDefault, so swapping them in Load would swap the stored
						// texts.
						this.RecurrenceTypeId.Data = intId;
						this.WebDescription.Text = strDescription;
						this.DescriptionDefault.Text = strDescriptionDefault;
						this.Sequence.Data = intSequence;
						this.Enabled.Data = flgEnabled;
						this.VancoFrequencyCode.Text = strVancoFrequencyCode;
						base.SqlInsert(sqlconn);
          	}        		
        

        /// <summary>Register Reference tables for Implied Referential Integrity</summary>
        [AutoUpdate]
        public override void RegisterTableReferences() {
		}

        /// <summary>Set Table Specific Information</summary>
        public override void SetTableInfo() {
            // TableName is "TB" plus TableId zero-padded to six digits, the same scheme the column
            // labels use with "CL".
            TableName = "TB049219";
            TableId = 49219;
            ViewName = "viewRecurrenceType";
            SymbolicName = "RecurrenceType";
            DisplayName = "Recurrence Type";
       	    TriggersSupplied = true;
        	//-------------------------------
			SqlInitialize();
	
        }
	}
}
