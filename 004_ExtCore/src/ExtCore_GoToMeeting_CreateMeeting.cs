/*
 * Holds the values for a meeting-creation request as settable properties, with no logic.
 */
namespace ExtCore {
    public class ExtCore_GoToMeeting_CreateMeeting
    {
        public ExtCore_Context context;
        public string subject { get; set; }
        public string starttime { get; set; }
        public string endtime { get; set; }
        /// <summary>
        /// A new instance starts as hybrid and scheduled, with an empty time zone key and
        /// passwordrequired false, until a caller overwrites them.
        /// </summary>
        public string conferencecallinfo { get; set; } = "hybrid";
        public string timezonekey { get; set; } = "";
        public string meetingtype { get; set; } = "scheduled";
        public bool passwordrequired { get; set; }
    }
}
