using System;
using System.Data;

using ExtCore;

namespace TrlCore
{
    public partial class TrlCore_Global : ExtCore_Global
    {

        // -------------------------------------------------------------------------------------------
        // ==================================== START OF METHODS =====================================
        // -------------------------------------------------------------------------------------------

        public void GetProjectCategories(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
            sqlprojectcategory.SelectAll();
            sqlprojectcategory.SetOrder(sqlprojectcategory.Description,
                sqlprojectcategory.ProjectCategoryId);
            sqlgroupread.Read(sqlprojectcategory, sqlprojectcategory.SetSqlSelect());
        }

        public TrlCore_SqlTable_Project GetProjects(bool flgClear)
        {
            if (flgClear)
                sqlproject = null;
            return GetProjects();
        }

        public TrlCore_SqlTable_Project GetProjects()
        {
            if (sqlproject != null)
                return sqlproject;
            sqlproject = new TrlCore_SqlTable_Project(context);
            sqlproject.SelectAll();
            sqlproject.SetOrder(sqlproject.Description,
                sqlproject.ProjectId);
            sqlproject.SqlLoad(null);
            return sqlproject;
        }

        public void GetProjects(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlproject = new TrlCore_SqlTable_Project(context);
            sqlproject.SelectAll();
            sqlproject.SetOrder(sqlproject.Description,
                sqlproject.ProjectId);
            sqlgroupread.Read(sqlproject, sqlproject.SetSqlSelect());
        }

        public void GetRecurrenceTypes(ExtCore_SqlConn sqlconn)
        {
            if (sqlrecurrencetype != null)
                return;
            sqlrecurrencetype = new TrlCore_SqlTable_RecurrenceType(context);
            sqlrecurrencetype.SelectAll();
            sqlrecurrencetype.SetOrder(sqlrecurrencetype.Sequence);
            sqlrecurrencetype.SqlLoad(sqlconn);
        }

        public void GetRecurrenceTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlrecurrencetype = new TrlCore_SqlTable_RecurrenceType(context);
            sqlrecurrencetype.SelectAll();
            sqlrecurrencetype.SetOrder(sqlrecurrencetype.Sequence);
            sqlgroupread.Read(sqlrecurrencetype, sqlrecurrencetype.SetSqlSelect());
        }

        public void GetRecurrenceTypes(bool flgClear)
        {
            if (flgClear)
                sqlrecurrencetype = null;
            GetRecurrenceTypes();
        }

        public void GetRecurrenceTypes()
        {
            if (sqlrecurrencetype != null)
                return;
            sqlrecurrencetype = new TrlCore_SqlTable_RecurrenceType(context);
            sqlrecurrencetype.SelectAll();
            sqlrecurrencetype.SetOrder(sqlrecurrencetype.Sequence);
            sqlrecurrencetype.SqlLoad();
        }

        public string GetRelation(int intRelId)
        {
            return Relations[intRelId];
        }

        public ExtCore_DataList GetRelations(bool flgClear)
        {
            if (flgClear)
                sqlrelationtrl = null;
            GetRelations();
            return sqlrelationtrl.datalist;
        }

        public void GetRelations()
        {
            if (sqlrelationtrl != null)
                return;
            sqlrelationtrl = new TrlCore_SqlTable_Relation(context);
            sqlrelationtrl.TableNameAs = "TB050437";
            sqlrelationtrl.JoinOuter_Relation();
            sqlrelationtrl.SelectAll();
            sqlrelationtrl.SelectColumn(sqlrelationtrl.FullDescription);
            sqlrelationtrl.SelectColumn(sqlrelationtrl.sqlrelation.Description);
            sqlrelationtrl.SqlLoad();
            sqlrelationtrl.UpdateVirtualColumns();
            Relations = sqlrelationtrl.CreateArrayListIndex(sqlrelationtrl.Description);
        }

        public void GetRelations(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlrelationtrl = new TrlCore_SqlTable_Relation(context);
            sqlrelationtrl.TableNameAs = "TB050437";
            sqlrelationtrl.JoinOuter_Relation();
            sqlrelationtrl.SelectAll();
            sqlrelationtrl.SelectColumn(sqlrelationtrl.FullDescription);
            sqlrelationtrl.SelectColumn(sqlrelationtrl.sqlrelation.Description);
            sqlgroupread.Read(sqlrelationtrl, sqlrelationtrl.SetSqlSelect());
        }

