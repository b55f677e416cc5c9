/*
 * Maps each source column of an import to the target field the user picked for it, and then
 * answers questions about that mapping while rows are read. SetColValuesExpenditure or
 * SetColValuesVoterOrContribution first builds the table objects through SetUpSqlTables. Each then
 * walks the chosen field names in column order and records every recognised column position in an
 * int field, which stays -1 when the field is not mapped. The same walk sets presence flags for
 * address parts and counts the parts found in each of the two address blocks. Each text field is
 * also registered in three parallel lists holding its position, its name and a maximum length
 * taken from the matching table column, and IsDescStrCol searches those lists. The Has and Is
 * predicates then classify a column index as a date, decimal, integer, phone or address part, and
 * CanFormValidAddressBlock judges whether a block's parts add up.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// One instance describes one column mapping. The positions, flags, counters and lists are
    /// filled by a SetColValues call and are never cleared afterwards, so a second call on the same
    /// instance adds to the counters and lists left by the first; a fresh mapping needs a fresh
    /// instance.
    /// </summary>
    public class TrlCore_Import_SourceColumns
    {
        /// <summary>
        /// Running count of address parts mapped for block 1. A single Address, City, State or
        /// ZipCode column adds 1, a combined CityStateZip column adds 3, and a street builder with
        /// no address line adds 1 after the loop. CanFormValidAddressBlock(1) compares this total
        /// against 4.
        /// </summary>
        private int intAddress1FieldCtr;
        /// <summary>
        /// Same count for address block 2, filled only by SetColValuesVoterOrContribution, since
        /// the expenditure mapping knows no second block. CanFormValidAddressBlock(2) reads it.
        /// </summary>
        private int intAddress2FieldCtr;

        /// <summary>
        /// Column positions are zero-based indexes into the list of mapped combo boxes, that is,
        /// source column numbers; -1 means that no source column maps to the field. The Has methods
        /// test these for &gt; -1, and the Is methods compare a given column index against them.
        /// </summary>
        public int   intAddress1Line1Col;
        public int   intAddress2Line1Col;
        public int   intAllocationAmountCol;
        public int   intAllocationFundCol;
        public int   intAllocationPercentCol;
        public int   intAltEmailCol;
        public int   intAltPhCol;
        public int   intAlt2PhCol;
        public int   intBusPhCol;
        public int   intBus2PhCol;
        public int   intBusFaxPhCol;
        public int   intCategoryCodeIdCol;
        public int   intCellPhCol;
        public int   intCity1Col;
        public int   intCity2Col;
        public int   intCityStateZip1Col;
        public int   intCityStateZip2Col;
        /// <summary>
        /// Holds the "Date" column in an expenditure mapping and the "Contribution Date" column in
        /// a voter or contribution mapping; IsDateCol and IsCtrDateCol both test it.
        /// </summary>
        public int   intDateCol;
        public int   intAmountCol;
        public int   intCtrAmountOtherCol;
        public int   intDescriptionCol;
        /// <summary>
        /// Set only by SetColValuesExpenditure, from a column named "ElectionCycleText", and
        /// required by HasRequiredExpenditureCols.
        /// </summary>
        public int   intElectionCycleNameCol;  
        public int   intEmailCol;
        /// <summary>
        /// Set from "Employer" in the voter or contribution mapping, but in the expenditure mapping
        /// it receives the "Company Name" column, so there it means the payee company.
        /// </summary>
        public int   intEmployerCol;
        /// <summary>
        /// Shared by IsEventCol and IsIntCol, so an "Event ID" column answers true to both and is
        /// parsed as an integer.
        /// </summary>
        public int   intEventIDCol;
        public int   intEventStringCol;
        public int   intExpenditureTypeIdCol;
        public int   intStateExpenditureIdCol;
        public int   intFaxPhCol;
        public int   intFirstNameCol;
        public int   intHomePhCol;
        public int   intJobTitleCol;
        public int   intLastNameCol;      
        /// <summary>
        /// Latitude and longitude are taken only for address block 1 and are listed in IsDecCol, so
        /// their values are parsed as decimals.
        /// </summary>
        public int   intLatitudeCol;
        public int   intLongitudeCol;
        public int   intMemorialTypeIDCol;
        public int   intNation1Col;
        public int   intNation2Col;
        public int   intNonMonetaryQtyCol;
        public int   intNonMonetaryTypeIdCol;
        public int   intOccupationCol;
        public int   intPartyCol;
        public int   intPostalCode1Col;
        public int   intPostalCode2Col;
        public int   intRefKeyCol;
        public int   intState1Col;
        public int   intState2Col;
        /// <summary>
        /// Set from "Trail Blazer Record ID" or from any name that contains the configured voter-ID
        /// label; IsIntCol includes it.
        /// </summary>
        public int   intTbzVtrIdCol;
              
        /// <summary>
        /// Presence flags per address block. Unlike the position fields they also turn true through
        /// a CityStateZip column, so HasStateCol and HasPostalCodeCol report a part as present even
        /// when no separate column holds it.
        /// </summary>
        public  bool flgAddress1Builder;
        public  bool flgAddress2Builder;
        public  bool flgAddress1Line;
        public  bool flgAddress2Line;
        public  bool flgCity1;
        public  bool flgCity2;
        public  bool flgState1;
        public  bool flgState2;
        public  bool flgPostalCode1;
        public  bool flgPostalCode2;
        /// <summary>
        /// ListStrColPos, ListStrColToName and ListStrColMaxLen are parallel lists: entry i of each
        /// describes the same text column. Only Add1ToDescStrLists appends to them, so their counts
        /// stay equal.
        /// </summary>
        public  ExtCore_ArrayList ListStrColPos;
        public  ExtCore_ArrayList ListStrColToName;
        public  ExtCore_ArrayList ListStrColMaxLen;
        /// <summary>
        /// The three prefixes are searched with IndexOf in SetColValuesVoterOrContribution: a name
        /// containing both the block prefix and the builder text marks that block as using a street
        /// builder.
        /// </summary>
        public string strStreetBuilder = "StreetBuilder";
        public string strAddr1Pre = "Addr1";
        public string strAddr2Pre = "Addr2";
        public string strAddr1LinePre = "Addr1 Address";
        public string strAddr2LinePre = "Addr2 Address";
        /// <summary>
        /// Table objects created by SetUpSqlTables. In this class only their columns' MaxLength
        /// values are read, as limits for text columns. They stay null until SetUpSqlTables runs,
        /// so the AddAllToDescStrLists methods must only be called after it.
        /// </summary>
        public TrlCore_SqlTable_Address                          sqlAddress;
        public TrlCore_SqlTable_Committee                        sqlCommittee;
        public TrlCore_SqlTable_Contribution                     sqlContribution;
        public TrlCore_SqlTable_Election                         sqlElection;
        public TrlCore_SqlTable_Event                            sqlEvent;
        public TrlCore_SqlTable_Fund                             sqlFund;
        public TrlCore_SqlTable_Log                              sqlLog;
        public TrlCore_SqlTable_VoterAttribute                   sqlVtrAttribute;
        public TrlCore_SqlTable_VoterAttributeAssignment         sqlVtrAttributeAssignment;
        public TrlCore_SqlTable_Voter_Import                     sqlVtrImport;
        public TrlCore_SqlTable_Voter                            sqlVtr;
        public TrlCore_SqlTable_Payee                            sqlPayee;
        public TrlCore_SqlTable_Expenditure                      sqlExpenditure;
        public TrlCore_SqlTable_Invoice                          sqlInvoice;

        /// <summary>
        /// Supplies the configurable field labels in globalLabel, the Developer switch that enables
        /// console output, the election table for expenditure limits, and the primary database used
        /// for the voter import table.
        /// </summary>
        public TrlCore_Context context
        {
            get; set;
        }
        //=========================================
        public TrlCore_Import_SourceColumns (TrlCore_Context context)
        {
            // Positions start at -1 so that the Has methods, which test for > -1, report every
            // field as unmapped until a SetColValues call assigns a column. Flags start false and
            // the address counters start at zero for the same reason.
            this.context = context;
            intAddress1FieldCtr = 0;
            intAddress2FieldCtr = 0;
            intAddress1Line1Col              = -1;
            intAddress2Line1Col              = -1;
            intAllocationAmountCol           = -1;
            intAllocationFundCol             = -1;
            intAllocationPercentCol          = -1;
            intAltEmailCol                   = -1;
            intAltPhCol                      = -1;
            intAlt2PhCol                     = -1;
            intAmountCol                     = -1;
            intBusFaxPhCol                   = -1;
            intBusPhCol                      = -1;
            intBus2PhCol                     = -1;
            intCategoryCodeIdCol             = -1;
            intCellPhCol                     = -1;
            intCity1Col                      = -1;
            intCity2Col                      = -1;
            intCityStateZip1Col              = -1;
            intCityStateZip2Col              = -1;
            intCtrAmountOtherCol             = -1;
            intDateCol                       = -1;
            intDescriptionCol                = -1;
            intElectionCycleNameCol          = -1;    
            intEmployerCol                   = -1;
            intEmailCol                      = -1;
            intEventIDCol                    = -1;
            intEventStringCol                = -1;
            intExpenditureTypeIdCol          = -1;
            intFaxPhCol                      = -1;
            intFirstNameCol                  = -1;
            intHomePhCol                     = -1;
            intJobTitleCol                   = -1;
            intLastNameCol                   = -1;
            intLatitudeCol                   = -1;
            intLongitudeCol                  = -1;
            intMemorialTypeIDCol             = -1;
            intNation1Col                    = -1;
            intNation2Col                    = -1;
            intNonMonetaryQtyCol             = -1;
            intNonMonetaryTypeIdCol          = -1;
            intOccupationCol                 = -1;
            intPartyCol                      = -1;
            intPostalCode1Col                = -1;
            intPostalCode2Col                = -1;
            intRefKeyCol                     = -1;
            intState1Col                     = -1;
            intState2Col                     = -1;
            intTbzVtrIdCol                   = -1;
            
            // All address-part flags start false, so HasStreetBuilder, IsAddressLine, HasStateCol
            // and HasPostalCodeCol return false for both blocks until a mapped column sets them.
            flgAddress1Builder = false;
            flgAddress2Builder = false;
            flgAddress1Line    = false;
            flgAddress2Line    = false;
            flgCity1           = false;
            flgCity2           = false;
            flgState1          = false;
            flgState2          = false;
            flgPostalCode1     = false;
            flgPostalCode2     = false; 
            // The three lists are created empty here and only ever appended to, so IsDescStrCol
            // finds nothing before a SetColValues call.
            ListStrColPos      = new ExtCore_ArrayList (context);
            ListStrColToName   = new ExtCore_ArrayList (context);
            ListStrColMaxLen   = new ExtCore_ArrayList (context);
          
        }
        //===========================================
        public void Add1ToDescStrLists(int intColParm, string strParm, int intColParm2)
        {
            // Appends one entry to each parallel list, keeping position, field name and maximum
            // length at the same index. IsDescStrCol and PrintoutDescStrLists read the three lists
            // by a shared index and cast the entries back to int, string and int.
            ListStrColPos.Add(intColParm);
            ListStrColToName.Add(strParm);
            ListStrColMaxLen.Add(intColParm2);
            return;
        }
        //===========================================
         public void AddAllToDescStrListsExpenditure(int intColParm, string strParm)
         {
            // Registers a column as a length-limited text field when its name matches one of the
            // expenditure or payee fields. The first matching branch wins and a name that matches
            // none adds nothing, so Date, Amount and the ID columns never enter the lists. Payee
            // names use exact equality, while the later names use StartsWith. "CityStateZip" gets
            // City plus 2 plus State plus 1 plus ZipCode lengths; with lengths 30, 2 and 10 the
            // limit is 30 + 2 + 2 + 1 + 10 = 45. The election-cycle limit comes from
            // context.global.sqlelection rather than from sqlElection.
            if (strParm == "Company Name") Add1ToDescStrLists(intColParm,  strParm, sqlPayee.CompanyName.MaxLength);
            else if (strParm == "First Name")                         Add1ToDescStrLists(intColParm,  strParm, sqlPayee.FirstName.MaxLength);
            else if (strParm == "Last Name")                          Add1ToDescStrLists(intColParm,  strParm, sqlPayee.LastName.MaxLength);
            else if (strParm == "Address")                            Add1ToDescStrLists(intColParm,  strParm, sqlPayee.Street.MaxLength); 
            else if (strParm == "Address2")                           Add1ToDescStrLists(intColParm,  strParm, sqlPayee.Street2.MaxLength); 
            else if (strParm == "City")                               Add1ToDescStrLists(intColParm,  strParm, sqlPayee.City.MaxLength);  
            else if (strParm == "State")                              Add1ToDescStrLists(intColParm,  strParm, sqlPayee.State.MaxLength);
            else if (strParm == "ZipCode")                            Add1ToDescStrLists(intColParm,  strParm, sqlPayee.ZipCode.MaxLength);
            else if (strParm == "CityStateZip")  Add1ToDescStrLists(intColParm,  strParm, (sqlPayee.City.MaxLength      +
                                                                                          2                            +
                                                                                          sqlPayee.State.MaxLength     +
                                                                                          1                            +
                                                                                          sqlPayee.ZipCode.MaxLength));
           
            else if (strParm == "BusPhone")                       Add1ToDescStrLists(intColParm,  strParm, sqlPayee.Phone.MaxLength);
            else if (strParm == "BusPhoneExt")                    Add1ToDescStrLists(intColParm,  strParm, sqlPayee.PhoneExt.MaxLength);
            else if (strParm.StartsWith ("CreditorTypeCode"))     Add1ToDescStrLists(intColParm,  strParm, sqlPayee.CreditorTypeCode.MaxLength);
            else if (strParm.StartsWith ("EntityTypeCode"))       Add1ToDescStrLists(intColParm,  strParm, sqlPayee.EntityTypeCode.MaxLength);
            else if (strParm.StartsWith ("User001"))              Add1ToDescStrLists(intColParm,  strParm, sqlPayee.User001.MaxLength);
          
            
         
            else if (strParm.StartsWith ("CheckNumber"))          Add1ToDescStrLists(intColParm,  strParm, sqlExpenditure.CheckNumber.MaxLength);
            else if (strParm.StartsWith ("Description"))          Add1ToDescStrLists(intColParm,  strParm, sqlExpenditure.Description.MaxLength);
            else if (strParm.StartsWith ("ImportReferenceKey"))   Add1ToDescStrLists(intColParm,  strParm, sqlExpenditure.UserString01.MaxLength);
            else if (strParm.StartsWith ("ElectionCycleText"))    Add1ToDescStrLists(intColParm,  strParm, context.global.sqlelection.ElectionName.MaxLength);
                 
            // Reached whether or not a branch matched; for an unmatched name the lists are
            // unchanged, and IsDescStrCol then returns false with a length of -1 for that column.
            return;
         }
        //===========================================
        public void AddAllToDescStrListsVtrOrCtr(int intColParm, string strParm)
        {
            // Registers a text column for a voter or contribution import with the MaxLength of the
            // table column it fills. The chain is first-match: fixed names are compared exactly or
            // by prefix, and configured labels from context.globalLabel are matched with Contains,
            // so a renamed label still maps. Order therefore matters: the "County Code" branch
            // sits before the plain County branch, because a name holding the county label plus "
            // Code" also contains the bare label. All eight phone names share the PhoneHome
            // length, the extension names share PhoneHomeExt, voter user fields 1 to 12 share
            // User001, and the address user fields share User01.
            if (strParm == "Attribute Builder / Attribute Folder Name" || 
                strParm == "Attribute Builder / Attribute Name") Add1ToDescStrLists (intColParm, strParm, sqlVtrAttribute.AttributeName.MaxLength);
            else if (strParm == "Attribute Builder / Value")          Add1ToDescStrLists(intColParm, strParm, sqlVtrAttributeAssignment.Note.MaxLength);
            else if (strParm.StartsWith ("Addr1 Address") ||
                     strParm.StartsWith ("Addr2 Address") ||
                     strParm == "Address Non Standard")               Add1ToDescStrLists(intColParm, strParm, sqlAddress.Street.MaxLength);
            else if (strParm == "Addr1 City" ||
                     strParm == "Addr2 City")                         Add1ToDescStrLists(intColParm, strParm, sqlAddress.City.MaxLength);
            else if (strParm == "Addr1 State" ||
                     strParm == "Addr2 State"     ||
                     strParm.Contains (context.globalLabel.General_State.Label))       
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.State.MaxLength);
            else if (strParm == "Addr1 ZipCode" ||
                     strParm == "Addr2 ZipCode"   ||
                     strParm.Contains (context.globalLabel.General_Zip.Label))           
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.ZipCode.MaxLength);                   
            else if (strParm == "Addr1 CityStateZip" ||
                     strParm == "Addr2 CityStateZip" ||
                     strParm.Contains (context.globalLabel.General_CityStateZip.Label)) 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.City.MaxLength);
            else if (strParm == "Addr1 ZipCodePlus4(4 chars only)" ||
                     strParm == "Addr2 ZipCodePlus4")                 Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NA_ZipCodePlus4.MaxLength);
            else if (strParm == "Addr1 Appeals Court District")       Add1ToDescStrLists(intColParm, strParm, sqlAddress.Judicial_AppealsCourtDistrict.MaxLength);
            else if (strParm.StartsWith ("Addr1 AptBuilder") ||
                     strParm.StartsWith ("Addr2 AptBuilder"))         Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NA_AptBuilder1.MaxLength);
            else if (strParm == "Addr1 CART" ||
                     strParm == "Addr2 CART")                         Add1ToDescStrLists(intColParm, strParm, sqlAddress.MailCarrierRoute.MaxLength);
            else if (strParm == "Addr1 CD" ||
                     strParm.Contains (context.globalLabel.Address_CD.Label))          
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.CD.MaxLength);       
            else if (strParm == "Addr1 COA" ||
                     strParm == "Addr2 COA")                          Add1ToDescStrLists (intColParm, strParm, sqlAddress.COA.MaxLength);
            else if (strParm == "Addr1 City Council" ||
                     strParm.Contains (context.globalLabel.Address_CityCouncilDistrict.Label))       
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.CityCouncilDistrict.MaxLength);
            else if (strParm == "Addr1 Commissioner District" ||
                     strParm.Contains (context.globalLabel.Address_CommissionerDistrict.Label))     
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.Commissioner_PoliceJuryDistrict.MaxLength);    
            else if (strParm == "Addr1 County Code" ||
                     strParm == "Addr2 County Code" ||
                     strParm.Contains (context.globalLabel.Address_County.Label + " Code")) 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.County.MaxLength);                                                     
            else if (strParm == "Addr1 County" ||
                     strParm == "Addr2 County" ||         
                     strParm.Contains (context.globalLabel.Address_County.Label)) 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.County.MaxLength);                                                     
            else if (strParm == "Addr1 DPT" ||
                     strParm == "Addr2 DPT")                          Add1ToDescStrLists(intColParm, strParm, sqlAddress.MailDeliveryPoint.MaxLength);
            else if (strParm == "Addr1 DSF" ||
                     strParm == "Addr2 DSF")                          Add1ToDescStrLists(intColParm, strParm, sqlAddress.DSF.MaxLength);
            else if (strParm == "Addr1 District Court")               Add1ToDescStrLists(intColParm, strParm, sqlAddress.Judicial_DistrictCourtDistrict.MaxLength);
            else if (strParm == "Addr1 FIPS" ||
                     strParm == "Addr2 FIPS")                         Add1ToDescStrLists(intColParm, strParm, sqlAddress.FIPS.MaxLength);
            else if (strParm == "Addr1 Hospital" ||
                     strParm.Contains (context.globalLabel.Address_HospitalDistrict.Label))      
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.HospitalDistrict.MaxLength); 
            else if (strParm.StartsWith ("Addr1 HouseNumBuilder") ||
                     strParm.StartsWith ("Addr2 HouseNumBuilder"))    Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NA_HouseNumBuilder1.MaxLength);
            else if (strParm == "Addr1 Justice of Peace")             Add1ToDescStrLists(intColParm, strParm, sqlAddress.Judicial_JusticeofPeaceDistrict.MaxLength);
            else if (strParm == "Addr1 LD" ||
                     strParm.Contains (context.globalLabel.Address_LD.Label))                                                                                         
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.LD.MaxLength);    
            else if (strParm == "Addr1 LOO" ||
                     strParm == "Addr2 LOO")                          Add1ToDescStrLists(intColParm, strParm, sqlAddress.LOO.MaxLength);
            else if (strParm == "Addr1 LOT" ||
                     strParm == "Addr2 LOT")                          Add1ToDescStrLists(intColParm, strParm, sqlAddress.LOT.MaxLength);
            else if (strParm == "Addr1 MCDname" ||
                     strParm.Contains (context.globalLabel.Address_McdName.Label))                                                                                         
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.McdName.MaxLength);
            else if (strParm == "Addr1 Nation" ||
                     strParm == "Addr2 Nation")                       Add1ToDescStrLists(intColParm, strParm, sqlAddress.NationCode.MaxLength);
            else if (strParm == "Addr1 Park" ||
                     strParm.Contains (context.globalLabel.Address_ParkDistrict.Label))                                                                                            
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.ParkDistrict.MaxLength); 
            else if (strParm == "Addr1 PrecinctCode" ||
                     strParm.Contains (context.globalLabel.Address_PrecinctCode.Label))                                                                                                 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.PrecinctCode.MaxLength);
            else if (strParm == "Addr1 PrecinctName" ||
                     strParm.Contains (context.globalLabel.Address_PrecinctName.Label))                                                                                         
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.PrecinctName.MaxLength);
            else if (strParm == "Addr1 Public Service Comm")          Add1ToDescStrLists(intColParm, strParm, sqlAddress.PublicServiceComm.MaxLength);
            else if (strParm == "Addr1 SD" ||
                     strParm.Contains (context.globalLabel.Address_SD.Label))                                                                               
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.SD.MaxLength);
            else if (strParm == "Addr1 School District" ||
                     strParm.Contains (context.globalLabel.Address_SchoolDistrict.Label))             
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.SchoolDistrict.MaxLength);
            else if (strParm == "Addr1 School Sub District" ||
                     strParm.Contains (context.globalLabel.Address_SchoolSub_BoardDistrict.Label))      
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.SchoolSub_BoardDistrict.MaxLength);
            else if (strParm == "Addr1 Soilwater" ||
                     strParm.Contains (context.globalLabel.Address_SoilWaterDistrict.Label))        
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.SoilWaterDistrict.MaxLength);
            else if (strParm == "Addr1 StateMCDcode" ||
                     strParm.Contains (context.globalLabel.Address_McdCode.Label))        
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.StateMcdCode.MaxLength);
            else if (strParm == "Addr1 State Board" ||
                     strParm.Contains (context.globalLabel.Address_StateBoard_BESE.Label))                                                                    
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.StateBoard_BESE.MaxLength);
            else if (strParm.StartsWith ("Addr1 StreetBuilder") ||
                     strParm.StartsWith ("Addr2 StreetBuilder"))      Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NA_StreetBuilder1.MaxLength);
            else if (strParm == "Addr1 Supreme Court District")       Add1ToDescStrLists(intColParm, strParm, sqlAddress.Judicial_SupremeCourtDistrict.MaxLength);  
            else if (strParm == "Addr1 VoterWardCode" ||
                     strParm.Contains (context.globalLabel.Address_Ward.Label))                                     
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.VoterWardCode.MaxLength);                              
            else if (strParm.StartsWith ("Addr1 User")  ||
                     strParm.StartsWith ("Addr2 User")  ||
                     strParm.Contains (context.globalLabel.Address_UserField01.Label)  ||
                     strParm.Contains (context.globalLabel.Address_UserField02.Label)  ||
                     strParm.Contains (context.globalLabel.Address_UserField03.Label ) ||
                     strParm.Contains (context.globalLabel.Address_UserField04.Label ) ||
                     strParm.Contains (context.globalLabel.Address_UserField05.Label)  ||  
                     strParm.Contains (context.globalLabel.Address_UserField06.Label)  ||  
                     strParm.Contains (context.globalLabel.Address_UserField07.Label)  ||  
                     strParm.Contains (context.globalLabel.Address_UserField08.Label)  ||  
                     strParm.Contains (context.globalLabel.Address_UserField09.Label)  ||  
                     strParm.Contains (context.globalLabel.Address_UserField10.Label)) 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlAddress.User01.MaxLength);
            else if (strParm == "Address Effective Date string_mmddyyyy") 
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.AddressEffectiveDate_stringMMDDYyyy.MaxLength); 
            else if (strParm == "AffidavitNumber")                    Add1ToDescStrLists(intColParm, strParm, sqlVtr.AffidavitNumber.MaxLength);        
            else if (strParm == "AltEmail" ||
                     strParm == "Email")                              Add1ToDescStrLists(intColParm, strParm, sqlVtr.EmailAddress.MaxLength);   
            else if (strParm == "AltEmailNote" ||
                     strParm == "EmailNote")                          Add1ToDescStrLists(intColParm, strParm, sqlVtr.EmailNote.MaxLength);     
            else if (strParm == "AltPhone"  ||
                     strParm == "BusPhone"  ||
                     strParm == "FaxPhone"  ||
                     strParm == "BusFaxPhone"   ||
                     strParm == "HomePhone" ||
                     strParm == "BusPhone2"   ||
                     strParm == "AltPhone2" ||
                     strParm == "CellPhone" ||
                     strParm.Contains (context.globalLabel.General_Cell.Label))                             
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlVtr.PhoneHome.MaxLength);  
            else if (strParm == "AltPhoneExt"  ||
                     strParm == "BusPhoneExt"  ||
                     strParm == "FaxPhoneExt"  ||
                     strParm == "BusFaxPhoneExt"   ||
                     strParm == "HomePhoneExt" ||
                     strParm == "BusPhoneExt2" ||
                     strParm == "AltPhoneExt2" ||
                     strParm == "CellPhoneExt")                      Add1ToDescStrLists(intColParm, strParm, sqlVtr.PhoneHomeExt.MaxLength);           
            else if (strParm.StartsWith ("PhoneBuilder")           ||
                     strParm.StartsWith ("BusPhoneBuilder")        ||
                     strParm.StartsWith ("AltPhoneBuilder"))          Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.PhoneBuilder1.MaxLength); 
            else if (strParm == "BirthPlace")                         Add1ToDescStrLists(intColParm, strParm, sqlVtr.BirthPlace.MaxLength);     
            else if (strParm == "CFBRegistration")                    Add1ToDescStrLists(intColParm, strParm, sqlVtr.CFBRegistration.MaxLength);    
            else if (strParm == "Employer")                           Add1ToDescStrLists(intColParm, strParm, sqlVtr.Employer.MaxLength);      
            else if (strParm == "EmployeeID")                         Add1ToDescStrLists(intColParm, strParm, sqlVtr.EmployeeId.MaxLength);       
            else if (strParm == "Family Members")                     Add1ToDescStrLists(intColParm, strParm, sqlVtr.Family.MaxLength);
            else if (strParm == "FirstName")                          Add1ToDescStrLists(intColParm, strParm, sqlVtr.FirstName.MaxLength);
            else if (strParm == "FullName")                           Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.FullName.MaxLength);
            else if (strParm == "HouseholdRecord")                    Add1ToDescStrLists(intColParm, strParm, sqlVtr.Legacy_Household_HouseholdRecord.MaxLength);
            else if (strParm == "HouseholdNatRecord")                 Add1ToDescStrLists(intColParm, strParm, sqlVtr.HouseholdNatRecord.MaxLength);    
            else if (strParm == "JobTitle")                           Add1ToDescStrLists(intColParm, strParm, sqlVtr.JobTitle.MaxLength);      
            else if (strParm == "FullDistrictCodeAlterel")            Add1ToDescStrLists(intColParm, strParm, sqlVtr.User010.MaxLength);      
            else if (strParm == "LastName")                           Add1ToDescStrLists(intColParm, strParm, sqlVtr.LastName.MaxLength);      
            else if (strParm == "MiddleName")                         Add1ToDescStrLists(intColParm, strParm, sqlVtr.MiddleName.MaxLength);       
            else if (strParm == "Name Last First and Middle")         Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameLastFirstandMiddle.MaxLength);
            else if (strParm == "Name Last First Middle Suffix")      Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameLastFirstandMiddleSuffix.MaxLength);
            else if (strParm == "NameFirstandMiddle")                 Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameFirstandMiddle.MaxLength);
            else if (strParm == "NameFirstandMiddleandNick")          Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameFirstandMiddleandNick.MaxLength);
            else if (strParm == "NameLastandSuffix")                  Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameLastandSuffix.MaxLength);
            else if (strParm == "NickName")                           Add1ToDescStrLists(intColParm, strParm, sqlVtr.NickName.MaxLength);      
            else if (strParm == "Occupation")                         Add1ToDescStrLists(intColParm, strParm, sqlVtr.Occupation.MaxLength);     
            else if (strParm == "Party"    ||
                     strParm == "SetPartybyPrimary" ||
                     strParm == "SetPartybyPrimary2") Add1ToDescStrLists(intColParm, strParm, sqlVtr.Party.MaxLength);     
            else if (strParm == "Poll Assistance")                    Add1ToDescStrLists(intColParm, strParm, sqlVtr.PollAssistance.MaxLength);
            else if (strParm == "SOS Voter Number" ||
                     strParm == context.globalLabel.Voter_SecOfStVoter.Label)                             
                                                                      Add1ToDescStrLists(intColParm, strParm, sqlVtr.VoterNumber.MaxLength);   
            else if (strParm == "Sex")                                Add1ToDescStrLists(intColParm, strParm, sqlVtr.Sex.MaxLength);      
            else if (strParm == "Spouse")                             Add1ToDescStrLists(intColParm, strParm, sqlVtr.Spouse.MaxLength);      
            else if (strParm == "Suffix")                             Add1ToDescStrLists(intColParm, strParm, sqlVtr.Suffix.MaxLength);      
            else if (strParm == "Title")                              Add1ToDescStrLists(intColParm, strParm, sqlVtr.Title.MaxLength);       
            else if (strParm.StartsWith ("User001")   ||
                     strParm == context.globalLabel.Voter_UserField01.Label   ||
                     strParm.StartsWith ("User002")   ||
                     strParm == context.globalLabel.Voter_UserField02.Label   ||
                     strParm.StartsWith ("User003")   ||
                     strParm == context.globalLabel.Voter_UserField03.Label   ||
                     strParm.StartsWith ("User004")   ||
                     strParm == context.globalLabel.Voter_UserField04.Label   ||
                     strParm.StartsWith ("User005")   ||
                     strParm == context.globalLabel.Voter_UserField05.Label   ||
                     strParm.StartsWith ("User006")   ||
                     strParm == context.globalLabel.Voter_UserField06.Label   ||
                     strParm.StartsWith ("User007")   ||
                     strParm == context.globalLabel.Voter_UserField07.Label   ||
                     strParm.StartsWith ("User008")   ||
                     strParm == context.globalLabel.Voter_UserField08.Label   ||
                     strParm.StartsWith ("User009")   ||
                     strParm == context.globalLabel.Voter_UserField09.Label   ||
                     strParm.StartsWith ("User010")   ||
                     strParm == context.globalLabel.Voter_UserField10.Label   ||
                     strParm.StartsWith ("User011")   ||
                     strParm == context.globalLabel.Voter_UserField11.Label   ||
                     strParm.StartsWith ("User012")   ||
                     strParm == context.globalLabel.Voter_UserField12.Label)                 Add1ToDescStrLists(intColParm, strParm, sqlVtr.User001.MaxLength);      
            else if (strParm == "Voter History String")               Add1ToDescStrLists(intColParm, strParm, sqlVtr.VoterHistoryImport_VV.MaxLength);  
            else if (strParm == "Website")                            Add1ToDescStrLists(intColParm, strParm, sqlVtr.WebSite.MaxLength);
            else if (strParm == "BatchCode")                          Add1ToDescStrLists(intColParm, strParm, sqlContribution.BatchCode.MaxLength);
            else if (strParm == "Check Number")                       Add1ToDescStrLists(intColParm, strParm, sqlContribution.CheckNumber.MaxLength);
            else if (strParm == "CheckMemo")                          Add1ToDescStrLists(intColParm, strParm, sqlContribution.MemoText.MaxLength);
            else if (strParm == "CreditCardConfirmNumber")            Add1ToDescStrLists(intColParm, strParm, sqlContribution.GatewayConfirmMessage.MaxLength);
            else if (strParm == "CreditCardNumber")                   Add1ToDescStrLists(intColParm, strParm, sqlContribution.CreditCardNumber.MaxLength);
            else if (strParm == "CreditCardType")                     Add1ToDescStrLists(intColParm, strParm, sqlContribution.CreditCardType.MaxLength);
            else if (strParm == "FullDistrictCode")                   Add1ToDescStrLists(intColParm, strParm, sqlContribution.User001.MaxLength);
            else if (strParm == "In Honor/Memory of")                 Add1ToDescStrLists(intColParm, strParm, sqlContribution.MemorialPerson.MaxLength);
            else if (strParm == "MiscText1")                          Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.MiscText1.MaxLength);
            else if (strParm == "MiscText2")                          Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.MiscText2.MaxLength);
            else if (strParm == "NameOnCreditCard")                   Add1ToDescStrLists(intColParm, strParm, sqlVtrImport.NameOnCreditCard.MaxLength);
            else if (strParm == "NonMonetaryDescription")             Add1ToDescStrLists(intColParm, strParm, sqlContribution.NonMonetaryDescription.MaxLength);
            else if (strParm == "PCRNumber")                          Add1ToDescStrLists(intColParm, strParm, sqlContribution.PCRNumber.MaxLength);
            else if (strParm == "Contribution User 001")              Add1ToDescStrLists(intColParm, strParm, sqlContribution.User001.MaxLength);
            else if (strParm == "Contribution User 002")              Add1ToDescStrLists(intColParm, strParm, sqlContribution.MemorialPerson.MaxLength);
            else if (strParm == "Log_Array")                          Add1ToDescStrLists(intColParm, strParm, sqlLog.Content.MaxLength);
            else if (strParm == "Allocation Fund")                    Add1ToDescStrLists(intColParm, strParm, sqlFund.FundName.MaxLength);
            else if (strParm == "EventString")                        Add1ToDescStrLists(intColParm, strParm, sqlEvent.EventName.MaxLength);
            else if (strParm == "Election Name")                      Add1ToDescStrLists(intColParm, strParm, sqlElection.ElectionName.MaxLength);
            else if (strParm == "Campaign committee")                 Add1ToDescStrLists(intColParm, strParm, sqlCommittee.CommitteeName.MaxLength);

            // A name that no branch matches, such as Amount or a date, leaves the three lists
            // unchanged, so IsDescStrCol later reports that column as not being a text column.
            return;
        }
        //=========================================
        public bool CanFormValidAddressBlock (int intColParm)
        {
            // Checks whether address block 1 or 2 has a usable set of parts, based on the counter
            // filled by the SetColValues methods. A count of 0 passes because the block is simply
            // absent, counts 1 to 3 fail as a partial address, and 4 or more pass. For example,
            // Addr1 Address plus Addr1 CityStateZip gives 1 + 3 = 4 and passes, while Addr1 City
            // plus Addr1 State gives 2 and fails.
            bool flgAO;

            flgAO = false;
            // Only block numbers 1 and 2 are recognised; any other value falls to the final else
            // and yields false.
            if (intColParm == 1)
            { if ((intAddress1FieldCtr == 0))
                flgAO = true;
             else if ((intAddress1FieldCtr < 4))
                flgAO = false;
             else
                flgAO = true;
            }
            else if (intColParm == 2)
            { if ((intAddress2FieldCtr) == 0)
                flgAO = true;
              else if ((intAddress2FieldCtr < 4))
                flgAO = false;
             else
                flgAO = true;
            }
            else
                flgAO = false;
            // A street-builder block with CityStateZip reaches 4 only through the extra 1 that
            // SetColValuesVoterOrContribution adds after its loop, so this method must run after
            // that call has finished.
            return flgAO;
        }
        //===========================================
        public bool HasAmountCol()
        {
            // True once an "Amount" column has been mapped by either SetColValues method.
            bool flgRetVal = false;
            if (this.intAmountCol > -1)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasDateCol()
        {
            // True once a date column has been mapped: "Date" in the expenditure mapping or
            // "Contribution Date" in the voter or contribution mapping.
            bool flgRetVal = false;
            if (this.intDateCol > -1)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasFirstNameCol()
        {
            // The expenditure mapping sets this position from "First Name" and the voter mapping
            // from "FirstName", so both spellings count here.
            bool flgRetVal = false;
            if (this.intFirstNameCol > -1)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasLastNameCol()
        {
            // The expenditure mapping sets this position from "Last Name" and the voter mapping
            // from "LastName".
            bool flgRetVal = false;
            if (this.intLastNameCol > -1)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasPostalCodeCol(int intColParm)
        {
            // Reads the presence flag, not the column position, so a block whose postal code comes
            // only from a CityStateZip column still returns true. Block numbers other than 1 or 2
            // return false.
            bool flgRetVal = false;
            if (intColParm == 1 && this.flgPostalCode1)
                flgRetVal = true;
            else if (intColParm == 2 && this.flgPostalCode2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasRequiredExpenditureCols()
        {
            // All thirteen positions tested here must be mapped for an expenditure import. City,
            // state and postal code must each have their own column: a CityStateZip column sets
            // the flags but not intCity1Col, intState1Col or intPostalCode1Col, so with only a
            // combined column this returns false. The employer test is met by a "Company Name"
            // column.
            bool flgRetVal = false;
            if (this.intDateCol   > -1         &&
                this.intAmountCol > -1         &&
                this.intAddress1Line1Col > -1  &&
                this.intCity1Col         > -1  &&
                this.intState1Col        > -1  &&
                this.intPostalCode1Col   > -1  &&
                this.intDescriptionCol   > -1  &&
                this.intExpenditureTypeIdCol  > -1  &&
                this.intCategoryCodeIdCol     > -1  &&
                this.intElectionCycleNameCol > -1  &&
                this.intFirstNameCol  > -1  &&
                this.intLastNameCol   > -1  &&       
                this.intEmployerCol   > -1)   
                flgRetVal = true;
            // Each tested position is printed to the console whether the check passed or failed
            // and regardless of the Developer switch; a printed -1 shows which required column is
            // missing.
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 713) + " intDateCol = " + intDateCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 714) + " intAmountCol = " + intAmountCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 715) + " intAddress1Line1Col = " + intAddress1Line1Col.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 716) + " intCity1Col = " + intCity1Col.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 717) + " intState1Col = " + intState1Col.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 718) + " intPostalCode1Col = " + intPostalCode1Col.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 720) + " intDescriptionCol = " + intDescriptionCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 721) + " intExpenditureTypeIdCol = " + intExpenditureTypeIdCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 722) + " intCategoryCodeIdCol = " + intCategoryCodeIdCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 723) + " intElectionCycleNameCol = " + intElectionCycleNameCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 725) + " intFirstNameCol = "     + intFirstNameCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 726) + " intLastNameCol = "      + intLastNameCol.ToString());
            Console.WriteLine(ExtCore_Debug.GetSourceLoc("HasRequiredExpenditureCols", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 727) + " intEmployerCol = "      + intEmployerCol.ToString());
            return flgRetVal;
        }
        //===========================================
        public bool HasStateCol(int intColParm)
        {
            // Flag-based like HasPostalCodeCol, so a CityStateZip column counts as a state column
            // for its block.
            bool flgRetVal = false;
            if (intColParm == 1 && this.flgState1)
                flgRetVal = true;
            else if (intColParm == 2 && this.flgState2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool HasStreetBuilder(int intColParm)
        {
            // True when the block has a column whose name contains both its block prefix and
            // "StreetBuilder"; no position is stored for such columns, only this flag.
            bool flgRetVal = false;
            if (intColParm == 1 && this.flgAddress1Builder)
                flgRetVal = true;
            else if (intColParm == 2 && this.flgAddress2Builder)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsAddressLine(int intColParm)
        {
            // True only when an explicit "Addr1 Address" or "Addr2 Address" column is mapped, or
            // an expenditure "Address" column for block 1; a street builder does not set it.
            bool flgRetVal = false;
            if (intColParm == 1 && this.flgAddress1Line)
                flgRetVal = true;
            else if (intColParm == 2 && this.flgAddress2Line)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsAddressLine1Col(int intColParm, int intColParm2)
        {
            // Checks that a column is the address line of the given block, testing both the
            // position and the block number, so block 1's address column asked about block 2
            // returns false.
            bool flgRetVal = false;
            if (intColParm == this.intAddress1Line1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == intAddress2Line1Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsAddrUserCol(string strParm)
        {
            // strParm is not read, so the result is false for any argument.
            bool flgRetVal = false;
           
            return flgRetVal;
        }
        //===========================================
        public bool IsAmounttCol(int intColParm)
        {
            // Compares against the "Amount" column only; "AmountFromOther" is recognised by
            // IsDecCol but not here.
            bool flgRetVal = false;
            if (intColParm == this.intAmountCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsCityCol(int intColParm)
        {
            // Matches the city column of either block. Passing -1 returns true while either city
            // position is still unmapped, so callers should pass real column indexes only.
            bool flgRetVal = false;
            if (intColParm == this.intCity1Col ||
                intColParm == this.intCity2Col)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsCityCol(int intColParm, int intColParm2)
        {
            // Block-specific form: the column must be the city column of the named block. A
            // CityStateZip column is not a city column here; IsCityStateZipCol covers it.
            bool flgRetVal = false;
            if (intColParm == this.intCity1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == intCity2Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsCityStateZipCol(int intColParm)
        {
            // Matches a combined CityStateZip column of either block; as with the other
            // one-argument tests, a -1 argument matches an unmapped position.
            bool flgRetVal = false;
            if (intColParm == this.intCityStateZip1Col ||
                intColParm == this.intCityStateZip2Col)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsCityStateZipCol(int intColParm, int intColParm2)
        {
            // Block-specific form, true only when the column is the combined CityStateZip column
            // of block 1 or of block 2 as requested.
            bool flgRetVal = false;
            if (intColParm == intCityStateZip1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == intCityStateZip2Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsCtrDateCol(int intColParm)
        {
            // Performs the same test as IsDateCol, against the shared intDateCol field.
            bool flgRetVal = false;
            if (intColParm == this.intDateCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsDateCol(int intColParm)
        {
            // One field serves both import kinds, since each SetColValues method stores its own
            // date column name into intDateCol.
            bool flgRetVal = false;
            if (intColParm == this.intDateCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsDecCol(int intColParm)
        {
            // Lists the columns whose values should parse as decimal numbers: the amounts, the
            // allocation amount and percent, the non-monetary quantity and the coordinates. For
            // example, a mapping with Amount at column 3 and Addr1 Latitude at column 7 returns
            // true for 3 and 7.
            bool flgRetVal = false;
            if (intColParm == this.intAmountCol                 ||
                intColParm == this.intCtrAmountOtherCol         ||
                intColParm == this.intAllocationAmountCol       ||
                intColParm == this.intAllocationPercentCol      ||
                intColParm == this.intNonMonetaryQtyCol         ||
                intColParm == this.intLatitudeCol  ||
                intColParm == this.intLongitudeCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsDescStrCol(int intColParm, out int intColParm2)
        {
            // Looks a column up in the text-field lists built by the AddAllToDescStrLists methods
            // and returns its maximum length through intColParm2.
            int intXCtr;
            int intXMax;
            int intXPos;
            bool flgRetVal = false;
            // The out value is -1 unless a match is found, so a caller can tell a length of 0 from
            // no entry.
            intColParm2 = -1;
            for (intXCtr = 0; intXCtr < ListStrColPos.Count; intXCtr++)
            {  intXMax = (int) ListStrColMaxLen[intXCtr];
               intXPos = (int) ListStrColPos[intXCtr];
               // The search is linear and stops at the first entry with this position; if a
               // mapping call ran twice on one instance, the earlier entry would be the one
               // returned.
               if (intColParm == intXPos)
               {   flgRetVal = true;
                   intColParm2 = intXMax;
                   break;
                }
            }
            return flgRetVal;
        }
        //===========================================
        public bool IsEmailCol(int intColParm)
        {
            // Covers both the "Email" and "AltEmail" columns; both have the same maximum length in
            // the text lists.
            bool flgRetVal = false;
            if (intColParm == this.intEmailCol || intColParm == this.intAltEmailCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsEmployerCol(int intColParm)
        {
            bool flgRetVal = false;
            // In an expenditure mapping this matches the "Company Name" column, which is stored in
            // intEmployerCol.
            if (intColParm == this.intEmployerCol)
                flgRetVal = true;
            return flgRetVal;
        }

        //===========================================
        public bool IsEventCol(int intColParm)
        {
            // Matches either the numeric "Event ID" column or the "EventString" column, which
            // names an event as text.
            bool flgRetVal = false;
            if (intColParm == this.intEventIDCol || intColParm == this.intEventStringCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsFirstNameCol(int intColParm)
        {
            // Compares against the single first-name position, which either mapping call may set.
            bool flgRetVal = false;
            if (intColParm == this.intFirstNameCol)
                flgRetVal = true;
            return flgRetVal;

        }
        //===========================================
        public bool IsIntCol(int intColParm)
        {
            // Lists the columns whose values should parse as integers: reference key, record ID,
            // event ID and the memorial and non-monetary type IDs.
            bool flgRetVal = false;
            if (intColParm == this.intRefKeyCol ||
                intColParm == this.intTbzVtrIdCol ||
                intColParm == this.intEventIDCol ||
                intColParm == this.intMemorialTypeIDCol ||
                intColParm == this.intNonMonetaryTypeIdCol)
                flgRetVal = true;
            return flgRetVal;

        }
        //===========================================
        public bool IsJobTitleCol(int intColParm)
        {
            // Set only by the voter or contribution mapping, from a "JobTitle" column.
            bool flgRetVal = false;
            if (intColParm == this.intJobTitleCol)
                flgRetVal = true;
            return flgRetVal;

        }
        //===========================================
        public bool IsLastNameCol(int intColParm)
        {
            // Compares against the single last-name position, which either mapping call may set.
            bool flgRetVal = false;
            if (intColParm == this.intLastNameCol)
                flgRetVal = true;
            return flgRetVal;

        }
        //===========================================
        public bool IsNationCol(int intColParm)
        {
            // Matches a nation column of either block; the nation positions are not assigned by
            // either SetColValues method here, so they keep their initial -1 unless a caller sets
            // the public fields.
            bool flgRetVal = false;
            if (intColParm == this.intNation1Col || intColParm == this.intNation2Col)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsNationCol(int intColParm, int intColParm2)
        {
            // Block-specific form of IsNationCol, pairing the column with block 1 or 2.
            bool flgRetVal = false;
            if (intColParm == this.intNation1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == this.intNation2Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsOccupationCol(int intColParm)
        {
            // Set only by the voter or contribution mapping, from an "Occupation" column.
            bool flgRetVal = false;
            if (intColParm == this.intOccupationCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsPartyCol(int intColParm)
        {
            // Only an exact "Party" name sets intPartyCol; the SetPartybyPrimary names receive a
            // length limit but no party position.
            bool flgRetVal = false;
            if (intColParm == this.intPartyCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsPhoneCol(int intColParm)
        {
            // Covers all eight phone positions; extension and phone-builder columns are not
            // included, so they are handled only as text through IsDescStrCol.
            bool flgRetVal = false;
            if (intColParm == intHomePhCol ||
                intColParm == intCellPhCol ||
                intColParm == intFaxPhCol ||
                intColParm == intBusPhCol ||
                intColParm == intBus2PhCol ||
                intColParm == intBusFaxPhCol ||
                intColParm == intAltPhCol ||
                intColParm == intAlt2PhCol)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsPostalCodeCol(int intColParm)
        {
            // Matches a separate postal-code column of either block; a CityStateZip column does
            // not count here, in contrast to HasPostalCodeCol.
            bool flgRetVal = false;
            if (intColParm == this.intPostalCode1Col ||
                intColParm == this.intPostalCode2Col)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsPostalCodeCol(int intColParm, int intColParm2)
        {
            // Block-specific form, true only for the ZipCode column of the requested block.
            bool flgRetVal = false;
            if (intColParm == this.intPostalCode1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == intPostalCode2Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsStateCol(int intColParm)
        {
            // Matches a separate state column of either block, not a combined CityStateZip column.
            bool flgRetVal = false;
            if (intColParm == this.intState1Col ||
                intColParm == this.intState2Col)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public bool IsStateCol(int intColParm, int intColParm2)
        {
            // Block-specific form, true only for the State column of the requested block.
            bool flgRetVal = false;
            if (intColParm == this.intState1Col && intColParm2 == 1)
                flgRetVal = true;
            else if (intColParm == intState2Col && intColParm2 == 2)
                flgRetVal = true;
            return flgRetVal;
        }
        //===========================================
        public void PrintoutDescStrLists()
        {
            int intXMax;
            int intXPos;

            // Writes nothing unless the context's Developer switch is set, even though both
            // callers also test the switch before calling.
            if (!this.context.global.Developer) return;

            Console.WriteLine(ExtCore_Debug.GetSourceLoc("PrintoutDescStrLists", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 1086) + "-------------------------------------");
            // Returns early on a missing or empty list, so a mapping without text columns prints
            // only the separator line.
            if (this.ListStrColPos == null)
                return;
            if (this.ListStrColPos.Count == 0)
                return;
            // Prints one line per text column with its position, field name and maximum length,
            // reading the three lists by a shared index.
            for (int intXCtr = 0; intXCtr < ListStrColPos.Count; intXCtr++)
            { intXMax = (int)ListStrColMaxLen[intXCtr];
              intXPos = (int)ListStrColPos[intXCtr];
              string strCol = (string)ListStrColToName[intXCtr];
               Console.WriteLine(ExtCore_Debug.GetSourceLoc("PrintoutDescStrLists", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Import_SourceColumns.CS", 1097) +
                "ListStrColPos=" + intXPos.ToString() + " ListStrToName=" + strCol + " ListStrColMaxLen= " + intXMax.ToString());
            }
        }
        //===========================================
        public void SetColValuesExpenditure(ExtCore_ArrayList ColumnNames, ExtCore_ArrayList ListBoxToName)
        {
            // The tables must exist before the loop, because AddAllToDescStrListsExpenditure reads
            // MaxLength from sqlPayee, sqlExpenditure and the context's election table.
            SetUpSqlTables(ColumnNames, ListBoxToName);
            for (int intXCtr = 0; intXCtr < ListBoxToName.Count; intXCtr++)
            {  ExtDesk_ComboBox objCmb = (ExtDesk_ComboBox) ListBoxToName[intXCtr];
               // Trimming lets surrounding spaces in the combo text still match the exact names
               // compared below.
               string strParm = objCmb.Text.Trim();
               // Text columns are registered before the position chain runs, so a column such as
               // "Address" gets both a length limit and a position.
               AddAllToDescStrListsExpenditure (intXCtr, strParm);
               // First match wins and each column sets at most one position; if two columns carry
               // the same name, the later column overwrites the earlier position while the address
               // counter counts both.
               if (strParm.Equals("Address"))
               {   intAddress1Line1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgAddress1Line  = true;
               }
               else if (strParm.Equals("City"))
               {   intCity1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgCity1  = true;
               }
               else if (strParm.Equals("State"))
               {
                   intState1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgState1  = true;
               }
               else if (strParm.Equals("ZipCode"))
               {
                   intPostalCode1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgPostalCode1  = true;
               }
               else if (strParm.Equals("CityStateZip"))
               {
                   intCityStateZip1Col = intXCtr;
                   // A combined column supplies three address parts at once, so it adds 3 to the
                   // counter and sets the city, state and postal flags together; with one
                   // "Address" column the block reaches 4.
                   this.intAddress1FieldCtr += 3;
                   flgCity1           = true;
                   flgState1          = true;
                   flgPostalCode1     = true;
               }
               else if (strParm.Equals("Date")) intDateCol = intXCtr;
               else if (strParm.Equals("Amount")) intAmountCol = intXCtr;      
               else if (strParm.Equals("Description")) intDescriptionCol = intXCtr;      
               else if (strParm.Equals("Expenditure Type ID")) intExpenditureTypeIdCol = intXCtr;
               else if (strParm.Equals("Expense Category ID")) intCategoryCodeIdCol = intXCtr;
               else if (strParm.Equals("StateExpenditureCategoryID")) intStateExpenditureIdCol = intXCtr; 
                else if (strParm.Equals("ElectionCycleText")) intElectionCycleNameCol = intXCtr;  
               else if (strParm.Equals("First Name")) intFirstNameCol = intXCtr;
               else if (strParm.Equals("Last Name")) intLastNameCol = intXCtr;
               else if (strParm.Equals("Company Name")) intEmployerCol = intXCtr;    
            }
            // Dumps the text-column lists only in developer mode; otherwise the mapping is
            // complete without output.
            if (context.global.Developer)
                PrintoutDescStrLists();
            return;
        }
        //===========================================
        public void SetColValuesVoterOrContribution (ExtCore_ArrayList ColumnNames, ExtCore_ArrayList ListBoxToName)
        {
            // Builds the tables first, since AddAllToDescStrListsVtrOrCtr reads MaxLength from
            // sqlAddress, sqlVtr, sqlVtrImport, sqlContribution and the other tables.
            SetUpSqlTables(ColumnNames, ListBoxToName);
            for (int intXCtr = 0; intXCtr < ListBoxToName.Count; intXCtr++)
            {  ExtDesk_ComboBox objCmb = (ExtDesk_ComboBox) ListBoxToName[intXCtr];
               // Trimmed combo text is the chosen target field name; exact Equals tests below
               // depend on it.
               string strParm = objCmb.Text.Trim();
               // Registers the column's length limit first, independent of whether the chain below
               // also records a position for it.
               AddAllToDescStrListsVtrOrCtr (intXCtr, strParm);
               // The exact "Addr1 Address" test comes before the street-builder test, so only
               // names containing both "Addr1" and "StreetBuilder" that are not exactly "Addr1
               // Address" set flgAddress1Builder. Builder columns record no position and add
               // nothing to the counter inside the loop.
               if (strParm.Equals("Addr1 Address"))
               {   intAddress1Line1Col = intXCtr;
                   // An explicit address line adds 1 to block 1's count and later prevents the
                   // street builder from adding another after the loop.
                   this.intAddress1FieldCtr += 1;
                   flgAddress1Line  = true;
               }
               else if (strParm.IndexOf(strAddr1Pre) >= 0  &&
                        strParm.IndexOf(strStreetBuilder) >= 0)
               {   flgAddress1Builder = true;
               }
               else if (strParm.Equals("Addr1 City"))
               {   intCity1Col = intXCtr;
                   // A separate city column adds 1; together with separate State, ZipCode and
                   // Address columns, block 1 reaches 4.
                   this.intAddress1FieldCtr += 1;
                   flgCity1  = true;
               }
               else if (strParm.Equals("Addr1 State"))
               {
                   intState1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgState1  = true;
               }
               else if (strParm.Equals("Addr1 ZipCode"))
               {
                   intPostalCode1Col = intXCtr;
                   this.intAddress1FieldCtr += 1;
                   flgPostalCode1  = true;
               }
               else if (strParm.Equals("Addr1 CityStateZip"))
               {
                   intCityStateZip1Col = intXCtr;
                   // Same rule as in the expenditure mapping: a combined column adds 3 and sets
                   // all three part flags for block 1.
                   this.intAddress1FieldCtr += 3;
                   flgCity1           = true;
                   flgState1          = true;
                   flgPostalCode1     = true;
               }
               else if (strParm.Equals("Addr1 Latitude")) intLatitudeCol  = intXCtr;
               else if (strParm.Equals("Addr1 Longitude")) intLongitudeCol = intXCtr;

               else if (strParm.Equals("Addr2 Address"))
               {   intAddress2Line1Col   = intXCtr;
                   // Block 2 is tracked with its own position, flag and counter, so its
                   // completeness is judged separately from block 1.
                   this.intAddress2FieldCtr += 1;
                   flgAddress2Line = true;
               }
               else if (strParm.IndexOf(strAddr2Pre) >= 0  &&
                        strParm.IndexOf(strStreetBuilder) >= 0)   
               {   flgAddress2Builder  = true;
               }
               else if (strParm.Equals("Addr2 City"))
               {   intCity2Col = intXCtr;
                   // Adds one part to block 2; a block 2 holding only City and State gives 2 and
                   // fails CanFormValidAddressBlock(2).
                   this.intAddress2FieldCtr += 1;
                   flgCity2   = true;
               }
               else if (strParm.Equals("Addr2 State"))
               {   intState2Col = intXCtr;
                   this.intAddress2FieldCtr += 1;
                   flgState2  = true;
               }
               else if (strParm.Equals("Addr2 ZipCode"))
               {   intPostalCode2Col = intXCtr;
                   this.intAddress2FieldCtr += 1;
                   flgPostalCode2  = true;
               }
               else if (strParm.Equals("Addr2 CityStateZip"))
               {   intCityStateZip2Col = intXCtr;
                   // Adds 3 for block 2, so "Addr2 Address" plus "Addr2 CityStateZip" gives the
                   // passing total of 4.
                   this.intAddress2FieldCtr += 3;
                   flgCity2           = true;
                   flgState2          = true;
                   flgPostalCode2     = true;
               }
               else if (strParm.Equals("AltPhone")) intAltPhCol = intXCtr;
               else if (strParm.Equals("AltPhone2")) intAlt2PhCol = intXCtr;
               else if (strParm.Equals("CellPhone") ||
                        strParm.Contains (this.context.globalLabel.General_Cell.Label)) intCellPhCol = intXCtr;
               else if (strParm.Equals("FaxPhone")) intFaxPhCol = intXCtr;
               else if (strParm.Equals("HomePhone")) intHomePhCol = intXCtr;
               else if (strParm.Equals("BusPhone")) intBusPhCol = intXCtr;
               else if (strParm.Equals("BusPhone2")) intBus2PhCol = intXCtr;
               else if (strParm.Equals("BusFaxPhone")) intBusFaxPhCol = intXCtr;
               else if (strParm.Equals("Email")) intEmailCol = intXCtr;
               else if (strParm.Equals("AltEmail")) intAltEmailCol = intXCtr;

               else if (strParm.Equals("FirstName")) intFirstNameCol = intXCtr;
               else if (strParm.Equals("JobTitle")) intJobTitleCol = intXCtr;
               else if (strParm.Equals("LastName")) intLastNameCol = intXCtr;
               else if (strParm.Equals("Party")) intPartyCol = intXCtr;
               else if (strParm.Equals("Occupation")) intOccupationCol = intXCtr;
               else if (strParm.Equals("Employer")) intEmployerCol = intXCtr;

               else if (strParm.Equals("Trail Blazer Record ID") ||
                        strParm.Contains (this.context.globalLabel.Voter_VoterID.Label)) intTbzVtrIdCol = intXCtr;

               else if (strParm.Equals("Allocation Amount")) intAllocationAmountCol = intXCtr;
               else if (strParm.Equals("Allocation Fund")) intAllocationFundCol = intXCtr;
               else if (strParm.Equals("Allocation Percent")) intAllocationPercentCol = intXCtr;
               else if (strParm.Equals("Amount")) intAmountCol = intXCtr;
               else if (strParm.Equals("AmountFromOther")) intCtrAmountOtherCol = intXCtr;

               else if (strParm.Equals("Contribution Date")) intDateCol = intXCtr;
               else if (strParm.Equals("Non-Monetary Item Quantity")) intNonMonetaryQtyCol = intXCtr;
               else if (strParm.Equals("ImportReferenceKey")) intRefKeyCol = intXCtr;
               else if (strParm.Equals("Memorial Type ID String")) intMemorialTypeIDCol = intXCtr;
               else if (strParm.Equals("Non-Monetary Type ID string")) intNonMonetaryTypeIdCol = intXCtr;

               else if (strParm.Equals("Event ID")) intEventIDCol = intXCtr;
               else if (strParm.Equals("EventString")) intEventStringCol = intXCtr;
            }
            // A street builder stands in for the address line only when no explicit line was
            // mapped, so the block never counts both; for example, Addr1 StreetBuilder plus Addr1
            // CityStateZip gives 3 + 1 = 4.
            if (!IsAddressLine(1) && HasStreetBuilder (1))
            {   this.intAddress1FieldCtr += 1;
            }
            // The same substitution for block 2, applied after the loop because the builder and
            // address-line columns may appear in any order.
            if (!IsAddressLine(2) && HasStreetBuilder (2))
            {   this.intAddress2FieldCtr += 1;
            }
            // Prints the text-column lists only when the context runs in developer mode.
            if (context.global.Developer)
                PrintoutDescStrLists();
            return;
        }
        //===========================================
        public void SetUpSqlTables (ExtCore_ArrayList ColumnNames, ExtCore_ArrayList ListBoxToName)
        {   
            // Every call creates new table objects, replacing those from any earlier call; all but
            // the import table are built with the same (context, true) arguments.
            sqlAddress     = new TrlCore_SqlTable_Address    (context, true);
            sqlCommittee   = new TrlCore_SqlTable_Committee  (context, true);
            sqlContribution = new TrlCore_SqlTable_Contribution(context, true);
            sqlElection    = new TrlCore_SqlTable_Election   (context, true);
            sqlEvent       = new TrlCore_SqlTable_Event      (context, true);
            sqlFund        = new TrlCore_SqlTable_Fund       (context, true);
            sqlLog         = new TrlCore_SqlTable_Log        (context, true);
            sqlVtrAttribute = new TrlCore_SqlTable_VoterAttribute (context, true);
            sqlVtrAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment (context, true);
            sqlVtr         = new TrlCore_SqlTable_Voter      (context, true);
            // Unlike the other tables, the voter import table is built from the primary database,
            // the "PreImportCheck" name and the column names and combo boxes of this mapping, so
            // it is tied to the current import.
            sqlVtrImport    = new TrlCore_SqlTable_Voter_Import(context, context.global.sqldatabasePrimary, "PreImportCheck", ColumnNames, ListBoxToName);
            sqlPayee       = new TrlCore_SqlTable_Payee      (context, true);
            sqlInvoice     = new TrlCore_SqlTable_Invoice    (context, true);
            sqlExpenditure = new TrlCore_SqlTable_Expenditure(context, true); 
          
            // After this returns, every table field that the AddAllToDescStrLists methods read is
            // set, apart from the election table, which comes from context.global.
            return;
        }
    }  
}
