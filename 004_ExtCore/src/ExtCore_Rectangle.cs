/*
 * Exposes one shared Rectangle with zero position and size as NullValue.
 */
namespace ExtCore
{
    public static class ExtCore_Rectangle
    {
        public static readonly System.Drawing.Rectangle NullValue = new System.Drawing.Rectangle(0, 0, 0, 0);
    }
}
