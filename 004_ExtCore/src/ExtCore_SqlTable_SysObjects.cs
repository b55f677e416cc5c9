/*
 * Describes an external table of catalog objects with four columns: an integer id marked as
 * identity key, a name of up to 128 characters, an integer parent_obj and a two-character xtype.
 * Each descriptor is created on the first read of its property and cached. Besides the
 * descriptors, the class carries a public integer field, IntSyOId, which starts at 0 and is
 * neither read nor written by any code here. SetTableInfo names the table, flags it as external
 * and calls SqlInitialize.
 */
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) Example Software Co.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]

    public class ExtCore_SqlTable_SysObjects : ExtCore_SqlTable
    {
        public ExtCore_Context context => base.context;

        /// <summary>
        /// As a public instance field, it is among the fields that GetReflectionInfo returns, along
        /// with the descriptor backing fields.
        /// </summary>
        public int IntSyOId = 0;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        protected ExtCore_DescInteger _id;
        public const int _ID_id = 5738;
        public const string _CL_id = "id";

        protected ExtCore_DescString _Name;
        public const int _ID_Name = 5737;
        public const string _CL_Name = "Name";

        protected ExtCore_DescInteger _parent_obj;
        public const int _ID_parent_obj = 8388;
        public const string _CL_parent_obj = "parent_obj";

        protected ExtCore_DescString _xtype;
        public const int _ID_xtype = 5990;
        public const string _CL_xtype = "xtype";


        /// <summary>
        /// This is the only column built with CreateDescInteger_Identity; the others use
        /// CreateDescInteger or CreateDescString.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger id
        {
            get
            {
                if (_id == null)
                {
                    _id = CreateDescInteger_Identity(_ID_id, _CL_id, _CL_id);
                }
                return _id;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger parent_obj
        {
            get
            {
                if (_parent_obj == null)
                {
                    _parent_obj = CreateDescInteger(_ID_parent_obj, _CL_parent_obj, _CL_parent_obj);
                }
                return _parent_obj;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                {
                    _Name = CreateDescString(_ID_Name, _CL_Name, _CL_Name, 128);
                }
                return _Name;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString xtype
        {
            get
            {
                if (_xtype == null)
                {
                    // A length of 2 limits xtype values to two characters.
                    _xtype = CreateDescString(_ID_xtype, _CL_xtype, _CL_xtype, 2);
                }
                return _xtype;
            }
        }


        public ExtCore_SqlTable_SysObjects(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_SysObjects(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_SysObjects(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_SysObjects(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Empty, because the descriptors come from the getters.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void SetTableInfo()
        {
            // As in the other Sys tables, ExternalTable is set before SqlInitialize, and no
            // TableId is assigned.
            TableName = ExtCore_TableNames.SysObjects;
            ExternalTable = true;

            SqlInitialize();
        }


    }
}
