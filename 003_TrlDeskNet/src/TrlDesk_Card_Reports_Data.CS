using System;
using System.Data;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;
using static System.Collections.Specialized.BitVector32;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Reports_Data
    {
        public TrlCore_Context context { get; set; }
        public DateTime DtBeginPeriod;
        public DateTime DtBeginTime;
        public DateTime DtEndingTime;

        public TrlDesk_Compact_Disclosure_FEC FormCompact;
        public TrlDesk_Compact_Report_Amount FormAmount;
        public TrlDesk_Compact_Report_Choice FormChoice;
        public TrlDesk_Compact_Report_DateStartStop FormDate;

        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_AccountTransfer sqlaccounttransfer;
        public TrlCore_SqlTable_AppointmentCategory sqleventcategory;
        public TrlCore_SqlTable_Candidate sqlcandidate;
        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Contribution sqlcontributionnonmon;
        public TrlCore_SqlTable_Contribution sqlcontributionpartnership;
        public TrlCore_SqlTable_Contribution sqlcontributionpyettl;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
        public TrlCore_SqlTable_Deposit sqldeposit;
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Election sqlelectionpartnership;
        public TrlCore_SqlTable_ElectionType sqlelectiontype;
        public TrlCore_SqlTable_Event sqlevent;
        public TrlCore_SqlTable_Event sqlevent2;
        public TrlCore_SqlTable_Event sqleventctr;
        public TrlCore_SqlTable_Event sqleventexp;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_Expenditure sqlexpenditure2;
        public TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        public TrlCore_SqlTable_Invoice Xsqlinvoice;
        public TrlCore_SqlTable_Invoice sqlinvoiceexp;
        public TrlCore_SqlTable_Lender sqllender;
        public TrlCore_SqlTable_Loan sqlloan;
        public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
        public TrlCore_SqlTable_LoanPayment sqlloanpayment;
        public TrlCore_SqlTable_Payee sqlpayee;
        public TrlCore_SqlTable_Payer sqlpayer;
        public TrlCore_SqlTable_Receipt sqlreceipt;
        public TrlCore_SqlTable_Transaction sqltransaction;
        public TrlCore_SqlTable_Transferee sqltransferee;
        public TrlCore_SqlTable_Transferer sqltransferer;
        public TrlCore_SqlTable_TransferIn sqltransferin;
        public TrlCore_SqlTable_TransferOut sqltransferout;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoter2;
        public TrlCore_SqlTable_Voter sqlvoter3;
        public TrlCore_SqlTable_Voter sqlvoterpartnership;
        public TrlCore_SqlTable_VoterLawnSign sqllawnsign;
        public TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer;
        public TrlCore_SqlTable_ZipCode sqlzipcode;

        public TrlDesk_Card_Reports_Data(TrlCore_Context context, TrlDesk_Compact_Report_DateStartStop compactreportdatestartstop)
        {
            this.context = context;
            FormDate = compactreportdatestartstop;
        }
        public TrlDesk_Card_Reports_Data(TrlCore_Context context, TrlDesk_Compact_Report_Amount compactreportamount)
        {
            this.context = context;
            FormAmount = compactreportamount;
        }
        public TrlDesk_Card_Reports_Data(TrlCore_Context context, TrlDesk_Compact_Report_Choice compactreportchoice)
        {
            this.context = context;
            FormChoice = compactreportchoice;
        }
        public TrlDesk_Card_Reports_Data(TrlCore_Context context)
        {
            this.context = context;
        }

        public void Rpt_BankDeposit()
        {
            sqldeposit = new TrlCore_SqlTable_Deposit(context);
            sqlaccount = new TrlCore_SqlTable_Account(context);
            sqldeposit.Join(sqlaccount, "CL011302", "CL01135 ");

            sqldeposit.SelectColumn(11335);
            sqldeposit.SelectColumn(11336);
            sqldeposit.SelectColumn(11302);
            sqldeposit.SelectColumn(11300);
            sqldeposit.SelectColumn(11305);
            sqldeposit.SelectColumn(11304);
            sqldeposit.SelectColumn(11299);

            sqldeposit.AltWhere(sqldeposit.DepositId, "<>", 0);
            if (FormDate!=null)
            {
                sqldeposit.AltWhereDateRangeAnd(sqldeposit.DepositDate, FormDate.DateFrom, FormDate.DateTo);
            }
            sqldeposit.strOrder = "CL011299,CL011302";
            sqldeposit.SqlLoad(null);
        }
        public void Rpt_byEvent_ProjectedSummary()
        {
            int intId = FormChoice.ctlChoices.GetId();
            sqlevent = new TrlCore_SqlTable_Event(context,true);

            if (FormChoice!=null)
            {
                if (intId == 0)
                {
                    sqlevent.AltWhere(sqlevent.EventId, ">", 0);
                }
                else
                {
                    sqlevent.AltWhere(sqlevent.EventId, "=", intId);
                }
            }
            sqlevent.strOrder = "CL011279";
            sqlevent.SqlLoad(null);
        }
        public void Rpt_byEvent_ProjectedVsActual()
        {
            int intId = FormChoice.ctlChoices.GetId();

            sqlevent = new TrlCore_SqlTable_Event(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqleventexp = new TrlCore_SqlTable_Event(context);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            sqleventctr = new TrlCore_SqlTable_Event(context);

            sqlevent.strOrder = "CL011279";
            if (FormChoice != null)
            {
                if (intId == 0)
                {
                    sqlevent.AltWhere(sqlevent.EventId, ">", 0);
                }
                else
                {
                    sqlevent.AltWhere(sqlevent.EventId, "=", intId);
                }
            }
            sqlevent.SqlLoad(null);

            sqlexpenditure.Join(Xsqlinvoice, sqlexpenditure.InvoiceId.SqlColName, "CL010993");
            sqlexpenditure.Join(sqleventexp, "CL042410", "CL011279");
            sqlexpenditure.SelectColumn(42410);
            sqlexpenditure.SelectColumn(11281);
            sqlexpenditure.SelectColumn(11279);
            if (FormChoice != null)
            {

                if (intId == 0)
                {
                    sqlexpenditure.AltWhere(Xsqlinvoice.EventId, ">", 0);
                }
                else
                {
                    sqlexpenditure.AltWhere(Xsqlinvoice.EventId, "=", intId);
                }
            }
            sqlexpenditure.SqlLoad(null);

            sqlcontribution.Join(sqleventctr, "CL042407", "CL011279");
            sqlcontribution.SelectColumn(11281);
            sqlcontribution.SelectColumn(11279);
            sqlcontribution.InitializeSearch();
            if (FormChoice != null)
            {
                if (intId == 0)
                {
                    sqlcontribution.AltWhereAnd(sqlcontribution.EventId, ">", 0);
                }
                else
                {
                    sqlcontribution.AltWhereAnd(sqlcontribution.EventId, "=", intId);
                }
            }
            sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "<=", 1);
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_byEvent_Summary()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlevent = new TrlCore_SqlTable_Event(context);
            sqlevent2= new TrlCore_SqlTable_Event(context);
            sqleventctr= new TrlCore_SqlTable_Event(context);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqlzipcode.SelectAll();
            sqlzipcode.SqlLoad(null);

            Xsqlinvoice.Join(sqlpayee, Xsqlinvoice.PayeeId, sqlpayee.PayeeId);
            Xsqlinvoice.Join(sqlexpensecategory, Xsqlinvoice.ExpenditureCategoryId.SqlColName, sqlexpensecategory.ExpenditureCategoryId.SqlColName);
            Xsqlinvoice.Join(sqlevent, Xsqlinvoice.EventId.SqlColName, sqlevent.EventId.SqlColName);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.InvoiceId);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(sqlpayee.Street);
            Xsqlinvoice.SelectColumn(sqlpayee.Street2);
            Xsqlinvoice.SelectColumn(sqlpayee.ZipCode);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.FinalAmount);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.Memo);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.InvoiceDate);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.EventId);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.PayeeId);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.Paid);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.ExpenditureTypeId);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.ExpenditureCategoryId);
            Xsqlinvoice.SelectColumn(Xsqlinvoice.Balance);
            Xsqlinvoice.SelectColumn(sqlexpensecategory.ExpenditureCategoryDescription);
            Xsqlinvoice.SelectColumn(sqlevent.EventName);
            Xsqlinvoice.SelectColumn(sqlevent.EventId);
            Xsqlinvoice.AltWhere(Xsqlinvoice.EventId, "<>", 0);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRangeAnd(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.strOrder = "CL011279";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlinvoiceexp, sqlexpenditure.InvoiceId, sqlinvoiceexp.InvoiceId);
            sqlexpenditure.Join(sqlevent2, sqlinvoiceexp.EventId.SqlColName, sqlevent2.EventId.SqlColName);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlinvoiceexp.ExpenditureCategoryId);
            sqlexpenditure.SelectColumn(sqlinvoiceexp.EventId);
            sqlexpenditure.SelectColumn(sqlevent2.EventName);
            sqlexpenditure.SelectColumn(sqlevent2.EventId);
            sqlexpenditure.AltWhere(sqlinvoiceexp.EventId, "<>", 0);
            if (FormDate != null) sqlexpenditure.AltWhereDateRangeAnd(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = "CL011279";
            sqlexpenditure.SqlLoad(null);

            sqlcontribution.Join(sqleventctr, "CL042407", "CL011279");
            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(42407);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(11281);
            sqlcontribution.SelectColumn(11279);
            sqlcontribution.AltWhere(sqlcontribution.EventId, "<>", 0);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            sqlcontribution.strOrder = "CL042407";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_byPoll_Summary()
        {
            int intId = FormChoice.ctlChoices.GetId();

            sqlvoterpollanswer = new TrlCore_SqlTable_VoterPollAnswer(context, true);
            sqlvoterpollanswer.Join_Voter();
            sqlvoterpollanswer.Join_PollQuestion();
            sqlvoterpollanswer.Join_PollAnswer();

            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoter.Sex);
            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoter.BirthDate);
            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoter.BirthYear);
            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoter.Party);
            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollquestion.Question);
            sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollanswer.Answer);

            sqlvoterpollanswer.AltWhere(sqlvoterpollanswer.PollId, "=", intId);
            sqlvoterpollanswer.strOrder = sqlvoterpollanswer.sqlpollquestion.QuestionOrder.SqlColName + " , " + sqlvoterpollanswer.AnswerId.SqlColName;
            sqlvoterpollanswer.SqlLoad(null);
        }
        public void Rpt_Contributions()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;
            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlcandidate.SqlLoad(null);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(10558);
            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(11194);
            sqlcontribution.SelectColumn(11193);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);
            sqlcontribution.SelectColumn(10576);
            sqlcontribution.SelectColumn(10572);
            sqlcontribution.SelectColumn(10582);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Title);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Suffix);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "<=", 1);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if(v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = "CL010568," + sqlcontribution.sqlvoter.LastName.SqlColName;
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byAmount()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;

            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlcandidate.SqlLoad(null);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(10558);
            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(11194);
            sqlcontribution.SelectColumn(11193);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);
            sqlcontribution.SelectColumn(10576);
            sqlcontribution.SelectColumn(10572);
            sqlcontribution.SelectColumn(10582);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Title);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Suffix);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Occupation);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.PhoneHome);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "<=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormAmount!=null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormAmount.DateFrom, FormAmount.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = sqlcontribution.sqlvoter.LastName.SqlColName + "," + sqlcontribution.sqlvoter.FirstName.SqlColName + "," + sqlcontribution.sqlvoter.ContactId.SqlColName;
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byContributor()
        {

            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;

            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlcandidate.SqlLoad(null);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionpyettl = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(10558);
            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(11194);
            sqlcontribution.SelectColumn(11193);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);
            sqlcontribution.SelectColumn(10576);
            sqlcontribution.SelectColumn(10572);
            sqlcontribution.SelectColumn(10582);

            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Title);
            sqlcontribution.SelectColumn(sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlvoter.Suffix);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormAmount != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormAmount.DateFrom, FormAmount.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName;
            sqlcontribution.SqlLoad(null);

            sqlcontributionpyettl.SelectColumn(10557);
            sqlcontributionpyettl.SelectColumn(10595);
            sqlcontributionpyettl.AltWhere(sqlcontributionpyettl.CommitteeId, "=", 1);
            sqlcontributionpyettl.WhereAndNull(sqlcontributionpyettl.PartnerCtrId);
            if (FormAmount != null) sqlcontributionpyettl.AltWhereDateRangeAnd(sqlcontributionpyettl.ContributionDate, FormAmount.DateFrom, FormAmount.DateTo);
            sqlcontributionpyettl.strOrder = "CL010595";
            sqlcontributionpyettl.SqlLoad(null);
        }
        public void Rpt_Contributions_byContributorType()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context, true);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();

            sqlcontribution.SelectColumn(10558);
            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContributorTypeId);
            sqlcontribution.SelectColumn(10572);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));

            sqlcontribution.strOrder = sqlvoter.ContributorTypeId.SqlColName + "," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byEmployer()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Employer);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);
            sqlcontribution.SelectColumn(10572);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = sqlvoter.Employer.SqlColName + "," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byEvent()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlevent = new TrlCore_SqlTable_Event(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");
            sqlcontribution.Join(sqlevent, "CL042407", "CL011279");

            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(42407);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Employer);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);
            sqlcontribution.SelectColumn(10572);
            sqlcontribution.SelectColumn(11281);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNotNull(sqlcontribution.EventId);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = "CL042407," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byEvent_OneOrAll()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlevent = new TrlCore_SqlTable_Event(context);
            int intId;

            intId = FormChoice.ctlChoices.GetId();
            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");
            sqlcontribution.Join(sqlevent, "CL042407", "CL011279");

            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(42407);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Employer);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);
            sqlcontribution.SelectColumn(10572);
            sqlcontribution.SelectColumn(11281);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (intId == 0) sqlcontribution.WhereAndNotNull(sqlcontribution.EventId); else sqlcontribution.AltWhereAnd(sqlcontribution.EventId, "=", intId);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = "CL042407," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byOccupation()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;

            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Occupation);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);
            sqlcontribution.SelectColumn(10572);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = sqlvoter.Occupation.SqlColName + "," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_byPaymentType()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;

            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlevent = new TrlCore_SqlTable_Event(context);

            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");
            sqlcontribution.JoinOuter_Event();

            sqlcontribution.SelectColumn(10562);
            sqlcontribution.SelectColumn(10557);
            sqlcontribution.SelectColumn(10559);
            sqlcontribution.SelectColumn(10571);
            sqlcontribution.SelectColumn(10568);
            sqlcontribution.SelectColumn(10582);
            sqlcontribution.SelectColumn(10595);

            sqlcontribution.SelectColumn(sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Employer);
            sqlcontribution.SelectColumn(10653);
            sqlcontribution.SelectColumn(10654);
            sqlcontribution.SelectColumn(10572);
 
            sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = "CL010582," + sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568";
            sqlcontribution.SqlLoad(null);
        }
        public void Rpt_Contributions_Partnership()
        {
            TrlCore_SqlTable_User v_user = context.GlobalDesk().sqluserLogon;

            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlcandidate.SqlLoad(null);
            sqlcontributionpartnership = new TrlCore_SqlTable_Contribution(context);
            sqlvoterpartnership = new TrlCore_SqlTable_Voter(context);
            sqlelectionpartnership = new TrlCore_SqlTable_Election(context);
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            
            sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution.Join(sqlelection, "CL010572", "CL010653");

            sqlcontribution.SelectColumn(sqlcontribution.CandidateXId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);

            sqlcontribution.SelectColumn(sqlvoter.ContributorTypeId);
            sqlcontribution.SelectColumn(sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlvoter.Title);
            sqlcontribution.SelectColumn(sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlvoter.Suffix);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            sqlcontribution.SelectColumn(sqlvoter.ContactId);

            sqlcontribution.SelectColumn(sqlelection.ElectionId);
            sqlcontribution.SelectColumn(sqlelection.ElectionName);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            sqlcontribution.AltWhereAnd(sqlvoter.ContributorTypeId, "=", 2);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            if (v_user.ApplyUserFilter.Data) sqlcontribution.WhereAnd(TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName));
            sqlcontribution.strOrder = "CL010568," + sqlvoter.LastName.SqlColName;
            sqlcontribution.SqlLoad(null);

            sqlcontributionpartnership.Join(sqlvoterpartnership, "CL010595", sqlvoterpartnership.ContactId.SqlColName);
            sqlvoterpartnership.JoinOuter_HomeAddress_IfNormalized();
            sqlcontributionpartnership.Join(sqlelectionpartnership, "CL010572", "CL010653");
            
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.CandidateXId);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.ContributionId);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.Amount);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.CheckNumber);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.Deposited);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.EarmarkGoingOutFlag);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.EarmarkGoingOutPassThroughFlag);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.ContributionDate);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.ContactId);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.MemoText);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.ElectionId);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.PartnerCtrId);
            sqlcontributionpartnership.SelectColumn(sqlcontributionpartnership.PaymentMethodId);

            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.ContributorTypeId);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.FirstName);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.LastName);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.Title);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.MiddleName);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.Suffix);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.sqladdressHome.Street);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.sqladdressHome.Street2);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.sqladdressHome.City);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.sqladdressHome.State);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.sqladdressHome.ZipCode);
            sqlcontributionpartnership.SelectColumn(sqlvoterpartnership.ContactId);

            sqlcontributionpartnership.SelectColumn(sqlelectionpartnership.ElectionId);
            sqlcontributionpartnership.SelectColumn(sqlelectionpartnership.ElectionName);

            sqlcontributionpartnership.AltWhere(sqlcontributionpartnership.CommitteeId, "=", 1);
            sqlcontributionpartnership.WhereAndNotNull(sqlcontributionpartnership.PartnerCtrId);
            if (FormDate != null) sqlcontributionpartnership.AltWhereDateRangeAnd(sqlcontributionpartnership.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            sqlcontributionpartnership.strOrder = "CL010568," + sqlvoterpartnership.LastName.SqlColName;
            sqlcontributionpartnership.SqlLoad(null);
        }
        public void Rpt_Disbursements()
        {
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlpayee= new TrlCore_SqlTable_Payee(context);

            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);
            
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlpayee.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);

            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName + "," + sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Disbursements_byAmount()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlexpenditure2 = new TrlCore_SqlTable_Expenditure(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);
            sqlexpenditure.Join(Xsqlinvoice, sqlexpenditure.InvoiceId.SqlColName, "CL010993");

            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlpayee.Street);
            sqlexpenditure.SelectColumn(sqlpayee.Street2);
            sqlexpenditure.SelectColumn(sqlpayee.ZipCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlpayee.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
            sqlexpenditure.SelectColumn(Xsqlinvoice.ExpenditureCategoryId);
            sqlexpenditure.SelectColumn(Xsqlinvoice.ExpenditureTypeId);
            sqlexpenditure.SelectColumn(Xsqlinvoice.Description);

            if (FormAmount != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormAmount.DateFrom, FormAmount.DateTo);
            sqlexpenditure.strOrder = sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName + "," + sqlpayee.PayeeId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName;
            sqlexpenditure.SqlLoad(null);

            sqlexpenditure2.SelectColumn(sqlexpenditure2.Amount);
            sqlexpenditure2.SelectColumn(sqlexpenditure2.PayeeId);
            if (FormAmount != null) sqlexpenditure2.AltWhereDateRange(sqlexpenditure2.ExpenditureDate, FormAmount.DateFrom, FormAmount.DateTo);
            sqlexpenditure2.strOrder = sqlexpenditure2.PayeeId.SqlColName;
            sqlexpenditure2.SqlLoad(null);
        }
        public void Rpt_Disbursements_byTime()
        {
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);

            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);

            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlpayee.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName + "," + sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Expenditures()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);

            sqlexpenditure.Join(sqlpayee, sqlexpenditure.PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);
            sqlexpenditure.Join(Xsqlinvoice, sqlexpenditure.InvoiceId.SqlColName, "CL010993");

            sqlexpenditure.SelectColumn(sqlpayee.PayeeId);
            sqlexpenditure.SelectColumn(sqlpayee.CompanyName);
            sqlexpenditure.SelectColumn(sqlpayee.FirstName);
            sqlexpenditure.SelectColumn(sqlpayee.LastName);
            sqlexpenditure.SelectColumn(sqlpayee.Street);
            sqlexpenditure.SelectColumn(sqlpayee.Street2);
            sqlexpenditure.SelectColumn(sqlpayee.ZipCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
            sqlexpenditure.SelectColumn(10991);
            sqlexpenditure.SelectColumn(10990);
            sqlexpenditure.SelectColumn(10988);
            sqlexpenditure.SelectColumn(10993);
            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlpayee.LastName.SqlColName + "," + sqlpayee.FirstName.SqlColName + "," + sqlexpenditure.PayeeId.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Expense_byCategoryTotals()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            Xsqlinvoice.SelectColumn(21315);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.strOrder = "CL010991";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlinvoiceexp, sqlexpenditure.InvoiceId.SqlColName, "CL010993");
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(10991);
            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = "CL010991";
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Expense_byEvent()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlevent = new TrlCore_SqlTable_Event(context);
            sqlevent2 = new TrlCore_SqlTable_Event(context);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqlzipcode.SelectAll();
            sqlzipcode.SqlLoad(null);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.Join(sqlevent, "CL042410", "CL011279");

            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(sqlpayee.Street);
            Xsqlinvoice.SelectColumn(sqlpayee.Street2);
            Xsqlinvoice.SelectColumn(sqlpayee.ZipCode);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            Xsqlinvoice.SelectColumn(21315);
            Xsqlinvoice.SelectColumn(11281);
            Xsqlinvoice.SelectColumn(11279);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.WhereAndNotNull(Xsqlinvoice.EventId);
            Xsqlinvoice.strOrder = "CL011279";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlinvoiceexp, sqlexpenditure.InvoiceId.SqlColName, "CL010993");
            sqlexpenditure.Join(sqlevent2, "CL042410", "CL011279");
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(10991);
            sqlexpenditure.SelectColumn(42410);
            sqlexpenditure.SelectColumn(11281);
            sqlexpenditure.SelectColumn(11279);
            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.WhereAndNotNull(sqlinvoiceexp.EventId);
            sqlexpenditure.strOrder = "CL011279";
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Expense_byEvent_OneOrAll()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlevent = new TrlCore_SqlTable_Event(context);
            sqlevent2 = new TrlCore_SqlTable_Event(context);

            int intId = FormChoice.ctlChoices.GetId();

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.Join(sqlevent, "CL042410", "CL011279");

            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            Xsqlinvoice.SelectColumn(21315);
            Xsqlinvoice.SelectColumn(11281);
            Xsqlinvoice.SelectColumn(11279);

            if (intId == 0) Xsqlinvoice.WhereNotNull(Xsqlinvoice.EventId); else Xsqlinvoice.AltWhere(Xsqlinvoice.EventId, "=", intId);
            Xsqlinvoice.strOrder = "CL011279";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlinvoiceexp, sqlexpenditure.InvoiceId.SqlColName, "CL010993");
            sqlexpenditure.Join(sqlevent2, "CL042410", "CL011279");
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(10991);
            sqlexpenditure.SelectColumn(42410);
            sqlexpenditure.SelectColumn(11281);
            sqlexpenditure.SelectColumn(11279);

            if (intId == 0) sqlexpenditure.WhereNotNull(sqlinvoiceexp.EventId); else sqlexpenditure.AltWhere(sqlinvoiceexp.EventId, "=", intId);
            sqlexpenditure.strOrder = "CL011279";
            sqlexpenditure.SqlLoad(null);
        }

        public void Rpt_Expense_byEventCategory()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlevent = new TrlCore_SqlTable_Event(context);
            sqlevent2 = new TrlCore_SqlTable_Event(context);
            sqleventcategory = new TrlCore_SqlTable_AppointmentCategory(context);
            sqleventcategory.SelectAll();
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqlzipcode.SelectAll();
            sqlzipcode.SqlLoad(null);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.Join(sqlevent, "CL042410", "CL011279");

            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(sqlpayee.Street);
            Xsqlinvoice.SelectColumn(sqlpayee.Street2);
            Xsqlinvoice.SelectColumn(sqlpayee.ZipCode);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            Xsqlinvoice.SelectColumn(21315);
            Xsqlinvoice.SelectColumn(11281);
            Xsqlinvoice.SelectColumn(11279);
            Xsqlinvoice.SelectColumn(42405);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.WhereAndNotNull(Xsqlinvoice.EventId);
            Xsqlinvoice.strOrder = "CL042405";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlinvoiceexp, sqlexpenditure.InvoiceId.SqlColName, "CL010993");
            sqlexpenditure.Join(sqlevent2, "CL042410", "CL011279");
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(10991);
            sqlexpenditure.SelectColumn(42410);
            sqlexpenditure.SelectColumn(11281);
            sqlexpenditure.SelectColumn(11279);
            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.WhereAndNotNull(sqlinvoiceexp.EventId);
            sqlexpenditure.strOrder = "CL011279";
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Invoice()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);

            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.strOrder = "CL010986," + sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName;
            Xsqlinvoice.SqlLoad(null);
        }
        public void Rpt_InvoiceItemized()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlaccount = new TrlCore_SqlTable_Account(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqlzipcode.SelectColumn(sqlzipcode.City);
            sqlzipcode.SelectColumn(sqlzipcode.State);
            sqlzipcode.SelectColumn(sqlzipcode.ZipCode);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.Join(sqlelection, "CL010989", "CL010653");

            Xsqlinvoice.SelectColumn(10654);
            Xsqlinvoice.SelectColumn(21315);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(sqlpayee.Street);
            Xsqlinvoice.SelectColumn(sqlpayee.Street2);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(sqlpayee.ZipCode);
            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.strOrder = sqlpayee.PayeeId.SqlColName + ",CL010993";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlaccount, sqlexpenditure.PaymentAccountId.SqlColName, "CL01135 ");
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.Description);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(11336);
            if (FormDate != null) sqlexpenditure.AltWhereDateFrom(sqlexpenditure.ExpenditureDate, FormDate.DateFrom);
            sqlexpenditure.strOrder = sqlexpenditure.InvoiceId.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_LawnSigns_byStreet()
        {
            sqllawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
            sqlvoter = sqllawnsign.JoinOuter_Voter();
            sqllawnsign.JoinOuter_Address();
            sqlvoter.JoinOuter_HomeAddress();

            sqllawnsign.SelectColumn(sqllawnsign.SignId);
            sqllawnsign.SelectColumn(sqllawnsign.DateInstalled);
            sqllawnsign.SelectColumn(sqllawnsign.DateRequested);
            sqllawnsign.SelectColumn(sqllawnsign.InstalledFlag);
            sqllawnsign.SelectColumn(sqllawnsign.Status);
            sqllawnsign.SelectColumn(sqllawnsign.VoterId);
            sqllawnsign.SelectColumn(sqllawnsign.Note);

            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.Street);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.Street2);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.StreetName);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.StreetNumber);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.City);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.State);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.ZipCode);

            sqllawnsign.SelectColumn(sqlvoter.FirstName);
            sqllawnsign.SelectColumn(sqlvoter.LastName);
            sqllawnsign.SelectColumn(sqlvoter.Title);
            sqllawnsign.SelectColumn(sqlvoter.MiddleName);
            sqllawnsign.SelectColumn(sqlvoter.Suffix);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.Street2);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.StreetName);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.StreetNumber);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.City);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.State);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.ZipCode);

            sqllawnsign.SelectColumn(sqlvoter.ContactId);

            sqllawnsign.strOrder = sqllawnsign.sqladdress.StreetName.SqlColName + "," + sqllawnsign.sqladdress.StreetNumber.SqlColName + "," + sqllawnsign.sqladdress.City.SqlColName + "," + sqllawnsign.sqladdress.Street.SqlColName + "," + sqllawnsign.sqladdress.Street2.SqlColName;
            sqllawnsign.SqlLoad(null);

        }
        public void Rpt_LawnSigns_byVoter()
        {
            sqllawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
            sqlvoter = sqllawnsign.JoinOuter_Voter();
            sqllawnsign.JoinOuter_Address();
            sqlvoter.JoinOuter_HomeAddress();

            sqllawnsign.SelectColumn(sqllawnsign.SignId);
            sqllawnsign.SelectColumn(sqllawnsign.DateInstalled);
            sqllawnsign.SelectColumn(sqllawnsign.DateRequested);
            sqllawnsign.SelectColumn(sqllawnsign.InstalledFlag);
            sqllawnsign.SelectColumn(sqllawnsign.Status);
            sqllawnsign.SelectColumn(sqllawnsign.VoterId);
            sqllawnsign.SelectColumn(sqllawnsign.Note);

            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.Street);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.Street2);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.StreetName);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.StreetNumber);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.City);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.State);
            sqllawnsign.SelectColumn(sqllawnsign.sqladdress.ZipCode);

            sqllawnsign.SelectColumn(sqlvoter.FirstName);
            sqllawnsign.SelectColumn(sqlvoter.LastName);
            sqllawnsign.SelectColumn(sqlvoter.Title);
            sqllawnsign.SelectColumn(sqlvoter.MiddleName);
            sqllawnsign.SelectColumn(sqlvoter.Suffix);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.Street2);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.StreetName);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.City);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.State);
            sqllawnsign.SelectColumn(sqlvoter.sqladdressHome.ZipCode);

            sqllawnsign.SelectColumn(sqlvoter.ContactId);

            sqllawnsign.strOrder = sqlvoter.LastName.SqlColName + "," + sqllawnsign.sqladdress.City.SqlColName + "," + sqllawnsign.sqladdress.StreetName.SqlColName + "," + sqllawnsign.sqladdress.Street.SqlColName + "," + sqllawnsign.sqladdress.Street2.SqlColName;
            sqllawnsign.SqlLoad(null);
        }
        public void Rpt_Loans()
        {
            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlcandidate.SqlLoad(null);
            sqlaccount = new TrlCore_SqlTable_Account(context);
            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
            sqlloan = new TrlCore_SqlTable_Loan(context);
            sqllender = new TrlCore_SqlTable_Lender(context);
            sqlelection = new TrlCore_SqlTable_Election(context);

            sqlloan.Join(sqllender, "CL011624", "CL011486");
            sqlloan.Join(sqlelection, "CL011619", "CL010653");

            sqlloan.SelectColumn(11609);
            sqlloan.SelectColumn(11612);
            sqlloan.SelectColumn(11617);
            sqlloan.SelectColumn(11613);
            sqlloan.SelectColumn(11624);
            sqlloan.SelectColumn(11636);
            sqlloan.SelectColumn(11618);
            sqlloan.SelectColumn(11619);
            sqlloan.SelectColumn(11620);
            sqlloan.SelectColumn(11483);
            sqlloan.SelectColumn(11485);
            sqlloan.SelectColumn(11479);
            sqlloan.SelectColumn(11488);
            sqlloan.SelectColumn(11489);
            sqlloan.SelectColumn(11491);
            sqlloan.SelectColumn(11486);

            sqlloan.SelectColumn(10653);
            sqlloan.SelectColumn(10654);
            if (FormDate != null) sqlloan.AltWhereDateRange(sqlloan.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlloan.strOrder = "CL011479,CL011485,CL011483,CL011486";
            sqlloan.SqlLoad(null);

            sqlloanpayment.Join(sqlaccount, "CL011686", "CL01135 ");

            sqlloanpayment.SelectColumn(11680);
            sqlloanpayment.SelectColumn(11683);
            sqlloanpayment.SelectColumn(11678);
            sqlloanpayment.SelectColumn(11681);
            sqlloanpayment.SelectColumn(11679);
            sqlloanpayment.SelectColumn(11682);
            sqlloanpayment.SelectColumn(11687);
            sqlloanpayment.SelectColumn(11336);
            if (FormDate != null) sqlloanpayment.AltWhereDateFrom(sqlloanpayment.Date, FormDate.DateFrom);
            sqlloanpayment.strOrder = "CL011683";
            sqlloanpayment.SqlLoad(null);

        }
        public void Rpt_PayeeItemized(TrlDesk_Compact_Payee compactpayee)
        {
            int intPayeeId = 0;

            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlinvoiceexp = new TrlCore_SqlTable_Invoice(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            sqlaccount = new TrlCore_SqlTable_Account(context);
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqlzipcode.SelectColumn(sqlzipcode.City);
            sqlzipcode.SelectColumn(sqlzipcode.State);
            sqlzipcode.SelectColumn(sqlzipcode.ZipCode);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.Join(sqlexpensecategory, "CL010991", "CL011036");
            Xsqlinvoice.Join(sqlelection, "CL010989", "CL010653");
            Xsqlinvoice.SelectColumn(10654);
            Xsqlinvoice.SelectColumn(21315);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(sqlpayee.Street);
            Xsqlinvoice.SelectColumn(sqlpayee.Street2);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(sqlpayee.ZipCode);
            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10990);
            Xsqlinvoice.SelectColumn(10991);
            Xsqlinvoice.SelectColumn(10981);
            if (compactpayee != null)
            {
                Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, compactpayee.DateFrom, compactpayee.DateTo);

                intPayeeId = compactpayee.ctlPayee.GetId();
                Xsqlinvoice.AltWhereAnd(Xsqlinvoice.PayeeId, "=", intPayeeId);
            }
            Xsqlinvoice.strOrder = sqlpayee.PayeeId.SqlColName + ",CL010993";
            Xsqlinvoice.SqlLoad(null);

            sqlexpenditure.Join(sqlaccount, sqlexpenditure.PaymentAccountId.SqlColName, "CL01135 ");
            sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
            sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
            sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
            sqlexpenditure.SelectColumn(sqlexpenditure.Description);
            sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.Memo);
            sqlexpenditure.SelectColumn(11336);
            if (compactpayee != null) sqlexpenditure.AltWhereDateFrom(sqlexpenditure.ExpenditureDate, compactpayee.DateFrom);
            sqlexpenditure.strOrder = sqlexpenditure.InvoiceId.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_PayeeTotals()
        {
            Xsqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);

            Xsqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
            Xsqlinvoice.SelectColumn(10993);
            Xsqlinvoice.SelectColumn(sqlpayee.CompanyName);
            Xsqlinvoice.SelectColumn(sqlpayee.FirstName);
            Xsqlinvoice.SelectColumn(sqlpayee.LastName);
            Xsqlinvoice.SelectColumn(10980);
            Xsqlinvoice.SelectColumn(10994);
            Xsqlinvoice.SelectColumn(10986);
            Xsqlinvoice.SelectColumn(sqlpayee.PayeeId);
            Xsqlinvoice.SelectColumn(10996);
            Xsqlinvoice.SelectColumn(10995);
            Xsqlinvoice.SelectColumn(10981);
            if (FormDate != null) Xsqlinvoice.AltWhereDateRange(Xsqlinvoice.InvoiceDate, FormDate.DateFrom, FormDate.DateTo);
            Xsqlinvoice.strOrder = "CL010996";
            Xsqlinvoice.SqlLoad(null);

            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlexpenditure.PayeeId.SqlColName;
            sqlexpenditure.SqlLoad(null);
        }
        public void Rpt_Receipts()
        {
            sqlreceipt = new TrlCore_SqlTable_Receipt(context);
            sqlpayer = new TrlCore_SqlTable_Payer(context);

            sqlreceipt.Join(sqlpayer, "CL011520", "CL011503");

            sqlreceipt.SelectColumn(11520);
            sqlreceipt.SelectColumn(11510);
            sqlreceipt.SelectColumn(11512);
            sqlreceipt.SelectColumn(11516);

            sqlreceipt.SelectColumn(11502);
            sqlreceipt.SelectColumn(11501);
            sqlreceipt.SelectColumn(11500);

            sqlreceipt.SelectColumn(11506);
            sqlreceipt.SelectColumn(11507);
            sqlreceipt.SelectColumn(11508);
            sqlreceipt.SelectColumn(11503);
            if (FormDate != null) sqlreceipt.AltWhereDateRange(sqlreceipt.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlreceipt.strOrder = "CL011500,CL011502,CL011501,CL011503";
            sqlreceipt.SqlLoad(null);
        }
        public void Rpt_Statement()
        {
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context, true);
            sqlloan = new TrlCore_SqlTable_Loan(context);
            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
            sqlreceipt = new TrlCore_SqlTable_Receipt(context, true);
            sqltransferin = new TrlCore_SqlTable_TransferIn(context, true);
            sqltransferout = new TrlCore_SqlTable_TransferOut(context, true);

            sqlloan.SelectAll();
            sqlloan.SelectColumn(sqlloan.PrincipalPaid);
            sqlloan.SelectColumn(sqlloan.InterestPaid);
            sqlloan.SelectColumn(sqlloan.TotalPayments);

            sqlloanpayment.SelectAll();

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            if (FormDate != null) sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            sqlcontribution.strOrder = "CL010568";
            sqlcontribution.SqlLoad(null);

            if (FormDate != null) sqlcontributionrefund.AltWhereDateRange(sqlcontributionrefund.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlcontributionrefund.strOrder = "CL010602";
            sqlcontributionrefund.SqlLoad(null);

            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName;
            sqlexpenditure.Join_Account();
            sqlexpenditure.SqlLoad(null);

            if (FormDate != null) sqlexpenditurerefund.AltWhereDateRange(sqlexpenditurerefund.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditurerefund.strOrder = "CL011646";
            sqlexpenditurerefund.SqlLoad(null);

            if (FormDate != null) sqlloan.AltWhereDateRange(sqlloan.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlloan.strOrder = "CL011613";
            sqlloan.SqlLoad(null);

            if (FormDate != null) sqlloanpayment.AltWhereDateRange(sqlloanpayment.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlloanpayment.strOrder = "CL011680";
            sqlloanpayment.SqlLoad(null);

            if (FormDate != null) sqlreceipt.AltWhereDateRange(sqlreceipt.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlreceipt.strOrder = "CL011512";
            sqlreceipt.SqlLoad(null);

            if (FormDate != null) sqltransferin.AltWhereDateRange(sqltransferin.TransferDate, FormDate.DateFrom, FormDate.DateTo);
            sqltransferin.strOrder = "CL011550";
            sqltransferin.SqlLoad(null);

            if (FormDate != null) sqltransferout.AltWhereDateRange(sqltransferout.Date, FormDate.DateFrom, FormDate.DateTo);
            sqltransferout.strOrder = "CL011573";
            sqltransferout.SqlLoad(null);
        }
        public void Rpt_Statement_YearEnd()
        {
            sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context, true);
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context, true);
            sqlloan = new TrlCore_SqlTable_Loan(context);
            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context, true);
            sqlreceipt = new TrlCore_SqlTable_Receipt(context, true);
            sqltransferin = new TrlCore_SqlTable_TransferIn(context, true);
            sqltransferout = new TrlCore_SqlTable_TransferOut(context, true);

            sqlloan.SelectAll();
            sqlloan.SelectColumn(sqlloan.PrincipalPaid);
            sqlloan.SelectColumn(sqlloan.InterestPaid);
            sqlloan.SelectColumn(sqlloan.TotalPayments);

            sqlcontribution.AltWhere(sqlcontribution.CommitteeId, "=", 1);
            if (FormDate != null) sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, FormDate.DateFrom, FormDate.DateTo);
            sqlcontribution.WhereAndNull(sqlcontribution.PartnerCtrId);
            sqlcontribution.strOrder = "CL010568";
            sqlcontribution.SqlLoad(null);

            if (FormDate != null) sqlcontributionrefund.AltWhereDateRange(sqlcontributionrefund.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlcontributionrefund.strOrder = "CL010602";
            sqlcontributionrefund.SqlLoad(null);

            if (FormDate != null) sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName;
            sqlexpenditure.SqlLoad(null);

            if (FormDate != null) sqlexpenditurerefund.AltWhereDateRange(sqlexpenditurerefund.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlexpenditurerefund.strOrder = "CL011646";
            sqlexpenditurerefund.SqlLoad(null);

            if (FormDate != null) sqlloan.AltWhereDateRange(sqlloan.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlloan.strOrder = "CL011613";
            sqlloan.SqlLoad(null);

            if (FormDate != null) sqlloanpayment.AltWhereDateRange(sqlloanpayment.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlloanpayment.strOrder = "CL011680";
            sqlloanpayment.SqlLoad(null);

            if (FormDate != null) sqlreceipt.AltWhereDateRange(sqlreceipt.Date, FormDate.DateFrom, FormDate.DateTo);
            sqlreceipt.strOrder = "CL011512";
            sqlreceipt.SqlLoad(null);

            if (FormDate != null) sqltransferin.AltWhereDateRange(sqltransferin.TransferDate, FormDate.DateFrom, FormDate.DateTo);
            sqltransferin.strOrder = "CL011550";
            sqltransferin.SqlLoad(null);

            if (FormDate != null) sqltransferout.AltWhereDateRange(sqltransferout.Date, FormDate.DateFrom, FormDate.DateTo);
            sqltransferout.strOrder = "CL011573";
            sqltransferout.SqlLoad(null);
        }
        public void Rpt_Voter_Duplicate_FirstLast()
        {
            sqlvoter = new TrlCore_SqlTable_Voter(context, true);
            sqlvoter2 = new TrlCore_SqlTable_Voter(context, true);
            sqlvoter3 = new TrlCore_SqlTable_Voter(context, true);
            string strName = "";
            int intDup = 0;
            string strWhere = "";
            bool blnFirst = true;
            ExtCore_SqlConn sqlconn = null;

            sqlvoter.strOrder = sqlvoter.LastName.SqlColName + "," + sqlvoter.FirstName.SqlColName + "," + sqlvoter.BirthDate.SqlColName;
            sqlvoter.ShowProgressBarDuringLoad = true;
            sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());
            sqlvoter.SqlLoad(sqlconn);

            ExtDesk_Compact_Progress form = new ExtDesk_Compact_Progress((ExtCore_Context)context, null, sqlvoter.dtable.Rows.Count);
            form.Launch();
            form.SetText("Sorting " + context.@global.VoterTitlePlural + " ...");

            for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
            {
                sqlvoter.GetData(i);
                form.SetText("Sorting " + context.@global.VoterTitlePlural + " " + i.ToString());
                form.Step();
                if (strName == sqlvoter.FirstName.Text.ToUpper() + sqlvoter.LastName.Text.ToUpper())
                {
                    if (intDup == 0)
                    {
                        strWhere = "";
                        ExtCore_SqlTable.SetWhere(context, sqlvoter.FirstName, sqlvoter.FirstName, ref strWhere, ref blnFirst);
                        ExtCore_SqlTable.SetWhere(context, sqlvoter.LastName, sqlvoter.LastName, ref strWhere, ref blnFirst);
                        sqlvoter3.strWhere = strWhere;
                        sqlvoter3.SqlLoad(sqlconn);
                        intDup++;
                    }
                }
                else
                {
                    intDup = 0;
                    strName = sqlvoter.FirstName.Text.ToUpper() + sqlvoter.LastName.Text.ToUpper();
                }
            }
            sqlvoter.CommitAuditTran(ref sqlconn);
            form.Close();
        }
    }
}
