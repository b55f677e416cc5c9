namespace ExtCore {
    public abstract class ExtCore_Win32 {
        public ExtCore_Context context;

        #region Input Methods
        /// <summary>
        /// Subclasses supply the platform lookup that returns the short form of strPath.
        /// </summary>
        public abstract string GetShortPathName(string strPath);
        #endregion

        public ExtCore_Win32(ExtCore_Context context) {
            this.context = context;
        }
    } //End of ExtCore_Win32 Class
} //End of ExtCore Namespace
