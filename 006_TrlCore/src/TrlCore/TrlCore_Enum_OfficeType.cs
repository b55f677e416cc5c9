/*
 * Office type codes without level prefixes. Every value from 10518 to 10536 also appears in
 * TrlCore_Enum_Office; for example, Governor and State_Governor are both 10520. Judge,
 * StateBallotQuestion, SlateMailer, CommissionerOfAgriculture and CountyAttorney also share values
 * with that enum. Most other members fill 45645 to 45666, a range TrlCore_Enum_Office does not
 * use.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_OfficeType
    {
        Assessor = 45651,
        AttorneyGeneral = 10530,
        BoardOfEducationMember = 10528,
        BoardOfEqualizationMember = 45648,
        BoardOfSupervisors = 45652,
        CityAttorney = 45653,
        CityCouncilMember = 10525,
        CommissionerOfAgriculture = 44114,
        CommunityCollegeBoard = 45654,
        CountyAttorney = 45612,
        CountyCommissioner = 10522,
        CountyCounsel = 45663,
        CountySupervisor = 45662,
        DistrictAttorney = 45656,
        Governor = 10520,
        InsuranceCommissioner = 45646,
        Judge = 42327,
        LibraryBoardMember = 10527,
        LieutenantGovernor = 45645,
        LocalController = 45655,
        LocalTreasurer = 45661,
        Mayor = 10521,
        ParkBoardMember = 10529,
        PlanningCommissioner = 45658,
        PublicDefender = 45657,
        PublicEmployeesRetirementSystem = 45649,
        SecretaryOfState = 10531,
        SheriffCoroner = 45664,
        /// <summary>
        /// Sherriff 45659 and SheriffCoroner 45664 are separate codes, and neither equals
        /// Other_Sheriff 47979 in TrlCore_Enum_Office.
        /// </summary>
        Sherriff = 45659,
        SlateMailer = 45118,
        StateAppelateCourtJustice = 45650,
        StateAssemblyPerson = 45665,
        /// <summary>
        /// StateAttorneyGeneral 45666 and AttorneyGeneral 10530 are distinct values, so only
        /// AttorneyGeneral matches State_AttorneyGeneral in TrlCore_Enum_Office.
        /// </summary>
        StateAttorneyGeneral = 45666,
        StateAuditor = 10532,
        StateBallotQuestion = 43311,
        StateController = 45613,
        StateRepresentative = 10524,
        StateSenator = 10523,
        StateTreasurer = 10533,
        SuperintendentOfPublicInstruction = 45647,
        SuperiorCourtJudge = 45660,
        SupremeCourtJustice = 10536,
        USPresident = 10526,
        USRepresentative = 10519,
        USSenator = 10518,
    };
}
