/*
 * Turns CSS text into a keyed collection of selectors, each holding a keyed collection of property
 * name and value pairs, and can write that collection back out as CSS text. Both
 * TrlCore_Css_ParserV2.Parse and TrlCore_Css_StyleSheet.Parse strip comments, run the block regex
 * and merge each matched block into a TrlCore_Css_StyleSheet. Selectors are keyed by their trimmed
 * selector text and properties by their trimmed name. GetPropertyBySelector and
 * SetPropertyBySelector read and update single values after parsing, and ToString serialises the
 * current contents. The context object is only stored and handed on to each selector and style
 * created here.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using ExtCore;

namespace TrlCore
{
	public class TrlCore_Css_ParserV2
	{
        public TrlCore_Context context;

        /// <summary>
        /// One stylesheet instance for the parser's lifetime, so successive Parse calls merge into
        /// the same selectors instead of starting fresh.
        /// </summary>
        private TrlCore_Css_StyleSheet xStyleSheet;
	    /// <summary>
	    /// Matches one block: the named group selector takes all text up to the next "{" as a
	    /// single capture, so a list such as "h1, h2" becomes one key. Each repetition inside the
	    /// braces adds exactly one name capture and one value capture, which keeps the two capture
	    /// lists aligned by index.
	    /// </summary>
	    public const string CSSGroups = "(?<selector>(?:(?:[^,{]+),?)*?)\\{(?:(?<name>[^}:]+):?(?<value>[^};]+);?)*?\\}";
		public const string CSSComments = "(?<!\" \")\\/\\*.+?\\*\\/(?!\" \")";
		
		private const string SelectorKey = "selector";
		private const string NameKey = "name";
		private const string ValueKey = "value";
		public string StyleSheet
		{
			get 
			{ 
				return _stylesheet; 
			}
			set 
			{ 
				_stylesheet = value; 
			}
		}
		
		/// <summary>
		/// Compiled once per parser instance and reused for every Parse call.
		/// </summary>
		Regex rStyles = new Regex(CSSGroups, RegexOptions.IgnoreCase | RegexOptions.Compiled);

		private string _stylesheet = string.Empty;

		public TrlCore_Css_ParserV2(TrlCore_Context context )
		{
            this.context = context;
            xStyleSheet = new TrlCore_Css_StyleSheet(context );
			StyleSheet = string.Empty;
		}
		
        public void Clear()
		{
		}

		/// <summary>
		/// Returns the shared stylesheet, which also holds the selectors from earlier calls; null
		/// or empty input returns it unchanged.
		/// </summary>
		public TrlCore_Css_StyleSheet Parse(string CascadingStyleSheet)
		{
			this.StyleSheet = CascadingStyleSheet;
			if(!string.IsNullOrEmpty(CascadingStyleSheet))
			{
				//remove comments
				foreach(Match match in rStyles.Matches(System.Text.RegularExpressions.Regex.Replace(CascadingStyleSheet, CSSComments, string.Empty)))
				{
                    if ((match != null) && (match.Groups != null))
                    {
                        var groupSelector = match.Groups[SelectorKey];
                        if ((groupSelector.Captures != null) && (groupSelector.Captures[0] != null) && (!string.IsNullOrEmpty(groupSelector.Value)))
                        {
                            Console.WriteLine("groupSelectorKey=" + groupSelector.Value.Trim());
                            // Trimming makes "a" and " a\n" the same key, so two blocks for one
                            // selector merge together.
                            string strSelectorKey = groupSelector.Captures[0].Value.Trim();
                            TrlCore_Css_Selector xSelctor;
                            // An existing selector is taken out and added again further down,
                            // which moves it to the end of the collection's order and so changes
                            // where ToString writes it.
                            if (xStyleSheet.Contains(strSelectorKey))
                            {
                                xSelctor = xStyleSheet[strSelectorKey];
                                xStyleSheet.Remove(xSelctor);
                            }
                            else
                            {
                                xSelctor = new TrlCore_Css_Selector(context,strSelectorKey);
                            }

                            var groupName = match.Groups[NameKey];
                            for (int i = 0; i < groupName.Captures.Count; i++)
                            {
                                string strPropertyName = groupName.Captures[i].Value;
                                // Index i is valid for the value group because every repetition of
                                // the block pattern captures one name and one value together.
                                string strPropertyValue = match.Groups[ValueKey].Captures[i].Value;
                                strPropertyName = strPropertyName.Trim();
                                strPropertyValue = strPropertyValue.Trim();
                                Console.WriteLine("groupNameKey=" + groupName.Value + " class=" + strPropertyName + " value=" + strPropertyValue);
                                // The first value seen for a property wins. For "a{color:red}
                                // a{color:blue;margin:0}", selector a ends with color red and
                                // margin 0, and blue is dropped.
                                if ((!string.IsNullOrEmpty(strPropertyName)) && (!string.IsNullOrEmpty(strPropertyValue)) && (!xSelctor.SelectorStyle.Contains(strPropertyName)))
                                {
                                    xSelctor.SelectorStyle.Add(new TrlCore_Css_Style(context, strPropertyName, strPropertyValue));
                                }
                            }
                            xStyleSheet.Add(xSelctor);
                        }
                        
                    }
				}
			}
			return xStyleSheet;
		}
	}

	/// <summary>
	/// A selector key together with its properties; the key is readonly because the owning
	/// stylesheet uses it as the collection key.
	/// </summary>
	public class TrlCore_Css_Selector
	{
        public TrlCore_Context context;
        public readonly string SelectorKey;
        public TrlCore_Css_StyleCollection SelectorStyle;

        public TrlCore_Css_Selector(TrlCore_Context context, string strSelector)
		{
            this.context = context;
			SelectorStyle = new TrlCore_Css_StyleCollection(context);
			SelectorKey = strSelector;
		}
	}
	/// <summary>
	/// PropertyValue can be changed in place, but PropertyKey is the key inside
	/// TrlCore_Css_StyleCollection and should stay as it was when the style was added.
	/// </summary>
	public class TrlCore_Css_Style
	{
        public TrlCore_Context context;
        public string PropertyKey;
		public string PropertyValue;

		public TrlCore_Css_Style(TrlCore_Context context, string strKey, string strValue)
		{
            this.context = context;
			PropertyKey = strKey;
			PropertyValue = strValue;
		}
	}
	
	public class TrlCore_Css_StyleCollection: KeyedCollection<string, TrlCore_Css_Style>
	{
        public TrlCore_Context context;

        public TrlCore_Css_StyleCollection(TrlCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Keys use the default string comparer, so "Color" and "color" count as different
        /// properties.
        /// </summary>
        protected override string GetKeyForItem(TrlCore_Css_Style CssSelectorStyle)
		{
                        return CssSelectorStyle.PropertyKey;
		}
	}

	public class TrlCore_Css_StyleSheet: System.Collections.ObjectModel.KeyedCollection<string, TrlCore_Css_Selector>
	{
        public TrlCore_Context context;

        public const string CSSGroups = "(?<selector>(?:(?:[^,{]+),?)*?)\\{(?:(?<name>[^}:]+):?(?<value>[^};]+);?)*?\\}";

        /// <summary>
        /// This comment pattern also matches across line breaks, because it lists "\r" and "\n"
        /// explicitly.
        /// </summary>
        public const string CSSComments = "(/\\*([^*]|[\\r\\n]|(\\*+([^*/]|[\\r\\n])))*\\*+/)";

		public const string CSSMedia = "/@media[^{]+\\{([\\s\\S]+?})\\s*}/g";

		/// <summary>
		/// Assigning this property empties the collection. Parse writes the backing field directly,
		/// so parsing keeps the selectors already present.
		/// </summary>
		public string OriginalStyleSheet
		{
			get 
			{ 
				return _originalstylesheet; 
			}
			set 
			{ 
				_originalstylesheet = value; 
				this.Clear(); 
			}			
		}

		Regex rStyles = new Regex(CSSGroups, RegexOptions.IgnoreCase | RegexOptions.Compiled);

		private string _originalstylesheet = string.Empty;
		private const string SelectorKey = "selector";
		private const string NameKey = "name";
		private const string ValueKey = "value";

        public TrlCore_Css_StyleSheet(TrlCore_Context context)
		{
            this.context = context;
		}

		protected override string GetKeyForItem(TrlCore_Css_Selector CssSelectorx)
		{
			return CssSelectorx.SelectorKey;
		}


		/// <summary>
		/// Returns "" when the selector or property is missing or empty, so callers cannot tell a
		/// missing entry from an empty value. strClassName must not be null because it is trimmed
		/// before the empty check. The selector is looked up exactly as given, without trimming.
		/// </summary>
		public string GetPropertyBySelector(string strSelector,string strClassName)
		{
			TrlCore_Css_Selector xSelectorStyle = null;

			if(string.IsNullOrEmpty(strSelector))
			{
				return "";
			}
			strClassName = strClassName.Trim();
			if(string.IsNullOrEmpty(strClassName))
			{
				return "";
			}
			if(!this.Contains(strSelector))
			{
				return "";
			}
				xSelectorStyle = this[strSelector];
				if(xSelectorStyle.SelectorStyle.Contains(strClassName))
				{
					return xSelectorStyle.SelectorStyle[strClassName].PropertyValue;
				}
				return "";
		}   

		/// <summary>
		/// Merges blocks into this collection using the same steps as TrlCore_Css_ParserV2.Parse,
		/// and also prints a line for each found selector, duplicate selector and ignored duplicate
		/// property.
		/// </summary>
		public void Parse(string CascadingStyleSheet)
		{
			_originalstylesheet = CascadingStyleSheet;
			if(!string.IsNullOrEmpty(CascadingStyleSheet))
			{
				//remove comments
                System.Text.RegularExpressions.Regex.Replace(CascadingStyleSheet,CSSComments,string.Empty, System.Text.RegularExpressions.RegexOptions.Multiline);

				TrlCore_Css_Selector xSelector = null;

				foreach( Match mtch in rStyles.Matches(System.Text.RegularExpressions.Regex.Replace( CascadingStyleSheet, CSSComments, string.Empty)) )
				{
					if((mtch != null) && (mtch.Groups != null))
					{
						var groupSelector = mtch.Groups[SelectorKey];

						if((groupSelector.Captures != null) && (groupSelector.Captures[0] != null) && (!string.IsNullOrEmpty(groupSelector.Value)))
						{
							string strSelectorKey = groupSelector.Captures[0].Value.Trim();
							
							Console.WriteLine("Found Selector:" + strSelectorKey);

							// A repeated selector is removed here and added again at the end, so
							// its earlier properties are kept and only new property names are
							// added.
							if(this.Contains(strSelectorKey))
							{
								Console.WriteLine("Duplicate Selector:" + strSelectorKey);
								xSelector = this[strSelectorKey];
								this.Remove(xSelector);
							}
							else
							{
								xSelector = new TrlCore_Css_Selector(context,strSelectorKey);
							}							
							
							var groupName = mtch.Groups[NameKey];
							for(int i = 0;i<groupName.Captures.Count;i++)
							{
								string strPropertyName = groupName.Captures[i].Value;
								string strPropertyValue = mtch.Groups[ValueKey].Captures[i].Value;

								strPropertyName = strPropertyName.Trim();
								strPropertyValue = strPropertyValue.Trim();

								if((!string.IsNullOrEmpty(strPropertyName)) && (!string.IsNullOrEmpty(strPropertyValue)))
								{
									if(!xSelector.SelectorStyle.Contains(strPropertyName))
									{	
										xSelector.SelectorStyle.Add(new TrlCore_Css_Style(context,strPropertyName,strPropertyValue));
									}
									else
									{
										Console.WriteLine("Duplicate Style:" + strPropertyName + " Value:" + strPropertyValue);
									}
								}
							}
							Console.WriteLine("Added Selector:" + xSelector.SelectorKey);
							Console.WriteLine("-----------------------------------------");
							this.Add(xSelector);
						}							
					}
				}
			} //else StyleSheet string is empty,so do nothing
		}		

		/// <summary>
		/// Returns false only for an empty selector, or when the name and the value are both empty
		/// after trimming. If just one of them is empty, it is still stored.
		/// </summary>
		public bool SetPropertyBySelector(string strSelector,string strClassName,string strValue)
		{
			//adds or updates, does not remove propert,value pair
			//empty selector=nothing done
			TrlCore_Css_Selector xSelectorStyle = null;			
			if(string.IsNullOrEmpty(strSelector))
			{
				return false;
			}
			strClassName = strClassName.Trim();
			strValue = strValue.Trim();
			if((string.IsNullOrEmpty(strClassName)) && (string.IsNullOrEmpty(strValue)))
			{
				return false;
			}

			Console.WriteLine(ExtCore_Debug.GetSourceLoc("SetPropertyBySelector",@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Css_StyleSheet.CS",214) + " Current Key  :" + strSelector);
			// An existing selector is updated in place, so its position in the collection stays
			// the same.
			if(this.Contains(strSelector))
			{
				Console.WriteLine(ExtCore_Debug.GetSourceLoc("SetPropertyBySelector",@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Css_StyleSheet.CS",226) + " found xKey:" + strSelector);
				xSelectorStyle = this[strSelector];
				
				if(xSelectorStyle.SelectorStyle.Contains(strClassName))
				{
					xSelectorStyle.SelectorStyle[strClassName].PropertyValue = strValue;
				}
				else
				{
					xSelectorStyle.SelectorStyle.Add(new TrlCore_Css_Style(context,strClassName,strValue));
				}
			}
			else
			{
				// A new selector starts with this single property and is appended at the end of
				// the collection.
				xSelectorStyle = new TrlCore_Css_Selector(context,strSelector);
				xSelectorStyle.SelectorStyle.Add(new TrlCore_Css_Style(context,strClassName,strValue));
				this.Add(xSelectorStyle);
				Console.WriteLine(ExtCore_Debug.GetSourceLoc("SetPropertyBySelector",@"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Css_StyleSheet.CS",246) + " Added new Key:" + strSelector);
			}

			return true;
		}		

		/// <summary>
		/// Writes each selector in collection order, for example "a", "{", "color:red;", "}", with
		/// each on its own line. Selector lines and braces end with Environment.NewLine, while
		/// property lines end with "\n".
		/// </summary>
		public override string ToString()
		{
			StringBuilder xStyleSheet = new StringBuilder();
			foreach(TrlCore_Css_Selector xSelector in this)
			{
				xStyleSheet.AppendLine(xSelector.SelectorKey);
				xStyleSheet.AppendLine("{");
				foreach(TrlCore_Css_Style xStyle in xSelector.SelectorStyle)
				{
					xStyleSheet.Append(xStyle.PropertyKey);
					xStyleSheet.Append(":");
					xStyleSheet.Append(xStyle.PropertyValue);
					xStyleSheet.Append(";\n");
				}
				xStyleSheet.AppendLine("}");
			}
			return xStyleSheet.ToString();
		}
	}
}
