namespace ExtDeskNet
{
    /// <summary>
    /// Status codes returned by checks such as ExtDesk_Panel_Card.EnsureUniqueStringValue: 0 when
    /// the value passed, 1 when an error was shown.
    /// </summary>
    public static class ExtDesk_Status
    {
        public const int NORMAL = 0;
        public const int ERROR = 1;
    }
}
