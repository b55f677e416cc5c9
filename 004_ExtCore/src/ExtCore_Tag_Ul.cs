/*
 * An unordered-list tag. Its inner HTML is the rendered HTML of each child list item, joined in
 * the order they were added. It adds data-* attributes only for the fields that are set.
 */
using System.Text;

namespace ExtCore
{
    public class ExtCore_Tag_Ul : ExtCore_Tag
    {
        public string DataDividerTheme;
        public string DataInset;
        public string DataRole;
        public string DataTheme;
        public ExtCore_ArrayList ListItems;
        public ExtCore_Context context { get => base.context; }

        /// <summary>
        /// Every constructor creates ListItems, so AddListItem and GetInnerText never find it null.
        /// </summary>
        public ExtCore_Tag_Ul(ExtCore_Context context) : base(context) { ListItems = new ExtCore_ArrayList(context); }
        public ExtCore_Tag_Ul(ExtCore_Context context, string strId) : base(context) 
            { 
            ListItems = new ExtCore_ArrayList(context);
            Id = strId; 
            }
        public ExtCore_Tag_Ul(ExtCore_Context context, string strId, string strDataRole) : base(context) 
            { 
            ListItems = new ExtCore_ArrayList(context);
            Id = strId; DataRole = strDataRole; 
            }
        public ExtCore_Tag_Ul(ExtCore_Context context, string strId,string strDataRole,string strInset) : base(context) 
            { 
            ListItems = new ExtCore_ArrayList(context);
            Id = strId; 
            DataRole = strDataRole;
            DataInset = strInset;
            }

        /// <summary>
        /// ListItems is an untyped list. GetInnerText casts every entry to ExtCore_Tag_Li, so any
        /// other object put straight into ListItems throws InvalidCastException when the list is
        /// rendered.
        /// </summary>
        public void AddListItem(ExtCore_Tag_Li tagli) { ListItems.Add(tagli); }
        /// <summary>
        /// Creates an item from an id, role and text. Unlike the three-string Li constructor, it
        /// also sets Id.
        /// </summary>
        public void AddListItem(string strId,string strDataRole,string strInnerText) 
        { 
            ExtCore_Tag_Li tagli = new ExtCore_Tag_Li(context); 
            tagli.Id = strId; 
            tagli.DataRole = strDataRole; 
            tagli.InnerText = strInnerText;
            AddListItem(tagli); 
        }

        public override ExtCore_ArrayList GetAttributes()
        {
            ExtCore_ArrayList ALReturn = new ExtCore_ArrayList(context);
            // Attributes come out in a fixed order: data-divider-theme, data-inset, data-role,
            // data-theme. Null fields are skipped and empty strings are kept.
            if (DataDividerTheme != null) {ALReturn.Add(new ExtCore_TagAttribute(context,"data-divider-theme",DataDividerTheme));}
            if (DataInset != null)  {ALReturn.Add(new ExtCore_TagAttribute(context,"data-inset",DataInset));}
            if (DataRole != null) {ALReturn.Add(new ExtCore_TagAttribute(context,"data-role",DataRole));}
            if (DataTheme != null) {ALReturn.Add(new ExtCore_TagAttribute(context,"data-theme",DataTheme));}
            return ALReturn;

        }
        public override string GetInnerText()
        {
            ExtCore_Tag_Li tagliCurrent;
            // The 4096 capacity only reserves space up front; longer output still grows the
            // builder.
            StringBuilder SB = new StringBuilder(4096);
            for (int i = 0; i < ListItems.Count; i++)
            {
                tagliCurrent = (ExtCore_Tag_Li)ListItems[i];
                // Each item's GetHtml is added without separators, so the output is li elements
                // side by side.
                SB.Append(tagliCurrent.GetHtml());
            }
            return SB.ToString();
        }
    }
}
