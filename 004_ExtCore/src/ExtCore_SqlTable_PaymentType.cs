/*
 * Defines the payment-type SQL table: its metadata, three lazily created column descriptors
 * (identity key, description, category) and a seed routine that writes six fixed rows. Load turns
 * identity insert on, calls Load_Detail once per row, and turns it off again in a finally block.
 * Load_Detail normally reuses this instance to insert each row. When Correcting is true, it
 * instead works through a fresh instance that reads the id first and inserts only when that read
 * returns non-zero.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
#pragma warning disable 0169
namespace ExtCore {
	[Copyright ("Copyright (c) Northwind Data Co.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class ExtCore_SqlTable_PaymentType : ExtCore_SqlTable {
		/// <summary>
		/// Each descriptor field stays null until its property getter first runs, so code should
		/// read the properties rather than these fields.
		/// </summary>
		protected ExtCore_DescInteger _Category;
		protected ExtCore_DescInteger _PaymentTypeId;
		protected ExtCore_DescString _Description;
		/// <summary>
		/// Each _ID_ number and _CL_ label pair is passed to the matching Create call together with
		/// the column name.
		/// </summary>
		public const int _ID_Category = 49516;
		public const int _ID_Description = 49515;
		public const int _ID_PaymentTypeId = 49514;
		public const string _CL_Category = "CL049516";
		public const string _CL_Description = "CL049515";
		public const string _CL_PaymentTypeId = "CL049514";
		new public ExtCore_Context context { get { return base.context; } }
		/// <summary>
		/// Static, so every instance of this table class shares one static-data object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		[ColumnDescriptor]
		public ExtCore_DescInteger Category {
			get {
				// The first read creates the descriptor, and later reads return the same object.
				if (_Category == null) { _Category = CreateDescInteger (_ID_Category,_CL_Category,"Category"); }
				return _Category;
				}
			}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger PaymentTypeId {
			get {
				// Uses the identity form of the integer creator for the key column.
				if (_PaymentTypeId == null) { _PaymentTypeId = CreateDescInteger_Identity (_ID_PaymentTypeId,_CL_PaymentTypeId,"PaymentTypeId"); }
				return _PaymentTypeId;
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescString Description {
			get {
				// 255 is passed to CreateDescString along with the id, label and column name.
				if (_Description == null) { _Description = CreateDescString (_ID_Description,_CL_Description,"Description",255); }
				return _Description;
				}
			}
		/// <summary>
		/// Static, so the reference list is shared by all instances.
		/// </summary>
		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference> ();
		protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }
		public ExtCore_SqlTable_PaymentType (ExtCore_Context context) : base (context) { }
		public ExtCore_SqlTable_PaymentType (ExtCore_Context context,bool flgSelect) : base (context,flgSelect) { }
		public ExtCore_SqlTable_PaymentType (ExtCore_Context context,ExtCore_SqlDatabase sqldatabase) : base (context,sqldatabase) { }
		public ExtCore_SqlTable_PaymentType (ExtCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base (context,sqldatabase,flgSelect) { }
		/// <summary>
		/// Selects which insert path Load_Detail takes.
		/// </summary>
		public bool Correcting = false;
		public override void Correct (ExtCore_SqlConn sqlconn) { }
		public override void CreateDescriptors () { }
		public override void CreateTableExtension () {
			// Only requests an extension while _TableExtension is null, handing this table to
			// GetInstance_PaymentType.
			if (_TableExtension == null) { context.global.TableExtensions.GetInstance_PaymentType (this); }
			}
		public override void DefineConstraints () { }
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo () {
			return (
			  GetType ().GetProperties (),
			  GetType ().GetFields (BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public)
			);
		}
		/// <summary>
		/// Category values written into the Category column by the seed rows, for example VISA gets
		/// 49518.
		/// </summary>
		public const int _ID_Category_ACHCheck = 53099;
		public const int _ID_Category_CreditCard = 49518;
		public const int _ID_Category_DebitCard = 49517;
		public const int _ID_Category_PurchaseOrder = 49519;
		public override void Load (ExtCore_SqlConn sqlconn) {
			// The finally block turns identity insert off even if one of the inserts throws.
			SetIdentityInsert (sqlconn,true);
			try {
				Load_Detail (sqlconn,1,"VISA",_ID_Category_CreditCard);
				Load_Detail (sqlconn,2,"Discover",_ID_Category_CreditCard);
				Load_Detail (sqlconn,3,"American Express",_ID_Category_CreditCard);
				Load_Detail (sqlconn,4,"MasterCard",_ID_Category_CreditCard);
				Load_Detail (sqlconn,5,"Purchase Order",_ID_Category_PurchaseOrder);
				Load_Detail (sqlconn,6,"ACH Check",_ID_Category_ACHCheck);
				}
			finally {
				SetIdentityInsert (sqlconn,false);
				}
			}
		public void Load_Detail (ExtCore_SqlConn sqlconn,int intId,string strDescription,int intCategory) {
			if (Correcting) {
				// Uses a separate instance with the same database, so this instance's column
				// values are left untouched.
				ExtCore_SqlTable_PaymentType ExtCore_SqlTable_f = new ExtCore_SqlTable_PaymentType (context);
				ExtCore_SqlTable_f.sqldatabase = sqldatabase;
				ExtCore_SqlTable_f.SelectColumn (ExtCore_SqlTable_f.PaymentTypeId);
				ExtCore_SqlTable_f.SelectColumn (ExtCore_SqlTable_f.Description);
				ExtCore_SqlTable_f.SelectColumn (ExtCore_SqlTable_f.Category);
				// A zero result skips the row without inserting.
				if (ExtCore_SqlTable_f.SqlReadConditional (sqlconn,intId) == 0) { return ; }
				// Set so the explicit intId is written into the identity column.
				ExtCore_SqlTable_f.IdentityInsert = true;
				ExtCore_SqlTable_f.PaymentTypeId.Data = intId;
				ExtCore_SqlTable_f.Description.Text = strDescription;
				ExtCore_SqlTable_f.Category.Data = intCategory;
				ExtCore_SqlTable_f.SqlInsert (sqlconn);
				return ;
				}
			// Resets this instance before filling its columns, because the same object is reused
			// for every seed row.
			SqlInitialize ();
			PaymentTypeId.Data = intId;
			Description.Text = strDescription;
			Category.Data = intCategory;
			SqlInsert (sqlconn);
			}
		[AutoUpdate]
		public override void RegisterRelatedTables () { }
		[AutoUpdate]
		public override void RegisterTableReferences () { }
		[AutoUpdate]
		public override void RegisterViewModels () { }
		public override void SetTableInfo () {
			TableName = ExtCore_TableNames.PaymentType;
			TableId = 49513;
			ViewName = "viewPaymentType";
			DisplayName = "Payment Type";
			SymbolicName = "PaymentType";
			TriggersSupplied = true;
			SeedValue = 10000;
			// Runs after the metadata is assigned, so initialization sees these values.
			SqlInitialize ();
			}
		}
	}
