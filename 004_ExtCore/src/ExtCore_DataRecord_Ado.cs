/*
 * Wraps an ADO.NET DataRow as an ExtCore_DataRecord, turning the row's RowState into
 * ExtCore_Enum_RecordState numbers and a deletion check. The public datarow field must be set
 * before RecordState or IsDeleted is read, since both dereference it.
 */
using System.Data;
using System.Xml.Serialization;

namespace ExtCore
    {
    public class ExtCore_DataRecord_Ado : ExtCore_DataRecord
        { public DataRow datarow;             
        public new ExtCore_Context context => base.context;
        public ExtCore_DataRecord_Ado(ExtCore_Context context)
           : base(context)
           { }       
        /// <summary>
        /// The state of the row, as an ExtCore_Enum_RecordState number.
        /// </summary>
        public override int RecordState
            {get {switch (datarow.RowState)
                {case DataRowState.Deleted: return (int)ExtCore_Enum_RecordState.Deleted;
                case DataRowState.Modified: return (int)ExtCore_Enum_RecordState.Updated;
                case DataRowState.Unchanged: return (int)ExtCore_Enum_RecordState.Existing;
                // Added and Detached rows both fall through to New.
                default: return (int)ExtCore_Enum_RecordState.New;
                }
            }
            }
        public override bool IsDeleted()
            {if (datarow.RowState==DataRowState.Deleted)
                {return true;
                } 
            return false;
            }
        }
    }
