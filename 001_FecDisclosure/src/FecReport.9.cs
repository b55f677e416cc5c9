/*
 * Loads transfer-in and transfer-out rows, drives two progress bars, decides which contributions
 * and refunds are itemized, dispatches report loading by report type code, builds the Form 2
 * output line and writes schedule tables back under the current disclosure report id. Both
 * transfer loaders read CycleBeginDate and PeriodEndDate from SqlDisc, so SqlDisc must be filled
 * before they run. Initialize branches on ReportTypeCode.Text, which PrepareControls_SetLabelData
 * copies from ReportType, so that copy has to happen first. Save hands each created schedule table
 * to SaveTable, which deletes the report's existing rows and then inserts every in-memory row. The
 * progress methods step a bar and then call ExtCore_Application.DoEvents so the form repaints
 * during long loops.
 */
using System;
using System.Linq;
using System.Data;


using ExtCore;

using TrlCore;
namespace FecDisclosure
{
    public partial class FecReport
    {
		/// <summary>
		/// Prepares the current-item bar for a new phase of intCount items, which
		/// GetProgress_Current then advances one step per call. The range runs from 0 to intCount
		/// minus one. For example, intCount 5 gives Minimum 0 and Maximum 4. Value is reset to 0 so
		/// each phase starts empty.
		/// </summary>
		public void SetProgress_Current(string strLabelText, int intCount)
        {
            this.ctlProgressCurrent.Text = strLabelText;
            this.ctlProgressCurrent.Minimum = 0;
            if(intCount>0)
            {
                // With intCount 5 the range is 0 to 4.
                this.ctlProgressCurrent.Maximum = intCount - 1;
            }
            else
            {
                // A count of zero or less sets the range to 0 to 0 instead of a negative maximum.
                this.ctlProgressCurrent.Maximum = 0;
            }
            this.ctlProgressCurrent.Step = 1;
            this.ctlProgressCurrent.Value = 0;

        }

