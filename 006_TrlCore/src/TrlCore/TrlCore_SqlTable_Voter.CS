namespace TrlCore
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Text;

   [ExtCore.SqlTableAttribute()]
   [ExtCore.SqlTableStoredColumnsAttribute()]
   [ExtCore.SqlTableVirtualColumnsAttribute()]
   [ExtCore.SqlTableRetiredColumnsAttribute()]
   [ExtCore.AutoUpdateAttribute()]
   public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
   {
      public new TrlCore_Context          context
      {
         get
         {
            return((TrlCore_Context)base.context);
         }

      }

      public override ExtCore.ExtCore_SqlTableStaticData  StaticData
      {
         get
         {
            return(_StaticData);
         }

      }

      public TrlCore_SqlTable_Voter(TrlCore_Context context) : base(context)
      {
         arrayCombine              = new ExtCore.ExtCore_GenericList_Tuple(context);
         sqlCommitteePrimary       = null;
         strCtrTotalAdHoc1Where    = StringFromRelation(context, "CL010557", ">", "1000.00", false);
      }

      public TrlCore_SqlTable_Voter(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
      {
         arrayCombine              = new ExtCore.ExtCore_GenericList_Tuple(context);
         sqlCommitteePrimary       = null;
         strCtrTotalAdHoc1Where    = StringFromRelation(context, "CL010557", ">", "1000.00", false);
      }

      public TrlCore_SqlTable_Voter(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
      {
         arrayCombine              = new ExtCore.ExtCore_GenericList_Tuple(context);
         sqlCommitteePrimary       = null;
         strCtrTotalAdHoc1Where    = StringFromRelation(context, "CL010557", ">", "1000.00", false);
      }

      public TrlCore_SqlTable_Voter(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
      {
         arrayCombine              = new ExtCore.ExtCore_GenericList_Tuple(context);
         sqlCommitteePrimary       = null;
         strCtrTotalAdHoc1Where    = StringFromRelation(context, "CL010557", ">", "1000.00", false);
      }

      public void AssureSubscribedAndUnsubscribedAgree()
      {
         if (EmailUnsubscribed.Data == true)
         {
            EmailListFlag.AssignIfDifferent(false);
         }
         if (AltEmailUnsubscribed.Data == true)
         {
            AltEmailListFlag.AssignIfDifferent(false);
         }
      }

      public void AssureSubscribedAndUnsubscribedAgree(ref bool flgUpdate)
      {
         if (EmailUnsubscribed.Data == true)
         {
            EmailListFlag.AssignIfDifferent(false, ref flgUpdate);
         }
         if (AltEmailUnsubscribed.Data == true)
         {
            AltEmailListFlag.AssignIfDifferent(false, ref flgUpdate);
         }
      }

      public override void BrowserRequest_GetGeoCodes()
      {
         ExtCore.ExtCore_Util.DisplayInformation(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - provide geogodes");
         ExtCore.ExtCore_Util.DisplayInformation(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - complete");
      }

      public TrlCore_Tuple_AddressBlock  Combine_CreateMailtoAddress()
      {
         TrlCore_Tuple_AddressBlock tupleaddressblock = new TrlCore_Tuple_AddressBlock(context);
         tupleaddressblock.Street1 = sqladdressMailing.Street.Text;
         tupleaddressblock.Street2 = sqladdressMailing.Street2.Text.Trim();
         tupleaddressblock.Street3 = sqladdressMailing.Street3.Text.Trim();
         tupleaddressblock.City = sqladdressMailing.City.Text;
         tupleaddressblock.State = sqladdressMailing.State.Text;
         tupleaddressblock.ZipCode = sqladdressMailing.ZipCode.Text;
         return(tupleaddressblock);
      }

      public int CompareFirstNames(TrlCore_SqlTable_Voter sqlvoter)
      {
         if (FirstName.Text == "")
         {
            return(0);
         }
         if (sqlvoter.FirstName.Text == "")
         {
            return(0);
         }
         string   strFirstName;
         string   strName             = FirstName.Text.ToLower();
         string   strNameOther        = sqlvoter.FirstName.Text.ToLower();

         if (strName == strNameOther)
         {
            return(0);
         }

         string   strNickName;
         ArrayList  array;

         // Check this against 2nd
         if (NickName.Text == "")
         {
            array = context.global.GetNickNamesForFirstName(strName);
            for (int x = 0; x < array.Count; x++)
            {
               strNickName = (string)(array[x]);
               strNickName = strNickName.ToLower();
               if (strNameOther == strNickName)
               {
                  return(0);
               }
            }
         }
         else
         {
            strNickName = NickName.Text.ToLower();
            if (strNameOther == strNickName)
            {
               return(0);
            }
            array = context.global.GetFirstNamesForNickName(strNickName);
            for (int x = 0; x < array.Count; x++)
            {
               strFirstName = (string)(array[x]);
               strFirstName = strFirstName.ToLower();
               if (strNameOther == strFirstName)
               {
                  return(0);
               }
            }
         }
         
         // Check this against 1st
         array = context.global.GetFirstNamesForNickName(strName);
         for (int x = 0; x < array.Count; x++)
         {
            strFirstName = (string)(array[x]);
            strFirstName = strFirstName.ToLower();
            if (strNameOther == strFirstName)
            {
               return(0);
            }
         }
         return(1);
      }

      public int CompareLastNames(TrlCore_SqlTable_Voter sqlvoter)
      {
         if (LastName.Text == "")
         {
            return(0);
         }
         if (sqlvoter.LastName.Text == "")
         {
            return(0);
         }
         return(String.Compare(sqlvoter.LastName.Text, LastName.Text, true));
      }

      public int CompareMiddleNames(TrlCore_SqlTable_Voter sqlvoter)
      {
         if (MiddleName.Text == "")
         {
            return(0);
         }
         if (sqlvoter.MiddleName.Text == "")
         {
            return(0);
         }
         bool     flgOneOfThem;
         string   strName             = sqlvoter.MiddleName.Text.ToLower();
         string   strNameOther        = MiddleName.Text.ToLower();

         if (strName == strNameOther)
         {
            return(0);
         }
         flgOneOfThem = false;
         if (strName.Length == 1)
         {
            flgOneOfThem = true;
         }
         if (strName.Length == 2)
         {
            if (strName.EndsWith(".") == true)
            {
               flgOneOfThem = true;
            }
         }
         if (strNameOther.Length == 1)
         {
            flgOneOfThem = true;
         }
         if (strNameOther.Length == 2)
         {
            if (strNameOther.EndsWith(".") == true)
            {
               flgOneOfThem = true;
            }
         }
         if (flgOneOfThem == true)
         {
            if (strName[0] == strNameOther[0])
            {
               return(0);
            }
         }
         return(1);
      }

      public static string  Conform_City(TrlCore_Context context, string strCity)
      {
         string   strCityConformed  = ExtCore.ExtCore_Util.SetFirstLetterToUpper(context, strCity);
         strCityConformed = strCityConformed.TrimStart();
         strCityConformed = ExtCore.ExtCore_String.RemoveExtraBlanks(context, strCityConformed);
         if (strCityConformed.StartsWith("Saint "))
         {
            strCityConformed = strCityConformed.Replace("Saint", "St");
            return(strCityConformed);
         }
         if (strCityConformed.StartsWith("St. "))
         {
            strCityConformed = strCityConformed.Replace("St.", "St");
            return(strCityConformed);
         }
         return(strCity);
      }

      public bool Conform_Name_First()
      {
         if (NickName.Text != "")
         {
            return(false);
         }
         context.global.LoadNickNames();
         foreach (ExtCore.ExtCore_Tuple tuple in context.global.NickNames)
         {
            if (tuple.String1 == FirstName.Text)
            {
               NickName.Text = FirstName.Text;
               FirstName.Text = tuple.String2;
               return(true);
            }
         }
         return(false);
      }

      public bool Conform_Name_Last()
      {
         if (LastName.Text == "")
         {
            return(false);
         }
         context.global.LoadLastNames();
         foreach (ExtCore.ExtCore_Tuple tuple in context.global.LastNames)
         {
            if (tuple.String1 == LastName.Text.ToLower())
            {
               LastName.Text = tuple.String2;
               return(true);
            }
         }
         return(false);
      }

      public static string  Conform_Name_Static(TrlCore_Context context, string strName)
      {
         context.global.LoadNickNames();
         foreach (ExtCore.ExtCore_Tuple tuple in context.global.NickNames)
         {
            if (tuple.String1 == strName)
            {
               strName = tuple.String2;
               break;
            }
         }
         return(strName);
      }

      public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
      {
      }

      public void CorrectDerivationAfterJoin()
      {
         FirstLastName.Derivation = "(" + FirstName.SqlColName + " + ' ' + " + LastName.SqlColName + ")";
         LastFirstMiddleName.Derivation = "(" + LastName.SqlColName + " + ', ' + " + FirstName.SqlColName + " + ' ' + " + MiddleName.SqlColName + ")";
      }

      public void CreateContributionElectionDescriptorSet(int intElectionId)
      {
         TrlCore_ContributionElectionDescriptorSet set = new TrlCore_ContributionElectionDescriptorSet(context);
         set.sqltable = (TrlCore_SqlTable_Voter)this;
         set.SpecifyVoter(ContactId.SqlColName);
         set.SpecifyElection(intElectionId);
         set.ColumnNameSuffix = intElectionId.ToString("0000");
         set.ColumnIDIncrement = 1000000; 
         set.datetimePeriodStart = datetimePeriodStart;
         set.datetimePeriodEnd = datetimePeriodEnd;
         set.Prepare();
         ContributionElectionDescriptorSets.Add(set);
      }

      public override void CreateDescriptors()
      {
      }

      public void CreateLegacyDescriptors_Household()
      {
      }

      public void CreateRecordCountDescriptors()
      {
      }

      public void CreateSQLProc_InsertIfNotFound(ExtCore.ExtCore_SqlConn sqlconn)
      {
         string strProc = "";
         List<ExtCore.ExtCore_DescObj> listdescobj = new List<ExtCore.ExtCore_DescObj>();
         List<ExtCore.ExtCore_DescObj> listdescobjAddress = new List<ExtCore.ExtCore_DescObj>();
         TrlCore_SqlTable_Address sqladdress = new TrlCore_SqlTable_Address(context);
         TrlCore_SqlTable_VoterAddress sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);

         try
         {
            strProc = "DROP PROC PR044961\n";
            this.SqlExecuteNonQuery(sqlconn, strProc);
         }
         catch (Exception)
         {
         }

         listdescobj.Add(AffidavitNumber);
         listdescobj.Add(AltEmailAddress);
         listdescobj.Add(AltEmailListFlag);
         listdescobj.Add(AltEmailNote);
         listdescobj.Add(PhoneAlt);
         listdescobj.Add(PhoneAlt2);
         listdescobj.Add(PhoneAlt2Ext);
         listdescobj.Add(PhoneAltExt);
         listdescobj.Add(BirthDate);
         listdescobj.Add(BirthPlace);
         listdescobj.Add(BirthYear);
         listdescobj.Add(PhoneBusFax);
         listdescobj.Add(PhoneBusFaxExt);
         listdescobj.Add(PhoneBus);
         listdescobj.Add(PhoneBusDirect);
         listdescobj.Add(PhoneBusDirectExt);
         listdescobj.Add(PhoneBusExt);
         listdescobj.Add(BusWebSite);
         listdescobj.Add(PhoneCell);
         listdescobj.Add(PhoneCellExt);
         listdescobj.Add(CFBRegistration);
         listdescobj.Add(ConduitFlag);
         listdescobj.Add(ContributorTypeId);
         listdescobj.Add(EmailAddress);
         listdescobj.Add(EmailListFlag); 
         listdescobj.Add(EmailNote);
         listdescobj.Add(EmployeeId);
         listdescobj.Add(Employer);
         listdescobj.Add(EntityFilerId);
         listdescobj.Add(Family);
         listdescobj.Add(FamilyId);
         listdescobj.Add(FamilySize);
         listdescobj.Add(PhoneFax);
         listdescobj.Add(PhoneFaxExt);
         listdescobj.Add(FirstName);
         listdescobj.Add(GroupNote);
         listdescobj.Add(PhoneHome);
         listdescobj.Add(PhoneHomeExt);
         listdescobj.Add(HouseholdNatRecord);
         listdescobj.Add(IssueNote);
         listdescobj.Add(JobTitle);
         listdescobj.Add(LastName);
         listdescobj.Add(LobbyistFlag);
         listdescobj.Add(PriorLastName);
         listdescobj.Add(MiddleName);
         listdescobj.Add(LastNCOAProcessDate);
         listdescobj.Add(NickName);
         listdescobj.Add(Notes);
         listdescobj.Add(Occupation);
         listdescobj.Add(Party);
         listdescobj.Add(PartyNote);
         listdescobj.Add(EmailReportedAsAbuse);
         listdescobj.Add(Profile);
         listdescobj.Add(RegistrationDate);
         listdescobj.Add(RegistrationLastChangedDate);
         listdescobj.Add(UserDate1);
         listdescobj.Add(UserDate2);
         listdescobj.Add(UserDate3);
         listdescobj.Add(UserDecimal01);
         listdescobj.Add(UserDecimal02);
         listdescobj.Add(UserDecimal03);
         listdescobj.Add(UserDecimal04);
         listdescobj.Add(RoleNote);
         listdescobj.Add(Sex);
         listdescobj.Add(Spouse);
         listdescobj.Add(SSNumber);
         listdescobj.Add(Suffix);
         listdescobj.Add(SupportNote);
         listdescobj.Add(Title);
         listdescobj.Add(User001);
         listdescobj.Add(User002);
         listdescobj.Add(User003);
         listdescobj.Add(User004);
         listdescobj.Add(User005);
         listdescobj.Add(User006);
         listdescobj.Add(User007);
         listdescobj.Add(User008);
         listdescobj.Add(User009);
         listdescobj.Add(User010);
         listdescobj.Add(User011);
         listdescobj.Add(User012);
         listdescobj.Add(VolunteerNote);
         listdescobj.Add(PollAssistance);
         listdescobj.Add(OccupationCode);
         listdescobj.Add(MiscString03);
         listdescobj.Add(VoterHistoryImport_VV);
         listdescobj.Add(VoterNumber);
         listdescobj.Add(WebSite);
         listdescobj.Add(CreateContactId);
         listdescobj.Add(CreateDate);
         listdescobj.Add(AddressDefaultDisplayId);
         listdescobj.Add(AddressMailingId);
         listdescobj.Add(AddressMainHomeId);
         listdescobj.Add(AddressMainWorkId);
         listdescobj.Add(AddressRegistrationId);
         listdescobj.Add(ContactId);

         listdescobjAddress.Add(sqladdress.CD);
         listdescobjAddress.Add(sqladdress.City);
         listdescobjAddress.Add(sqladdress.CityCouncilDistrict);
         listdescobjAddress.Add(sqladdress.Commissioner_PoliceJuryDistrict);
         listdescobjAddress.Add(sqladdress.County);
         listdescobjAddress.Add(sqladdress.CountyCode);
         listdescobjAddress.Add(sqladdress.HospitalDistrict);
         listdescobjAddress.Add(sqladdress.Judicial_AppealsCourtDistrict);
         listdescobjAddress.Add(sqladdress.Judicial_DistrictCourtDistrict);
         listdescobjAddress.Add(sqladdress.Judicial_JusticeofPeaceDistrict);
         listdescobjAddress.Add(sqladdress.Judicial_SupremeCourtDistrict);
         listdescobjAddress.Add(sqladdress.LD);
         listdescobjAddress.Add(sqladdress.MailCarrierRoute);
         listdescobjAddress.Add(sqladdress.MailDeliveryPoint);
         listdescobjAddress.Add(sqladdress.NationCode);
         listdescobjAddress.Add(sqladdress.ParkDistrict);
         listdescobjAddress.Add(sqladdress.PrecinctCode);
         listdescobjAddress.Add(sqladdress.PrecinctName);
         listdescobjAddress.Add(sqladdress.SchoolDistrict);
         listdescobjAddress.Add(sqladdress.SchoolSub_BoardDistrict);
         listdescobjAddress.Add(sqladdress.SD);
         listdescobjAddress.Add(sqladdress.SoilWaterDistrict);
         listdescobjAddress.Add(sqladdress.State);
         listdescobjAddress.Add(sqladdress.Street);
         listdescobjAddress.Add(sqladdress.Street2);
         listdescobjAddress.Add(sqladdress.Street3);
         listdescobjAddress.Add(sqladdress.StreetFraction);
         listdescobjAddress.Add(sqladdress.StreetName);
         listdescobjAddress.Add(sqladdress.StreetNumber);
         listdescobjAddress.Add(sqladdress.User01);
         listdescobjAddress.Add(sqladdress.User02);
         listdescobjAddress.Add(sqladdress.User03);
         listdescobjAddress.Add(sqladdress.User04);
         listdescobjAddress.Add(sqladdress.User05);
         listdescobjAddress.Add(sqladdress.User06);
         listdescobjAddress.Add(sqladdress.User07);
         listdescobjAddress.Add(sqladdress.User08);
         listdescobjAddress.Add(sqladdress.User09);
         listdescobjAddress.Add(sqladdress.User10);
         listdescobjAddress.Add(sqladdress.VoterWardCode);
         listdescobjAddress.Add(sqladdress.ZipCode);
         listdescobjAddress.Add(sqladdress.ZipCode5);

         strProc = "";
         strProc += "CREATE PROC PR044961\n";
         strProc += CreateSQLParameterList(null, listdescobj, false);
         strProc += ",@HOME_ADDRESSPRESENT bit = 0\n";
         strProc += "," + CreateSQLParameterList("HOME_", listdescobjAddress, false);
         strProc += ",@WORK_ADDRESSPRESENT bit = 0\n";
         strProc += "," + CreateSQLParameterList("WORK_", listdescobjAddress, false);
         strProc += ",@MAIL_ADDRESSPRESENT bit = 0\n";
         strProc += "," + CreateSQLParameterList("MAIL_", listdescobjAddress, false);
         strProc += "AS\n";

         strProc += CreateSQLProc_InsertVoter_Address(sqladdress, listdescobjAddress, "HOME_", AddressMainHomeId);
         strProc += CreateSQLProc_InsertVoter_Address(sqladdress, listdescobjAddress, "WORK_", AddressMainWorkId);
         strProc += CreateSQLProc_InsertVoter_Address(sqladdress, listdescobjAddress, "MAIL_", AddressMailingId);

         strProc += "INSERT INTO TB005498 WITH (ROWLOCK)\n";
         strProc += "(\n";
         strProc += this.CreateSQLColumnList(listdescobj, false);
         strProc += ")\n";
         strProc += "VALUES\n";
         strProc += "(\n";
         strProc += this.CreateSQLValueList(null, listdescobj, false);
         strProc += ")\n";
         strProc += "IF @@ROWCOUNT <> 1\n";
         strProc += "   RAISERROR ('InsertVoter - Unable to create voter record', 11, 1)\n";
         strProc += "SET " +ContactId.SqlVarName + " = SCOPE_IDENTITY()\n";

         strProc += "IF " + AddressMainHomeId.SqlVarName + " is NULL \n";
         strProc += "   SET " + AddressMainHomeId.SqlVarName + " = 0\n";
         strProc += "IF " + AddressMainWorkId.SqlVarName + " is NULL \n";
         strProc += "   SET " + AddressMainWorkId.SqlVarName + " = 0\n";
         strProc += "IF " + AddressMailingId.SqlVarName + " is NULL \n";
         strProc += "   SET " + AddressMailingId.SqlVarName + " = 0\n";

         strProc += "DECLARE @FLAGMAINHOME bit\n";
         strProc += "DECLARE @FLAGMAINWORK bit\n";
         strProc += "DECLARE @FLAGMAILING bit\n";

         strProc += "IF " + AddressMainHomeId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "SET @FLAGMAINHOME = 1\n";
         strProc += "INSERT INTO TB044698 WITH (ROWLOCK)\n";
         strProc += "(\n";
         strProc += sqlvoteraddress.ContactId.Name;      
         strProc += "," + sqlvoteraddress.AddressId.Name;     
         strProc += "," + sqlvoteraddress.Flag_MainHome.Name;   
         strProc += "," + sqlvoteraddress.Flag_MainWork.Name;   
         strProc += "," + sqlvoteraddress.Flag_Mailing.Name;
         strProc += ")\n";
         strProc += "VALUES\n";
         strProc += "(\n";
         strProc += ContactId.SqlVarName;
         strProc += "," + AddressMainHomeId.SqlVarName;
         strProc += ",@FLAGMAINHOME";
         strProc += ",@FLAGMAINWORK";
         strProc += ",@FLAGMAILING";
         strProc += ")\n";
         strProc += "END \n";

         strProc += "IF " + AddressMainWorkId.SqlVarName + " <> 0\n";
         strProc += "BEGIN \n";
         strProc += "INSERT INTO TB044698 WITH (ROWLOCK)\n";
         strProc += "(\n";
         strProc += sqlvoteraddress.ContactId.Name;      
         strProc += "," + sqlvoteraddress.AddressId.Name;     
         strProc += "," + sqlvoteraddress.Flag_MainWork.Name;   
         strProc += ")\n";
         strProc += "VALUES\n";
         strProc += "(\n";
         strProc += ContactId.SqlVarName;
         strProc += "," + AddressMainWorkId.SqlVarName;
         strProc += ",1";
         strProc += ")\n";
         strProc += "END \n";

         this.SqlExecuteNonQuery(sqlconn, strProc);
      }

      public string  CreateSQLProc_InsertVoter_Address(TrlCore_SqlTable_Address sqladdress, List<ExtCore.ExtCore_DescObj> listDescObjAddress, string strPrefix, ExtCore.ExtCore_DescInteger descAddressId)
      {
         StringBuilder  strbAddress = new StringBuilder(4000);

         strbAddress.Append("IF @" + strPrefix + "ADDRESSPRESENT = 1\n");
         strbAddress.Append("   BEGIN\n");

         strbAddress.Append("SELECT " + descAddressId.SqlVarName + " = " + sqladdress.AddressId.Name + " FROM TB044697 WHERE \n");
         strbAddress.Append(sqladdress.State.Name + " = @" + strPrefix + sqladdress.State.Name + " AND \n");
         strbAddress.Append(sqladdress.City.Name + " = @" + strPrefix + sqladdress.City.Name + " AND \n");
         strbAddress.Append(sqladdress.Street.Name + " = @" + strPrefix + sqladdress.Street.Name + " AND \n");
         strbAddress.Append(sqladdress.Street2.Name + " = @" + strPrefix + sqladdress.Street2.Name + " AND \n");
         strbAddress.Append(sqladdress.Street3.Name + " = @" + strPrefix + sqladdress.Street3.Name + "\n");

         strbAddress.Append("IF " + descAddressId.SqlVarName + " IS NULL\n");
         strbAddress.Append("   BEGIN\n");

         strbAddress.Append("INSERT INTO TB044697 WITH (ROWLOCK)\n");
         strbAddress.Append("(\n");
         strbAddress.Append(this.CreateSQLColumnList(listDescObjAddress, false));
         strbAddress.Append(")\n");
         strbAddress.Append("VALUES\n");
         strbAddress.Append("(\n");
         strbAddress.Append(this.CreateSQLValueList(strPrefix, listDescObjAddress, false));
         strbAddress.Append(")\n");
         strbAddress.Append("SET " + descAddressId.SqlVarName);
         strbAddress.Append(" = SCOPE_IDENTITY()\n");

         strbAddress.Append("   END\n");

         strbAddress.Append("   END\n");
         return(strbAddress.ToString());
      }
   }
}
