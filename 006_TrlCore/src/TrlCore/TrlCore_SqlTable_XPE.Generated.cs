namespace TrlCore
{
	using ExtCore;
	using System;
	using System.Linq;


	/// <summary>
	/// Base type of the tables that are read from the program source database.
	/// </summary>
	public abstract class TrlCore_SqlTable_XPE : ExtCore_SqlTable
	{
	
		/// <summary>
		/// Each derived table must supply its own descriptors and table info.
		/// </summary>
		public abstract override void CreateDescriptors();
	
		public abstract override void SetTableInfo();
		
		/// <summary>
		/// The cast holds because both constructors accept only a TrlCore_Context.
		/// </summary>
		public TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_XPE(TrlCore_Context context) : base(context, context.global.sqldatabaseProgramSource) {}
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_XPE(TrlCore_Context context,Boolean flgSelect) : base(context, context.global.sqldatabaseProgramSource, flgSelect) {}
	
	}
}
