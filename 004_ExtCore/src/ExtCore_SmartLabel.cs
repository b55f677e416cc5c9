/*
 * Holds a piece of label text together with a default, an edit flag, a column name, a description
 * object and an integer key, all tied to a context; CloneLabel copies it for reuse.
 */
using System;

namespace ExtCore
{
    public class ExtCore_SmartLabel : ICloneable
    {
        public string DefaultLabel { get; set; } = "";
        public ExtCore_Context context { get; set; }
        public string Label { get; set; } = string.Empty;
        public bool IsEditable { get; set; }
        public string SqlColName { get; set; } = "";
        public ExtCore_DescString DescUpdateLabel { get; set; }
        public int UniqueKeyID { get; set; }
        public ExtCore_SmartLabel(ExtCore_Context context) { this.context = context; }
        /// <summary>
        /// Setting IsEditable here only restates the bool default of false.
        /// </summary>
        public ExtCore_SmartLabel(ExtCore_Context context, string strLabel) { this.context = context; this.Label = strLabel; IsEditable = false; }
        public object Clone() { return CloneLabel(); }
        public ExtCore_SmartLabel CloneLabel()
        {
            // MemberwiseClone is shallow, so the clone shares the same context and DescUpdateLabel
            // objects with the original.
            ExtCore_SmartLabel clone = (ExtCore_SmartLabel)this.MemberwiseClone();
            return clone;
        }
    }
}
