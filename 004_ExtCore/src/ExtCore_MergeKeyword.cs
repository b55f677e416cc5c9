/*
 * Pairs a merge keyword with one or two descriptors, or with a descriptor and a format string;
 * fields that a constructor does not take stay null.
 */
namespace ExtCore
{
public class ExtCore_MergeKeyword
{
	public string   Format;
	public string   Keyword;
	public ExtCore_DescObj Descriptor;
	public ExtCore_DescObj Descriptor2;

	public ExtCore_MergeKeyword(string strKeyword, ExtCore_DescObj descobj)
	{
		this.Keyword = strKeyword;
		this.Descriptor = descobj;
	}

	public ExtCore_MergeKeyword(string strKeyword, ExtCore_DescObj descobj, ExtCore_DescObj descobj2)
	{
		this.Keyword     = strKeyword;
		this.Descriptor  = descobj;
		this.Descriptor2 = descobj2;
	}

	public ExtCore_MergeKeyword(string strKeyword, ExtCore_DescObj descobj, string strFormat)
	{
		this.Keyword    = strKeyword;
		this.Descriptor = descobj;
		this.Format     = strFormat;
	}
};
}
