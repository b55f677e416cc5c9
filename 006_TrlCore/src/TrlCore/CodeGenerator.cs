namespace TrlCore
{
	/// <summary>
	/// Base of the source generators (CodeGenerator_Column): holds the context the generator reads
	/// the database through.
	/// </summary>
	public class CodeGenerator
	{
		public TrlCore_Context context;

		public CodeGenerator(TrlCore_Context context)
		{
			this.context = context;
		}
	}
}
