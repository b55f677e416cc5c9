/*
 * Decides, for one imported voter record held in sqlvoterimport, whether a second address is
 * present and whether address processing must run, storing the latter in
 * FlgAddressProcessingRequired. It also shows a wireless warning dialog to non-developer users and
 * saves their opt-out choice in the registry. It writes an UpdateVoter log row for sqlvoter with
 * the text in StrLogLine. These members share the panel's context and record fields, so
 * sqlvoterimport and sqlvoter must be loaded before they are called.
 */
using ExtDeskNet;
using ExtCore;
using System;
using System.Security.Cryptography;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		// Sets the second address flag when any old address field is present,
		// and sets FlgAddressProcessingRequired when any address field is present
		public void SetAddressProcessingRequired(ref bool flgSecondAddress)
		{
			{
				// Clear zip codes that were imported as "0"
				if (sqlvoterimport.NA_ZipCode != null) { if (sqlvoterimport.NA_ZipCode.Text == "0") { sqlvoterimport.NA_ZipCode = null; } }
				if (sqlvoterimport.NA2_OldZipCode != null) { if (sqlvoterimport.NA2_OldZipCode.Text == "0") { sqlvoterimport.NA2_OldZipCode = null; } }

				// Check to see if NA2 is set to a second address
				if (sqlvoterimport.NA2_AddressTypeString != null || sqlvoterimport.NA2_oldAptBuilder1 != null || sqlvoterimport.NA2_oldAptBuilder2 != null || sqlvoterimport.NA2_OldCity != null || sqlvoterimport.NA2_oldCityStateZip != null || sqlvoterimport.NA2_oldHouseNumBuilder1 != null || sqlvoterimport.NA2_oldHouseNumBuilder2 != null || sqlvoterimport.NA2_oldHouseNumBuilder3 != null || sqlvoterimport.NA2_OldState != null || sqlvoterimport.NA2_oldStreet != null || sqlvoterimport.NA2_oldStreet2 != null || sqlvoterimport.NA2_oldStreet3 != null || sqlvoterimport.NA2_oldCounty != null || sqlvoterimport.NA2_oldCountyCode != null || sqlvoterimport.NA2_oldStreetBuilder1 != null || sqlvoterimport.NA2_oldStreetBuilder2 != null || sqlvoterimport.NA2_oldStreetBuilder3 != null || sqlvoterimport.NA2_oldStreetBuilder4 != null || sqlvoterimport.NA2_OldZip4 != null)
					flgSecondAddress = true;

				// The old zip is tested here after the "0" clearing above. The flag is only ever
				// set to true, never reset, so the caller's starting value survives when no old
				// field is present.
				if (sqlvoterimport.NA2_OldZipCode != null ) 
					flgSecondAddress = true;

				// Set the flag to reprocess the addresses
				ExtCore_ArrayList arr = new ExtCore_ArrayList(context);

				// The list holds far more than street lines: business and old mailing fields,
				// district codes, precinct, FIPS, latitude and longitude. Any one of them being
				// present triggers processing. Entries are only null-tested, so their order does
				// not affect the result.
				arr.Add(this.sqlvoterimport.DNU_BusCity);
				arr.Add(this.sqlvoterimport.DNU_BusState);
				arr.Add(this.sqlvoterimport.DNU_BusStreet);
				arr.Add(this.sqlvoterimport.DNU_BusStreet2);
				arr.Add(this.sqlvoterimport.DNU_BusStreet3);
				arr.Add(this.sqlvoterimport.DNU_BusZipCode);
				arr.Add(this.sqlvoterimport.DNU_oldMail_City);
				arr.Add(this.sqlvoterimport.DNU_oldMail_State);
				arr.Add(this.sqlvoterimport.DNU_oldMail_Street);
				arr.Add(this.sqlvoterimport.DNU_oldMail_Street2);
				arr.Add(this.sqlvoterimport.DNU_oldMail_Street3);
				arr.Add(this.sqlvoterimport.DNU_oldMail_Zip4);
				arr.Add(this.sqlvoterimport.DNU_oldMail_ZipCode);
				arr.Add(this.sqlvoterimport.NA_Address);
				arr.Add(this.sqlvoterimport.NA_Address2);
				arr.Add(this.sqlvoterimport.NA_Address3);
				arr.Add(this.sqlvoterimport.NA_AddressNonStandard);
				arr.Add(this.sqlvoterimport.NA_AddressTypeString);
				arr.Add(this.sqlvoterimport.NA_AptBuilder1);
				arr.Add(this.sqlvoterimport.NA_AptBuilder2);
				arr.Add(this.sqlvoterimport.NA_City);
				arr.Add(this.sqlvoterimport.NA_CityStateZip);
				arr.Add(this.sqlvoterimport.NA_HouseNumBuilder1);
				arr.Add(this.sqlvoterimport.NA_HouseNumBuilder2);
				arr.Add(this.sqlvoterimport.NA_HouseNumBuilder3);
				arr.Add(this.sqlvoterimport.NA_State);
				arr.Add(this.sqlvoterimport.NA_StreetBuilder1);
				arr.Add(this.sqlvoterimport.NA_StreetBuilder2);
				arr.Add(this.sqlvoterimport.NA_StreetBuilder3);
				arr.Add(this.sqlvoterimport.NA_StreetBuilder4);
				arr.Add(this.sqlvoterimport.NA_StreetName);
				arr.Add(this.sqlvoterimport.NA_StreetNumber);
				arr.Add(this.sqlvoterimport.NA_ZipCode);
				arr.Add(this.sqlvoterimport.NA_ZipCodePlus4);
				arr.Add(this.sqlvoterimport.NA2_AddressTypeString);
				arr.Add(this.sqlvoterimport.NA2_Country_oldMail);
				arr.Add(this.sqlvoterimport.NA2_oldAptBuilder1);
				arr.Add(this.sqlvoterimport.NA2_oldAptBuilder2);
				arr.Add(this.sqlvoterimport.NA2_OldCity);
				arr.Add(this.sqlvoterimport.NA2_oldCityStateZip);
				arr.Add(this.sqlvoterimport.NA2_oldCounty);
				arr.Add(this.sqlvoterimport.NA2_oldCountyCode);
				arr.Add(this.sqlvoterimport.NA2_oldHouseNumBuilder1);
				arr.Add(this.sqlvoterimport.NA2_oldHouseNumBuilder2);
				arr.Add(this.sqlvoterimport.NA2_oldHouseNumBuilder3);
				arr.Add(this.sqlvoterimport.NA2_OldState);
				arr.Add(this.sqlvoterimport.NA2_oldStreet);
				arr.Add(this.sqlvoterimport.NA2_oldStreet2);
				arr.Add(this.sqlvoterimport.NA2_oldStreet3);
				arr.Add(this.sqlvoterimport.NA2_oldStreetBuilder1);
				arr.Add(this.sqlvoterimport.NA2_oldStreetBuilder2);
				arr.Add(this.sqlvoterimport.NA2_oldStreetBuilder3);
				arr.Add(this.sqlvoterimport.NA2_oldStreetBuilder4);
				arr.Add(this.sqlvoterimport.NA2_OldZip4);
				arr.Add(this.sqlvoterimport.NA2_OldZipCode);
				arr.Add(this.sqlvoterimport.DNU_CarrierRouteId);
				arr.Add(this.sqlvoterimport.NA_CART_oldMail);
				arr.Add(this.sqlvoterimport.NA_CD);
				arr.Add(this.sqlvoterimport.NA_CityCouncilDistrict);
				arr.Add(this.sqlvoterimport.NA_COA_oldMail);
				arr.Add(this.sqlvoterimport.NA_Commissioner_PoliceJuryDistrict);
				arr.Add(this.sqlvoterimport.NA_County);
				arr.Add(this.sqlvoterimport.NA_CountyCode);
				arr.Add(this.sqlvoterimport.NA_DPT_oldMail);
				arr.Add(this.sqlvoterimport.NA_DSF_oldMail);
				arr.Add(this.sqlvoterimport.NA_FIPS);
				arr.Add(this.sqlvoterimport.NA_Hospital);
				arr.Add(this.sqlvoterimport.NA_Judicial_AppealsCourtDistrict);
				arr.Add(this.sqlvoterimport.NA_Judicial_DistrictCourtDistrict);
				arr.Add(this.sqlvoterimport.NA_Judicial_JusticeofPeaceDistrict);
				arr.Add(this.sqlvoterimport.NA_Judicial_SupremeCourtDistrict);
				arr.Add(this.sqlvoterimport.NA_Latitude);
				arr.Add(this.sqlvoterimport.NA_Longitude);
				arr.Add(this.sqlvoterimport.NA_LD);
				arr.Add(this.sqlvoterimport.NA_LOO_oldMail);
				arr.Add(this.sqlvoterimport.NA_LOT_oldMail);
				arr.Add(this.sqlvoterimport.NA_MCDName);
				arr.Add(this.sqlvoterimport.NA_MCDstatecode);
				arr.Add(this.sqlvoterimport.NA_Park);
				arr.Add(this.sqlvoterimport.NA_PrecinctCode);
				arr.Add(this.sqlvoterimport.NA_PrecinctName);
				arr.Add(this.sqlvoterimport.NA_PublicServiceComm);
				arr.Add(this.sqlvoterimport.NA_SchoolDistrict);
				arr.Add(this.sqlvoterimport.NA_SchoolSubDistrict);
				arr.Add(this.sqlvoterimport.NA_SD);
				arr.Add(this.sqlvoterimport.NA_SoilWater);
				arr.Add(this.sqlvoterimport.NA_StateBoard_BESE);
				arr.Add(this.sqlvoterimport.NA_VoterWardCode);
				arr.Add(this.sqlvoterimport.NA2_CART_oldMail);
				arr.Add(this.sqlvoterimport.NA2_COA_oldMail);
				arr.Add(this.sqlvoterimport.NA2_DPT_oldMail);
				arr.Add(this.sqlvoterimport.NA2_DSF_oldMail);
				arr.Add(this.sqlvoterimport.NA2_FIPS);
				arr.Add(this.sqlvoterimport.NA2_LOO_oldMail);
				arr.Add(this.sqlvoterimport.NA2_LOT_oldMail);
				arr.Add(this.sqlvoterimport.VoterDistrict);

				// Stops at the first non-null entry. If only NA_County is present, the loop
				// reaches that entry, sets the flag true and returns.
				for (int intAddress = 0; intAddress < arr.Count; intAddress++)
				{
					// This is a reference null test, so a field object that exists but holds empty
					// text still counts as present.
					if (arr[intAddress] != null)
					{
						FlgAddressProcessingRequired = true;
						return;
					}
				}
				// Reached only when every entry is null, so a record with no address data clears
				// any earlier true value.
				FlgAddressProcessingRequired = false;
			}
		}

		/// <summary>
		/// Developers never see the dialog, and the registry is not touched for them.
		/// </summary>
		protected void ShowWirelessWarning()
		{
			ExtCore_SqlConn sqlconn = null;
			if (!context.global.Developer)
			{
				bool flgDoNotShowAgain;


				// LaunchAsModalDialog blocks until the user closes the dialog, so the checkbox is
				// read only after that.
				TrlDesk_Compact_Import_WirelessWarning tUp = new TrlDesk_Compact_Import_WirelessWarning(context, null);
				tUp.LaunchAsModalDialog();
				try
				{
					// The choice is read inside try so that FreeResources in finally releases the
					// dialog even if the read throws.
					flgDoNotShowAgain = tUp.GetDoNotShowAgain();
				}
				finally
				{
					tUp.FreeResources();
				}

				// Set Global Registry
				context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, "Set Registry for Show Wireless Warning - Show " + context.global.VoterTitlePlural);
				// The value is stored per logon user under the Import_WirelessWarningOptOut key,
				// whether the box was ticked or not.
				context.global.SetRegistryBool(sqlconn, context.global.LogonUserIdFromVoterTable, (int)TrlCore_Enum_Key.Import_WirelessWarningOptOut, 0, flgDoNotShowAgain);
				context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);

				// The registry is reloaded after the commit so that settings held in context
				// reflect the value just saved.
				TrlCore.TrlCore_Global_Registry.GetRegistry(context);

			}
		}
		public override void VerifyParameters()
		{
		}

		/// <summary>
		/// The row is inserted on the caller's connection, so it becomes part of whatever
		/// transaction the caller has open on sqlconn.
		/// </summary>
		public void WriteLog(ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log(context, true);
			// SqlInitialize runs before any column is assigned, so the values set below are not
			// overwritten by it.
			sqllog.SqlInitialize();
			sqllog.DateTimeCreated.Data = DateTime.Now;
			// The owner is the voter's ContactId paired with the voter class id, so sqlvoter must
			// already hold the saved contact.
			sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
			sqllog.OwnerType.Data = sqlvoter.GetClassId();
			// StrLogLine must be built by the caller before this runs; it becomes the full log
			// text.
			sqllog.Content.Text = StrLogLine;
			sqllog.LogTypeId.Data = (int)ExtCore_Enum_LogType.UpdateVoter;
			// The creator is the logged-on user's id taken from the voter table, the same id the
			// registry write uses.
			sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
			sqllog.SqlInsert(sqlconn);
		}

	}
}
