/*
 * Holds a context plus a System.Drawing Point location and Size for one paint item.
 */
using System.Drawing;


namespace ExtCore
{
    public class ExtCore_PaintItem
    {

        public ExtCore_Context context;


        public Point ItemLocation;


        public Size ItemSize;


        public ExtCore_PaintItem(ExtCore_Context context)   
        {
            this.context = context;
        }






    }
}
