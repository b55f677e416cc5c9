/*
 * Builds the selection list that assigns one imported column header to a target field, and handles
 * the bulk-load and merge check boxes on the same panel. ListBoxChoices_MapFields normalizes the
 * header and creates a drop-down-only combo box whose first entry is Do Not Import. It then hands
 * each target label, the normalized header and a comma-separated alias list to AddSelect.
 * User-defined fields go through ListBoxChoices_MapFields_UserField instead, which extends the
 * alias list with a name looked up in the SQL registry. The code relies on the shared context, the
 * IntFileType value and, in the handlers, the ctlBulkLoad, ctlMerge, ctlPrecision and ctlMergeNote
 * controls of this partial class.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Returns a newly built combo box for a single source column, so the option list is
        /// rebuilt on every call. strColumnName must not be null, because ToLower is called on it
        /// before anything else. AddSelect is called once per target label, in the order written
        /// below, after the Do Not Import entry.
        /// </summary>
        public ExtDesk_ComboBox ListBoxChoices_MapFields(string strColumnName)
        {
            // Lowercasing first means AddSelect always receives the header in lowercase. For
            // example, a header Zip_Code becomes zip_code, which appears verbatim in the Addr1
            // ZipCode alias list. ToLower follows the current culture.
            strColumnName = strColumnName.ToLower();
            // Trimming removes leading and trailing white space, so a padded header such as "  Zip
            // Code " reaches AddSelect as "zip code", an exact entry in the Addr1 ZipCode list.
            // Inner spaces are kept, which is why many alias lists carry both spaced and
            // underscored spellings of the same name.
            strColumnName = strColumnName.Trim(); 

            // The control is constructed with the panel's context, the same object the user-field
            // helper casts to reach FindSqlRegistry.
            ExtDesk_ComboBox combobox = new ExtDesk_ComboBox(context);
            // DropDownList makes the control selection-only, so the mapping can only be one of the
            // labels added below and never free text typed by the user.
            combobox.DropDownStyle = ComboBoxStyle.DropDownList; 

            // Do Not Import is added first and given id 0, which makes it the starting selection.
            // The blank-header check at the end resets to this same id 0, so any change to this
            // entry's id must be matched there.
            combobox.Add("Do Not Import"); combobox.SetIndex_Id(0);

            // The four Attribute Builder entries pass short prefixes ending in an underscore
            // (attrf_, attr_, attrd_, attrv_) instead of whole header names. They are handed to
            // AddSelect exactly like the full-name lists below, so how a header such as attr_color
            // relates to a prefix is decided inside AddSelect.
            combobox.AddSelect(                             "Attribute Builder / Attribute Folder Name",        
                                                                strColumnName,      

                                                                "attrf_");
  combobox.AddSelect(                             "Attribute Builder / Attribute Name",               
                                                                strColumnName,      

                                                                "attr_");
  combobox.AddSelect(                             "Attribute Builder / Date",                         
                                                                strColumnName,      

                                                                "attrd_");
  combobox.AddSelect(                             "Attribute Builder / Value",                        
                                                                strColumnName,      

                                                                "attrv_");

  // The Addr1 block starting here covers the home or residence address. Its alias lists gather
  // header spellings from many layouts: 2ndpass-prefixed names, spaced names such as home address,
  // and underscored names such as residence_street_address. The Addr2 block further down covers a
  // second address using mail, other, work and old_residence spellings.
  combobox.AddSelect(                             "Addr1 Address",                                    
                                                                strColumnName,       

                                                                "2ndpassaddress1,home address,residence_street_address,address,address1,address 1,street,street1,street 1,vaddress,homestreet,REGADDR,raddr1,res_street_address");
  // Second and third address lines are separate targets. apt is an alias of this line-two entry,
  // while apttype, appt and aptno are listed under the AptBuilder entries further down.
  combobox.AddSelect(                             "Addr1 Address2",                                   
                                                                strColumnName,       

                                                                "2ndpassaddress2,home address 2,home address two,home address2,address2,address 2,addresstwo,address line 2,apt,street2,street 2,homestreet2,raddr2");
  combobox.AddSelect(                             "Addr1 Address3",                                   
                                                                strColumnName,       

                                                                "address3,address 3,addressthree,street3,street 3,homestreet3");
  // Residential city spellings include rescity, rcity and text_res_city. Mail city names such as
  // mailcity and mail_city are kept for Addr2 City.
  combobox.AddSelect(                             "Addr1 City",                                       
                                                                strColumnName,       

                                                                "2ndpasscity,residential city,rescity,residence_city,city,addr_city,HomeCity,REGCITY,text_res_city,rcity,residential_city,rescity,res_city_desc");
  // CityStateZip is for sources that put city, state and zip in one column. The separate City,
  // State and ZipCode entries cover split columns.
  combobox.AddSelect(                             "Addr1 CityStateZip",                               
                                                                strColumnName,       

                                                                "citystatezip");
  // mailing_state is listed here for Addr1 State, while the Addr2 State list uses mail_state and
  // mailstate. Keep that in mind when a source separates residential and mailing columns.
  combobox.AddSelect(                             "Addr1 State",                                      
                                                                strColumnName,       

                                                                "2ndpassstate,home state,residential state,rstate,pr,residence_state,state,mailing_state,HomeState,regstate,cde_res_state,province,residential_state,state_cd,statecd");
  // Five-digit names (zip5, residence_zipcode5) and plain zip names are both listed here.
  // Four-digit extension names are kept apart in the next entry.
  combobox.AddSelect(                             "Addr1 ZipCode",                                    
                                                                strColumnName,       

                                                                "2ndpasszip,home zip code,zip code,residential zipcode,postal,rzip,residence_zip_code,residence_zipcode,zipcode,residence_zipcode5,zip,zip5,postalcode,regzipcode,addr_zip,homezip,homepostalcode,regzip,text_res_zip5,residential_zip_code,zip_code");
  // The label states that only the four-character extension belongs here. Headers such as zip4,
  // plus4 and zipcodeplus4 are listed for this entry, not for the full ZipCode.
  combobox.AddSelect(                             "Addr1 ZipCodePlus4(4 chars only)",                 
                                                                strColumnName,       

                                                                "rzip4,residence_zip4,residence_zipcode4,zip4,zipfour,text_res_zip4,plus4,plus4zip,residential_zip_plus,zzip4,zipcodeplus4,homezip4");
  // addr_type is listed both here and under Addr1 StreetBuilder2, so a header with that name is
  // offered to two entries. Which one ends up selected is settled inside AddSelect.
  combobox.AddSelect(                             "Addr1 AddressTypeString",                          
                                                                strColumnName,      

                                                                "type,addrtype,addr_type");
  // From here the Addr1 list moves to district and jurisdiction fields. Each one gathers short
  // abbreviations such as ac, spelled-out names, and jurisdiction_district_ prefixed names for the
  // same district.
  combobox.AddSelect(                             "Addr1 Appeals Court District",                     
                                                                strColumnName,       

                                                                "ac,appeals_court,appeals_court_district,appeals,jurisdiction_district_appealscourt");
  // AptBuilder1 and AptBuilder2 split an apartment into a unit-type column and a unit-number
  // column. Here the label and header arguments sit on one line, but they are passed in the same
  // order as everywhere else.
  combobox.AddSelect(                             "Addr1 AptBuilder1",                                strColumnName,      

                                                                "unittype,apttype,appt,apartmentbuilder1,unit_type,aptbuilder1,building_number");
  combobox.AddSelect(                             "Addr1 AptBuilder2",                                strColumnName,      

                                                                "unitnumber,apartmentnumber,aptno,residence_apartmentnumber,aptbuilder2,apartmentbuilder2,unit_num,apartment_number");
  // CART, COA, DPT, DSF, LOO and LOT each accept mail- and storedmail-prefixed names. The Addr2
  // block repeats them with a trailing 2, such as mailcart2 and storedmaildpt2.
  combobox.AddSelect(                             "Addr1 CART",                                       
                                                                strColumnName,       

                                                                "storedmailcarrierroute,storedmailcrt,storedmailcart,mailcart,mail_cr,crrt");
  // Congressional district aliases range from the two-letter cd to long forms such as
  // jurisdiction_district_congressional and cong_dist_abbrv.
  combobox.AddSelect(                             "Addr1 CD",                                         
                                                                strColumnName,       

                                                                "congressional district,congress,cd,congress_district,congressional_d,congressional_district,congressionaldistrict,congressional,cong_dist,jurisdiction_district_congressional,distcong,cong_dist_abbrv");
  combobox.AddSelect(                             "Addr1 COA",                                        
                                                                strColumnName,      

                                                                "mailcoa,storedmailcoa");
  combobox.AddSelect(                             "Addr1 City Council",                               
                                                                strColumnName,       

                                                                "cc,city_council,citycouncildistrict,city ward/district,city council,muni");
  // The pj and police jury names share this entry with county commissioner names, so both styles
  // of district header are listed for the same target.
  combobox.AddSelect(                             "Addr1 Commissioner District",                      
                                                                strColumnName,       

                                                                "pj,distccd,commdistcode,commissioner,commissioner police jury district,commissioner_police_jury_district,police_jury_district,jurisdiction_district_policejury,commissionerdistrict,county commissioner,countycommissioner,commissioner district,county_commiss_abbrv");
  // County name and county code are separate targets: parish is a name alias here, and parishcode
  // is a code alias in the next entry.
  combobox.AddSelect(                             "Addr1 County",                                     
                                                                strColumnName,       

                                                                "county,countyname,locname,parish,county_desc");
  combobox.AddSelect(                             "Addr1 County Code",                                
                                                                strColumnName,       

                                                                "countycode,parishcode,jurisdiction_parish,countywide,county_id");
  combobox.AddSelect(                             "Addr1 DPT",                                        
                                                                strColumnName,       

                                                                "maildpt,storedmaildpt,maildeliverypoint,storedmaildeliverypoint,del_pt,dpt");
  combobox.AddSelect(                             "Addr1 DSF",                                        
                                                                strColumnName,       

                                                                "maildsf,storedmaildsf");
  combobox.AddSelect(                             "Addr1 District Court",                             
                                                                strColumnName,       

                                                                "dc,judicial district court district,judicial_district_court_district,judicial_district,district_court,jurisdiction_district_districtcourt,judicial");
  combobox.AddSelect(                             "Addr1 FIPS",                                       
                                                                strColumnName,       

                                                                "fips,county_fip,loc");
  // Hospital also lists health and techcenter, whereas techcentersub is listed under Addr1 Park.
  combobox.AddSelect(                             "Addr1 Hospital",                                   
                                                                strColumnName,       

                                                                "hospital,health,techcenter");
  // House numbers are assembled from up to three parts. HouseNumBuilder1 lists number headers such
  // as hseno and streetnumber. HouseNumBuilder2 lists suffix and fraction headers such as hnumsfx,
  // addr_frac and housefraction. HouseNumBuilder3 lists only its own builder names.
  combobox.AddSelect(                             "Addr1 HouseNumBuilder1",                           strColumnName,      

                                                                "hseno,number,reg_hnum,hnum,addr_num,streetnumber,house_number,housenumber,streetno,residence_housenumber,HouseNumBuilder1,housebuilder1,street_number,house_num");
  combobox.AddSelect(                             "Addr1 HouseNumBuilder2",                           strColumnName,      

                                                                "reg_hnumsfx,hnumsfx,addr_frac,housenumberfraction,streetnohalf,residence_housefraction,housefraction,street_number_suffix,house_suffix,house_fraction,HouseNumBuilder2,housebuilder2,");
  combobox.AddSelect(                             "Addr1 HouseNumBuilder3",                           strColumnName,      

                                                                "housenumbuilder3,housebuilder3");
  combobox.AddSelect(                             "Addr1 Justice of Peace",                           
                                                                strColumnName,       

                                                                "jp,justice_of_peace_district,justice_of_peace,justice_of_the_peace_district,justice_of_the_peace,jurisdiction_district_justiceofthepeace");
  // Latitude and longitude each accept the abbreviated form with and without a trailing dot. long
  // is listed only for longitude.
  combobox.AddSelect(                             "Addr1 Latitude",                                   
                                                                strColumnName,       

                                                                "latitude,lat.,lat");
  combobox.AddSelect(                             "Addr1 Longitude",                                  
                                                                strColumnName,       

                                                                "longitude,long.,long");
  // State house district has the longest list, including the two-letter forms hd, ad, ld and rd.
  // ld, legislative and LegislativeDistrict are all listed here, so legislative district headers
  // belong to this target.
  combobox.AddSelect(                             "Addr1 LD",                                         
                                                                strColumnName,       

                                                                "state house district,disthd,State_rep,ld,legislative_dis,legislative,hd,ad,house district,delegate,assembly,assembly_district,assembly district,district_cc,representativedistrict,representative_district,StateHouse,jurisdiction_district_representative,LegislativeDistrict,state house,hdist,rd");
  combobox.AddSelect(                             "Addr1 LOO",                                        
                                                                strColumnName,       

                                                                "mailloo,storedmailloo");
  combobox.AddSelect(                             "Addr1 LOT",                                        
                                                                strColumnName,      

                                                                "maillot,storedmaillot,mail_lot");
  combobox.AddSelect(                             "Addr1 MCDname",                                    
                                                                strColumnName,      

                                                                "mcdname");
  combobox.AddSelect(                             "Addr1 Nation",                                     
                                                                strColumnName,       

                                                                "country,nation,countrycode,country_code,nationcode,nation_code");
  combobox.AddSelect(                             "Addr1 Park",                                       
                                                                strColumnName,      

                                                                "park,park_and_recreation,park and recreation,techcentersub");
  // Precinct code and precinct name are kept apart. ed, pct, prec and PRECNUM are listed for the
  // code, while precinctsplit, pollsite and precinct_desc are listed for the name.
  combobox.AddSelect(                             "Addr1 PrecinctCode",                               
                                                                strColumnName,       

                                                                "ed,pct,precinctcode,precinct_code,precinct,prec,PRECNUM,jurisdiction_precinct,precinctid,precinct_abbrv");
  combobox.AddSelect(                             "Addr1 PrecinctName",                               
                                                                strColumnName,       

                                                                "lt,precinctname,precinct_name,precname,precinctsplit,precsplit,precinct_desc,pollsite");
  combobox.AddSelect(                             "Addr1 Public Service Comm",                        
                                                                strColumnName,       

                                                                "psc,public_service_comm,jurisdiction_district_publicservice");
  // State senate aliases include the short forms sd, distsd and sdist as well as
  // jurisdiction_district_senate.
  combobox.AddSelect(                             "Addr1 SD",                                         
                                                                strColumnName,       

                                                                "state senate district,state_sen,sd,senate_dis,statesenate,statesen,senate_district,senatedist,jurisdiction_district_senate,distsd,state senate,sdist");
  // School District and School Sub District are parallel. sb and school_board_district are listed
  // for the district, and sbid, distsb and schsub for the sub district.
  combobox.AddSelect(                             "Addr1 School District",                            
                                                                strColumnName,       

                                                                "sb,school,dist,school district,school_board_district,school_board_district,jurisdiction_district_schoolboard,school district,school_district,school_dist_desc");
  combobox.AddSelect(                             "Addr1 School Sub District",                        
                                                                strColumnName,       

                                                                "sbid,distsb,school sub board district,school_sub_board_district,schsub,schoolsub");
  combobox.AddSelect(                             "Addr1 Soilwater",                                  
                                                                strColumnName,      

                                                                "soilwater");
  combobox.AddSelect(                             "Addr1 StateMCDcode",                               
                                                                strColumnName,      

                                                                "statemcdcode");
  combobox.AddSelect(                             "Addr1 State Board",                                
                                                                strColumnName,      

                                                                "state_board,bese_board,jurisdiction_district_bese,bese");
  // Street names are assembled from four builder parts. Builder 1 lists street-name headers,
  // builder 2 mostly type and modifier headers, builder 3 direction and suffix headers, and
  // builder 4 halfaddr and pre_dir. Each builder also lists its own streetbuilder name, so a
  // header already using the target name is covered.
  combobox.AddSelect(                             "Addr1 StreetBuilder1",                             strColumnName,      

                                                                "stname,addr_str,streetname,street_name,reg_streetname,streetprefix,residence_streetname,streetnamebuilder1,streetBuilder1,street_name");
  combobox.AddSelect(                             "Addr1 StreetBuilder2",                             strColumnName,      

                                                                "mod,streetmod,sttype,addr_type,reg_streettype,streettype,residence_streetdirection,streetnamebuilder2,street_type,streetbuilder2");
  combobox.AddSelect(                             "Addr1 StreetBuilder3",                             strColumnName,      

                                                                "dir,stdir,addr_dir,reg_streetdir,streetdirection,streetsuffix,streetnamebuilder3,streetdir,post_dir,streetbuilder3");
  combobox.AddSelect(                             "Addr1 StreetBuilder4",                             strColumnName,      

                                                                "halfaddr,streetnamebuilder4,streetbuilder4,pre_dir");
  combobox.AddSelect(                             "Addr1 Supreme Court District",                     
                                                                strColumnName,       

                                                                "sc,supreme_court,supreme_court_district,jurisdiction_district_supremecourt");
  // VoterWardCode covers ward and municipality headers. munisub is listed here, while muni is
  // listed under City Council.
  combobox.AddSelect(                             "Addr1 VoterWardCode",                              
                                                                strColumnName,       

                                                                "WardCode,ward,voterwardcode,district_pr,jurisdiction_ward,municipality,ward_abbrv,munisub");
  // Addr1 User01 to User10 each accept four spellings of the generic name (address.user01,
  // addressuser01, address user01, address user 01). Each also lists specific headers that share
  // the slot, such as match_dpd and ward_desc here.
  combobox.AddSelect(                             "Addr1 User01",                                     
                                                                strColumnName,       

                                                                "address.user01,addressuser01,address user01,address user 01,match_dpd,match dpd,ward_desc");
  combobox.AddSelect(                             "Addr1 User02",                                     
                                                                strColumnName,       

                                                                "address.user02,addressuser02,address user02,address user 02,split_code,split code");
  combobox.AddSelect(                             "Addr1 User03",                                     
                                                                strColumnName,       

                                                                "address.user03,addressuser03,address user03,address user 03,communitycollege,community_college,community college");
  combobox.AddSelect(                             "Addr1 User04",                                     
                                                                strColumnName,       

                                                                "address.user04,addressuser04,address user04,address user 04,communitycollegezone,community_college_zone, community college zone,township_desc");
  combobox.AddSelect(                             "Addr1 User05",                                     
                                                                strColumnName,       

                                                                "address.user05,addressuser05,address user05,address user 05,educationservice;education_service,education service,fire_dist_desc");
  combobox.AddSelect(                             "Addr1 User06",                                     
                                                                strColumnName,       

                                                                "address.user06,addressuser06,address user06,address user 06,educationservicezone;education service zone,education_service_zone,dist_1_desc");
  combobox.AddSelect(                             "Addr1 User07",                                     
                                                                strColumnName,       

                                                                "address.user07,addressuser07,address user07,address user 07,educationservicezone2;education service zone2,education_service_zone2");
  combobox.AddSelect(                             "Addr1 User08",                                     
                                                                strColumnName,       

                                                                "address.user08,addressuser08,address user08,address user 08,educationservicezone3;education service zone3,education_service_zone3");
  combobox.AddSelect(                             "Addr1 User09",                                     
                                                                strColumnName,       

                                                                "address.user09,addressuser09,address user09,address user 09,schoolzone,school_zone,school zone");
  combobox.AddSelect(                             "Addr1 User10",                                     
                                                                strColumnName,       

                                                                "address.user10,addressuser10,address user10,address user 10,school_high,school high, high school,high_school,highschool");
  

  // The Addr2 block starts here. Its aliases use mail, other, work and old_residence prefixes, so
  // a file carrying both a residence and a mailing address has headers listed for both blocks.
  combobox.AddSelect(                             "Addr2 Address",                                    
                                                                strColumnName,      

                                                                "2ndpassmailaddress1,work address,old_residence_street,old_residence_street_address,otherstreet,mailaddress,mailstreet,mailaddress1,mailstreet1,mail_addr1");
  combobox.AddSelect(                             "Addr2 Address2",                                   
                                                                strColumnName,      

                                                                "2ndpassmailaddress2,work address two,old_Residence_street2,otherstreet2,mailstreet2,mailaddress2,care_of,mail_addr2");
  combobox.AddSelect(                             "Addr2 Address3",                                   
                                                                strColumnName,      

                                                                "mailstreet3,old_residence_street3,otherstreet3,mail_addr3");
  combobox.AddSelect(                             "Addr2 City",                                       
                                                                strColumnName,      

                                                                "2ndpassmailcity,work city,old_residence_city,othercity,mailcity,mail_city");
  combobox.AddSelect(                             "Addr2 State",                                      
                                                                strColumnName,      

                                                                "2ndpassmailstate,work state,old_residence_state,OtherState,mailstate,mail_state");
  combobox.AddSelect(                             "Addr2 ZipCode",                                    
                                                                strColumnName,      

                                                                "2ndpassmailzip,work zip code,old_residence_zip_code,otherpostalcode,otherzipcode,otherzip,other_zip_code,mailzipcode,mailzip,mail_zip,mail_zipcode");
  combobox.AddSelect(                             "Addr2 Zip4",                                             strColumnName,      

                                                                "old_residence_zip4,otherzip4,other_zip4,mailzip4");
  // Addr2 AddressTypeString, AptBuilder1 and AptBuilder2 are called with an empty alias string. So
  // are Addr2 User01, AltPhoneBuilder3, BusPhoneBuilder3, the HeadofHousehold string and bool
  // entries, and both SetPartybyPrimary entries.
  combobox.AddSelect(                             "Addr2 AddressTypeString",                          strColumnName,      

                                                                "");
  combobox.AddSelect(                             "Addr2 AptBuilder1",                                strColumnName,      

                                                                "");
  combobox.AddSelect(                             "Addr2 AptBuilder2",                                strColumnName,      

                                                                "");
  // The Addr2 builder and code entries from here use mail-prefixed versions of their Addr1 names,
  // such as MailCounty, mailhousenumbuilder1 and mailstreetbuilder1.
  combobox.AddSelect(                             "Addr2 CityStateZip",                               strColumnName,      

                                                                "MailCityStateZip");
  combobox.AddSelect(                             "Addr2 County",                                     strColumnName,      

                                                                "MailCounty,MailParish");
  combobox.AddSelect(                             "Addr2 CountyCode",                                 strColumnName,      

                                                                "MailCountyCode,MailParishCode");
  combobox.AddSelect(                             "Addr2 HouseNumBuilder1",                           strColumnName,      

                                                                "mailhousenumbuilder1");
  combobox.AddSelect(                             "Addr2 HouseNumBuilder2",                           strColumnName,      

                                                                "mailhousenumbuilder2");
  // Addr2 Nation lists country and nation spellings with mail, mailing and m prefixes. The
  // unprefixed country and nation names belong to Addr1 Nation.
  combobox.AddSelect(                             "Addr2 Nation",                                     strColumnName,      

                                                                "mailnation,mcountry,mail_country,mailcountry,mailingcountry,mailing_country,mailcountrycode,mailnationcode");
  combobox.AddSelect(                             "Addr2 StreetBuilder1",                             strColumnName,      

                                                                "mailstreetbuilder1");
  combobox.AddSelect(                             "Addr2 StreetBuilder2",                             strColumnName,      

                                                                "mailstreetbuilder2");
  combobox.AddSelect(                             "Addr2 StreetBuilder3",                             strColumnName,      

                                                                "mailstreetbuilder3");
  combobox.AddSelect(                             "Addr2 StreetBuilder4",                             strColumnName,      

                                                                "mailstreetbuilder4");
  // The postal-service fields for Addr2 reuse the Addr1 spellings with a trailing 2. For example,
  // fips2, county_fip2 and loc2 are listed here, while fips and loc stay with Addr1 FIPS.
  combobox.AddSelect(                             "Addr2 CART",                                       strColumnName,      

                                                                "storedmailcarrierroute2,storedmailcrt2,storedmailcart2,mailcart2,mail_cr2,crrt2");
  combobox.AddSelect(                             "Addr2 COA",                                        strColumnName,      

                                                                "mailcoa2,storedmailcoa2");
  combobox.AddSelect(                             "Addr2 DPT",                                        strColumnName,      

                                                                "maildpt2,storedmaildpt2,maildeliverypoint2,storedmaildeliverypoint2,del_pt2,dpt2");
  combobox.AddSelect(                             "Addr2 DSF",                                        strColumnName,      

                                                                "maildsf2,storedmaildsf2");
  combobox.AddSelect(                             "Addr2 FIPS",                                       strColumnName,      

                                                                "fips2,county_fip2,loc2");
  combobox.AddSelect(                             "Addr2 LOO",                                        strColumnName,      

                                                                "mailloo2,storedmailloo2");
  combobox.AddSelect(                             "Addr2 LOT",                                        strColumnName,      

                                                                "maillot2,storedmaillot2,mail_lot2");
  combobox.AddSelect(                             "Addr2 User01",                                     strColumnName,      

                                                                "");


  // Address effective date appears twice. The plain entry lists dte_loc and lastaddressdate. The
  // string_mmddyyyy entry lists headers whose values, as its label says, are month-day-year text.
  combobox.AddSelect(                          "Address Effective Date",                               strColumnName,      

                                                                "dte_loc,lastaddressdate");
  combobox.AddSelect(                             "Address Effective Date string_mmddyyyy",           strColumnName,      

                                                                "dte_locstringaddresseffectivedate,addresseffectivedate");
   combobox.AddSelect(                            "Address Non Standard",                     strColumnName,      

                                                                "NonStandardAddress");
  // This line holds two separate AddSelect calls, AffidavitNumber followed by AltEmail. Editing
  // either one must leave the other call intact.
  combobox.AddSelect(                             "AffidavitNumber",                          strColumnName,      

                                                                "Affidavit_Number,affidavitnumber,Affadavit,affidavit");  combobox.AddSelect(                             "AltEmail",                                                  strColumnName,      

                                                                "altemail,email2,email2address");
  combobox.AddSelect(                             "AltEmailListFlag",                                 strColumnName,      

                                                                "altemaillistflag");
  combobox.AddSelect(                             "AltEmailNote",                                     strColumnName,      

                                                                "altemailnote,altemailstatus");
  // AltPhone is followed by separate targets for its extension, a second alternate phone with its
  // own extension, and three builder parts.
  combobox.AddSelect(                             "AltPhone",                                         strColumnName,      

                                                                "altphone,2ndphone,2nd phone,tel3,secondary_telephone_number,homephone2,aux_phone");
  combobox.AddSelect(                             "AltPhoneExt",                                      strColumnName,      

                                                                "dayphext,altphoneext,tel4");
  combobox.AddSelect(                             "AltPhone2",                                        strColumnName,      

                                                                "altphone2");
  combobox.AddSelect(                             "AltPhoneExt2",                                     strColumnName,      

                                                                "altphone2ext");
  // The alternate phone builders split a number into columns. Builder 1 lists dayac and
  // extratelareacode, and builder 2 lists dayphone and extratelnumber.
  combobox.AddSelect(                             "AltPhoneBuilder1",                                 strColumnName,      

                                                                "dayac,extratelareacode");
  combobox.AddSelect(                             "AltPhoneBuilder2",                                 strColumnName,      

                                                                "dayphone,extratelnumber");
  combobox.AddSelect(                             "AltPhoneBuilder3",                                 strColumnName,      

                                                                "");
  // BirthDate is the general date entry. The entries after it carry the source format in their
  // label. For example, a column with values like 19750314 belongs under BirthDate-StringYYYYMMDD,
  // and one like 03141975 under BirthDateStringMMDDYYYY.
  combobox.AddSelect(                             "BirthDate",                                        strColumnName,      

                                                                "birthdate,bir_date,date_of_birth,personal_dateofbirth,date_of_birth");


// BirthDateYearIntYYYY is added only when IntFileType is not 2. With IntFileType equal to 2 the
// option is absent, so birthYearInt is not listed for any entry, while BirthDateStringYYYY is
// still offered.
if (IntFileType != 2) combobox.AddSelect(                            "BirthDateYearIntYYYY",                             strColumnName,      

                                                                "birthdate-year only,birthYearInt");
  combobox.AddSelect(                             "BirthDateStringYYYY",                              strColumnName,      

                                                                "birth_year.dobyear,birthyearString");
  // BirthDateStringYYMMDD lists only birth_date, while birthdate and date_of_birth go to the
  // general BirthDate entry. A value such as 750314 fits this two-digit-year form.
  combobox.AddSelect(                             "BirthDateStringYYMMDD",                            strColumnName,      

                                                                "birth_date");
  combobox.AddSelect(                             "BirthDateStringMMDDYYYY",                          strColumnName,      

                                                                "birthdate-stringmddyyyy,birthdatestringMMDDYYYY,dob");
  combobox.AddSelect(                             "BirthDate-StringYYYYMMDD",                         strColumnName,      

                                                                "birthdate-stringyyyymmdd,bdate,BirthdayYYYYMMDD,birthdatestringyyyymmdd");
  combobox.AddSelect(                             "BirthPlace",                                       strColumnName,      

                                                                "birth_place,birthplace,text_place_of_birth");
  combobox.AddSelect(                             "BusFaxPhone",                                      strColumnName,      

                                                                "busfaxphone,telstate,BusinessFax");
  combobox.AddSelect(                             "BusFaxPhoneExt",                                   strColumnName,      

                                                                "busfaxphoneext");
  // Business phone, its extension, a second business phone with its extension, and three builder
  // parts mirror the AltPhone group above.
  combobox.AddSelect(                             "BusPhone",                                         strColumnName,      

                                                                "work telephone,busphone,workphone,businessphone,work_phone");
  // The BusPhoneExt label carries trailing spaces, as do CellPhone, CellPhoneExt, FaxPhone,
  // FaxPhoneExt and HeadofHousehold/Str. Each label is passed to AddSelect exactly as written,
  // padding included.
  combobox.AddSelect(                             "BusPhoneExt   ",                                       strColumnName,      

                                                                "busphoneext, businessphoneext,workphoneExt,workextension,businessextension");
  combobox.AddSelect(                             "BusPhone2",                                        strColumnName,      

                                                                "busphone2,workphone2,businessphone2,work_phone2");
  combobox.AddSelect(                             "BusPhoneExt2",                                     strColumnName,      

                                                                "busphoneext2, businessphoneext2,workphoneext2,workextension2");
  combobox.AddSelect(                             "BusPhoneBuilder1",                                 strColumnName,      

                                                                "worktelareacode");
  combobox.AddSelect(                             "BusPhoneBuilder2",                                 strColumnName,      

                                                                "worktelnumber");
  combobox.AddSelect(                             "BusPhoneBuilder3",                                 strColumnName,      

                                                                "");
  combobox.AddSelect(                             "CFBRegistration",                                  strColumnName,      

                                                                "cfbregistration");
  // CarrierRouteId is a top-level carrier route entry, separate from Addr1 CART and Addr2 CART,
  // which use crrt and mail-prefixed names instead.
  combobox.AddSelect(                             "CarrierRouteId",                                   strColumnName,      

                                                                "CarrierRouteId,CarrierRoute,Carrier_Route_Id,Carrier_Route,Carrier_rt");
  combobox.AddSelect(                             "CellPhone     ",                                       strColumnName,      

                                                                "CellPhone,tel5,mobilephone,MobilePhone,car_phone");
  combobox.AddSelect(                             "CellPhoneExt  ",                                       strColumnName,      

                                                                "CellPhoneext,tel6");
  combobox.AddSelect(                             "ColumnNames",                                      strColumnName,      

                                                                "columnnames");
  combobox.AddSelect(                             "Date Created",                                            strColumnName,      

                                                                "dateadded,createdate");
  combobox.AddSelect(                             "Date Updated",                                            strColumnName,      

                                                                "datelastupdated,updatedate");
  // Email accepts spellings with and without a hyphen or underscore. The alternate email entries
  // above use altemail and email2 names instead.
  combobox.AddSelect(                             "Email",                                            strColumnName,      

                                                                "emailaddress,email address,email,e-mailaddress,e-mailddress,e-mail,e_mail");
  combobox.AddSelect(                             "EmailNote",                                        strColumnName,      

                                                                "emailnote,emailstatus,e-mailnote");
  combobox.AddSelect(                             "Employer",                                         strColumnName,      

                                                                "Employer,companyname,organization");
  // EmployeeID also serves as a general record identifier: referenceid, recordid, contactid, vanid
  // and profileid are all listed for it.
  combobox.AddSelect(                             "EmployeeID",                                       strColumnName,      

                                                                "referenceid,vrcnum,recordid,contactid,employeeid,identifier,vanid,profileid");
  combobox.AddSelect(                             "Entity Type number as string",                     strColumnName,      

                                                                "entity type, contributor type, contributortype,entitytyep");
  combobox.AddSelect(                             "Family Members",                                   strColumnName,      

                                                                "familymembers");
  combobox.AddSelect(                             "FaxPhone      ",                                       strColumnName,      

                                                                "FaxPhone,HomeFax,fax_phone,fax,residentialfax");
  combobox.AddSelect(                             "FaxPhoneExt   ",                                       strColumnName,      

                                                                "FaxPhoneExt");
  // FirstName, LastName and MiddleName each list one- and two-letter forms (fn, ln, mi, mn),
  // personal_ and text_name_ prefixed names, and both the name_first and namefirst orderings.
  combobox.AddSelect(                             "FirstName",                                        strColumnName,      

                                                                "fn,first name,firstname,first_name,contactfirstname,personal_firstname,voterfirstname,first,namefirst,fname,text_name_first,name_first");
  combobox.AddSelect(                             "FullDistrictCode",                                 strColumnName,      

                                                                "twd");
  combobox.AddSelect(                             "FullDistrictCodeLederof",                          strColumnName,      

                                                                "districtleadertwd");
  combobox.AddSelect(                             "FullName",                                         strColumnName,      

                                                                "FullName");
  combobox.AddSelect(                             "HeadofHousehold/Str ",                                 strColumnName,      

                                                                "");
  combobox.AddSelect(                             "HeadofHousehold/Bool",                                 strColumnName,      

                                                                "");

// HeadofHousehold/Int, like BirthDateYearIntYYYY, is skipped when IntFileType is 2. In that case
// orderinhouse is not listed for any entry.
if (IntFileType != 2) combobox.AddSelect(                            "HeadofHousehold/Int",                              strColumnName,      

                                                                "orderinhouse");
  // HomePhone gathers generic headers such as phone, telephone and tel1. tel2 is listed for the
  // home extension, tel3 and tel4 for the alternate phone and its extension, and tel5 and tel6 for
  // the cell phone and its extension.
  combobox.AddSelect(                             "HomePhone",                                        strColumnName,      

                                                                "home telephone,home phone,telephone_number,homephone,phone_number,phonenumber,phone,tel1,telephone,home_phone,personal_phone,homephone,phone_num,personal_phone");
  combobox.AddSelect(                             "HomePhoneExt",                                     strColumnName,      

                                                                "homephoneext,tel2");
  // HouseholdRecord and HouseholdNatRecord are separate household identifiers. vhhid and the
  // householdsequence names go to the first, and mhhid goes to the second.
  combobox.AddSelect(                             "HouseholdRecord",                                  strColumnName,      

                                                                "vhhid,hhrec,householdrec,householdsequence,householdseq,household_sequence");
  combobox.AddSelect(                             "HouseholdNatRecord",                               strColumnName,      

                                                                "mhhid,RNCHHREC");
  combobox.AddSelect(                             "JobTitle",                                         strColumnName,      

                                                                "jobtitle");
  combobox.AddSelect(                             "LastName",                                         strColumnName,      

                                                                "ln,last name,lastname,last_name,contactlastname,voterlastname,personal_lastname,last,namelast,lname,text_name_last,name_last");
  // Log_Array also collects comment and note headers, so free-text notes from a source are listed
  // against the log array rather than a MiscText field.
  combobox.AddSelect(                             "Log_Array",                                        strColumnName,      

                                                                "lognotearray,lognote_array,logarray,log_array,comment,comments,note,notes,lognote_rolemade");
  combobox.AddSelect(                             "MiddleName",                                       strColumnName,      

                                                                "mi,init,mn,middle name,mid_name,middlename,middle_name,contactmiddlename,namemiddle,mname,middle,text_name_middle,personal_middlename,name_middle,midl_name");
  combobox.AddSelect(                             "MiscText1",                                        strColumnName,      

                                                                "MiscText1");
  combobox.AddSelect(                             "MiscText2",                                        strColumnName,      

                                                                "MiscText2");
  // The text "name last first and middle" appears in both this list and the next one, so a header
  // with exactly that text is offered to both combined-name entries.
  combobox.AddSelect(                             "Name Last First and Middle",                       strColumnName,  

                                                                "name last first and middle, correctedsuppliedname");
  combobox.AddSelect(                             "Name Last First Middle Suffix",                    strColumnName, 

                                                                "name last first and middle, namelastcommafirstmiddle");
  // The combined-name entries cover sources that keep more than one name part in a single column,
  // such as first plus middle, or last plus suffix.
  combobox.AddSelect(                             "NameFirstandMiddle",                               strColumnName,      

                                                                "NameFirstandMiddle,FirstMiddleName,FirstandMiddle"); 
  combobox.AddSelect(                             "NameFirstandMiddleandNick",                        strColumnName,      

                                                                "NameFirstandMiddleandNick,FirstandMiddleandNick,FirstMiddleNickName,NameFirstMiddle");
  combobox.AddSelect(                             "NameLastandSuffix",                                strColumnName,      

                                                                "NameLastandSuffix,LastSuffixName,LastandSuffix");
  combobox.AddSelect(                             "NickName",                                         strColumnName,      

                                                                "NickName");
  combobox.AddSelect(                             "Occupation",                                       strColumnName,      

                                                                "Occupation");
  combobox.AddSelect(                             "PCRDate",                                          strColumnName,      

                                                                "PCRDate");
  combobox.AddSelect(                             "PCRNumber",                                        strColumnName,      

                                                                "PCRNumber");
  // Party accepts codes and descriptions alike, including partycode, desc_party and party_cd.
  combobox.AddSelect(                             "Party",                                            strColumnName,      

                                                                "pty,partycode,party,desc_party,partyid,party_id,registration_politicalpartygroup,party_cd");
  // Home phone builders take the area code, the switch and the line as three columns. htelareacode
  // and htelnumber are listed for the first two.
  combobox.AddSelect(                             "PhoneBuilder1",                                    strColumnName,      

                                                                "htelareacode,areacode");
  combobox.AddSelect(                             "PhoneBuilder2",                                    strColumnName,      

                                                                "htelnumber,switch");
  combobox.AddSelect(                             "PhoneBuilder3",                                    strColumnName,      

                                                                "line");
  combobox.AddSelect(                             "Poll Assistance",                                  strColumnName,      

                                                                "poll_assistance");
  // Rating String 01 to 04 share their alias text with User Decimal 01 to 04 further down, for
  // example likelihood_to_vote_in_2006_general and partisan_score. The same header is therefore
  // listed for both a string target and a decimal target.
  combobox.AddSelect(                             "Rating String 01",                                 strColumnName,      

                                                                "likelihood_to_vote_in_2006_general");
  combobox.AddSelect(                             "Rating String 02",                                 strColumnName,      

                                                                "likelihood_to_vote_in_2006_primary");
  combobox.AddSelect(                             "Rating String 03",                                 strColumnName,      

                                                                "likelihood_to_vote_in_2006_general_old");
  combobox.AddSelect(                             "Rating String 04",                                 strColumnName,      

                                                                "partisan_score");
  // Registration date has the same kinds of forms as birth date: a general Registration Date entry
  // plus text forms with the format in the label. dor and registrationdate are listed for both
  // RegDateStringMMDDYYYY and Registration Date.
  combobox.AddSelect(                             "RegDate-StringYYYYMMDD",                           strColumnName,      

                                                                "RegDateYYYYMMDD,regdatestringyyyymmdd");
  combobox.AddSelect(                             "RegDateStringYYMMDD",                              strColumnName,      

                                                                "Registration_date");
  combobox.AddSelect(                             "RegDateStringMMDDYYYY",                            strColumnName,      

                                                                "registrationdate,dor");
  combobox.AddSelect(                             "Registration Date",                                strColumnName,      

                                                                "dor,reg_date,registrationdate,date_registered,dateregistered,regdate,reg_dt,date_of_registration,acceptancedate");
  // Last_Transaction_Date is the only header listed for the last-changed registration date, in the
  // two-digit-year text form.
  combobox.AddSelect(                             "RegistrationLastChangedDateStringYYMMDD",          strColumnName,      

                                                                "Last_Transaction_Date");
  // SOS Voter Number collects registration and voter identifiers such as voter_id, regnum,
  // VoterRegID and voter_reg_num. Record identifiers such as recordid are listed under EmployeeID
  // instead.
  combobox.AddSelect(                             "SOS Voter Number",                                 strColumnName,      

                                                                "ppid,voternumber,voter_id,voterid,registrationnumber,registration_number,regnum,text_registrant_id,VoterRegID,registration_number,membershipid,sos,voter_reg_num");
  combobox.AddSelect(                             "SetPartybyPrimary",                                strColumnName,      

                                                                "");
  combobox.AddSelect(                             "SetPartyByPrimary2",                               strColumnName,      

                                                                "");
  // Sex accepts both sex and gender names, including the code forms cde_gender and gender_code.
  combobox.AddSelect(                             "Sex",                                              strColumnName,      

                                                                "sex,gender,cde_gender,personal_sex,gender_code");
  combobox.AddSelect(                             "Spouse",                                           strColumnName,      

                                                                "spouse name,Spouse,SpouseName,husband,wife");
  combobox.AddSelect(                             "Suffix",                                           strColumnName,      

                                                                "suff,Name_Suffix,suffix,namesuffix,name_suffix,sufreg,regsuf,sufname,personal_namesuffix,cde_name_suffix,name_sufx_cd");
  combobox.AddSelect(                             "Title",                                            strColumnName,      

                                                                "title,name_prefix,cde_name_title,prefix,personal_nameprefix");
  combobox.AddSelect(                             "Trail Blazer Record ID",                           strColumnName,      

                                                                "tbid,trailblazerid,tbzid");
  // User Date 1 to 3 go through the helper with registry ids 44801 to 44803. Each one gets its
  // static aliases plus whatever name the registry returns for that id.
  ListBoxChoices_MapFields_UserField(combobox,  "User Date 1",                                  strColumnName,
                                                                44801,      

                                                                "expirationdate,effective_date,userdate001");
  ListBoxChoices_MapFields_UserField(combobox,  "User Date 2",                                  strColumnName,
                                                                44802,      

                                                                "renewal_date,last_updated_date");
  ListBoxChoices_MapFields_UserField(combobox,  "User Date 3",                                  strColumnName,
                                                                44803,      

                                                                "original_join_date,affiliation_date");
  // The StringMMDDYYYY user date variants are plain AddSelect calls. Only userdate01, userdate02
  // and userdate03 are listed for them, and no registry name is added.
  combobox.AddSelect(                             "User Date 1 StringMMDDYYYY",                       strColumnName,      

                                                                "userdate01");
  combobox.AddSelect(                             "User Date 2 StringMMDDYYYY",                       strColumnName,      

                                                                "userdate02");
  combobox.AddSelect(                             "User Date 3 StringMMDDYYYY",                       strColumnName,      

                                                                "userdate03");
  // User Decimal 01 to 03 use the helper with ids 44804 to 44806. Each alias list repeats one
  // Rating String header.
  ListBoxChoices_MapFields_UserField(combobox,  "User Decimal 01",                              strColumnName,
                                                                44804,      

                                                                "userdec01,likelihood_to_vote_in_2006_general");
  ListBoxChoices_MapFields_UserField(combobox,  "User Decimal 02",                              strColumnName,
                                                                44805,      

                                                                "userdec02,likelihood_to_vote_in_2006_primary");
  ListBoxChoices_MapFields_UserField(combobox,  "User Decimal 03",                              strColumnName,
                                                                44806,      

                                                                "userdec03,likelihood_to_vote_in_2006_general_old");
  // Unlike 01 to 03, User Decimal 04 is a plain AddSelect call, so userdec04 and partisan_score
  // are its only aliases and no registry name is appended.
  combobox.AddSelect(                             "User Decimal 04",                              strColumnName,      

                                                                "userdec04,partisan_score");
  // User001 to User010 use the consecutive registry ids 42464 to 42473, and User011 and User012
  // use 43713 and 43714. Changing an id changes which registry name is appended to that field's
  // aliases. User001 carries the widest static list, including split, ncid and old_voter_id.
  ListBoxChoices_MapFields_UserField(combobox,  "User001",                                      strColumnName, 
                                                                42464,       

                                                                "twn,dupeid,User1,precinctgroup,precgrp,user001,old_voter_id,split,splitcode,user1,ncid");
  ListBoxChoices_MapFields_UserField(combobox,  "User002",                                      strColumnName, 
                                                                42465,       

                                                                "User2,precinctsuffix,precsfx,user002,vtd_abbrv");
  ListBoxChoices_MapFields_UserField(combobox,  "User003",                                      strColumnName, 
                                                                42466,       

                                                                "User3,user003,registrationdateuser003,vtd_desc");
  ListBoxChoices_MapFields_UserField(combobox,  "User004",                                      strColumnName, 
                                                                42467,       

                                                                "User4,user004");
  ListBoxChoices_MapFields_UserField(combobox,  "User005",                                      strColumnName, 
                                                                42468,       

                                                                "user005");
  ListBoxChoices_MapFields_UserField(combobox,  "User006",                                      strColumnName, 
                                                                42469,       

                                                                "user006");
  ListBoxChoices_MapFields_UserField(combobox,  "User007",                                      strColumnName, 
                                                                42470,       

                                                                "user007");
  ListBoxChoices_MapFields_UserField(combobox,  "User008",                                      strColumnName, 
                                                                42471,       

                                                                "user008");
  ListBoxChoices_MapFields_UserField(combobox,  "User009",                                      strColumnName, 
                                                                42472,       

                                                                "user009");
  ListBoxChoices_MapFields_UserField(combobox,  "User010",                                      strColumnName, 
                                                                42473,       

                                                                "user010");
  ListBoxChoices_MapFields_UserField(combobox,  "User011",                                      strColumnName, 
                                                                43713,       

                                                                "user011");
  ListBoxChoices_MapFields_UserField(combobox,  "User012",                                      strColumnName, 
                                                                43714,       

                                                                "user012");
  // Voter history comes in as one string column, and only voting_history is listed for it.
  combobox.AddSelect(                             "Voter History String",                             strColumnName,      

                                                                "voting_history");
  combobox.AddSelect(                             "WebSite",                                          strColumnName,      

                                                                "WebSite,web_address");
  // The header was already trimmed at the top, so this catches both empty and all-space headers.
  // For example, "   " becomes empty and the selection is set back to id 0, Do Not Import,
  // whatever the AddSelect calls did to it.
  if (strColumnName.Trim()  == "") combobox.SetIndex_Id(0);
// The returned control is new, and this method does not add it to any parent.
return combobox;
}
    /// <summary>
    /// Adds one user-defined field option whose alias list is the given static list extended by the
    /// field's registry name. strAlias is a by-value parameter, so appending to it does not change
    /// the caller's string.
    /// </summary>
    public void ListBoxChoices_MapFields_UserField(ExtDesk_ComboBox combobox, string strName, string strColumnName, int intRegistryId, string strAlias)

  {

     // FindSqlRegistry receives the registry id as its second argument, with zeros and an empty
     // string in the other positions. context.global must be an ExtCore_Global, because the direct
     // cast throws InvalidCastException otherwise.
     string strRegistryName = ((ExtCore.ExtCore_Global)context.global).FindSqlRegistry(0, intRegistryId, 0, "");
     // Only a non-empty registry name is appended, and its commas become hyphens so it stays one
     // alias in the comma-separated list. For example, alias user005 with the registry name "Dues,
     // Paid" becomes "user005,Dues- Paid".
     if (strRegistryName != "") strAlias += "," + strRegistryName.Replace(',','-');
   // The option is added with the same label and normalized header as a plain AddSelect call; only
   // the alias text differs.
   combobox.AddSelect(strName, strColumnName, strAlias);

}
#region Form_Events
    /// <summary>
    /// Checking Bulk Load disables Merge, and unchecking it enables Merge again. The reverse link,
    /// in the Merge handler, applies only for developers.
    /// </summary>
    public void OnCheckedChanged_BulkLoad(Object sender, EventArgs evArgs)
  {
    // Enabled simply follows the opposite of Bulk Load's check state. Merge's own Checked value is
    // not touched, so a Merge box that is already checked stays checked while disabled.
    if (ctlBulkLoad.Checked)
      ctlMerge.Enabled = false;
    else 
      ctlMerge.Enabled = true;
  }
    /// <summary>
    /// Turning Merge on enables the precision control, whitens the merge note and, for developers,
    /// disables Bulk Load. Turning it off reverses each of these steps.
    /// </summary>
    public void OnCheckedChanged_Merge(Object sender, EventArgs evArgs)
  {

    if (ctlMerge.Checked)
  {
       // ctlPrecision is tested for null before use. When it is null, only the precision step is
       // skipped and the rest of the handler still runs.
       if (ctlPrecision != null) ctlPrecision.Enabled = true;
    
      // The merge note background is white while Merge is checked and goes back to the tab page
      // colour when Merge is cleared below.
      ctlMergeNote.BackColor = Color.White;
      // Checking Merge disables Bulk Load only when the global Developer flag is set. For other
      // users Bulk Load keeps its enabled state, so the exclusion between the two rests on the
      // Bulk Load handler alone.
      if (((ExtCore.ExtCore_Global)context.global).Developer) ctlBulkLoad.Enabled = false;
  }
    else 
  {
       // Clearing Merge disables precision again, so precision is enabled only while Merge is
       // checked.
       if (ctlPrecision != null)  ctlPrecision.Enabled = false;

    // The colour is read from TabPage_General at the moment of the click, so the note follows
    // whatever background that page has then.
    ctlMergeNote.BackColor = TabPage_General.BackColor;
    // Bulk Load is re-enabled only for developers, matching the condition that disabled it in the
    // checked branch.
    if (((ExtCore.ExtCore_Global)context.global).Developer) ctlBulkLoad.Enabled = true;
   }
  }
#endregion
}
}
