using System;
using System.Linq;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Windows.Forms;
using System.Data;

namespace TrlDeskNet
{
    //*******************************************************************
    //*
    //* Process to update the database with the Federal constituency
    //* Codes assigned to addresses
    //*
    //*******************************************************************
 
    public class TrlDesk_Compact_RefreshJurisdictionData : TrlDesk_Panel_Process
    {
        public ExtDesk_RichTextBox ctlMessage;

        public TrlCore_SqlTable_Address sqladdress;

        //*******************************************************************
        //*
        //* Constructor
        //*
        //*******************************************************************

        public TrlDesk_Compact_RefreshJurisdictionData(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {

            WindowId = 51824;
            WindowPreferenceVersion = 1;
        }

        //*******************************************************************
        //*
        //* Process logic
        //*
        //*******************************************************************


        public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
        {
            int cstatus;
            cstatus = 0;
            int count_updates = 0;
            int count_merges = 0;
            String by;
            ExtCore_SqlConn sqlconn = null;
            ExtCore_SqlConn sqlconnsqlselect = null;
            bool needsupdate;
            bool p;

            TrlCore_AddressMerge mergeaddress = new TrlCore_AddressMerge(context);

            TrlCore_SqlTable_Address sqladdressselect;
            TrlCore_SqlTable_Address sqladdresscheck;
            TrlCore_SqlTable_Address sqladdressupdate;

            //*******************************************************************
            //*
            //* Local storage & initialization
            //*
            //*******************************************************************


            sqladdress.EnsureDataPresentOpen();

            sqladdress.EnsureSelected(sqladdress.AddressId);
            sqladdress.EnsureSelected(sqladdress.Street);
            sqladdress.EnsureSelected(sqladdress.Street2);
            sqladdress.EnsureSelected(sqladdress.Street3);
            sqladdress.EnsureSelected(sqladdress.City);
            sqladdress.EnsureSelected(sqladdress.State);
            sqladdress.EnsureSelected(sqladdress.ZipCode);
            sqladdress.EnsureSelected(sqladdress.CountyCode);
            sqladdress.EnsureSelected(sqladdress.County);
            sqladdress.EnsureSelected(sqladdress.StreetName);
            sqladdress.EnsureSelected(sqladdress.StreetNumber);
            sqladdress.EnsureSelected(sqladdress.CD);
            sqladdress.EnsureSelected(sqladdress.SD);
            sqladdress.EnsureSelected(sqladdress.LD);
            sqladdress.EnsureSelected(sqladdress.VoterWardCode);
            sqladdress.EnsureSelected(sqladdress.PrecinctCode);
            sqladdress.EnsureSelected(sqladdress.PrecinctName);
            sqladdress.EnsureSelected(sqladdress.CityCouncilDistrict);
            sqladdress.EnsureSelected(sqladdress.Commissioner_PoliceJuryDistrict);
            sqladdress.EnsureSelected(sqladdress.HospitalDistrict);
            sqladdress.EnsureSelected(sqladdress.Judicial_DistrictCourtDistrict);
            sqladdress.EnsureSelected(sqladdress.Judicial_AppealsCourtDistrict);
            sqladdress.EnsureSelected(sqladdress.Judicial_JusticeofPeaceDistrict);
            sqladdress.EnsureSelected(sqladdress.Judicial_SupremeCourtDistrict);
            sqladdress.EnsureSelected(sqladdress.SchoolDistrict);
            sqladdress.EnsureSelected(sqladdress.SchoolSub_BoardDistrict);
            sqladdress.EnsureSelected(sqladdress.SoilWaterDistrict);
            sqladdress.EnsureSelected(sqladdress.ParkDistrict);
            sqladdress.EnsureSelected(sqladdress.PublicServiceComm);
            sqladdress.EnsureSelected(sqladdress.StateBoard_BESE);
            sqladdress.EnsureSelected(sqladdress.UpdateDate);
            sqladdress.EnsureSelected(sqladdress.DateJurisdictionDataRefreshed);
            sqladdress.EnsureSelected(sqladdress.User01);
            sqladdress.EnsureSelected(sqladdress.User02);
            sqladdress.EnsureSelected(sqladdress.User03);
            sqladdress.EnsureSelected(sqladdress.User04);
            sqladdress.EnsureSelected(sqladdress.User05);
            sqladdress.EnsureSelected(sqladdress.User06);
            sqladdress.EnsureSelected(sqladdress.User07);
            sqladdress.EnsureSelected(sqladdress.User08);
            sqladdress.EnsureSelected(sqladdress.User09);
            sqladdress.EnsureSelected(sqladdress.User10);


            sqladdress.EnsureDataPresentClose();


            DateTime verifydate;

            sqladdresscheck = new TrlCore_SqlTable_Address(context);
            sqladdresscheck.SelectColumn(sqladdresscheck.AddressId);

             
            sqladdressselect = new TrlCore_SqlTable_Address(context);


            switch (context.global.sqlcommitteeLogon.State.Text)
            {
                case "AK":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAAlaska;
                    break;

                case "AR":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAArkansas;
                    break;

                case "CO":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAColorado;
                    break;

                case "DC":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSADC;
                    break;

                case "FL":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAFlorida;
                    break;

                case "ID":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAIdaho;
                    break;

                case "IN":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAIndiana;
                    break;

                case "MN":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAMinnesota;
                    break;

                case "MS":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAMississippi;
                    break;

                case "MO":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAMissouri;
                    break;

                case "LA":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSALouisiana;
                    break;

                case "OH":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAOhio;
                    break;

                case "OK":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAOklahoma;
                    break;

                case "MI":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAMichigan;
                    break;

                case "NC":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSANorthCarolina;
                    break;

                case "NJ":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSANewJersey;
                    break;

                case "NY":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSANewYork;
                    break;


                case "RI":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSARhodeIsland;
                    break;

                case "VT":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAVermont;
                    break;


                case "WA":
                    sqladdressselect.sqldatabase = context.global.sqldatabaseUSAWashington;
                    break;

                default:
                    throw new ExtCore_Exception(null);

            }

            sqladdressselect.SelectColumn(sqladdressselect.NationCode);
            sqladdressselect.SelectColumn(sqladdressselect.Street);
            sqladdressselect.SelectColumn(sqladdressselect.Street2);
            sqladdressselect.SelectColumn(sqladdressselect.Street3);
            sqladdressselect.SelectColumn(sqladdressselect.City);
            sqladdressselect.SelectColumn(sqladdressselect.State);
            sqladdressselect.SelectColumn(sqladdressselect.ZipCode);
            sqladdressselect.SelectColumn(sqladdressselect.CountyCode);
            sqladdressselect.SelectColumn(sqladdressselect.County);
            sqladdressselect.SelectColumn(sqladdressselect.StreetName);
            sqladdressselect.SelectColumn(sqladdressselect.StreetNumber);
            sqladdressselect.SelectColumn(sqladdressselect.CD);
            sqladdressselect.SelectColumn(sqladdressselect.SD);
            sqladdressselect.SelectColumn(sqladdressselect.LD);
            sqladdressselect.SelectColumn(sqladdressselect.VoterWardCode);
            sqladdressselect.SelectColumn(sqladdressselect.PrecinctCode);
            sqladdressselect.SelectColumn(sqladdressselect.PrecinctName);
            sqladdressselect.SelectColumn(sqladdressselect.CityCouncilDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.Commissioner_PoliceJuryDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.HospitalDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.Judicial_DistrictCourtDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.Judicial_AppealsCourtDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.Judicial_JusticeofPeaceDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.Judicial_SupremeCourtDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.SchoolDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.SchoolSub_BoardDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.SoilWaterDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.ParkDistrict);
            sqladdressselect.SelectColumn(sqladdressselect.PublicServiceComm);
            sqladdressselect.SelectColumn(sqladdressselect.StateBoard_BESE);

            sqladdressselect.SelectColumn(sqladdressselect.User01);
            sqladdressselect.SelectColumn(sqladdressselect.User02);
            sqladdressselect.SelectColumn(sqladdressselect.User03);
            sqladdressselect.SelectColumn(sqladdressselect.User04);
            sqladdressselect.SelectColumn(sqladdressselect.User05);
            sqladdressselect.SelectColumn(sqladdressselect.User06);
            sqladdressselect.SelectColumn(sqladdressselect.User07);
            sqladdressselect.SelectColumn(sqladdressselect.User08);
            sqladdressselect.SelectColumn(sqladdressselect.User09);
            sqladdressselect.SelectColumn(sqladdressselect.User10);

      
            sqladdressselect.CreateDataTable();


            sqladdressupdate = new TrlCore_SqlTable_Address(context);
            sqladdressupdate.SelectColumn(sqladdressupdate.AddressId);
            sqladdressupdate.CreateDataTable();

      

            sqlconnsqlselect = sqladdressselect.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            try
            {


                //*******************************************************************
                //*
                //* Perform process
                //*
                //*******************************************************************

                ProgressBar_Overall.Maximum = sqladdress.dtable.Rows.Count;

                for (int i = 0; i < sqladdress.dtable.Rows.Count; i++)
                {
                    Label_Overall.Text = "Refreshing addresses -- " + i.ToString() + " addresses processed, " + count_updates.ToString() + " updates occurred, " + count_merges.ToString() + " merges occurred.";

                    ProgressBar_Overall.PerformStep();
                    ExtCore_Application.DoEvents(context);

                    cstatus  = sqladdress.GetData(i);

                    if (cstatus != 0)
                        continue;



                    if (sqladdress.Include.Data == false)
                        continue;

                    cstatus  = sqladdresscheck.SqlReadConditional(null, sqladdress.AddressId.Data);
                    if (cstatus != 0)
                        continue;


                    if (sqladdress.State.Text != context.global.sqlcommitteeLogon.State.Text)
                        continue;


                    if (sqladdress.Street.Text == "")
                        continue;

                    if (sqladdress.ZipCode.Text == "")
                    {
                        sqladdressselect.AltWhere(sqladdressselect.NationCode, "=", sqladdress.NationCode.Text);
                        sqladdressselect.AltWhereAnd(sqladdressselect.State, "=", sqladdress.State.Text);
                        sqladdressselect.AltWhereAnd(sqladdressselect.City, "=", sqladdress.City.Text);
                        sqladdressselect.AltWhereAnd(sqladdressselect.Street, "=", sqladdress.Street.Text);
                        sqladdressselect.AltWhereAnd(sqladdressselect.Street2, "=", sqladdress.Street2.Text);
                        sqladdressselect.AltWhereAnd(sqladdressselect.Street3, "=", sqladdress.Street3.Text);

                        sqladdressselect.SqlLoad(sqlconnsqlselect);


                        if (sqladdressselect.dtable.Rows.Count != 1)
                            continue;

                    }
                    else
                    {

                        if (sqladdress.ZipCode.Text.Length < 5)
                            continue;


                        sqladdressselect.AltWhere(sqladdressselect.ZipCode, " LIKE ", sqladdress.ZipCode.Text.Substring(0, 5) + "%");
                        sqladdressselect.AltWhereAnd(sqladdressselect.Street, "=", sqladdress.Street.Text);

                        sqladdressselect.SqlLoad(sqlconnsqlselect);

                        if (sqladdressselect.dtable.Rows.Count == 0)
                            continue;

                    }




                    needsupdate = false;
                    p = false;

                    if (sqladdress.ZipCode.Text == "") sqladdress.ZipCode.AssignIfDifferent(sqladdressselect.ZipCode, ref p);
                    if (sqladdress.City.Text == "") sqladdress.City.AssignIfDifferent(sqladdressselect.City, ref p);
                    if (sqladdress.State.Text == "") sqladdress.State.AssignIfDifferent(sqladdressselect.State, ref p);
                    if (sqladdress.NationCode.Text == "") sqladdress.NationCode.AssignIfDifferent(sqladdressselect.NationCode, ref p);

                    if (p == true)
                    {
                        bool mergeresult;

                        mergeresult = false;
                        cstatus  = sqladdressupdate.ReadConditional(null, sqladdress.NationCode.Text, sqladdress.State.Text, sqladdress.City.Text, sqladdress.Street.Text, sqladdress.Street2.Text, sqladdress.Street3.Text, sqladdress.ZipCode.Text);
                        if (cstatus == 0)
                        {
                            if (sqladdressupdate.AddressId.Data != sqladdress.AddressId.Data)
                                mergeresult = true;
                        }


                        if (mergeresult == true)
                        {
                            mergeaddress.Merge_ById(null, sqladdressupdate.AddressId.Data, sqladdress.AddressId.Data);
                            sqladdress.drow.Delete();
                            count_merges++;
                            continue;
                        }
                        else needsupdate = true;
                    }


                    sqladdress.CD.AssignIfDifferent(sqladdressselect.CD, ref needsupdate);
                    sqladdress.SD.AssignIfDifferent(sqladdressselect.SD, ref needsupdate);
                    sqladdress.LD.AssignIfDifferent(sqladdressselect.LD, ref needsupdate);

                    if (sqladdressselect.County.Text != "") sqladdress.County.AssignIfDifferent(sqladdressselect.County, ref needsupdate);

                    sqladdress.CountyCode.AssignIfDifferent(sqladdressselect.CountyCode, ref needsupdate);
                    sqladdress.PrecinctName.AssignIfDifferent(sqladdressselect.PrecinctName, ref needsupdate);
                    sqladdress.PrecinctCode.AssignIfDifferent(sqladdressselect.PrecinctCode, ref needsupdate);
                    sqladdress.VoterWardCode.AssignIfDifferent(sqladdressselect.VoterWardCode, ref needsupdate);
                    sqladdress.CityCouncilDistrict.AssignIfDifferent(sqladdressselect.CityCouncilDistrict, ref needsupdate);

                    sqladdress.SoilWaterDistrict.AssignIfDifferent(sqladdressselect.SoilWaterDistrict, ref needsupdate);
                    sqladdress.SchoolDistrict.AssignIfDifferent(sqladdressselect.SchoolDistrict, ref needsupdate);
                    sqladdress.SchoolSub_BoardDistrict.AssignIfDifferent(sqladdressselect.SchoolSub_BoardDistrict, ref needsupdate);
                    sqladdress.ParkDistrict.AssignIfDifferent(sqladdressselect.ParkDistrict, ref needsupdate);

                    sqladdress.Commissioner_PoliceJuryDistrict.AssignIfDifferent(sqladdressselect.Commissioner_PoliceJuryDistrict, ref needsupdate);
                    sqladdress.HospitalDistrict.AssignIfDifferent(sqladdressselect.HospitalDistrict, ref needsupdate);
                    sqladdress.Judicial_DistrictCourtDistrict.AssignIfDifferent(sqladdressselect.Judicial_DistrictCourtDistrict, ref needsupdate);
                    sqladdress.Judicial_AppealsCourtDistrict.AssignIfDifferent(sqladdressselect.Judicial_AppealsCourtDistrict, ref needsupdate);

                    sqladdress.Judicial_JusticeofPeaceDistrict.AssignIfDifferent(sqladdressselect.Judicial_JusticeofPeaceDistrict, ref needsupdate);
                    sqladdress.Judicial_SupremeCourtDistrict.AssignIfDifferent(sqladdressselect.Judicial_SupremeCourtDistrict, ref needsupdate);
                    sqladdress.PublicServiceComm.AssignIfDifferent(sqladdressselect.PublicServiceComm, ref needsupdate);
                    sqladdress.StateBoard_BESE.AssignIfDifferent(sqladdressselect.StateBoard_BESE, ref needsupdate);

                    if (sqladdressselect.User01.Text != "") sqladdress.User01.AssignIfDifferent(sqladdressselect.User01, ref needsupdate);
                    if (sqladdressselect.User02.Text != "") sqladdress.User02.AssignIfDifferent(sqladdressselect.User02, ref needsupdate);
                    if (sqladdressselect.User03.Text != "") sqladdress.User03.AssignIfDifferent(sqladdressselect.User03, ref needsupdate);
                    if (sqladdressselect.User04.Text != "") sqladdress.User04.AssignIfDifferent(sqladdressselect.User04, ref needsupdate);
                    if (sqladdressselect.User05.Text != "") sqladdress.User05.AssignIfDifferent(sqladdressselect.User05, ref needsupdate);
                    if (sqladdressselect.User06.Text != "") sqladdress.User06.AssignIfDifferent(sqladdressselect.User06, ref needsupdate);
                    if (sqladdressselect.User07.Text != "") sqladdress.User07.AssignIfDifferent(sqladdressselect.User07, ref needsupdate);
                    if (sqladdressselect.User08.Text != "") sqladdress.User08.AssignIfDifferent(sqladdressselect.User08, ref needsupdate);
                    if (sqladdressselect.User09.Text != "") sqladdress.User09.AssignIfDifferent(sqladdressselect.User09, ref needsupdate);
                    if (sqladdressselect.User10.Text != "") sqladdress.User10.AssignIfDifferent(sqladdressselect.User10, ref needsupdate);



                    verifydate = DateTime.Now;

                    if (sqladdress.DateJurisdictionDataRefreshed.Data.Date != verifydate.Date)
                    {
                        sqladdress.DateJurisdictionDataRefreshed.Data = verifydate;
                        needsupdate = true;
                    }


                    if (needsupdate == false)
                        continue;

                    sqladdress.UpdateDate.Data = verifydate;

                    by = "Refresh Political Jurisdiction Data for Address: " + sqladdress.GetDescription();

                    sqladdress.BeginAuditTran(ref sqlconn, sqladdress.TableId, sqladdress.AddressId.Data, by);

                    sqladdress.SqlUpdate(sqlconn, sqladdress.AddressId.Data);

                    sqladdress.CommitAuditTran(ref sqlconn);

                    sqladdress.SetData();


                    count_updates++;

                }

            }

            finally
            {
                sqlconnsqlselect.Close();
            }


            string message;

            message = "Refresh operation complete, " + count_updates.ToString() + " addresses updated, " + count_merges.ToString() + " addresses merged.";

            ExtCore_Util.DisplayResult(context, this, message);

            return DialogResult.OK;

        }
        //*******************************************************************
        //*
        //* Build UI
        //*
        //*******************************************************************

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Refresh Political Jurisdiction Information";



            ctlMessage = layout.CreateRichTextBox(320, 60, true);
            ctlMessage.SetFontBold();
            ctlMessage.Text = "For each included address in the current list, political jurisdiction information will be updated using information "  +
                "from the state registered voter list.";

            layout.NewHalfLine();

            this.OverallLabelHeight = 30;
            this.IncludeProgressBar = true;

        }

        //*******************************************************************
        //*
        //* Parameter validation
        //*
        //*******************************************************************

        public override void VerifyParameters()
        {

            switch (context.global.sqlcommitteeLogon.State.Text)
            {

                case "AK":
                case "AR":
                case "CO":
                case "DC":
                case "FL":
                case "ID":
                case "IN":
                case "LA":
                case "MI":
                case "MN":
                case "MO":
                case "NJ":
                case "NY":
                case "NC":
                case "OH":
                case "OK":
                case "VT":
                case "WA":
                    break;



                default:
                    throw new ExtCore_Exception("this item should not be in menu for this state");

            }

        }
    } // end of class
} // end of namespace
