/*
 * Describes one SQL table of ads to the shared table framework: an identity key, a name of up to
 * 255 characters and a set id that is a foreign key to another table. Each column descriptor is
 * built on first use by its property, from a numeric column ID and a matching CL label.
 * SetTableInfo, DefineConstraints and SetDefaultOrder give the base class the table's names, its
 * foreign link and its default sort. SelectRowsForMediaAdSet adds a filter on the set id and
 * returns the SELECT text built from it.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    #region TABLE RECORD
    // TABLE: [TB053721]
    // INDENT: [    ]
    // REGULAR FIELDS
    // [AdName] (VARCHAR(255) NULL) = DESC_STRING
    // [MediaAdId] (INT NOT NULL) = DESC_INTEGER/PK/IDENTITY/JOIN_EXTENSION
    // [MediaAdSetId] (INT NULL) = DESC_INTEGER
    #endregion

    /// <summary>
    /// TrlCore_SqlTable_MediaAd acts as a proxy for the TB053721 table "License.[MediaAd]".
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_MediaAd : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so a single instance is shared by every MediaAd object and handed out through
        /// the StaticData override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // _sqltable CONSTANTS AND ATTRIBUTES
        new public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        // CHAINABLE NON-CONSTANT DESCRIPTORS INSTANTIATED THROUGH PROPERTY ACCESS ONLY
        protected ExtCore_DescInteger _MediaAdId;
        /// <summary>
        /// These fields stay null until their property is first read, so read columns through the
        /// properties, not the fields.
        /// </summary>
        protected ExtCore_DescInteger _MediaAdSetId;
        protected ExtCore_DescString _AdName;
        /// <summary>
        /// ID for AdName column
        /// </summary>
        public const Int32 _ID_AdName = 53727;
        /// <summary>
        /// ID for MediaAdId column
        /// </summary>
        public const Int32 _ID_MediaAdId = 53726;
        /// <summary>
        /// ID for MediaAdSetId column
        /// </summary>
        public const Int32 _ID_MediaAdSetId = 53732;
        /// <summary>
        /// Column label for AdName column
        /// </summary>
        public const String _CL_AdName = "CL053727";
        /// <summary>
        /// Column label for MediaAdId column
        /// </summary>
        public const String _CL_MediaAdId = "CL053726";
        /// <summary>
        /// Column label for MediaAdSetId column
        /// </summary>
        public const String _CL_MediaAdSetId = "CL053732";

        /// <summary>
        /// Descriptor for AdName attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString AdName
        {
            get
            {
                if (_AdName == null)
                {
                    // Created once per instance; later reads return the same descriptor along with
                    // whatever state it has gathered.
                    _AdName = CreateDescString(_ID_AdName, _CL_AdName, "AdName", 255);
                    // AdName and MediaAdId register a link when they are created, while
                    // MediaAdSetId does not.
                    _AdName.RegisterLink();
                }
                return _AdName;
            }
        }

        /// <summary>
        /// Descriptor for MediaAdId attribute
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MediaAdId
        {
            get
            {
                if (_MediaAdId == null)
                {
                    // Built with the identity-specific factory, matching the IDENTITY primary key
                    // in the table record.
                    _MediaAdId = CreateDescInteger_Identity(_ID_MediaAdId, _CL_MediaAdId, "MediaAdId");
                    _MediaAdId.RegisterLink();
                }
                return _MediaAdId;
            }
        }

        /// <summary>
        /// Descriptor for MediaAdSetId attribute
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger MediaAdSetId
        {
            get
            {
                if (_MediaAdSetId == null)
                    _MediaAdSetId = CreateDescInteger(_ID_MediaAdSetId, _CL_MediaAdSetId, "MediaAdSetId");
                return _MediaAdSetId;
            }
        }

        // TABLE CONSTRUCTORS

        public TrlCore_SqlTable_MediaAd(TrlCore_Context context) :
                        base(context)
        {
            return;
        }

        /// <summary>
        /// The four constructors only forward the optional database and flgSelect arguments to the
        /// base class and add no setup of their own.
        /// </summary>
        public TrlCore_SqlTable_MediaAd(TrlCore_Context context, bool flgSelect) :
                        base(context, flgSelect)
        {
            return;
        }

        public TrlCore_SqlTable_MediaAd(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
                        base(context, sqldatabase)
        {
            return;
        }

        public TrlCore_SqlTable_MediaAd(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
                        base(context, sqldatabase, flgSelect)
        {
            return;
        }

        // TABLE METHODS
        #region TABLE METHODS

        /// <summary>
        /// create table fields
        /// </summary>
        public override void CreateDescriptors()
        {
            return;
        }

        public override void CreateTableExtension()
        {
            // An extension is requested only while none is attached, so calling this again leaves
            // an existing one in place.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_MediaAd(this);
            return;
        }

        public override void DefineConstraints()
        {
            // Links MediaAdSetId to column CL053724 of table TB053720.
            DefineConstraint_Foreign(MediaAdSetId, "TB053720", "CL053724");

            return;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field flags leave out Static, so _StaticData and the const ID and label fields
            // are not returned; only instance fields, public or not, are.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            return;
        }

        public string SelectRowsForMediaAdSet(ExtCore_SqlParm sqlparmMediaAdSetId)
        {
            // The filter must be added before SetSqlSelect, so that the generated text contains
            // it.
            Where(MediaAdSetId, "=", sqlparmMediaAdSetId);
            SetSqlSelect();
            // Returns the SQL string built by SetSqlSelect, not query results.
            return strSql;
        }

        public override void SetDefaultOrder()
        {
            // MediaAdId breaks ties between equal names; for example, two ads both named "Spring"
            // are ordered by their ids.
            SetOrder(AdName, MediaAdId);
        }

        public override void SetTableInfo()
        {
            TableName = "TB053721";
            TableId = 53721;
            ViewName = "viewMediaAd";
            DisplayName = "Media Ad";
            SymbolicName = "MediaAd";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            // Called after every table setting above has been assigned, so new settings belong
            // above this call.
            SqlInitialize();

            return;
        }
        #endregion

        #region JOIN INNER METHODS

        #endregion

        #region JOIN OUTER METHODS

        #endregion

        #region JOIN NOMINATE METHODS
        #endregion

        #region POST METHODS

        #endregion

        #region SET DEFAULT ORDER

        #endregion

        #region SQL BUILD SELECT

        #endregion
    }
}
