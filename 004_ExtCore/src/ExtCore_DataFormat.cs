/*
 * Holds the context passed to its constructor and two shared strings, FileContents and
 * FileGroupDescriptor, each equal to its own field name.
 */
namespace ExtCore
{
public class ExtCore_DataFormat
{
	////--------////
	// Fields //
	////--------////
	public ExtCore_Context context;

	public static readonly string FileContents = "FileContents";
	public static readonly string FileGroupDescriptor = "FileGroupDescriptor";

	////--------////
	// Methods //
	////--------////
	public ExtCore_DataFormat(ExtCore_Context context)
	{
		this.context = context;
	}

}//Cls
}//Nms
