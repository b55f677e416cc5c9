using System;
using System.Collections.Generic;
using System.Text.Json;

namespace ExtCore
{
    /// <summary>
    /// Calls the GoToMeeting REST API (G2M/rest/meetings) with an organizer's OAuth access token.
    /// The tokens are kept in the registry of the system user, one key per demonstrator.
    /// </summary>
    public class ExtCore_GoToMeeting_API
    {
        public ExtCore_Context context;
        public string AccessToken { get; set; } = "";

        public const string MeetingsUrl = "https://api.getgo.com/G2M/rest/meetings";
        // Registry user of the token keys and the key of each demonstrator (voter id).
        public const int TokenUserKey = 0;
        public static readonly Dictionary<int, int> OrganizerTokenKeys = new Dictionary<int, int>
        {
            { 461, 48336 },   // GoToMeeting_Access_token_Mark
            { 40841, 48337 }, // GoToMeeting_Access_token_Joel
            { 37, 48359 },    // GoToMeeting_Access_token_Jim
        };

        public ExtCore_GoToMeeting_API(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The organizer's token is read from the registry; a voter with no token key gets "".
        /// </summary>
        public void SetOrganizerToken(ExtCore_SqlConn sqlconn, int intOrganizerVoterId)
        {
            int intKey;
            AccessToken = OrganizerTokenKeys.TryGetValue(intOrganizerVoterId, out intKey)
                ? context.global.sqlregistry.GetRegistry(sqlconn, TokenUserKey, intKey) : "";
        }

        public ExtCore_WebClient CreateWebClient()
        {
            ExtCore_WebClient webclient = new ExtCore_WebClient(context);
            webclient.Headers.Add("Accept", "application/json");
            webclient.Headers.Add("Content-Type", "application/json");
            webclient.Headers.Add("Authorization", "OAuth oauth_token=" + AccessToken);
            return webclient;
        }

        /// <summary>
        /// Creates a scheduled meeting under the organizer's account; the service answers with a
        /// list of the meetings created.
        /// </summary>
        public static List<ExtCore_GoToMeeting_CreateMeetingResponseData> CreateMeetingV2(ExtCore_Context context, DateTime dateStart, DateTime dateEnd, string strSubject, int intOrganizerVoterId)
        {
            ExtCore_GoToMeeting_API api = new ExtCore_GoToMeeting_API(context);
            api.SetOrganizerToken(null, intOrganizerVoterId);
            ExtCore_GoToMeeting_CreateMeeting createmeeting = new ExtCore_GoToMeeting_CreateMeeting
            {
                context = context,
                subject = strSubject,
                starttime = dateStart.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
                endtime = dateEnd.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
            };
            using (ExtCore_WebClient webclient = api.CreateWebClient())
            {
                string strResponse = webclient.UploadString(MeetingsUrl, "POST", JsonSerializer.Serialize(createmeeting));
                return JsonSerializer.Deserialize<List<ExtCore_GoToMeeting_CreateMeetingResponseData>>(strResponse);
            }
        }

        /// <summary>
        /// Deletes the meeting with the organizer's token and returns the body of the answer.
        /// </summary>
        public string DeleteMeetingV2(string strMeetingId, int intOrganizerVoterId)
        {
            SetOrganizerToken(null, intOrganizerVoterId);
            using (ExtCore_WebClient webclient = CreateWebClient())
            {
                return webclient.UploadString(MeetingsUrl + "/" + Uri.EscapeDataString(strMeetingId), "DELETE", "");
            }
        }
    }
}
