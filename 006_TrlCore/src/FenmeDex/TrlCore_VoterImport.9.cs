namespace TrlCore
{
    using System;
    using ExtCore;

    public partial class TrlCore_VoterImport : TrlCore_ImportBase
	{
        // ===============================  >ADDRESS<  =========================================================

        public void Create_Address_2nd(ExtCore_SqlConn sqlconn, bool flgExists)
        {
            // We get the values and test to see if the address matches the newly generated
            // 2nd address. If so, we keep its address2 id for the update.
            UpdateAddress2ID = 0;

            int dataviewindex;
            object[] keys = new object[6];

            sqladdress2.SqlInitialize();
            sqladdress2.sqldatabase = sqlvoter.sqldatabase;

            // Handle Street Import

            if (importrecord.NA2_Street.HasImportData)
            {
				sqladdress2.Street.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_Street));

                // Some do not specify the streetnumber, streetspecific, number & Fraction

                ExtCore_Util.ExtractStreetParts(context, sqladdress2.Street.Text,
                                                    sqladdress2.StreetName, sqladdress2.StreetNumber, sqladdress2.StreetFraction);
            }

            // Handle Street2 Import

            if (importrecord.NA2_Street2.HasImportData)
				sqladdress2.Street2.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_Street2));

            // Handle Street3 Import

            if (importrecord.NA2_Street3.HasImportData)
				sqladdress2.Street3.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_Street3));

            // Handle City Import

            if (importrecord.NA2_City.HasImportData)
				sqladdress2.City.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_City));

            // Handle State Import

            if (importrecord.NA2_State.HasImportData)
				sqladdress2.State.Assign_Trim_Truncate(importrecord.NA2_State);

            // Handle CountyCode Import

            if (importrecord.NA2_CountyCode.HasImportData)
				sqladdress2.CountyCode.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_CountyCode));

            // Handle County Import

            if (importrecord.NA2_County.HasImportData)
				sqladdress2.County.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, importrecord.NA2_County));

            // Handle Nation Import

            if (importrecord.NA2_Nation.HasImportData)
            {
                if (importrecord.NA2_Nation.Text != "")
                {
                    // The code looked up comes from NA2_Country_oldMail, not from NA2_Nation,
                    // whose text only decides whether a lookup happens.
                    string countrycode = TrlCore_Util.MapNationToCode(context, importrecord.NA2_Country_oldMail.Text, out bool flgUpdated);

                    sqladdress2.NationCode.Assign_Trim_Truncate(countrycode.ToUpper());
                }
                else
                    sqladdress2.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;
            }
            else
                sqladdress2.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;

            // Handle ZipCode Import

            if (importrecord.NA2_ZipCode.HasImportData)
            {
                // Left-Padding ZipCode if it's a 0 needed time.
                sqladdress2.ZipCode.Assign_Trim_Truncate(importrecord.NA2_ZipCode);

                // State and NationCode must be assigned before this call, because FormatZipCode
                // pads according to them.
                sqladdress2.ZipCode.Text = FormatZipCode(sqladdress2.ZipCode.Text, sqladdress2.State.Text, sqladdress2.NationCode.Text);
            }

            if (importrecord.NA2_Latitude.MappedWithData)
                sqladdress2.Latitude.AssignIfDifferent(importrecord.NA2_Latitude);

            if (importrecord.NA2_Longitude.MappedWithData)
                sqladdress2.Longitude.AssignIfDifferent(importrecord.NA2_Longitude);

            //***** Check BulkLoadMode *****

            if (sqlimportrun.BulkLoadMode.Data)
            {
                // SEE IF WE ALREADY HAVE THIS ADDRESS

                // At least street or city must be present!

                if (sqladdress2.IsAddressFieldsPresent())
				{
                    keys[0] = sqladdress2.State.Text;
                    keys[1] = sqladdress2.City.Text;
                    keys[2] = sqladdress2.Street.Text;
                    keys[3] = sqladdress2.Street2.Text;
                    keys[4] = sqladdress2.Street3.Text;
                    keys[5] = sqladdress2.ZipCode.Text;

					// The cache view must be sorted on these six columns in this order (State,
					// City, Street, Street2, Street3, ZipCode) for Find to work; NationCode is not
					// part of the key.
					dataviewindex = sqladdressCache.dataview.Find(keys);

					if (dataviewindex != -1)
					{
						sqladdressCache.GetDataThruView(dataviewindex);

						sqladdress2.AddressId.Data = sqladdressCache.AddressId.Data;

						// In bulk mode a cache hit reuses the existing AddressId and skips the
						// address type, developer fields, the IsAddressEqual check and the insert,
						// so UpdateAddress2ID stays 0.
						return;
					}
				}
                else
                    return;

				// The address instance is not there, so add it
			}

			// And now continue as normal

			// Set AddressType
			// ===============================

			// This check for the map must always be done.
			// That is, the load in the import record must always happen,

			if (importrecord.NA2_AddressTypeString.MappedForImport)
			{
				// Trim and lower case first so the switch below matches regardless of spacing and
				// case; any unknown text falls to type 1.
				importrecord.NA2_AddressTypeString.Text = importrecord.NA2_AddressTypeString.Text.Trim();
				importrecord.NA2_AddressTypeString.Text = importrecord.NA2_AddressTypeString.Text.ToLower();

				switch (importrecord.NA2_AddressTypeString.Text)
				{
					case "home":
					case "vacation":
					case "1":
						sqladdress2.AddressTypeId.Data = 1;

						break;

					case "work":
					case "business":
					case "2":
						sqladdress2.AddressTypeId.Data = 2;

						break;

					case "mail box":
					case "3":
						sqladdress2.AddressTypeId.Data = 3;

						break;

					default:

						sqladdress2.AddressTypeId.Data = 1;

						break;
				}
			}
			else
			{
				sqladdress2.AddressTypeId.Data = sqlimportrun.Addr2_AddressType.Data;

				// Type 4 is resolved per voter: a non-empty last name gives type 1, otherwise type
				// 2.
				if (sqladdress2.AddressTypeId.Data == 4)
				{
					// If last name exists, then must be a voter, or potential voter, so make this 1, else 2

					if (sqlvoter.LastName.Text != "")
						sqladdress2.AddressTypeId.Data = 1;
					else
						sqladdress2.AddressTypeId.Data = 2;
				}
			}

			// Maps for the Developer log.

			if (context.global.Developer)
			{
                // This existing data is only present with the mail file, so if it
                // doesn't exist already, don't map it. Unless...

				if (importrecord.NA2_CART_oldMail.MappedForImport)
				{
					sqladdress2.MailCarrierRoute.Assign_Trim_Truncate(importrecord.NA2_CART_oldMail);
				}

				if (importrecord.NA2_COA_oldMail.MappedForImport)
				{
					// Ok to truncate.

					sqladdress2.COA.Assign_Trim_Truncate(importrecord.NA2_COA_oldMail);
				}

				if (importrecord.NA2_DPT_oldMail.MappedForImport)
				{

					sqladdress2.MailDeliveryPoint.Assign_Trim_Truncate(importrecord.NA2_DPT_oldMail);
				}

				if (importrecord.NA2_DSF_oldMail.MappedForImport)
				{

					sqladdress2.DSF.Assign_Trim_Truncate(importrecord.NA2_DSF_oldMail);
				}

				if (importrecord.NA2_FIPS.MappedForImport)
				{
					sqladdress2.FIPS.Assign_Trim_Truncate(importrecord.NA2_FIPS);
				}

				if (importrecord.NA2_LOO_oldMail.MappedForImport)
				{
					sqladdress2.LOO.Assign_Trim_Truncate(importrecord.NA2_LOO_oldMail);
				}

				if (importrecord.NA2_LOT_oldMail.MappedForImport)
				{
					sqladdress2.LOT.Assign_Trim_Truncate(importrecord.NA2_LOT_oldMail);
				}
			}

            // Call IsAddressEqual first, with all address fields EXCEPT FOR County
            // and CountyCode.

            if (flgExists)
                if (sqlvoteraddressUpdate.IsAddressEqual(
                    sqladdress2.State.Text.Trim(),
                    sqladdress2.City.Text.Trim(),
                    sqladdress2.Street.Text.Trim(),
                    sqladdress2.Street2.Text.Trim(),
                    sqladdress2.Street3.Text.Trim(),
                    sqladdress2.ZipCode.Text.Trim(),
                    sqladdress2.NationCode.Text.Trim()))
                    UpdateAddress2ID = sqladdressUpdate.AddressId.Data;

			// This branch is only reached on a cache miss, since a hit returned earlier.
			if (sqlimportrun.BulkLoadMode.Data)
			{
                //*********************
                //*****  HERE IS WHERE WE CACHE IN BY SQL BULK LOAD FOR ALL ADDRESSES
    			// Here, we don't go to the DB and try to find an existing instance.

                LastAddressID++;
				// Bulk mode assigns ids itself from LastAddressID instead of letting the database
				// do it, so LastAddressID must start at the table's current highest id or inserts
				// will collide.
				sqladdress2.AddressId.Data = LastAddressID;

                // SWITCH IDENTITY INSERT ON AND RUN AND THEN SET IT OFF AGAIN

				sqladdress2.SetIdentityInsert(sqlconn, true);

                // The finally turns identity insert off even when the insert fails, so later
                // inserts on this connection are not left in explicit-id mode.
                try
                {
                    sqladdress2.SqlInsert(sqlconn);
				}
                finally
                {
					sqladdress2.SetIdentityInsert(sqlconn, false);
                }

				// Now add the new dataview instance

				sqladdressCache.SqlInitialize();

				sqladdressCache.AddressId.Data = sqladdress2.AddressId.Data;
				sqladdressCache.NationCode.Text = sqladdress2.NationCode.Text.Trim();
				sqladdressCache.State.Text = sqladdress2.State.Text.Trim();
				sqladdressCache.City.Text = sqladdress2.City.Text.Trim();
				sqladdressCache.Street.Text = sqladdress2.Street.Text.Trim();
				sqladdressCache.Street2.Text = sqladdress2.Street2.Text.Trim();
				sqladdressCache.Street3.Text = sqladdress2.Street3.Text.Trim();
				sqladdressCache.ZipCode.Text = sqladdress2.ZipCode.Text.Trim();

				// Adding the new row to the cache lets later records in the same run find this
				// address by the six-key lookup above instead of inserting a duplicate.
				sqladdressCache.CreateDataRow();
			}
            else
			{
				if (sqladdress2.IsAddressFieldsPresent())
                {
					// With flgAppendIfFound true, SqlInsertIfNotFound is asked to reuse a matching
					// row rather than insert a duplicate.
					bool flgAppendIfFound = true;

					sqladdress2.SqlInsertIfNotFound(sqlconn, flgAppendIfFound);
				}
			}
        }

        public void Create_Address_2nd_WithoutUsingSqlProc(
            ExtCore_SqlConn sqlconn,                        bool flgExists)
        {
            // Reset first so a voter whose 2nd address does not match keeps no id from the
            // previous record.
            UpdateAddress2ID = 0;

            // If address 2 is blank, we want to eliminate voters from being seeded with 
            // zero-length maps into the address table as they are noise that 
            // makes it harder to work with the addresses (which is one the most core
            // table we need to work with).

            if (importrecord.NA2_State.Text == "" &&
                importrecord.NA2_City.Text == "")
                if (importrecord.NA2_ZipCode.Text == "" ||
                    importrecord.NA2_ZipCode.Text == "0")
                    if (importrecord.NA2_Street.Text == "" &&
                        importrecord.NA2_Street2.Text == "" &&
                        importrecord.NA2_Street3.Text == "")
                    {
                        // PUT IN TO SEE IF THIS WILL STOP THE DUPLICATE
                        // ADDRESSES.

                            sqladdress2.SqlInitialize();

                        // Don't import the 2nd address, because nothing there.

                        return;
                    }

            // Assign up front any data we need for comparison (assuming no mapping)

            string globalnationcode;

            // A blank nation column falls back to the committee's nation code, and to "US" when
            // that is empty too; a given nation is upper-cased and cut to the column's maximum
            // length.
            if (
                importrecord.NA2_Nation.HasImportData)
            {
                if (importrecord.NA2_Nation.Text != "")
                    globalnationcode = ExtCore_String.Truncate(importrecord.NA2_Nation.Text.ToUpper(), sqladdress2.NationCode.MaxLength);
                else
                {
                    globalnationcode = context.global.sqlcommitteeLogon.NationCode.Text;
                    if (globalnationcode == "")
                        globalnationcode = "US";
                }
            }
            else
            {
                globalnationcode = context.global.sqlcommitteeLogon.NationCode.Text;
                if (globalnationcode == "")
                    globalnationcode = "US";
            }

            // Find or add

            bool flgFound = FindSetAddress(
                                sqlconn,            sqladdress2,
                                importrecord.NA2_Street.Text,        importrecord.NA2_Street2.Text,        importrecord.NA2_Street3.Text,
                                importrecord.NA2_City.Text,          importrecord.NA2_State.Text,          globalnationcode,
                                importrecord.NA2_ZipCode.Text);

            // Field population must come after FindSetAddress, which loads the matched row, and
            // before the IsAddressEqual check below, which compares by AddressId.
            bool flgAddressInfoPresent = SetAddress2Fields(sqladdress2, importrecord);

            if (flgExists)
                if (sqlvoteraddressUpdate.IsAddressEqual(sqladdress2.AddressId.Data))
                    UpdateAddress2ID = sqladdress2.AddressId.Data;

            // Write out, or update if we found a matching record.

            if (flgFound)
            {
                // A found address is only rewritten when the import brought address data, so
                // existing rows are not overwritten with empty fields.
                if (flgAddressInfoPresent)
                    sqladdress2.SqlUpdate(sqlconn, sqladdress2.AddressId.Data);
            }
            else
            {
                sqladdress2.SqlInsert(sqlconn);
            }
        }

        public void Create_Address_WithoutUsingSqlProc(
            ExtCore_SqlConn sqlconn,                        bool flgExists)
        {
            // Reset per record; Create_VoterAddress and the default methods read FirstAddressBlank
            // to skip the first address.
            FirstAddressBlank = false;
            UpdateAddress1ID = 0;

            // A first address counts as blank only when state, city and all three street lines are
            // empty and the zip is empty or "0".
            if (importrecord.NA_State.Text == "" &&
                importrecord.NA_City.Text == "")
                if (importrecord.NA_ZipCode.Text == "" ||
                    importrecord.NA_ZipCode.Text == "0")
                    if (importrecord.NA_Address.Text == "" &&
                        importrecord.NA_Address2.Text == "" &&
                        importrecord.NA_Address3.Text == "")
                    {
                        // PUT IN TO SEE IF THIS WILL STOP THE DUPLICATE
                        // ADDRESSES.

                        FirstAddressBlank = true;

                        return;
                    }

            // Assign up front any data we need for comparison (assuming no mapping)

            string globalnationcode;

            if (
                importrecord.NA_Nation.HasImportData)
            {
                if (importrecord.NA_Nation.Text != "")
                    globalnationcode = ExtCore_String.Truncate(importrecord.NA_Nation.Text.ToUpper(), sqladdress.NationCode.MaxLength);
                else
                {
                    globalnationcode = context.global.sqlcommitteeLogon.NationCode.Text;
                    if (globalnationcode == "")
                        globalnationcode = "US";
                }
            }
            else
            {
                globalnationcode = context.global.sqlcommitteeLogon.NationCode.Text;
                if (globalnationcode == "")
                    globalnationcode = "US";
            }

            // Find or add

            bool flgFound = FindSetAddress(
                                sqlconn,            sqladdress,
                                importrecord.NA_Address.Text,        importrecord.NA_Address2.Text,        importrecord.NA_Address3.Text,
                                importrecord.NA_City.Text,           importrecord.NA_State.Text,           globalnationcode,
                                importrecord.NA_ZipCode.Text);

            // flgAddressInfoPresent is the truth value input
            // to the update or insert decision made below.

            bool flgAddressInfoPresent = SetAddress1Fields(sqladdress, importrecord);
 
            // Important to do AFTER field population above.

            if (flgExists)
                if (sqlvoteraddressUpdate.IsAddressEqual(sqladdress.AddressId.Data))
                    UpdateAddress1ID = sqladdress.AddressId.Data;

            // Write out, or update if we found a matching record.

            if (flgFound)
            {
                if (flgAddressInfoPresent)
                    sqladdress.SqlUpdate(sqlconn, sqladdress.AddressId.Data);
            }
            else
            {
                sqladdress.SqlInsert(sqlconn);
            }
        }

        // =================  All the Log Stuff  ================

        public void CreateLogRecords(ExtCore_SqlConn sqlconn)
        {
			if (importrecord.LogArray.MappedForImport)
			{
				foreach (ExtCore_DescString logrecord in importrecord.LogArray.Instances)
				{
					if (logrecord.Text != "")
					{
						// Log notes use type 1 and the current time; with UseColumnNameInLogArray
						// the column heading is prefixed, e.g. "Notes - called twice". Empty
						// entries are skipped.
						if (sqlimportrun.UseColumnNameInLogArray.Data)
							ImportDetail_Set_LogNote(sqlconn, 1, logrecord.ImportColumnHeading + " - " + logrecord.Text, System.DateTime.Now);
						else
					    	ImportDetail_Set_LogNote(sqlconn, 1, logrecord.Text, System.DateTime.Now);
					}
				}
			}
        }

        // ==============================  >END LOG FUNCTIIONS< =========================================================

        public void Create_VoterAddress(ExtCore_SqlConn sqlconn)
        {
            if (FlgSecondAddress)
                Create_VoterAddress_more1(sqlconn);
            else
                Create_VoterAddress_only1(sqlconn);
        }

        public void Create_VoterAddress_more1(ExtCore_SqlConn sqlconn)
        {
            bool flgIs2ndBlank = false;
            bool flgIs2ndEqual = false;

            Is2ndBlank(ref flgIs2ndBlank);

            Is2ndEqual(ref flgIs2ndEqual);

            // The 2nd link is skipped when the 2nd address is blank or equal to the 1st, so one
            // address is never linked twice.
            if (!FirstAddressBlank)
            {
                sqlvoteraddress.SqlInitialize();

                sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

                Create_VoterAddress_SetFlagsFromAddr1();

                sqlvoteraddress.SqlInsert(sqlconn);
            }

            if (!flgIs2ndBlank && !flgIs2ndEqual)
            {
                // The same sqlvoteraddress object is reused for the 2nd link, so it must be
                // reinitialized after the first insert.
                sqlvoteraddress.SqlInitialize();

                sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoteraddress.AddressId.Data = sqladdress2.AddressId.Data;

                Create_VoterAddress_SetFlagsFromAddr2();

                sqlvoteraddress.SqlInsert(sqlconn);
            }
        }

        public void Create_VoterAddress_only1(ExtCore_SqlConn sqlconn)
        {
            if (FirstAddressBlank)
                return;

            sqlvoteraddress =
                                new TrlCore_SqlTable_VoterAddress(context, true);

            // Bulk mode locks the voter address table as a whole for this insert.
            if (sqlimportrun.BulkLoadMode.Data)
                sqlvoteraddress.LockAtTableLevel = true;

            sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
            sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

            Create_VoterAddress_SetFlagsFromAddr1();

            sqlvoteraddress.SqlInsert(sqlconn);
        }

        public void Create_VoterAddress_SetFlagsFromAddr1()
        {
            // SYSTEM flag

            sqlvoteraddress.Flag_OtherHome.Data =
                                               sqlimportrun.Addr1_OtherHome.Data;

            sqlvoteraddress.Flag_OtherWork.Data =
                                               sqlimportrun.Addr1_OtherWork.Data;

            // PUBLIC flags

            sqlvoteraddress.Flag_MainHome.Data =
                                                sqlvoter.AddressMainHomeId.Data ==
                                                sqladdress.AddressId.Data;

            sqlvoteraddress.Flag_MainWork.Data =
                                                sqlvoter.AddressMainWorkId.Data ==
                                                sqladdress.AddressId.Data;

            sqlvoteraddress.Flag_Mailing.Data =
                                                sqlvoter.AddressMailingId.Data ==
                                                sqladdress.AddressId.Data;

            sqlvoteraddress.Flag_DefaultDisplay.Data =
                                                sqlvoter.AddressDefaultDisplayId.Data ==
                                                sqladdress.AddressId.Data;

            sqlvoteraddress.Flag_Registration.Data =
                                              sqlvoter.AddressRegistrationId.Data ==
                                              sqladdress.AddressId.Data;
        }

        public void Create_VoterAddress_SetFlagsFromAddr2()
        {
            // SYSTEM flag

            sqlvoteraddress.Flag_OtherHome.Data =
                                                sqlimportrun.Addr2_OtherHome.Data;

            sqlvoteraddress.Flag_OtherWork.Data =
                                                sqlimportrun.Addr2_OtherWork.Data;

            // PUBLIC flags

            sqlvoteraddress.Flag_MainHome.Data =
                                                sqlvoter.AddressMainHomeId.Data ==
                                                sqladdress2.AddressId.Data;

            sqlvoteraddress.Flag_MainWork.Data =
                                                sqlvoter.AddressMainWorkId.Data ==
                                                sqladdress2.AddressId.Data;

            sqlvoteraddress.Flag_Mailing.Data =
                                                sqlvoter.AddressMailingId.Data ==
                                                sqladdress2.AddressId.Data;

            sqlvoteraddress.Flag_DefaultDisplay.Data =
                                                sqlvoter.AddressDefaultDisplayId.Data ==
                                                sqladdress2.AddressId.Data;

            sqlvoteraddress.Flag_Registration.Data =
                                              sqlvoter.AddressRegistrationId.Data ==
                                              sqladdress2.AddressId.Data;
        }

        // Switch between the default functions

        public void CreateVoter_Addresses_Default()
        {
            if (FlgSecondAddress)
                CreateVoter_Addresses_Default_2or();
            else
                CreateVoter_Addresses_Default_1();
        }

        public void CreateVoter_Addresses_Default_1()
        {
            if (FirstAddressBlank)
                return;

            if (sqlimportrun.Addr1_MainHome.Data)
                SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);

            if (sqlimportrun.Addr1_Registration.Data)
                SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);

            if (sqlimportrun.Addr1_MainWork.Data)
                SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);

            // When neither home nor work is configured, a contributor type of 1 gets the address
            // as main home, any other type as main work.
            if (!sqlimportrun.Addr1_MainHome.Data && !sqlimportrun.Addr1_MainWork.Data)
            {
                if (sqlvoter.ContributorTypeId.Data == 1)
                    SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
                else
                    SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);
            }

            // The mailing address always defaults to the 1st address.

            SetAddressID_FromAddress1(sqlvoter.AddressMailingId);

            // AddressDefaultDisplayId


            if (sqlimportrun.Addr1_MainHome.Data)
                sqlvoter.DefaultDisplayAddressType.Data = 1;
            else if (sqlimportrun.Addr1_MainWork.Data)
                sqlvoter.DefaultDisplayAddressType.Data = 3;
            else
            {
                if (sqlvoter.ContributorTypeId.Data == 1)
                    sqlvoter.DefaultDisplayAddressType.Data = 1;
                else
                    sqlvoter.DefaultDisplayAddressType.Data = 3;
            }

            SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);
        }

        // This is the default creation when a 2nd address may be present
        public void CreateVoter_Addresses_Default_2or()
        {
            bool flgIs2ndBlank = false;
            bool flgIs2ndEqual = false;

            Is2ndBlank(ref flgIs2ndBlank);

            Is2ndEqual(ref flgIs2ndEqual);
  
            int addresstype = 0;

            // Four cases: both blank, 2nd blank or equal to 1st, only 1st blank, and two different
            // addresses.
            if (FirstAddressBlank && flgIs2ndBlank)                      // 1st and 2nd BLANK
            {
                return; // do nothng
            }
            else if (flgIs2ndBlank || flgIs2ndEqual)             // 2ND BLANK OR EQUAL TO 1ST
            {
                // 1ST, (DISREGARD 2ND) there is no check in here for 1st blank,
                // because this is now redundant, as you are defaulting to 1st in this case

                if (sqlimportrun.Addr1_MainHome.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);

                // Registration, mailing and display asked for on either address go to the 1st
                // address, as it is the only one kept.
                if (sqlimportrun.Addr1_Registration.Data || sqlimportrun.Addr2_Registration.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);

                if (sqlimportrun.Addr1_MainWork.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);

                if (sqlimportrun.Addr1_Mailing.Data || sqlimportrun.Addr2_Mailing.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMailingId);

                // AddressDefaultDisplayId

                if (sqlimportrun.Addr1_DefaultDisplay.Data || sqlimportrun.Addr2_DefaultDisplay.Data)
                {
                    addresstype = sqlimportrun.Addr1_AddressType.Data;

                    // Type 4 is resolved from the home/work settings; with neither set the display
                    // type is left unchanged.
                    if (addresstype != 4)
                        sqlvoter.DefaultDisplayAddressType.Data = addresstype;
                    else
                    {
                        if (sqlimportrun.Addr1_MainHome.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 1;
                        else if (sqlimportrun.Addr1_MainWork.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 3;
                    }

                    SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);

                    // Returning here skips nothing further, since this branch is the last work in
                    // the method.
                    return;
                }
            }
            else if (FirstAddressBlank)     // 1ST BLANK - THUS SET ADDRESS TYPE *AND* REGISTRATION AS IF FIRST, NO MATTER
                                            // WHAT
            {
                // AddressDefaultDisplayId

                if (sqlimportrun.Addr1_DefaultDisplay.Data || sqlimportrun.Addr2_DefaultDisplay.Data)
                {
                    addresstype = sqlimportrun.Addr2_AddressType.Data;

                    if (addresstype != 4)
                        sqlvoter.DefaultDisplayAddressType.Data = addresstype;
                    else
                    {
                        if (sqlimportrun.Addr2_MainHome.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 1;
                        else if (sqlimportrun.Addr2_MainWork.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 3;
                        else
                        {
                            if (sqlvoter.LastName.Text != "")
                                sqlvoter.DefaultDisplayAddressType.Data = 1;
                            else
                                sqlvoter.DefaultDisplayAddressType.Data = 3;
                        }
                    }

                    SetAddressID_FromAddress2(sqlvoter.AddressDefaultDisplayId);
                }

                if (sqlimportrun.Addr2_MainHome.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMainHomeId);

                // Default for target voter is Main Home so governmental mail are sent

                if (sqlimportrun.Addr2_Registration.Data || sqlimportrun.Addr1_Registration.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressRegistrationId);

                if (sqlimportrun.Addr2_MainWork.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMainWorkId);

                if (sqlimportrun.Addr2_Mailing.Data || sqlimportrun.Addr1_Mailing.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMailingId);
            }
            else // Both are filled, which are NOT EQUAL and NEITHER BLANK
            {
                // AddressDefaultDisplayId

                if (sqlimportrun.Addr1_DefaultDisplay.Data)
                {
                    addresstype = sqlimportrun.Addr1_AddressType.Data;

                    if (addresstype != 4)
                        sqlvoter.DefaultDisplayAddressType.Data = addresstype;
                    else
                    {
                        if (sqlimportrun.Addr1_MainHome.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 1;
                        else if (sqlimportrun.Addr1_MainWork.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 3;
                    }

                    SetAddressID_FromAddress1(sqlvoter.AddressDefaultDisplayId);
                }
                else if (sqlimportrun.Addr2_DefaultDisplay.Data)
                {
                    addresstype = sqlimportrun.Addr2_AddressType.Data;

                    if (addresstype != 4)
                        sqlvoter.DefaultDisplayAddressType.Data = addresstype;
                    else
                    {
                        if (sqlimportrun.Addr2_MainHome.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 1;
                        else if (sqlimportrun.Addr2_MainWork.Data)
                            sqlvoter.DefaultDisplayAddressType.Data = 3;
                    }

                    SetAddressID_FromAddress2(sqlvoter.AddressDefaultDisplayId);
                }

                // MainHome can only be set in one of these

                if (sqlimportrun.Addr1_MainHome.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMainHomeId);
                else if (sqlimportrun.Addr2_MainHome.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMainHomeId);

                // AddressRegistrationId can only be set in one of these

                if (sqlimportrun.Addr1_Registration.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressRegistrationId);
                else if (sqlimportrun.Addr2_Registration.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressRegistrationId);

                // AddressMainWorkId can only be set in one of these

                if (sqlimportrun.Addr2_MainWork.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMainWorkId);
                else if (sqlimportrun.Addr1_MainWork.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMainWorkId);

                // AddressMailingId can only be set in one of these

                if (sqlimportrun.Addr2_Mailing.Data)
                    SetAddressID_FromAddress2(sqlvoter.AddressMailingId);
                else if (sqlimportrun.Addr1_Mailing.Data)
                    SetAddressID_FromAddress1(sqlvoter.AddressMailingId);

            }
        }

        // =========================  ALL HELPERS  ==========================================
        public string FormatZipCode(string str1, string str2, string str3)
        {
            // NOT performing a truncation decision!

            string mystringout;
            string mystringin = str1;
            string nationcode;

            nationcode = str3.ToLower();

            // nationcode was already lowered above, so a null str3 throws before this null check
            // on str1 is reached.
            if (str1 == null)
                return str1;

            if (str1.Trim() == "")
                return str1;

            // An empty nation code counts as US, so zips without a nation still get padded. The
            // comparison is case-insensitive because nationcode was lowered above.
            if ((nationcode == "") ||
                (nationcode == "us") ||
                (nationcode == "u.s.") ||
                (nationcode == "u.s") ||
                (nationcode == "usa") ||
                (nationcode == "u.s.a.") ||
                (nationcode == "u.s.a") ||
                (nationcode == "united states") ||
                (nationcode == "unitedstates") ||
                (nationcode == "unitedstatesofamerica") ||
                (nationcode == "united states of america") ||
                (nationcode == "america"))
            {
                // The padding below only checks the first two characters, so it assumes the zip
                // has at least two characters; a one-character zip throws here. PR and VI get up
                // to two leading zeros, e.g. "901" becomes "00901" and "0901" becomes "00901".
                switch (str2)
                {
                    case "PR":
                    case "VI":

                        if (mystringin[0] != '0' && mystringin[1] != '0')
                            mystringout = "00" + mystringin;
                        else if (mystringin[0] != '0')
                            mystringout = "0" + mystringin;
                        else
                            mystringout = mystringin;

                        break;

                    // NY zips start with 0 or 1: a value not starting with either gets "00" added,
                    // a value like "0501" gets one zero, e.g. "501" becomes "00501".
                    case "NY":

                        if (mystringin[0] != '1' && mystringin[0] != '0')
                            mystringout = "00" + mystringin;
                        else if (mystringin[0] == '0' && mystringin[1] != '0')
                            mystringout = "0" + mystringin;
                        else
                            mystringout = mystringin;

                        break;

                    // These states take one leading zero when it was dropped, e.g. "2134" becomes
                    // "02134". Values already starting with 0 are kept as they are.
                    case "RI":
                    case "MA":
                    case "NH":
                    case "VT":
                    case "CT":
                    case "ME":
                    case "NJ":

                        if (mystringin[0] != '0')
                            mystringout = "0" + mystringin;
                        else
                            mystringout = mystringin;

                        break;

                    default:
                        mystringout = mystringin;
                        break;
                }
            }
            else
            {
                mystringout = mystringin;
            }

            return mystringout;

        }

        public void EmailToMarkToEnableEmails(string strName, string StrSource, string strMessage, string strJimOrSupport)
        {
            // XML bodies have their angle brackets swapped for square ones so the HTML mail shows
            // the markup instead of treating it as tags.
            if (strMessage.StartsWith("<?xml"))
            {
                strMessage = strMessage.Replace("<", "[");
                strMessage = strMessage.Replace(">", "]");
            }

            System.Net.Mail.MailAddress myemail = new System.Net.Mail.MailAddress("importserver@mail.example");
            System.Net.Mail.MailAddress mymail = new System.Net.Mail.MailAddress(TrlCore_EmailAddress.DataTeam);

            TrlCore_MailMessageMSExchange365 mail = new TrlCore_MailMessageMSExchange365(context, myemail, mymail);
            mail.IsBodyHtml = true;
            mail.Subject = "Email Enable Request: " + strName + " " + DateTime.Now.ToString();
            mail.Body = "<b>New emails just imported for :</b> " + strName + " " + DateTime.Now.ToString() +
                        "<br><br><b>Source:</b> " + StrSource +
                        "<br><br><b>Message:</b> " + strMessage;

            // Only problem sending this message should be a programming or network error.
            // Can keep running.
            mail.IgnoreError = true;

            try
            {
                mail.Send();
            }
            catch (Exception e)
            {
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), e);

                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "exception  " + e,
                    ExtCore_Debug.GetSourceLoc());

                if (mail.IgnoreError == false)
                    throw;
            }
        }

        public void EmailToMarkToEnableEmails(string StrSource, string strMessage)
        {
			EmailToMarkToEnableEmails("<unknown>", StrSource, strMessage, "Dana");
        }

        // Used for process notifications via email
        public string EmailToMarkToEnableEmails_GetSourceAttribName()
        {
            // An id of 0 means no source attribute, and no database read is made.
            if (sqlimportrun.SourceAttributeId.Data == 0)
            {
                return "No source attribute was assigned.";
            }

            // Only the id and name columns are read, which is what GetDescription needs.
            sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

            sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);

            sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);

            sqlvoterattribute.SqlRead(null, sqlimportrun.SourceAttributeId.Data);

            return sqlvoterattribute.GetDescription();
        }

		public void EnsureDisplayable_ISO8859_1Data(out bool flgUpdated)
		{
            // This searches everything in the import record to
            // make sure the data is acceptable for future storage and
            // display.

			flgUpdated = false;

			for (int i = 0; i < MappedColumnDescriptors.Count; i++)
			{
				ExtCore_DescObj mappedcolumndescriptor = MappedColumnDescriptors[i];

				if (mappedcolumndescriptor is ExtCore_DescString)
				{
					ExtCore_DescString descstr = (ExtCore_DescString)mappedcolumndescriptor;

					// Empty values are skipped; flgUpdated is set if any value had to be changed.
					if (descstr.Text_Actual.Length > 0)
					{
						descstr.EnsureDisplayableISO_8859_1Data(ref flgUpdated);
					}
				}
			}
		}
    }
}
