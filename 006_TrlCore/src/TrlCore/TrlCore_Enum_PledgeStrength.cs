namespace TrlCore
{
    /// <summary>
    /// PledgeHeader.PledgeStrength, the ids 1 to 4 of the PledgeStrengthType rows in seed order.
    /// </summary>
    public enum TrlCore_Enum_PledgeStrength
    {
        OpenBid = 1,
        Soft = 2,
        Firm = 3,
        Guarnatee = 4,
    };
}
