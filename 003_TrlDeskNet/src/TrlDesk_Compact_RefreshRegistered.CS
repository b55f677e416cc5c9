#pragma warning disable IDE1006 // Naming Styles
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_RefreshRegistered : TrlDesk_Panel_Process
    {
        public bool ExceptionRecordCreated = false;
        public System.Text.StringBuilder SbException;
        public TrlCore_SqlTable_Address sqladdress;
        public TrlCore_SqlTable_Address sqladdresscentral;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvotercentral;
        public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

        public TrlDesk_Compact_RefreshRegistered(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51825;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;
            int retval;
            int intRowsUpdated = 0;
            int intRowsDeleted = 0;

            SbException = new StringBuilder(250000);

            // specify which columns we need from the list that
            // we are going to compare against the database.
            Process_PrepareTable_VoterCentral();
            // get a connection to the list.

            sqlconn = sqlvotercentral.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // figure out which columns we need, and open a data table
            // using those columns.  also, open a connection to the database.
            Process_EnsureDataPresent();

            if (sqlvoter.EnsureDataPresentCancelled)
            {
                return DialogResult.Cancel;
            }

            Process_PrepareTable_Address();
            Process_PrepareTable_VoterAddress();

            // for each row in our voter file.
            ProgressBar_Overall.Maximum = sqlvoter.dtable.Rows.Count;

            try
            {
                for (int i = 0; i < sqlvoter.dtable.Rows.Count; ++i)
                {
                    retval = sqlvoter.GetData(i);
                    if (retval != 0)
                    {
                        continue;
                    }

                    if (CancelFlag)
                    {
                        break;
                    }
                    ProgressBar_Overall.PerformStep();

                    if (!sqlvoter.RowIncluded)
                    {
                        continue;
                    }

                    Label_Overall.Text =
                        "Refreshing " + context.global.VoterTitlePlural.ToLower() + " -- " + i.ToString() + " " +
                        context.global.VoterTitlePlural + " processed, " +
                        intRowsUpdated.ToString() + " updates occurred, " +
                        intRowsDeleted.ToString() + " deletes occurred.";

                    if (sqlvoter.VoterNumber.Text == "")
                    {
                        continue;
                    }

                    sqlvotercentral.Conditional = true;

                    switch (context.global.sqlcommitteeLogon.State.Text)
                    {
                        case "AK":
                        case "AR":
                        case "CO":
                        case "DC":
                        case "IN":
                        case "MI":
                        case "MN":
                        case "OH":
                        case "OK":
                        case "NJ":
                        case "NY":
                        case "VT":
                        case "WA":
                            retval = sqlvotercentral.ReadBySOS(sqlconn, sqlvoter.VoterNumber.Text);
                            break;
                            
                        case "MO":
                            retval = sqlvotercentral.ReadBySOSCounty_Registration(sqlconn, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressRegistration.County.Text);
                            break;

                        case "LA":
                        case "NC":
                            retval = sqlvotercentral.ReadBySOSCountyCode_Registration(sqlconn, sqlvoter.VoterNumber.Text,
                                sqlvoter.sqladdressRegistration.CountyCode.Text);
                            break;

                        default:
                            throw new ExtCore_Exception("Not a state we can refresh.");
                    }

                    if (retval == 0)
                    {
                        Process_Found(ref intRowsUpdated);
                    }
                    else
                    {
                        Process_NotFound(ref intRowsDeleted);
                    }
                }
            }
            finally
            {
                sqlconn.Close();
            }

            if (SbException.Length != 0)
            {
                TrlDesk_Export_Utilities tlprn = new TrlDesk_Export_Utilities(context);
                tlprn.Launch_SaveInStateReport(SbException.ToString(), "SOS_Except.csv");
                ExtCore_Util.DisplayWarning(context, this, "Warning -- Names updated.  Please review list saved in My Documents\\Trail Blazer\\StateRpts\\SOS_Except.txt");
            }

            if (CancelFlag)
            {
                return DialogResult.Cancel;
            }

            {
                string strMessage = "Refresh operation complete, " + intRowsUpdated.ToString() + " " +
                    context.global.VoterTitlePlural.ToLower() + " updated, " +
                    intRowsDeleted.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " deleted.";

                ExtCore_Util.DisplayResult(context, this, strMessage);
                return DialogResult.OK;
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text =
                "Refresh " + context.global.VoterTitle + " Using Information from SOS List.";

            layout.OpenSection();
            layout.OpenColumn();

            ExtDesk_RichTextBox rtb = layout.CreateRichTextBox(380, 80);
            rtb.SetFontBold();

            rtb.Text =
                context.global.VoterTitle + " information will be refreshed based upon the state's " +
                                    "registered voter database.  ";

            rtb.Text +=
                "Further, " + context.global.VoterTitlePlural.ToLower() + " with SOS voter numbers will be deleted if a corresponding " +
                    "record is not found in the state's registered voter database, and if the " +
                            context.global.VoterTitle.ToLower() + " appears not to contain any data of value.  ";

            rtb.Text +=
                "Do you wish to proceed?";

            layout.CloseColumn();
            layout.CloseSection();

            IncludeProgressBar = true;
            IncludePhaseProgressBar = false;
            ProgressBarWidth = 360;
            OverallLabelHeight = OverallLabelHeight + 30;
        }

        public void Process_AssignAddress(ref bool flgUpdateAddress)
        {
            sqladdress.AddressTypeId.AssignIfDifferent(sqladdresscentral.AddressTypeId, ref flgUpdateAddress);
            sqladdress.CD.AssignIfDifferent(sqladdresscentral.CD, ref flgUpdateAddress);
            sqladdress.City.AssignIfDifferent(sqladdresscentral.City, ref flgUpdateAddress);
            sqladdress.CityCouncilDistrict.AssignIfDifferent(sqladdresscentral.CityCouncilDistrict, ref flgUpdateAddress);
            sqladdress.COA.AssignIfDifferent(sqladdresscentral.COA, ref flgUpdateAddress);
            sqladdress.Commissioner_PoliceJuryDistrict.AssignIfDifferent(sqladdresscentral.Commissioner_PoliceJuryDistrict, ref flgUpdateAddress);
            if (sqladdresscentral.County.Text != "")
            {
                sqladdress.County.AssignIfDifferent(sqladdresscentral.County, ref flgUpdateAddress);
            }

            if (sqladdresscentral.CountyCode.Text != "")
            {
                sqladdress.CountyCode.AssignIfDifferent(sqladdresscentral.CountyCode, ref flgUpdateAddress);
            }

            sqladdress.DSF.AssignIfDifferent(sqladdresscentral.DSF, ref flgUpdateAddress);
            sqladdress.FIPS.AssignIfDifferent(sqladdresscentral.FIPS, ref flgUpdateAddress);
            sqladdress.HospitalDistrict.AssignIfDifferent(sqladdresscentral.HospitalDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_AppealsCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_AppealsCourtDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_DistrictCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_DistrictCourtDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_JusticeofPeaceDistrict.AssignIfDifferent(sqladdresscentral.Judicial_JusticeofPeaceDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_SupremeCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_SupremeCourtDistrict, ref flgUpdateAddress);
            sqladdress.LD.AssignIfDifferent(sqladdresscentral.LD, ref flgUpdateAddress);
            sqladdress.LOO.AssignIfDifferent(sqladdresscentral.LOO, ref flgUpdateAddress);
            sqladdress.LOT.AssignIfDifferent(sqladdresscentral.LOT, ref flgUpdateAddress);
            sqladdress.MailCarrierRoute.AssignIfDifferent(sqladdresscentral.MailCarrierRoute, ref flgUpdateAddress);
            sqladdress.MailDeliveryPoint.AssignIfDifferent(sqladdresscentral.MailDeliveryPoint, ref flgUpdateAddress);
            sqladdress.McdName.AssignIfDifferent(sqladdresscentral.McdName, ref flgUpdateAddress);
            sqladdress.NationCode.AssignIfDifferent(sqladdresscentral.NationCode, ref flgUpdateAddress);
            sqladdress.ParkDistrict.AssignIfDifferent(sqladdresscentral.ParkDistrict, ref flgUpdateAddress);
            sqladdress.PrecinctCode.AssignIfDifferent(sqladdresscentral.PrecinctCode, ref flgUpdateAddress);
            sqladdress.PrecinctName.AssignIfDifferent(sqladdresscentral.PrecinctName, ref flgUpdateAddress);
            sqladdress.PublicServiceComm.AssignIfDifferent(sqladdresscentral.PublicServiceComm, ref flgUpdateAddress);
            sqladdress.SchoolDistrict.AssignIfDifferent(sqladdresscentral.SchoolDistrict, ref flgUpdateAddress);
            sqladdress.SchoolSub_BoardDistrict.AssignIfDifferent(sqladdresscentral.SchoolSub_BoardDistrict, ref flgUpdateAddress);
            sqladdress.SD.AssignIfDifferent(sqladdresscentral.SD, ref flgUpdateAddress);
            sqladdress.SoilWaterDistrict.AssignIfDifferent(sqladdresscentral.SoilWaterDistrict, ref flgUpdateAddress);
            sqladdress.State.AssignIfDifferent(sqladdresscentral.State, ref flgUpdateAddress);
            sqladdress.StateBoard_BESE.AssignIfDifferent(sqladdresscentral.StateBoard_BESE, ref flgUpdateAddress);
            sqladdress.StateMcdCode.AssignIfDifferent(sqladdresscentral.StateMcdCode, ref flgUpdateAddress);
            sqladdress.Street.AssignIfDifferent(sqladdresscentral.Street, ref flgUpdateAddress);
            sqladdress.Street2.AssignIfDifferent(sqladdresscentral.Street2, ref flgUpdateAddress);
            sqladdress.Street3.AssignIfDifferent(sqladdresscentral.Street3, ref flgUpdateAddress);
            sqladdress.StreetFraction.AssignIfDifferent(sqladdresscentral.StreetFraction, ref flgUpdateAddress);
            sqladdress.StreetName.AssignIfDifferent(sqladdresscentral.StreetName, ref flgUpdateAddress);
            sqladdress.StreetNumber.AssignIfDifferent(sqladdresscentral.StreetNumber, ref flgUpdateAddress);
            sqladdress.VoterWardCode.AssignIfDifferent(sqladdresscentral.VoterWardCode, ref flgUpdateAddress);

            if (sqladdress.ZipCode.Text != sqladdresscentral.ZipCode.Text)
            {
                // if what we have locally + is 10 characters and what we got from sos is 5, and the first five characters of each data element are the same,
                // i.e. we don't want to overwrite ZIP+, don't update the zip code. 
                bool flgKeepZipPlus = false;
                if (sqladdresscentral.ZipCode.Text.Length == 5)
                {
                    if (sqladdress.ZipCode.Text.Length == 10)
                    {
                        if (ExtCore_String.Substring(context, sqladdress.ZipCode.Text, 0, 5) == ExtCore_String.Substring(context, sqladdresscentral.ZipCode.Text, 0, 5))
                        {
                            flgKeepZipPlus = true;
                        }
                    }
                }

                if (!flgKeepZipPlus)
                {
                    sqladdress.ZipCode.AssignIfDifferent(sqladdresscentral.ZipCode, ref flgUpdateAddress);
                    sqladdress.ZipCode5.AssignIfDifferent(sqladdresscentral.ZipCode5, ref flgUpdateAddress);
                }
            }
            else
            {
                if (sqladdresscentral.ZipCode5.Text != "")
                {
                    sqladdress.ZipCode5.AssignIfDifferent(sqladdresscentral.ZipCode5, ref flgUpdateAddress);
                }
            }
        }

        public void Process_EnsureDataPresent()
        {
            sqlvoter.EnsureDataPresentOpen();

            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.NickName);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);

            sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
            sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.AddressTypeId);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.CD);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.CityCouncilDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.COA);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Commissioner_PoliceJuryDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.County);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.CountyCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.DSF);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.FIPS);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.HospitalDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Judicial_AppealsCourtDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Judicial_DistrictCourtDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Judicial_JusticeofPeaceDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Judicial_SupremeCourtDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.LD);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.LOO);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.LOT);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.MailCarrierRoute);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.MailDeliveryPoint);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.McdName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.NationCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.ParkDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.PrecinctCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.PrecinctName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.PublicServiceComm);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.SchoolDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.SchoolSub_BoardDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.SD);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.SoilWaterDistrict);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.State);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.StateBoard_BESE);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.StateMcdCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Street);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.Street3);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.StreetFraction);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.StreetName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.StreetNumber);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.VoterWardCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.ZipCode);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressRegistration.ZipCode5);

            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
            sqlvoter.EnsureSelected(sqlvoter.EffectiveAddressDate);
            sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);

            sqlvoter.EnsureDataPresentClose();
        }

        public void Process_Found(ref int intRowsUpdated)
        {
            ExceptionRecordCreated = false;

            int retval;
            bool flgUpdateVoter = false;
            bool flgUpdateAddress = false;

            retval = sqladdress.ReadConditional(null,
                sqladdresscentral.NationCode.Text,
                sqladdresscentral.State.Text,
                sqladdresscentral.City.Text,
                sqladdresscentral.Street.Text,
                sqladdresscentral.Street2.Text,
                sqladdresscentral.Street3.Text,
                sqladdresscentral.ZipCode.Text);

            if (retval != 0)
            {
                retval = sqladdress.ReadConditional(null,
                sqladdresscentral.NationCode.Text,
                sqladdresscentral.State.Text,
                sqladdresscentral.City.Text,
                sqladdresscentral.Street.Text,
                sqladdresscentral.Street2.Text,
                sqladdresscentral.Street3.Text);

                if (retval == 0)
                {
                    if (sqladdress.dtable.Rows.Count != 1)
                    {
                        flgUpdateAddress = true;
                        flgUpdateVoter = true;

                        sqladdress.SqlInitialize();
                    }
                }
                else
                {
                    flgUpdateAddress = true;
                    flgUpdateVoter = true;
                }
            }

            Process_AssignAddress(ref flgUpdateAddress);

            bool flgAddressStale = false;
            if (sqlvoter.EffectiveAddressDate.NullValue)
            {
                flgAddressStale = true;
            }
            else
            {
                // if our effective date is before their registration date, they are less current!
                if (sqlvotercentral.RegistrationDate.Data >= sqlvoter.EffectiveAddressDate.Data)
                {
                    flgAddressStale = true;
                }
                // if their effective date is before our effective date, they are less current!
                else if (!sqlvotercentral.EffectiveAddressDate.NullValue)
                {
                    if (sqlvotercentral.EffectiveAddressDate.Data >= sqlvoter.EffectiveAddressDate.Data)
                    {
                        flgAddressStale = true;
                    }
                }
            }

            if (flgAddressStale)
            {
                // we always use the home phone number that we get from the state.  
                if (ExtCore_Phone.IsPresent(context, sqlvotercentral.PhoneHome.Text))
                {
                    if (ExtCore_Phone.IsPresent(context, sqlvoter.PhoneHome.Text))
                    {
                        if (ExtCore_String.Substring(context, sqlvoter.PhoneHome.Text, 4, 8) != ExtCore_String.Substring(context, sqlvotercentral.PhoneHome.Text, 4, 8))
                        {
                            sqlvoter.PhoneHomeExt.Text = sqlvoter.PhoneHome.Text;
                            flgUpdateVoter = true;

                        }
                    }

                    sqlvoter.PhoneHome.AssignIfDifferent(sqlvotercentral.PhoneHome, ref flgUpdateVoter);
                }

                if (!sqlvotercentral.EffectiveAddressDate.NullValue)
                {
                    sqlvoter.EffectiveAddressDate.AssignIfDifferent(sqlvotercentral.EffectiveAddressDate, ref flgUpdateVoter);
                }
                else if (!sqlvotercentral.RegistrationDate.NullValue)
                {
                    sqlvoter.EffectiveAddressDate.AssignIfDifferent(sqlvotercentral.RegistrationDate, ref flgUpdateVoter);
                }
                else
                {
                    sqlvoter.EffectiveAddressDate.AssignIfDifferent(DateTime.Now, ref flgUpdateVoter);
                }

            }

            Process_LastName(ref flgUpdateVoter);

            if (sqlvoter.FirstName.Text != sqlvotercentral.FirstName.Text)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);

                if (sqlvoter.FirstName.Text != "")
                {
                    if (sqlvoter.NickName.Text == "")
                    {
                        sqlvoter.NickName.Text = sqlvoter.FirstName.Text;
                    }
                }

                sqlvoter.FirstName.Text = sqlvotercentral.FirstName.Text;
                flgUpdateVoter = true;
            }

            if (sqlvoter.MiddleName.Text != sqlvotercentral.MiddleName.Text)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                sqlvoter.MiddleName.AssignIfDifferent(sqlvotercentral.MiddleName, ref flgUpdateVoter);
            }

            if (sqlvoter.Suffix.Text != sqlvotercentral.Suffix.Text)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                sqlvoter.Suffix.AssignIfDifferent(sqlvotercentral.Suffix, ref flgUpdateVoter);
            }

            if (!sqlvotercentral.BirthDate.NullValue)
            {
                sqlvoter.BirthDate.AssignIfDifferent(sqlvotercentral.BirthDate, ref flgUpdateVoter);
            }

            sqlvoter.RegistrationDate.AssignIfDifferent(sqlvotercentral.RegistrationDate, ref flgUpdateVoter);

            if (!flgUpdateVoter && !flgUpdateAddress)
            {
                return;
            }

            Process_Update(flgUpdateVoter, flgUpdateAddress);
            intRowsUpdated = intRowsUpdated + 1;
        }

        public void Process_LastName(ref bool flgUpdateVoter)
        {
            if (sqlvoter.LastName.Text.StartsWith("Mc"))
            {
                Process_LastName_Detail(ref flgUpdateVoter);
                return;
            }
            else if (sqlvoter.LastName.Text.StartsWith("Mac"))
            {
                Process_LastName_Detail(ref flgUpdateVoter);
                return;
            }
            else if (sqlvoter.LastName.Text.IndexOf("'") > 0)
            {
                Process_LastName_Detail(ref flgUpdateVoter);
                return;
            }
            else if (sqlvoter.LastName.Text.IndexOf("-") > 0)
            {
                Process_LastName_Detail(ref flgUpdateVoter);
                return;
            }
            else if (sqlvoter.LastName.IsMultiCaseChanges())
            {
                Process_LastName_Detail(ref flgUpdateVoter);
                return;
            }

            if (sqlvoter.LastName.Text != sqlvotercentral.LastName.Text)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                sqlvoter.LastName.AssignIfDifferent(sqlvotercentral.LastName, ref flgUpdateVoter);
            }
        }

        public void Process_LastName_Detail(ref bool flgUpdateVoter)
        {
            string struppervoter = sqlvoter.LastName.Text.ToLower();

            struppervoter = ExtCore_String.RemoveNonAlpha(context, struppervoter);

            string strupperlist = sqlvotercentral.LastName.Text.ToLower();
            strupperlist = ExtCore_String.RemoveNonAlpha(context, strupperlist);

            if (struppervoter != strupperlist)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                sqlvoter.LastName.AssignIfDifferent(sqlvotercentral.LastName, ref flgUpdateVoter);
            }
        }

        public void Process_NotFound(ref int intRowsDeleted)
        {
            // question is whether we want to delete this record or not.
            TrlCore_SqlTable_VoterAddress sqlvoteraddress;
            TrlCore_SqlTable_VoterHistory sqlvoterhistory;

            TrlCore_SqlTable_Voter sqlvoterReview = new TrlCore_SqlTable_Voter(context);

            sqlvoterReview.CreateRecordCountDescriptors();
            sqlvoterReview.SelectColumn(sqlvoterReview.ContactId);
            sqlvoterReview.SelectColumn(sqlvoterReview.EmailAddress);
            sqlvoterReview.SelectColumn(sqlvoterReview.AltEmailAddress);
            sqlvoterReview.SelectColumn(sqlvoterReview.NickName);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneAlt);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneAlt2);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneCell);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneBus);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneBusDirect);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneFax);
            sqlvoterReview.SelectColumn(sqlvoterReview.PhoneBusFax);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_AttributeAssignment);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_Contribution);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_VoterEvent);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_Image);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_LawnSign);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_Log);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_MarketingNotion);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_PledgeHeader);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_Poll);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_RelationAsObject);
            sqlvoterReview.SelectColumn(sqlvoterReview.RecordCount_RelationAsSubject);

            int intRetVal = sqlvoterReview.SqlRead(null, sqlvoter.ContactId.Data);

            if (intRetVal != 0)
            {
                throw new ExtCore_Exception();
            }

            if (sqlvoterReview.EmailAddress.Text != "")
            {
                return;
            }

            if (sqlvoterReview.AltEmailAddress.Text != "")
            {
                return;
            }

            if (sqlvoterReview.NickName.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneAlt.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneAlt2.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneCell.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneBus.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneBusDirect.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneFax.Text != "")
            {
                return;
            }

            if (sqlvoterReview.PhoneBusFax.Text != "")
            {
                return;
            }

            if (sqlvoterReview.RecordCount_AttributeAssignment.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_Contribution.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_VoterEvent.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_Image.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_LawnSign.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_Log.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_MarketingNotion.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_PledgeHeader.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_Poll.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_RelationAsObject.Data != 0)
            {
                return;
            }

            if (sqlvoterReview.RecordCount_RelationAsSubject.Data != 0)
            {
                return;
            }

            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context);

            throw new ExtCore_Exception("code needs updated if we decide to reactivate this routine");
        }

        public void Process_PrepareTable_Address()
        {
            sqladdress = new TrlCore_SqlTable_Address(context);

            sqladdress.SelectColumn(sqladdress.AddressId);
            sqladdress.SelectColumn(sqladdress.AddressTypeId);
            sqladdress.SelectColumn(sqladdress.CD);
            sqladdress.SelectColumn(sqladdress.City);
            sqladdress.SelectColumn(sqladdress.CityCouncilDistrict);
            sqladdress.SelectColumn(sqladdress.COA);
            sqladdress.SelectColumn(sqladdress.Commissioner_PoliceJuryDistrict);
            sqladdress.SelectColumn(sqladdress.County);
            sqladdress.SelectColumn(sqladdress.CountyCode);
            sqladdress.SelectColumn(sqladdress.DSF);
            sqladdress.SelectColumn(sqladdress.FIPS);
            sqladdress.SelectColumn(sqladdress.HospitalDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_AppealsCourtDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_DistrictCourtDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_JusticeofPeaceDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_SupremeCourtDistrict);
            sqladdress.SelectColumn(sqladdress.LD);
            sqladdress.SelectColumn(sqladdress.LOO);
            sqladdress.SelectColumn(sqladdress.LOT);
            sqladdress.SelectColumn(sqladdress.MailCarrierRoute);
            sqladdress.SelectColumn(sqladdress.MailDeliveryPoint);
            sqladdress.SelectColumn(sqladdress.McdName);
            sqladdress.SelectColumn(sqladdress.NationCode);
            sqladdress.SelectColumn(sqladdress.ParkDistrict);
            sqladdress.SelectColumn(sqladdress.PrecinctCode);
            sqladdress.SelectColumn(sqladdress.PrecinctName);
            sqladdress.SelectColumn(sqladdress.PublicServiceComm);
            sqladdress.SelectColumn(sqladdress.SchoolDistrict);
            sqladdress.SelectColumn(sqladdress.SchoolSub_BoardDistrict);
            sqladdress.SelectColumn(sqladdress.SD);
            sqladdress.SelectColumn(sqladdress.SoilWaterDistrict);
            sqladdress.SelectColumn(sqladdress.State);
            sqladdress.SelectColumn(sqladdress.StateBoard_BESE);
            sqladdress.SelectColumn(sqladdress.StateMcdCode);
            sqladdress.SelectColumn(sqladdress.Street);
            sqladdress.SelectColumn(sqladdress.Street2);
            sqladdress.SelectColumn(sqladdress.Street3);
            sqladdress.SelectColumn(sqladdress.StreetFraction);
            sqladdress.SelectColumn(sqladdress.StreetName);
            sqladdress.SelectColumn(sqladdress.StreetNumber);
            sqladdress.SelectColumn(sqladdress.VoterWardCode);
            sqladdress.SelectColumn(sqladdress.ZipCode);
            sqladdress.SelectColumn(sqladdress.ZipCode5);
            sqladdress.SelectColumn(sqladdress.User01);
            sqladdress.SelectColumn(sqladdress.User02);
            sqladdress.SelectColumn(sqladdress.User03);
            sqladdress.SelectColumn(sqladdress.User04);
            sqladdress.SelectColumn(sqladdress.User05);
            sqladdress.SelectColumn(sqladdress.User06);
            sqladdress.SelectColumn(sqladdress.User07);
            sqladdress.SelectColumn(sqladdress.User08);
            sqladdress.SelectColumn(sqladdress.User09);
            sqladdress.SelectColumn(sqladdress.User10);

            sqladdress.CreateDataTable();
        }

        public void Process_PrepareTable_VoterAddress()
        {
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);

            sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);

            sqlvoteraddress.CreateDataTable();
        }

        public void Process_PrepareTable_VoterCentral()
        {
            sqlvotercentral = new TrlCore_SqlTable_Voter(context);

            sqladdresscentral = sqlvotercentral.JoinOuter_RegistrationAddress();

            switch (context.global.sqlcommitteeLogon.State.Text)
            {
                case "AK":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAAlaska;
                    break;

                case "AR":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAArkansas;
                    break;

                case "CO":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAColorado;
                    break;

                case "DC":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSADC;
                    break;

                case "FL":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAFlorida;
                    break;

                case "ID":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAIdaho;
                    break;

                case "IN":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAIndiana;
                    break;

                case "LA":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSALouisiana;
                    break;

                case "MI":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMichigan;
                    break;

                case "MN":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMinnesota;
                    break;

                case "MS":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMississippi;
                    break;

                case "MO":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMissouri;
                    break;

                case "NJ":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANewJersey;
                    break;

                case "NY":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANewYork;
                    break;

                case "NC":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANorthCarolina;
                    break;

                case "OH":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAOhio;
                    break;

                case "OK":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAOklahoma;
                    break;

                case "RI":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSARhodeIsland;
                    break;

                case "VT":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAVermont;
                    break;

                case "WA":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAWashington;
                    break;

                default:
                    throw new ExtCore_Exception();
            }

            sqlvotercentral.SelectColumn(sqlvotercentral.ContactId);
            sqlvotercentral.SelectColumn(sqlvotercentral.VoterNumber);
            sqlvotercentral.SelectColumn(sqlvotercentral.LastName);
            sqlvotercentral.SelectColumn(sqlvotercentral.FirstName);
            sqlvotercentral.SelectColumn(sqlvotercentral.MiddleName);
            sqlvotercentral.SelectColumn(sqlvotercentral.Suffix);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.AddressTypeId);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.CD);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.City);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.CityCouncilDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.COA);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Commissioner_PoliceJuryDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.County);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.CountyCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.DSF);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.FIPS);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.HospitalDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Judicial_AppealsCourtDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Judicial_DistrictCourtDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Judicial_JusticeofPeaceDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Judicial_SupremeCourtDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.LD);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.LOO);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.LOT);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.MailCarrierRoute);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.MailDeliveryPoint);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.McdName);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.NationCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.ParkDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.PrecinctCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.PrecinctName);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.PublicServiceComm);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.SchoolDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.SchoolSub_BoardDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.SD);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.SoilWaterDistrict);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.State);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.StateBoard_BESE);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.StateMcdCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Street);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Street2);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.Street3);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.StreetFraction);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.StreetName);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.StreetNumber);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User01);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User02);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User03);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User04);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User05);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User06);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User07);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User08);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User09);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.User10);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.VoterWardCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.ZipCode);
            sqlvotercentral.SelectColumn(sqlvotercentral.sqladdressRegistration.ZipCode5);
                                    
            // need to know when the registration date was updated because the next
            // time we do this our effective date should be set to this date.
                                    
            sqlvotercentral.SelectColumn(sqlvotercentral.PhoneHome);
            sqlvotercentral.SelectColumn(sqlvotercentral.BirthDate);
            sqlvotercentral.SelectColumn(sqlvotercentral.RegistrationDate);
            sqlvotercentral.SelectColumn(sqlvotercentral.EffectiveAddressDate);

            sqlvotercentral.CreateDataTable();
        }

        public void Process_Update(bool flgUpdateVoter, bool flgUpdateAddress)
        {
            ExtCore_SqlConn sqlconn = null;
            string tracemessage = "Refresh Registered Voter: " + sqlvoter.GetDescription();
            sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, tracemessage);

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - addressid = " + sqladdress.AddressId.Data.ToString());

            if (flgUpdateAddress)
            {
                if (sqladdress.AddressId.Data == 0)
                {
                    sqladdress.SqlInsert(sqlconn);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - address inserted, addressid = " + sqladdress.AddressId.Data.ToString());
                }
                else
                {
                    sqladdress.SqlUpdate(sqlconn, sqladdress.AddressId.Data);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - address updated, addressid = " + sqladdress.AddressId.Data.ToString());
                }
            }
            else
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - address NOT updated, addressid = " + sqladdress.AddressId.Data.ToString());

            if (sqlvoter.AddressRegistrationId.Data != sqladdress.AddressId.Data)
            {
                bool regDesignated = false;

                sqlvoteraddress.AltWhere(sqlvoteraddress.ContactId, "=", sqlvoter.ContactId.Data);
                sqlvoteraddress.SqlLoad(sqlconn, true);
                sqlvoteraddress.FindRow(sqlvoteraddress.AddressId, sqladdress.AddressId.Data);
                if (sqlvoteraddress.drow == null)
                {
                    for (int i = 0; i < sqlvoteraddress.dtable.Rows.Count; ++i)
                    {
                        int retval = sqlvoteraddress.GetData(i);

                        if (sqlvoteraddress.Flag_Former.Data)
                            continue;

                        if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressRegistrationId.Data)
                        {
                            
                            if (sqlvoter.AddressMainHomeId.Data == sqlvoteraddress.AddressId.Data)
                                sqlvoter.AddressMainHomeId.NullValue = true;

                            if (sqlvoter.AddressMainWorkId.Data == sqlvoteraddress.AddressId.Data)
                                sqlvoter.AddressMainWorkId.NullValue = true;

                            if (sqlvoter.AddressMailingId.Data == sqlvoteraddress.AddressId.Data)
                                sqlvoter.AddressMailingId.NullValue = true;

                            if (sqlvoter.AddressDefaultDisplayId.Data == sqlvoteraddress.AddressId.Data)
                                sqlvoter.AddressDefaultDisplayId.NullValue = true;

                            if (sqlvoter.AddressMainWorkId.Data == sqlvoteraddress.AddressId.Data)
                            {
                                sqlvoter.AddressMainWorkId.NullValue = true;
                                regDesignated = true;
                            }

                            sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_Registration.AssignIfDifferent(false);
                            sqlvoteraddress.Flag_Former.Data = true;
                            sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
                        }
                    }

                    sqlvoteraddress.SqlInitialize();
                    sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                    sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

                    if (sqlvoter.AddressMainHomeId.NullValue)
                    {
                        sqlvoteraddress.Flag_MainHome.Data = true;
                        sqlvoter.AddressMainHomeId.Data = sqladdress.AddressId.Data;
                    }

                    if (sqlvoter.AddressDefaultDisplayId.NullValue)
                    {
                        sqlvoteraddress.Flag_DefaultDisplay.Data = true;
                        sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
                    }

                    if (sqlvoter.AddressMailingId.NullValue)
                    {
                        sqlvoteraddress.Flag_Mailing.Data = true;
                        sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data;
                    }

                    if (regDesignated)
                    {
                        sqlvoteraddress.Flag_MainWork.Data = true;
                        sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data;
                    }

                    sqlvoteraddress.Flag_Registration.Data = true;
                    sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;
                    
                    
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - inserting voter address record, voterid = " + sqlvoteraddress.ContactId.Data.ToString());
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - inserting voter address record, addressid = " + sqlvoteraddress.AddressId.Data.ToString());


                    sqlvoteraddress.SqlInsert(sqlconn);
                }
                else
                {
                    bool flgUpdateAddressForVoter = false;

                    if (sqlvoteraddress.Flag_Former.Data)
                    {
                        sqlvoteraddress.Flag_Former.Data = false;
                        sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false);
                        sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false);
                        sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false);
                        sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false);
                        sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false);
                        sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false);
                        flgUpdateAddressForVoter = true;
                    }

                    if (sqlvoteraddress.Flag_Registration.Data)
                    {
                        if (flgUpdateAddressForVoter)
                        {
                            sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
                        }
                    }
                    else
                    {
                        sqlvoteraddress.Flag_Registration.Data = true;
                        sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
                        sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;
                    }
                }

                flgUpdateVoter = true;
            }

            if (flgUpdateVoter)
            {
                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                sqlvoter.SetData();
            }

            sqlvoter.CommitAuditTran(ref sqlconn);
        }

        public void WriteException(TrlCore_SqlTable_Voter sqlvoter,
            TrlCore_SqlTable_Voter sqlvoterCentral)
        {
            
            string strRecord = "";

            if (SbException.Length == 0)
            {
                WriteExceptionHeading();
            }

            strRecord += sqlvoter.LastName.Text + ",";
            strRecord += sqlvoter.FirstName.Text + ",";
            strRecord += sqlvoter.MiddleName.Text + ",";
            strRecord += sqlvoter.Suffix.Text + ",";
            strRecord += sqlvoter.NickName.Text + ",";
            strRecord += sqlvoter.VoterNumber.Text + ",";
            strRecord += sqlvoter.ContactId.Data.ToString() + ",";
            strRecord += sqlvoterCentral.LastName.Text + ",";
            strRecord += sqlvoterCentral.FirstName.Text + ",";
            strRecord += sqlvoterCentral.MiddleName.Text + ",";
            strRecord += sqlvoterCentral.Suffix.Text + ",";
            strRecord += sqlvoterCentral.VoterNumber.Text + ",";
            strRecord += sqlvoterCentral.ContactId.Data.ToString();
            SbException.AppendLine(strRecord);

            ExceptionRecordCreated = true;
        }

        public void WriteExceptionHeading()
        {
            string strHeading = "";

            strHeading += "Your DB Last Name,";
            strHeading += "Your DB First Name,";
            strHeading += "Your DB Middle Name,";
            strHeading += "Your DB Suffix,";
            strHeading += "Your DB Nick Name,";
            strHeading += "Your DB SOS Voter Number,";
            strHeading += "Your DB TB " + context.global.VoterTitle + "ID,";
            strHeading += "SOS Last Name,";
            strHeading += "SOS First Name,";
            strHeading += "SOS Middle Name,";
            strHeading += "SOS Suffix,";
            strHeading += "SOS SOS Voter Number,";
            strHeading += "SOS TB " + context.global.VoterTitle + "ID";

            SbException.AppendLine(strHeading);
        }

        public void WriteExceptionIfNeeded(
            TrlCore_SqlTable_Voter sqlvoter,
            TrlCore_SqlTable_Voter sqlvoterCentral)
        {
            if (!ExceptionRecordCreated)
            {
                WriteException(
                    sqlvoter,
                    sqlvoterCentral);
            }
        }
    }
}
