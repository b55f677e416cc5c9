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
        /// Reports only rows marked deleted but not yet removed; datarow must be set before
        /// calling.
        /// </summary>
        public override bool IsDeleted()
            {if (datarow.RowState==DataRowState.Deleted)
                {return true;
                } 
            return false;
            }
        }
    }
