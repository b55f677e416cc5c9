namespace ExtCore
{
	/// <summary>
	/// Where-clause operators as the int codes ExtCore_SqlParm.Oper holds
	/// (the values of ExtCore_Enum_SqlOperator).
	/// </summary>
	public static class ExtCore_SqlOper
	{
		public const int Equal = (int)ExtCore_Enum_SqlOperator.Equal;
	}
}
