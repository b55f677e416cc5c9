using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{	/// <summary>
	/// Defines a category of messages. Each message, when created, is assigned to this category,
	/// so that the category can invoke the correct message template for creating the message body,
	/// among other things.
	/// </summary>
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_MessageType : TrlCore_SqlTable
    {
        public const int _ID_Description = 48377;
        public const int _ID_MessageTypeId = 48376;
        public const int _ID_TemplateId = 48380;
        public const string _CL_Description = "CL048377";
        public const string _CL_MessageTypeId = "CL048376";
        public const string _CL_TemplateId = "CL048380";
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        // Static StaticData variable:
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        //Constructors / Destructors

        public TrlCore_SqlTable_MessageType(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_MessageType(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_MessageType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_MessageType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }


        // Describe the table's fields/columns:
        protected ExtCore_DescInteger _MessageTypeId, _TemplateId;
        protected ExtCore_DescString _Description;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MessageTypeId
        {
            get
            {
                if (_MessageTypeId is null)
                {
                    _MessageTypeId = CreateDescInteger_Identity(_ID_MessageTypeId, _CL_MessageTypeId, "MessageTypeId");
                    _MessageTypeId.RegisterLink();
                }
                return _MessageTypeId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger TemplateId
        {
            get
            {
                if (_TemplateId is null)
                {
                    _TemplateId = CreateDescInteger(_ID_TemplateId, _CL_TemplateId, "TemplateId");
                    // A message type may have no template. Because Join_EmailTemplate uses an
                    // inner join, such types drop out of any query that includes that join.
                    _TemplateId.NullAllowed = true;
                }
                return _TemplateId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description is null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                    _Description.RegisterLink();
                }
                return _Description;
            }
        }


        /// <summary>
        /// Null until Join_EmailTemplate is called; after that it holds the joined template table.
        /// </summary>
        public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;

        #region Table constraints / indexes

        public override void DefineConstraints()
        {
            // Descriptions are unique, so a description alone identifies a message type.
            DefineConstraint_Unique(Description);
            DefineConstraint_Foreign(TemplateId, "TB011062", "CL011064");
        }

        #endregion

        #region Descriptor list / SetExternal

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // Only requests an extension when none is attached yet.
            if (_TableExtension is null)
            {
                context.global.TableExtensions.GetInstance_MessageType(this);
            }
        }
        #endregion

        #region Load

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Fixed ids are inserted under identity insert. Templates 217 and 210 must already
                // exist when this runs, or the template foreign key rejects the row.
                Load_Detail(sqlconn, 48378, "Day-of-Demo Reminder", 217);
                Load_Detail(sqlconn, 48379, "Demo Confirmation", 210);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intMessageTypeId, string strDescription, int intTemplateID)
        {
            // Called before each row so nothing from the previous seeded row carries into the next
            // insert.
            SqlInitialize();
            MessageTypeId.Data = intMessageTypeId;
            Description.Text = strDescription;
            TemplateId.Data = intTemplateID;
            SqlInsert(sqlconn);
        }

        #endregion

        #region Triggers

        #endregion

        #region Views

        #endregion

        #region Correct

        #endregion

        #region Access methods

        public override void SetDefaultOrder()
        {
            // Rows are sorted by description, with the id as the tie-breaker.
            SetOrder(Description, MessageTypeId);
        }

        public override void SetTableInfo()
        {
            TableName = "TB048375";
            TableId = 48375;
            ViewName = "viewMessageType";
            DisplayName = "Message Type";
            SymbolicName = "MessageType";
            TriggersSupplied = true;
            // The table is created only in the databases registered here, which is the one named
            // "License".
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }


        #region Join access methods

        [ExtCore.AutoUpdate]
		[JoinInner]
		[JoinLinkage("TemplateId", "EmailTemplateId")]
		[JoinTableReference("sqlemailtemplate")]
		[JoinIdentity("MessageType_EmailTemplate")]
		public TrlCore_SqlTable_EmailTemplate Join_EmailTemplate()
        {
            // Only one email-template join is allowed per instance. A second call throws rather
            // than adding the template table twice.
            if (sqlemailtemplate != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
            Join(48388, sqlemailtemplate, TemplateId, sqlemailtemplate.EmailTemplateId);
            return sqlemailtemplate;
        }
		#endregion

		[ExtCore.AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
        #endregion
    }
}
