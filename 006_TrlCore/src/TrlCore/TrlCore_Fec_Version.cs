/*
 * Holds the file format version tags; each member name repeats the digits of its value, e.g. v8100
 * is fec_v8100.
 */
namespace TrlCore {
    public static class TrlCore_Fec_Version {
        public const string v531 = "fec_v531";
        public const string v6111 = "fec_v6111";
        public const string v6210 = "fec_v6210";
        public const string v6300 = "fec_v6300";
        public const string v6400 = "fec_v6400";
        public const string v7000 = "fec_v7000";
        public const string v8000 = "fec_v8000";
        public const string v8100 = "fec_v8100";
    }
}
