/*
 * Poll call status codes. Most fall in 43113 to 43118, 44405 to 44406 or the 50281 to 50288 range.
 * LeftToCall_Obsolete is 0, the enum's default value.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Poll_Status
    {
        CallBack = 43117,
        Completed = 43115,
        ConductingPoll = 43114,
        Decline = 43116,
        Dialing = 43113,
        DisconnectedNumber = 44406,
        LeftToCall = 50281,
        LeftToCall_Obsolete = 0,
        NoAnswer = 43118,
        VoiceMail = 50288,
        WrongNumber = 44405,
    };
}
