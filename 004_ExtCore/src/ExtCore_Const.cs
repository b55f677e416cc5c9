namespace ExtCore
{
    /// <summary>
    /// Constant SQL symbols passed to the ExtCore_SqlTable.StringFromRelation family.
    /// </summary>
    public static class ExtCore_Const
    {
        public const string _cSQLEqualTo = "=";
    }
}
