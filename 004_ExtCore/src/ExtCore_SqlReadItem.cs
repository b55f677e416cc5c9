/// --- Begin class ExtCore_SqlReadItem
namespace ExtCore
{
	/// <summary>
	/// This class is used for Sql read operations.
	/// </summary>
	public class ExtCore_SqlReadItem
	{	/// <summary>
		/// Object of the ExtCore_Context class
		/// </summary>
		public ExtCore_Context context;
		/// <summary>
		/// The Sql table object
		/// </summary>
		public ExtCore_SqlTable sqltable;


		/// <summary>
		/// The Sql select statement
		/// </summary>
		public string strSelect;

		//*** CONSTRUCTOR METHOD ***

		/// <summary>
		/// Constructor method for the ExtCore_SqlReadItem class.
		/// </summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		public ExtCore_SqlReadItem(ExtCore_Context context)
		{	this.context = context;
		}
	}
}
