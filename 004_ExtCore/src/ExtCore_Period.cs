/*
 * Holds a context reference and four public dates that callers set directly; the constructor fills
 * only the context, so every date starts as DateTime.MinValue.
 */
using System;

namespace ExtCore
{
    public class ExtCore_Period
    {
        public ExtCore_Context context;
        public DateTime dateValuation;
        public DateTime dateDayAfter;
        public DateTime dateLimit;
        public DateTime dateBase;

        public ExtCore_Period(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// These three virtual methods have empty bodies here, so calling them on the base class
        /// leaves all fields unchanged.
        /// </summary>
        public virtual void Model(ExtCore_Period periodmodel) { }
        public virtual void Add(ExtCore_Period periodoperand1, ExtCore_Period periodoperand2) { }
        public virtual void Subtract(ExtCore_Period periodoperand1, ExtCore_Period periodoperand2) { }
    }
}
