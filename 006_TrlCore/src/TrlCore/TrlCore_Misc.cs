/*
 * Placeholder texts in angle brackets for a missing address, email or phone, plus a short
 * abbreviation for interest.
 */
namespace TrlCore {
    public static class TrlCore_Misc {
        public const string NoAddressText = "<no address>";
        public const string NoEmailAddressText = "<no email address>";
        public const string NoPhoneNumberText = "<no phone number>";

        public const string Abbrev_Interest = "Intrst";
    }
}
