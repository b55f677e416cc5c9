/*
 * Untyped holder of up to six values in Object1 to Object6, filled by constructors that take two
 * to six values or set directly. The typed properties BoolN, DecimalN, IntN and StringN all read
 * and write the same slot N, so a slot has no fixed type. A getter only works when it matches what
 * was last stored in that slot, whichever member stored it.
 */
using ExtCore;

namespace ExtCore
{
    public class ExtCore_Tuple
    {
        /// <summary>
        /// Kept for callers; no member of this class reads it.
        /// </summary>
        public ExtCore_Context context;
        /// <summary>
        /// Leaves all six slots null. A value-typed getter such as Int1 then throws when it unboxes
        /// null, while String1 returns null.
        /// </summary>
        public ExtCore_Tuple(ExtCore_Context context)
        {
            this.context=context;
        }
        /// <summary>
        /// Slots beyond the given values stay null, so this two-value form leaves Object3 to
        /// Object6 empty.
        /// </summary>
        public ExtCore_Tuple(ExtCore_Context context,object Object1,object Object2)
        {
            this.context=context;
            this.Object1=Object1;
            this.Object2=Object2;
        }
        public ExtCore_Tuple(ExtCore_Context context,object Object1,object Object2,object Object3)
        {
            this.context=context;
            this.Object1=Object1;
            this.Object2=Object2;
            this.Object3=Object3;
        }
        public ExtCore_Tuple(ExtCore_Context context,object Object1,object Object2,object Object3,object Object4)
        {
            this.context=context;
            this.Object1=Object1;
            this.Object2=Object2;
            this.Object3=Object3;
            this.Object4=Object4;
        }
        public ExtCore_Tuple(ExtCore_Context context,object Object1,object Object2,object Object3,object Object4,object Object5)
        {
            this.context=context;
            this.Object1=Object1;
            this.Object2=Object2;
            this.Object3=Object3;
            this.Object4=Object4;
            this.Object5=Object5;
        }
        /// <summary>
        /// Only this form fills every slot. No constructor takes a single value, so one value must
        /// be set through a field or property after the context-only constructor.
        /// </summary>
        public ExtCore_Tuple(ExtCore_Context context,object Object1,object Object2,object Object3,object Object4,object Object5,object Object6)
        {
            this.context=context;
            this.Object1=Object1;
            this.Object2=Object2;
            this.Object3=Object3;
            this.Object4=Object4;
            this.Object5=Object5;
            this.Object6=Object6;
        }
        /// <summary>
        /// Bool1 to Bool6 unbox their slot. A null slot throws NullReferenceException, and a slot
        /// holding anything other than a boxed bool throws InvalidCastException.
        /// </summary>
        public bool Bool1
        {
            get
            {
                return (bool)Object1;
            }
            set
            {
                // Setting boxes the bool into the shared slot and replaces whatever value another
                // typed property stored there.
                Object1=value;
            }
        }
        public bool Bool2
        {
            get
            {
                return (bool)Object2;
            }
            set
            {
                Object2=value;
            }
        }
        public bool Bool3
        {
            get
            {
                return (bool)Object3;
            }
            set
            {
                Object3=value;
            }
        }
        public bool Bool4
        {
            get
            {
                return (bool)Object4;
            }
            set
            {
                Object4=value;
            }
        }
        public bool Bool5
        {
            get
            {
                return (bool)Object5;
            }
            set
            {
                Object5=value;
            }
        }
        public bool Bool6
        {
            get
            {
                return (bool)Object6;
            }
            set
            {
                Object6=value;
            }
        }
        /// <summary>
        /// Decimal unboxing needs an exact boxed decimal. After Int1 = 5, reading Decimal1 throws
        /// InvalidCastException instead of converting 5 to 5m.
        /// </summary>
        public decimal Decimal1
        {
            get
            {
                return (decimal)Object1;
            }
            set
            {
                // The value is stored boxed as a decimal, so only the DecimalN getter for this
                // slot, or a direct cast of the field, can read it back.
                Object1=value;
            }
        }
        public decimal Decimal2
        {
            get
            {
                return (decimal)Object2;
            }
            set
            {
                Object2=value;
            }
        }
        public decimal Decimal3
        {
            get
            {
                return (decimal)Object3;
            }
            set
            {
                Object3=value;
            }
        }
        public decimal Decimal4
        {
            get
            {
                return (decimal)Object4;
            }
            set
            {
                Object4=value;
            }
        }
        public decimal Decimal5
        {
            get
            {
                return (decimal)Object5;
            }
            set
            {
                Object5=value;
            }
        }
        public decimal Decimal6
        {
            get
            {
                return (decimal)Object6;
            }
            set
            {
                Object6=value;
            }
        }
        /// <summary>
        /// Int getters likewise need a boxed int exactly. A stored decimal, long or short in the
        /// slot is not converted and throws.
        /// </summary>
        public int Int1
        {
            get
            {
                return (int)Object1;
            }
            set
            {
                Object1=value;
            }
        }
        public int Int2
        {
            get
            {
                return (int)Object2;
            }
            set
            {
                Object2=value;
            }
        }
        public int Int3
        {
            get
            {
                return (int)Object3;
            }
            set
            {
                Object3=value;
            }
        }
        public int Int4
        {
            get
            {
                return (int)Object4;
            }
            set
            {
                Object4=value;
            }
        }
        public int Int5
        {
            get
            {
                return (int)Object5;
            }
            set
            {
                Object5=value;
            }
        }
        public int Int6
        {
            get
            {
                return (int)Object6;
            }
            set
            {
                Object6=value;
            }
        }
        /// <summary>
        /// String getters cast by reference, so a null slot yields null, while a slot holding a
        /// boxed number or bool throws InvalidCastException.
        /// </summary>
        public string String1
        {
            get
            {
                return (string)Object1;
            }
            set
            {
                Object1=value;
            }
        }
        public string String2
        {
            get
            {
                return (string)Object2;
            }
            set
            {
                Object2=value;
            }
        }
        public string String3
        {
            get
            {
                return (string)Object3;
            }
            set
            {
                Object3=value;
            }
        }
        public string String4
        {
            get
            {
                return (string)Object4;
            }
            set
            {
                Object4=value;
            }
        }
        public string String5
        {
            get
            {
                return (string)Object5;
            }
            set
            {
                Object5=value;
            }
        }
        public string String6
        {
            get
            {
                return (string)Object6;
            }
            set
            {
                Object6=value;
            }
        }
        /// <summary>
        /// These public fields are the only storage. Every constructor and typed property reads or
        /// writes them directly, so callers may mix field access and typed access on the same slot.
        /// </summary>
        public object Object1;
        public object Object2;
        public object Object3;
        public object Object4;
        public object Object5;
        public object Object6;
    }
}
