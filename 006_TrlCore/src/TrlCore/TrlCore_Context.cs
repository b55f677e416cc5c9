/*
 * Extends the ExtCore context with this layer's global objects and short forwarding methods. The
 * global property re-exposes the base global as TrlCore_Global. The SQL string helpers pass this
 * context into static ExtCore_SqlTable methods, and DoEvents and DebugMes forward to the base
 * global.
 */
using System;

using ExtCore;

namespace TrlCore
{
    public class TrlCore_Context : ExtCore_Context
    {
        public TrlCore_Global global
        {
            // The as cast returns null instead of throwing when the base global is not a
            // TrlCore_Global.
            get { return base.global as TrlCore_Global; }
        }
        public TrlCore_Global_Label globalLabel { get; set; }

        public TrlCore_Int_Global globalInternal { get; set; }

        public Object TrlDesk_Global_Object { get; set; }


        public TrlCore_Context(TrlCore_Global global) : base(global)
        {

        }

        /// <summary>
        /// Each helper adds this context as the first argument and otherwise passes its arguments
        /// through unchanged.
        /// </summary>
        public void SetWhere(string strSql, ref string strWork, ref bool flgQualify) { ExtCore_SqlTable.SetWhere(this, strSql, ref strWork, ref flgQualify); }

        public string StringFromAnd(string strRel1, string strRel2) { return ExtCore_SqlTable.StringFromAnd(this, strRel1, strRel2); }

        public string StringFromRelation(string strColumn, string strRel, string strValue, bool flgQuote) { return ExtCore_SqlTable.StringFromRelation(this, strColumn, strRel, strValue, flgQuote); }

        public string StringFromRelation(string strColumn, string strRel, int intId) { return ExtCore_SqlTable.StringFromRelation(this, strColumn, strRel, intId); }

        public void DoEvents() { base.global.DoEvents(); }

        public void DebugMes(string strMessage) { base.global.WriteDebugLine(strMessage); }
    }
}
