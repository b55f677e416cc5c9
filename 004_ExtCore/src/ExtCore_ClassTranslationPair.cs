// Ext.ExtCore/ExtCore/ExtCore_ClassTranslationPair.cs

//<part of="ExtCore.Dll" />


namespace ExtCore
{
/// <summary>
/// Holds an old and a new class name, both stored with the same prefix.
/// </summary>
public class ExtCore_ClassTranslationPair
{
	// ==============================================================
	//						Public Vars
	// ==============================================================

	public ExtCore_Context context;
	public string OldClassName;
	public string NewClassName;

	// ==============================================================
	//						Construction Section
	// ==============================================================

	public ExtCore_ClassTranslationPair(ExtCore_Context context, string strClassNameOld, string strClassNameNew)
	{
		this.context = context;

		// Both names get "Ext._" added in front. For example, "Foo" is stored as "Ext._Foo".
		this.OldClassName =
			"Ext._" +
			strClassNameOld
			;
		this.NewClassName =
			"Ext._" +
			strClassNameNew
			;
		return;
	}
}
}
