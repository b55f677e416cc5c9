using System;
using ExtCore;
using System.Data;

namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        public void JoinTableGroup_1()
        {
            if (this.TableGroupJoined != 0)
            {
                ThrowError_TableGroupAlreadyJoined(ExtCore_Debug.GetSourceLoc());
            }

            this.JoinOuter_User();

            this.JoinOuter_DefaultDisplayAddress();

            sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";

            this.JoinOuter_HomeAddress();

            sqladdressHome.DisplayName += " [Home]";
            sqladdressHome.JoinOuter_Nation();
            sqladdressHome.JoinOuter_Precinct();

            this.JoinOuter_MailingAddress();

            sqladdressMailing.DisplayName += " [Mailing]";

            this.JoinOuter_RegistrationAddress();

            sqladdressRegistration.DisplayName += " [Registration]";

            this.JoinOuter_WorkAddress();

            sqladdressWork.DisplayName += " [Work]";

            this.JoinOuter_Household();
            this.JoinOuter_StateOccupationType();

            if (this.sqldatabase == context.global.sqldatabasePrimary)
            {
                if (context.global.sqlcommitteeLogon.AristotleConversion.Data == true)
                {
                    this.JoinOuter_AriMaster();
                }
            }

            if (this.sqldatabase.IsLicense == true)
            {
                this.JoinOuter_Organization();
                this.sqlorg.JoinOuter_ContactFrequency();
                this.sqlorg.JoinOuter_FilingStatus();
                this.sqlorg.JoinOuter_Jurisdiction();
                this.sqlorg.JoinOuter_MetaDatabase();
                this.sqlorg.JoinOuter_NextOperation();
                this.sqlorg.JoinOuter_OfficeType();
                this.sqlorg.JoinOuter_OrganizationType();

                if (context.UseQ == true)
                {
                    this.JoinOuter_VoterRelation_Candidate();

                    sqlvoterrelationCandidate.DisplayName += " [Candidate]";

                    this.JoinOuter_VoterRelation_CampaignManager();

                    sqlvoterrelationCampaignManager.DisplayName += " [Campaign Manager]";

                    this.JoinOuter_VoterRelation_Treasurer();

                    sqlvoterrelationTreasurer.DisplayName += " [Treasurer]";
                }
            }

            this.TableGroupJoined = 130912;
        }
        public void JoinTableGroup_2()
        {
            if (this.TableGroupJoined != 0)
            {
                ThrowError_TableGroupAlreadyJoined(ExtCore_Debug.GetSourceLoc());
            }

            this.JoinOuter_HomeAddress();

            this.TableGroupJoined = 2;
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            this.Load_Detail(sqlconn, "Admin", "", (this.sqldatabase.DatabaseName + this.sqldatabase.DatabaseName.Length + "Admin"), "support@vendor.example");
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strFirstName, string strLastName, string strPassword, string strEmail)
        {
            TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User(this.context, true);

            sqluser.sqldatabase = this.sqldatabase;

            this.SqlInitialize();

            this.FirstName.Text = strFirstName;
            this.LastName.Text = strLastName;
            this.EmailAddress.Text = strEmail;

            this.AddressDefaultDisplayId.Data = 1;
            this.AddressMainWorkId.Data = 1;
            this.AddressMailingId.Data = 1;
            this.CreateContactId.Data = 1;
            this.ContributorTypeId.Data = 3; // voter

            this.SqlInsert(sqlconn);

            sqluser.VoterId.Data = this.ContactId.Data;
            sqluser.LogonUserId.Text = strFirstName;
            sqluser.LogonPassword.Text = strPassword;
            sqluser.AllowAccessBrowser.Data = true;
            sqluser.AllowAccessWindows.Data = true;

            sqluser.SqlInsert(sqlconn);

            TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context, true);

            sqlvoterattributeassignment.ContactId.Data = 1;
            sqlvoterattributeassignment.AttributeId.Data = 21;
            sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;

            sqlvoterattributeassignment.SqlInsert(sqlconn);

            this.Load_Detail_Security(sqlconn, sqluser, 9150);
            this.Load_Detail_Security(sqlconn, sqluser, 9177);
            this.Load_Detail_Security(sqlconn, sqluser, 53754);
            this.Load_Detail_Security(sqlconn, sqluser, 53749);
            this.Load_Detail_Security(sqlconn, sqluser, 53750);
            this.Load_Detail_Security(sqlconn, sqluser, 9155);
            this.Load_Detail_Security(sqlconn, sqluser, 9156);
            this.Load_Detail_Security(sqlconn, sqluser, 9187);
            this.Load_Detail_Security(sqlconn, sqluser, 9213);
            this.Load_Detail_Security(sqlconn, sqluser, 9208);
            this.Load_Detail_Security(sqlconn, sqluser, 9161);
            this.Load_Detail_Security(sqlconn, sqluser, 9159);
            this.Load_Detail_Security(sqlconn, sqluser, 9191);
            this.Load_Detail_Security(sqlconn, sqluser, 9189);
            this.Load_Detail_Security(sqlconn, sqluser, 9178);
            this.Load_Detail_Security(sqlconn, sqluser, 9210);
            this.Load_Detail_Security(sqlconn, sqluser, 9204);
            this.Load_Detail_Security(sqlconn, sqluser, 9193);
            this.Load_Detail_Security(sqlconn, sqluser, 9195);
            this.Load_Detail_Security(sqlconn, sqluser, 54002);
            this.Load_Detail_Security(sqlconn, sqluser, 54003);
            this.Load_Detail_Security(sqlconn, sqluser, 9190);
            this.Load_Detail_Security(sqlconn, sqluser, 9179);
            this.Load_Detail_Security(sqlconn, sqluser, 9160);
            this.Load_Detail_Security(sqlconn, sqluser, 9157);

            this.SqlInitialize();

            this.UserId.Data = sqluser.UserId.Data;

            this.SqlUpdate(sqlconn, sqluser.VoterId.Data);
        }
        public void Load_Detail_Security(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_User sqluser, int intAttributeKey)
        {
            ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment = new ExtCore_SqlTable_UserAttributeAssignment(this.context, this.sqldatabase);

            sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeAssignmentKey);
            sqluserattributeassignment.SelectColumn(sqluserattributeassignment.UserKey);
            sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeKey);

            sqluserattributeassignment.UserKey.Data = sqluser.UserId.Data;
            sqluserattributeassignment.AttributeKey.Data = intAttributeKey;

            sqluserattributeassignment.SqlInsert(sqlconn);
        }
        public void LoadPotentialDuplicates(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, string strFirstName, bool flgRestrictByZipCode, bool flgGeneric)
        {
            this.strWhere = "";

            switch (sqlvoter.ContributorTypeId.Data)
            {
                case 2: // dummy
                case 3: // voter
                case 4: // do after note
                case 7: // state
                case 8: // ignore
                case 10: // currentGov
                case 11: // Past Gov
                case 12: // Past Candidate
                case 13: // DSS Requestor
                case 20:
                case 100: // TechSupport
                case 101: // Admin
                    this.AltWhere(this.LastName, "=", "");
                    break;

                default:
                    this.AltWhere(this.LastName, "=", sqlvoter.LastName.Text);
                    break;
            }

            if (flgGeneric == true)
            {
                this.AltWhereAnd(this.FirstName, " LIKE ", (strFirstName + "%"));
            }
            else
            {
                this.AltWhereAnd(this.FirstName, "=", strFirstName);
            }
            if (flgRestrictByZipCode == true)
            {
                this.AltWhereAnd(sqladdress.ZipCode, " LIKE ", (ExtCore_String.Substring(context, sqlvoter.sqladdress.ZipCode.Text, 0, 5) + "%"));
            }

            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }

        public void LoadPotentialDuplicates_Email(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            if (sqlvoter.EmailAddress.Text == "" && sqlvoter.AltEmailAddress.Text == "")
            {
                this.SqlClear();
                return;
            }

            this.InitializeSearch();

            if (sqlvoter.EmailAddress.Text != "")
            {
                ExtCore_SqlParm sqlparm = this.AddParm_String(sqlvoter.EmailAddress.Text);

                this.AltWhereNonBlankOr(this.EmailAddress, "=", sqlparm);
                this.AltWhereNonBlankOr(this.AltEmailAddress, "=", sqlparm);
            }
            if (sqlvoter.AltEmailAddress.Text != "")
            {
                ExtCore_SqlParm sqlparm2 = this.AddParm_String(sqlvoter.AltEmailAddress.Text);

                this.AltWhereNonBlankOr(this.EmailAddress, "=", sqlparm2);
                this.AltWhereNonBlankOr(this.AltEmailAddress, "=", sqlparm2);
            }

            this.AltWhereAnd(ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }
        public void LoadPotentialDuplicates_EmpIdOnly(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.EmployeeId, "=", sqlvoter.EmployeeId.Text);
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }
        public void LoadPotentialDuplicates_Phone(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            if (sqlvoter.PhoneHome.Text == "" && sqlvoter.PhoneCell.Text == "")
            {
                throw new ExtCore_Exception(ExtCore_Debug.GetSourceLoc());
            }

            InitializeSearch();

            string strWhere1 = "";
            string strWhere2 = "";

            if (sqlvoter.PhoneHome.Text != "")
            {
                ExtCore_SqlParm sqlparm = this.sqlparmlistWhere.AddParm_String(sqlvoter.PhoneHome.Text);

                strWhere1 = ExtCore_SqlTable.StringFromRelation(this.context, this.PhoneHome, "=", sqlparm);
                strWhere1 = ExtCore_SqlTable.StringFromRelation(this.context, this.PhoneCell, "=", sqlparm);
            }
            if (sqlvoter.PhoneCell.Text != "")
            {
                ExtCore_SqlParm sqlparm = this.sqlparmlistWhere.AddParm_String(sqlvoter.PhoneCell.Text);

                strWhere2 = ExtCore_SqlTable.StringFromRelation(this.context, PhoneHome, "=", sqlparm);
                strWhere2 = ExtCore_SqlTable.StringFromRelationAnd(this.context, strWhere1, this.PhoneCell, "=", sqlparm);
            }

            ExtCore_SqlParm sqlparm1 = this.sqlparmlistWhere.AddParm_Integer(sqlvoter.ContactId.Data);

            this.Where(strWhere1);
            this.WhereOr(strWhere2);
            this.WhereAnd(ContactId, "<>", sqlparm1);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }
        public void LoadPotentialDuplicates_PhoneCell(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.PhoneCell, "=", sqlvoter.PhoneCell.Text);
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }
        public void LoadPotentialDuplicates_PhoneHome(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.PhoneHome, "=", sqlvoter.PhoneHome.Text);
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }
        public void LoadPotentialDuplicates_VoterNumberOnly(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.VoterNumber, "=", sqlvoter.VoterNumber.Text);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            this.SqlLoad(sqlconn, true);
        }

        public TrlCore_SqlTable_VoterAddress Nest_ContactAddress()
        {
            if (this.sqlvoteraddressNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqlvoteraddressNest = new TrlCore_SqlTable_VoterAddress(this.context);

            this.Nest(sqlvoteraddressNest);

            return this.sqlvoteraddressNest;
        }
        public TrlCore_SqlTable_VoterAttributeAssignment Nest_ContactAttributeAssignment()
        {
            if (this.sqlvoterattributeassignmentNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqlvoterattributeassignmentNest = new TrlCore_SqlTable_VoterAttributeAssignment(this.context);

            this.Nest(sqlvoterattributeassignmentNest);

            return this.sqlvoterattributeassignmentNest;
        }
        public TrlCore_SqlTable_Contribution Nest_Contribution()
        {
            if (this.sqlcontributionNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqlcontributionNest = new TrlCore_SqlTable_Contribution(this.context);

            this.Nest(sqlcontributionNest);

            return this.sqlcontributionNest;
        }
        public TrlCore_SqlTable_VoterLawnSign Nest_LawnSign()
        {
            if (this.sqlvoterlawnsignNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqlvoterlawnsignNest = new TrlCore_SqlTable_VoterLawnSign(this.context);

            this.Nest(sqlvoterlawnsignNest);

            return this.sqlvoterlawnsignNest;
        }
        public TrlCore_SqlTable_Log Nest_Log()
        {
            if (this.sqllogNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqllogNest = new TrlCore_SqlTable_Log(this.context);

            this.Nest(sqllogNest);

            return this.sqllogNest;
        }
        public TrlCore_SqlTable_PledgeHeader Nest_PledgeHeader()
        {
            if (this.sqlpledgeheaderNest != null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc());
            }

            this.sqlpledgeheaderNest = new TrlCore_SqlTable_PledgeHeader(this.context);

            this.Nest(sqlpledgeheaderNest);

            return this.sqlpledgeheaderNest;
        }
        public void OpenExisting_Org(int intRow, int intId)
        {
            this.sqlorg.OpenExisting(intRow, intId);
        }
        public void OpenExisting_Database(int intRow, int intId)
        {
            this.GetDataThruView(intRow);

            try
            {
                System.Diagnostics.Process.Start(("https://www.vendor.example/app/client.application?operation=logontech" + "&" + "dbsource=mssql.vendor.example" + "&" + "dbname=" + this.sqlorg.sqlmetadatabase.DatabaseName.Text));
            }
            catch (Exception)
            {
                if (this.context.global.PlatformType == ExtCore_PlatformType.Desktop)
                {
                    ExtCore_Util.DisplayError(context, "Bummer. Some things are out of my control and this is one of them.\n" + "I'm unable to launch your browser :-(. \nGrrrr...");
                }
            }
        }
        public override void PrepareSearchResults(ExtCore_SqlConn sqlconn)
        {
            if (this.IncludeOther == false)
            {
                return;
            }

            int intCount = this.GetCountNet20(sqlconn);

            if (intCount != this.dtable.Rows.Count)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - new count = " + intCount.ToString() + ", old count = " + this.dtable.Rows.Count.ToString());
            }
        }
        public int ReadByEmail(ExtCore_SqlConn sqlconn, string strEmailAddress)
        {
            strEmailAddress = strEmailAddress.Trim();

            if (strEmailAddress == "")
            {
                return 1;
            }

            this.AltWhere(this.EmailAddress, "=", strEmailAddress);
            this.AltWhereAnd(this.EmailAddress, "<>", "");
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByEmployeeID(ExtCore_SqlConn sqlconn, string strEmployeeID)
        {
            strEmployeeID = strEmployeeID.Trim();

            if (strEmployeeID == "")
            {
                return 1;
            }

            this.AltWhere(this.EmployeeId, "=", strEmployeeID);
            this.AltWhereAnd(this.EmployeeId, "<>", "");
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByNameStreet(ExtCore_SqlConn sqlconn, string strLastName, string strFirstName, string strStreet, string strStreet2)
        {
            this.AltWhere(this.LastName, "=", strLastName);
            this.AltWhereAnd(FirstName, "=", strFirstName);
            this.AltWhereAnd(this.sqladdressHome.Street, "=", strStreet);

            if (strStreet2 != null)
            {
                this.AltWhereAnd(this.sqladdressHome.Street2, "=", strStreet2);
            }

            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByNameStreet(ExtCore_SqlConn sqlconn, string strLastName, string strFirstName, string strMiddleName, string strStreet, string strStreet2)
        {
            this.AltWhere(this.LastName, "=", strLastName);
            this.AltWhereAnd(FirstName, "=", strFirstName);
            this.AltWhereAnd(this.MiddleName, "=", strMiddleName);
            this.AltWhereAnd(this.sqladdressHome.Street, "=", strStreet);

            if (strStreet2 != null)
            {
                this.AltWhereAnd(this.sqladdressHome.Street2, "=", strStreet2);
            }

            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadBySOS(ExtCore_SqlConn sqlconn, string strSOSnumber)
        {
            strSOSnumber = strSOSnumber.Trim();

            if (this.context.global.Developer == true)
            {
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " strSosNumber =" + strSOSnumber + ".");
            }

            if (strSOSnumber == "")
            {
                return 1;
            }

            this.AltWhere(this.VoterNumber, "=", strSOSnumber);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadBySOSCounty(ExtCore_SqlConn sqlconn, string strSOSnumber, string strCounty)
        {
            strSOSnumber = strSOSnumber.Trim();
            strCounty = strCounty.Trim();

            if (strSOSnumber == "")
            {
                return 1;
            }

            if (strCounty == "")
            {
                return 1;
            }

            this.AltWhere(this.VoterNumber, "=", strSOSnumber);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.AltWhereAnd(this.sqladdressHome.County, "=", strCounty);
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadBySOSCounty_Registration(ExtCore_SqlConn sqlconn, string strSOSnumber, string strCounty)
        {
            strSOSnumber = strSOSnumber.Trim();
            strCounty = strCounty.Trim();

            if (strSOSnumber.Trim() == "")
            {
                return 1;
            }

            if (strCounty.Trim() == "")
            {
                return 1;
            }

            this.AltWhere(this.VoterNumber, "=", strSOSnumber);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.AltWhereAnd(this.sqladdressRegistration.County, "=", strCounty);
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadBySOSCountyCode(ExtCore_SqlConn sqlconn, string strSOSnumber, string strCountyCode)
        {
            strSOSnumber = strSOSnumber.Trim();
            strCountyCode = strCountyCode.Trim();

            if (strSOSnumber == "")
            {
                return 1;
            }

            if (strCountyCode == "")
            {
                return 1;
            }

            this.AltWhere(this.VoterNumber, "=", strSOSnumber);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.AltWhereAnd(this.sqladdressHome.CountyCode, "=", strCountyCode);
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadBySOSCountyCode_Registration(ExtCore_SqlConn sqlconn, string strSOSnumber, string strCountyCode)
        {
            strSOSnumber = strSOSnumber.Trim();
            strCountyCode = strCountyCode.Trim();

            if (strSOSnumber == "")
            {
                return 1;
            }

            if (strCountyCode == "")
            {
                return 1;
            }

            this.AltWhere(this.VoterNumber, "=", strSOSnumber);
            this.WhereAnd(this.VoterNumber, "<>", "");
            this.AltWhereAnd(this.sqladdressRegistration.CountyCode, "=", strCountyCode);
            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByStreetCityCounty(ExtCore_SqlConn sqlconn, string strStreet, string strCity, string strCounty)
        {
            this.AltWhere(this.sqladdressHome.Street, "=", strStreet);
            this.AltWhereAnd(this.sqladdressHome.City, "=", strCity);

            if (strCounty != null && strCounty.Trim() != "")
            {
                this.AltWhereAnd(this.sqladdressHome.County, "=", strCounty);
            }

            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByStreetCityZip(ExtCore_SqlConn sqlconn, string strStreet, string strCity, string strZipCode)
        {
            if (strZipCode != null && strZipCode.Length > 5)
            {
                strZipCode = strZipCode.Substring(0, 5);
            }

            this.AltWhere(this.sqladdressHome.Street, "=", strStreet);
            this.AltWhereAnd(this.sqladdressHome.City, "=", strCity);

            if (strZipCode != null && strZipCode.Trim() != "" && strZipCode.Length == 5)
            {
                this.AltWhereAnd(this.sqladdressHome.ZipCode, "=", strZipCode);
            }

            this.WhereAndNull(this.DeleteDate);

            return this.SqlRead(sqlconn);
        }
        public int ReadByVoterIDAsString(ExtCore_SqlConn sqlconn, string strVoterId)
        {
            strVoterId = strVoterId.Trim();

            if (strVoterId == "")
            {
                return 1;
            }

            int intVoterId = ExtCore_Int32.Parse(context, strVoterId, out bool flgIsError);

            if (flgIsError == true)
            {
                return 1;
            }

            this.AltWhere(this.ContactId, "=", intVoterId);
            this.WhereAndNull(this.DeleteDate);

            return this.SqlReadConditional(sqlconn);
        }
        public int ReadCurrent(ExtCore_SqlConn sqlconn, ref int intVoterId)
        {
            if (this.SqlReadConditional(sqlconn, intVoterId) == 0)
            {
                return 0;
            }

            TrlCore_SqlTable_MergeReference sqlmergereference = new TrlCore_SqlTable_MergeReference(this.context);

            sqlmergereference.sqldatabase = this.sqldatabase;

            sqlmergereference.SelectColumn(sqlmergereference.CurrentVoterId);
            sqlmergereference.AltWhere(sqlmergereference.OriginalVoterId, "=", intVoterId);

            if (sqlmergereference.SqlReadConditional(sqlconn) != 0)
            {
                return 1;
            }

            intVoterId = sqlmergereference.CurrentVoterId.Data;

            return this.SqlReadConditional(sqlconn, intVoterId);
        }
        public int ReadDuplicate_CellPhone(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.PhoneCell, "=", sqlvoter.PhoneCell.Text);
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            int intRecordFound = this.SqlReadConditional(sqlconn);

            return intRecordFound;
        }
        public int ReadDuplicate_HomePhone(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            this.AltWhere(this.PhoneHome, "=", sqlvoter.PhoneHome.Text);
            this.AltWhereAnd(this.ContactId, "<>", sqlvoter.ContactId.Data);
            this.WhereAndNull(this.DeleteDate);

            int intRecordFound = this.SqlReadConditional(sqlconn);

            return intRecordFound;
        }
        public int ReadDuplicate_LastFirstMiddleStreet(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter)
        {
            bool flgChanged = false;

            this.Conditional = true;
            {
                int intRecordFound = this.ReadDuplicate_LastFirstMiddleStreet_Detail(sqlconn, sqlvoter);

                this.Conditional = false;

                if (intRecordFound == 0)
                {
                    return 0;
                }
            }

            sqlvoter.sqladdressHome.Conform_Street(ref flgChanged);

            this.Conditional = true;
            {
                int intRecordFound = this.ReadDuplicate_LastFirstMiddleStreet_Detail(sqlconn, sqlvoter);

                this.Conditional = false;

                if (intRecordFound == 0)
                {
                    return 0;
                }
            }

            sqlvoter.Conform_Name_First();

            this.Conditional = true;
            {
                int intRecordFound = this.ReadDuplicate_LastFirstMiddleStreet_Detail(sqlconn, sqlvoter);

                this.Conditional = false;

                if (intRecordFound == 0)
                {
                    return 0;
                }
            }

            return 1;
        }
    }
}
