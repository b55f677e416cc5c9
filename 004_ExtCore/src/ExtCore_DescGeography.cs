namespace ExtCore
{
    /// <summary>
    /// Spatial column description that keeps all image-column behaviour. It differs only in
    /// reporting the fixed type code 5 for switch/case dispatch, and in GetInstance building this
    /// subclass. The context property hides the base one but returns the same value, read-only.
    /// </summary>
    public class ExtCore_DescGeography : ExtCore_DescImage
    {
        #region properties

        #region context

        /// <summary> Context - Runtime Context that is in context (readonly)</summary>
        public new ExtCore_Context context { get { return base.context; } }
        #endregion context

        #endregion properties

        #region constructors

        /// <summary>
        /// GetInstance uses this overload, so a fresh instance carries only the context and no
        /// name, id or display name.
        /// </summary>
        public ExtCore_DescGeography(ExtCore_Context context) : base(context) { }

        /// <summary>
        /// Every overload forwards its arguments to the image base unchanged.
        /// </summary>
        public ExtCore_DescGeography(ExtCore_Context context, string strName) : base(context, strName) { }

        public ExtCore_DescGeography(ExtCore_Context context, string strName, string strDisplayName) : base(context, strName, strDisplayName) { }

        public ExtCore_DescGeography(ExtCore_Context context, int intId, string strName) : base(context, intId, strName) { }

        public ExtCore_DescGeography(ExtCore_Context context, int intId, string strName, string strDisplayName) : base(context, intId, strName, strDisplayName) { }
        #endregion constructors

        #region methods

        /// <summary>
        /// Create a new instance that has the same values
        /// </summary>
        ///
        /// <returns>
        /// non-deep copy of this instance
        /// </returns>
        public override ExtCore_DescObj GetClone()
        {

            // return the new ExtCore_DescObj instance
            return (ExtCore_DescGeography)base.GetClone();
        }

        /// <summary>
        /// Returns type as int (for use in switch/case)
        /// </summary>
        ///
        /// <returns>
        /// integer of type
        /// </returns>
        public override int GetDataTypeAsInteger()
        {

            // return an integer representation of the type
            return 5;
        }

        /// <summary>
        /// Returns a new instance of the same type, without copying values
        /// </summary>
        ///
        /// <returns>
        /// new instance, of the same type, but nothing else is guaranteed
        /// </returns>
        public override ExtCore_DescObj GetInstance()
        {

            // return a new ExtCore_DescObj instance
            return (ExtCore_DescObj)new ExtCore_DescGeography(this.context);
        }
        #endregion methods
    }
}
