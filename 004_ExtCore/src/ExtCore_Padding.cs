/*
 * Exposes padding edges as read-only properties that call abstract Access_ methods supplied by a
 * subclass, plus Horizontal and Vertical sums.
 */
namespace ExtCore
{
    public abstract class ExtCore_Padding
    {

        public ExtCore_Context context;

        public ExtCore_Padding(ExtCore_Context context)   
        {
            this.context = context;
        }




        public abstract int  Access_Bottom();


        public abstract int  Access_Left();


        public abstract int  Access_Right();


        public abstract int  Access_Top();


        /// <summary>
        /// Nothing is cached: each property read calls the matching Access_ method again, so the
        /// values follow the subclass's current state.
        /// </summary>
        public int Bottom
        {
            get
            {
                return Access_Bottom();
            }
        }



        /// <summary>
        /// Left 4 and Right 6 give 10. Each read triggers two Access_ calls.
        /// </summary>
        public int Horizontal
        {
            get
            {
                return Left + Right;

            }
        }



        public int Left
        {
            get
            {
                return Access_Left();

            }
        }


        public int Right
        {
            get
            {
                return Access_Right();

            }
        }

        public int Top
        {
            get
            {
                return Access_Top();
            }
        }



        /// <summary>
        /// Top 2 and Bottom 3 give 5.
        /// </summary>
        public int Vertical
        {
            get
            {
                return Top + Bottom;

            }
        }


    }


}
