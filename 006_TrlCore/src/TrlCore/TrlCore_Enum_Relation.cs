/*
 * Relationship codes between two records. Directed members are named Side1_Side2, so each
 * direction has its own value, and a pair and its reverse take neighboring numbers, as
 * Husband_Wife 1 and Wife_Husband 2. Code that flips a relation must look up the partner member
 * rather than rely on odd or even values. Director_Organization 72 sits below
 * Organization_Director 73, while Organization_Candidate 80 sits below Candidate_Organization 81.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Relation
    {
        AffiliatedOrg_AffiliatedOrg = 79,
        AssistantCampaignMngr_Organization = 97,
        AssistantTreasurer_Organization = 87,
        Aunt_Nephew = 57,
        Aunt_Niece = 55,
        /// <summary>
        /// Same-role pairs such as Boyfriend_Boyfriend 102, then ExHusband_ExHusband through
        /// Wife_Wife at 103 to 107, take one code each, because both sides read the same.
        /// </summary>
        Boyfriend_Boyfriend = 102,
        Boyfriend_Girlfriend = 5,
        Brother_Brother = 41,
        Brother_Sister = 39,
        BrotherInLaw_BrotherInLaw = 49,
        BrotherInLaw_SisterInLaw = 47,
        BusCommonlyOwned_BusCommonlyOwned = 78,
        Business_Owner = 77,
        BusinessPartner = 65,
        CampaignManager_Organization = 83,
        Candidate_Organization = 81,
        Chair_Organization = 91,
        ChiefOfStaff_Organization = 99,
        Client_Lobbyist = 101,
        Colleague = 66,
        CommitteeMember_Organization = 95,
        /// <summary>
        /// Relations without an underscore pair, such as Cousin, Colleague, Friend and
        /// BusinessPartner, have a single value that serves both sides.
        /// </summary>
        Cousin = 59,
        Customer_Vendor = 74,
        Daughter_Father = 7,
        Daughter_Mother = 9,
        DaughterInLaw_FatherInLaw = 23,
        DaughterInLaw_MotherInLaw = 25,
        Director_Organization = 72,
        Employee_Employer = 68,
        Employer_Employee = 67,
        ExHusband_ExHusband = 103,
        ExHusband_ExWife = 3,
        ExWife_ExHusband = 4,
        ExWife_ExWife = 104,
        Father_Daughter = 8,
        Father_Son = 12,
        FatherInLaw_DaughterInLaw = 24,
        FatherInLaw_SonInLaw = 28,
        FieldDirector_Organization = 93,
        FirstCousinOnceRemoved = 60,
        FirstCousinTwiceRemoved = 61,
        /// <summary>
        /// Both sides of a retired committee-to-treasurer link take this one key.
        /// </summary>
        FormerTreasurer = 83205,
        Friend = 69,
        Girlfriend_Boyfriend = 6,
        Girlfriend_Girlfriend = 105,
        Granddaughter_Grandfather = 31,
        Granddaughter_Grandmother = 33,
        Grandfather_Granddaughter = 32,
        Grandfather_Grandson = 36,
        Grandmother_Granddaughter = 34,
        Grandmother_Grandson = 38,
        Grandson_Grandfather = 35,
        Grandson_Grandmother = 37,
        HalfBrother_HalfBrother = 45,
        HalfBrother_HalfSister = 43,
        HalfSister_HalfBrother = 44,
        HalfSister_HalfSister = 46,
        Husband_Husband = 106,
        Husband_Wife = 1,
        /// <summary>
        /// Lobbyist_Client 100 reverses to Client_Lobbyist 101.
        /// </summary>
        Lobbyist_Client = 100,
        Mother_Daughter = 10,
        Mother_Son = 14,
        MotherInLaw_DaughterInLaw = 26,
        MotherInLaw_SonInLaw = 30,
        Nephew_Aunt = 58,
        Nephew_Uncle = 54,
        Niece_Aunt = 56,
        Niece_Uncle = 52,
        Organization_AssistantCampaignMngr = 96,
        Organization_AssistantTreasurer = 86,
        Organization_CampaignManager = 82,
        Organization_Candidate = 80,
        Organization_Chair = 90,
        Organization_ChiefOfStaff = 98,
        Organization_CommitteeMember = 94,
        Organization_Director = 73,
        Organization_FieldDirector = 92,
        Organization_Staff = 88,
        /// <summary>
        /// Organization_Treasurer 84 pairs with Treasurer_Organization 85, unlike FormerTreasurer,
        /// which covers both directions with one code.
        /// </summary>
        Organization_Treasurer = 84,
        Owner_Business = 76,
        SameSexPartner = 70,
        SecondCousin = 62,
        SecondCousinOnceRemoved = 63,
        SecondCousinTwiceRemoved = 64,
        Sister_Brother = 40,
        Sister_Sister = 42,
        SisterInLaw_BrotherInLaw = 48,
        SisterInLaw_SisterInLaw = 50,
        Son_Father = 11,
        Son_Mother = 13,
        SonInLaw_FatherInLaw = 27,
        SonInLaw_MotherInLaw = 29,
        Staff_Organization = 89,
        Stepdaughter_Stepfather = 15,
        Stepdaughter_Stepmother = 17,
        Stepfather_Stepdaughter = 16,
        Stepfather_Stepson = 20,
        Stepmother_Stepdaughter = 18,
        Stepmother_Stepson = 22,
        Stepson_Stepfather = 19,
        Stepson_Stepmother = 21,
        /// <summary>
        /// TBUser 20053 and TBClient 20054 lie far above the other codes, which stop at 107 apart
        /// from FormerTreasurer.
        /// </summary>
        TBClient = 20054,
        TBUser = 20053,
        Treasurer_Organization = 85,
        Uncle_Nephew = 53,
        Uncle_Niece = 51,
        /// <summary>
        /// Undefined is 71, not 0, so a zero-valued relation, the enum default, matches no member.
        /// </summary>
        Undefined = 71,
        Vendor_Customer = 75,
        Wife_Husband = 2,
        Wife_Wife = 107,
    };
}
