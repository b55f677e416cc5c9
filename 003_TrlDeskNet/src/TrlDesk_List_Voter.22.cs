/*
 * Builds the voter list's grid columns and the SQL column list that feeds them, each in a variant
 * chosen by the running context. The SetHeading methods add visible grid columns, and the
 * SetSqlSelect methods pick the columns the query returns; each heading reads fields that its
 * matching select variant requests. SetSqlSelect is the entry point: dashboard hosting takes a
 * short fixed list, and otherwise Format picks the basic list, which adds shared structure columns
 * and then one mode-specific group. The UseDefaultDisplayAddress flag switches both sides together
 * between the default-display address and the home address, so heading and select must stay in
 * step when either is edited.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        #region Business

        /// <summary>
        /// Adds the campaign-mode columns in display order: linked name columns, an address block,
        /// birth date and gender, district columns, the registration id and, for a license database
        /// only, organization columns. Every field shown here is requested by
        /// SetSqlSelect_Basic_Campaign.
        /// </summary>
        public void SetHeading_Basic_Campaign()
        {
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqlvoter.MiddleName, "MI", 25);
            // Freeze runs once the three linked name columns exist; moving the call changes which
            // columns have already been created when it runs.
            DataGridUnit.Freeze();

            // The same flag is tested again below for the district columns, so both address blocks
            // read the same address source as the selected data.
            if (UseDefaultDisplayAddress)
            {
                // The address type is drawn as an image column using the image set held on the
                // field, whereas the Mark and NonProfit headings show it as text through a
                // translate handler.
                CreateImageColumn(sqlvoter.DefaultDisplayAddressType, "Address Type", 55, (System.Drawing.Image[])sqlvoter.DefaultDisplayAddressType.Images);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street, "Street", 120);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street2, "Street 2", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
                // State and zip headers come from the context's global labels rather than fixed
                // text, unlike the street and city headers beside them.
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.State, context.globalLabel.General_State.Label, 35);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }
            else
            {
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street, "Home Address", 120);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street2, "Home Address Line 2", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 30);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }

            // Birth date and gender sit between the address block and the district block,
            // whichever address source is in use.
            CreateTextBoxColumn_Date(sqlvoter.BirthDate, "Birth Date");
            CreateTextBoxColumn(sqlvoter.Sex, "Gen- der", 35);

            // County and district columns follow the same address source chosen for the street
            // block above.
            if (UseDefaultDisplayAddress)
            {
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.County, context.globalLabel.Address_County.Label, 50);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.CD, context.globalLabel.Address_CD.Label, 30);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.SD, context.globalLabel.Address_SD.Label, 30);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.LD, context.globalLabel.Address_LD.Label, 40);
            }
            else
            {
                CreateTextBoxColumn(sqlvoter.sqladdressHome.County, context.globalLabel.Address_County.Label, 50);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.CD, context.globalLabel.Address_CD.Label, 30);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.SD, context.globalLabel.Address_SD.Label, 30);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.LD, context.globalLabel.Address_LD.Label, 40);
            }

            // VoterNumber is shown here under the "Reg Id" header; the Mark heading shows the same
            // field as "SOS".
            CreateTextBoxColumn(sqlvoter.VoterNumber, "Reg Id", 60);

            // The database name is lowered before comparing, so "License" or "LICENSE" also match;
            // the select method repeats this test so the org fields are only shown when they were
            // also selected.
            if (sqlvoter.sqldatabase.DatabaseNameProperty.ToLower() == "license")
            {
                // The organization id link opens the org record through OpenExisting_Org with no
                // extra argument, at a width of only 5.
                CreateLinkColumn(sqlvoter.sqlorg.OrgId, "Organization ID", 5, sqlvoter.OpenExisting_Org, null);
                CreateTextBoxColumn_Date(sqlvoter.sqlorg.DateLicenseStart, "License Start Date");
                CreateTextBoxColumn_Date(sqlvoter.sqlorg.DateDatabaseEnd, "License End Date");
                // Unlike the other link columns, this one passes OrgId as an extra argument to its
                // open handler alongside the FEC number field.
                CreateLinkColumn(sqlvoter.sqlorg.FECNumber, "FEC Number", 80, sqlvoter.sqlorg.OpenExisting_FecNumber, sqlvoter.sqlorg.OrgId);
            }
        }

        /// <summary>
        /// Heading for the "Internal/Mark" user, matched to SetSqlSelect_Basic_Mark; it adds a
        /// Title link before the names and contact columns after the address.
        /// </summary>
        public void SetHeading_Basic_Mark()
        {
            CreateLinkColumn(sqlvoter.Title, "Title", 32);
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqlvoter.MiddleName, "MI", 23);
            DataGridUnit.Freeze();

            if (UseDefaultDisplayAddress)
            {
                // The address type is a plain text column whose integer value is translated by the
                // handler registered right after it.
                CreateTextBoxColumn(sqlvoter.DefaultDisplayAddressType, "Address Type", 60);
                DataGridUnit.RegisterTranslateIntegerHandler(TrlCore_SqlTable_Voter.TranslateDefaultDisplayAddressType);

                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street, "Address", 120);
                // Street2 gets a width of 1 here in both address branches, against 80 in the other
                // headings.
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street2, "Address Line 2", 1);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.State, context.globalLabel.General_State.Label, 35);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }
            else
            {
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street, "Home Address", 120);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street2, "Home Address Line 2", 1);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 35);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }

            CreateTextBoxColumn(sqlvoter.PhoneHome, "Home Phone", 85);
            CreateTextBoxColumn(sqlvoter.EmailAddress, "Email", 150);

            // Even under this user the tail of the grid depends on the application mode: NonProfit
            // adds business and cell phones and the alternate email, and any other mode shows
            // VoterNumber as "SOS"; SetSqlSelect_Basic_Mark selects all four fields, so either
            // branch has its data.
            if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit)
            {
                CreateTextBoxColumn(sqlvoter.PhoneBus, "Bus Phone", 85);
                CreateTextBoxColumn(sqlvoter.PhoneCell, "Cell Phone", 85);
                CreateTextBoxColumn(sqlvoter.AltEmailAddress, "AltEmail", 125);
            }
            else
                CreateTextBoxColumn(sqlvoter.VoterNumber, "SOS", 100);
        }

        /// <summary>
        /// NonProfit heading, matched to SetSqlSelect_Basic_NonProfit; Title is plain text here but
        /// a link in the Mark heading.
        /// </summary>
        public void SetHeading_Basic_NonProfit()
        {
            CreateTextBoxColumn(sqlvoter.Title, "Title", 32);
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqlvoter.MiddleName, "MI", 25);
            DataGridUnit.Freeze();

            if (UseDefaultDisplayAddress)
            {
                CreateTextBoxColumn(sqlvoter.DefaultDisplayAddressType, "Address Type", 60);
                DataGridUnit.RegisterTranslateIntegerHandler(TrlCore_SqlTable_Voter.TranslateDefaultDisplayAddressType);

                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street, "Street", 120);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.Street2, "Street 2", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.State, context.globalLabel.General_State.Label, 35);
                CreateTextBoxColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }
            else
            {
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street, "Home Address", 120);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.Street2, "Home Address Line 2", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 80);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 35);
                CreateTextBoxColumn(sqlvoter.sqladdressHome.ZipCode, context.globalLabel.General_Zip.Label, 70);
            }

            CreateTextBoxColumn(sqlvoter.PhoneHome, "Home Phone", 85);
            CreateTextBoxColumn(sqlvoter.PhoneBus, "Bus Phone", 85);
            CreateTextBoxColumn(sqlvoter.PhoneCell, "Cell Phone", 85);
            CreateTextBoxColumn(sqlvoter.EmailAddress, "Email", 180);
            // The employer header text comes from global labels; Employer is selected in the
            // NonProfit select variant.
            CreateTextBoxColumn(sqlvoter.Employer, context.globalLabel.Voter_Employer.Label, 160);
        }

        #endregion

        /// <summary>
        /// Dashboard heading, paired with SetSqlSelect_Dashboard, which selects exactly the
        /// include, id, name and home city, state and zip fields used here.
        /// </summary>
        public void SetHeading_Dashboard()
        {
            // The include column comes first, ahead of the id and name links.
            CreateIncludeColumn();
            CreateLinkColumn(sqlvoter.ContactId, "ID", 60);
            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqlvoter.MiddleName, "MI", 19);
            // This heading uses FreezeColumn after the name links instead of DataGridUnit.Freeze
            // as the basic headings do.
            FreezeColumn();
            CreateTextBoxColumn(sqlvoter.sqladdressHome.City, "City", 75);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.State, context.globalLabel.General_State.Label, 50);
            CreateTextBoxColumn(sqlvoter.sqladdressHome.ZipCode, context.globalLabel.General_Zip.Label, 75);
        }

        #region Janus - Select Columns

        /// <summary>
        /// Chooses the query column list: dashboard hosting wins over Format, and otherwise only
        /// Format 1 is handled.
        /// </summary>
        public override void SetSqlSelect()
        {
            // Look to bypass column selection
            if (DashboardHosting)
            {
                // SetSqlSelect_Dashboard does not clear on its own, so the clear here keeps
                // earlier selections out of the dashboard query.
                SelectClear();
                SetSqlSelect_Dashboard();
                return;
            }

            // Format 1 returns after building the basic list; any other Format value falls through
            // to the throw below.
            switch (Format)
            {
                case 1: SetSqlSelect_Basic(); return;
            }

            // Reached for every Format other than 1 when not dashboard hosted, so adding a new
            // format needs its own case above.
            throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_Voter.CS", "SetSqlSelect", 15386);
        }

        /// <summary>
        /// Clears the selection, adds the structure columns, then appends one mode group. The user
        /// "Internal/Mark" is checked first and overrides the mode; CampaignManager or
        /// CampaignStateParty take the campaign group; NonProfit or NonProfitBooster take the
        /// nonprofit group. Any other mode gets only the structure columns.
        /// </summary>
        public void SetSqlSelect_Basic()
        {
            // The mode-specific methods below only append, so this clear is what keeps a repeated
            // call from adding columns twice.
            SelectClear();

            //  Structure
            SelectColumn(sqlvoter.Include);
            // Id, update and delete fields are requested in every basic variant, whatever grid
            // columns are shown.
            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlvoter.UpdateDate);
            SelectColumn(sqlvoter.UpdateContactId);
            SelectColumn(sqlvoter.DeleteDate);

            // IncludeFlag is selected only when the include feature is active and the voter table
            // belongs to the primary database; otherwise the column is left out of the query.
            if (context.global.ActivateIncludeFeature)
            {
                // This compares database objects by reference against the primary database held in
                // global context.
                if (sqlvoter.sqldatabase == context.global.sqldatabasePrimary)
                {
                    // The "000000000" placeholder in the derivation text is replaced with the
                    // active profile voter id, and the result is stored back onto the field; once
                    // replaced, the placeholder is no longer present for later calls.
                    sqlvoter.IncludeFlag.Derivation = sqlvoter.IncludeFlag.Derivation.Replace("000000000", context.global.ActiveProfileVoterId.ToString());
                    SelectColumn(sqlvoter.IncludeFlag);
                }
            }

            // Select columns by application mode
            if (context.global.User == "Internal/Mark") SetSqlSelect_Basic_Mark();
            else if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.CampaignManager || context.global.ApplMode == (int)TrlCore.TrlCore_Enum.ApplMode.CampaignStateParty) SetSqlSelect_Basic_Campaign();
            else if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit || context.global.ApplMode == (int)TrlCore.TrlCore_Enum.ApplMode.NonProfitBooster) SetSqlSelect_Basic_NonProfit();
        }

        /// <summary>
        /// Campaign group, appended after the structure columns; it covers every field that
        /// SetHeading_Basic_Campaign shows, plus Suffix and the home and household ids.
        /// </summary>
        public void SetSqlSelect_Basic_Campaign()
        {
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.Suffix);
            SelectColumn(sqlvoter.BirthDate);
            SelectColumn(sqlvoter.VoterNumber);
            SelectColumn(sqlvoter.Sex);
            // AddressMainHomeId and HouseholdId are requested in each basic group though no
            // heading here shows them.
            SelectColumn(sqlvoter.AddressMainHomeId);
            SelectColumn(sqlvoter.HouseholdId);

            // With the default-display flag set, both address sources are selected, the
            // default-display one with its type and the home one in full, although the heading
            // shows only the default-display block.
            if (UseDefaultDisplayAddress)
            {
                SelectColumn(sqlvoter.DefaultDisplayAddressType);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.County);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.CD);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.SD);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.LD);

                // Home address and districts are fetched in both branches; only the
                // default-display fields depend on the flag.
                SelectColumn(sqlvoter.sqladdressHome.Street);
                SelectColumn(sqlvoter.sqladdressHome.Street2);
                SelectColumn(sqlvoter.sqladdressHome.City);
                SelectColumn(sqlvoter.sqladdressHome.State);
                SelectColumn(sqlvoter.sqladdressHome.ZipCode);
                SelectColumn(sqlvoter.sqladdressHome.County);
                SelectColumn(sqlvoter.sqladdressHome.CD);
                SelectColumn(sqlvoter.sqladdressHome.SD);
                SelectColumn(sqlvoter.sqladdressHome.LD);
            }
            else
            {
                SelectColumn(sqlvoter.sqladdressHome.Street);
                SelectColumn(sqlvoter.sqladdressHome.Street2);
                SelectColumn(sqlvoter.sqladdressHome.City);
                SelectColumn(sqlvoter.sqladdressHome.State);
                SelectColumn(sqlvoter.sqladdressHome.ZipCode);
                SelectColumn(sqlvoter.sqladdressHome.County);
                SelectColumn(sqlvoter.sqladdressHome.CD);
                SelectColumn(sqlvoter.sqladdressHome.SD);
                SelectColumn(sqlvoter.sqladdressHome.LD);
            }


            // Same case-insensitive "license" test as in the campaign heading; the org fields
            // selected here are a superset of the four that heading shows.
            if (sqlvoter.sqldatabase.DatabaseNameProperty.ToLower() == "license")
            {
                SelectColumn(sqlvoter.sqlorg.OrgId);
                SelectColumn(sqlvoter.sqlorg.OrgTypeId);
                SelectColumn(sqlvoter.sqlorg.DatabaseId);
                SelectColumn(sqlvoter.sqlorg.DateOrganized);
                SelectColumn(sqlvoter.sqlorg.DateLicenseStart);
                SelectColumn(sqlvoter.sqlorg.DateLicenseEnd);
                SelectColumn(sqlvoter.sqlorg.DateDatabaseEnd);
                SelectColumn(sqlvoter.sqlorg.FECNumber);
                SelectColumn(sqlvoter.sqlorg.CandidateFECNumber);
                SelectColumn(sqlvoter.sqlorg.CandidateOffice);
                SelectColumn(sqlvoter.sqlorg.ConnectedOrgName);
                SelectColumn(sqlvoter.sqlorg.Contact);
                SelectColumn(sqlvoter.sqlorg.FECDesignation);
                SelectColumn(sqlvoter.sqlorg.FECTypeDesignation);
                SelectColumn(sqlvoter.sqlorg.FileFrequency);
                SelectColumn(sqlvoter.sqlorg.sqlfilingstatus.Description);
            }
        }

        /// <summary>
        /// Group for the "Internal/Mark" user; it covers the Mark heading in both of its mode
        /// branches by selecting the business and cell phones, the alternate email and VoterNumber
        /// together.
        /// </summary>
        public void SetSqlSelect_Basic_Mark()
        {
            SelectColumn(sqlvoter.Title);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.Suffix);
            SelectColumn(sqlvoter.Employer);
            SelectColumn(sqlvoter.PhoneHome);
            SelectColumn(sqlvoter.PhoneBus);
            SelectColumn(sqlvoter.PhoneCell);
            SelectColumn(sqlvoter.EmailAddress);
            SelectColumn(sqlvoter.AltEmailAddress);
            SelectColumn(sqlvoter.BirthDate);
            SelectColumn(sqlvoter.Sex);
            SelectColumn(sqlvoter.AddressMainHomeId);
            SelectColumn(sqlvoter.HouseholdId);
            SelectColumn(sqlvoter.VoterNumber);

            // Unlike the campaign and nonprofit groups, only one address source is selected here,
            // matching the one block the Mark heading shows.
            if (UseDefaultDisplayAddress)
            {
                SelectColumn(sqlvoter.DefaultDisplayAddressType);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);
            }
            else
            {
                SelectColumn(sqlvoter.sqladdressHome.Street);
                SelectColumn(sqlvoter.sqladdressHome.Street2);
                SelectColumn(sqlvoter.sqladdressHome.City);
                SelectColumn(sqlvoter.sqladdressHome.State);
                SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            }

            // ContributorTypeId is requested last and is not shown by the Mark heading.
            SelectColumn(sqlvoter.ContributorTypeId);
        }

        /// <summary>
        /// NonProfit group; unlike the Mark group it omits AltEmailAddress and VoterNumber, which
        /// the NonProfit heading does not show.
        /// </summary>
        public void SetSqlSelect_Basic_NonProfit()
        {
            SelectColumn(sqlvoter.Title);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.Suffix);
            SelectColumn(sqlvoter.Employer);
            SelectColumn(sqlvoter.PhoneHome);
            SelectColumn(sqlvoter.PhoneBus);
            SelectColumn(sqlvoter.PhoneCell);
            SelectColumn(sqlvoter.EmailAddress);
            SelectColumn(sqlvoter.BirthDate);
            SelectColumn(sqlvoter.Sex);
            SelectColumn(sqlvoter.AddressMainHomeId);
            SelectColumn(sqlvoter.HouseholdId);

            // With the default-display flag set, the home address is still fetched alongside the
            // default-display address and its type.
            if (UseDefaultDisplayAddress)
            {
                SelectColumn(sqlvoter.DefaultDisplayAddressType);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.Street2);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.City);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.State);
                SelectColumn(sqlvoter.sqladdressDefaultDisplay.ZipCode);

                SelectColumn(sqlvoter.sqladdressHome.Street);
                SelectColumn(sqlvoter.sqladdressHome.Street2);
                SelectColumn(sqlvoter.sqladdressHome.City);
                SelectColumn(sqlvoter.sqladdressHome.State);
                SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            }
            else
            {
                SelectColumn(sqlvoter.sqladdressHome.Street);
                SelectColumn(sqlvoter.sqladdressHome.Street2);
                SelectColumn(sqlvoter.sqladdressHome.City);
                SelectColumn(sqlvoter.sqladdressHome.State);
                SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            }

            // ContributionTotal is selected only in this group and no heading here shows it.
            SelectColumn(sqlvoter.ContributionTotal);
            SelectColumn(sqlvoter.ContributorTypeId);
        }

        /// <summary>
        /// Appends the short dashboard list and relies on the caller, SetSqlSelect, having cleared
        /// the selection first.
        /// </summary>
        public void SetSqlSelect_Dashboard()
        {
            //  Structure
            SelectColumn(sqlvoter.Include);
            // The include field and the home city, state and zip are the ones the dashboard
            // heading needs for its include column and address columns.
            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            SelectColumn(sqlvoter.sqladdressHome.City);
            SelectColumn(sqlvoter.sqladdressHome.State);
            SelectColumn(sqlvoter.sqladdressHome.ZipCode);
        }

        #endregion
    }
}
