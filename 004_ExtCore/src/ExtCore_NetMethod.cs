/*
 * Holds a context plus a Name pair whose string is CL followed by the id zero-padded to six
 * digits.
 */
namespace ExtCore
{
    public class ExtCore_NetMethod
    {

        public ExtCore_Context context;


        public static readonly string _CL_Name = "CL004648";
        public static readonly int _ID_Name = 4648;



        public ExtCore_NetMethod(ExtCore_Context context)   
        {
            this.context = context;
        }


    }
}
