/*
 * Maps a table that stores, for each user and attribute, a flag saying whether that attribute is
 * hidden for that user. Column descriptors are created lazily and passed to the base table's
 * generic attribute-profile setup. Loaded records can be keyed by attribute id through a
 * dictionary that the caller creates. GetReference lets several holders share one instance by
 * counting the references to it.
 */
#pragma warning disable 1591, 0108

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
// Table TB053855  ContactAttributeProfile

  ///<summary>
  /// Represents a row in the voter attribute profile table.
  ///</summary> 
  [AutoUpdate, SqlTable()]
  public class TrlCore_SqlTable_VoterAttributeProfile : TrlCore_SqlTable
  { 
    /// <summary>
    /// Backing fields for the lazily built column properties.
    /// </summary>
    protected   ExtCore_DescBool _Hide;
    protected   ExtCore_DescInteger _AttributeId;
    protected   ExtCore_DescInteger _UserId;
    protected   ExtCore_DescInteger  _VoterAttributeProfileId;
    public const int _ID_AttributeId = 53857;
    public const int _ID_Hide = 53859;
    public const int _ID_UserId = 53858;
    public const int _ID_VoterAttributeProfileId = 53856;
    public const string _CL_AttributeId = "CL053857";
    public const string _CL_Hide = "CL053859";
    public const string _CL_UserId = "CL053858";
    public const string _CL_VoterAttributeProfileId = "CL053856";
    
    /// <summary>
    /// Attribute-id lookup for loaded records, created by CreateDictionary_AttributeId.
    /// </summary>
    public Dictionary<int, ExtCore_DataRecord> Dictionary_AttributeId;
              
    public new TrlCore_Context context  { get { return (TrlCore_Context) base.context; } }
    static readonly ExtCore_SqlTableStaticData _StaticData  = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData  { get { return _StaticData; } }

    [ColumnDescriptor]
    public ExtCore_DescBool Hide
    { get
      { if (_Hide == null)
        { _Hide = CreateDescBool(_ID_Hide, _CL_Hide, "Hide"); }
        return _Hide;
        } 
      }
    [ColumnDescriptor]
    public ExtCore_DescInteger AttributeId
    { get
      { if (_AttributeId == null)
        { _AttributeId = CreateDescInteger(_ID_AttributeId, _CL_AttributeId, "AttributeId");  }
        return _AttributeId;
        } 
      }
    [ColumnDescriptor]
    public ExtCore_DescInteger UserId
    { get
      { if (_UserId == null)
        { _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
          }
        return _UserId;
        } 
      }
    
    [IdentityKey, ColumnDescriptor]
    public ExtCore_DescInteger VoterAttributeProfileId
    { get
      { if (_VoterAttributeProfileId == null)
        { _VoterAttributeProfileId = CreateDescInteger_Identity(_ID_VoterAttributeProfileId, _CL_VoterAttributeProfileId, "VoterAttributeProfileId");
          // Gives the identity column an entity name that differs from its column name.
          _VoterAttributeProfileId.EntityName = "ContactAttributeProfileId";
          }
        return _VoterAttributeProfileId;
        } 
      }

    public TrlCore_SqlTable_VoterAttributeProfile(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_VoterAttributeProfile(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_VoterAttributeProfile(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_VoterAttributeProfile(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    public DataView CreateDataView_AttributeId()
    { return CreateDataView("", AttributeId.GridColName); }

    public override void CreateDescriptors() 
    { 
      // Passes the user, attribute and hide columns to the base generic profile setup;
      // PrepareAsGeneric makes the same call.
      PrepareAsGenericAttributeProfileTable(UserId, AttributeId, Hide); 
    }
    
    public void CreateDictionary_AttributeId()
    { Dictionary_AttributeId = new Dictionary<int, ExtCore_DataRecord>(); }

    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(AttributeId, "TB043303", "CL043300");
      DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
      // Each user can have at most one profile row per attribute.
      DefineConstraint_Unique(UserId, AttributeId);
    }
    public override void DefineIndexes() 
    { DefineIndex(AttributeId, UserId); }
    
    public override void DeployRecord_UpdateIndexes()
    { 
      // Has no null check, so CreateDictionary_AttributeId must run before records are deployed.
      // Dictionary.Add throws if an attribute id repeats, which can happen when the rows of more
      // than one user are loaded together.
      Dictionary_AttributeId.Add(AttributeId.Data, datarecordCurrent);
    }
    
    public TrlCore_SqlTable_VoterAttributeProfile GetReference()
    { ReferenceCount += 1;   return this; }

    /// <summary>
    /// Used at the start of execution to cache reflection information.
    /// </summary>
    /// <returns></returns>
    [AutoUpdate()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Caches public properties, together with public and non-public instance fields, for the
      // base class.
      return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }

    protected override void PrepareAsGeneric()
    { PrepareAsGenericAttributeProfileTable(UserId, AttributeId, Hide); }

    [AutoUpdate()]
    public override void RegisterTableReferences()
    { 
    }

    public override void SetTableInfo()
    {
      TableName = "TB053855";
      TableId = 53855;
      ViewName = "viewVoterAttributeProfile"; 
      DisplayName = "Voter Attribute Profile";
      SymbolicName = "VoterAttributeProfile";
      EntityClassName = "ContactAttributeProfileEntity";
      TriggersSupplied = true; 
      
      // SqlInitialize runs after the table names and flags have been assigned.
      SqlInitialize();
    }
  }  // end of table class

}  // end of namespace
#pragma warning restore 1591
