namespace ExtCore
{
    public static class ExtCore_CommonConsts
    {
        /// <summary>
        /// Stages a panel passes through while it is filled: being prepared, after its
        /// preparation, and after the work that follows the preparation.
        /// </summary>
        public enum Stage
        {
            Preparation = 0,
            AfterPrepare = 1,
            AfterPrepareAfter = 2,
        }
    }
}