        public TrlCore_SqlTable_ProductRelease GetReleases(bool flgClear)
        {
            if (flgClear)
                sqlrelease = null;
            return GetReleases();
        }

        public TrlCore_SqlTable_ProductRelease GetReleases()
        {
            if (sqlrelease != null)
                return sqlrelease;
            sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
            sqlrelease.SelectAll();
            sqlrelease.SetOrder(sqlrelease.ReleaseName,
                sqlrelease.ReleaseId);
            sqlrelease.SqlLoad(null);
            return sqlrelease;
        }

        public void GetReleases(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
            sqlrelease.SelectAll();
            sqlrelease.SetOrder(sqlrelease.ReleaseName,
                sqlrelease.ReleaseId);
            sqlgroupread.Read(sqlrelease, sqlrelease.SetSqlSelect());
        }

        public void GetReminderActions()
        {
            if (sqlreminderaction != null)
                return;
            sqlreminderaction = new TrlCore_SqlTable_ReminderAction(context, true);
            sqlreminderaction.SqlLoad(null, true);
        }

        public void GetReminderActions(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlreminderaction = new TrlCore_SqlTable_ReminderAction(context);
            sqlreminderaction.SelectAll();
            sqlgroupread.Read(sqlreminderaction, sqlreminderaction.SetSqlSelect());
        }

        public void GetReminderMethods()
        {
            if (sqlremindermethod != null)
                return;
            sqlremindermethod = new TrlCore_SqlTable_ReminderMethod(context, true);
            sqlremindermethod.SqlLoad(null, true);
        }

        public void GetReminderMethods(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlremindermethod = new TrlCore_SqlTable_ReminderMethod(context);
            sqlremindermethod.SelectAll();
            sqlgroupread.Read(sqlremindermethod, sqlremindermethod.SetSqlSelect());
        }

        public bool GetShowCommittee()
        {
            bool flgTemp = false;
            if (MultiCommitteeMode)
            { if (MultiCommitteeMasterUser)
                { flgTemp = true; }
            }
            else
            { if (sqldatabasePrimary.MultipleInternalCommittees)
                { flgTemp = true; }
            }
            return flgTemp;
        }

