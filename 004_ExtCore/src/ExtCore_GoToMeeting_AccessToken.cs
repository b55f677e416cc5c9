/*
 * Holds an access token and the account it belongs to as public get/set properties, with no
 * behaviour of its own. Callers fill these properties and read them directly.
 */
namespace ExtCore
{
    public class ExtCore_GoToMeeting_AccessToken {
        public ExtCore_Context context;
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string refresh_token { get; set; }
        public long expires_in { get; set; }
        public string account_key { get; set; }
        public string account_type { get; set; }
        public string email { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string organizer_key { get; set; }
        public string version { get; set; }
    }
}
