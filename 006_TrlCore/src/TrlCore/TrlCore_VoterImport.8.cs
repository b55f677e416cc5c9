/*
 * Keeps a voter's contact-address link rows in line with the address IDs held on the voter record,
 * and checks an import job's address and attribute settings before lines are processed.
 * UpdateVoter_Addresses_Default fills the voter's main-home, main-work, mailing, registration and
 * default-display IDs from the import-run flags, choosing between the first address (sqladdress)
 * and the second (sqladdress2). The Update_VoterAddress_* methods then insert a new link row or
 * walk the loaded link rows in sqlvoteraddressUpdate. On each row they recompute the boolean flags
 * by comparing the row's AddressId with those voter IDs. Because the link flags are derived from
 * the voter's IDs, those IDs must hold their final values before the link methods run.
 * ValidateAddressFlags, VerifyAttributeBuilders and VerifyAttributeUsage are independent checks
 * that report the first rule a configuration breaks.
 */
using ExtCore;
using System;
using System.Data;
using System.Linq;

namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        #region UpdateVoterAddress
        /// <summary>
        /// Links address 1 to the voter when a second address is in play. A fresh link-table object
        /// is created and initialized, then the work is handed to the insert path or the update
        /// path depending on UpdateAddress1ID.
        /// </summary>
        public void Update_VoterAddress_more1_Addr1(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
        {
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
            sqlvoteraddress.SqlInitialize();

            // A zero UpdateAddress1ID takes the branch that inserts a new link row for sqladdress;
            // any other value updates the link rows already loaded in sqlvoteraddressUpdate.
            if (UpdateAddress1ID == 0)
            {
                VoterAddress_more1_Addr1_NewAddrforVoter(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);
            }
            else
            {
                VoterAddress_more1_Addr1_OldAddrforVoter(sqlconn, ref FlgSecondBlank, ref FlgSecondEqual);
            }
        }

        /// <summary>
        /// Links address 2 to the voter, with the same insert-or-update split as address 1 but
        /// driven by UpdateAddress2ID, sqladdress2 and the Addr2 import settings.
        /// </summary>
        public void Update_VoterAddress_more1_Addr2(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
        {
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);

            if (UpdateAddress2ID == 0)
            {
                // The new link joins the voter's ContactId to address 2's AddressId;
                // Create_VoterAddress_SetFlagsFromAddr2 fills its flags before the insert.
                sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoteraddress.AddressId.Data = sqladdress2.AddressId.Data;

                Create_VoterAddress_SetFlagsFromAddr2();

                sqlvoteraddress.SqlInsert(sqlconn);
                // After the insert, the previously loaded link rows are recomputed so their
                // main/mailing/registration/default flags agree with the voter's current IDs.
                VoterAddress_AdjustOtherRecords(sqlconn);
                return;
            }

            bool flgUpdated = false;

            // Each loaded link row is read into the table's field properties by GetData(i).
            // flgUpdated is reset per row so that only rows whose flags actually changed are
            // written back.
            for (int i = 0; i < sqlvoteraddressUpdate.dtable.Rows.Count; i++)
            {
                sqlvoteraddressUpdate.GetData(i);

                flgUpdated = false;

                // For the row that already links address 2, Flag_Former is cleared and the link
                // flags are recomputed. Its Other flags then come from the Addr2 import settings.
                // SetOtherFlagsForAddr2 runs last, so its values are the ones kept.
                if (sqlvoteraddressUpdate.AddressId.Data == UpdateAddress2ID)
                {
                    sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(false, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetOtherFlagsForAddr2(sqlvoteraddressUpdate, ref flgUpdated);
                }
                else
                {
                    // Rows for other addresses only get the link-derived flags, so an address that
                    // stopped being, for example, the voter's main home loses Flag_MainHome. Its
                    // Other and Former flags are left as they were.
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                }

                // A row is written only when at least one flag changed. SetData runs before
                // SqlUpdate, and the update is keyed by the row's ContactAddressId.
                if (flgUpdated)
                {
                    sqlvoteraddressUpdate.SetData();
                    sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
                }
            }
        }

        /// <summary>
        /// Single-address version of the link update. It does nothing when the first address is
        /// blank; otherwise it inserts a link for sqladdress when UpdateAddress1ID is zero, or else
        /// reworks the loaded link rows.
        /// </summary>
        public void Update_VoterAddress_only1(ExtCore_SqlConn sqlconn)
        {
            if (FirstAddressBlank) { return; }

            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);

            if (UpdateAddress1ID == 0)
            {
                sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

                Create_VoterAddress_SetFlagsFromAddr1();

                sqlvoteraddress.SqlInsert(sqlconn);
                VoterAddress_AdjustOtherRecords(sqlconn);
                return;
            }

            bool flgUpdated = false;

            for (int i = 0; i < sqlvoteraddressUpdate.dtable.Rows.Count; i++)
            {
                sqlvoteraddressUpdate.GetData(i);

                flgUpdated = false;

                // Only the row matching UpdateAddress1ID has Former cleared and gets its Other
                // flags from the Addr1 import settings; every row gets the link-derived flags.
                if (sqlvoteraddressUpdate.AddressId.Data == UpdateAddress1ID)
                {
                    sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(false, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetOtherFlagsForAddr1(sqlvoteraddressUpdate, ref flgUpdated);
                }
                else
                {
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                }

                if (flgUpdated)
                {
                    sqlvoteraddressUpdate.SetData();
                    sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
                }
            }
        }

        /// <summary>
        /// Sets Flag_OtherHome and Flag_OtherWork on address 1's link row. An address that is the
        /// voter's main home (or main work) can't also be an other home (or work), so that flag is
        /// forced false. Otherwise it takes the import-run setting. Example: AddressMainHomeId 42,
        /// row AddressId 42, Addr1_OtherHome true → Flag_OtherHome false.
        /// </summary>
        public void UpdateVoter_VoterAddress_SetOtherFlagsForAddr1(TrlCore_SqlTable_VoterAddress sqlvoteraddressUpdate, ref bool flgUpdated)
        {
            if (sqlvoter.AddressMainHomeId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(sqlimportrun.Addr1_OtherHome.Data, ref flgUpdated);
            }

            if (sqlvoter.AddressMainWorkId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(sqlimportrun.Addr1_OtherWork.Data, ref flgUpdated);
            }
        }

        /// <summary>
        /// Same rule as the address 1 version, but the non-main case reads the Addr2_OtherHome and
        /// Addr2_OtherWork import settings.
        /// </summary>
        public void UpdateVoter_VoterAddress_SetOtherFlagsForAddr2(TrlCore_SqlTable_VoterAddress sqlvoteraddressUpdate, ref bool flgUpdated)
        {

            if (sqlvoter.AddressMainHomeId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(sqlimportrun.Addr2_OtherHome.Data, ref flgUpdated);
            }

            if (sqlvoter.AddressMainWorkId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(sqlimportrun.Addr2_OtherWork.Data, ref flgUpdated);
            }
        }

        /// <summary>
        /// Recomputes the five link-derived flags on one row: MainHome, MainWork, DefaultDisplay,
        /// Mailing and Registration are each true exactly when the row's AddressId equals the
        /// matching voter ID. Example: voter MainHome 42 and Mailing 57; row 42 gets MainHome true
        /// and Mailing false, row 57 the reverse. Becoming a main home or work also clears the
        /// matching Other flag; losing it leaves the Other flag unchanged.
        /// </summary>
        public void UpdateVoter_VoterAddress_SetFlagsPerLinks(TrlCore_SqlTable_VoterAddress sqlvoteraddressUpdate, ref bool flgUpdated)
        {
            if (sqlvoter.AddressMainHomeId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(true, ref flgUpdated);
                sqlvoteraddressUpdate.Flag_OtherHome.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_MainHome.AssignIfDifferent(false, ref flgUpdated);
            }

            if (sqlvoter.AddressMainWorkId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(true, ref flgUpdated);
                sqlvoteraddressUpdate.Flag_OtherWork.AssignIfDifferent(false, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_MainWork.AssignIfDifferent(false, ref flgUpdated);
            }

            if (sqlvoter.AddressDefaultDisplayId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(true, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_DefaultDisplay.AssignIfDifferent(false, ref flgUpdated);
            }

            if (sqlvoter.AddressMailingId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(true, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_Mailing.AssignIfDifferent(false, ref flgUpdated);
            }

            if (sqlvoter.AddressRegistrationId.Data == sqlvoteraddressUpdate.AddressId.Data)
            {
                sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(true, ref flgUpdated);
            }
            else
            {
                sqlvoteraddressUpdate.Flag_Registration.AssignIfDifferent(false, ref flgUpdated);
            }
        }

        /// <summary>
        /// Chooses the one-address or two-address rules for filling the voter's address IDs, based
        /// on FlgSecondAddress.
        /// </summary>
        public void UpdateVoter_Addresses_Default()
        {
            if (FlgSecondAddress)
            {
                UpdateVoter_Addresses_Default_2or();
                return;
            }
            UpdateVoter_Addresses_Default_1();
        }

        /// <summary>
        /// Points the voter's address slots at address 1 for each Addr1 flag that is set. Slots
        /// whose flag is false keep their previous values. Nothing happens when the first address
        /// is blank.
        /// </summary>
        public void UpdateVoter_Addresses_Default_1()
        {
            if (FirstAddressBlank) { return; }

            if (sqlimportrun.Addr1_DefaultDisplay.Data)
            {
                // Default display type: when the Addr1 main-home and main-work flags are equal
                // (both set or both clear), the contributor type decides, with Voter giving Home
                // and any other type giving Work. Otherwise the flag that is set decides; e.g.
                // MainHome true and MainWork false gives Home.
                if (sqlimportrun.Addr1_MainHome.Data == sqlimportrun.Addr1_MainWork.Data)
                {
                    if (sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Voter)
                    {
                        sqlvoter.DefaultDisplayAddressType.AssignIfDifferent((int)TrlCore_Enum_AddressType.Home);
                    }
                    else
                    {
                        sqlvoter.DefaultDisplayAddressType.AssignIfDifferent((int)TrlCore_Enum_AddressType.Work);
                    }
                }
                else if (sqlimportrun.Addr1_MainHome.Data)
                {
                    sqlvoter.DefaultDisplayAddressType.AssignIfDifferent((int)TrlCore_Enum_AddressType.Home);
                }
                else
                {
                    sqlvoter.DefaultDisplayAddressType.AssignIfDifferent((int)TrlCore_Enum_AddressType.Work);
                }
                sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
            }

            if (sqlimportrun.Addr1_MainHome.Data)
            {
                sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
            }

            if (sqlimportrun.Addr1_Registration.Data)
            {
                sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
            }

            if (sqlimportrun.Addr1_MainWork.Data)
            {
                sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
            }

            if (sqlimportrun.Addr1_Mailing.Data)
            {
                sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
            }
        }

        /// <summary>
        /// Fills the voter's address IDs when a second address column exists. There are four cases:
        /// both addresses blank (no change), second blank or equal to the first (address 1 only),
        /// first blank (address 2 only), or both present, where each slot picks one address by a
        /// fixed preference.
        /// </summary>
        public void UpdateVoter_Addresses_Default_2or()
        {
            var FlgSecondBlank = false;
            var FlgSecondEqual = false;

            // Is2ndBlank and Is2ndEqual fill the two flags that pick the case below.
            Is2ndBlank(ref FlgSecondBlank);
            Is2ndEqual(ref FlgSecondEqual);

            if ((FirstAddressBlank) & FlgSecondBlank)
            {
                return;
            }
            else if ((FlgSecondBlank) | FlgSecondEqual)
            {
                if (sqlimportrun.Addr1_DefaultDisplay.Data)
                {
                    if (sqlimportrun.Addr1_MainHome.Data == sqlimportrun.Addr1_MainWork.Data)
                    {
                        if (sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Voter)
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                        }
                        else
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                        }
                    }
                    else if (sqlimportrun.Addr1_MainHome.Data)
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                    }
                    else
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                    }
                    sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
                }

                if (sqlimportrun.Addr1_MainHome.Data)
                {
                    sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
                }

                if (sqlimportrun.Addr1_Registration.Data)
                {
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
                else if (sqlimportrun.Addr2_Registration.Data)
                {
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
                }

                if (sqlimportrun.Addr1_MainWork.Data)
                {
                    sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
                }

                if (sqlimportrun.Addr1_Mailing.Data)
                {
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
                else if (sqlimportrun.Addr2_Mailing.Data)
                {
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
            }
            else if (FirstAddressBlank)
            {
                if (sqlimportrun.Addr2_DefaultDisplay.Data)
                {
                    if (sqlimportrun.Addr2_MainHome.Data == sqlimportrun.Addr2_MainWork.Data)
                    {
                        if (sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Voter)
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                        }
                        else
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                        }
                    }
                    else if (sqlimportrun.Addr2_MainHome.Data)
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                    }
                    else
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                    }
                    sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr2_MainHome.Data)
                {
                    sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr2_Registration.Data)
                {
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr2_MainWork.Data)
                {
                    sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr2_Mailing.Data)
                {
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }
            }
            else
            {
                if (sqlimportrun.Addr1_DefaultDisplay.Data)
                {
                    if (sqlimportrun.Addr1_MainHome.Data == sqlimportrun.Addr1_MainWork.Data)
                    {
                        if (sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Voter)
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                        }
                        else
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                        }
                    }
                    else if (sqlimportrun.Addr1_MainHome.Data)
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                    }
                    else
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                    }
                    sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
                else if (sqlimportrun.Addr2_DefaultDisplay.Data)
                {
                    if (sqlimportrun.Addr2_MainHome.Data == sqlimportrun.Addr2_MainWork.Data)
                    {
                        if (sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Voter)
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                        }
                        else
                        {
                            sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                        }
                    }
                    else if (sqlimportrun.Addr2_MainHome.Data)
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Home;
                    }
                    else
                    {
                        sqlvoter.DefaultDisplayAddressType.Data = (int)TrlCore_Enum_AddressType.Work;
                    }
                    sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr1_MainHome.Data)
                {
                    sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
                else if (sqlimportrun.Addr2_MainHome.Data)
                {
                    sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr1_Registration.Data)
                {
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
                else if (sqlimportrun.Addr2_Registration.Data)
                {
                    sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }

                if (sqlimportrun.Addr2_MainWork.Data)
                {
                    sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }
                else if (sqlimportrun.Addr1_MainWork.Data)
                {
                    sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data);
                }

                if (sqlimportrun.Addr2_Mailing.Data)
                {
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress2.AddressId.Data);
                }
                else if (sqlimportrun.Addr1_Mailing.Data)
                {
                    sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns 0 when the import job's address flags are usable and 1 at the first rule broken;
        /// when address processing isn't required it returns 0 without checking. For each present
        /// address, at least one flag must be set, and main and other can't both be set for home or
        /// for work.
        /// </summary>
        public static int ValidateAddressFlags(TrlCore_SqlTable_ImportJob sqlimportjob, bool flgAddressProcessingRequired, bool flgSecondAddressPresent)
        {
            if (!flgAddressProcessingRequired)
            {
                return 0;
            }

            if (ExtCore_Bool.GetTrueValueCount(
                sqlimportjob.Addr1_MainHome.Data,
                sqlimportjob.Addr1_OtherHome.Data,
                sqlimportjob.Addr1_MainWork.Data,
                sqlimportjob.Addr1_OtherWork.Data,
                sqlimportjob.Addr1_DefaultDisplay.Data,
                sqlimportjob.Addr1_Mailing.Data,
                sqlimportjob.Addr1_Registration.Data) == 0)
            {
                return 1;
            }

            if (sqlimportjob.Addr1_MainHome.Data & sqlimportjob.Addr1_OtherHome.Data)
            {
                return 1;
            }

            if (sqlimportjob.Addr1_MainWork.Data & sqlimportjob.Addr1_OtherWork.Data)
            {
                return 1;
            }

            // With two addresses, main home, main work and registration may each be claimed by at
            // most one address, while mailing and default display must be claimed by exactly one.
            // The pairwise counts pad the call with five false values so only the two real flags
            // count. Example: both Mailing flags true → count 2 → returns 1.
            if (flgSecondAddressPresent)
            {
                if (ExtCore_Bool.GetTrueValueCount(
                    sqlimportjob.Addr2_MainHome.Data,
                    sqlimportjob.Addr2_OtherHome.Data,
                    sqlimportjob.Addr2_MainWork.Data,
                    sqlimportjob.Addr2_OtherWork.Data,
                    sqlimportjob.Addr2_DefaultDisplay.Data,
                    sqlimportjob.Addr2_Mailing.Data,
                    sqlimportjob.Addr2_Registration.Data) == 0)
                {
                    return 1;
                }

                if (sqlimportjob.Addr2_MainHome.Data & sqlimportjob.Addr2_OtherHome.Data)
                {
                    return 1;
                }

                if (sqlimportjob.Addr2_MainWork.Data & sqlimportjob.Addr2_OtherWork.Data)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(sqlimportjob.Addr1_MainHome.Data, sqlimportjob.Addr2_MainHome.Data, false, false, false, false, false) > 1)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(sqlimportjob.Addr1_MainWork.Data, sqlimportjob.Addr2_MainWork.Data, false, false, false, false, false) > 1)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(sqlimportjob.Addr1_Mailing.Data, sqlimportjob.Addr2_Mailing.Data, false, false, false, false, false) != 1)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(sqlimportjob.Addr1_DefaultDisplay.Data, sqlimportjob.Addr2_DefaultDisplay.Data, false, false, false, false, false) != 1)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(sqlimportjob.Addr1_Registration.Data, sqlimportjob.Addr2_Registration.Data, false, false, false, false, false) > 1)
                {
                    return 1;
                }
            }
            else
            {
                // With a single address, address 1 must carry both default display and mailing,
                // and no Addr2 flag may be set.
                if (!sqlimportjob.Addr1_DefaultDisplay.Data)
                {
                    return 1;
                }

                if (!sqlimportjob.Addr1_Mailing.Data)
                {
                    return 1;
                }

                if (ExtCore_Bool.GetTrueValueCount(
                    sqlimportjob.Addr2_MainHome.Data,
                    sqlimportjob.Addr2_OtherHome.Data,
                    sqlimportjob.Addr2_MainWork.Data,
                    sqlimportjob.Addr2_OtherWork.Data,
                    sqlimportjob.Addr2_DefaultDisplay.Data,
                    sqlimportjob.Addr2_Mailing.Data,
                    sqlimportjob.Addr2_Registration.Data) != 0)
                {
                    return 1;
                }
            }
            return 0;
        }

        #region VerifyAttributeBuilders
        /// <summary>
        /// Checks each attribute builder's column mapping and returns (1, message) for the first
        /// bad one, or (0, null) when all pass. A mapped folder column requires a mapped name
        /// column. An unmapped folder requires a mapped name column or a mapped value column.
        /// </summary>
        public (int errortype, string errormessage) VerifyAttributeBuilders()
        {
            foreach (var ab in importrecord.listAttributeBuilders)
            {
                if (ab.descstrAttributeFolderName.MappedForImport)
                {
                    if (ab.descstrAttributeName.NotMappedForImport)
                    {
                        return (1, "If an Attribute-Folder-Name column is provided, an Attribute-Name column must be provided as well.");
                    }
                }
                else if (!ab.descstrAttributeName.MappedForImport && !ab.descstrValue.MappedForImport)
                {
                    return (1, "An Attribute-Date column is provided, but no associated Attribute [Name] column was provided.");
                }
            }
            return (0,null);
        }
        #endregion

        #region VerifyAttributeUsage
        /// <summary>
        /// Rejects folder or name columns whose data look too varied to serve as attribute
        /// categories. It first collects every non-empty value of each mapped folder and name
        /// column from the import lines, skipping row 0 and any line too short to reach the column.
        /// Lines are split on commas by ExtCore_Util.ParseDelimited. It then returns (false,
        /// message) for the first offending column, or (true, null).
        /// </summary>
        public (bool success, string errormessage) VerifyAttributeUsage(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportLine sqlimportline)
        {
            for (int i = 1; i < sqlimportline.dtable.Rows.Count; i++)
            {
                sqlimportline.GetData(i);

                var linetext = sqlimportline.LineText.Text;

                var linedata = ExtCore_Util.ParseDelimited(context, linetext, ',', false);

                foreach (TrlCore_AttributeBuilder ab in importrecord.listAttributeBuilders)
                {
                    if (ab.descstrAttributeFolderName.MappedForImport)
                    {
                        if (ab.FolderColumnNumber < linedata.Length)
                        {
                            var linevalue = linedata[ab.FolderColumnNumber];
                            if (linevalue != "")
                            {
                                ab.FolderValues.Add(linevalue);
                            }
                        }
                    }

                    if (ab.descstrAttributeName.MappedForImport)
                    {
                        if (ab.NameColumnNumber < linedata.Length)
                        {
                            var linevalue = linedata[ab.NameColumnNumber];
                            if (linevalue != "")
                            {
                                ab.NameValues.Add(linevalue);
                            }
                        }
                    }
                }
            }

            foreach (TrlCore_AttributeBuilder ab in importrecord.listAttributeBuilders)
            {
                if (ab.descstrAttributeFolderName.MappedForImport)
                {
                    // The distinct-value test applies only above 500 collected values. It fails
                    // when more than half are distinct, using integer division. Example: 600
                    // values with 301 distinct → 301 > 300 → rejected; 300 distinct passes.
                    if (ab.FolderValues.Count > 500)
                    {
                        if (ab.FolderValues.Distinct().ToList().Count > ab.FolderValues.Count / 2)
                        {
                            return (false, "Column \"" + ab.FolderColumnHeading + "\" is not appropriate for mapping as an attribute folder -- too many distinct values in column.  Suggest mapping to a user field.");
                        }
                    }
                }

                if (ab.descstrAttributeName.MappedForImport)
                {
                    if (ab.NameValues.Count > 500)
                    {
                        if (ab.NameValues.Distinct().ToList().Count > ab.NameValues.Count / 2)
                        {
                            return (false, "Column \"" + ab.NameColumnHeading + "\" is not appropriate for mapping as an attribute name -- too many distinct values in column.  Suggest mapping to a user field.");
                        }
                    }
                }
            }
            return (true, null);
        }
        #endregion

        #region VoterAddress
        /// <summary>
        /// Recomputes the link-derived flags on every loaded link row and writes back only the rows
        /// that changed; Other and Former flags are not touched.
        /// </summary>
        public void VoterAddress_AdjustOtherRecords(ExtCore_SqlConn sqlconn)
        {
            bool flgUpdated = false;

            for (int i = 0; i < sqlvoteraddressUpdate.dtable.Rows.Count; i++)
            {
                sqlvoteraddressUpdate.GetData(i);

                flgUpdated = false;

                UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);

                if (flgUpdated)
                {
                    sqlvoteraddressUpdate.SetData();
                    sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
                }
            }
        }

        /// <summary>
        /// Insert path for address 1: the new link joins the voter's ContactId to sqladdress's
        /// AddressId with flags from the Addr1 settings. Then the loaded rows are adjusted, and
        /// finally CreateDataRow is called on the link-table object.
        /// </summary>
        public void VoterAddress_more1_Addr1_NewAddrforVoter(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
        {
            sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
            sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

            Create_VoterAddress_SetFlagsFromAddr1();

            sqlvoteraddress.SqlInsert(sqlconn);
            VoterAddress_AdjustOtherRecords(sqlconn);
            sqlvoteraddress.CreateDataRow();
        }

        /// <summary>
        /// Update path for address 1: the row matching UpdateAddress1ID has Former cleared and gets
        /// link-derived and Addr1 Other flags, while every other row gets only the link-derived
        /// flags. Changed rows are saved by ContactAddressId.
        /// </summary>
        public void VoterAddress_more1_Addr1_OldAddrforVoter(ExtCore_SqlConn sqlconn, ref bool FlgSecondBlank, ref bool FlgSecondEqual)
        {
            bool flgUpdated = false;

            for (int i = 0; i < sqlvoteraddressUpdate.dtable.Rows.Count; i++)
            {
                sqlvoteraddressUpdate.GetData(i);

                flgUpdated = false;

                if (sqlvoteraddressUpdate.AddressId.Data == UpdateAddress1ID)
                {
                    sqlvoteraddressUpdate.Flag_Former.AssignIfDifferent(false, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                    UpdateVoter_VoterAddress_SetOtherFlagsForAddr1(sqlvoteraddressUpdate, ref flgUpdated);
                }
                else
                {
                    UpdateVoter_VoterAddress_SetFlagsPerLinks(sqlvoteraddressUpdate, ref flgUpdated);
                }

                if (flgUpdated)
                {
                    sqlvoteraddressUpdate.SetData();
                    sqlvoteraddressUpdate.SqlUpdate(sqlconn, sqlvoteraddressUpdate.ContactAddressId.Data);
                }
            }
        }

        #endregion
    }
}
