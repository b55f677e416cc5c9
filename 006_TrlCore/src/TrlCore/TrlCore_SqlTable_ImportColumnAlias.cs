/*
 * Maps the TB046164 table. Each row ties one spelling of an incoming column header to an import
 * column id under an import type. The class seeds that table and resolves aliases back to column
 * ids. Column descriptors are built lazily on first access and cached per instance, while
 * StaticData is shared by all instances. Load feeds comma-separated lists to Load_Detail, which
 * strips spaces, dots and underscores from each name and passes it to Load_Alias; Load_Alias skips
 * names this instance has already seen, ignoring case, and inserts one row per new name.
 * GetDatabaseColumn works on rows already in dtable and needs Join_ImportColumn to have run first,
 * because it reads the joined import column's inclusion flags from those same rows.
 */
namespace TrlCore
{
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using ExtCore;
    using System;


    /// <summary>
    /// Every row pairs one Alias with one ImportColumnId under one ImportTypeId. DefineConstraints
    /// makes the ImportTypeId and Alias pair unique, so the same spelling can point to different
    /// columns only under different import types.
    /// </summary>
    [SqlTable()]
    [AutoUpdate()]
    public class TrlCore_SqlTable_ImportColumnAlias : TrlCore_SqlTable
    {
        /// <summary>
        /// Constructors
        /// </summary>

