/*
 * Defines a receipt-type lookup table with an identity integer key and a text name, seeds it with
 * four fixed rows, and turns an id back into its name. Each column descriptor is built on first
 * access by its property getter and cached in a protected field. GetReflectionInfo returns those
 * fields together with the properties. Load runs the Load_Detail inserts in identity-insert mode
 * so the ids given in code are the ones stored.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore 
	{
	[AutoUpdate]
		[SqlTable]
		public class TrlCore_SqlTable_ReceiptType : TrlCore_SqlTable 
	  {
	  /// <summary>
	  /// Hides the inherited context member so callers of this table get the base context typed as
	  /// TrlCore_Context.
	  /// </summary>
	  new public  TrlCore.TrlCore_Context context { get {return base.context;} } 

    /// <summary>SQL Table Meta Data</summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>SQL Table Meta Data</summary>
    public override ExtCore_SqlTableStaticData StaticData { get {return(_StaticData);} }
	      protected ExtCore.ExtCore_DescInteger _ReceiptTypeId;
        protected ExtCore.ExtCore_DescString _ReceiptType;
        /// <summary>
        /// Each column's label is "CL" plus its numeric id zero-padded to six digits, e.g. 11659
        /// becomes "CL011659", so an id and its label must be changed together.
        /// </summary>
        public  const int _ID_ReceiptType = 11659;
        public  const int _ID_ReceiptTypeId = 11660;
        public  const string _CL_ReceiptType = "CL011659";
        public  const string _CL_ReceiptTypeId = "CL011660";
	
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ReceiptTypeId 
  				  {
          get { 
              // Built on first read and cached, so every later read returns the same descriptor
              // object.
              if (_ReceiptTypeId == null) {
                  _ReceiptTypeId = CreateDescInteger_Identity(_ID_ReceiptTypeId, _CL_ReceiptTypeId, "ReceiptTypeId");
                  }
              			return _ReceiptTypeId;
              }      
        } 
        
				
				[ColumnDescriptor]
        public ExtCore.ExtCore_DescString ReceiptType 
  				  {
          get { 
              if (_ReceiptType == null) {
                  _ReceiptType = CreateDescString(_ID_ReceiptType, _CL_ReceiptType, "ReceiptType", 30);
                  }
              			return _ReceiptType;
              }      
        } 
        
				
        /// <summary>Constructor</summary>
        public TrlCore_SqlTable_ReceiptType(TrlCore_Context context) : base(context) {
          }
        
        /// <summary>Constructor, optionally initialize SQL Select SQL,cols</summary>
        public TrlCore_SqlTable_ReceiptType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }
        
        /// <summary>Constructor point to existing sql database</summary>
        public TrlCore_SqlTable_ReceiptType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }
        
        /// <summary>Constructor point to existing sql database</summary>
        public TrlCore_SqlTable_ReceiptType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }
        
        /// <summary>Try to correct errors after customized load, delete attempts</summary>
        public override void Correct(ExtCore_SqlConn sqlconn) {
          }

        /// <summary>Create descriptors</summary>
        public override void CreateDescriptors() {
          }

        /// <summary>Instance method</summary>
        public string GetReceiptTypeText(int intReceiptId)
        	{
          // The whole table is reloaded on every call and scanned row by row, with GetData(s)
          // called before row s is read through the descriptors. The first matching id returns its
          // text. An id with no row, e.g. 5 against the seeded 1 to 4, gives an empty string, not
          // null.
          base.SqlLoad(null);
          for (int s = 0; s < dtable.Rows.Count; s++) {
          		GetData(s);
              if (ReceiptTypeId.Data == intReceiptId) {
              		return(ReceiptType.Text);
              		}
            	}
          return ("");
        	}
	        
	        		

		///<summary>Automatic Update Use Reflection Load Descriptor Information (SetTableInfo needs to be the first statement)</summary>
		[AutoUpdate]
			protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() 
	  		{
		      // The flags ask for instance fields only, so the protected backing fields are
		      // included but the const ids and labels are not, since consts are static.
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
	          // The finally switches identity insert off even when an insert throws.
	          try {                
	        		Load_Detail(sqlconn, 1, "Interest/Dividend");
	        		Load_Detail(sqlconn, 2, "Proceeds Sale/Lease");
	        		Load_Detail(sqlconn, 3, "Other");
	        		Load_Detail(sqlconn, 4, "Refund/Rebate");
	        		}
	          finally {
	          		SetIdentityInsert(sqlconn, false); 
	          		}
        }

        //--------------------------------------------------------------------
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intId, string strName)
        	{
          	//------------
						base.SqlInitialize();
						// SqlInitialize runs before both columns are set. The insert then writes
						// an explicit value into the identity column, which relies on Load having
						// switched identity insert on.
						this.ReceiptTypeId.Data = intId;
						this.ReceiptType.Text = strName;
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
            TableName = "TB011658";
        	TableId = 11658;
        	ViewName = "viewReceiptType";
        	DisplayName = "Receipt Type";
        	SymbolicName = "ReceiptType";
       	    TriggersSupplied = true;
        	//-------------------------------
	        SqlInitialize();
        }
	}
}
