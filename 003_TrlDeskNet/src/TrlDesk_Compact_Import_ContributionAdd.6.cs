/*
 * Supports a contribution import form in three ways: it copies twelve user-defined text fields
 * from an imported voter row onto an existing voter row, it writes the resulting change notes to
 * the log table, and it builds drop-down lists that map each incoming file column to a target
 * field. Import_Detail_UpdateVoter_UserFields adds text notes to a string the caller owns, and the
 * caller can then hand that string to Import_Detail_WriteLog, which stores it as one log row.
 * ListBoxChoices fills combo boxes the caller already has with a fixed field list and preselects
 * each one from its paired column header. ListBoxChoicesNew_MapFields instead creates a new combo
 * for each header, and its choices depend on the application mode and the chosen import file type.
 * These partial members read the form's context, sqlvoter and FormSelectImport members.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Merges User001 through User012 from the import row into the voter row in memory. There
        /// are four outcomes per field: a null import field leaves the voter field alone, an empty
        /// voter field is filled without a note, an equal value does nothing, and a different value
        /// is noted and then replaced. The ref string is only appended to, never cleared, so notes
        /// from earlier calls stay in it. Nothing is saved to the database here, so the caller must
        /// persist sqlvoter and write out strLogLine.
        /// </summary>
        public void Import_Detail_UpdateVoter_UserFields(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter_Import sqlvoterimport, ref TrlCore_SqlTable_Voter sqlvoter, ref string strLogLine)
        {
            // A null User001 on the import side is skipped entirely, so the voter keeps its
            // current value even if that value is empty.
            if (sqlvoterimport.User001 != null)
            {
                // An empty voter value has no old text worth recording, so it is filled silently.
                // Otherwise the comparison is ordinal and case-sensitive, so 'gold' against 'Gold'
                // counts as a change. For example, voter 'Gold' and import 'Silver' append a
                // newline, 'Old User001=Gold Changed on ' and today's short date in the current
                // culture's 'd' format, then copy 'Silver' in through Assign_Truncate.
                if (sqlvoter.User001.Text == "") sqlvoter.User001.Assign_Truncate(sqlvoterimport.User001);
                else if (sqlvoter.User001.Text != sqlvoterimport.User001.Text) { strLogLine = strLogLine + "\nOld User001=" + sqlvoter.User001.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User001.Assign_Truncate(sqlvoterimport.User001); }
            }
            // User002 through User012 repeat the same rule, and each block writes its own field
            // name into the note. A row with three changed fields therefore adds three separate
            // lines to the one string.
            if (sqlvoterimport.User002 != null)
            {
                if (sqlvoter.User002.Text == "") sqlvoter.User002.Assign_Truncate(sqlvoterimport.User002);
                else if (sqlvoter.User002.Text != sqlvoterimport.User002.Text) { strLogLine = strLogLine + "\nOld User002=" + sqlvoter.User002.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User002.Assign_Truncate(sqlvoterimport.User002); }
            }
            if (sqlvoterimport.User003 != null)
            {
                if (sqlvoter.User003.Text == "") sqlvoter.User003.Assign_Truncate(sqlvoterimport.User003);
                else if (sqlvoter.User003.Text != sqlvoterimport.User003.Text) { strLogLine = strLogLine + "\nOld User003=" + sqlvoter.User003.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User003.Assign_Truncate(sqlvoterimport.User003); }
            }
            if (sqlvoterimport.User004 != null)
            {
                if (sqlvoter.User004.Text == "") sqlvoter.User004.Assign_Truncate(sqlvoterimport.User004);
                else if (sqlvoter.User004.Text != sqlvoterimport.User004.Text) { strLogLine = strLogLine + "\nOld User004=" + sqlvoter.User004.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User004.Assign_Truncate(sqlvoterimport.User004); }
            }
            if (sqlvoterimport.User005 != null)
            {
                if (sqlvoter.User005.Text == "") sqlvoter.User005.Assign_Truncate(sqlvoterimport.User005);
                else if (sqlvoter.User005.Text != sqlvoterimport.User005.Text) { strLogLine = strLogLine + "\nOld User005=" + sqlvoter.User005.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User005.Assign_Truncate(sqlvoterimport.User005); }
            }
            if (sqlvoterimport.User006 != null)
            {
                if (sqlvoter.User006.Text == "") sqlvoter.User006.Assign_Truncate(sqlvoterimport.User006);
                else if (sqlvoter.User006.Text != sqlvoterimport.User006.Text) { strLogLine = strLogLine + "\nOld User006=" + sqlvoter.User006.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User006.Assign_Truncate(sqlvoterimport.User006); }
            }
            if (sqlvoterimport.User007 != null)
            {
                if (sqlvoter.User007.Text == "") sqlvoter.User007.Assign_Truncate(sqlvoterimport.User007);
                else if (sqlvoter.User007.Text != sqlvoterimport.User007.Text) { strLogLine = strLogLine + "\nOld User007=" + sqlvoter.User007.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User007.Assign_Truncate(sqlvoterimport.User007); }
            }
            if (sqlvoterimport.User008 != null)
            {
                if (sqlvoter.User008.Text == "") sqlvoter.User008.Assign_Truncate(sqlvoterimport.User008);
                else if (sqlvoter.User008.Text != sqlvoterimport.User008.Text) { strLogLine = strLogLine + "\nOld User008=" + sqlvoter.User008.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User008.Assign_Truncate(sqlvoterimport.User008); }
            }
            if (sqlvoterimport.User009 != null)
            {
                if (sqlvoter.User009.Text == "") sqlvoter.User009.Assign_Truncate(sqlvoterimport.User009);
                else if (sqlvoter.User009.Text != sqlvoterimport.User009.Text) { strLogLine = strLogLine + "\nOld User009=" + sqlvoter.User009.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User009.Assign_Truncate(sqlvoterimport.User009); }
            }
            if (sqlvoterimport.User010 != null)
            {
                if (sqlvoter.User010.Text == "") sqlvoter.User010.Assign_Truncate(sqlvoterimport.User010);
                else if (sqlvoter.User010.Text != sqlvoterimport.User010.Text) { strLogLine = strLogLine + "\nOld User010=" + sqlvoter.User010.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User010.Assign_Truncate(sqlvoterimport.User010); }
            }
            // The note is built by plain concatenation, so each changed field makes the string
            // longer.
            if (sqlvoterimport.User011 != null)
            {
                if (sqlvoter.User011.Text == "") sqlvoter.User011.Assign_Truncate(sqlvoterimport.User011);
                else if (sqlvoter.User011.Text != sqlvoterimport.User011.Text) { strLogLine = strLogLine + "\nOld User011=" + sqlvoter.User011.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User011.Assign_Truncate(sqlvoterimport.User011); }
            }
            if (sqlvoterimport.User012 != null)
            {
                if (sqlvoter.User012.Text == "") sqlvoter.User012.Assign_Truncate(sqlvoterimport.User012);
                else if (sqlvoter.User012.Text != sqlvoterimport.User012.Text) { strLogLine = strLogLine + "\nOld User012=" + sqlvoter.User012.Text + " Changed on " + DateTime.Now.ToString("d"); sqlvoter.User012.Assign_Truncate(sqlvoterimport.User012); }
            }
        }//end of voterUpdateUserFields

        /// <summary>
        /// Convenience overload that logs against the ContactId of the form's sqlvoter member. That
        /// id must already be set before this call, because the log row is owned by whatever value
        /// ContactId.Data holds at that moment.
        /// </summary>
        public void Import_Detail_WriteLog(ExtCore_SqlConn sqlconn, string strLogLine)
        {
            Import_Detail_WriteLog(sqlconn, strLogLine, sqlvoter.ContactId.Data);
        }

        /// <summary>
        /// Writes one log row that carries the given text and owner id, using the caller's open
        /// connection.
        /// </summary>
        public void Import_Detail_WriteLog(ExtCore_SqlConn sqlconn, string strLogLine, int intId)
        {
            // Exactly one row is inserted per call, and the text is not checked. An empty
            // strLogLine still produces a row, so a caller that wants no entry for unchanged
            // records must test the string first.
            TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log(context, true);
            sqllog.SqlInitialize();
            // The creation time is the local clock at the moment of insert, not the time the
            // import row was read.
            sqllog.DateTimeCreated.Data = DateTime.Now;
            sqllog.OwnerId.Data = intId;
            // The owner type always comes from the form's sqlvoter, even when the owner id comes
            // from the intId argument. Both overloads therefore tag the row with sqlvoter's class
            // id.
            sqllog.OwnerType.Data = sqlvoter.GetClassId();
            sqllog.Content.Text = strLogLine;
            // The log type is a fixed id shared by every row this method writes.
            sqllog.LogTypeId.Data = 43596;
            // The creator is the logged-on user taken from the global context, not the contact the
            // note is about.
            sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
            // The insert runs on the connection the caller passes in rather than opening a new
            // one.
            sqllog.SqlInsert(sqlconn);
        }//end of ImportDetailWriteLog

        //This does not do any updating
        public void ListBoxChoices(ExtCore_ArrayList arraylistNames, ExtCore_ArrayList arraylistColumnNames)
        {
            // Pairs each combo in arraylistNames with the header at the same index in
            // arraylistColumnNames. The header list must therefore have at least as many entries,
            // and each of its elements must be a string. Each element of arraylistNames must be an
            // ExtDesk_ComboBox, or the cast throws InvalidCastException.
            for (int i = 0; i < arraylistNames.Count; i++)
            {
                ExtDesk_ComboBox impColName = (ExtDesk_ComboBox)arraylistNames[i];
                // Every combo gets the same fixed list, added in this order. Many labels are
                // padded with trailing spaces, and the switch below reuses those padded strings
                // verbatim, so changing a label here means changing its matching string there.
                impColName.Add("Select Field   ", 0);
                impColName.Add("Address        ", 1);
                impColName.Add("Address2       ", 2);
                impColName.Add("Address3       ", 3);
                impColName.Add("Amount         ", 4);
                impColName.Add("AmountFromOther", 5);
                impColName.Add("Category       ", 6);
                impColName.Add("CD             ", 7);
                impColName.Add("CFBRegistration", 8);
                impColName.Add("City           ", 9);
                impColName.Add("CityStateZip   ", 10);
                impColName.Add("ColumnNames    ", 11);
                impColName.Add("County         ", 12);
                // The second argument is the id passed with each label, and it does not follow the
                // order of the calls. For example, 'County Code' is added between the entries with
                // ids 12 and 13.
                impColName.Add("County Code", 68);
                impColName.Add("Contribution Date", 13);
                impColName.Add("EMail          ", 14);
                impColName.Add("Employer       ", 15);
                impColName.Add("EmployeeID     ", 63);
                impColName.Add("Event ID       ", 65);
                impColName.Add("Event String   ", 66);
                impColName.Add("Election Name", 68);
                impColName.Add("FirstName      ", 16);
                impColName.Add("FullName       ", 17);
                impColName.Add("HomePhone      ", 18);
                impColName.Add("LastName       ", 19);
                impColName.Add("LD             ", 20);
                impColName.Add("MiddleName     ", 21);
                impColName.Add("MiscText1      ", 22);
                impColName.Add("MiscText2      ", 23);
                impColName.Add("NickName       ", 24);
                impColName.Add("Note           ", 25);
                impColName.Add("Occupation     ", 26);
                impColName.Add("PCRDate        ", 27);
                impColName.Add("PCRNumber      ", 28);
                impColName.Add("Spouse         ", 29);
                impColName.Add("State          ", 30);
                impColName.Add("Suffix         ", 31);
                impColName.Add("Title          ", 32);
                impColName.Add("WorkPhone      ", 33);
                impColName.Add("ZipCode        ", 34);
                impColName.Add("StreetName           ", 35);
                impColName.Add("StreetNumber         ", 36);
                impColName.Add("VoterCounty          ", 37);
                impColName.Add("VoterNumber          ", 38);
                impColName.Add("SD", 39);
                impColName.Add("AltEmail             ", 40);
                impColName.Add("AltEmailListFlag     ", 41);
                impColName.Add("AltEmailNote         ", 42);
                impColName.Add("AltPhone             ", 43);
                impColName.Add("AltPhoneExt          ", 44);
                // The phone entries use ids from 503 to 510, outside the 0 to 99 range used by the
                // other entries.
                impColName.Add("BusFaxPhone   ", 503);
                impColName.Add("BusFaxPhoneExt", 504);
                impColName.Add("WorkPhone", 505);
                impColName.Add("BusPhoneExt   ", 506);
                impColName.Add("CellPhone     ", 507);
                impColName.Add("CellPhoneExt  ", 508);
                impColName.Add("FaxPhone      ", 509);
                impColName.Add("FaxPhoneExt   ", 510);
                impColName.Add("ZipCodePlus4", 45);
                impColName.Add("StreetBuilder1", 46);
                impColName.Add("StreetBuilder2", 47);
                impColName.Add("StreetBuilder3", 48);
                impColName.Add("StreetBuilder4", 49);
                impColName.Add("HouseNumBuilder1", 50);
                impColName.Add("HouseNumBuilder2", 51);
                impColName.Add("HouseNumBuilder3", 52);
                impColName.Add("Check Number", 53);
                impColName.Add("CheckMemo", 64);
                impColName.Add("CreditCardConfirmNumber", 54);
                impColName.Add("CreditCardExpiration", 55);
                impColName.Add("CreditCardNumber", 56);
                impColName.Add("CreditCardType", 57);
                impColName.Add("NameOnCreditCard", 58);
                impColName.Add("NonMonetaryDescription", 59);
                impColName.Add("Date-StringYYYYMMDD", 60);
                impColName.Add("Thank You Sent", 61);
                impColName.Add("Payment Type ID", 62);
                impColName.Add("Payment Type String", 67);
                impColName.Add("User001", 68);
                impColName.Add("User002", 69);
                // 'Do not Import  ' with id 99 is the last fixed entry, and the default case
                // selects it by its padded text.
                impColName.Add("Do not Import  ", 99);
                // Trimming and lowercasing make ' Zip ' and 'ZIP' both reach the 'zip' case. Inner
                // spaces are kept, which is why cases such as 'contribution date' contain one. A
                // null header throws on Trim.
                string rawString = (string)arraylistColumnNames[i];
                rawString = rawString.Trim();
                switch (rawString.ToLower())//NOTE:If you add a new field here you must add to Import_Map class
                {
                    // The cases before the Normalized Zone marker choose by SelectedIndex number,
                    // and the cases after it set Text to a label. Inserting or reordering the Add
                    // calls above affects both kinds, so the two must be kept in step.
                    case "address":
                    case "address1":
                    case "addr1":
                    case "add1":
                    case "add":
                    case "addr":
                        impColName.SelectedIndex = 1;
                        break;
                    case "address2":
                    case "addr2":
                    case "add2":
                        impColName.SelectedIndex = 2;
                        break;
                    case "address3":
                        impColName.SelectedIndex = 3;
                        break;
                    case "amount":
                    case "contributionamount":
                    case "amtpd":
                        impColName.SelectedIndex = 4;
                        break;
                    case "amountfromother":
                        impColName.SelectedIndex = 5;
                        break;
                    // Batch and memo headers are all sent to the same choice as 'checkmemo'.
                    case "batch":
                    case "batchnumber":
                    case "memo":
                    case "checkmemo":
                        impColName.SelectedIndex = 64;
                        break;
                    case "category":
                        impColName.SelectedIndex = 6;
                        break;
                    case "cd":
                    case "conggessional_d":
                        impColName.SelectedIndex = 7;
                        break;
                    case "cfbregistration":
                        impColName.SelectedIndex = 8;
                        break;
                    case "city":
                        impColName.SelectedIndex = 9;
                        break;
                    case "citystatezip":
                        impColName.SelectedIndex = 10;
                        break;
                    case "columnnames":
                        impColName.SelectedIndex = 11;
                        break;
                    case "county":
                        impColName.SelectedIndex = 12;
                        break;
                    // Five date spellings share one choice. For example, the header 'DatePaid'
                    // lowercases to 'datepaid' and lands here.
                    case "date":
                    case "datepd":
                    case "datepaid":
                    case "contribution date":
                    case "contributiondate":
                        impColName.SelectedIndex = 13;
                        break;
                    case "email":
                    case "emailaddress":
                    case "e-mailaddress":
                    case "e-mailddress":
                    case "e-mail":
                        impColName.SelectedIndex = 14;
                        break;
                    case "employer":
                    case "companyname":
                        impColName.SelectedIndex = 15;
                        break;
                    case "firstname":
                    case "contactfirstname":
                    case "voterfirstname":
                    case "fname":
                        impColName.SelectedIndex = 16;
                        break;
                    case "fullname":
                        impColName.SelectedIndex = 17;
                        break;
                    case "homephone":
                    case "phone_number":
                    case "phone":
                        impColName.SelectedIndex = 18;
                        break;
                    case "lastname":
                    case "contactlastname":
                    case "voterlastname":
                    case "lname":
                        impColName.SelectedIndex = 19;
                        break;
                    case "ld":
                    case "legislative_dis":
                        impColName.SelectedIndex = 20;
                        break;
                    case "middlename":
                    case "contactmiddlename":
                        impColName.SelectedIndex = 21;
                        break;
                    case "misctext1":
                        impColName.SelectedIndex = 22;
                        break;
                    case "misctext2":
                        impColName.SelectedIndex = 23;
                        break;
                    case "nickname":
                        impColName.SelectedIndex = 24;
                        break;
                    case "note":
                        impColName.SelectedIndex = 25;
                        break;
                    case "occupation":
                        impColName.SelectedIndex = 26;
                        break;
                    case "pcrdate":
                        impColName.SelectedIndex = 27;
                        break;
                    case "pcrnumber":
                        impColName.SelectedIndex = 28;
                        break;
                    // 'husband' and 'wife' headers are both treated as a spouse column.
                    case "husband":
                    case "wife":
                    case "spouse":
                        impColName.SelectedIndex = 29;
                        break;
                    case "state":
                        impColName.SelectedIndex = 30;
                        break;
                    case "suffix":
                        impColName.SelectedIndex = 31;
                        break;
                    case "title":
                        impColName.SelectedIndex = 32;
                        break;
                    case "workphone":
                        impColName.SelectedIndex = 33;
                        break;
                    case "user001":
                        impColName.SelectedIndex = 67;
                        break;
                    case "user00":
                        impColName.SelectedIndex = 68;
                        break;
                    case "zipcode":
                    case "zip":
                    case "postalcode":
                        impColName.SelectedIndex = 34;
                        break;
                    //Normalized Zone
                    case "streetname":
                    case "street_name":
                        // From here on the padded label is assigned as Text instead of an index,
                        // so the string must match the Add call exactly, including its trailing
                        // spaces.
                        impColName.Text = "StreetName           ";
                        break;
                    case "streetnumber":
                    case "house_number":
                        impColName.Text = "StreetNumber         ";
                        break;
                    case "voternumber":
                    case "mbrnum":
                    case "voter_id":
                    case "regnum":
                        impColName.Text = "VoterNumber          ";
                        break;
                    case "hnum":
                        impColName.Text = "HouseNumBuilder1";
                        break;
                    case "hnumsfx":
                        impColName.Text = "HouseNumBuilder2";
                        break;
                    case "stname":
                        impColName.Text = "StreetBuilder1";
                        break;
                    case "sttype":
                        impColName.Text = "StreetBuilder2";
                        break;
                    case "stdir":
                        impColName.Text = "StreetBuilder3";
                        break;
                    case "zip4":
                        impColName.Text = "ZipCodePlus4";
                        break;
                    case "apt":
                        impColName.Text = "Address2       ";
                        break;
                    // Five spellings of the check header, including one with '#' and one with a
                    // space, share the 'Check Number' label.
                    case "check":
                    case "check#":
                    case "checknumber":
                    case "check number":
                    case "checknum":
                        impColName.Text = "Check Number";
                        break;
                    case "creditcardconfirmnumber":
                        impColName.Text = "CreditCardConfirmNumber";
                        break;
                    case "creditcardexpiration":
                        impColName.Text = "CreditCardExpiration";
                        break;
                    case "creditcardnumber":
                        impColName.Text = "CreditCardNumber";
                        break;
                    case "creditcardtype":
                        impColName.Text = "CreditCardType";
                        break;
                    case "nameoncreditcard":
                        impColName.Text = "NameOnCreditCard";
                        break;
                    case "nonmonetarydescription":
                        impColName.Text = "NonMonetaryDescription";
                        break;
                    //end nzone -- another is note
                    default:
                        // Any header not listed above, including one that is empty after trimming,
                        // lands on 'Do not Import  ', so unknown columns are left unmapped by
                        // default.
                        impColName.Text = "Do not Import  ";
                        break;
                }//end switch
            }//end for loop
        }//end of ListBox Choices
        /// <summary>
        /// Builds and returns a new drop-down for one import column header. It lists the target
        /// fields allowed in the current application mode and import file type, and passes the
        /// header to every AddSelect together with that field's comma-separated alias list. Unlike
        /// ListBoxChoices, it creates the combo itself and leaves placing it on the form to the
        /// caller.
        /// </summary>
        public ExtDesk_ComboBox ListBoxChoicesNew_MapFields(string impColName)
        {// NOTE DIFF BETWEEN GIFTS/MEMBERS
            // The voter title is lowercased once because the user-field aliases at the end are
            // built from it. A null VoterTitle would throw here.
            string strVoterTitle = context.global.VoterTitle;
            strVoterTitle = strVoterTitle.ToLower();
            // The header is lowercased before any AddSelect call. For example, 'FirstName' is
            // passed on as 'firstname'.
            impColName = impColName.ToLower();
            // The import file type is read once from the file-selection form. When it equals 2, up
            // to five ID or integer choices below are left out.
            int importType = FormSelectImport.ctlImportFileType.GetId();
            var cmbo = new ExtDesk_ComboBox(context);
            // DropDownList style limits the user to the listed choices, so no free text can be
            // typed.
            cmbo.DropDownStyle = ComboBoxStyle.DropDownList;
            // 'Do Not Import' is added before every AddSelect entry and then selected by its id,
            // so an unmatched header starts there.
            cmbo.Add("Do Not Import");
            cmbo.SetIndex_Id(0);
            // _Id of 0 is "Do Not Import"
            cmbo.AddSelect("Addr1 Address", impColName, "home address,name street1,residence_street_address,address,address1,street,street1,vaddress,homestreet,REGADDR,raddr1");
            cmbo.AddSelect("Addr1 Address2", impColName, "home address line 2,name street2,address2,addresstwo,apt,street2,homestreet2,raddr2,address line 2");
            cmbo.AddSelect("Addr1 Address3", impColName, "address3,addressthree,street3,homestreet3,address line 3");
            cmbo.AddSelect("Addr1 City", impColName, "name city,residential city,rescity,residence_city,city,addr_city,HomeCity,REGCITY,text_res_city,rcity,residential_city,rescity");
            cmbo.AddSelect("Addr1 CityStateZip", impColName, "citystatezip");
            cmbo.AddSelect("Addr1 State", impColName, "name state,residential state,rstate,pr,residence_state,state,mailing_state,HomeState,regstate,cde_res_state,province,residential_state");
            cmbo.AddSelect("Addr1 ZipCode", impColName, "zip code,name zip,residential zipcode,postal,rzip,residence_zip_code,residence_zipcode,zipcode,residence_zipcode5,zip,zip5,postalcode,regzipcode,addr_zip,homezip,homepostalcode,regzip,text_res_zip5,residential_zip_code");
            cmbo.AddSelect("Addr1 ZipCodePlus4(4 chars only)", impColName, "rzip4,residence_zip4,residence_zipcode4,zip4,zipfour,text_res_zip4,plus4,plus4zip,residential_zip_plus,zzip4,zipcodeplus4,homezip4");
            cmbo.AddSelect("Addr1 CD", impColName, "congressional district,congress,cd,congress_district,congressional_d,congressional_district,congressionaldistrict,congressional,cong_dist,jurisdiction_district_congressional,distcong");
            cmbo.AddSelect("Addr1 County", impColName, "county,countyname,locname,parish");
            cmbo.AddSelect("Addr1 County Code", impColName, "countycode,parishcode,jurisdiction_parish,countywide");
            cmbo.AddSelect("Addr1 LD", impColName, "state house district,disthd,State_rep,ld,legislative_dis,legislative,hd,ad,house district,delegate,assembly,assembly_district,assembly district,district_cc,representativedistrict,representative_district,StateHouse,jurisdiction_district_representative,LegislativeDistrict,state house");
            cmbo.AddSelect("Addr1 Nation", impColName, "country,nation");
            cmbo.AddSelect("Addr1 SD", impColName, "state senate district,state_sen,sd,senate_dis,statesenate,statesen,senate_district,senatedist,jurisdiction_district_senate,distsd,state senate");
            // The allocation choices appear in one application mode only. The same mode test later
            // adds the honor/memory and memorial choices, and it is also the only mode that leaves
            // out Contribution User 002.
            if (context.global.ApplMode == 43958)
            {
                cmbo.AddSelect("Allocation Fund", impColName, "fund,allocate_to,allocateto,allocationfund,fundname");
                cmbo.AddSelect("Allocation Amount", impColName, "allocationamount,allocation_amount,fundamount");
                cmbo.AddSelect("Allocation Percent", impColName, "allocationpercent,allocationpercentage,allocationpct,allocation_percentage,allocatepercent");
            }
            // These three AltEmail labels keep their trailing-space padding and pass no aliases.
            cmbo.AddSelect("AltEmail             ", impColName, "");
            cmbo.AddSelect("AltEmailListFlag     ", impColName, "");
            cmbo.AddSelect("AltEmailNote         ", impColName, "");
            cmbo.AddSelect("AltPhone", impColName, "altphone,tel3,secondary_telephone_number,homephone2,aux_phone");
            cmbo.AddSelect("AltPhoneExt", impColName, "altphoneext,tel4");
            cmbo.AddSelect("Amount", impColName, "original amount,amount,contributionamount,amtpd,donationvalue");
            cmbo.AddSelect("AmountFromOther", impColName, "amountfromother");
            cmbo.AddSelect("BatchCode", impColName, "batchnumber,batchcode,batchreference,batchnumb");
            cmbo.AddSelect("BusFaxPhone   ", impColName, "busfaxphone,telstate,BusinessFax");
            cmbo.AddSelect("BusFaxPhoneExt", impColName, "busfaxphoneext");
            cmbo.AddSelect("BusPhone", impColName, "busphone,workphone,businessphone,work_phone");
            cmbo.AddSelect("BusPhoneExt   ", impColName, "busphoneext, businessphoneext,workphoneExt,workextension");
            cmbo.AddSelect("Campaign committee", impColName, "committee name,foreigncommittee,foreign committee,committee,campaign committee,campaign");
            cmbo.AddSelect("CellPhone     ", impColName, "CellPhone,tel5,mobilephone,MobilePhone,car_phone");
            cmbo.AddSelect("CellPhoneExt  ", impColName, "CellPhoneext,tel6");
            cmbo.AddSelect("CFBRegistration", impColName, "");
            cmbo.AddSelect("Check Number", impColName, "checknumber,check number,check#,check #,checknumb");
            cmbo.AddSelect("CheckMemo", impColName, "memo");
            cmbo.AddSelect("Contribution Date", impColName, "date,datepd,datepaid,contribution date,contributiondate,donationdt");
            cmbo.AddSelect("CreditCardConfirmNumber", impColName, "");
            cmbo.AddSelect("CreditCardExpiration", impColName, "");
            cmbo.AddSelect("CreditCardNumber", impColName, "creditcardnumber");
            cmbo.AddSelect("CreditCardType", impColName, "");
            cmbo.AddSelect("Date-StringYYYYMMDD", impColName, "");
            cmbo.AddSelect("Email", impColName, "emailaddress,email,e-mailaddress,e-mailddress,e-mail,e_mail");
            cmbo.AddSelect("Election Name", impColName, "election name,electionname");
            cmbo.AddSelect("Employer", impColName, "Employer,companyname,organization");
            cmbo.AddSelect("EmployeeID", impColName, "recordid,contactid,employeeid,identifier,vanid,employee id");
            cmbo.AddSelect("Event ID", impColName, "eventid");
            cmbo.AddSelect("EventString", impColName, "eventstring,eventname");
            cmbo.AddSelect("FaxPhone      ", impColName, "name fax #,FaxPhone,HomeFax,fax_phone");
            cmbo.AddSelect("FaxPhoneExt   ", impColName, "FaxPhoneExt");
            cmbo.AddSelect("FirstName", impColName, "first name,firstname,first_name,contactfirstname,voterfirstname,first,namefirst,fname,text_name_first");
            cmbo.AddSelect("FullName       ", impColName, "fullname,firstlastname");
            cmbo.AddSelect("HomePhone", impColName, "name phone #,telephone_number,homephone,phone_number,phonenumber,phone,tel1,telephone,home_phone");
            cmbo.AddSelect("HomePhoneExt", impColName, "homephoneext,tel2");
            cmbo.AddSelect("ImportReferenceKey", impColName, "giftid,donationid,importreferencekey");
            cmbo.AddSelect("Import Reference String", impColName, "importreferencestring, import_reference_string,reference_string,referencestring");
            // The earmark choice needs both conditions: the developer-and-testing database check
            // must pass, and the application mode must be one of two listed values.
            if (TrlCore_Util.IsDeveloperAndTestingDB(context, true) &&
                (context.global.ApplMode == 43957 ||
                context.global.ApplMode == 44182))
            {
                // The label embeds the lowercased voter title. With the title 'Donor', it reads
                // 'Incoming Earmark donor ID (do not use)'.
                cmbo.AddSelect("Incoming Earmark " + strVoterTitle + " ID (do not use)", impColName, "earmarkid,earmark_id,tbzearmarkid,tbz_earmark_id,earmark id,sybetro earmark id");
            }
            if (context.global.ApplMode == 43958)
            {
                cmbo.AddSelect("In Honor/Memory of", impColName, "memorialperson,honorof,memoryof,honormemoryperson,honorperson,honormemoryof");
            }
            cmbo.AddSelect("LastName", impColName, "last name,lastname,last_name,contactlastname,voterlastname,last,namelast,lname,text_name_last");
            cmbo.AddSelect("Log_Array", impColName, "lognotearray,lognote_array,logarray,log_array,comment,comments,note,notes,lognote_rolemade");
            if (context.global.ApplMode == 43958)
            {
                cmbo.AddSelect("Memorial Type String", impColName, "memorialtypestring");
                cmbo.AddSelect("Memorial Type ID String", impColName, "memorialtypeidstring");
                // The integer memorial type is offered only when the mode test above passes and
                // the import type is not 2.
                if (importType != 2) cmbo.AddSelect("Memorial Type ID Integer", impColName, "memorialtypeidint");
            }
            cmbo.AddSelect("MiddleName", impColName, "mid_name,middlename,middle_name,contactmiddlename,namemiddle,mname,middle,text_name_middle,mi");
            cmbo.AddSelect("MiscText1", impColName, "misctext1");
            cmbo.AddSelect("MiscText2", impColName, "misctext2");
            cmbo.AddSelect("Name Last First Middle Suffix", impColName, "name last first and middle, namelastcommafirstmiddle");
            cmbo.AddSelect("NameOnCreditCard", impColName, "");
            cmbo.AddSelect("NickName", impColName, "NickName");
            cmbo.AddSelect("NonMonetaryDescription", impColName, "nonmonetarydescription,inkinddescription");
            cmbo.AddSelect("Non-Monetary Type ID string", impColName, "");
            cmbo.AddSelect("Non-Monetary Item Quantity string", impColName, "inkindqty,nonmonetaryqty");
            // The integer non-monetary choices are left out for import type 2, while the string
            // versions above are offered for every type.
            if (importType != 2)
            {
                cmbo.AddSelect("Non-Monetary Type ID", impColName, "");
                cmbo.AddSelect("Non-Monetary Item Quantity int", impColName, "");
            }
            cmbo.AddSelect("Occupation     ", impColName, "occupation");
            // Payment Type ID follows the same rule, and Payment Type String on the next line
            // stays in every case.
            if (importType != 2) cmbo.AddSelect("Payment Type ID", impColName, "");
            cmbo.AddSelect("Payment Type String", impColName, "");
            cmbo.AddSelect("PCRDate        ", impColName, "");
            cmbo.AddSelect("PCRNumber      ", impColName, "");
            // Recurrence Type ID is left out for import type 2 and has no string counterpart in
            // this list.
            if (importType != 2) cmbo.AddSelect("Recurrence Type ID", impColName, "RecurrenceTypeID");
            // 'Select Field   ' is a normal choice here, separate from the initial 'Do Not Import'
            // entry.
            cmbo.AddSelect("Select Field   ", impColName, "");
            cmbo.AddSelect("SOS Voter Number", impColName, "regid,registeredid,mbrnum,mbr num,mbr_num,sos");
            cmbo.AddSelect("Spouse         ", impColName, "spouse");
            cmbo.AddSelect("Suffix         ", impColName, "suffix");
            cmbo.AddSelect("Thank You Sent", impColName, "");
            cmbo.AddSelect("Title          ", impColName, "title");
            cmbo.AddSelect("SybeTro Record ID", impColName, "tbid,tbzid,sybetroid");
            cmbo.AddSelect("Contribution User 001", impColName, "contribution user001,contributionuser001");
            // Contribution User 002 appears in every mode except the one that adds the allocation
            // choices.
            if (context.global.ApplMode != 43958) cmbo.AddSelect("Contribution User 002", impColName, "user002");
            cmbo.AddSelect("Contribution User Decimal 01", impColName, "userdec001,contribution userdec01,contributionuserdec01");
            // The voter user-field aliases are built from the lowercased title in three spellings.
            // With the title 'Donor', this gives 'donoruser001,donor user001,donor_user001'.
            string tmp = strVoterTitle + "user001," + strVoterTitle + " user001," + strVoterTitle + "_user001";
            // The label keeps the title's original casing, so the same example shows 'User001 -
            // Donor'.
            cmbo.AddSelect("User001 - " + context.global.VoterTitle, impColName, tmp);
            // tmp is rebuilt before each remaining call, so every field from User002 to User012
            // gets only the aliases for its own number.
            tmp = strVoterTitle + "user002," + strVoterTitle + " user002," + strVoterTitle + "_user002";
            cmbo.AddSelect("User002 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user003," + strVoterTitle + " user003," + strVoterTitle + "_user003";
            cmbo.AddSelect("User003 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user004," + strVoterTitle + " user004," + strVoterTitle + "_user004";
            cmbo.AddSelect("User004 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user005," + strVoterTitle + " user005," + strVoterTitle + "_user005";
            cmbo.AddSelect("User005 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user006," + strVoterTitle + " user006," + strVoterTitle + "_user006";
            cmbo.AddSelect("User006 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user007," + strVoterTitle + " user007," + strVoterTitle + "_user007";
            cmbo.AddSelect("User007 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user008," + strVoterTitle + " user008," + strVoterTitle + "_user008";
            cmbo.AddSelect("User008 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user009," + strVoterTitle + " user009," + strVoterTitle + "_user009";
            cmbo.AddSelect("User009 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user010," + strVoterTitle + " user010," + strVoterTitle + "_user010";
            cmbo.AddSelect("User010 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user011," + strVoterTitle + " user011," + strVoterTitle + "_user011";
            cmbo.AddSelect("User011 - " + context.global.VoterTitle, impColName, tmp);
            tmp = strVoterTitle + "user012," + strVoterTitle + " user012," + strVoterTitle + "_user012";
            cmbo.AddSelect("User012 - " + context.global.VoterTitle, impColName, tmp);
            // Every call returns a new combo, and nothing about it is stored on the form here.
            return cmbo;
        }//end of ListBoxChoicesNew_MapFields
    }
}
