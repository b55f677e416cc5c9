/*
 * Finds the original contribution behind a reattributed or redesignated contribution and, when
 * that original falls before the current reporting period, emits a memo Schedule A record for it.
 * Within the class, one contribution table query is built, its filter is narrowed step by step,
 * and the same table is then read back either as a single row or as a sorted set. Which
 * contributor-type group applies, and for individuals and organisations whether the running
 * aggregate passes the itemization level, decides whether Get_Contributions_CreateRecord is
 * called. That call takes no arguments: the form type, entity type, TranID and formTypex fields
 * are set just before it.
 */
using System.IO.Compression;
using System.Linq;

//======================================
using ExtCore;
using TrlCore;

namespace FecDisclosure {
	public partial class FecScheduleA_F3 : FecScheduleA_Base {

		/// <summary>
		/// Works from the contribution currently held in SqlContribution. The filter, ordering and
		/// loaded rows of sqlcontribution_OriginalRE are replaced on every call, so results from an
		/// earlier call do not carry over.
		/// </summary>
		public void Get_Contributions_OriginalRE() {
			// A new table object each call, so no filter or ordering from a previous call is left
			// on it.
			sqlcontribution_OriginalRE = new TrlCore_SqlTable_Contribution(context);
			// The home address and election joins are outer joins, so a contribution with no home
			// address or election row is still returned, with those columns empty.
			sqlcontribution_OriginalRE.Join_Voter();
			sqlcontribution_OriginalRE.sqlvoter.JoinOuter_HomeAddress();
			sqlcontribution_OriginalRE.JoinOuter_Election();
			// Every column used later must be selected here, because GetData and
			// SqlReadConditional only fill fields that are part of the select list.
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContactId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Employer);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Occupation);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.FirstName);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.LastName);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Suffix);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.Title);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.EntityFilerId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.CandidateXid);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.MiddleName);
			//
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street3);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.SD);
			//
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Amount);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.AmountAfterRefunds);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CandidateXId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CheckNumber);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.CommitteeId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContributionDate);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContributionId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ElectionId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.MemoText);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.NonMonetaryDescription);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PartnerCtrId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PartnerCtrPercentage);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.PaymentMethodId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ContactId);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ExemptLegalServiceFlag);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.EarmarkGoingOutFlag);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.FlagEarmarkIncoming);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Reattributed);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.Redesignated);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.ForceItemization);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionFECCode);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.ElectionName);
			sqlcontribution_OriginalRE.SelectColumn(sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund);
			//
			int ContributionIdOriginalRE;
			// Reattribution is checked first, so when both flags are set the reattributed id is
			// used and the redesignated id is ignored.
			if (SqlContribution.Reattributed.Data) {
				ContributionIdOriginalRE = SqlContribution.ReattributedContribId.Data;
			} else if (SqlContribution.Redesignated.Data) {
				ContributionIdOriginalRE = SqlContribution.RedesignatedContribId.Data;
			} else {
				// Neither flag is set, so there is no original contribution to look up and nothing
				// is emitted.
				return;
			}
			sqlcontribution_OriginalRE.AltWhere(sqlcontribution_OriginalRE.ContributionId, "=", ContributionIdOriginalRE);
			// This first lookup accepts committee ids up to 1, while the later aggregate query
			// requires exactly 1.
			sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId, "<=", 1);
			// Any non-zero result ends the method without a record or a warning. Only on zero does
			// the code go on to use the field values of the row just read.
			if (sqlcontribution_OriginalRE.SqlReadConditional() != 0) {
				return;
			}
			//
			if (sqlcontribution_OriginalRE.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data) {
				return;
			}
			if (sqlcontribution_OriginalRE.ContributionDate.Data.Date < SqlDisc.CycleBeginDate.Data) {
				//  Any re/des Contribution whose contribution_date is prior to the cycle start_date is itemized on Schedule A of
				//  the year that the original contribution occurs - as a left column memo. 
				//  The sum of such itemized memos now becomes part of the Jan - Dec aggregation for all Contribution dated 
				//  on or after the cycle start_date
				formTypex = "ORIGINALMEMO";
				// In this pre-cycle branch every known contributor type is emitted with no
				// aggregate or threshold test. Only the form type and entity code differ, and
				// types 2 and 3 take identical paths.
				switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data) {
					case 1:
					case 5:
						EntityTypeOriginalRE = "IND";
						strOriginalREFormType = "SA11Ai";
						// TranID is the form type prefix plus the contribution id; for example,
						// contribution 4521 gives "SA11Ai-CN4521".
						TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 2:
						EntityTypeOriginalRE = "ORG";
						strOriginalREFormType = "SA11Ai";
						TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 3:
						EntityTypeOriginalRE = "ORG";
						strOriginalREFormType = "SA11Ai";
						TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 6:
						strOriginalREFormType = "SA11D";
						EntityTypeOriginalRE = "CAN";
						TranID = "SA11D-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 8:
						strOriginalREFormType = "SA11C";
						EntityTypeOriginalRE = "PAC";
						TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 20:
						strOriginalREFormType = "SA11C";
						EntityTypeOriginalRE = "COM";
						TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 4:
						strOriginalREFormType = "SA11C";
						EntityTypeOriginalRE = "CCM";
						TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					case 7:
						strOriginalREFormType = "SA11B";
						EntityTypeOriginalRE = "CCM";
						TranID = "SA11B-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
						Get_Contributions_CreateRecord();
						break;
					default:
						// Any contributor type id not listed, including 0, produces only a warning
						// and no record.
						FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter", sqlcontribution_OriginalRE.sqlvoter);
						break;
				}
				// The pre-cycle case is finished here, so the aggregate query below only runs for
				// originals dated from the cycle start up to just before the period start.
				return;
			}
			// It happened on or after the cycle start date
			sqlcontribution_OriginalRE.AltWhereDateRange(sqlcontribution_OriginalRE.ContributionDate, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
			//
			sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.CommitteeId, "=", 1);
			// ContactId.Data still holds the value from the single-row read above. This filter
			// must be built before the loop, because each GetData call overwrites the field.
			sqlcontribution_OriginalRE.AltWhereAnd(sqlcontribution_OriginalRE.ContactId, "=", sqlcontribution_OriginalRE.ContactId.Data);
			// The sort order decides the order in which rows reach FindAggregate_OriginalRE, and
			// so how much has been aggregated by the time the original row is reached.
			sqlcontribution_OriginalRE.strOrder = sqlcontribution_OriginalRE.sqlvoter.LastName.SqlColName + "," + sqlcontribution_OriginalRE.sqlvoter.FirstName.SqlColName
			  + ",CL010595,CL010568,CL010562";
			// The table is loaded without clearing it first. The match test below compares
			// against ContributionIdOriginalRE, not a live field.
			sqlcontribution_OriginalRE.SqlLoad(null, false);
			// The aggregate is reset before the loop, so it only reflects rows visited in this
			// call.
			AggregateAmountOriginalRe = 0;
			//	20210320 Lookup-ContributorType (TableId = 50)
			//L01  : 1 = Individual
			//	     : 2 = Business
			//	     : 3= Union
			//	     : 4= Conduit
			//	     : 5= Self
			//	     : 6= Candidate
			//	     : 7= Unidentified
			//	     : 8= Contributor PAC
			//	     : 9= Organization
			//	     : 10= Trust
			//	     : 11= Ballot Question
			//	     : 12= Other
			//	     : 13= Office Holder
			//	     : 14= Unknown
			//	     : 15= Party Committee
			//	     : 16= Political Party Organization
			//	     : 17= Real Estate Company
			//	     : 18= Telephone Company
			//	     : 19= Internet Company
			//	     : 20= General Committee
			//	     : 21= Limited Committee
			//	     : 22= Special Committee
			//	     : 23= Personal Service Sub Contractor
			for (int row = 0; row < sqlcontribution_OriginalRE.dtable.Rows.Count; row++) {
				// Copies the row's columns into the table's fields, which the checks below read.
				sqlcontribution_OriginalRE.GetData(row);
				// Runs on every row in sort order, including rows before the match, so the
				// aggregate seen at the match depends on the rows that came first.
				FindAggregate_OriginalRE();
				// Only the row whose id equals the original id can emit a record; all other rows
				// only feed the aggregate.
				if (sqlcontribution_OriginalRE.ContributionId.Data == ContributionIdOriginalRE) {
					formTypex = "ORIGINALMEMO";
					// For an outgoing earmark the candidate is looked up by CandidateXId, and its
					// name, state and office are kept in the strCan fields.
					if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data) {
						SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(sqlcontribution_OriginalRE.CandidateXId.Data);
						strCanName = SqlCandidate.LastFirstMiddleName.Text;
						strCanState = SqlCandidate.CandidateOfficeState.Text;
						strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
						// Maps the one-letter office code to a word; any other code, including
						// empty, becomes an empty string.
						switch (strCanOffice) {
							case "H":
								strCanOffice = "House";
								break;
							case "S":
								strCanOffice = "Senate";
								break;
							case "P":
								strCanOffice = "President";
								break;
							case "C":
								strCanOffice = "Committee";
								break;
							default:
								strCanOffice = "";
								break;
						}
					}
					// Types 1, 5, 2 and 3 go through the aggregate and itemization tests. Types 6,
					// 8, 20, 4 and 7 always emit, and any other type only warns.
					switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data) {
						case 1:
						case 5:
							EntityTypeOriginalRE = "IND";
							strOriginalREFormType = "SA11Ai";
							// The plain test is strictly greater than the itemized level. With a
							// level of 200, an aggregate of exactly 200 falls through to the
							// exception tests below.
							if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data) {
								TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
								Get_Contributions_CreateRecord();
								if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
									strParentFormType = strOriginalREFormType;
								}
							} else {
								// A contribution flagged as an exempt legal service is emitted
								// whatever the aggregate is.
								if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data) {
									TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
									Get_Contributions_CreateRecord();
									if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
										strParentFormType = strOriginalREFormType;
									}
								} else {
									// For a reattributed or redesignated row, the amount is taken
									// out of the aggregate before comparing, using at least rather
									// than greater than. With a level of 200, an aggregate of 230
									// and an amount of 30 give 200, which itemizes.
									if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data) {
										if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data) {
											TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
											Get_Contributions_CreateRecord();
											if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
												strParentFormType = strOriginalREFormType;
											}
										}
									} else {
										// For a negative amount, subtracting it raises the value
										// compared. With a level of 200, an aggregate of 150 and
										// an amount of -60 give 210, which itemizes.
										if (sqlcontribution_OriginalRE.Amount.Data < 0) {
											if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data) {
												TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
												Get_Contributions_CreateRecord();
												if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
													strParentFormType = strOriginalREFormType;
												}
											}
										} else {
											// A non-negative row under the threshold is still
											// emitted when it is an outgoing earmark.
											if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data) {
												TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
												Get_Contributions_CreateRecord();
												if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
													strParentFormType = strOriginalREFormType;
												}
											}
										}
									}
								}
							}
							break;
						case 2:
							EntityTypeOriginalRE = "ORG";
							strOriginalREFormType = "SA11Ai";
							// For type 2, strParentFormType is set after each emit without
							// checking FlagEarmarkIncoming, except in the outgoing-earmark branch
							// further down.
							if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data) {
								TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
								Get_Contributions_CreateRecord();
								strParentFormType = strOriginalREFormType;
							} else {
								if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data) {
									TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
									Get_Contributions_CreateRecord();
									strParentFormType = strOriginalREFormType;
								} else {
									if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data) {
										if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data) {
											TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
											Get_Contributions_CreateRecord();
											strParentFormType = strOriginalREFormType;
										}
									} else {
										if (sqlcontribution_OriginalRE.Amount.Data < 0) {
											if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data) {
												TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
												Get_Contributions_CreateRecord();
												strParentFormType = strOriginalREFormType;
											}
										} else {
											// In this branch the record is emitted but
											// strParentFormType keeps whatever value it already
											// had.
											if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data) {
												TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
												Get_Contributions_CreateRecord();
											}
										}
									}
								}
							}
							break;
						case 3:
							EntityTypeOriginalRE = "ORG";
							strOriginalREFormType = "SA11Ai";
							if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data) {
								TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
								Get_Contributions_CreateRecord();
								if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
									strParentFormType = strOriginalREFormType;
								}
							} else {
								if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data) {
									TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
									Get_Contributions_CreateRecord();
									if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
										strParentFormType = strOriginalREFormType;
									}
								} else {
									// Type 3 follows the type 1 and 5 logic except that it has no
									// negative-amount branch, so a negative non-re/des row under
									// the threshold is only emitted when it is an outgoing
									// earmark.
									if (sqlcontribution_OriginalRE.Reattributed.Data || sqlcontribution_OriginalRE.Redesignated.Data) {
										if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data) {
											TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
											Get_Contributions_CreateRecord();
											if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
												strParentFormType = strOriginalREFormType;
											}
										}
									} else {
										if (sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data) {
											TranID = "SA11Ai-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
											Get_Contributions_CreateRecord();
											if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
												strParentFormType = strOriginalREFormType;
											}
										}
									}
								}
							}
							break;
						case 6:
							// Candidate, PAC, committee and types 4 and 7 are emitted with no
							// threshold test; each one only picks its own form prefix and entity
							// code.
							strOriginalREFormType = "SA11D";
							EntityTypeOriginalRE = "CAN";
							TranID = "SA11D-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
							Get_Contributions_CreateRecord();
							if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
								strParentFormType = strOriginalREFormType;
							}
							break;
						case 8:
							strOriginalREFormType = "SA11C";
							EntityTypeOriginalRE = "PAC";
							TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
							Get_Contributions_CreateRecord();
							if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
								strParentFormType = strOriginalREFormType;
							}
							break;
						case 20:
							strOriginalREFormType = "SA11C";
							EntityTypeOriginalRE = "COM";
							TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
							Get_Contributions_CreateRecord();
							if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
								strParentFormType = strOriginalREFormType;
							}
							break;
						case 4:
							strOriginalREFormType = "SA11C";
							EntityTypeOriginalRE = "CCM";
							TranID = "SA11C-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
							Get_Contributions_CreateRecord();
							if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
								strParentFormType = strOriginalREFormType;
							}
							break;
						case 7:
							strOriginalREFormType = "SA11B";
							EntityTypeOriginalRE = "CCM";
							TranID = "SA11B-CN" + sqlcontribution_OriginalRE.ContributionId.Data.ToString();
							Get_Contributions_CreateRecord();
							if (sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data) {
								strParentFormType = strOriginalREFormType;
							}
							break;
						default:
							// As in the pre-cycle switch, an unlisted contributor type only warns,
							// with formTypex already set to ORIGINALMEMO.
							FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter", sqlcontribution_OriginalRE.sqlvoter);
							break;
					}
					// Leaves the loop at the first matching row, so rows after the original in
					// sort order are never passed to FindAggregate_OriginalRE.
					break;
				}
			}
		}
	}
}
