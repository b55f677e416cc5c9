/*
 * Holds a platform font family object, untyped, as given to the constructor.
 */
namespace ExtDeskNet
{

    public class ExtDesk_FontFamily
    {
        public object NativeFontFamily { get; set; }

        public ExtDesk_FontFamily(object objFontFamily)
        {
            NativeFontFamily = objFontFamily;
        }
    }
}
