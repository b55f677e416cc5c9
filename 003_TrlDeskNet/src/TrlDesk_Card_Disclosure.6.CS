using System.Windows.Forms;

using ExtCore;
using ExtCore;
using TrlCore;

using ExtDeskNet;
using ExtDeskNet;

using FecDisclosure;
using static TrlCore.TrlCore_SqlTable_DisclosureSpec;


namespace TrlDeskNet
{
	public abstract partial class
		TrlDesk_Card_Disclosure
		:
		TrlDesk_Panel_Card
	{
		public void 
				GetSqlContributions()
		{
			frmProgressxx.SetText("Loading Contribution information");
			sqlcontributionxx	=	new TrlCore_SqlTable_Contribution(context);
			sqlcontributionxx.Join_Voter();

			sqlcontributionxx.sqlvoter.JoinOuter_HomeAddress();
			sqlcontributionxx.sqlvoter.JoinOuter_DefaultDisplayAddress();
			if (sqldisclosurespec.EmployerAddressNeeded.Data)
			sqlcontributionxx.sqlvoter.JoinOuter_WorkAddress();
			sqlcontributionxx.sqlvoter.JoinOuter_StateOccupationType();

			sqlcontributionxx.JoinOuter_Election();
			sqlcontributionxx.JoinOuter_Deposit();
			sqlcontributionxx.sqldeposit.JoinOuter_Account();

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Include);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AccountFecTypeId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AllocationCount);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AllocationFund);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_CycleAggregate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_PeriodAggregate);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Amount);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AmountAfterRefunds);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AmountAllocatedToFunds);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AmountAppliedAgainstPledges);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.AmountUnallocated);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.BatchCode);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.BillToAddressId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CandidateXId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CheckNumber);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CommitteeId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionDate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionDay);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionMonth);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionTypeId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContributionYear);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.GatewayConfirmMessage);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CreditCardExpiration);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CreditCardNumber);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CreditCardType);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CtrRedesignationDate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.CtrRefundDate);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.DepositAccountId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.DepositDate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Deposited);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.DepositId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.DepositSequence);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_ContributorType);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_ContributionType);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_PaymentMethod);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_Organization);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_Submitted);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.EarmarkGoingOutFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.EarmarkGoingOutPassThroughFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ElectionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.EventId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ExemptLegalServiceFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.F3LBundleFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.F3LBundlerID_ContactId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.FECRecordNumber);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.FlagEarmarkIncoming);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.IncludeInDeposit);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.InsufficientFundsFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Disclosure_Itemized);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.MemoText);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.NameOnCreditCard);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.NonMonetaryDescription);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.NonMonetaryItemQuantity);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.NonMonetaryRelationId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.NonMonetaryTypeId);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.OriginalLiabilityDate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.PartnerCtrId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.PartnerCtrPercentage);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.PaymentMethodId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.PaymentMethodName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Reattributed);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReattributedContribId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Reattribution);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReattributionContribId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReattributionDate);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Redesignated);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.RedesignatedContribId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Redesignation);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.RedesignationContribId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Refunded);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.Reported);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReturnedCheck);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReturnedCheckContributionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ReturnedCheckTransactionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ShipToAddressId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.SourceContributionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.SupportOpposeFlag);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.TransferInId);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.ContactId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.ContactId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Title);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.FirstName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.MiddleName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.LastName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Suffix);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.BirthDate);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.EmailAddress);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.JobTitle);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.PhoneHome);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.PhoneHomeExt);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.PhoneBus);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.PhoneBusExt);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.VoterNumber);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Sex);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.RelatedCommitteeId);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.Street);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.Street2);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.City);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.State);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.ZipCode);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.Street);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.Street2);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.City);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.County);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.State);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.ZipCode);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.NationCode);

			if (sqldisclosurespec.EmployerAddressNeeded.Data)
			{
				sqlcontributionxx.SelectColumn
						(sqlcontributionxx.sqlvoter.sqladdressWork.Street);
				sqlcontributionxx.SelectColumn
						(sqlcontributionxx.sqlvoter.sqladdressWork.Street2);
				sqlcontributionxx.SelectColumn
						(sqlcontributionxx.sqlvoter.sqladdressWork.City);
				sqlcontributionxx.SelectColumn
						(sqlcontributionxx.sqlvoter.sqladdressWork.State);
				sqlcontributionxx.SelectColumn
						(sqlcontributionxx.sqlvoter.sqladdressWork.ZipCode);
			}

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.ContributorTypeId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.CorporationTypeId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.EntityFilerId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.FamilySize);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Employer);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Occupation);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.OccupationCode);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqlstateoccupationtype.OccupationCode);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqldeposit.DepositId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqldeposit.AccountId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqldeposit.sqlaccount.AccountId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqldeposit.sqlaccount.AccountName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqldeposit.sqlaccount.BankName);

			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlelection.ElectionId);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlelection.ElectionName);
	
				GetSqlContributions_SetWhere();
				GetSqlContributions_SetOrder();
				sqlcontributionxx.SqlLoad();
				sqlcontributionxx.dataview
					=
				sqlcontributionxx.CreateDataView
					(
					"",
					sqlcontributionxx.strGridOrder
					);
			sqlcontributionxx.panelformOwner_Actual	=	this;
			frmProgressxx.Step();
		}


		public void
				GetSqlContributions_F103()
		{
			if (StateID != 18)
			{
			MessageBox.Show
					("This state does not need the LA state F103 Contribution information.\n"
					+
					 ExtCore_Debug.GetSourceLoc("GetSqlContributions_F103"));
			return;
			}
			frmProgressxx.SetText("Loading Contribution information");
			sqlcontributionxx	=	new TrlCore_SqlTable_Contribution(context, true);
			sqlcontributionxx.Join_Voter();
			sqlcontributionxx.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Title);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.FirstName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.MiddleName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.LastName);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.Suffix);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.Street);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.Street2);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.City);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.State);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.sqladdressHome.ZipCode);
			sqlcontributionxx.SelectColumn
					(sqlcontributionxx.sqlvoter.ContributorTypeId);

			sqlcontributionxx.AltWhereIn
					(sqlcontributionxx.ElectionId,
					 intElectionPrimary, intElectionGeneral
					);
			sqlcontributionxx.AltWhereDateRangeAnd
					(sqlcontributionxx.ContributionDate,
					 dtBeginPeriod, dtEndingPeriod
					);

			sqlcontributionxx.AltWhereAnd
					(sqlcontributionxx.CommitteeId, "=", 1
					);
			sqlcontributionxx.strOrder	=
					sqlcontributionxx.sqlvoter.LastName.SqlColName
					+","
					+
					sqlcontributionxx.sqlvoter.FirstName.SqlColName
					+
					",CL010595,CL010568";
			sqlcontributionxx.SqlLoad();
			frmProgressxx.Step();
		}


		public virtual void 
				GetSqlContributions_SetOrder()
		{
			sqlcontributionxx.SetOrder
					(sqlcontributionxx.sqlvoter.LastName,
					 sqlcontributionxx.sqlvoter.FirstName,
					 sqlcontributionxx.ContactId,
					 sqlcontributionxx.ContributionDate
					);

			sqlcontributionxx.SetGridOrder
					(sqlcontributionxx.sqlvoter.LastName,
					 sqlcontributionxx.sqlvoter.FirstName,
					 sqlcontributionxx.ContactId,
					 sqlcontributionxx.ContributionDate
					);
		}
	}
}
