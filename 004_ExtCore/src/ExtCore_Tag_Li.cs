/*
 * A list-item tag built on ExtCore_Tag that adds an optional data-role attribute to what the base
 * tag renders.
 */
namespace ExtCore
{
    public class ExtCore_Tag_Li : ExtCore_Tag
    {
        public string DataRole;
        public ExtCore_Context context { get => base.context; }

        public ExtCore_Tag_Li(ExtCore_Context context) : base(context) { }
        public ExtCore_Tag_Li(ExtCore_Context context,string strDataRole,string strInnerText) : base(context) 
        {
            DataRole = strDataRole;
            InnerText = strInnerText;
        }

        public override ExtCore_ArrayList GetAttributes()
        {
            ExtCore_ArrayList ALReturn = new ExtCore_ArrayList(context);
            // The attribute is left out only when DataRole is null. An empty string still gives
            // data-role="".
            if (DataRole != null) {ALReturn.Add(new ExtCore_TagAttribute(context,"data-role",DataRole));}
            return ALReturn;
        }
    }
}
