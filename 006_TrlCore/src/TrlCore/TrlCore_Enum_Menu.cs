/*
 * Menu codes. RootValue 52976 is the lowest and Dashboard follows at 52977. The rest fill values
 * up to 52996, leaving 52988, 52989 and 52991 unused.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Menu
    {
        Calendar = 52979,
        Canvassing = 52980,
        Card_Committee = 52990,
        Committee = 52978,
        Committee_Metric = 52992,
        Communications = 52983,
        Contacts = 52981,
        Dashboard = 52977,
        Disclosure = 52985,
        Financial = 52984,
        Internal = 52987,
        Metric_Default = 52994,
        Metric_New = 52993,
        Metric_Predefined = 52996,
        Metric_Saved = 52995,
        Polling = 52982,
        RootValue = 52976,
        SystemManager = 52986,
    };
}
