/*
 * Holds two fixed string constants used as serialization property keys.
 */
namespace ExtCore
{
    public static class ExtCore_SerializationProperties
    {
        public static readonly string WebBrowserPanel_ctlToolUrl = "_QD122327";
        public static readonly string RichTextPanel_Text = "_QD124620";
    }
}
