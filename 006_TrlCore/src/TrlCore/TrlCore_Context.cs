using System;

using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Application context that narrows the base global object to TrlCore_Global.
    /// </summary>
    public class TrlCore_Context : ExtCore_Context
    {
        public TrlCore_Global global
        {
            // Returns null when the base global is not a TrlCore_Global, because the cast uses
            // "as".
            get { return base.global as TrlCore_Global; }
        }
        public TrlCore_Global_Label globalLabel { get; set; }

        public TrlCore_Int_Global globalInternal { get; set; }

        public Object TrlDesk_Global_Object { get; set; }


        public TrlCore_Context(TrlCore_Global global) : base(global)
        {

        }
    }
}
