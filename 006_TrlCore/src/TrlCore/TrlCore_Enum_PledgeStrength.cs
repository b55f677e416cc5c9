namespace TrlCore
{
    public enum TrlCore_Enum_PledgeStrength
    {
        /// <summary>
        /// The Give and Raise pairs interleave: hard values are odd, soft values even.
        /// </summary>
        HardGive = 1,
        HardRaise = 3,
        SoftGive = 2,
        SoftRaise = 4,
    };
}
