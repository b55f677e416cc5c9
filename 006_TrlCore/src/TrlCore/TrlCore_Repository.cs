namespace TrlCore
{
	/// <summary>
	/// A set of default behaviors for CRUD operations
	/// 
	/// </summary>
	public abstract class TrlCore_Repository
	{
		public TrlCore_Context context;

        /// <summary>
        /// Create a new repository with the specified context
        /// </summary>
        /// <param name="context"></param>
		public TrlCore_Repository(TrlCore_Context context)
		{
			// The context is stored as given; a null argument is not rejected here.
			this.context = context;
		}
	}
}
