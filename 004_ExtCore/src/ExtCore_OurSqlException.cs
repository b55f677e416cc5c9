using System.Data.SqlClient;   // provider for Microsoft SQL Server 

namespace ExtCore
{
	public class ExtCore_OurSqlException : System.Exception
	{
		public ExtCore_Context context;

		/// <summary>
		/// Only strError becomes the message; sqlexception is not stored.
		/// </summary>
		public ExtCore_OurSqlException ( ExtCore_Context context, 
		                           string strError, SqlException sqlexception)
									: base(strError) 
		{
			this.context = context ;
		}

 	} //end class OurSqlException
}