        public void GetSignTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlsigntype = new TrlCore_SqlTable_SignType(context);
            sqlsigntype.SelectAll();
            sqlgroupread.Read(sqlsigntype, sqlsigntype.SetSqlSelect());
        }

        public void GetSignTypes()
        {
            if (sqlsigntype != null)
                return;
            sqlsigntype = new TrlCore_SqlTable_SignType(context, true);
            sqlsigntype.SqlLoad(null, true);
        }

        public void GetSoftCreditTypes()
        {
            if (sqlsoftcredittype != null)
                return;
            sqlsoftcredittype = new TrlCore_SqlTable_SoftCreditType(context);
            sqlsoftcredittype.SelectAll();
            sqlsoftcredittype.SetOrder(sqlsoftcredittype.Description,
                sqlsoftcredittype.SoftCreditTypeId);
            sqlsoftcredittype.SqlLoad(null, true);
        }

        public void GetSoftCreditTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlsoftcredittype = new TrlCore_SqlTable_SoftCreditType(context);
            sqlsoftcredittype.SetOrder(sqlsoftcredittype.Description,
                sqlsoftcredittype.SoftCreditTypeId);
            sqlsoftcredittype.SelectAll();
            sqlgroupread.Read(sqlsoftcredittype, sqlsoftcredittype.SetSqlSelect());
        }

        public TrlCore_SqlTable_PaymentMethod GetSqlPaymentMethods(bool flgClear)
        {
            if (flgClear)
                sqlpaymentmethod = null;
            return GetSqlPaymentMethods();
        }

        public TrlCore_SqlTable_PaymentMethod GetSqlPaymentMethods()
        {
            if (sqlpaymentmethod != null)
                return sqlpaymentmethod;
            sqlpaymentmethod = new TrlCore_SqlTable_PaymentMethod(context);
            sqlpaymentmethod.SelectAll();
            sqlpaymentmethod.SqlLoad(null);
            return sqlpaymentmethod;
        }

        public void GetSqlPaymentMethods(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlpaymentmethod = new TrlCore_SqlTable_PaymentMethod(context);
            sqlpaymentmethod.SetOrder(sqlpaymentmethod.Description);
            sqlpaymentmethod.SelectAll();
            sqlgroupread.Read(sqlpaymentmethod, sqlpaymentmethod.SetSqlSelect());
        }

        public TrlCore_SqlDatabase GetStateDatabase(string strState)
        {
            string strStateTemp = strState.ToLower();

            if (strStateTemp == "arkansas" || strStateTemp == "ar")
            {
                return context.global.sqldatabaseUSAArkansas;
            }
            else if (strStateTemp == "colorado" || strStateTemp == "co")
            {
                return context.global.sqldatabaseUSAColorado;
            }
            else if (strStateTemp == "washington d.c." || strStateTemp == "washington dc" || strStateTemp == "dc" || strStateTemp == "d.c.")
            {
                return context.global.sqldatabaseUSADC;
            }
            else if (strStateTemp == "florida" || strStateTemp == "fl")
            {
                return context.global.sqldatabaseUSAFlorida;
            }
            else if (strStateTemp == "idaho" || strStateTemp == "id")
            {
                return context.global.sqldatabaseUSAIdaho;
            }
            else if (strStateTemp == "indiana" || strStateTemp == "in")
            {
                return context.global.sqldatabaseUSAIndiana;
            }
            else if (strStateTemp == "louisiana" || strStateTemp == "la")
            {
                return context.global.sqldatabaseUSALouisiana;
            }
            else if (strStateTemp == "michigan" || strStateTemp == "mi")
            {
                return context.global.sqldatabaseUSAMichigan;
            }
            else if (strStateTemp == "minnesota" || strStateTemp == "mn")
            {
                return context.global.sqldatabaseUSAMinnesota;
            }
            else if (strStateTemp == "mississippi" || strStateTemp == "ms")
            {
                return context.global.sqldatabaseUSAMississippi;
            }
            else if (strStateTemp == "missouri" || strStateTemp == "mo")
            {
                return context.global.sqldatabaseUSAMissouri;
            }
            else if (strStateTemp == "new jersey" || strStateTemp == "nj")
            {
                return context.global.sqldatabaseUSANewJersey;
            }
            else if (strStateTemp == "new york" || strStateTemp == "ny")
            {
                return context.global.sqldatabaseUSANewYork;
            }
            else if (strStateTemp == "north carolina" || strStateTemp == "nc")
            {
                return context.global.sqldatabaseUSANorthCarolina;
            }
            else if (strStateTemp == "oklahoma" || strStateTemp == "ok")
            {
                return context.global.sqldatabaseUSAOklahoma;
            }
            else if (strStateTemp == "ohio" || strStateTemp == "oh")
            {
                return context.global.sqldatabaseUSAOhio;
            }
            else if (strStateTemp == "rhode island" || strStateTemp == "ri" || strStateTemp == "rhodeisland")
            {
                return context.global.sqldatabaseUSARhodeIsland;
            }
            else if (strStateTemp == "vermont" || strStateTemp == "vt" )
            {
                return context.global.sqldatabaseUSAVermont; 
            }
            else if (strStateTemp == "washington" || strStateTemp == "wa") 
            {
                return context.global.sqldatabaseUSAWashington;
            }
            else
            { throw new ExtCore_Exception("Unsupported state voter database"); }
        }

        public void GetStateElectionTypes(bool flgClear)
        {
            if (flgClear)
                sqlstateelectiontype = null;
            GetStateElectionTypes();
        }

        public void GetStateElectionTypes()
        {
            if (sqlstateelectiontype != null)
                return;
            sqlstateelectiontype = new TrlCore_SqlTable_StateElectionType(context);
            sqlstateelectiontype.Join_State();
            sqlstateelectiontype.SelectAll();
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateId);
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateName);
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateCode);
            sqlstateelectiontype.SqlLoad();
        }

        public void GetStateElectionTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstateelectiontype = new TrlCore_SqlTable_StateElectionType(context);
            sqlstateelectiontype.Join_State();
            sqlstateelectiontype.SelectAll();
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateId);
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateName);
            sqlstateelectiontype.SelectColumn(sqlstateelectiontype.sqlstate.StateCode);
            sqlstateelectiontype.SetOrder(sqlstateelectiontype.StateId, sqlstateelectiontype.ElectionTypeName);
            sqlgroupread.Read(sqlstateelectiontype, sqlstateelectiontype.SetSqlSelect());
        }

        public void GetStateHouseDistricts()
        {
            if (sqlstatehousedistrict != null)
                return;
            sqlstatehousedistrict = new TrlCore_SqlTable_StateHouseDistrict(context, true);
            sqlstatehousedistrict.Join_State();
            sqlstatehousedistrict.SetOrder(sqlstatehousedistrict.sqlstate.StateCode,
                sqlstatehousedistrict.HouseDistrict);
            sqlstatehousedistrict.SelectAll();
            sqlstatehousedistrict.SelectColumn(sqlstatehousedistrict.sqlstate.StateCode);
            sqlstatehousedistrict.SelectColumn(sqlstatehousedistrict.sqlstate.StateName);
            sqlstatehousedistrict.SqlLoad(null, true);
        }

        public void GetStateHouseDistricts(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstatehousedistrict = new TrlCore_SqlTable_StateHouseDistrict(context);
            sqlstatehousedistrict.Join_State();
            sqlstatehousedistrict.SetOrder(sqlstatehousedistrict.sqlstate.StateCode,
                sqlstatehousedistrict.HouseDistrict);
            sqlstatehousedistrict.SelectAll();
            sqlstatehousedistrict.SelectColumn(sqlstatehousedistrict.sqlstate.StateCode);
            sqlstatehousedistrict.SelectColumn(sqlstatehousedistrict.sqlstate.StateName);
            sqlgroupread.Read(sqlstatehousedistrict, sqlstatehousedistrict.SetSqlSelect());
        }

        public void GetStateOccupationTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstateoccupationtype = new TrlCore_SqlTable_StateOccupationType(context, true);
            sqlstateoccupationtype.SetOrder(sqlstateoccupationtype.StateId,
                sqlstateoccupationtype.Description);
            sqlgroupread.Read(sqlstateoccupationtype, sqlstateoccupationtype.SetSqlSelect());
        }

        public void GetStateOccupationTypes(bool flgClear)
        {
            if (flgClear)
                sqlstateoccupationtype = null;
            GetStateOccupationTypes();
        }

        public void GetStateOccupationTypes()
        {
            if (sqlstateoccupationtype != null)
                return;
            sqlstateoccupationtype = new TrlCore_SqlTable_StateOccupationType(context, true);
            sqlstateoccupationtype.SqlLoad();
        }

        public void GetStateOfficeTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context, true);
            sqlstateofficetype.SetOrder(sqlstateofficetype.NationId,
                sqlstateofficetype.StateId, sqlstateofficetype.OfficeTypeId);
            sqlgroupread.Read(sqlstateofficetype, sqlstateofficetype.SetSqlSelect());
        }

        public void GetStateOfficeTypes()
        {
            if (sqlstateofficetype != null)
                return;
            sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context, true);
            sqlstateofficetype.SqlLoad();
        }

        public void GetStateOfficeTypes(bool flgClear)
        {
            if (flgClear)
                sqlstateofficetype = null;
            GetStateOfficeTypes();
        }

        public TrlCore_SqlTable_State GetStates(bool flgClear)
        {
            if (flgClear)
                sqlstate = null;
            return GetStates();
        }

        public TrlCore_SqlTable_State GetStates()
        {
            if (sqlstate != null)
                return sqlstate;
            sqlstate = new TrlCore_SqlTable_State(context);
            sqlstate.Join_Nation();
            sqlstate.SelectAll();
            sqlstate.EnsureSelected(sqlstate.sqlnation.NationCode);
            sqlstate.SqlLoad(null);
            return sqlstate;
        }

        public void GetStates(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstate = new TrlCore_SqlTable_State(context);
            sqlstate.Join_Nation();
            sqlstate.SelectAll();
            sqlstate.EnsureSelected(sqlstate.sqlnation.NationCode);
            sqlstate.SetOrder(sqlstate.NationId, sqlstate.StateName);
            sqlgroupread.Read(sqlstate, sqlstate.SetSqlSelect());
        }

        public void GetStateSenateDistricts()
        {
            if (sqlstatesenatedistrict != null)
                return;
            sqlstatesenatedistrict = new TrlCore_SqlTable_StateSenateDistrict(context, true);
            sqlstatesenatedistrict.Join_State();
            sqlstatesenatedistrict.SetOrder(sqlstatesenatedistrict.sqlstate.StateCode,
                sqlstatesenatedistrict.SenateDistrict);
            sqlstatesenatedistrict.SelectAll();
            sqlstatesenatedistrict.SelectColumn(sqlstatesenatedistrict.sqlstate.StateCode);
            sqlstatesenatedistrict.SelectColumn(sqlstatesenatedistrict.sqlstate.StateName);
            sqlstatesenatedistrict.SqlLoad(null, true);
        }

        public void GetStateSenateDistricts(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlstatesenatedistrict = new TrlCore_SqlTable_StateSenateDistrict(context);
            sqlstatesenatedistrict.Join_State();
            sqlstatesenatedistrict.SetOrder(sqlstatesenatedistrict.sqlstate.StateCode,
                sqlstatesenatedistrict.SenateDistrict);
            sqlstatesenatedistrict.SelectAll();
            sqlstatesenatedistrict.SelectColumn(sqlstatesenatedistrict.sqlstate.StateCode);
            sqlstatesenatedistrict.SelectColumn(sqlstatesenatedistrict.sqlstate.StateName);
            sqlgroupread.Read(sqlstatesenatedistrict, sqlstatesenatedistrict.SetSqlSelect());
        }

        public void GetStateZipCodeLabels(string strNationCode, out String str1,
            out String str2)
        {
            int intRec;
            TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();
            str1 = "";
            str2 = "";
            if (strNationCode=="")
                strNationCode = context.global.sqlcommitteeLogon.NationCode.Text;
            for (intRec = 0; intRec < sqlnation.dtable.Rows.Count; intRec++)
            { 
                sqlnation.GetData(intRec);
                if (sqlnation.NationCode.Text == strNationCode)
                { str1 = sqlnation.PrimaryDivision.Text;
                    if (strNationCode == "US")
                    { str2 = "Zip Code"; }
                    else
                    { str2 = "Postal Code"; }
                    break;
                }
            }
        }

        public TrlCore_SqlTable_TaskRecurrenceCycle GetTaskRecurrenceCycles(bool flgClear)
        {
            if (flgClear)
                sqltaskrecurrencecycle = null;
            return GetTaskRecurrenceCycles();
        }

        public TrlCore_SqlTable_TaskRecurrenceCycle GetTaskRecurrenceCycles()
        {
            if (sqltaskrecurrencecycle != null)
                return sqltaskrecurrencecycle;
            sqltaskrecurrencecycle = new TrlCore_SqlTable_TaskRecurrenceCycle(context);
            sqltaskrecurrencecycle.SelectAll();
            sqltaskrecurrencecycle.SetOrder(sqltaskrecurrencecycle.TaskRecurrenceCycleId);
            sqltaskrecurrencecycle.SqlLoad();
            return sqltaskrecurrencecycle;
        }

        public void GetTaskRecurrenceCycles(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqltaskrecurrencecycle = new TrlCore_SqlTable_TaskRecurrenceCycle(context);
            sqltaskrecurrencecycle.SelectAll();
            sqltaskrecurrencecycle.SetOrder(sqltaskrecurrencecycle.TaskRecurrenceCycleId);
            sqlgroupread.Read(sqltaskrecurrencecycle, sqltaskrecurrencecycle.SetSqlSelect());
        }

        public void GetTimeTypes(bool flgClear)
        {
            if (flgClear)
                sqltimetype = null;
            GetTimeTypes();
        }

        public void GetTimeTypes()
        {
            if (sqltimetype != null)
                return;
            sqltimetype = new TrlCore_SqlTable_TimeType(context);
            sqltimetype.SelectAll();
            sqltimetype.SqlLoad();
        }

        public void GetTimeTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqltimetype = new TrlCore_SqlTable_TimeType(context);
            sqltimetype.SelectAll();
            sqlgroupread.Read(sqltimetype,
                sqltimetype.SetSqlSelect());
        }

        public void GetTransactionTypes(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqltransactiontype = new TrlCore_SqlTable_TransactionType(context);
            sqltransactiontype.SelectAll();
            sqlgroupread.Read(sqltransactiontype,
                sqltransactiontype.SetSqlSelect());
        }

        public TrlCore_SqlTable_TransactionType GetTransactionTypes()
        {
            if (sqltransactiontype != null)
                return sqltransactiontype;
            sqltransactiontype = new TrlCore_SqlTable_TransactionType(context, true);
            sqltransactiontype.SqlLoad(null, true);
            return sqltransactiontype;
        }

        public void GetTransferers(bool flgClear)
        {
            if (flgClear)
                sqltransferer = null;
            GetTransferers();
        }

        public void GetTransferers()
        {
            if (sqltransferer != null)
                return;
            sqltransferer = new TrlCore_SqlTable_Transferer(context);
            sqltransferer.SelectAll();
            sqltransferer.SqlLoad();
        }

        public void GetTransferers(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqltransferer = new TrlCore_SqlTable_Transferer(context);
            sqltransferer.SelectAll();
            sqlgroupread.Read(sqltransferer,
                sqltransferer.SetSqlSelect());
        }

        public void GetTransfersIn(bool flgClear)
        {
            if (flgClear)
                sqltransferin = null;
            GetTransfersIn();
        }

        public void GetTransfersIn()
        {
            if (sqltransferin != null)
                return;
            sqltransferin = new TrlCore_SqlTable_TransferIn(context);
            sqltransferin.SelectAll();
            sqltransferin.SqlLoad();
        }

        public void GetTransfersIn(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqltransferin = new TrlCore_SqlTable_TransferIn(context);
            sqltransferin.SelectAll();
            sqlgroupread.Read(sqltransferin,
                sqltransferin.SetSqlSelect());
        }

        public TrlCore_SqlTable_Turf GetTurfs(bool flgClear)
        {
            if (flgClear)
                sqlturf = null;
            return GetTurfs();
        }

        public TrlCore_SqlTable_Turf GetTurfs()
        {
            if (sqlturf != null)
                return sqlturf;
            sqlturf = new TrlCore_SqlTable_Turf(context);
            sqlturf.SelectAll();
            sqlturf.strOrder = sqlturf.Name.SqlColName;
            sqlturf.SqlLoad();
            Turfs = sqlturf.CreateArrayListIndex(sqlturf.Name);
            return sqlturf;
        }

        public TrlCore_SqlTable_Turf GetTurfs(ExtCore_SqlConn sqlconn, bool flgClear)
        {
            if (flgClear)
                sqlturf = null;
            return GetTurfs(sqlconn);
        }

        public TrlCore_SqlTable_Turf GetTurfs(ExtCore_SqlConn sqlconn)
        {
            if (sqlturf != null)
            {
                return sqlturf;
            }
            sqlturf = new TrlCore_SqlTable_Turf(context);
            sqlturf.SelectAll();
            sqlturf.strOrder = sqlturf.Name.SqlColName;
            sqlturf.SqlLoad(sqlconn);
            Turfs = sqlturf.CreateArrayListIndex(sqlturf.Name);
            return sqlturf;
        }

        public void GetTurfs(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlturf = new TrlCore_SqlTable_Turf(context);
            sqlturf.SelectAll();
            sqlturf.strOrder = sqlturf.Name.SqlColName;
            sqlgroupread.Read(sqlturf, sqlturf.SetSqlSelect());
        }

        public ExtCore_Twilio GetTwilioMasterRestClient()
        {
            if (!sqldatabasePrimary.IsLicense)
            {
                throw new ExtCore_Exception();
            }
            if (context.global.twilioMaster == null)
            {
                context.global.twilioMaster =
                    new ExtCore_Twilio(context, sqlmaster.TwilioAccountSid.Text,
                    sqlmaster.TwilioAuthToken.Text);
                context.global.twilioMaster.AccountSid = sqlmaster.TwilioAccountSid.Text;
            }

            return context.global.twilioMaster;
        }

        public ExtCore_Twilio GetTwilioRestClient()
        {
            if (sqlcommitteeLogon.TwilioAccountSid.Text == "")
            {
                throw new ExtCore_Exception();
            }
            if (context.global.twilio == null)
            {
                context.global.twilio =
                   new ExtCore_Twilio(context, sqlcommitteeLogon.TwilioAccountSid.Text,
                   sqlcommitteeLogon.TwilioAuthToken.Text);
                context.global.twilio.AccountSid = sqlcommitteeLogon.TwilioAccountSid.Text;
            }
            return context.global.twilio;
        }

        // -------------------------------------------------------------------------------------------
        // ===================================== END OF METHODS ======================================
        // -------------------------------------------------------------------------------------------



    } // END of class
} // END of namespace