        /// <summary>
        /// Builds and runs the transfer-in query into SqlTransferIn. The transferer and its zip
        /// code are joined with JoinOuter_ calls, while the entity type is joined with Join_. Rows
        /// are limited to the cycle-to-date window and to the listed account type ids.
        /// </summary>
        public void GetSqlTransferIn(ExtCore_SqlConn sqlconn)
        {
            this.SqlTransferIn = new TrlCore_SqlTable_TransferIn(this.context);
            this.SqlTransferIn.JoinOuter_Transferer();
            this.SqlTransferIn.sqltransferer.JoinOuter_ZipCode();
            this.SqlTransferIn.sqltransferer.Join_EntityType();
            this.SqlTransferIn.SelectAll();

            // These joined columns are added on top of the base table's own columns chosen by
            // SelectAll: the transferer's name, address and ids, the zip code's city and state,
            // and the entity type code.
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.CommitteeName);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.EntityTypeId);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.FilerId);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.FirstName);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.LastName);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.Phone);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.Street);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.Street2);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.TransfererId);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.ZipCode);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.sqlZipCode.City);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.sqlZipCode.State);
            this.SqlTransferIn.SelectColumn(this.SqlTransferIn.sqltransferer.sqlEntitytype.EntityTypeCode);

            // The date window starts at the cycle begin date, not at PeriodStartDate, so the
            // result covers everything from the start of the cycle through the end of the period.
            this.SqlTransferIn.AltWhereDateRange(this.SqlTransferIn.TransferDate, this.SqlDisc.CycleBeginDate.Data, this.SqlDisc.PeriodEndDate.Data);
            // Keeps only rows whose AccountFecTypeId is one of the listed values, 1 or 0.
            this.SqlTransferIn.AltWhereInAnd(this.SqlTransferIn.AccountFecTypeId,
                1, 0);
            // Sorting by date and then by id gives rows that share a transfer date a fixed order.
            this.SqlTransferIn.SetOrder(this.SqlTransferIn.TransferDate, this.SqlTransferIn.TransferInId);

            this.SqlTransferIn.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Builds and runs the transfer-out query into SqlTransferOut. Unlike the transfer-in
        /// query, the counterparty is joined with Join_ instead of an outer join. The account table
        /// is also joined, because the type filter and the extra AccountFecTypeId column come from
        /// the account row.
        /// </summary>
        public void GetSqlTransferOut(ExtCore_SqlConn sqlconn)
        {
            this.SqlTransferOut = new TrlCore_SqlTable_TransferOut(this.context);
            this.SqlTransferOut.Join_Transferee();
            this.SqlTransferOut.sqlTransferee.JoinOuter_ZipCode();
            this.SqlTransferOut.sqlTransferee.Join_EntityType();
            this.SqlTransferOut.Join_Account();

            this.SqlTransferOut.SelectAll();
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlaccount.AccountFecTypeId);

            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.CommitteeName);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.EntityTypeId);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.FilerId);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.FirstName);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.LastName);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.Phone);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.Street);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.Street2);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.TransfereeId);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.ZipCode);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.sqlzipcode.City);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.sqlzipcode.State);
            this.SqlTransferOut.SelectColumn(this.SqlTransferOut.sqlTransferee.sqlentitytype.EntityTypeCode);

            // Uses the same cycle-begin to period-end window as the transfer-in query, applied
            // here to the Date column.
            this.SqlTransferOut.AltWhereDateRange(this.SqlTransferOut.Date, this.SqlDisc.CycleBeginDate.Data, this.SqlDisc.PeriodEndDate.Data);
            // Keeps only rows whose joined account's AccountFecTypeId equals 1. This is a single
            // value, where the transfer-in query accepts two.
            this.SqlTransferOut.AltWhereAnd(this.SqlTransferOut.sqlaccount.AccountFecTypeId,
                "=", 1);

            // The ordering is set by assigning a fixed string to strOrder, not through SetOrder as
            // in GetSqlTransferIn.
            this.SqlTransferOut.strOrder = "CL011579";

            this.SqlTransferOut.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Advances the current bar by its Step, which SetProgress_Current sets to 1. The DoEvents
        /// call lets the bar redraw before control returns to the caller's loop.
        /// </summary>
        public void GetProgress_Current()
        {
            this.ctlProgressCurrent.PerformStep();
            ExtCore_Application.DoEvents(this.context);
        }

        /// <summary>
        /// Steps the overall bar and shows strLabelText on it. A bar that is already full wraps to
        /// 0 before the step, so repeated phases keep cycling instead of sticking at the end. For
        /// example, with Maximum 3, Value 3 and a step of 1, the value resets to 0 and then moves
        /// to 1.
        /// </summary>
        public void GetProgress_OverAll(string strLabelText)
        {
            if (this.ctlProgressOverAll.Value == this.ctlProgressOverAll.Maximum)
            {
                this.ctlProgressOverAll.Value = 0;
            }
            this.ctlProgressOverAll.Text = strLabelText;
            this.ctlProgressOverAll.PerformStep();
            ExtCore_Application.DoEvents(this.context);
        }
        /// <summary>
        /// Chooses which report pages to create from the committee master's OfficeSought code. One
        /// code leads to the president pages, two codes to the principal pages and seven codes to
        /// the PAC pages. The long listed group, and any code not listed at all, throw instead of
        /// building pages.
        /// </summary>
        public void GetTabPages()
        {
            switch(this.context.global.sqlcommitteeMaster.OfficeSought.Data)
            {
                case 10526:
                    CreatePage_Reports_President();
                    break;
                case 10520:
                case 10521:
                case 10522:
                case 10523:
                case 10524:
                case 10525:
                case 10527:
                case 10528:
                case 10529:
                case 10530:
                case 10531:
                case 10532:
                case 10533:
                case 10536:
                case 42327:
                case 43311:
                case 44114:
                case 44398:
                case 44399:
                case 44400:
                case 44401:
                case 44402:
                case 44403:
                    // Codes in this group stop the page build with an exception whose message ends
                    // with the support number held in context.global.
                    throw new ExtCore_Exception("No Reports for selected Race or PAC. If this is not correct please call Trail Blazer Support " + context.global.SupportPhoneNumber);
                case 10518:
                case 10519:
                    CreatePage_Reports_Principal();
                    break;
                case 11467:
                case 11468:
                case 11469:
                case 11470:
                case 11471:
                case 11472:
                case 11473:
                    CreatePage_Reports_PAC();
                    break;
                default:
                    throw new ExtCore_Exception("No Reports for selected Race or PAC. If this is not correct please call Trail Blazer Support 1-555-555-0100");

            }
        }
        
        /// <summary>
        /// Returns true as soon as one of three tests passes, checked in order: the forced flag,
        /// the cycle aggregate, then the row's own amount. Both numeric tests are strict, so a
        /// value exactly at the itemization level does not itemize. Take a level of 200, an
        /// aggregate of 150 and an amount of -250: the absolute value is 250, which is over 200, so
        /// the row is itemized.
        /// </summary>
        public bool IsContributionItemized(DataRow row)
        {
            if(this.SqlContribution.ForceItemization.GetData(row)==true)
            {
                return(true);
            }

            if(this.SqlContribution.Disclosure_CycleAggregate.GetData(row)>this.SqlDisc.FECContributionItemizedLevel.Data)
            {
                return(true);
            }

            // The absolute value means a large negative amount itemizes just as a large positive
            // one does.
            if(ExtCore_Decimal.GetAbsolute(this.context,SqlContribution.Amount.GetData(row)) >this.SqlDisc.FECContributionItemizedLevel.Data)
            {
                return(true);
            }

            return(false);
        }

        /// <summary>
        /// Decides itemization for a refund row. ForceItemization is checked before
        /// PreventItemization, so a row with both flags set is itemized. Otherwise the refund's
        /// VoterId is looked up in ContributionsByContactId. If there is no match, the refund's own
        /// cycle aggregate is compared with the level. If there are matches, the aggregate on the
        /// matching contribution row decides. ContributionsByContactId must be built before this is
        /// called.
        /// </summary>
        public bool IsContributionRefundItemized(DataRow rowRefund)
        {

            if(this.SqlContributionRefund.ForceItemization.GetData(rowRefund)==true)
            {
                return(true);
            }
            
            if(this.SqlContributionRefund.PreventItemization.GetData(rowRefund)==true)
            {
                return(false);
            }

            // DataView.FindRows needs the view to have a Sort set, and it matches on that sort
            // key. An empty array here means no contribution row exists for this voter.
            DataRowView[] rowFoundList = this.ContributionsByContactId.FindRows(SqlContributionRefund.VoterId.GetData(rowRefund));

            if (rowFoundList.Length == 0)
            {
                /* if never contributed before and refund amount is more than cycle aggregate level, is itemized */
                if(this.SqlContributionRefund.Disclosure_CycleAggregate.GetData(rowRefund)>this.SqlDisc.FECContributionItemizedLevel.Data)
                {
                    return(true);
                }
                else
                {
                    return(false);
                }
            }
            else
            {
                // Only the last match in the view's order is consulted, so the view's secondary
                // sort order decides which contribution's aggregate is used.
                DataRowView rowView = rowFoundList[rowFoundList.Length-1];

 

                // Here <= is the exact opposite of the strict > used in IsContributionItemized. A
                // contributor aggregate exactly at the level, for example 200 against 200, leaves
                // the refund unitemized.
                if(this.SqlContribution.Disclosure_CycleAggregate.GetData(rowView.Row) 
                    <= this.SqlDisc.FECContributionItemizedLevel.Data)
                {
                    /* contributions not at itemized level, so don't itemize the refund */
                    return(false);
                }
                else
                {
                    /* contributions at itemized level, so itemize for setoffs */
                    return(true);
                }                
            }
           
        }

        public void InstantiateTables()
        {
        }

        public void PrepareControls_SetLabelData()
        {
            this.SqlDisc.CommitteeId.Data = this.SqlDisc.CommitteeId.Data;
            this.SqlDisc.CommitteeName.Text=this.SqlDisc.CommitteeName.Text;
            // ReportDate keeps the current time of day, while DateCreate below is cut to the date
            // alone.
            this.SqlDisc.ReportDate.Data = DateTime.Now;
            this.SqlDisc.PeriodStartDate.Data = this.SqlDisc.PeriodStartDate.Data;
            this.SqlDisc.PeriodEndDate.Data = this.SqlDisc.PeriodEndDate.Data;
            // Formatting as MM/dd/yyyy and parsing the result again drops the time, leaving
            // today's date at midnight.
            this.SqlDisc.DateCreate.Data = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy"));
            this.SqlDisc.ElectionId.Data = this.SqlDisc.ElectionId.Data;
                        
            // Initialize switches on ReportTypeCode.Text, so this copy from ReportType must run
            // before Initialize.
            this.SqlDisc.ReportTypeCode.Text = this.SqlDisc.ReportType.Text;
            this.SqlDisc.ErrorLevel.Data = 1;
            this.SqlDisc.AmendedReport.Data = this.SqlDisc.AmendedReport.Data;
            int intAmendment = 0;
            // Any parse failure leaves the amendment number at 0, whether the text is empty,
            // non-numeric or outside the int range. For example, " 2 " trims and parses to 2,
            // while "" gives 0.
            try
            {
                intAmendment = int.Parse(this.SqlDisc.AmendmentNumber_Text.Text.Trim());
            }
            catch(Exception)
            {
                intAmendment = 0;
            }

            this.SqlDisc.AmendmentNumber.Data = intAmendment;
        }

        public virtual void PrepareTable()
        {
        }
		

		/// <summary>
		/// Saves each schedule table that has been created, in the order A, B, C, C1, C2, D, E, H1,
		/// H4. Each table is passed with its own report-id column. Null tables are skipped, so only
		/// the schedules built for the current report are written.
		/// </summary>
		public void Save(ExtCore_SqlConn sqlconn)
        {
            if(this.SqlScheduleA!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleA, this.SqlScheduleA.SARptId    );
            }
			
            if(this.SqlScheduleB!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleB, this.SqlScheduleB.SB_RptId    );
            }
			
            if(this.SqlScheduleC!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleC, this.SqlScheduleC.SC_RptId    );
            }
			
            if(this.SqlScheduleC1!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleC1, this.SqlScheduleC1.SC1_RptId    );
            }
			
            if(this.SqlScheduleC2!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleC2,  this.SqlScheduleC2.SC2_RptId  );
            }
			
            if(this.SqlScheduleD!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleD,  this.SqlScheduleD.SD_RptId  );
            }
			
            if(this.SqlScheduleE!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleE,  this.SqlScheduleE.SE_RptId  );
            }
			
            if(this.SqlScheduleH1!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleH1,  this.SqlScheduleH1.SH1_RptId  );
            }

            if(this.SqlScheduleH4!=null)
            {
                this.SaveTable(sqlconn, this.SqlScheduleH4, this.SqlScheduleH4.SH4_RptId   );
            }
	    }


        /// <summary>
        /// Sends report loading to a form-specific GetData method chosen by ReportTypeCode.Text.
        /// Most periodic codes and "24" go to GetData_Form3, and the second group of codes goes to
        /// GetData_Form3L. F1, F2, F8 and F99 each have their own loader, and "48" goes to
        /// GetData_Form6. Any code not listed throws.
        /// </summary>
        public void Initialize()
        {
            ExtCore_SqlConn sqlconn = null;
		    switch(this.SqlDisc.ReportTypeCode.Text)
            {
                case "12C":
                case "12G":
                case "12P":
                case "12R":
                case "12S":
                case "30R":
                case "30S":
                case "60D":
                case "M2":
                case "M3":
                case "M4":
                case "M5":
                case "M6":
                case "M7":
                case "M8":
                case "M9":
                case "M10":
                case "M11":
                case "M12":
                case "MY":
                case "Q1":
                case "Q2":
                case "Q3":
                case "YE":
                case "MYE":
                case "TER":
                case "24":
                    GetData_Form3(sqlconn);
                    break;
                case "30G":
                    /* Get General Election date to determine whether or not to do it */
                    this.GeneralElectionDate = TrlCore_SqlTable_Election.GetElectionDateStatic(this.context,this.SqlDisc.ElectionId.Data);
                    // The flag is set before GetData_Form3 runs, so the loader sees it. Within
                    // this switch, only the 30G case sets it, together with GeneralElectionDate.
                    this.PostElectionAggregateRequired=true;
                    GetData_Form3(sqlconn);
                    break;
                case "Q2S":
                case "QSA":
                case "QYS":
                case "QYE":
                case "QMS":
                case "M7S":
                case "MSA":
                case "MYS":
                case "MSY":
                    GetData_Form3L(sqlconn);
                    break;
                case "F1":
                    GetData_Form1(sqlconn);
                    break;
                case "F2":
                    GetData_Form2(sqlconn);
                    break;
                case "F8":
                    GetData_Form8(sqlconn);
                    break;
                case "48":
                    GetData_Form6(sqlconn);
                    break;
                case "F99":
                    GetData_Form99(sqlconn);
                    break;
                default:
                    throw new ExtCore_Exception("Report type Unknown, Default to Form 3");

            }
        }



        public string v82_Create_File_FORM1()
        {
            throw new ExtCore_Exception();
        }

        public string v82_Create_File_FORM1S()
        {
            throw new ExtCore_Exception();
        }

        /// <summary>
        /// Builds the Form 2 text from the values currently held by SqlForm2's fields, not from a
        /// DataRow, as 43 columns in fixed numbered order. flgNewFECDelimitor is set before any
        /// column is added so that every column uses it. When SqlForm2's table has no rows, no
        /// columns are added and the method returns whatever FecLine produces for an empty line.
        /// </summary>
        public string v82_Create_File_FORM2()
        {
            FecLine _fecline = new FecLine(this.context);
            _fecline.flgNewFECDelimitor = true;
            if(this.SqlForm2.dtable.Rows.Count >0)
            {
                _fecline.AppendColumn(  1,SqlForm2.FormType.Text);
                _fecline.AppendColumn(  2,SqlForm2.CandidateFecNumber.Text);
                _fecline.AppendColumn(  3,SqlForm2.CandidateLastName.Text);
                _fecline.AppendColumn(  4,SqlForm2.CandidateFirstName.Text);
                _fecline.AppendColumn(  5,SqlForm2.CandidateMiddleName.Text);
                _fecline.AppendColumn(  6,SqlForm2.CandidatePrefix.Text);
                _fecline.AppendColumn(  7,SqlForm2.CandidateSuffix.Text);
                _fecline.AppendColumn(  8,SqlForm2.VicePresidentLastName.Text);
                _fecline.AppendColumn(  9,SqlForm2.VicePresidentFirstName.Text);
                _fecline.AppendColumn( 10,SqlForm2.VicePresidentMiddleName.Text);
                _fecline.AppendColumn( 11,SqlForm2.VicePresidentPrefix.Text);
                _fecline.AppendColumn( 12,SqlForm2.VicePresidentSuffix.Text);
                _fecline.AppendColumn( 13,SqlForm2.AddressChanged.Text);
                _fecline.AppendColumn( 14,SqlForm2.CandidateStreet1.Text);
                _fecline.AppendColumn( 15,SqlForm2.CandidateStreet2.Text);
                _fecline.AppendColumn( 16,SqlForm2.CandidateCity.Text);
                _fecline.AppendColumn( 17,SqlForm2.CandidateState.Text);
                _fecline.AppendColumn( 18,SqlForm2.CandidateZipCode.Text);
                _fecline.AppendColumn( 19,SqlForm2.CandidatePartyCode.Text);
                _fecline.AppendColumn( 20,SqlForm2.CandidateOffice.Text);
                _fecline.AppendColumn( 21,SqlForm2.CandidateJurisdictionState.Text);
                _fecline.AppendColumn( 22,SqlForm2.CandidateJurisdictionDistrict.Data,true);
                _fecline.AppendColumn( 23,SqlForm2.YearOfElection.Data);
                _fecline.AppendColumn( 24,SqlForm2.CommitteeFecNumber.Text);
                _fecline.AppendColumn( 25,SqlForm2.CommitteeName.Text);
                _fecline.AppendColumn( 26,SqlForm2.CommitteeStreet1.Text);
                _fecline.AppendColumn( 27,SqlForm2.CommitteeStreet2.Text);
                _fecline.AppendColumn( 28,SqlForm2.CommitteeCity.Text);
                _fecline.AppendColumn( 29,SqlForm2.CommitteeState.Text);
                _fecline.AppendColumn( 30,SqlForm2.CommitteeZipCode.Text);
                _fecline.AppendColumn( 31,SqlForm2.AuthCommitteeFecNumber.Text);
                _fecline.AppendColumn( 32,SqlForm2.AuthCommitteeName.Text);
                _fecline.AppendColumn( 33,SqlForm2.AuthCommitteeStreet1.Text);
                _fecline.AppendColumn( 34,SqlForm2.AuthCommitteeStreet2.Text);
                _fecline.AppendColumn( 35,SqlForm2.AuthCommitteeCity.Text);
                _fecline.AppendColumn( 36,SqlForm2.AuthCommitteeState.Text);
                _fecline.AppendColumn( 37,SqlForm2.AuthCommitteeZipCode.Text);
                _fecline.AppendColumn( 38,SqlForm2.SignatureLastName.Text);
                _fecline.AppendColumn( 39,SqlForm2.SignatureFirstName.Text);
                _fecline.AppendColumn( 40,SqlForm2.SignatureMiddleName.Text);
                _fecline.AppendColumn( 41,SqlForm2.SignaturePrefix.Text);
                _fecline.AppendColumn( 42,SqlForm2.SignatureSuffix.Text);
                _fecline.AppendColumn( 43,SqlForm2.DateSigned.Data);
                // Append closes the line after all 43 columns. It runs only in the branch where
                // the table has rows.
                _fecline.Append();
            }
            return(_fecline.ToString());
        }

        public string v82_Create_File_FORM24()
        {
            throw new ExtCore_Exception();
        }

        public string v82_Create_File_FORM2S()
        {
            throw new ExtCore_Exception();
	    }

        /// <summary>
        /// Records which integer column and key value identify the owner. A table must already be
        /// set, and the descriptor's OwnerTable must be that same table by reference, otherwise the
        /// method throws.
        /// </summary>
        public  void SpecifyTable(ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
        {
            if(this.sqltable == null)
            {
                throw new ExtCore_Exception("SqlTable must be specified before specifying Owner.");
            }

            if(DescintegerOwnerKey.OwnerTable!=this.sqltable)
            {
                throw new ExtCore_Exception("Owner key integer descriptor not within SqlTable " + this.sqltable.TableName);
            }

            this.DescintegerOwnerKey = DescintegerOwnerKey;
            this.OwnerKey = intOwnerKey;
        }
            

        /// <summary>
        /// The first call fixes sqltable to sqltable2. Later calls must pass that same table or
        /// they throw. The owner checks and assignment are then left to the two-argument overload.
        /// </summary>
        public  void SpecifyTable(TrlCore_SqlTable sqltable2, ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
        {
            if(this.sqltable == null)
            {
                this.sqltable=sqltable2;
            }

            if(sqltable2!=this.sqltable)
            {
                throw new ExtCore_Exception("SqlTable different than one already specified. parm=" + sqltable2.TableName
                + " this=" + this.sqltable.TableName);
            }
            SpecifyTable(DescintegerOwnerKey, intOwnerKey);
        }

        /// <summary>
        /// Replaces the stored rows for the current disclosure report. A report-id condition is set
        /// before SqlDelete, limiting the delete to this report's rows. Then each in-memory row is
        /// loaded by index with GetData(i), given the current report id and inserted. Saving the
        /// same report twice therefore rewrites its rows instead of duplicating them.
        /// </summary>
        public void SaveTable(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_DescInteger descRptId)
        {
            sqltable.AltWhere(descRptId, "=", this.SqlDisc.DisclosureReportId.Data);
            sqltable.SqlDelete(sqlconn);
            for(int i=0;i<sqltable.dtable.Rows.Count;i++)
            {
                sqltable.GetData(i);
                
                // The row's report id is overwritten before each insert, so every inserted row is
                // tied to the current report even if it was built under another id.
                descRptId.Data = this.SqlDisc.DisclosureReportId.Data;
                sqltable.SqlInsert(sqlconn);
                System.Console.WriteLine("");
                
                
                sqltable.SetData();
            }
        }


    }
}