        public TrlCore_SqlTable_ImportColumnAlias(TrlCore_Context context) : base(context) { }
        /// <summary>
        /// Each overload passes its arguments unchanged to the matching TrlCore_SqlTable
        /// constructor; flgSelect and sqldatabase are handled there.
        /// </summary>
        public TrlCore_SqlTable_ImportColumnAlias(TrlCore_Context context, bool flgSelect)
    : base(context, flgSelect) { }
        public TrlCore_SqlTable_ImportColumnAlias(TrlCore_Context context,
            ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_ImportColumnAlias(TrlCore_Context context,
            ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Hides the inherited member of the same name and returns base.context unchanged, typed as
        /// TrlCore_Context. CreateTableExtension reaches context.global through it, and
        /// Join_ImportColumn passes it to the joined table.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Identity key of the row, created through CreateDescInteger_Identity rather than
        /// CreateDescInteger; Load_Alias never assigns it.
        /// </summary>
        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger ImportAliasId
        {
            get
            {
                // The descriptor is built on the first get, and the same object is returned
                // afterwards, so all reads and writes through this property share one instance per
                // table object.
                if (_ImportAliasId == null)
                { _ImportAliasId = CreateDescInteger_Identity(_ID_ImportAliasId, _CL_ImportAliasId, "ImportAliasId"); }
                return _ImportAliasId;
            }
        }
        protected ExtCore_DescInteger _ImportAliasId;
        /// <summary>
        /// The physical column name is CL followed by the id padded to six digits, so 46167 gives
        /// CL046167; TableName follows the same pattern with TB and TableId.
        /// </summary>
        public const int _ID_ImportAliasId = 46167;
        public const string _CL_ImportAliasId = "CL046167";

        [ColumnDescriptor()]
        public ExtCore_DescInteger ImportColumnId
        {
            get
            {
                // Same lazy pattern. ImportColumnId is the value GetDatabaseColumn returns and the
                // key that Join_ImportColumn links to sqlimportcolumn.
                if (_ImportColumnId == null)
                { _ImportColumnId = CreateDescInteger(_ID_ImportColumnId, _CL_ImportColumnId, "ImportColumnId"); }
                return _ImportColumnId;
            }
        }
        protected ExtCore_DescInteger _ImportColumnId;
        public const int _ID_ImportColumnId = 46166;
        public const string _CL_ImportColumnId = "CL046166";

        [ColumnDescriptor()]
        public ExtCore_DescInteger ImportTypeId
        {
            get
            {
                // GetDatabaseColumn does not read this column; it selects rows by the joined
                // column's inclusion flags instead.
                if (_ImportTypeId == null)
                { _ImportTypeId = CreateDescInteger(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId"); }
                return _ImportTypeId;
            }
        }
        protected ExtCore_DescInteger _ImportTypeId;
        public const int _ID_ImportTypeId = 48852;
        public const string _CL_ImportTypeId = "CL048852";

        [ColumnDescriptor()]
        public ExtCore_DescString Alias
        {
            get
            {
                // The 255 passed to CreateDescString is the alias length. Load_Alias writes the
                // name with its original letter case, even though duplicates are detected in lower
                // case.
                if (_Alias == null)
                { _Alias = CreateDescString(_ID_Alias, _CL_Alias, "Alias", 255); }
                return _Alias;
            }
        }
        protected ExtCore_DescString _Alias;
        public const int _ID_Alias = 46165;
        public const string _CL_Alias = "CL046165";

        /// <summary>
        /// Should return the static table data.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Returns the single static object created with the class, so every instance of this table
        /// class shares the same static data.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        /// <summary>
        /// Reflects on GetType(), the runtime type, so a subclass reports its own members. The
        /// field flags name Instance but not Static, so the static _StaticData and the const _ID_
        /// and _CL_ fields are left out, while the protected descriptor fields and sqlimportcolumn
        /// are included.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// Asks the global TableExtensions for this table's extension only while _TableExtension is
        /// still null. This method assigns nothing itself, so later calls skip the request only if
        /// that call sets the field.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            { context.global.TableExtensions.GetInstance_ImportColumnAlias(this); }
        }

        /// <summary>
        /// ImportTypeId must match CL048689 of TB048688, and ImportColumnId must match CL046162 of
        /// TB046163. The unique pair is what lets one spelling resolve to at most one column per
        /// import type.
        /// </summary>
        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(ImportTypeId, Alias);
            this.DefineConstraint_Foreign(ImportTypeId, "TB048688", "CL048689");
            this.DefineConstraint_Foreign(ImportColumnId, "TB046163", "CL046162");
        }

        /// <summary>
        /// Assigns the names and flags, limits the table to registered databases and registers only
        /// License. SqlInitialize is called last, after all of these are set.
        /// </summary>
        public override void SetTableInfo()
        {
            this.TableName = "TB046164";
            this.TableId = 46164;
            this.ViewName = "viewImportColumnAlias";
            this.DisplayName = "Import Column Alias";
            this.SymbolicName = "ImportColumnAlias";
            this.TriggersSupplied = true;
            this.RegisteredDatabasesOnly = true;

            this.RegisterDatabase("License");
            this.SqlInitialize();
        }

        /// <summary>
        /// Given the unique constraint, rows with the same Alias can differ only in ImportTypeId;
        /// ImportAliasId then orders them by id.
        /// </summary>
        public override void SetDefaultOrder()
        {
            this.SetOrder(Alias, ImportAliasId);
        }

        /// <summary>
        /// Builds the inner join to the import column table once per instance; a second call throws
        /// "redundant join request" instead of replacing sqlimportcolumn. The joined table shares
        /// this context and links this ImportColumnId to its ImportColumnId, matching the
        /// JoinLinkage attribute.
        /// </summary>
        [JoinInner()]
        [JoinTableReference("sqlimportcolumn")]
        [JoinLinkage("ImportColumnId", "ImportColumnId")]
        [AutoUpdate()]
        public TrlCore_SqlTable_ImportColumn Join_ImportColumn()
        {
            if (this.sqlimportcolumn != null)
            { throw new ExtCore_Exception("redundant join request"); }
            this.sqlimportcolumn = new TrlCore_SqlTable_ImportColumn(this.context);
            this.Join(this.sqlimportcolumn, this.ImportColumnId, this.sqlimportcolumn.ImportColumnId);
            return this.sqlimportcolumn;
        }
        /// <summary>
        /// Null until Join_ImportColumn runs; GetDatabaseColumn reads the inclusion flags through
        /// it.
        /// </summary>
        public TrlCore_SqlTable_ImportColumn sqlimportcolumn;

        /// <summary>
        /// Calls Join_ImportColumn, so calling this after a manual join, or calling it twice,
        /// throws.
        /// </summary>
        public override void JoinSearchTables()
        {
            this.Join_ImportColumn();
        }

        /// <summary>
        /// Seeds every alias with import type 48691, the value GetDatabaseColumn tests against
        /// IncludeForContactImport. Load_Alias remembers names per instance, so a name repeated
        /// anywhere later in this method is inserted once, under the first column id that used it.
        /// Running Load again on the same instance inserts nothing.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            this.Load_Detail(sqlconn, 48691, 48732, "Do Not Import");
            this.Load_Detail(sqlconn, 48691, 46170, "2ndpassaddress1,HomeAddress,ResidenceStreetAddress,Address,Address1,Street,Street1,vaddress,homestreet,REGADDR,raddr1");
            this.Load_Detail(sqlconn, 48691, 46171, "2ndpassaddress2,HomeAaddress2,HomeAddressTwo,Address2,AddressTwo,AddressLine2,apt,Street2,HomeStreet2,raddr2");
            this.Load_Detail(sqlconn, 48691, 46172, "Address3,AddressThree,Street3,HomeStreet3");
            this.Load_Detail(sqlconn, 48691, 46173, "2ndpasscity,ResidentialCity,ResidenceCity,City,AddrCity,HomeCity,REGCITY,TextResCity,RCity,ResCity");
            this.Load_Detail(sqlconn, 48691, 46174, "citystatezip");
            this.Load_Detail(sqlconn, 48691, 46177, "2ndpassstate,HomeState,ResidentialState,rstate,pr,ResidenceState,State,MailingState,RegState,cde_res_state,province");
            this.Load_Detail(sqlconn, 48691, 46175, "2ndpasszip,HomeZipCode,ZipCode,ResidentialZipCode,Postal,rzip,ResidenceZipCode,ResidenceZipCode5,Zip,Zip5,PostalCode,RegZipCode,AddrZip,HomeZip,HomePostalCode,RegZip,TextResZip5");
            this.Load_Detail(sqlconn, 48691, 46176, "rzip4,residence_zip4,residence_zipcode4,zip4,zipfour,text_res_zip4,plus4,plus4zip,residential_zip_plus,zzip4,zipcodeplus4,homezip4");
            this.Load_Detail(sqlconn, 48691, 46178, "type,addrtype,addr_type");
            this.Load_Detail(sqlconn, 48691, 46179, "ac,appeals_court,appeals_court_district,appeals,jurisdiction_district_appealscourt");
            this.Load_Detail(sqlconn, 48691, 46180, "unittype,apttype,appt,apartmentbuilder1,unit_type,aptbuilder1,building_number");
            this.Load_Detail(sqlconn, 48691, 46181, "unitnumber,apartmentnumber,aptno,residence_apartmentnumber,aptbuilder2,unit_num,apartment_number");
            this.Load_Detail(sqlconn, 48691, 46182, "storedmailcarrierroute,storedmailcrt,storedmailcart,mail_cr");
            this.Load_Detail(sqlconn, 48691, 46183, "congressional district,congress,cd,congress_district,congressional_d,congressional_district,congressionaldistrict,congressional,cong_dist,jurisdiction_district_congressional,distcong");
            this.Load_Detail(sqlconn, 48691, 46184, "mailcoa,storedmailcoa");
            this.Load_Detail(sqlconn, 48691, 46185, "cc,city_council,citycouncildistrict,city ward/district,city council");
            this.Load_Detail(sqlconn, 48691, 46186, "pj,distccd,commdistcode,commissioner,commissioner police jury district,commissioner_police_jury_district,police_jury_district,jurisdiction_district_policejury,commissionerdistrict,county commissioner,commissioner district");
            this.Load_Detail(sqlconn, 48691, 46187, "county,countyname,locname,parish");
            this.Load_Detail(sqlconn, 48691, 46188, "countycode,parishcode,jurisdiction_parish,countywide");
            this.Load_Detail(sqlconn, 48691, 46189, "maildpt,storedmaildpt,maildeliverypoint,storedmaildeliverypoint,del_pt");
            this.Load_Detail(sqlconn, 48691, 46190, "maildsf,storedmaildsf");
            this.Load_Detail(sqlconn, 48691, 46191, "dc,judicial district court district,judicial_district_court_district,judicial_district,district_court,jurisdiction_district_districtcourt,judicial");
            this.Load_Detail(sqlconn, 48691, 46192, "fips,county_fip,loc");
            this.Load_Detail(sqlconn, 48691, 46193, "hospital,health");
            this.Load_Detail(sqlconn, 48691, 46194, "hseno,number,reg_hnum,hnum,addr_num,streetnumber,house_number,housenumber,streetno,residence_housenumber,HouseNumBuilder1,street_number,house_num");
            this.Load_Detail(sqlconn, 48691, 46195, "reg_hnumsfx,hnumsfx,addr_frac,housenumberfraction,streetnohalf,residence_housefraction,housefraction,street_number_suffix,house_suffix,house_fraction,HouseNumBuilder2");
            this.Load_Detail(sqlconn, 48691, 46197, "jp,justice_of_peace_district,justice_of_peace,justice_of_the_peace_district,justice_of_the_peace,jurisdiction_district_justiceofthepeace");
            this.Load_Detail(sqlconn, 48691, 46198, "state house district,disthd,State_rep,ld,legislative_dis,legislative,hd,ad,house district,delegate,assembly,assembly_district,assembly district,district_cc,representativedistrict,representative_district,StateHouse,jurisdiction_district_representative,LegislativeDistrict,state house,hdist,rd");
            this.Load_Detail(sqlconn, 48691, 46199, "mailloo,storedmailloo");
            this.Load_Detail(sqlconn, 48691, 46200, "maillot,storedmaillot,mail_lot");

            this.Load_Detail(sqlconn, 48691, 54210, "latitude");
            this.Load_Detail(sqlconn, 48691, 54211, "longitude");

            this.Load_Detail(sqlconn, 48691, 46201, "mcdname");
            this.Load_Detail(sqlconn, 48691, 46202, "country,nation");
            this.Load_Detail(sqlconn, 48691, 46203, "park,park_and_recreation,park and recreation");
            this.Load_Detail(sqlconn, 48691, 46204, "ed,pct,precinctcode,precinct_code,precinct,prec,PRECNUM,jurisdiction_precinct,precinctid");
            this.Load_Detail(sqlconn, 48691, 46205, "lt,precinctname,precinct_name,precname,precinctsplit,precsplit");
            this.Load_Detail(sqlconn, 48691, 46206, "psc,public_service_comm,jurisdiction_district_publicservice");
            this.Load_Detail(sqlconn, 48691, 46207, "state senate district,state_sen,sd,senate_dis,statesenate,statesen,senate_district,senatedist,jurisdiction_district_senate,distsd,state senate,sdist");
            this.Load_Detail(sqlconn, 48691, 46208, "sbid,distsb,school sub board district,school_sub_board_district,schsub");
            this.Load_Detail(sqlconn, 48691, 46209, "sb,school,dist,school_board_district,jurisdiction_district_schoolboard,school district,school_district");
            this.Load_Detail(sqlconn, 48691, 46210, "soilwater");
            this.Load_Detail(sqlconn, 48691, 46211, "statemcdcode");
            this.Load_Detail(sqlconn, 48691, 46212, "state_board,bese_board,jurisdiction_district_bese,bese");
            this.Load_Detail(sqlconn, 48691, 46213, "stname,addr_str,streetname,reg_streetname,streetprefix,residence_streetname,streetnamebuilder1,StreetBuilder1,street_name");
            this.Load_Detail(sqlconn, 48691, 46214, "mod,streetmod,sttype,reg_streettype,streettype,residence_streetdirection,streetnamebuilder2,street_type,streetbuilder2");
            this.Load_Detail(sqlconn, 48691, 46215, "dir,stdir,addr_dir,reg_streetdir,streetdirection,streetsuffix,streetnamebuilder3,streetdir,post_dir,streetbuilder3");
            this.Load_Detail(sqlconn, 48691, 46216, "halfaddr,streetnamebuilder4,streetbuilder4,pre_dir");
            this.Load_Detail(sqlconn, 48691, 46217, "sc,supreme_court,supreme_court_district,jurisdiction_district_supremecourt");
            this.Load_Detail(sqlconn, 48691, 46218, "WardCode,ward,voterwardcode,district_pr,jurisdiction_ward,municipality");
            // address.user01, addressuser01, address user01 and address user 01 all normalize to
            // addressuser01, so only the first adds a row. Likewise match_dpd and match dpd both
            // become matchdpd.
            this.Load_Detail(sqlconn, 48691, 48734, "address.user01,addressuser01,address user01,address user 01,match_dpd,match dpd");
            this.Load_Detail(sqlconn, 48691, 48735, "address.user02,addressuser02,address user02,address user 02,split_code,split code");
            this.Load_Detail(sqlconn, 48691, 48736, "address.user03,addressuser03,address user03,address user 03,communitycollege,community_college,community college");
            this.Load_Detail(sqlconn, 48691, 48737, "address.user04,addressuser04,address user04,address user 04,communitycollegezone,community_college_zone, community college zone");
            this.Load_Detail(sqlconn, 48691, 48738, "address.user05,addressuser05,address user05,address user 05,educationservice;education_service,education service");
            this.Load_Detail(sqlconn, 48691, 48739, "address.user06,addressuser06,address user06,address user 06,educationservicezone;education service zone,education_service_zone");
            this.Load_Detail(sqlconn, 48691, 48740, "address.user07,addressuser07,address user07,address user 07,educationservicezone2;education service zone2,education_service_zone2");
            this.Load_Detail(sqlconn, 48691, 48741, "address.user08,addressuser08,address user08,address user 08,educationservicezone3;education service zone3,education_service_zone3");
            this.Load_Detail(sqlconn, 48691, 48742, "address.user09,addressuser09,address user09,address user 09,schoolzone,school_zone,school zone");
            this.Load_Detail(sqlconn, 48691, 48743, "address.user10,addressuser10,address user10,address user 10,school_high,school high, high school,high_school,highschool");

            // The mail lists use column ids separate from the residence lists above: city maps to
            // 46173, while mailcity maps to 46222.
            this.Load_Detail(sqlconn, 48691, 46219, "2ndpassmailaddress1,work address,old_Residence_street,old_Residence_street_address,OtherStreet,mailaddress,mailstreet,mailaddress1");
            this.Load_Detail(sqlconn, 48691, 46220, "2ndpassmailaddress2,work address two,old_Residence_street2,OtherStreet2,mailstreet2,mailaddress2,care_of");
            this.Load_Detail(sqlconn, 48691, 46221, "old_Residence_street3,OtherStreet3");
            this.Load_Detail(sqlconn, 48691, 46222, "2ndpassmailcity,work city,old_Residence_city,OtherCity,mailcity,mail_city");
            this.Load_Detail(sqlconn, 48691, 46223, "2ndpassmailstate,work state,old_Residence_state,OtherState,mailstate,mail_state");
            this.Load_Detail(sqlconn, 48691, 46224, "2ndpassmailzip,work zip code,old_Residence_zip_code,OtherPostalCode,otherzipcode,otherzip,other_zip_code,mailzipcode,mailzip,mail_zip");
            this.Load_Detail(sqlconn, 48691, 46225, "old_Residence_Zip4,otherzip4,other_zip4,mailzip4");
            this.Load_Detail(sqlconn, 48691, 57817, "maillatitude,mail_latitude");
            this.Load_Detail(sqlconn, 48691, 57818, "maillongitude,mail_longitude");
            // Column 48755 also receives the storedmailcarrierroute2 list below. Duplicates are
            // judged by name only, not by column id, so both lists add rows.
            this.Load_Detail(sqlconn, 48691, 48755, "mailcart");
            this.Load_Detail(sqlconn, 48691, 46227, "MailCityStateZip");
            this.Load_Detail(sqlconn, 48691, 46230, "mcountry,mail_country,mailcountry,mailingcountry,mailing_country");
            this.Load_Detail(sqlconn, 48691, 48755, "storedmailcarrierroute2,storedmailcrt2,storedmailcart2,mailcart2,mail_cr2,crrt2");
            this.Load_Detail(sqlconn, 48691, 48758, "mailcoa2,storedmailcoa2");
            this.Load_Detail(sqlconn, 48691, 48763, "maildpt2,storedmaildpt2,maildeliverypoint2,storedmaildeliverypoint2,del_pt2,dpt2");
            this.Load_Detail(sqlconn, 48691, 48764, "maildsf2,storedmaildsf2");
            this.Load_Detail(sqlconn, 48691, 48765, "fips2,county_fip2,loc2");
            this.Load_Detail(sqlconn, 48691, 48770, "mailloo2,storedmailloo2");
            this.Load_Detail(sqlconn, 48691, 48771, "maillot2,storedmaillot2,mail_lot2");
            this.Load_Detail(sqlconn, 48691, 48853, "dte_loc,lastaddressdate");
            this.Load_Detail(sqlconn, 48691, 46236, "NonStandardAddress");
            this.Load_Detail(sqlconn, 48691, 48854, "Affidavit_Number,affidavitnumber,Affadavit,affidavit");
            this.Load_Detail(sqlconn, 48691, 48855, "altemail,email2,email2address");
            this.Load_Detail(sqlconn, 48691, 48856, "altemailnote,altemailstatus");
            this.Load_Detail(sqlconn, 48691, 48857, "altphone,2ndphone,2nd phone,tel3,secondary_telephone_number,homephone2,aux_phone");
            this.Load_Detail(sqlconn, 48691, 48858, "dayphext,altphoneext,tel4");
            this.Load_Detail(sqlconn, 48691, 48859, "altphone2");
            this.Load_Detail(sqlconn, 48691, 48860, "altphone2ext");
            this.Load_Detail(sqlconn, 48691, 46239, "dayac,extratelareacode");
            this.Load_Detail(sqlconn, 48691, 46240, "dayphone,extratelnumber");
            this.Load_Detail(sqlconn, 48691, 48785, "birthdate,bir_date,date_of_birth,personal_dateofbirth");
            this.Load_Detail(sqlconn, 48691, 48786, "birth_place,birthplace,text_place_of_birth");
            this.Load_Detail(sqlconn, 48691, 46250, "busfaxphone,telstate,BusinessFax");
            this.Load_Detail(sqlconn, 48691, 46251, "busfaxphoneext");
            this.Load_Detail(sqlconn, 48691, 46252, "work telephone,busphone,workphone,businessphone,work_phone");
            this.Load_Detail(sqlconn, 48691, 46253, "busphoneext,businessphoneext,workphoneExt,workextension,businessextension");
            this.Load_Detail(sqlconn, 48691, 48787, "busphone2,workphone2,businessphone2,work_phone2");
            // Load_Detail removes the leading space before businessphoneext2, so the stored alias
            // has none.
            this.Load_Detail(sqlconn, 48691, 48788, "busphoneext2, businessphoneext2,workphoneext2,workextension2");
            this.Load_Detail(sqlconn, 48691, 46254, "worktelareacode");
            this.Load_Detail(sqlconn, 48691, 46255, "worktelnumber");
            this.Load_Detail(sqlconn, 48691, 48789, "cfbregistration");
            this.Load_Detail(sqlconn, 48691, 48790, "CellPhone,tel5,mobilephone,car_phone");
            this.Load_Detail(sqlconn, 48691, 48791, "CellPhoneext,tel6");
            this.Load_Detail(sqlconn, 48691, 48792, "dateadded,createdate");
            this.Load_Detail(sqlconn, 48691, 48793, "datelastupdated,updatedate");
            // e_mail loses its underscore and becomes email, already added earlier in this list,
            // so it is skipped. Hyphens are not stripped, so e-mail stays a separate alias.
            this.Load_Detail(sqlconn, 48691, 48794, "emailaddress,email,e-mailaddress,e-mailddress,e-mail,e_mail");
            this.Load_Detail(sqlconn, 48691, 48795, "emailnote,emailstatus,e-mailnote");
            this.Load_Detail(sqlconn, 48691, 48796, "Employer,companyname,organization");
            this.Load_Detail(sqlconn, 48691, 48798, "referenceid,vrcnum,recordid,contactid,employeeid,identifier,vanid,profileid");
            this.Load_Detail(sqlconn, 48691, 46266, "entity type, contributor type, contributortype,entitytyep");
            this.Load_Detail(sqlconn, 48691, 48799, "familymembers");
            this.Load_Detail(sqlconn, 48691, 48800, "FaxPhone,HomeFax,fax_phone,fax,residentialfax");
            this.Load_Detail(sqlconn, 48691, 48801, "FaxPhoneExt");
            this.Load_Detail(sqlconn, 48691, 48802, "FN,FirstName,ContactFirstName,PersonalFirstName,VoterFirstName,First,NameFirst,FName,TextNameFirst");
            this.Load_Detail(sqlconn, 48691, 46267, "FullName");
            this.Load_Detail(sqlconn, 48691, 46270, "orderinhouse");
            this.Load_Detail(sqlconn, 48691, 48805, "HomeTelephone,HomePhone,TelephoneNumber,PhoneNumber,Phone,Tel1,Telephone,PhoneNum,PersonalPhone");
            this.Load_Detail(sqlconn, 48691, 48806, "homephoneext,tel2");
            this.Load_Detail(sqlconn, 48691, 48807, "vhhid,hhrec,householdrec,householdsequence,householdseq,household_sequence");
            this.Load_Detail(sqlconn, 48691, 48808, "mhhid,RNCHHREC");
            this.Load_Detail(sqlconn, 48691, 48809, "JobTitle");
            this.Load_Detail(sqlconn, 48691, 48810, "ln,LastName,ContactLastName,VoterLastName,PersonalLastName,Last,NameLast,LName,TextNameLast");
            this.Load_Detail(sqlconn, 48691, 48811, "lognotearray,lognote_array,logarray,log_array,comment,comments,notes,lognote_rolemade");
            this.Load_Detail(sqlconn, 48691, 48813, "Init,MN,MI,MiddleName,MidName,ContactMiddleName,NameMiddle,mname,Middle,TextNameMiddle,PersonalMiddleName");
            this.Load_Detail(sqlconn, 48691, 48814, "name last first and middle, correctedsuppliedname");
            this.Load_Detail(sqlconn, 48691, 46276, "namelastcommafirstmiddle");
            this.Load_Detail(sqlconn, 48691, 46277, "NameFirstandMiddle,FirstMiddleName,FirstandMiddle");
            this.Load_Detail(sqlconn, 48691, 46278, "NameFirstandMiddleandNick,FirstandMiddleandNick,FirstMiddleNickName,NameFirstMiddle");
            this.Load_Detail(sqlconn, 48691, 48815, "NameLastandSuffix,LastSuffixName,LastandSuffix");
            this.Load_Detail(sqlconn, 48691, 48816, "NickName");
            this.Load_Detail(sqlconn, 48691, 48817, "Occupation");
            this.Load_Detail(sqlconn, 48691, 46281, "PCRDate");
            this.Load_Detail(sqlconn, 48691, 46282, "PCRNumber");
            this.Load_Detail(sqlconn, 48691, 48818, "pty,partycode,party,desc_party,partyid,party_id,registration_politicalpartygroup");
            this.Load_Detail(sqlconn, 48691, 46283, "htelareacode");
            this.Load_Detail(sqlconn, 48691, 46284, "htelnumber");
            this.Load_Detail(sqlconn, 48691, 48819, "poll_assistance");
            this.Load_Detail(sqlconn, 48691, 48820, "dor,reg_date,registrationdate,date_registered,dateregistered,regdate,reg_dt,date_of_registration,acceptancedate");
            this.Load_Detail(sqlconn, 48691, 48822, "ppid,voternumber,voter_id,voterid,registrationnumber,regnum,text_registrant_id,VoterRegID,registration_number,membershipid,sos");
            this.Load_Detail(sqlconn, 48691, 48821, "sex,gender,cde_gender,personal_sex");
            this.Load_Detail(sqlconn, 48691, 48823, "spouse name,Spouse,SpouseName,husband,wife");
            this.Load_Detail(sqlconn, 48691, 48824, "suff,suffix,namesuffix,name_suffix,sufreg,regsuf,sufname,personal_namesuffix,cde_name_suffix");
            this.Load_Detail(sqlconn, 48691, 48825, "title,name_prefix,cde_name_title,prefix,personal_nameprefix");
            this.Load_Detail(sqlconn, 48691, 48826, "tbid,trailblazerid,tbzid");
            this.Load_Detail(sqlconn, 48691, 48829, "expirationdate,effective_date,userdate001");
            this.Load_Detail(sqlconn, 48691, 48830, "renewal_date,last_updated_date");
            this.Load_Detail(sqlconn, 48691, 48831, "original_join_date,affiliation_date");
            this.Load_Detail(sqlconn, 48691, 48838, "userdec04,partisan_score");
            this.Load_Detail(sqlconn, 48691, 48839, "twn,dupeid,User1,precinctgroup,precgrp,user001,old_voter_id");
            this.Load_Detail(sqlconn, 48691, 48840, "User2,precinctsuffix,precsfx,user002");
            this.Load_Detail(sqlconn, 48691, 48841, "User3,user003,registrationdateuser003");
            this.Load_Detail(sqlconn, 48691, 48842, "User4,user004");
            this.Load_Detail(sqlconn, 48691, 48843, "user005");
            this.Load_Detail(sqlconn, 48691, 48844, "user006");
            this.Load_Detail(sqlconn, 48691, 48845, "user007");
            this.Load_Detail(sqlconn, 48691, 48846, "user008");
            this.Load_Detail(sqlconn, 48691, 48847, "user009");
            this.Load_Detail(sqlconn, 48691, 48848, "user010");
            this.Load_Detail(sqlconn, 48691, 48849, "user011");
            this.Load_Detail(sqlconn, 48691, 48850, "user012");
            this.Load_Detail(sqlconn, 48691, 48828, "voting_history");

            this.Load_Detail(sqlconn, 48691, 48861, "WebSite,web_address");
        }

        /// <summary>
        /// Inserts one row for strName unless this instance has already seen the same name in lower
        /// case. The list of seen names lives only in this object, so names inserted by another
        /// instance or by an earlier run are not detected here.
        /// </summary>
        public void Load_Alias(ExtCore_SqlConn sqlconn, int intTypeId, int intImportColumnID, string strName)
        {
            // Created on the first call and kept for the life of the object.
            if (this.listAlias == null)
            { this.listAlias = new List<string>(); }
            // ToLower uses the current culture. The lowered form serves only the duplicate check,
            // while Alias.Text receives strName as given.
            var strNameLower = strName.ToLower();
            // IndexOf does an ordinal linear scan, so the check grows with the number of names
            // loaded. A hit returns before any SQL work.
            if (this.listAlias.IndexOf(strNameLower) != -1)
            { return; }
            this.listAlias.Add(strNameLower);

            // Runs before the three fields are assigned for each insert; ImportAliasId is left
            // unassigned.
            this.SqlInitialize();
            this.ImportTypeId.Data = intTypeId;
            this.ImportColumnId.Data = intImportColumnID;
            this.Alias.Text = strName;
            // A failing insert propagates out through Load_Detail and Load, and the name stays in
            // listAlias because it was added before the insert.
            this.SqlInsert(sqlconn);
        }
        private List<string> listAlias;


        /// <summary>
        /// Splits on commas only and removes every space, dot and underscore from each piece before
        /// calling Load_Alias; other characters, such as hyphens, are kept. For example, "
        /// community_college_zone" becomes communitycollegezone. A null strList throws at Split.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, int intImportColumnID, string strList)
        {
            var astrName = strList.Split(',');
            foreach (var strName0 in astrName)
            {
                // Copied into a local because the foreach variable cannot be reassigned.
                var strName = strName0;
                strName = strName.Replace(" ", "");
                strName = strName.Replace(".", "");
                strName = strName.Replace("_", "");
                this.Load_Alias(sqlconn, intTypeId, intImportColumnID, strName);
            }
        }

        /// <summary>
        /// Scans dtable in its current row order. It returns the ImportColumnId of the first row
        /// that passes the import-type filter and whose Alias equals strAlias ignoring case, or -1
        /// when none does. strAlias is compared as given, while Load stored names with spaces, dots
        /// and underscores removed, so Zip_Code finds no stored ZipCode unless the caller strips
        /// them too. For example, with the seeded rows loaded and the zip column flagged for
        /// contact import, homezipcode matches HomeZipCode and 46175 is returned.
        /// </summary>
        public int GetDatabaseColumn(int intImportType, string strAlias)
        {
            for (var ii = 0; ii < this.dtable.Rows.Count; ii++)
            {
                var datarow = this.dtable.Rows[ii];
                // Types 48691 and 1 both require IncludeForContactImport, and 48692 requires
                // IncludeForContributionImport; any flag value other than true skips the row. Any
                // other type throws, but only once a row is reached, so an empty dtable returns -1
                // for any type.
                if (intImportType == 48691)
                {
                    // sqlimportcolumn is set only by Join_ImportColumn, so without that join this
                    // line fails with a null reference. The flag is read from the same DataRow, so
                    // dtable must hold the result of the joined query.
                    if (this.sqlimportcolumn.IncludeForContactImport.GetData(datarow) == true)
                    { }
                    else
                    { continue; }
                }
                else if (intImportType == 1)
                {
                    if (this.sqlimportcolumn.IncludeForContactImport.GetData(datarow) == true)
                    { }
                    else
                    { continue; }
                }
                else if (intImportType == 48692)
                {
                    if (this.sqlimportcolumn.IncludeForContributionImport.GetData(datarow) == true)
                    { }
                    else
                    { continue; }
                }
                else
                { throw new ExtCore_Exception(); }

                // String.Compare with ignoreCase true compares under the current culture. A match
                // ends the scan, so later rows with the same alias are never reached.
                if (String.Compare(this.Alias.GetText(datarow), strAlias, true) == 0)
                { return this.ImportColumnId.GetData(datarow); }
            }
            return -1;
        }
    }
}
