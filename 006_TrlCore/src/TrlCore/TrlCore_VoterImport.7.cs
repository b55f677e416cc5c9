/*
 * Resets an import job's database state and copies address values from an import record into the
 * instance's two address table objects. ResetJob is static and, inside one transaction, returns a
 * job to Ready by clearing line results and removing its runs. SetAddressProcessingRequired scans
 * the import record's column mappings and sets FlgSecondAddress and AddressProcessingRequired.
 * Update_VoterAddress reads FlgSecondAddress to choose between the one-address and two-address
 * paths. SetAddress1Fields and SetAddress2Fields fill sqladdress and sqladdress2 from the import
 * record, using sqlimportrun and sqlvoter when no address type is mapped, and report whether any
 * field changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ExtCore;


namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        /// <summary>
        /// Returns a job to the Ready state inside one transaction on sqlconn. It resets processed
        /// lines to Pending, clears the job's latest run id, deletes run-scoped column assignments,
        /// nulls run ids on map rows, then deletes messages and runs before setting status and
        /// error count. In the shown code it returns SqlResult.OK on every path that reaches the
        /// end.
        /// </summary>
        public static SqlResult ResetJob(TrlCore_Context context,ExtCore_SqlConn sqlconn, int intJobId)
        {
            //database transaction=========================================================
            context.global.sqldatabasePrimary.BeginTran(sqlconn);

            //reset import lines to status pending, clear line errors, null run Id
            TrlCore_SqlTable_ImportLine import_line = new TrlCore_SqlTable_ImportLine(context, true);
            import_line.AltWhere(import_line.ImportJobId, "=", intJobId);
            import_line.WhereAnd(import_line.ImportLineStatusId, "<>", TrlCore_LookupImportLineStatus.Pending);
            import_line.WhereAnd(import_line.LineNumber, "<>", 1);
            // These values are set on the table object and applied by the single SqlUpdate to
            // every row the where clause matches.
            import_line.ImportLineStatusId.Data = TrlCore_LookupImportLineStatus.Pending;
            import_line.ErrorText.Text = "";
            import_line.ImportRunId.NullValue = true;
            import_line.SqlUpdate(sqlconn);

            //Clear out latest import run id
            TrlCore_SqlTable_ImportJob import_job = new TrlCore_SqlTable_ImportJob(context, true);
            // Updates the job row whose key is intJobId, so the job no longer points at a run that
            // is deleted further down.
            import_job.LatestImportRunId.NullValue = true;
            import_job.SqlUpdate(sqlconn, intJobId);

            //delete column assignments for this import job
            TrlCore_SqlTable_ImportJobColumn import_job_column = new TrlCore_SqlTable_ImportJobColumn(context, true);
            // Only assignments tied to a run are removed; rows with a null ImportRunId for this
            // job are kept.
            import_job_column.AltWhere(import_job_column.ImportJobId, "=", intJobId);
            import_job_column.WhereAndNotNull(import_job_column.ImportRunId);
            import_job_column.SqlDelete(sqlconn);

            //Remove run_id's from import_map table
            TrlCore_SqlTable_ImportMap import_map = new TrlCore_SqlTable_ImportMap(context);
            // Loads only the key and run id columns, because each map row is then updated by its
            // own key.
            import_map.SelectColumn(import_map.ImportMapId);
            import_map.SelectColumn(import_map.ImportRunId);
            import_map.AltWhere(import_map.ImportJobId, "=", intJobId);
            import_map.SqlLoad(sqlconn);
            // Updates one map row at a time, taking the key from the loaded row; a job with no map
            // rows makes no updates here.
            for (int i = 0; i < import_map.dtable.Rows.Count; i++)
            {
                import_map.GetData(i);
                import_map.ImportRunId.NullValue = true;
                import_map.SqlUpdate(sqlconn, import_map.ImportMapId.Data);
            }

            //Clear messages
            TrlCore_SqlTable_ImportMessage import_message = new TrlCore_SqlTable_ImportMessage(context, true);
            // Messages and then runs are deleted only after lines, the job row, column assignments
            // and map rows have had their run references cleared or removed above.
            import_message.AltWhere(import_message.ImportJobId, "=", intJobId);
            import_message.SqlDelete(sqlconn);

            //Clear runs
            TrlCore_SqlTable_ImportRun import_run = new TrlCore_SqlTable_ImportRun(context, true);
            import_run.AltWhere(import_run.ImportJobId, "=", intJobId);
            import_run.SqlDelete(sqlconn);

            //Update job status and clear results
            import_job = new TrlCore_SqlTable_ImportJob(context, true);
            // A new ImportJob object carries this update, which sets the job to Ready and sets the
            // error count to 0 for the row keyed by intJobId.
            import_job.ImportJobStatusId.Data = TrlCore_LookupImportJobStatus.Ready;
            import_job.LinesWithErrors.Data = 0;
            import_job.SqlUpdate(sqlconn, intJobId);

            // The commit is the last database step; every change above is made on sqlconn after
            // BeginTran.
            context.global.sqldatabasePrimary.CommitTran(sqlconn);
            //end database transaction=========================================================
            return SqlResult.OK;
        }

        /// <summary>
        /// Copies address-1 values from importrecord into sqladdress and returns true if any
        /// assignment changed a value. Each AssignIfDifferent call receives flgChanged by ref, so
        /// once a field sets it the flag stays true for the rest of the method. Only the instance's
        /// own sqladdress may be passed in.
        /// </summary>
        public bool SetAddress1Fields(TrlCore_SqlTable_Address sqladdress, TrlCore_ImportRecord importrecord)
        {
            // Starts false and is set only through the ref parameter of the assignment helpers
            // below.
            bool flgChanged = false;

            // Throws when the argument is not the same object held in this.sqladdress, so callers
            // cannot fill a different address table by mistake.
            if (sqladdress != this.sqladdress) throw new ExtCore_Exception();

            //AddressType
            if (importrecord.NA_AddressTypeString.MappedForImport)
            {
                // Trims and lowercases the raw type text on the import record itself so the switch
                // below matches regardless of case or padding. This normalisation goes through
                // AssignIfDifferent as well, so it can also set flgChanged.
                importrecord.NA_AddressTypeString.AssignIfDifferent(importrecord.NA_AddressTypeString.Text.Trim().ToLower(), ref flgChanged);
                // Example: " Work " becomes "work" and maps to Business, "3" maps to Mailing, and
                // "vacation", "1" or any unrecognised text, empty included, maps to Home.
                switch (importrecord.NA_AddressTypeString.Text)
                {
                    // Both the word and its numeric code select the Mailing type.
                    case "mail box":
                    case "3":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Mailing, ref flgChanged);
                        break;
                    // Two words and one numeric code select the Business type.
                    case "business":
                    case "work":
                    case "2":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Business, ref flgChanged);
                        break;
                    case "vacation":
                    case "home":
                    case "1":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                        break;
                    // Unrecognised text falls back to Home, the same result as the explicit home
                    // cases.
                    default:
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                        break;
                }
            }
            else
            {
                // With no mapped type column, the run's default for address 1 is used instead.
                sqladdress.AddressTypeId.AssignIfDifferent(sqlimportrun.Addr1_AddressType.Data, ref flgChanged);
                // When the run default is NotSet, the type is chosen from the voter record
                // instead.
                if (sqladdress.AddressTypeId.Data == TrlCore_LookupAddressType.NotSet)
                {
                    // A non-blank LastName gives Home; a blank or whitespace-only LastName gives
                    // Business.
                    if (!String.IsNullOrWhiteSpace(sqlvoter.LastName.Text))
                    {
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                    }
                    else
                    {
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Business, ref flgChanged);
                    }
                }
            }
            
            //MailCarrierRoute
            if (importrecord.NA_CART_oldMail.MappedForImport) sqladdress.MailCarrierRoute.AssignIfDifferent_Truncate(importrecord.NA_CART_oldMail, ref flgChanged);

            //CD
            if (importrecord.NA_CD.MappedForImport) { 
                // MailCarrierRoute above and CD here are tested with MappedForImport, while most
                // fields below use MappedWithData.
                if (importrecord.NA_CD.Text.StartsWith("CN"))
                {
                    // Replace removes every "CN" in the text, not only the leading one: "CN12"
                    // becomes "12" and "CNCN3" becomes "3". The import record itself is changed
                    // before the value is copied.
                    importrecord.NA_CD.Text = importrecord.NA_CD.Text.Replace("CN", "");
                }
                // Like most text fields here, CD is assigned through the truncating helper, while
                // Latitude and Longitude use plain AssignIfDifferent.
                sqladdress.CD.AssignIfDifferent_Truncate(importrecord.NA_CD, ref flgChanged);
             }

            //CityCouncilDistrict
            if (importrecord.NA_CityCouncilDistrict.MappedWithData) sqladdress.CityCouncilDistrict.AssignIfDifferent_Truncate(importrecord.NA_CityCouncilDistrict, ref flgChanged);

            //COA
            if (importrecord.NA_COA_oldMail.MappedWithData) sqladdress.COA.AssignIfDifferent_Truncate(importrecord.NA_COA_oldMail, ref flgChanged);

            //CommPJDistrict
            if (importrecord.NA_Commissioner_PoliceJuryDistrict.MappedWithData) sqladdress.Commissioner_PoliceJuryDistrict.AssignIfDifferent_Truncate(importrecord.NA_Commissioner_PoliceJuryDistrict, ref flgChanged);

            //County
            if (importrecord.NA_County.MappedWithData) sqladdress.County.AssignIfDifferent_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_County), ref flgChanged);

            //CountyCode
            if (importrecord.NA_CountyCode.MappedWithData) sqladdress.CountyCode.AssignIfDifferent_Truncate(importrecord.NA_CountyCode, ref flgChanged);

            //MailDeliveryPoint
            if (importrecord.NA_DPT_oldMail.MappedWithData) sqladdress.MailDeliveryPoint.AssignIfDifferent_Truncate(importrecord.NA_DPT_oldMail, ref flgChanged);

            //DSF
            if (importrecord.NA_DSF_oldMail.MappedWithData) sqladdress.DSF.AssignIfDifferent_Truncate(importrecord.NA_DSF_oldMail, ref flgChanged);

            //Fips
            if (importrecord.NA_FIPS.MappedWithData) sqladdress.FIPS.AssignIfDifferent_Truncate(importrecord.NA_FIPS, ref flgChanged);

            //HospitalDistrict
            if (importrecord.NA_Hospital.MappedWithData) sqladdress.HospitalDistrict.AssignIfDifferent_Truncate(importrecord.NA_Hospital, ref flgChanged);

            //Judicial_AppealsCourtDistrict
            if (importrecord.NA_Judicial_AppealsCourtDistrict.MappedWithData) sqladdress.Judicial_AppealsCourtDistrict.AssignIfDifferent_Truncate(importrecord.NA_Judicial_AppealsCourtDistrict, ref flgChanged);

            //Judicial_DistrictCourtDistrict
            if (importrecord.NA_Judicial_DistrictCourtDistrict.MappedWithData) sqladdress.Judicial_DistrictCourtDistrict.AssignIfDifferent_Truncate(importrecord.NA_Judicial_DistrictCourtDistrict, ref flgChanged);

            //Judicial_JusticeofPeaceDistrict
            if (importrecord.NA_Judicial_JusticeofPeaceDistrict.MappedWithData) sqladdress.Judicial_JusticeofPeaceDistrict.AssignIfDifferent_Truncate(importrecord.NA_Judicial_JusticeofPeaceDistrict, ref flgChanged);

            //Judicial_SupremeCourtDistrict
            if (importrecord.NA_Judicial_SupremeCourtDistrict.MappedWithData) sqladdress.Judicial_SupremeCourtDistrict.AssignIfDifferent_Truncate(importrecord.NA_Judicial_SupremeCourtDistrict, ref flgChanged);

            //Latitude
            if (importrecord.NA_Latitude.MappedWithData) sqladdress.Latitude.AssignIfDifferent(importrecord.NA_Latitude, ref flgChanged);

            //LD
            if (importrecord.NA_LD.MappedWithData) sqladdress.LD.AssignIfDifferent_Truncate(importrecord.NA_LD, ref flgChanged);

            //Longitude
            if (importrecord.NA_Longitude.MappedWithData) sqladdress.Longitude.AssignIfDifferent(importrecord.NA_Longitude, ref flgChanged);

            //LOO
            if (importrecord.NA_LOO_oldMail.MappedWithData) sqladdress.LOO.AssignIfDifferent_Truncate(importrecord.NA_LOO_oldMail, ref flgChanged);

            //LOT
            if (importrecord.NA_LOT_oldMail.MappedWithData) sqladdress.LOT.AssignIfDifferent_Truncate(importrecord.NA_LOT_oldMail, ref flgChanged);

            //MCDName
            if (importrecord.NA_MCDName.MappedWithData) sqladdress.McdName.AssignIfDifferent_Truncate(importrecord.NA_MCDName, ref flgChanged);

            //StateMCDCode
            if (importrecord.NA_MCDstatecode.MappedWithData) sqladdress.StateMcdCode.AssignIfDifferent_Truncate(importrecord.NA_MCDstatecode, ref flgChanged);

            //ParkDistrict
            if (importrecord.NA_Park.MappedWithData) sqladdress.ParkDistrict.AssignIfDifferent_Truncate(importrecord.NA_Park, ref flgChanged);

            //PrecinctCode
            if (importrecord.NA_PrecinctCode.MappedWithData) sqladdress.PrecinctCode.AssignIfDifferent_Truncate(importrecord.NA_PrecinctCode, ref flgChanged);

            //PrecinctName
            if (importrecord.NA_PrecinctName.MappedWithData) sqladdress.PrecinctName.AssignIfDifferent_Truncate(importrecord.NA_PrecinctName, ref flgChanged);

            //PSD
            if (importrecord.NA_PublicServiceComm.MappedWithData) sqladdress.PublicServiceComm.AssignIfDifferent_Truncate(importrecord.NA_PublicServiceComm, ref flgChanged);

            //SchoolDistrict
            if (importrecord.NA_SchoolDistrict.MappedWithData) sqladdress.SchoolDistrict.AssignIfDifferent_Truncate(importrecord.NA_SchoolDistrict, ref flgChanged);

            //SchoolSubDistrict
            if (importrecord.NA_SchoolSubDistrict.MappedWithData) sqladdress.SchoolSub_BoardDistrict.AssignIfDifferent_Truncate(importrecord.NA_SchoolSubDistrict, ref flgChanged);


            //SD
            if (importrecord.NA_SD.MappedWithData) sqladdress.SD.AssignIfDifferent_Truncate(importrecord.NA_SD, ref flgChanged);

            //SoilWaterDistrict
            if (importrecord.NA_SoilWater.MappedWithData) sqladdress.SoilWaterDistrict.AssignIfDifferent_Truncate(importrecord.NA_SoilWater, ref flgChanged);

            //StateBoard_BESE
            if (importrecord.NA_StateBoard_BESE.MappedWithData) sqladdress.StateBoard_BESE.AssignIfDifferent_Truncate(importrecord.NA_StateBoard_BESE, ref flgChanged);


            //VoterWardCode
            if (importrecord.NA_VoterWardCode.MappedWithData) sqladdress.VoterWardCode.AssignIfDifferent_Truncate(importrecord.NA_VoterWardCode, ref flgChanged);

            //user defined
            if (importrecord.NA_User01.MappedWithData) sqladdress.User01.AssignIfDifferent_Truncate(importrecord.NA_User01, ref flgChanged);
            // User-defined fields 01 to 10 map one to one onto the address columns with the same
            // numbers.
            if (importrecord.NA_User02.MappedWithData) sqladdress.User02.AssignIfDifferent_Truncate(importrecord.NA_User02, ref flgChanged);
            if (importrecord.NA_User03.MappedWithData) sqladdress.User03.AssignIfDifferent_Truncate(importrecord.NA_User03, ref flgChanged);
            if (importrecord.NA_User04.MappedWithData) sqladdress.User04.AssignIfDifferent_Truncate(importrecord.NA_User04, ref flgChanged);
            if (importrecord.NA_User05.MappedWithData) sqladdress.User05.AssignIfDifferent_Truncate(importrecord.NA_User05, ref flgChanged);
            if (importrecord.NA_User06.MappedWithData) sqladdress.User06.AssignIfDifferent_Truncate(importrecord.NA_User06, ref flgChanged);
            if (importrecord.NA_User07.MappedWithData) sqladdress.User07.AssignIfDifferent_Truncate(importrecord.NA_User07, ref flgChanged);
            if (importrecord.NA_User08.MappedWithData) sqladdress.User08.AssignIfDifferent_Truncate(importrecord.NA_User08, ref flgChanged);
            if (importrecord.NA_User09.MappedWithData) sqladdress.User09.AssignIfDifferent_Truncate(importrecord.NA_User09, ref flgChanged);
            if (importrecord.NA_User10.MappedWithData) sqladdress.User10.AssignIfDifferent_Truncate(importrecord.NA_User10, ref flgChanged);

            // True if the type, the import record's normalised type text or any copied field
            // differed from what it held before.
            return flgChanged;
        }

        /// <summary>
        /// Fills sqladdress2 from the NA2 fields, using the same type mapping as SetAddress1Fields.
        /// It copies fewer fields and only accepts the instance's sqladdress2. It returns whether
        /// anything changed.
        /// </summary>
        public bool SetAddress2Fields(TrlCore_SqlTable_Address sqladdress, TrlCore_ImportRecord importrecord)
        {

            // Collects changes through the ref parameter of each assignment helper, as in
            // SetAddress1Fields.
            bool flgChanged = false;

            // Guards against filling any object other than this.sqladdress2.
            if (sqladdress != this.sqladdress2) throw new ExtCore_Exception();

            //AddressType
            if (importrecord.NA2_AddressTypeString.MappedWithData)
            {
                // Unlike address 1, which tests MappedForImport, this branch requires
                // MappedWithData, so a mapped but empty type column falls through to the run
                // default below.
                importrecord.NA2_AddressTypeString.AssignIfDifferent(importrecord.NA2_AddressTypeString.Text.Trim().ToLower(), ref flgChanged);
                // Uses the same text-to-type mapping as address 1: "3" gives Mailing, "work" gives
                // Business and unknown text gives Home.
                switch (importrecord.NA2_AddressTypeString.Text)
                {
                    case "mail box":
                    case "3":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Mailing, ref flgChanged);
                        break;
                    case "business":
                    case "work":
                    case "2":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Business, ref flgChanged);
                        break;
                    case "vacation":
                    case "home":
                    case "1":
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                        break;
                    default:
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                        break;
                }
            }
            else
            {
                // Takes the run's default type for address 2. If that is NotSet, the voter's
                // LastName decides between Home and Business.
                sqladdress.AddressTypeId.AssignIfDifferent(sqlimportrun.Addr2_AddressType.Data, ref flgChanged);
                if (sqladdress.AddressTypeId.Data == TrlCore_LookupAddressType.NotSet)
                {
                    if (!String.IsNullOrWhiteSpace(sqlvoter.LastName.Text))
                    {
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Home, ref flgChanged);
                    }
                    else
                    {
                        sqladdress.AddressTypeId.AssignIfDifferent(TrlCore_LookupAddressType.Business, ref flgChanged);
                    }
                }
            }
            

            //County
            if (importrecord.NA2_County.MappedWithData) sqladdress.County.AssignIfDifferent_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_County), ref flgChanged);

            //CountyCode
            if (importrecord.NA2_CountyCode.MappedWithData) sqladdress.CountyCode.AssignIfDifferent_Truncate(importrecord.NA2_CountyCode, ref flgChanged);

            //Latitude
            if (importrecord.NA2_Latitude.MappedWithData) sqladdress.Latitude.AssignIfDifferent(importrecord.NA2_Latitude, ref flgChanged);

            //Longitude
            if (importrecord.NA2_Longitude.MappedWithData) sqladdress.Longitude.AssignIfDifferent(importrecord.NA2_Longitude, ref flgChanged);

            
            //Developer only
            if (context.global.Developer)
            {
                //MailCarrierRoute
                if (importrecord.NA2_CART_oldMail.MappedWithData) sqladdress.MailCarrierRoute.AssignIfDifferent_Trim_Truncate(importrecord.NA2_CART_oldMail, ref flgChanged);

                //COA
                if (importrecord.NA2_COA_oldMail.MappedWithData) sqladdress.COA.AssignIfDifferent_Trim_Truncate(importrecord.NA2_COA_oldMail, ref flgChanged);

                //MailDeliveryPoint
                if (importrecord.NA2_DPT_oldMail.MappedWithData) sqladdress.MailDeliveryPoint.AssignIfDifferent_Trim_Truncate(importrecord.NA2_DPT_oldMail, ref flgChanged);

                //DSF
                if (importrecord.NA2_DSF_oldMail.MappedWithData) sqladdress.DSF.AssignIfDifferent_Trim_Truncate(importrecord.NA2_DSF_oldMail, ref flgChanged);

                //Fips
                if (importrecord.NA2_FIPS.MappedWithData) sqladdress.FIPS.AssignIfDifferent_Trim_Truncate(importrecord.NA2_FIPS, ref flgChanged);

                //LOO
                if (importrecord.NA2_LOO_oldMail.MappedWithData) sqladdress.LOO.AssignIfDifferent_Trim_Truncate(importrecord.NA2_LOO_oldMail, ref flgChanged);

                //LOT
                if (importrecord.NA2_LOT_oldMail.MappedWithData) sqladdress.LOT.AssignIfDifferent_Trim_Truncate(importrecord.NA2_LOT_oldMail, ref flgChanged);
            }

            

            // Includes changes from the mail-routing fields, which are copied only when
            // context.global.Developer is true and go through the Trim_Truncate helper instead of
            // the plain truncating helper.
            return flgChanged; 
        }




        /// <summary>
        /// Copies the AddressId currently held by sqladdress into the given descriptor. The value
        /// is whatever that field holds at the time of the call.
        /// </summary>
        public void SetAddressID_FromAddress1(ExtCore_DescInteger descintAddressID)
        {
            descintAddressID.Data = sqladdress.AddressId.Data;
        }

        /// <summary>
        /// Same as the address-1 version, but reads sqladdress2.
        /// </summary>
        public void SetAddressID_FromAddress2(ExtCore_DescInteger descintAddressID)
        {
            descintAddressID.Data = sqladdress2.AddressId.Data;
        }

        /// <summary>
        /// Decides from the import record's column mappings whether this record needs address
        /// processing and whether a second address is involved. The results are stored in
        /// AddressProcessingRequired and FlgSecondAddress for Update_VoterAddress and its helpers
        /// to read.
        /// </summary>
        public void SetAddressProcessingRequired()
        {
            // Holds every address-related field, so one loop can test them all for a mapping.
            List<ExtCore_DescObj> lstdescobj = new List<ExtCore_DescObj>();

            // A zip code of exactly "0" is treated as blank for either address before anything
            // else reads it.
            if (importrecord.NA_ZipCode.MappedForImport && importrecord.NA_ZipCode.Text == "0") importrecord.NA_ZipCode.Text = "";
            if (importrecord.NA2_ZipCode.MappedForImport && importrecord.NA2_ZipCode.Text == "0") importrecord.NA2_ZipCode.Text = "";

            // Any mapped NA2 address-part column marks the record as having a second address.
            // NA2_Country_oldMail, coordinates and mailing fields are not part of this test.
            if (
                (importrecord.NA2_AddressTypeString.MappedForImport)
                || (importrecord.NA2_AptBuilder1.MappedForImport)
                || (importrecord.NA2_AptBuilder2.MappedForImport)
                || (importrecord.NA2_City.MappedForImport)
                || (importrecord.NA2_CityStateZip.MappedForImport)
                || (importrecord.NA2_HouseNumBuilder1.MappedForImport)
                || (importrecord.NA2_HouseNumBuilder2.MappedForImport)
                || (importrecord.NA2_HouseNumBuilder3.MappedForImport)
                || (importrecord.NA2_State.MappedForImport)
                || (importrecord.NA2_Street.MappedForImport)
                || (importrecord.NA2_Street2.MappedForImport)
                || (importrecord.NA2_Street3.MappedForImport)
                || (importrecord.NA2_County.MappedForImport)
                || (importrecord.NA2_CountyCode.MappedForImport)
                || (importrecord.NA2_StreetBuilder1.MappedForImport)
                || (importrecord.NA2_StreetBuilder2.MappedForImport)
                || (importrecord.NA2_StreetBuilder3.MappedForImport)
                || (importrecord.NA2_StreetBuilder4.MappedForImport)
                || (importrecord.NA2_Zip4.MappedForImport)
                || (importrecord.NA2_ZipCode.MappedForImport))
            {
                // This method only ever sets the flag true; when nothing matches it keeps whatever
                // value it already had.
                FlgSecondAddress = true;
            }

            // Address-1 location parts come first, including the combined, non-standard and
            // builder columns.
            lstdescobj.Add(importrecord.NA_Address);
            lstdescobj.Add(importrecord.NA_Address2);
            lstdescobj.Add(importrecord.NA_Address3);
            lstdescobj.Add(importrecord.NA_AddressNonStandard);
            lstdescobj.Add(importrecord.NA_AddressTypeString);
            lstdescobj.Add(importrecord.NA_AptBuilder1);            
            lstdescobj.Add(importrecord.NA_AptBuilder2);
            lstdescobj.Add(importrecord.NA_City);
            lstdescobj.Add(importrecord.NA_CityStateZip);
            lstdescobj.Add(importrecord.NA_HouseNumBuilder1);
            lstdescobj.Add(importrecord.NA_HouseNumBuilder2);
            lstdescobj.Add(importrecord.NA_HouseNumBuilder3);
            lstdescobj.Add(importrecord.NA_State);
            lstdescobj.Add(importrecord.NA_StreetBuilder1);
            lstdescobj.Add(importrecord.NA_StreetBuilder2);
            lstdescobj.Add(importrecord.NA_StreetBuilder3);
            lstdescobj.Add(importrecord.NA_StreetBuilder4);
            lstdescobj.Add(importrecord.NA_StreetName);
            lstdescobj.Add(importrecord.NA_StreetNumber);
            lstdescobj.Add(importrecord.NA_ZipCode);
            lstdescobj.Add(importrecord.NA_ZipCodePlus4);

            // Second-address parts, including NA2_Country_oldMail, count toward processing even
            // though the country alone does not set FlgSecondAddress.
            lstdescobj.Add(importrecord.NA2_AddressTypeString);
            lstdescobj.Add(importrecord.NA2_Country_oldMail);
            lstdescobj.Add(importrecord.NA2_AptBuilder1);
            lstdescobj.Add(importrecord.NA2_AptBuilder2);
            lstdescobj.Add(importrecord.NA2_City);
            lstdescobj.Add(importrecord.NA2_CityStateZip);
            lstdescobj.Add(importrecord.NA2_County);
            lstdescobj.Add(importrecord.NA2_CountyCode);
            lstdescobj.Add(importrecord.NA2_HouseNumBuilder1);
            lstdescobj.Add(importrecord.NA2_HouseNumBuilder2);
            lstdescobj.Add(importrecord.NA2_HouseNumBuilder3);
            lstdescobj.Add(importrecord.NA2_State);
            lstdescobj.Add(importrecord.NA2_Street);
            lstdescobj.Add(importrecord.NA2_Street2);
            lstdescobj.Add(importrecord.NA2_Street3);
            lstdescobj.Add(importrecord.NA2_StreetBuilder1);
            lstdescobj.Add(importrecord.NA2_StreetBuilder2);
            lstdescobj.Add(importrecord.NA2_StreetBuilder3);
            lstdescobj.Add(importrecord.NA2_StreetBuilder4);
            lstdescobj.Add(importrecord.NA2_Zip4);
            lstdescobj.Add(importrecord.NA2_ZipCode);

            // District, mailing-route and coordinate fields also require address processing when
            // mapped.
            lstdescobj.Add(importrecord.NA_CART_oldMail);
            lstdescobj.Add(importrecord.NA_CD);
            lstdescobj.Add(importrecord.NA_CityCouncilDistrict);
            lstdescobj.Add(importrecord.NA_COA_oldMail);
            lstdescobj.Add(importrecord.NA_Commissioner_PoliceJuryDistrict);
            lstdescobj.Add(importrecord.NA_County);
            lstdescobj.Add(importrecord.NA_CountyCode);
            lstdescobj.Add(importrecord.NA_DPT_oldMail);
            lstdescobj.Add(importrecord.NA_DSF_oldMail);
            lstdescobj.Add(importrecord.NA_FIPS);
            lstdescobj.Add(importrecord.NA_Hospital);
            lstdescobj.Add(importrecord.NA_Judicial_AppealsCourtDistrict);
            lstdescobj.Add(importrecord.NA_Judicial_DistrictCourtDistrict);
            lstdescobj.Add(importrecord.NA_Judicial_JusticeofPeaceDistrict);
            lstdescobj.Add(importrecord.NA_Judicial_SupremeCourtDistrict);
            lstdescobj.Add(importrecord.NA_Latitude);
            lstdescobj.Add(importrecord.NA_Longitude);
            lstdescobj.Add(importrecord.NA2_Latitude);
            lstdescobj.Add(importrecord.NA2_Longitude);
            lstdescobj.Add(importrecord.NA_LD);
            lstdescobj.Add(importrecord.NA_LOO_oldMail);
            lstdescobj.Add(importrecord.NA_LOT_oldMail);
            lstdescobj.Add(importrecord.NA_MCDName);
            lstdescobj.Add(importrecord.NA_MCDstatecode);
            lstdescobj.Add(importrecord.NA_Park);
            lstdescobj.Add(importrecord.NA_PrecinctCode);
            lstdescobj.Add(importrecord.NA_PrecinctName);
            lstdescobj.Add(importrecord.NA_PublicServiceComm);
            lstdescobj.Add(importrecord.NA_SchoolDistrict);
            lstdescobj.Add(importrecord.NA_SchoolSubDistrict);            
            lstdescobj.Add(importrecord.NA_SD);
            lstdescobj.Add(importrecord.NA_SoilWater);
            lstdescobj.Add(importrecord.NA_StateBoard_BESE);            
            lstdescobj.Add(importrecord.NA_VoterWardCode);

            // Developer-only address-2 mailing fields are included, so mapping any of them also
            // triggers processing.
            lstdescobj.Add(importrecord.NA2_CART_oldMail);
            lstdescobj.Add(importrecord.NA2_COA_oldMail);
            lstdescobj.Add(importrecord.NA2_DPT_oldMail);
            lstdescobj.Add(importrecord.NA2_DSF_oldMail);
            lstdescobj.Add(importrecord.NA2_FIPS);
            lstdescobj.Add(importrecord.NA2_LOO_oldMail);
            lstdescobj.Add(importrecord.NA2_LOT_oldMail);

            // VoterDistrict is the one entry that is not an NA or NA2 field.
            lstdescobj.Add(importrecord.VoterDistrict);

            // Stops at the first mapped field. User01 to User10 are not in the list, so mapping
            // only those leaves processing off.
            for (int i = 0; i < lstdescobj.Count; i++)
            {
                if (lstdescobj[i].MappedForImport)
                {
                    // Returning here skips the false assignment below.
                    AddressProcessingRequired = true;
                    return;
                }
            }

            // Reached only when none of the listed fields is mapped for import.
            AddressProcessingRequired = false;

        }

        /// <summary>
        /// Chooses the path by the FlgSecondAddress value set in SetAddressProcessingRequired.
        /// </summary>
        public void Update_VoterAddress(ExtCore_SqlConn sqlconn)
        {
            if (FlgSecondAddress)
            {
                // Used when any second-address column is mapped.
                Update_VoterAddress_more1(sqlconn);
            }
            else
            { 
                // Used when no second-address part is mapped.
                Update_VoterAddress_only1(sqlconn);
            }
        }

        /// <summary>
        /// Updates both addresses when a second address is mapped. Address 1 is skipped when
        /// FirstAddressBlank is set, and address 2 is skipped when it is blank or equal.
        /// </summary>
        public void Update_VoterAddress_more1(ExtCore_SqlConn sqlconn)
        {
           
            
            // Both flags start false and are filled in by the two check methods below.
            bool is2ndblank = false;
            bool is2ndequal = false;

            

            // Both checks run before either address is written, so the decisions rest on the
            // imported values.
            Is2ndBlank(ref is2ndblank);
            Is2ndEqual(ref is2ndequal);

            // The flags are passed by ref, so the address-1 update can change them before the
            // address-2 test on the next line reads them.
            if (!FirstAddressBlank) Update_VoterAddress_more1_Addr1(sqlconn, ref is2ndblank, ref is2ndequal);
            // Address 2 is written only when neither flag is set after the address-1 step.
            if (!is2ndblank && !is2ndequal) Update_VoterAddress_more1_Addr2(sqlconn, ref is2ndblank, ref is2ndequal);            
        }
    }
}
