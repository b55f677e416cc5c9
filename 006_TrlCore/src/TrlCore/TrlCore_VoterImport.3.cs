/*
 * Cleans up one imported voter record held in importrecord: it builds a second address out of
 * split street, house-number and apartment columns, splits a combined city/state/zip line, joins
 * zip and zip+4, splits combined name columns into their parts, and joins phone pieces before
 * passing them to the phone helpers. Fix_Find_Strings then strips characters outside ISO 8859-1
 * from every mapped string column that has text. Attribute builders pile up in
 * listAttributeBuilders, and GetLastAttributeBuilder creates one when the list is empty.
 * GetTheTwoUpdateTables builds a voter-address query joined to the address table and loads the
 * existing rows for the voter in sqlvoter.
 */
using ExtCore;
using System;

namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        #region Methods

        /// <summary>
        /// Works only on the NA2_ fields and writes its results back into them, so a later section
        /// sees what an earlier one wrote: for example, the City built from the city/state/zip line
        /// is trimmed and capitalised again at the end if City is mapped.
        /// </summary>
        public void Fix_Find_Address_2nd()
        {
            #region Find Street in Pieces

            // The street is rebuilt only when the first street builder is mapped. Builder 2 is
            // wrapped in spaces and builder 3 gets a trailing space, so "Oak", "Ln", "", "" gives
            // "Oak Ln " before the house number is added.
            if (importrecord.NA2_StreetBuilder1.MappedForImport)
            {
                string streetall = "";
                streetall += importrecord.NA2_StreetBuilder1.Text;
                if (importrecord.NA2_StreetBuilder2.MappedForImport)
                {
                    streetall += (" " + importrecord.NA2_StreetBuilder2.Text + " ");
                }
                if (importrecord.NA2_StreetBuilder3.MappedForImport)
                {
                    streetall += (importrecord.NA2_StreetBuilder3.Text + " ");
                }
                if (importrecord.NA2_StreetBuilder4.MappedForImport)
                {
                    streetall += (importrecord.NA2_StreetBuilder4.Text);
                }

                string housenumall = "";

                // House-number pieces are read only if the first one is mapped, and empty pieces
                // are skipped. Non-empty pieces are joined with single spaces, so "12" and "B"
                // give "12 B".
                if (importrecord.NA2_HouseNumBuilder1.MappedForImport)
                {
                    if (importrecord.NA2_HouseNumBuilder1.Text != "")
                    {
                        housenumall += importrecord.NA2_HouseNumBuilder1.Text;
                    }

                    if (importrecord.NA2_HouseNumBuilder2.MappedForImport && importrecord.NA2_HouseNumBuilder2.Text != "")
                    {
                        housenumall += " " + importrecord.NA2_HouseNumBuilder2.Text;
                    }

                    if (importrecord.NA2_HouseNumBuilder3.MappedForImport && importrecord.NA2_HouseNumBuilder3.Text != "")
                    {
                        housenumall += (" " + importrecord.NA2_HouseNumBuilder3.Text);
                    }
                }

                // The house number goes in front with a space. With the example above this gives
                // "12 B Oak Ln ", and Trim then removes the trailing space. An empty house number
                // leaves a leading space, and Trim takes that off too.
                importrecord.NA2_Street.AssignImportData(housenumall + " " + streetall);
                importrecord.NA2_Street.Trim();
            }

            #endregion Find Street in Pieces

            #region Find Street1 in Pieces
            // The apartment line goes to Street2 only when the first apartment builder is mapped.
            // Non-empty pieces are joined with a space. No trim is done here, but Street2 gets
            // TrimAndSetFirstLetterToUpper in the last section if it is mapped.
            if (importrecord.NA2_AptBuilder1.MappedForImport)
            {
                string aptall = "";
                if (importrecord.NA2_AptBuilder1.Text != "")
                {
                    aptall += importrecord.NA2_AptBuilder1.Text;
                }
                if (importrecord.NA2_AptBuilder2.MappedForImport && importrecord.NA2_AptBuilder2.Text != "")
                {
                    aptall += (" " + importrecord.NA2_AptBuilder2.Text);
                }

                importrecord.NA2_Street2.AssignImportData(aptall);
            }
            #endregion

            #region Find CityStateZip

            // A blank combined line is skipped entirely, so City, State and ZipCode keep whatever
            // they were mapped to directly.
            if (importrecord.NA2_CityStateZip.MappedForImport && importrecord.NA2_CityStateZip.Text.Trim() != "")
            {
                string mailcity = "";
                string mailstate = "";
                string mailzip = "";

                ExtCore_Util.ExtractCityStateZip(context, importrecord.NA2_CityStateZip.Text,
                    ref mailcity, ref mailstate, ref mailzip);

                // A state longer than 2 characters or a zip longer than 10 means the split did not
                // give a usable state and zip. In that case the parsed parts are not written to
                // State and ZipCode.
                if ((mailstate.Length > 2) || (mailzip.Length > 10))
                {
                    // A source line over 50 characters is spread out: the city part goes into
                    // Street3, and state plus zip go into City. This happens only when Street3 is
                    // unmapped (which also sets MailAddress3Created) or is mapped but blank.
                    if (importrecord.NA2_CityStateZip.Text.Length > 50)
                    {
                        if (importrecord.NA2_Street3.NotMappedForImport)
                        {
                            MailAddress3Created = true;
                            importrecord.NA2_Street3.AssignImportData(mailcity);
                            importrecord.NA2_City.AssignImportData(mailstate + " " + mailzip);
                            importrecord.NA2_City.Trim();
                        }
                        else
                        {
                            if (importrecord.NA2_Street3.Text.Trim() == "")
                            {
                                importrecord.NA2_Street3.AssignImportData(mailcity);
                                importrecord.NA2_City.AssignImportData(mailstate + " " + mailzip);
                                importrecord.NA2_City.Trim();
                            }
                            else
                            {
                                // If Street3 already holds text, nothing is overwritten. The
                                // combined field is added to the record's log list instead.
                                importrecord.LogArray.Instances.Add(importrecord.NA2_CityStateZip);
                            }
                        }
                    }
                    else
                    {
                        // A line of 50 characters or fewer that could not be split goes unchanged
                        // into City.
                        importrecord.NA2_City.AssignImportData(importrecord.NA2_CityStateZip.Text);
                    }
                }
                else
                {
                    // A clean split: the city is capitalised with SetFirstLetterToUpper, the state
                    // is fully upper-cased, and the zip goes through SetFirstLetterToUpper as
                    // well.
                    importrecord.NA2_City.AssignImportData(ExtCore_Util.SetFirstLetterToUpper(context, mailcity));
                    importrecord.NA2_State.AssignImportData(mailstate.ToUpper());
                    importrecord.NA2_ZipCode.AssignImportData(ExtCore_Util.SetFirstLetterToUpper(context, mailzip));
                }
            }
            #endregion

            #region Check Zip and Zip4, trim and get together

            // Hyphens are taken out of both zip fields first, so a zip already written as
            // "12345-6789" cannot end up with a second hyphen when Zip4 is added.
            if (importrecord.NA2_Zip4.MappedForImport)
            {
                importrecord.NA2_ZipCode.Replace("-", "");
                importrecord.NA2_Zip4.Replace("-", "");

                if (importrecord.NA2_Zip4.Text.Trim() != "")
                {
                    // A Zip4 that converts to 0 is left out, and ZipCode then keeps its
                    // de-hyphenated text.
                    Int32 mailzip4 = ExtCore_Convert.ToInt32(context, importrecord.NA2_Zip4.Text);
                    if (mailzip4 != 0)
                    {
                        // A short Zip4 is padded to four digits with leading zeros: "45" becomes
                        // 45 and then "0045".
                        if (importrecord.NA2_Zip4.Text.Length < 4)
                        {
                            mailzip4 = ExtCore_Convert.ToInt32(context, importrecord.NA2_Zip4.Text);
                            importrecord.NA2_Zip4.Text = mailzip4.ToString("0000");
                        }

                        // ZipCode gets "-" and the Zip4 text only if ZipCode itself is mapped.
                        // Otherwise its current text is passed through Assign_Trim_Truncate
                        // unchanged. With "12345" and "45" the result is "12345-0045".
                        string mailzip = importrecord.NA2_ZipCode.Text;
                        if (importrecord.NA2_ZipCode.MappedForImport)
                        {
                            mailzip = importrecord.NA2_ZipCode.Text + "-" + importrecord.NA2_Zip4.Text.Trim();
                        }

                        importrecord.NA2_ZipCode.Assign_Trim_Truncate(mailzip);
                    }
                }
            }
            #endregion

            #region Capitalize County, City, State and Street

            // Each field is changed only if it is mapped. State is fully upper-cased, while the
            // other fields are trimmed and get a leading capital.
            if (importrecord.NA2_CountyCode.MappedForImport)
            {
                importrecord.NA2_CountyCode.TrimAndSetFirstLetterToUpper();
            }

            if (importrecord.NA2_County.MappedForImport)
            {
                importrecord.NA2_County.TrimAndSetFirstLetterToUpper();
            }

            if (importrecord.NA2_City.MappedForImport)
            {
                importrecord.NA2_City.TrimAndSetFirstLetterToUpper();
            }

            if (importrecord.NA2_State.MappedForImport)
            {
                importrecord.NA2_State.ToUpper();
            }

            if (importrecord.NA2_Street.MappedForImport)
            {
                importrecord.NA2_Street.TrimAndSetFirstLetterToUpper();
            }

            if (importrecord.NA2_Street2.MappedForImport)
            {
                importrecord.NA2_Street2.TrimAndSetFirstLetterToUpper();
            }
            #endregion
        }

        /// <summary>
        /// The combined name columns are handled in a fixed order, and each one that is mapped
        /// overwrites the parts it produces. If FullName and NameLastFirstandMiddle are both
        /// mapped, the first, middle and last names come from the second, while Title and Suffix
        /// stay as FullName set them.
        /// </summary>
        public void Fix_Find_NamePersonal()
        {
            #region Process Last, First, Middle Name
            if (importrecord.FullName.MappedForImport)
            {
                string Title = "";
                string FirstName = "";
                string MiddleName = "";
                string LastName = "";
                string Suffix = "";

                // Here the splitter's result is not checked, so whatever it leaves in the five
                // locals, empty strings included, is assigned.
                ExtCore_Util.ExtractNameParts(context, importrecord.FullName.Text, ref Title, ref FirstName, ref MiddleName, ref LastName, ref Suffix);

                importrecord.Title.AssignImportData(Title);
                importrecord.FirstName.AssignImportData(FirstName);
                importrecord.MiddleName.AssignImportData(MiddleName);
                importrecord.LastName.AssignImportData(LastName);
                importrecord.Suffix.AssignImportData(Suffix);
            }

            if (importrecord.NameLastFirstandMiddle.MappedForImport)
            {
                string LastName = "";
                string FirstName = "";
                string MiddleName = "";

                ExtCore_Util.ExtractNameParts_LastFirstMiddle(context, importrecord.NameLastFirstandMiddle.Text, ref LastName, ref FirstName, ref MiddleName);

                importrecord.FirstName.AssignImportData(FirstName);
                importrecord.MiddleName.AssignImportData(MiddleName);
                importrecord.LastName.AssignImportData(LastName);
            }

            if (importrecord.NameLastFirstandMiddleSuffix.MappedForImport)
            {
                string LastName = "";
                string FirstName = "";
                string MiddleName = "";
                string Suffix = "";

                ExtCore_Util.ExtractNameParts_LastFirstMiddleSuffix(context, importrecord.NameLastFirstandMiddleSuffix.Text, ref LastName, ref FirstName, ref MiddleName, ref Suffix);

                importrecord.FirstName.AssignImportData(FirstName);
                importrecord.MiddleName.AssignImportData(MiddleName);
                importrecord.LastName.AssignImportData(LastName);
                importrecord.Suffix.AssignImportData(Suffix);
            }

            if (importrecord.NameFirstandMiddle.MappedForImport)
            {
                string FirstName = "";
                string MiddleName = "";

                // This splitter, the last-and-suffix one and the first-middle-nick one all return
                // a success flag. A false result throws ExtCore_Exception, which ends the method
                // before the later name columns and all phone processing.
                if (ExtCore_Util.ExtractNameParts_FirstMiddle(context, importrecord.NameFirstandMiddle.Text, ref FirstName, ref MiddleName) != true)
                {
                    throw new ExtCore_Exception("First Middle Name not found.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "Fix_Find_NamePersonal", 2750);
                }

                importrecord.FirstName.AssignImportData(FirstName);
                importrecord.MiddleName.AssignImportData(MiddleName);
            }

            if (importrecord.NameLastandSuffix.MappedForImport)
            {
                string LastName = "";
                string Suffix = "";

                if (ExtCore_Util.ExtractNameParts_LastSuffix(context, importrecord.NameLastandSuffix.Text, ref LastName, ref Suffix) != true)
                {
                    throw new ExtCore_Exception("Last Suffix Name not found.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "Fix_Find_NamePersonal", 2759);
                }

                importrecord.LastName.AssignImportData(LastName);
                importrecord.Suffix.AssignImportData(Suffix);
            }


            if (importrecord.NameFirstandMiddleandNick.MappedForImport)
            {
                string FirstName = "";
                string MiddleName = "";
                string NickName = "";

                if (ExtCore_Util.ExtractNameParts_FirstMiddleNick(context, importrecord.NameFirstandMiddleandNick.Text, ref FirstName, ref MiddleName, ref NickName) != true)
                {
                    throw new ExtCore_Exception("First Middle Name not found.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_VoterImport.CS", "Fix_Find_NamePersonal", 2768);
                }

                importrecord.FirstName.AssignImportData(FirstName);
                importrecord.MiddleName.AssignImportData(MiddleName);
                importrecord.NickName.AssignImportData(NickName);
            }
            #endregion

            #region Process Phones

            // Phone pieces are joined with no separator, so "555", "123", "4567" give
            // "5551234567". Only the first builder has to be mapped, and empty pieces are skipped.
            if (importrecord.PhoneBuilder1.MappedForImport)
            {
                string fullphone = "";

                if (importrecord.PhoneBuilder1.Text != "")
                {
                    fullphone += importrecord.PhoneBuilder1.Text;
                }

                if (importrecord.PhoneBuilder2.MappedForImport && importrecord.PhoneBuilder2.Text != "")
                {
                    fullphone += importrecord.PhoneBuilder2.Text;
                }

                if (importrecord.PhoneBuilder3.MappedForImport && importrecord.PhoneBuilder3.Text != "")
                {
                    fullphone += importrecord.PhoneBuilder3.Text;
                }

                // The home phone goes through GetStoredFromUnknownFormat, while the alternate and
                // business phones below go through GetFullFromBadPhone_USA.
                fullphone = ExtCore_Phone.GetStoredFromUnknownFormat(context, fullphone);

                importrecord.HomePhone.AssignImportData(fullphone);

            }

            // Same joining as the home phone, but the result is written to AltPhone.
            if (importrecord.AltPhoneBuilder1.MappedForImport)
            {
                string fullphone = "";

                if (importrecord.AltPhoneBuilder1.Text != "")
                {
                    fullphone += importrecord.AltPhoneBuilder1.Text;
                }

                if (importrecord.AltPhoneBuilder2.MappedForImport && importrecord.AltPhoneBuilder2.Text != "")
                {
                    fullphone += importrecord.AltPhoneBuilder2.Text;
                }

                if (importrecord.AltPhoneBuilder3.MappedForImport && importrecord.AltPhoneBuilder3.Text != "")
                {
                    fullphone += importrecord.AltPhoneBuilder3.Text;
                }

                fullphone = ExtCore_Phone.GetFullFromBadPhone_USA(context, fullphone);

                importrecord.AltPhone.AssignImportData(fullphone);
            }


            // Same joining again, with the result written to BusPhone.
            if (importrecord.BusPhoneBuilder1.MappedForImport)
            {
                string fullphone = "";

                if (importrecord.BusPhoneBuilder1.Text != "")
                {
                    fullphone += importrecord.BusPhoneBuilder1.Text;
                }

                if (importrecord.BusPhoneBuilder2.MappedForImport && importrecord.BusPhoneBuilder2.Text != "")
                {
                    fullphone += importrecord.BusPhoneBuilder2.Text;
                }

                if (importrecord.BusPhoneBuilder3.MappedForImport && importrecord.BusPhoneBuilder3.Text != "")
                {
                    fullphone += importrecord.BusPhoneBuilder3.Text;
                }

                fullphone = ExtCore_Phone.GetFullFromBadPhone_USA(context, fullphone);

                importrecord.BusPhone.AssignImportData(fullphone);
            }

            #endregion Process Phones
        }

        /// <summary>
        /// Visits every mapped column descriptor but changes only the string columns. Each one
        /// whose Text_Actual is non-empty gets its Text cleaned by StripInvalidChar_ISO8859_1 and
        /// is reassigned through Assign_Truncate.
        /// </summary>
        public void Fix_Find_Strings()
        {
            for (Int32 ndxList = 0; ndxList < MappedColumnDescriptors.Count; ndxList++)
            {
                ExtCore_DescObj baseCol = MappedColumnDescriptors[ndxList];

                if (baseCol is ExtCore_DescString strCol)
                {
                    if (strCol.Text_Actual.Length > 0)
                    {
                        strCol.Assign_Truncate(TrlCore_Util.StripInvalidChar_ISO8859_1(context, strCol.Text));
                    }
                }             
            }
        }

        /// <summary>
        /// Returns the most recently added attribute builder. On an empty list it creates one
        /// first, so the index Count - 1 is never -1.
        /// </summary>
        public TrlCore_AttributeBuilder GetLastAttributeBuilder()
        {
            if (listAttributeBuilders.Count == 0)
            {
                GetNewAttributeBuilder();
            }

            return listAttributeBuilders[listAttributeBuilders.Count - 1];
        }

        /// <summary>
        /// Every builder gets its own new folder-name, attribute-name, date and value descriptors.
        /// It is appended to the list, so it becomes the one GetLastAttributeBuilder returns next.
        /// </summary>
        public TrlCore_AttributeBuilder GetNewAttributeBuilder()
        {
            TrlCore_AttributeBuilder descBuilder = new TrlCore_AttributeBuilder(context);
            descBuilder.descstrAttributeFolderName = new ExtCore_DescString(context);
            descBuilder.descstrAttributeName = new ExtCore_DescString(context);
            descBuilder.descDate = new ExtCore_DescDateTime(context);
            descBuilder.descstrValue = new ExtCore_DescString(context);

            listAttributeBuilders.Add(descBuilder);

            return descBuilder;
        }

        /// <summary>
        /// Builds the two query objects fresh on each call and stores them in sqlvoteraddressUpdate
        /// and sqladdressUpdate. sqlvoter must already hold the current voter, because its
        /// ContactId selects the rows.
        /// </summary>
        public void GetTheTwoUpdateTables(ExtCore_SqlConn sqlconn)
        {
            sqlvoteraddressUpdate = new TrlCore_SqlTable_VoterAddress(context);
            // The address table object comes from the join on the voter-address table. All of its
            // columns are then selected through sqlvoteraddressUpdate, so one query returns both
            // tables.
            sqladdressUpdate = sqlvoteraddressUpdate.Join_Address();

            // The voter-address ids and every address-role flag are always selected, whatever the
            // mapping.
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.AddressId);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_DefaultDisplay);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Former);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Mailing);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_MainHome);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_MainWork);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_OtherHome);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_OtherWork);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.Flag_Registration);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.ContactAddressId);
            sqlvoteraddressUpdate.SelectColumn(sqlvoteraddressUpdate.ContactId);
            //
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.AddressId);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.NationCode);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.State);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.City);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street2);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Street3);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.ZipCode);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StreetName);
            sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.AddressTypeId);

            // Each of these optional address columns is added only when the matching NA_ import
            // field is mapped. The query therefore reads only the district, geographic and mail
            // columns that have a source in this import.
            if (importrecord.NA_CART_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.MailCarrierRoute);
            }
            if (importrecord.NA_CD.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CD);
            }
            if (importrecord.NA_CityCouncilDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CityCouncilDistrict);
            }
            if (importrecord.NA_COA_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.COA);
            }
            if (importrecord.NA_Commissioner_PoliceJuryDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Commissioner_PoliceJuryDistrict);
            }
            if (importrecord.NA_County.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.County);
            }
            if (importrecord.NA_CountyCode.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.CountyCode);
            }
            if (importrecord.NA_DPT_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.MailDeliveryPoint);
            }
            if (importrecord.NA_DSF_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.DSF);
            }
            if (importrecord.NA_FIPS.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.FIPS);
            }
            if (importrecord.NA_Hospital.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.HospitalDistrict);
            }
            if (importrecord.NA_Judicial_AppealsCourtDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_AppealsCourtDistrict);
            }
            if (importrecord.NA_Judicial_DistrictCourtDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_DistrictCourtDistrict);
            }
            if (importrecord.NA_Judicial_JusticeofPeaceDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_JusticeofPeaceDistrict);
            }
            if (importrecord.NA_Judicial_SupremeCourtDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Judicial_SupremeCourtDistrict);
            }
            if (importrecord.NA_Latitude.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Latitude);
            }
            if (importrecord.NA_LD.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LD);
            }
            if (importrecord.NA_Longitude.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.Longitude);
            }
            if (importrecord.NA_LOO_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LOO);
            }
            if (importrecord.NA_LOT_oldMail.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.LOT);
            }
            if (importrecord.NA_MCDName.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.McdName);
            }
            if (importrecord.NA_MCDstatecode.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StateMcdCode);
            }
            if (importrecord.NA_Park.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.ParkDistrict);
            }
            if (importrecord.NA_PrecinctCode.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PrecinctCode);
            }
            if (importrecord.NA_PrecinctName.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PrecinctName);
            }
            if (importrecord.NA_PublicServiceComm.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.PublicServiceComm);
            }
            if (importrecord.NA_SchoolDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SchoolDistrict);
            }
            if (importrecord.NA_SchoolSubDistrict.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SchoolSub_BoardDistrict);
            }
            if (importrecord.NA_SD.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SD);
            }
            if (importrecord.NA_SoilWater.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.SoilWaterDistrict);
            }
            if (importrecord.NA_StateBoard_BESE.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.StateBoard_BESE);
            }
            if (importrecord.NA_VoterWardCode.MappedForImport == true)
            {
                sqlvoteraddressUpdate.SelectColumn(sqladdressUpdate.VoterWardCode);
            }

            // Runs the query on the given connection and loads the voter-address rows, with their
            // joined address data, for this voter's ContactId.
            sqlvoteraddressUpdate.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
        }
        #endregion Methods
    }
}
