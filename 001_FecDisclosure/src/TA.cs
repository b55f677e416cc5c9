namespace FecDisclosure
{
    /// <summary>
    /// Lookup ids the schedule A lines switch on.
    /// </summary>
    public static class TA
    {
        /// <summary>
        /// Contributor type ids (the voter's ContributorTypeId): individual, candidate and
        /// candidate family are named by person, the others by organization name.
        /// </summary>
        public enum ContributorType
        {
            individual = 1,
            association = 2,
            business = 3,
            govt_agency = 4,
            candidate = 5,
            candidate_family = 6,
            individual_person = 7,
            union = 8,
        }
    }
}
