using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
#pragma warning disable IDE1006

	public class TrlCore_AttributeBuilder
	{
		public TrlCore_Context context;

		public List<string>		FolderValues { get; set; } = new List<string>();
		public List<string>		NameValues { get; set; } = new List<string>();

		public string			FolderColumnHeading { get; set; } = "";
		public string			NameColumnHeading { get; set; } = "";
		public string			DateColumnHeading { get; set; } = "";
		public string			ValueColumnHeading { get; set; } = "";

		public int				FolderColumnNumber { get; set; } = -1;
		public int				NameColumnNumber { get; set; } = -1;

		public ExtCore_DescString
								descstrAttributeFolderName { get; set; }
		public ExtCore_DescString
								descstrAttributeName { get; set; }
		public ExtCore_DescString
								descstrDate { get; set; }
		public ExtCore_DescDateTime
								descDate { get; set; }
		public ExtCore_DescString
								descstrValue { get; set; }

		public int				AttributeID { get; set; }
		public int				FolderAttributeID { get; set; }

		public					TrlCore_AttributeBuilder
										( TrlCore_Context context )
		{
			this.context = context;
		}
	}
}
