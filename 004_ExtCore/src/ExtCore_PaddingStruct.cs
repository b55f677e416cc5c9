/*
 * Mutable value type holding four padding ints. The constructor takes Left, Top, Right, Bottom in
 * that order, so (1, 2, 3, 4) sets Left to 1 and Bottom to 4.
 */
namespace ExtCore
{
    public struct ExtCore_PaddingStruct
    {

        public int Left;

        public int Top;


        public int Right;


        public int Bottom;


        public ExtCore_PaddingStruct(int intLeft,
                                     int intTop,
                                     int intRight,
                                     int intBottom)
        {
            Left = intLeft;
            Top = intTop;
            Right = intRight;
            Bottom = intBottom;
        }


    }
}
