namespace FecDisclosure
{
    /// <summary>
    /// Constants of the FEC filing lines.
    /// </summary>
    public static class FecConstants
    {
        /// <summary>
        /// Contributor type ids (the voter's ContributorTypeId) that decide the entity type and
        /// filer columns of a line: the three individual types, the party and the PAC.
        /// </summary>
        public enum ContributorTypeEnum
        {
            Individual = 1,
            Individual_RealEstate = 5,
            Individual_USC = 6,
            PoliticalParty = 7,
            PAC = 8,
        }
    }
}
