internal sealed class StringHashing {
    internal static uint ComputeStringHash(string s) {
        uint num = 0; // return value

        // Null returns 0, while an empty string returns the offset basis 2166136261.
        if (s != null) {
            num = 2166136261; // FNV offset basis

            for (var i = 0; i < s.Length; i++) {
                // multiply by the 32 bit FNV magic prime mod 2^32
                num = (s[i] ^ num) * 16777619;
            }
        }

        return num;
    }
}
