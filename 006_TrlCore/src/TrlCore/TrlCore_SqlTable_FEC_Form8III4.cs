/*
 * Declares a second table class, TB058901 (id 58901), that defines no column descriptors:
 * CreateDescriptors returns at once. Apart from the forwarding constructors, SetTableInfo sets
 * only the table name, the id and two application modes.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore
{
  [ManualUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_FEC_Form8III4 : TrlCore_SqlTable
  { public TrlCore_Context context { get { return (base.context); } }

        /// <summary>
        /// One static object for the whole class, returned by StaticData from every instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }


        public TrlCore_SqlTable_FEC_Form8III4 (TrlCore_Context context) : base(context)
        {
        }
        
        public TrlCore_SqlTable_FEC_Form8III4 (TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        
        public TrlCore_SqlTable_FEC_Form8III4 (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        
        public TrlCore_SqlTable_FEC_Form8III4 (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


        public override void CreateDescriptors()
        {
          return;
        }


        public static void DeleteId(TrlCore_Context context, ExtCore_SqlConn sqlconn,
                                                 ExtCore_SqlTable sqltable, int intId)
        {
          return;
        }



        #region ExtCore.ExtCore_MapObject members


        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
          // Same pair as the Form8III class: the public properties, plus all instance fields
          // whether public or not.
          return ((GetType().GetProperties(), GetType().GetFields(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
        }


        #endregion ExtCore.ExtCore_MapObject members


        public override void SetTableInfo()
        {
          // "TB" plus TableId padded to six digits, the same pattern as the other table class.
          TableName = "TB058901";
          TableId = 58901;
          ApplicationModes.AddIfNeeded(43957);//train
          ApplicationModes.AddIfNeeded(44182);//wall
        }
  }
}
