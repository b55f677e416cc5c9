/*
 * Maps one database table with an identity key, a description and an address text column onto
 * column descriptors that are created lazily, and supplies the metadata the TrlCore_SqlTable base
 * needs to work with it. Each descriptor property builds its descriptor on first read and returns
 * the same instance after that. The constraint and reflection overrides reach the columns only
 * through those properties. SetTableInfo fills in the table name, id, view and display names and
 * the "License" database registration, then calls SqlInitialize.
 */
using System;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
  {
  #region TrlCore_SqlTable_AssetNetwork

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AssetNetwork : TrlCore_SqlTable
    {
    // member fields - Descriptors
    protected ExtCore_DescInteger _AssetNetworkId = null;
    protected ExtCore_DescString _Description = null;
    protected ExtCore_DescString _IPAddress = null;

    // constants

    public const int _ID_AssetNetworkId = 50645;
    public const int _ID_Description = 50646;
    public const int _ID_IPAddress = 50647;

    /// <summary>
    /// Each column name constant is "CL" followed by the matching descriptor id padded to six
    /// digits, so 50645 gives "CL050645". The table name "TB050644" follows the same form with
    /// TableId 50644.
    /// </summary>
    public const string _CL_AssetNetworkId = "CL050645";
    public const string _CL_Description = "CL050646";
    public const string _CL_IPAddress = "CL050647";

    // static data
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    // properties

    public new TrlCore_Context context
      {
      // Casts the base context to TrlCore_Context, and the cast throws if the base holds some
      // other context type.
      get
        {
        return ((TrlCore_Context)(base.context));
        }
      }

    public override ExtCore_SqlTableStaticData StaticData
      {
      get
        {
        // Each table class declares its own static data object, shared by every instance of this
        // class only.
        return TrlCore_SqlTable_AssetNetwork._StaticData;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AssetNetworkId
      {
      get
        {
        // The descriptor is created on first read and cached, so later reads return the same
        // descriptor and RegisterLink runs once per instance.
        if (this._AssetNetworkId == null)
          {
          this._AssetNetworkId = this.CreateDescInteger_Identity(_ID_AssetNetworkId, _CL_AssetNetworkId, "AssetNetworkId");
          this._AssetNetworkId.RegisterLink();
          }

        return this._AssetNetworkId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString Description
      {
      get
        {
        if (this._Description == null)
          {
          // Description is the column that DefineConstraints marks unique, so two rows cannot hold
          // the same text.
          this._Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
          this._Description.RegisterLink();
          }

        return this._Description;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString IPAddress
      {
      get
        {
        if (this._IPAddress == null)
          {
          this._IPAddress = this.CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255);
          }

        return this._IPAddress;
        }
      }

    // constructors

    public TrlCore_SqlTable_AssetNetwork(TrlCore_Context context)
      : base(context: context)
      {
      }

    public TrlCore_SqlTable_AssetNetwork(TrlCore_Context context, Boolean flgSelect)
      : base(context: context, flgSelect: flgSelect)
      {
      }

    public TrlCore_SqlTable_AssetNetwork(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase: sqldatabase)
      {
      }

    public TrlCore_SqlTable_AssetNetwork(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
      : base(context: context, sqldatabase: sqldatabase, flgSelect: flgSelect)
      {
      }

    // SqlTable methods

    #region CreateDescriptors

    public override void CreateDescriptors()
      {
      }
    #endregion

    #region CreateTableExtension

    public override void CreateTableExtension()
      {
      // Asks the global extension registry for an extension only when none is held yet, and passes
      // this table in.
      if(this._TableExtension == null)
        this.context.global.TableExtensions.GetInstance_AssetNetwork(this);
      }
    #endregion

    #region DefineConstraints

    public override void DefineConstraints()
      {
      this.DefineConstraint_Unique(this.Description);
      }
    #endregion

    #region GetReflectionInfo

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], 
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
      {

      // Uses the runtime type, so it returns the public properties and the public and non-public
      // instance fields. Static members such as the _ID_ and _CL_ constants and _StaticData are
      // not among the fields.
      return( this.GetType().GetProperties(),
              this.GetType().GetFields(  System.Reflection.BindingFlags.Instance | 
                                         System.Reflection.BindingFlags.NonPublic | 
                                         System.Reflection.BindingFlags.Public)
        );

      }
    #endregion

    #region RegisterTableReferences

    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }
    #endregion

    #region SetTableInfo

    public override void SetTableInfo()
      {
      this.TableName            = "TB050644";
      this.TableId              = 50644;
      this.ViewName             = "viewAssetNetwork";
      this.DisplayName          = "Asset Network";
      this.SymbolicName         = "AssetNetwork";
      this.TriggersSupplied     = true;
      // The table is marked for registered databases only, and "License" is the one database
      // registered for it.
      this.RegisteredDatabasesOnly = true;
      this.RegisterDatabase("License");

      // SqlInitialize runs last, after every table property above has been assigned.
      this.SqlInitialize();

      }
    #endregion

    // member methods

    #endregion

    }
  }
