namespace TrlCore {
    ///public - Enum values must NEVER be changed.  They are user-visible through the API.

    public enum TrlCore_Enum_Project {
        /// <summary>
        /// Values run from 1 to 19 with gaps at 7, 11, 12, 14, 15 and 16. A new member must not
        /// reuse a gap without checking stored data.
        /// </summary>
        CommonInfrastructure = 18,
        HolidayVacationPersonal = 19,
        SoldeTor = 2,
        TB_Admin = 13,
        TB_DataImport = 9,
        TB_Development = 5,
        TB_KBWriting = 10,
        TB_Sales = 8,
        TB_Support = 4,
        TB_Training = 6,
        TB_Unclassified = 1,
        MAS500 = 17,
        GaldaLia = 3
    };
}
