using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
//
using ExtCore;

namespace TrlCore
   {
    [AutoUpdate]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_VoterAttribute : TrlCore_SqlTable
	    {
		// Table Registry

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		// By convention all regular fields within an SqlTable class are classified into public, protected or private.

		// By convention Public fields in a table class are any other SqlTable derive-from classs for which the current table serves as the owner

		// By convention Protected fields in a table class are all the field descriptors and any boolean flags for which the table is qualified

		public TrlCore_SqlTable_VoterAttributeProfile
				sqlvoterattributeprofile; // profile table

		protected ExtCore_DescBool _CanvassingScript;
		protected ExtCore_DescBool _Expanded;
		protected ExtCore_DescBool _FavorablesIndicator;
		protected ExtCore_DescBool _IsFolder;
		protected ExtCore_DescBool _ParentIsFolder;
		protected ExtCore_DescBool _SystemUse;
		protected ExtCore_DescBool _TargetAudience;
		protected ExtCore_DescBool _WebEnabled;

		// !!Petitions_Bill - Begin
		protected ExtCore_DescBool _PetitionsSigned;
		public const int _ID_PetitionsSigned = 57626;
		public const string _CL_PetitionsSigned = "CL057626";
		// !!Petitions_Bill - End

		protected ExtCore_DescInteger _AttributeId;
		protected ExtCore_DescInteger _AttributeParentId;
		protected ExtCore_DescInteger _ForeignAttributeId;
		protected ExtCore_DescInteger _UseCount;
		protected ExtCore_DescInteger _WebSequence;

		protected ExtCore_DescString _AttributeName;
		protected ExtCore_DescString _Note;
		protected ExtCore_DescString _ShortName;
		protected ExtCore_DescString _WebLabel;

		// Column Registry

		public const int _ID_AttributeId = 43300;
		public const int _ID_AttributeName = 43302;
		public const int _ID_AttributeParentId = 43828;
		public const int _ID_CanvassingScript = 48993;
		public const int _ID_Expanded = 43897;
		public const int _ID_FavorablesIndicator = 57579;
		public const int _ID_ForeignAttributeId = 49001;
		public const int _ID_IsFolder = 9223;
		public const int _ID_Note = 47889;
		public const int _ID_ParentIsFolder = 50302;
		public const int _ID_ShortName = 47888;
		public const int _ID_SystemUse = 47887;
		public const int _ID_TargetAudience = 57581;
		public const int _ID_UseCount = 49022;
		public const int _ID_WebEnabled = 47885;
		public const int _ID_WebLabel = 47886;
		public const int _ID_WebSequence = 43301;

		public const string _CL_AttributeId = "CL043300";
		public const string _CL_AttributeName = "CL043302";
		public const string _CL_AttributeParentId = "CL043828";
		public const string _CL_CanvassingScript = "CL048993";
		public const string _CL_Expanded = "CL043897";
		public const string _CL_FavorablesIndicator = "CL057579";
		public const string _CL_ForeignAttributeId = "CL049001";
		public const string _CL_IsFolder = "CL009223";
		public const string _CL_Note = "CL047889";
		public const string _CL_ParentIsFolder = "CL050302";
		public const string _CL_ShortName = "CL047888";
		public const string _CL_SystemUse = "CL047887";
		public const string _CL_TargetAudience = "CL057581";
		public const string _CL_UseCount = "CL049022";
		public const string _CL_WebEnabled = "CL047885";
		public const string _CL_WebLabel = "CL047886";
		public const string _CL_WebSequence = "CL043301";

		#region Properties

		public new TrlCore_Context context
			{
			get
				{
				return (TrlCore_Context) base.context;
				}
			}

		public override ExtCore_SqlTableStaticData StaticData
			{
			get
				{
				return _StaticData;
				}
			}

#pragma warning disable CS1591
		[ColumnDescriptor] public ExtCore_DescBool CanvassingScript
			{
			get
				{
				if (_CanvassingScript == null)
					_CanvassingScript = CreateDescBool (_ID_CanvassingScript, _CL_CanvassingScript, nameof (CanvassingScript));

				return _CanvassingScript;
				}
			}

		[VirtualColumnDescriptor] public ExtCore_DescBool Expanded
			{
			get
				{
				if (_Expanded == null)
					{
					_Expanded = CreateDescBool (_ID_Expanded, _CL_Expanded, nameof (Expanded));
					// Expanded is virtual and always reads as false from SQL.
					_Expanded.Derivation = "(0)";
					}

				return _Expanded;
				}
			}

		[ColumnDescriptor] public ExtCore_DescBool FavorablesIndicator
			{
			get
				{
				if (_FavorablesIndicator == null)
					_FavorablesIndicator = CreateDescBool (_ID_FavorablesIndicator, _CL_FavorablesIndicator, nameof (FavorablesIndicator));

				return _FavorablesIndicator;
				}
			}

		[ColumnDescriptor] public ExtCore_DescBool IsFolder
			{
			get
				{
				if (_IsFolder == null)
					_IsFolder = CreateDescBool (_ID_IsFolder, _CL_IsFolder, nameof (IsFolder));

				return _IsFolder;
				}
			}

		[ColumnDescriptor] public ExtCore_DescBool ParentIsFolder
			{
			get
				{
				if (_ParentIsFolder == null)
					_ParentIsFolder = CreateDescBool (_ID_ParentIsFolder, _CL_ParentIsFolder, nameof (ParentIsFolder));

				return _ParentIsFolder;
				}
			}

		// !!Petitions_Bill - Begin
		[ColumnDescriptor] public ExtCore_DescBool PetitionsSigned
			{
			get
				{
				if (_PetitionsSigned == null)
					_PetitionsSigned = CreateDescBool (_ID_PetitionsSigned, _CL_PetitionsSigned, nameof (PetitionsSigned));

				return _PetitionsSigned;
				}
			}
		// !!Petitions_Bill - End

		[ColumnDescriptor] public ExtCore_DescBool SystemUse
			{
			get
				{
				if (_SystemUse == null)
					_SystemUse = CreateDescBool (_ID_SystemUse, _CL_SystemUse, nameof (SystemUse));

				return _SystemUse;
				}
			}

		[ColumnDescriptor] public ExtCore_DescBool TargetAudience
			{
			get
				{
				if (_TargetAudience == null)
					_TargetAudience = CreateDescBool (_ID_TargetAudience, _CL_TargetAudience, nameof (TargetAudience));

				return _TargetAudience;
				}
			}

		[ColumnDescriptor] public ExtCore_DescBool WebEnabled
			{
			get
				{
				if (_WebEnabled == null)
					_WebEnabled = CreateDescBool (_ID_WebEnabled, _CL_WebEnabled, nameof (WebEnabled));

				return _WebEnabled;
				}
			}

		[IdentityKey][ColumnDescriptor] public ExtCore_DescInteger AttributeId
			{
			get
				{
				if (_AttributeId == null)
					_AttributeId = CreateDescInteger_Identity (_ID_AttributeId, _CL_AttributeId, nameof (AttributeId));

				return _AttributeId;
				}
			}

		[ColumnDescriptor] public ExtCore_DescInteger AttributeParentId
			{
			get
				{
				if (_AttributeParentId == null)
					{
					_AttributeParentId = CreateDescInteger (_ID_AttributeParentId, _CL_AttributeParentId, nameof (AttributeParentId), true);
					// Parent may be null; the seeded root is inserted without one.
					_AttributeParentId.NullAllowed = true;
					}

				return _AttributeParentId;
				}
			}

		[VirtualColumnDescriptor] public ExtCore_DescInteger ForeignAttributeId
			{
			get
				{
				if (_ForeignAttributeId == null)
					{
					_ForeignAttributeId = CreateDescInteger (_ID_ForeignAttributeId, _CL_ForeignAttributeId, nameof (ForeignAttributeId));
					// ForeignAttributeId is virtual and always reads as 0.
					_ForeignAttributeId.Derivation = "0";
					}

				return _ForeignAttributeId;
				}
			}

		[VirtualColumnDescriptor] public ExtCore_DescInteger UseCount
			{
			get
				{
				if (_UseCount == null)
					_UseCount = CreateDescInteger (_ID_UseCount, _CL_UseCount, nameof (UseCount), GetDerivation_UseCount);

				return _UseCount;
				}
			}

		[ColumnDescriptor] public ExtCore_DescInteger WebSequence
			{
			get
				{
				if (_WebSequence == null)
					_WebSequence = CreateDescInteger (_ID_WebSequence, _CL_WebSequence, nameof (WebSequence));

				return _WebSequence;
				}
			}

		[ColumnDescriptor] public ExtCore_DescString AttributeName
			{
			get
				{
				if (_AttributeName == null)
					_AttributeName = CreateDescString (_ID_AttributeName, _CL_AttributeName, nameof (AttributeName), 255, true, false);

				return _AttributeName;
				}
			}

		[ColumnDescriptor] public ExtCore_DescString Note
			{
			get
				{
				if (_Note == null)
					_Note = CreateDescString (_ID_Note, _CL_Note, nameof (Note), 64000);

				return _Note;
				}
			}

		[ColumnDescriptor] public ExtCore_DescString ShortName
			{
			get
				{
				if (_ShortName == null)
					{
					_ShortName = CreateDescString (_ID_ShortName, _CL_ShortName, nameof (ShortName), 255);
					_ShortName.EntityName = "TagName";
					}

				return _ShortName;
				}
			}

		[ColumnDescriptor] public ExtCore_DescString WebLabel
			{
			get
				{
				if (_WebLabel == null)
					_WebLabel = CreateDescString (_ID_WebLabel, _CL_WebLabel, nameof (WebLabel), 255);

				return _WebLabel;
				}
			}
#pragma warning restore CS1591
		#endregion

		#region Construction

		public TrlCore_SqlTable_VoterAttribute
				(
				TrlCore_Context context
				) : base (context)
			{
			}

		public TrlCore_SqlTable_VoterAttribute
				(
				TrlCore_Context context,
				bool flgSelect
				) : base (context, flgSelect)
			{
			}

		public TrlCore_SqlTable_VoterAttribute
				(
				TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase
				) : base (context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_VoterAttribute
				(
				TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase,
				bool flgSelect
				) : base (context, sqldatabase, flgSelect)
			{
			}

		#endregion

		#region Routines

		public int CheckIntegrity
					(
					out string strMessage
					)
			{
			int intLevel = 0;
			string strPath;
			return CheckIntegrity_Detail (ref intLevel, out strPath, out strMessage);
			}

		public int CheckIntegrity_Detail
					(
					ref int intLevel,
					out string strPath,
					out string strMessage
					)
			{
			strPath = "";
			strMessage = "OK";
			intLevel++;

			// The cap of 20 levels treats a parent loop and a tree deeper than 20 levels alike;
			// unlike the full-name routines this reports 1 with a message instead of throwing.
			if (intLevel > 20)
				{
				strMessage =
						"Attribute recursion error: AttributeID.Data = " + AttributeId.Data +
						", Attributename = \"" + AttributeName.Text +
						"\", AttributeParentID = " + AttributeParentId.Data;
				return 1;
				}

			if (AttributeId.Data == 1)
				{ // root TB043303 node
				strPath = @"\";
				return 0;
				}

			if (AttributeParentId.Data != 0)
				{
				// The current row is saved because FindRow moves the table onto the parent; the
				// finally puts it back even when the parent is missing or a deeper level fails.
				DataRow drow = this.drow;
				try
					{
					FindRow (AttributeParentId.Data);
					if (this.drow == null)
						throw new ExtCore_Exception ();

					// FindRow has moved to the parent, so this tests the parent and the message
					// reports the parent's id and name.
					if (IsFolder.Data == false)
						{
						strMessage =
								"Attribute is not a folder, but has children: AttributeID.Data = " + AttributeId.Data +
								", Attributename = \"" + AttributeName.Text + "\", AttributeParentID = " + AttributeParentId.Data;
						return 1;
						}

					int ret1 = CheckIntegrity_Detail (ref intLevel, out strPath, out strMessage);
					if (ret1 != 0)
						return ret1;

					// This test runs while the parent row is still current (the finally restores
					// later), so a child of the root gets "\Source" rather than "\\Source".
					if (AttributeId.Data != 1)
						strPath += @"\";
					}
				finally
					{
					GetData (drow);
					}
				}

			if (AttributeId.Data != 1)
				strPath += AttributeName.Text;

			return 0;
			}

		public override void Correct
					(
					ExtCore_SqlConn sqlconn
					)
			{
			}

		public void Correct_Detail
					(
					TrlCore_SqlTable_VoterAttribute sqlvoterattribute,
					ExtCore_SqlConn sqlconn,
					int intParentID,
					string strAttr,
					int intAttributeID,
					bool flgFolder
					)
			{
			ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc (nameof (Correct_Detail)) + " - strAttr = " + strAttr);

			// Present rows are left as they are, so this can run repeatedly; only missing ids are
			// inserted, with SystemUse set and the given fixed id.
			if (sqlvoterattribute.SqlReadConditional (sqlconn, intAttributeID) == 0)
				return; // already present

			// Not present
			sqlvoterattribute.SqlInitialize ();

			if (intParentID != 0)
				sqlvoterattribute.AttributeParentId.Data = intParentID;

			sqlvoterattribute.AttributeName.Text = strAttr;
			sqlvoterattribute.SystemUse.Data = true;
			sqlvoterattribute.IsFolder.Data = flgFolder;
			sqlvoterattribute.AttributeId.Data = intAttributeID;
			sqlvoterattribute.SqlInsert (sqlconn);
			}

		public DataView CreateDataView_Parent_Name ()
			{
			return CreateDataView ("", AttributeParentId.GridColName + "," + AttributeName.GridColName);
			}

		/// <summary>
		/// Keep this list in step with PrepareAsGeneric, which prepares the same columns.
		/// </summary>
		public override void CreateDescriptors ()
			{
			PrepareAsGenericAttributeTable (AttributeParentId, AttributeName, IsFolder, ParentIsFolder, Expanded, UseCount);
			}

		/// <summary>
		/// Returns the id of the folder named strName under intParent, creating it if needed. An
		/// existing non-folder of that name throws, since the unique (parent, name) rule leaves no
		/// room for a folder beside it.
		/// </summary>
		public static int CreateFolderIfNotFound
					(
					TrlCore_Context context,
					ExtCore_SqlConn sqlconn,
					int intParent,
					string strName
					)
			{
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new (context);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeName);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeParentId);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.IsFolder);

			if (sqlvoterattribute.ReadConditional (sqlconn, intParent, strName) == 0)
				{
				if (sqlvoterattribute.IsFolder.Data == false)
					throw new ExtCore_Exception ();

				return sqlvoterattribute.AttributeId.Data;
				}

			// Not present
			sqlvoterattribute.AttributeParentId.Data = intParent;
			sqlvoterattribute.AttributeName.Text = strName;
			sqlvoterattribute.IsFolder.Data = true;
			// The id returned is the one AttributeId holds after the insert.
			sqlvoterattribute.SqlInsert (sqlconn);
			return sqlvoterattribute.AttributeId.Data;
			}

		/// <summary>
		/// Unlike CreateFolderIfNotFound, an existing row is returned whether or not it is a
		/// folder.
		/// </summary>
		public static int CreateIfNotFound
					(
					TrlCore_Context context,
					ExtCore_SqlConn sqlconn,
					int intParent,
					string strName
					)
			{
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new (context);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeName);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeParentId);

			if (sqlvoterattribute.ReadConditional (sqlconn, intParent, strName) == 0)
				return sqlvoterattribute.AttributeId.Data;

			// Not present
			sqlvoterattribute.AttributeParentId.Data = intParent;
			sqlvoterattribute.AttributeName.Text = strName;
			sqlvoterattribute.SqlInsert (sqlconn);
			return sqlvoterattribute.AttributeId.Data;
			}

		public override void CreateTableExtension ()
			{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_VoterAttribute (this);
			}

		public override void DefineConstraints ()
			{
			// The parent must be an existing attribute of this same table, and names are unique
			// within one parent, so Read and ReadConditional by parent and name find at most one
			// row.
			DefineConstraint_Foreign (AttributeParentId, "TB043303", _CL_AttributeId);
			DefineConstraint_Unique (AttributeParentId, AttributeName);
			}

		public override void DefineIndexes ()
			{
			DefineIndex_Unique (AttributeId, IsFolder);
			}

		/// <summary>
		/// The current row must be the folder to expand. Only leaf ids (non-folders) in the whole
		/// subtree are returned; folders are descended into but not listed, and only rows already
		/// loaded in dtable are seen.
		/// </summary>
		public List<int> GetChildAttributeIDs ()
			{
			List<int> listint = new ();

			DataRow drow = this.drow;
			int intAttributeID = (int) AttributeId.Data;
			try
				{
				for (int ii = 0; ii < dtable.Rows.Count; ii++)
					{
					// Each level scans every loaded row, so the cost grows with rows times
					// folders; the recursion runs on the child folder now current, and the finally
					// restores the caller's row.
					GetData (ii);

					if ((int)AttributeParentId.Data == intAttributeID)
						{
						if ((bool) IsFolder.Data)
							{
							List<int> listintTemp = GetChildAttributeIDs ();
							listint.AddRange (listintTemp);
							}
						else
							listint.Add ((int) AttributeId.Data);
						}
					}
				}
			finally
				{
				GetData (drow);
				}

			return listint;
			}

		public List<int> GetChildAttributeIDs (int intAttributeID)
			{
			// Throws when the id is not among the loaded rows.
			FindRow (intAttributeID);

			if (drow == null)
				throw new ExtCore_Exception ();

			return GetChildAttributeIDs ();
			}

		public void GetCounts
					(
					TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment,
					ref int intCheckCount,
					ref int intCount
					)
			{
			intCheckCount = 0;
			intCount = 0;

			// Counting starts from attribute 1, which must exist, be a folder and have no parent;
			// any other shape throws before anything is counted.
			ExtCore_DataRecord datarecordTop =
					GetRecordThruDictionaryGeneric (1);

			if (datarecordTop == null)
				throw new ExtCore_Exception (" - unable to find root attribute");

			if (IsFolder.GetGenericData (datarecordTop) == false)
				throw new ExtCore_Exception ();

			if (AttributeParentId.GetGenericData (datarecordTop) != 0)
				throw new ExtCore_Exception ();

			GetCounts (sqlvoterattributeassignment, datarecordTop, ref intCheckCount, ref intCount);
			}

		/// <summary>
		/// intCount counts every non-folder below the parent at any depth; intCheckCount counts
		/// those that have a record in the assignment table. Folders themselves are never counted.
		/// </summary>
		public void GetCounts
					(
					TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment,
					ExtCore_DataRecord datarecordParent,
					ref int intCheckCount,
					ref int intCount
					)
			{
			foreach (ExtCore_DataRecord datarecord in datarecordParent.Descendants)
				{
				if (IsFolder.GetGenericData (datarecord))
					{
					GetCounts (sqlvoterattributeassignment, datarecord, ref intCheckCount, ref intCount);
					continue;
					}

				int intPersonAttributeID = AttributeId.GetGenericData (datarecord);

				if (sqlvoterattributeassignment.GetRecord_ByAttributeId (intPersonAttributeID) != null)
					intCheckCount++;

				intCount++;
				}
			}

		/// <summary>
		/// UseCount is computed in SQL as the number of TB043304 rows whose CL043305 equals this
		/// AttributeId.
		/// </summary>
		public string GetDerivation_UseCount ()
			{
			string strRelation = StringFromRelation (context, AttributeId, "=", "CL043305", false);
			return "(SELECT COUNT (*) FROM TB043304 WHERE " + strRelation + ")";
			}

		/// <summary>
		/// For example "Source [8]".
		/// </summary>
		public override string GetDescription ()
			{
			return AttributeName.Text + " [" + AttributeId.Data + "]";
			}

		public string GetFullName ()
			{
			int intLevel = 0;
			return GetFullName_Detail (ref intLevel);
			}

		/// <summary>
		/// TB043303 is a hierarchical structure, using a self-join: the column
		/// AttributeParentID holds the AttributeID of the parent element in this
		/// structure, and AttributeID is the identity key of the generic voter
		/// attribute table.
		/// </summary>
		/// <param name="intLevel"> used to detect a recursive loop in the data </param>
		/// <returns> the path of the attribute within the attribute tree </returns>
		public string GetFullName_Detail (ref int intLevel)
			{
			string strFullName = "";

			intLevel++;

			// A parent chain longer than 20 steps is taken as a loop in the data and throws rather
			// than recursing without end.
			if (intLevel > 20)
				throw new ExtCore_Exception (
						"Attribute recursion error: AttributeID.Data = " + AttributeId.Data +
						", Attributename = \"" + AttributeName.Text + "\", AttributeParentID = " + AttributeParentId.Data);

			if (AttributeId.Data == 1)
				{
				// root TB043303 node
				strFullName = @"\";
				return strFullName;
				}

			if (AttributeParentId.Data != 0)
				{
				DataRow drow = this.drow;
				FindRow (AttributeParentId.Data);
				if (this.drow == null)
					throw new ExtCore_Exception ();
				
				strFullName = GetFullName_Detail (ref intLevel);

				if (AttributeId.Data != 1)
					strFullName += @"\";

				GetData (drow);
				}

			if (AttributeId.Data != 1)
				strFullName += AttributeName.Text;
			
			return strFullName;
			}

		/// <summary>
		/// Works on the shared table of the primary database, so its current row is saved and
		/// restored for other users of it. Returns null when the id is not loaded.
		/// </summary>
		public static string GetFullName_Static (TrlCore_Context context, int intAttributeID)
			{
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute;
			DataRow datarecordSavedCurrent = sqlvoterattribute.drow;

			try
				{
				sqlvoterattribute.FindRow (intAttributeID);

				if (sqlvoterattribute.drow == null)
					return null;

				return sqlvoterattribute.GetFullName ();
				}
			finally
				{
				sqlvoterattribute.GetData (datarecordSavedCurrent);
				}
			}

		public string GetFullNameGeneric ()
			{
			int intLevel = 0;
			return GetFullNameGeneric_Detail (ref intLevel);
			}

		public string GetFullNameGeneric_Detail (ref int intLevel)
			{
			string strFullName = "";

			intLevel++;

			if (intLevel > 20)
				throw new ExtCore_Exception (
						"Attribute recursion error: AttributeID.Data = " + AttributeId.Data +
						", Attributename = \"" + AttributeName.Text + "\", AttributeParentID = " + AttributeParentId.Data);

			if (AttributeId.Data == 1)
				{
				// root TB043303 node
				strFullName = @"\";
				return strFullName;
				}

			if (AttributeParentId.Data != 0)
				{
				int intParentAttributeID = AttributeParentId.Data;

				ExtCore_DataRecord datarecordSavedCurrent = this.datarecordCurrent;
				try
					{
					ExtCore_DataRecord datarecordParent = GetRecordThruDictionaryGeneric (intParentAttributeID);

					if (datarecordParent == null)
						throw new ExtCore_Exception (string.Format ("Attribute {0} not found", intParentAttributeID));

					this.datarecordCurrent = datarecordParent;
					strFullName = GetFullNameGeneric_Detail (ref intLevel);

					// datarecordCurrent still points at the parent here, so no separator follows
					// the root's "\"; for Deceased (20, under 5) this yields "\Not ...\Deceased".
					if (AttributeId.Data != 1)
						strFullName += @"\";
					}
				finally
					{
					this.datarecordCurrent = datarecordSavedCurrent;
					}
				}

			if (AttributeId.Data != 1)
				{
				// Attribute 5 is the seeded "Not (...)" folder; any name of it longer than "Not"
				// shows as "Not ...", also in the paths of its children.
				if (AttributeId.Data == 5)
					{
					// Abbreviate Special Lists attribute name
					if (AttributeName.Text.StartsWith ("Not") == true && AttributeName.Text.Length > 3)
						strFullName += "Not ...";
					else
						strFullName += AttributeName.Text;
					}
				else
					strFullName += AttributeName.Text;
				}

			return strFullName;
			}

		/// <summary>
		/// Throws when the id is not found, and leaves the passed table positioned on that
		/// attribute afterwards.
		/// </summary>
		public static string GetFullNameGeneric_Static
					(
					TrlCore_Context context,
					TrlCore_SqlTable_VoterAttribute sqlvoterattribute,
					int intAttributeId
					)
			{
			ExtCore_DataRecord datarecordAttribute = sqlvoterattribute.GetRecordThruDictionaryGeneric (intAttributeId);

			if (datarecordAttribute == null)
				{
				throw new ExtCore_Exception (string.Format ("Attribute {0} not found", intAttributeId));
				}

			sqlvoterattribute.datarecordCurrent = datarecordAttribute;
			return sqlvoterattribute.GetFullNameGeneric ();
			}

		public override ExtCore_SqlTable GetInstance ()
			{
			return new TrlCore_SqlTable_VoterAttribute (context);
			}

		/// <summary>
		/// Gives at most the parent name and the own name without a leading separator: "Just
		/// Imported" gives "Source\Just Imported", a child of the root just its own name, the root
		/// "\".
		/// </summary>
		public string GetParentNameandName ()
			{
			string strFullName = "";

			if (AttributeId.Data == 1)
				{
				// root TB043303 node
				strFullName = @"\";
				return strFullName;
				}

			if (AttributeParentId.Data != 0)
				{
				DataRow datarecordSavedCurrent = drow;

				FindRow (AttributeParentId.Data);
				if (drow == null)
					throw new ExtCore_Exception ();

				GetData (drow);


				if (AttributeId.Data != 1)
					{
					strFullName += AttributeName.Text;
					strFullName += @"\";
					}

				GetData (datarecordSavedCurrent);
				}

			if (AttributeId.Data != 1)
				strFullName += AttributeName.Text;

			return strFullName;
			}

		/// <summary>
		/// Parent 0 and parent 1 give fixed labels; otherwise the parent's full path with its
		/// leading backslash removed, e.g. "Source" for "Just Imported".
		/// </summary>
		public string GetParentNameForPrint ()
			{
			string strFullName = "";

			if (AttributeParentId.Data == 0)
				{
				strFullName = "AttributeParentID=0";
				return strFullName;
				}

			if (AttributeParentId.Data == 1)
				{
				strFullName = "Attribute";
				return strFullName;
				}

			if (AttributeParentId.Data != 0)
				{
				strFullName = GetFullName_Static (context, AttributeParentId.Data);
				strFullName = strFullName.TrimStart ('\\');
				if (strFullName == @"\")
					strFullName = "Attribute";
				}

			return strFullName;
			}

		/// <summary> Called to increment the reference count on this object.  This should be called whenever a 
		/// new thread receives a pointer to this object that is to persist beyond the termination of the
		/// event that passes the referece.  Applies particularly to global object definitions.  </summary>
		public TrlCore_SqlTable_VoterAttribute GetReference ()
			{
			ReferenceCount++;
			return this;
			}

		[AutoUpdate]
		protected override (PropertyInfo [], FieldInfo []) GetReflectionInfo ()
			{
			Type typeThis = this.GetType ();

			(PropertyInfo [] PropertyInfoArray, FieldInfo [] FieldInfoArray) Tuple =
					(typeThis.GetProperties (),
					 typeThis.GetFields (BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
					 );

			return Tuple;
			}

		/// <summary> Veryify that the given attribute can not be deleted because it is referenced as a source attribute for contributions or signup data </summary>
		/// <param name="contextExt"> Application Context object </param>
		/// <param name="intAttributeID"> The AttributeID of the attribute folder or attribute instance being tested </param>
		/// <returns> If true, the attribute is in use and the delete is not allowed. False if there are no references to the attribute and the delete can commence </returns>
		public static bool IsAttributeInUse
					(
					ExtCore_Context contextExt,
					int intAttributeID
					)
			{
			TrlCore_Context context = contextExt as TrlCore_Context;
			TrlCore_SqlTable_WebConfig sqlWebConfig = new TrlCore_SqlTable_WebConfig (context);
			sqlWebConfig.AltWhere (sqlWebConfig.DonationAttributeFolderId1, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.DonationAttributeFolderId2, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.DonationAttributeFolderId3, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.DonationAttributeFolderId4, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.SignupGroupAttributeFolderId1, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.SignupGroupAttributeFolderId2, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.SignupGroupAttributeFolderId3, "=", intAttributeID);
			sqlWebConfig.AltWhereOr (sqlWebConfig.SignupGroupAttributeFolderId4, "=", intAttributeID);

			if (sqlWebConfig.GetCount (null) != 0)
				{
				ExtCore_Util.DisplayError (context, "This attribute folder cannot be deleted.  It is referenced in the website configuration.  See System Manager / Settings / Website Configuration in the application menu.");
				return true;
				}

			TrlCore_SqlTable_Election sqlelection = new TrlCore_SqlTable_Election (context);
			sqlelection.AltWhere (sqlelection.PollWatchVotedAttributeId, "=", intAttributeID);
			if (sqlelection.GetCount (null) != 0)
				{
				ExtCore_Util.DisplayError (context, "This attribute cannot be deleted.  It is referenced as the poll-watching-voted-attribute in an election record.");
				return true;
				}

			TrlCore_SqlTable_ListHeader sqllistheader = new TrlCore_SqlTable_ListHeader (context);
			sqllistheader.AltWhere (sqllistheader.ScriptAttributeId, "=", intAttributeID);
			if (sqllistheader.GetCount (null) != 0)
				{
				ExtCore_Util.DisplayError (context, "This attribute folder cannot be deleted.  It is referenced as a script by one or more canvassing lists.");
				return true;
				}

			TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign (context);
			sqlforeign.AltWhere (sqlforeign.AttrID_ImportedAttributes, "=", intAttributeID);
			sqlforeign.AltWhereOr (sqlforeign.AttrID_ImportedAttributesRoot, "=", intAttributeID);
			sqlforeign.AltWhereOr (sqlforeign.AttrID_ImportedContributions, "=", intAttributeID);
			sqlforeign.AltWhereOr (sqlforeign.AttrID_ImportedVoter, "=", intAttributeID);
			sqlforeign.AltWhereOr (sqlforeign.AttrID_ImportFolder, "=", intAttributeID);
			if (sqlforeign.GetCount (null) != 0)
				{
				ExtCore_Util.DisplayError (context, "This attribute folder cannot be deleted.  It is referenced by one of the shared database definition records.");
				return true;
				}

			return false;
			}

		/// <summary>
		/// Returns true if attribute merge is actually allowed
		/// </summary>
		/// <param name="intAttributeID"> Attribute ID of the attribute being checked </param>
		/// <param name="strMessage"> If the merge is not allowed, message explaining why </param>
		/// <returns> true if the attribute is not reserved for system use </returns>
		public override bool IsAttributeMergeAllowed (int intAttributeID, out string strMessage)
			{
			SelectColumn (AttributeId);
			SelectColumn (AttributeName);
			SelectColumn (SystemUse);

			SqlRead (null, intAttributeID);

			if (SystemUse.Data == true)
				{
				strMessage = @"Attribute """ + AttributeName.Text + @""" is a reserved system attribute; it cannot be deleted or merged into another attribute.";
				return false;
				}

			strMessage = null;
			return true;
			}

		/// <summary>
		/// Check to see if deletion is allowed
		/// </summary>
		public static bool IsDeletable
					(
					ExtCore_Context context,
					int intAttributeID
					)
			{
			TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new (context as TrlCore_Context);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeId);
			sqlvoterattribute.SelectColumn (sqlvoterattribute.SystemUse);

			if (sqlvoterattribute.SqlReadConditional (null, intAttributeID, true) != 0)
				return false; // not present!

			if (sqlvoterattribute.SystemUse.Data == true)
				return false; // system use

			return true;
			}

		/// <summary>
		/// List management query for a hidden attribute: an attribute is
		/// hidden from the user through its entry in the attribute profile table.
		/// </summary>
		/// <param name="datarecord"> the attribute record to check</param>
		/// <returns>true if the
		/// attribute is to be hidden silently from the user</returns>
		public override bool IsHidden (ExtCore_DataRecord datarecord)
			{
			// The owner must have attached the profile table before this is used.
			if (sqlvoterattributeprofile == null)
				throw new ExtCore_Exception ();

			int intAttributeId = AttributeId.GetGenericData (datarecord);
			ExtCore_DataRecord datarecord1;
			sqlvoterattributeprofile.Dictionary_AttributeId.TryGetValue (intAttributeId, out datarecord1);
			if (datarecord1 == null)
				return false;

			if (sqlvoterattributeprofile.AttributeId.GetGenericData (datarecord1) != intAttributeId)
				throw new ExtCore_Exception ();

			return sqlvoterattributeprofile.Hide.GetGenericData (datarecord1);
			}

		/// <summary>
		/// IsSourceParent determine if an attribute is, or lies beneath,
		/// the source attribute folder.
		/// </summary>
		/// <returns>true if indeed the source folder has been found to be a parent of the attribute</returns>
		public bool IsSourceParent ()
			{
			int intLevel = 0;
			return IsSourceParent (ref intLevel);
			}

		/// <summary>
		/// Attribute 8 is the seeded "Source" folder. True for 8 itself and anything beneath it;
		/// the walk stops at the root (1) or at a direct child of the root outside 8.
		/// </summary>
		public bool IsSourceParent (ref int intLevel)
			{
			DataRow drow;

			bool flgIsSourceParent = false;

			intLevel++;
			if (intLevel > 20)
				throw new ExtCore_Exception (
						"Attribute recursion error: AttributeID.Data = " + AttributeId.Data +
						", Attributename = \"" + AttributeName.Text + "\", AttributeParentID = " + AttributeParentId.Data);

			if (AttributeId.Data == 1)
				{
				// root of entire tree
				return false;
				}

			if (AttributeId.Data == 8)
				{
				return true;
				}

			if (AttributeParentId.Data != 0)
				{
				if (AttributeParentId.Data == 1)
					{
					// Root of section tree
					return false;
					}
				else if (AttributeParentId.Data == 8)
					{
					return true;
					}
				}

			if (AttributeParentId.Data != 0)
				{
				drow = this.drow;
				FindRow (AttributeParentId.Data);

				if (this.drow == null)
					throw new ExtCore_Exception ();

				// The parent's result decides this row's answer; the current row is put back
				// afterwards.
				flgIsSourceParent = IsSourceParent (ref intLevel);
				GetData (drow);
				}

			if (AttributeId.Data == 8)
				flgIsSourceParent = true;

			return flgIsSourceParent;
			}

		public override void Load (ExtCore_SqlConn sqlconn)
			{
			// The seeded rows carry fixed AttributeId values, so explicit identity values must be
			// allowed for the whole batch; the finally switches it back off even if an insert
			// fails.
			SetIdentityInsert (sqlconn, true);

			try
				{
				// Parents are inserted before their children (1, then 5 and 8, then their members)
				// because AttributeParentId has a foreign key to this table. A parent of 0 leaves
				// the root's parent null.
				Load_Detail (
						sqlconn,
						true,
						0,
						1,
						"Attributes");

				Load_Detail (
						sqlconn,
						true,
						1,
						5,
						"Not (special attributes to hide records without deleting)");

				Load_Detail (
						sqlconn,
						true,
						1,
						8,
						"Source");

				Load_Detail (
						sqlconn,
						false,
						5,
						20,
						"Deceased");

				Load_Detail (
						sqlconn,
						false,
						5,
						21,
						"Do Not Contact");

				Load_Detail (
						sqlconn,
						true,
						8,
						22,
						"Shared Database Import");

				Load_Detail (
						sqlconn,
						false,
						8,
						16,
						"Already Present, Did Not Import");

				Load_Detail (
						sqlconn,
						false,
						8,
						15,
						"Just Imported");

				Load_Detail (
						sqlconn,
						false,
						8,
						23,
						"Manually Entered");

				Load_Detail (
						sqlconn,
						false,
						8,
						13,
						"Website Contribution");

				Load_Detail (
						sqlconn,
						false,
						8,
						12,
						"Website Email Signup");

				Load_Detail (
						sqlconn,
						false,
						8,
						14,
						"Website Event Signup");

				Load_Detail (
						sqlconn,
						false,
						8,
						11,
						"Website Signup");
				}
			finally
				{
				SetIdentityInsert (sqlconn, false);
				}
			}

		#region Load Helper Routines

		public void Load_Detail
					(
					ExtCore_SqlConn sqlconn,
					bool flgFolder,
					int intParentID,
					int intAttributeID,
					string strName
					)
			{
			SqlInitialize ();

			IsFolder.Data = flgFolder;

			if (intParentID != 0)
				AttributeParentId.Data = intParentID;

			AttributeId.Data = intAttributeID;
			AttributeName.Text = strName;

			// Only ids 3, 31 and 32 are left open to users; every other seeded row is marked for
			// system use, which IsDeletable and IsAttributeMergeAllowed then refuse.
			switch (intAttributeID)
				{
				case 3:
				case 31:
				case 32:
				{
				SystemUse.Data = false;
				break;
				}
				default:
				{
				// all other attributes are reserved
				SystemUse.Data = true;
				}
				break;
				}

			SqlInsert (sqlconn);
			}

		#endregion

		protected override void PrepareAsGeneric ()
			{
			PrepareAsGenericAttributeTable (AttributeParentId, AttributeName, IsFolder, ParentIsFolder, Expanded, UseCount);
			}

		/// <summary>
		/// Matches on parent id and name together.
		/// </summary>
		public new int Read
					(
					ExtCore_SqlConn sqlconn,
					int intParentID,
					string strName
					)
			{
			AltWhere (AttributeParentId, "=", intParentID);
			AltWhereAnd (AttributeName, "=", strName);
			return SqlRead (sqlconn);
			}

		public new int ReadConditional
					(
					ExtCore_SqlConn sqlconn,
					int intParentID,
					string strName
					)
			{
			AltWhere (AttributeParentId, "=", intParentID);
			AltWhereAnd (AttributeName, "=", strName);
			return SqlReadConditional (sqlconn);
			}

		/// <summary> Called within context_global once for each instance of every table to pick up SQL connectivity info. </summary>
		[AutoUpdate]
		public override void RegisterTableReferences ()
			{
			}

		public override void SetTableInfo ()
			{
			TableName = "TB043303";
			TableId = 43303;
			ViewName = "viewContactAttribute";

			SymbolicName = "ContactAttribute";
			// The display name follows the configured voter title.
			DisplayName = context.global.VoterTitle + " Attribute";
			EntityClassName = "ContactAttributeEntity";
			// The seeded ids are all below this seed, so rows created later by identity do not
			// collide with them.
			SeedValue = 10000;
			TriggersSupplied = true;

			SqlInitialize ();
			}

		#endregion
		}
	}
