/*
 * Fixes the labels an import uses to say what each source column holds: addresses, phones, names,
 * contribution fields, attribute builder parts and control labels such as Do Not Import. The
 * values are display strings with uneven spacing and casing, so a label matches a constant only
 * when written character for character the same. Constants are kept in alphabetical order by name.
 */
namespace TrlCore {
    public static class TrlCore_Import_Col_Label {
        /// <summary>
        /// Only the first address has Latitude and Longitude labels; Addr2 has the rest of the set.
        /// Each address also has a combined CityStateZip label beside the separate City, State and
        /// ZipCode ones.
        /// </summary>
        public const string Addr1_Address = "Addr1 Address";
        public const string Addr1_City = "Addr1 City";
        public const string Addr1_CityStateZip = "Addr1 CityStateZip";
        public const string Addr1_Latitude = "Addr1 Latitude";
        public const string Addr1_Longitude = "Addr1 Longitude";
        public const string Addr1_Nation = "Addr1 Nation";
        public const string Addr1_State = "Addr1 State";
        public const string Addr1_ZipCode = "Addr1 ZipCode";
        public const string Addr2_Address = "Addr2 Address";
        public const string Addr2_City = "Addr2 City";
        public const string Addr2_CityStateZip = "Addr2 CityStateZip";
        public const string Addr2_Nation = "Addr2 Nation";
        public const string Addr2_State = "Addr2 State";
        public const string Addr2_ZipCode = "Addr2 ZipCode";
        public const string AltPhone = "AltPhone";
        public const string AltPhone2 = "AltPhone2";
        public const string AttrBuilderDate = "Attribute Builder / Date";
        public const string AttrBuilderFolder = "Attribute Builder / Attribute Folder Name";
        public const string AttrBuilderName = "Attribute Builder / Attribute Name";
        /// <summary>
        /// The other three attribute builder labels begin with this value followed by a space,
        /// slash and space, so a prefix test with it matches all four.
        /// </summary>
        public const string AttrBuilderPrefix = "Attribute Builder";
        public const string AttrBuilderValue = "Attribute Builder / Value";
        public const string BusFaxPhone = "BusFaxPhone";
        public const string BusPhone = "BusPhone";
        public const string BusPhone2 = "BusPhone2";
        public const string CellPhone = "CellPhone";
        /// <summary>
        /// The Ctr_ labels drop the Ctr prefix, and some contain spaces, such as Allocation Amount,
        /// while others do not, such as AmountFromOther.
        /// </summary>
        public const string Ctr_AllocationAmount = "Allocation Amount";
        public const string Ctr_AllocationFund = "Allocation Fund";
        public const string Ctr_AllocationPercent = "Allocation Percent";
        public const string Ctr_Amount = "Amount";
        public const string Ctr_AmountFromOther = "AmountFromOther";
        public const string Ctr_ContributionDate = "Contribution Date";
        public const string Ctr_EventID = "Event ID";
        public const string Ctr_EventString = "EventString";
        public const string Ctr_MemorialTypeIDstr = "Memorial Type ID String";
        public const string Ctr_NonMonetaryQty = "Non-Monetary Item Quantity";
        public const string Ctr_NonMonetaryTypeIDstr = "Non-Monetary Type ID string";
        public const string DoNotImport = "Do Not Import";
        public const string Email = "Email";
        public const string Employer = "Employer";
        public const string FaxPhone = "FaxPhone";
        public const string FirstName = "FirstName";
        public const string HomePhone = "HomePhone";
        /// <summary>
        /// ImportReferenceKey's label has no spaces, but ImportReferenceString's label is Import
        /// Reference String.
        /// </summary>
        public const string ImportReferenceKey = "ImportReferenceKey";
        public const string ImportReferenceString = "Import Reference String";
        public const string JobTitle = "JobTitle";
        public const string LastName = "LastName";
        /// <summary>
        /// This label uses an underscore, Log_Array, unlike every other label here.
        /// </summary>
        public const string LogArray = "Log_Array";
        public const string Occupation = "Occupation";
        public const string Party = "Party";
        public const string TBZRecordID = "Trail Blazer Record ID";
    }

}
