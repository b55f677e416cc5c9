namespace ExtCore {
    public class ExtCore_Wrapper {
        public ExtCore_Context context;
        /// <summary>
        /// Holds any object, so reading it back needs a cast to its real type.
        /// </summary>
        public object ObjectWrapped;

        public ExtCore_Wrapper(ExtCore_Context context) {
            this.context = context;
        }
    } //End of ExtCore_Wrapper Class
} //End of ExtCore Namespace
