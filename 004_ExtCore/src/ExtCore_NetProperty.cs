/*
 * Holds a context plus Name and TypeName pairs. In each pair the string is CL followed by its int
 * id padded to six digits.
 */
namespace ExtCore
{
    public class ExtCore_NetProperty
    {

        public ExtCore_Context context;
        



        public static readonly  string _CL_Name = "CL004643";
        public static readonly  int    _ID_Name = 4643;




        public static readonly  string _CL_TypeName = "CL004644";
        public static readonly  int    _ID_TypeName = 4644;



        public ExtCore_NetProperty(ExtCore_Context context)   
        {
            this.context = context;
        }






    }
}
