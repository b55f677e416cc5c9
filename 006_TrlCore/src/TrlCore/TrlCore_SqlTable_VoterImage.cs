/*
 * Describes one SQL table of voter images to the ExtCore table layer: its names, its columns and a
 * foreign-key constraint on VoterId. Each column is a descriptor property that is built on first
 * access and cached in its backing field. SetTableInfo binds the table to the primary database and
 * then calls SqlInitialize. UpdateVirtualColumns fills the derived ImageSize column row by row
 * from the Image data. The voter helpers either run a delete at once or return SQL text for
 * batching, and each sets a filter first.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Concurrent;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_VoterImage : TrlCore_SqlTable
	{
		/// <summary>
		/// Static, so one instance is shared by every object of this class and not by other table
		/// classes.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		public new TrlCore_Context context { get { return ((TrlCore_Context) base.context); } }

		/// <summary>
		/// Each column has a numeric id and a column name made as "CL" plus the id padded to six
		/// digits, so 7714 gives "CL007714".
		/// </summary>
		public const int _ID_Description = 43229;
		public const int _ID_FileName = 43230;
		public const int _ID_Image = 43231;
		public const int _ID_ImageSize = 7714;
		public const int _ID_ImageType = 43233;
		public const int _ID_Source = 43234;
		public const int _ID_Title = 43236;
		public const int _ID_URL = 43237;
		public const int _ID_VoterId = 43235;
		public const int _ID_VoterImageKey = 43232;

		public const string _CL_Description = "CL043229";
		public const string _CL_FileName = "CL043230";
		public const string _CL_Image = "CL043231";
		public const string _CL_ImageSize = "CL007714";
		public const string _CL_ImageType = "CL043233";
		public const string _CL_Source = "CL043234";
		public const string _CL_Title = "CL043236";
		public const string _CL_URL = "CL043237";
		public const string _CL_VoterId = "CL043235";
		public const string _CL_VoterImageKey = "CL043232";

		protected ExtCore_DescImage _Image;
		[ColumnDescriptor]
		public ExtCore_DescImage Image 
		{ get {
			if (_Image == null)
				_Image = CreateDescImage(_ID_Image, _CL_Image, "Image");
			return _Image;
		} }

		protected ExtCore_DescInteger _ImageSize;
		/// <summary>
		/// Marked virtual, and its Derivation is "0", so its value is computed in code by
		/// UpdateVirtualColumns.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger ImageSize 
		{ get {
			if (_ImageSize == null)
			{
				_ImageSize = CreateDescInteger(_ID_ImageSize, _CL_ImageSize, "ImageSize");
				_ImageSize.Derivation = "0";
			}
			return _ImageSize;
		} }

		/// <summary>
		/// GetData(i) loads row i into the descriptors, and SetData writes them back, so row values
		/// change in place. ImageSize is set only when both columns are selected: a 2048-long Image
		/// gives 2048, and a null Image gives 0. Rows where either column is unselected still go
		/// through SetData unchanged. An empty table does nothing.
		/// </summary>
		public void UpdateVirtualColumns()
		{
			for (int i = 0; i < dtable.Rows.Count; i++)
			{
				GetData(i);
				if (Image.Selected && ImageSize.Selected)
				{
					if (Image.Data_Actual == null)
					{ ImageSize.Data = 0; }
					else
					{ ImageSize.Data = Image.Data_Actual.Length; }
				}
				SetData();
			}
		}

		protected ExtCore_DescInteger _VoterId;
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId 
		{ get {
			if (_VoterId == null)
			{
				_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
				// The labels come from the global voter title. A title of "Member" gives
				// "MemberId" as DisplayLabel and "Member Id" as LabelLong.
				_VoterId.DisplayLabel = this.context.@global.VoterTitle + "Id";
				_VoterId.LabelLong = this.context.@global.VoterTitle + " Id";
			}
			return _VoterId;
		} }

		protected ExtCore_DescInteger _VoterImageKey;
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterImageKey 
		{ get {
			if (_VoterImageKey == null)
				_VoterImageKey = CreateDescInteger_Identity(_ID_VoterImageKey, _CL_VoterImageKey, "VoterImageKey");
			return _VoterImageKey;
		} }

		protected ExtCore_DescString _Description;
		[ColumnDescriptor]
		public ExtCore_DescString Description 
		{ get {
			// Description has a length of 64000, while the other string columns have 255.
			if (_Description == null)
				_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 64000);
			return _Description;
		} }

		protected ExtCore_DescString _FileName;
		[ColumnDescriptor]
		public ExtCore_DescString FileName 
		{ get {
			if (_FileName == null)
				_FileName = CreateDescString(_ID_FileName, _CL_FileName, "FileName", 255);
			return _FileName;
		} }

		protected ExtCore_DescString _ImageType;
		[ColumnDescriptor]
		public ExtCore_DescString ImageType 
		{ get {
			if (_ImageType == null)
				_ImageType = CreateDescString(_ID_ImageType, _CL_ImageType, "ImageType", 255);
			return _ImageType;
		} }

		protected ExtCore_DescString _Source;
		[ColumnDescriptor]
		public ExtCore_DescString Source 
		{ get {
			if (_Source == null)
				_Source = CreateDescString(_ID_Source, _CL_Source, "Source", 255);
			return _Source;
		} }

		protected ExtCore_DescString _Title;
		[ColumnDescriptor]
		public ExtCore_DescString Title 
		{ get {
			if (_Title == null)
				_Title = CreateDescString(_ID_Title, _CL_Title, "Title", 255);
			return _Title;
		} }

		protected ExtCore_DescString _URL;
		[ColumnDescriptor]
		public ExtCore_DescString URL 
		{ get {
			if (_URL == null)
				_URL = CreateDescString(_ID_URL, _CL_URL, "URL", 255);
			return _URL;
		} }

		public TrlCore_SqlTable_VoterImage(TrlCore_Context context) : 
				base(context)
		{
		}

		public TrlCore_SqlTable_VoterImage(TrlCore_Context context,
				bool flgSelect ) : 
				base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_VoterImage(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_VoterImage(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase, 
				bool flgSelect) : 
				base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Returns the public properties and the instance fields, both public and non-public, of
		/// the runtime type. The static fields are left out, so _StaticData and the const ids and
		/// names are not included.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() 
		{ return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)); }

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Sets the names, the id and the database before it calls SqlInitialize, and SqlInitialize
		/// comes last. The display name follows VoterTitle, for example "Member Image".
		/// </summary>
		public override void SetTableInfo()
		{
			this.TableName = "TB043228";
			this.TableId = 43228;
			this.ViewName = "viewContactImage";
			this.SymbolicName = "ContactImage";
			this.DisplayName = this.context.@global.VoterTitle + " Image";
			sqldatabase = this.context.@global.sqldatabasePrimary;
			this.TriggersSupplied = true;
			SqlInitialize();
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
			base.DefineConstraint_Foreign(VoterId,
				"TB005498", 
				"CL005500");
		}

		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}

		/// <summary>
		/// Builds the filter as raw text from the column name and the integer, then deletes every
		/// matching row on the given connection.
		/// </summary>
		public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn,
				int intVoterId)
		{
			strWhere = VoterId.SqlColName + "=" + intVoterId.ToString();
			SqlDelete(sqlconn);
		}

		/// <summary>
		/// Filters with a parameter instead of a literal and returns the delete SQL for a batch
		/// without running it.
		/// </summary>
		public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(VoterId, "=", sqlparmVoterId);
			return SqlDelete_Batch();
		}

		/// <summary>
		/// Returns the built select text in strSql and does not run it.
		/// </summary>
		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
		{
			Where(VoterId, "=", sqlparmVoterId);
			SetSqlSelect();
			return strSql;
		}
	}
}
