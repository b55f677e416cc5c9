/*
 * Holds the values returned for a created meeting as plain settable properties: call info, two
 * numeric meeting identifiers, a join address and a participant limit.
 */
namespace ExtCore {
    public class ExtCore_GoToMeeting_CreateMeetingResponseData
    {
        public ExtCore_Context context;
        public string conferenceCallInfo { get; set; }
        public int meetingid { get; set; }
        public int uniqueMeetingId { get; set; }
        public string joinURL { get; set; }
        public int maxParticipants { get; set; }
    }
}
