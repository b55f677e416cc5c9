/*
 * Builds part of the main menu form's navigation tree and handles its keyboard shortcuts. The tree
 * builder adds nodes for voter lists, state voter lists, shared databases, contributions and
 * reports, product sales, demos, logs and reminders, and shows or hides each one according to
 * module flags, marketing mode, application mode and user id in context.global. When it nests
 * nodes, it moves a single cursor variable into a new group and back out through Parent. The key
 * handler collects typed digits into BarCode and opens a voter list on F2, and a static helper
 * stores an Image into an image descriptor as bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Text.Json;
using System.IO;

namespace TrlDeskNet
{
	public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
	{
		/// <summary>
		/// Adds the voter-related menu entries under treenodeBase and expands the node the cursor
		/// ends on. treenodeBase is reused as a moving cursor: CreateGroup returns the new group
		/// and later Create calls add children to it, so each group must be closed with a Parent
		/// step before items meant for the outer level are added.
		/// </summary>
		public void PrepareControls_Tree_Voter(ExtDesk_TreeNode treenodeBase)
		{
			ExtDesk_TreeNode treenodeGroup;
			TrlCore_SqlTable_Foreign sqltableForeign;
			ExtCore_SqlTable_FormatHeader sqltableFormatHeader;

			sqltableFormatHeader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqltableFormatHeader.SelectColumn(sqltableFormatHeader.FormatHeaderId);
			sqltableFormatHeader.SelectColumn(sqltableFormatHeader.Name);

			// In marketing mode, the marketing-group user sees only the custom-format contacts
			// entry, while other users see the basic voter list as well. Outside marketing mode
			// only the basic list is added.
			if (context.global.IsInternalMarketingMode)
			{
				if (!context.global.IsInternalMarketingGroup)
					treenodeBase.Create(context.global.VoterTitlePlural, new EventHandler(TrlDesk_List_Voter.OnClickLaunch_Basic), ExtDesk_Icon.contact16a);
				// This entry uses a tree-node delegate instead of an EventHandler, and the numeric
				// value is passed along to OnClickLaunch_Custom when the node is clicked.
				treenodeBase.Create("Contacts [Marketing Format]", new ExtDesk_Delegate_TreeNode(TrlDesk_List_Voter.OnClickLaunch_Custom), 41, ExtDesk_Icon.contact16a);
			}
			else
				treenodeBase.Create(context.global.VoterTitlePlural, new EventHandler(TrlDesk_List_Voter.OnClickLaunch_Basic), ExtDesk_Icon.contact16a);

			// The state voter list entry needs the module to be active. Under one application mode
			// it also needs the committee's ProvideAccessToStateVoterList flag. Under every other
			// mode access defaults to true.
			if (context.global.StateVoterListModuleActive)
			{
				bool providevoterlistAccess = true;

				if (context.global.ApplMode == 43958)
				{
					providevoterlistAccess = SqlTable_Committee.ProvideAccessToStateVoterList.Data;
				}

				if (providevoterlistAccess)
				{
					// Only the logged-on committee's own state gets an entry, keyed on its
					// two-letter state code. Any code not listed here adds nothing, so a committee
					// in an unsupported state sees no state voter list.
					switch (context.global.sqlcommitteeLogon.State.Text)
					{
						case "AK":
							treenodeBase.Create("Alaska Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAAlaska), ExtDesk_Icon.contact16a);
							break;

						case "AR":
							treenodeBase.Create("Arkansas Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAArkansas), ExtDesk_Icon.contact16a);
							break;

						case "CO":
							treenodeBase.Create("Colorado Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAColorado), ExtDesk_Icon.contact16a);
							break;

						case "DC":
							treenodeBase.Create(" Washington D.C. Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSADC), ExtDesk_Icon.contact16a);
							break;

						case "FL":
							treenodeBase.Create(" Florida Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAFlorida), ExtDesk_Icon.contact16a);
							break;

						case "ID":
							treenodeBase.Create("Idaho Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAIdaho), ExtDesk_Icon.contact16a);
							break;

						case "LA":
							treenodeBase.Create("Louisiana Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSALouisiana), ExtDesk_Icon.contact16a);
							break;

						case "MI":
							treenodeBase.Create("Michigan Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMichigan), ExtDesk_Icon.contact16a);
							break;

						case "MN":
							treenodeBase.Create("Minnesota Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMinnesota), ExtDesk_Icon.contact16a);
							break;

						case "MS":
							treenodeBase.Create("Mississippi Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMississippi), ExtDesk_Icon.contact16a);
							break;

						case "MO":
							treenodeBase.Create("Missouri Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMissouri), ExtDesk_Icon.contact16a);
							break;

						case "NJ":
							treenodeBase.Create("New Jersey Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANewJersey), ExtDesk_Icon.contact16a);
							break;

						case "NY":
							treenodeBase.Create("New York Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANewYork), ExtDesk_Icon.contact16a);
							break;

						case "NC":
							treenodeBase.Create("North Carolina Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANorthCarolina), ExtDesk_Icon.contact16a);
							break;

						case "OH":
							treenodeBase.Create("Ohio Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAOhio), ExtDesk_Icon.contact16a);
							break;

						case "OK":
							treenodeBase.Create("Oklahoma Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAOklahoma), ExtDesk_Icon.contact16a);
							break;

						case "RI":
							treenodeBase.Create("Rhode Island Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSARhodeIsland), ExtDesk_Icon.contact16a);
							break;

						case "VT":
							treenodeBase.Create("Vermont Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAVermont), ExtDesk_Icon.contact16a);
							break;

						case "WA":
							treenodeBase.Create("Washington Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAWashington), ExtDesk_Icon.contact16a);
							break;
					}
				}
			}

			// Developers and marketing-mode users get a group holding every state list, whatever
			// the committee's state. This happens even when the state voter list module is off.
			if (context.global.Developer || context.global.IsInternalMarketingMode)
			{
				treenodeGroup = treenodeBase.CreateGroup("[Internal] All State Lists", ExtDesk_Icon.sent_mail16);

				treenodeGroup.Create("[Internal] Alaska Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAAlaska), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Arkansas Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAArkansas), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Colorado Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAColorado), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Florida Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAFlorida), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Idaho Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAIdaho), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Louisiana Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSALouisiana), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Michigan Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMichigan), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Minnesota Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMinnesota), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Mississippi Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMississippi), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Missouri Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAMissouri), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] New Jersey Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANewJersey), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] New York Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANewYork), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] North Carolina Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSANorthCarolina), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Ohio Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAOhio), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Oklahoma Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAOklahoma), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Rhode Island Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSARhodeIsland), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Vermont Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAVermont), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Washington Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSAWashington), ExtDesk_Icon.contact16a);
				treenodeGroup.Create("[Internal] Washington D.C. Voter List", new EventHandler(TrlDesk_List_Voter.OnClickLaunch_TBUSADC), ExtDesk_Icon.contact16a);
			}

			// Addresses is always added at the top level, because every group opened above has
			// already been closed or never became the cursor.
			treenodeBase.Create("Addresses", new EventHandler(TrlDesk_List_Address.Launch), ExtDesk_Icon.home_purple16);

			// This extra entry appears for one specific user id only.
			if (context.global.UserId == 5)
				treenodeBase.Create("[Sam] Turfs", new EventHandler(TrlDesk_List_Turf.Launch), ExtDesk_Icon.google_plus_16);

			// For this user id, every entry from here through shared databases is skipped:
			// households, relationships, attribute assignments, lawn signs and shared databases.
			if (context.global.UserId == 47701)
			{
				// no-op
			}
			else
			{ 
				// The empty branches exclude the marketing group. Households, lawn signs, shared
				// databases and the thank-you letter are added only when IsInternalMarketingGroup
				// is false.
				if (context.global.IsInternalMarketingGroup)
				{
					// no-op
				}
				else
				{ 
					if (context.global.HouseholdManagementModuleActive)
						treenodeBase.Create("Households", new EventHandler(TrlDesk_List_Household.Launch), ExtDesk_Icon.home_purple16);
				}

				if (context.global.RelationshipManagementModuleActive)
					treenodeBase.Create(context.global.VoterTitle + " Relationships", new EventHandler(TrlDesk_List_VoterRelation.Launch), ExtDesk_Icon.contact16a);

				if (context.global.Developer)
					treenodeBase.Create("[int] " + context.global.VoterTitle + " Attribute Assignments", new EventHandler(TrlDesk_List_VoterAttributeAssignment.Launch), ExtDesk_Icon.contact16a);
				
				if (context.global.IsInternalMarketingGroup)
				{
					// no-op
				}
				else
				{ 
					if (context.global.LawnSignModuleActive)
						treenodeBase.Create("Lawn Signs", new EventHandler(TrlDesk_List_LawnSign.Launch), ExtDesk_Icon.flag_green_16);
				}

				if (context.global.IsInternalMarketingGroup)
				{
					// no-op
				}
				else
				{ 
					if (context.global.SharedDatabasesModuleActive)
					{
						// context.global.sqlforeign holds the shared-database rows that were
						// already loaded. This block only reads them and does not query the
						// database.
						sqltableForeign = context.global.sqlforeign;

						// The first pass counts rows that are not disabled, so the Shared
						// Databases group is created only if at least one row is enabled. For
						// example, 3 rows with 1 disabled gives nForeigns = 2, and the group is
						// created.
						Int32 nForeigns = 0;

						for (Int32 irow = 0; irow < sqltableForeign.dtable.Rows.Count; irow++)
						{
							// GetData loads row irow into the table's column fields, so Disabled,
							// StateWideSOSList, Name and drow all refer to that row until the next
							// GetData call.
							sqltableForeign.GetData(irow);

							if (sqltableForeign.Disabled.Data)
								continue;

							nForeigns++;
						}

						if (nForeigns != 0)
						{
							treenodeBase = treenodeBase.CreateGroup("Shared Databases", ExtDesk_Icon.group_user16);

							for (Int32 irow = 0; irow < sqltableForeign.dtable.Rows.Count; irow++)
							{
								sqltableForeign.GetData(irow);

								if (sqltableForeign.Disabled.Data)
									continue;

								// The second pass also leaves out statewide list rows. If every
								// enabled row is a statewide list, the group is still created but
								// has no children.
								if (sqltableForeign.StateWideSOSList.Data)
									continue;

								TrlCore_SqlDatabase sqldatabase = (TrlCore_SqlDatabase)sqltableForeign.GetDataRowTag(irow);

								// The node carries the row's DataRow, which the tree-node delegate
								// hands to OnClickLaunch_Foreign so it knows which shared database
								// to open.
								treenodeBase.Create(sqltableForeign.Name.Text,
									new ExtDesk_Delegate_TreeNode(TrlDesk_List_Voter.OnClickLaunch_Foreign),
									sqltableForeign.drow,
									ExtDesk_Icon.contact16a);
							}

							// Moves the cursor back out of the Shared Databases group so the
							// entries that follow land at the outer level.
							treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
						}
					}
				}
			}

			// Contributions need both the donation module and read permission on contributions.
			// The group caption mentions pledges only when the pledge module is active.
			if (context.global.DonationManagementModuleActive)
			{
				if (context.global.AllowRead_Contribution)
				{
					if (context.global.PledgeManagementModuleActive)
						treenodeBase = treenodeBase.CreateGroup("Contributions/Pledges", ExtDesk_Icon.cash_16);
					else
						treenodeBase = treenodeBase.CreateGroup("Contributions", ExtDesk_Icon.cash_16);

					treenodeBase.Create("Contributions", new EventHandler(TrlDesk_List_Contribution.Launch), ExtDesk_Icon.cash_16);

					treenodeBase.Create("Contribution Refunds", new EventHandler(TrlDesk_List_ContributionRefund.Launch), ExtDesk_Icon.cash_16);

					// Allocations and matches are shown under one application mode only. Several
					// report entries below are likewise limited to two other mode values.
					if (context.global.ApplMode == 43958)
					{ 
						treenodeBase.Create("Contribution Allocations", new EventHandler(TrlDesk_List_ContributionAllocation.Launch), ExtDesk_Icon.cash_16);

						treenodeBase.Create("Contribution Matches", new EventHandler(TrlDesk_List_ContributionMatch.Launch), ExtDesk_Icon.cash_16);
					}

					if (context.global.SupportSoftCredits)
						treenodeBase.Create("Soft Credits", new EventHandler(TrlDesk_List_SoftCredit.Launch), ExtDesk_Icon.cash_16);

					if (context.global.PledgeManagementModuleActive)
					{
						// Pledge entries use the desk-wide currency icon instead of the fixed cash
						// icon used by the other contribution entries.
						treenodeBase.Create("Pledges", new EventHandler(TrlDesk_List_PledgeHeader.Launch), globalDesk.CurrencyIcon);

						treenodeBase.Create("Pledges, Detail", new EventHandler(TrlDesk_List_PledgeDetail.Launch), globalDesk.CurrencyIcon);
					}

					if (context.global.IsInternalMarketingGroup)
					{
						// no-op
					}
					else
                        treenodeBase.Create("Thank You Letter - Contributions", new EventHandler(TrlDesk_List_Contribution.Launch_ThankYou), ExtDesk_Icon.envelopes16);

					// Reports is nested inside the Contributions group, so at this point the
					// cursor is two levels below the node it started at.
					treenodeBase = treenodeBase.CreateGroup("Reports", ExtDesk_Icon.statistics16);

					// Itemized-by-time and by-contributor reports are added only for these two
					// application modes. Later blocks use the same test for the employer,
					// occupation, earmarked and partnership reports.
					if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
					{
						treenodeBase.Create("By Time", new EventHandler(TrlDesk_PrintDoc_Ctrs.Launch), ExtDesk_Icon.statistics16);

						treenodeBase.Create("By Contributor/Itemized", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByContributor.Launch), ExtDesk_Icon.statistics16);
					}

					treenodeBase.Create("By Contributor/Summary", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByAmount.Launch), ExtDesk_Icon.statistics16);

					treenodeBase.Create("By Contributor Type", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByCbtrType.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Contributor Type/Consolidated", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByCbtrType_Consolidated.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Contributor Type/Summary", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByCbtrType_Summary.Launch), ExtDesk_Icon.statistics16);

					if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
					{
						treenodeBase.Create("By Employer", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEmployer.Launch), ExtDesk_Icon.statistics16);

						treenodeBase.Create("By Employer/Consolidated", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEmployer_Consolidated.Launch), ExtDesk_Icon.statistics16);
						treenodeBase.Create("By Employer/Summary", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEmployer_Summary.Launch), ExtDesk_Icon.statistics16);
					}

					// Event-based contribution reports appear only when event management is
					// active.
					if (context.global.EventManagementModuleActive)
					{
						treenodeBase.Create("By Event", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEvent_One.Launch), ExtDesk_Icon.statistics16);
						treenodeBase.Create("By Event - All", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEvent_Consolidated.Launch), ExtDesk_Icon.statistics16);

						treenodeBase.Create("By Event - All/Itemized", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByEvent.Launch), ExtDesk_Icon.statistics16);
					}

					if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
					{
						treenodeBase.Create("By Occupation", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByOccup.Launch), ExtDesk_Icon.statistics16);
						treenodeBase.Create("By Occupation/Consolidated", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByOccup_Consolidated.Launch), ExtDesk_Icon.statistics16);
						treenodeBase.Create("By Occupation/Summary", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByOccup_Summary.Launch), ExtDesk_Icon.statistics16);

					}

					treenodeBase.Create("By Payment Type", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByPymtType.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Payment Type/Consolidated", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByPymtType_Consolidated.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Payment Type/Summary", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByPymtType_Summary.Launch), ExtDesk_Icon.statistics16);

					treenodeBase.Create("By Day", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByDay.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Week", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByWeek.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Month", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByMonth.Launch), ExtDesk_Icon.statistics16);
					treenodeBase.Create("By Month with Payment method", new EventHandler(TrlDesk_PrintDoc_Ctrs_ByMonth_PymtType.Launch), ExtDesk_Icon.statistics16);

					if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
					{
						treenodeBase.Create("Earmarked Contributions", new EventHandler(TrlDesk_PrintDoc_Ctrs_Earmarked.Launch), ExtDesk_Icon.statistics16);

						treenodeBase.Create("Partnership Contributions", new EventHandler(TrlDesk_PrintDoc_Ctrs_Partnership.Launch), ExtDesk_Icon.statistics16);
					}

					// The first Parent step closes Reports and returns to the Contributions group.
					treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;

					// The second Parent step closes the Contributions group and returns to the
					// level that was current before the donation block. Both steps are needed, or
					// Product Sales and the rest would nest inside Contributions.
					treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
				}
			}

			if (context.global.ProductSalesModuleActive)
			{
				// Product Sales is opened as a group and closed again below, so it has no lasting
				// effect on where later entries go.
				treenodeBase = treenodeBase.CreateGroup("Product Sales", ExtDesk_Icon.point_of_sale16);

				treenodeBase.Create("Sales Orders", new EventHandler(TrlDesk_List_Order.Launch), ExtDesk_Icon.pricelist16);

				treenodeBase.Create("Sales Order Lines", new EventHandler(TrlDesk_List_OrderLine.Launch), ExtDesk_Icon.pricelist16);

				treenodeBase.Create("Products", new EventHandler(TrlDesk_List_Product.Launch), ExtDesk_Icon.pricelist16);

				if (context.global.IsInternalMarketingGroup)
				{
					// no-op
				}
				else
					treenodeBase.Create("[Legacy] Marketing Notion Requests", new EventHandler(TrlDesk_List_VoterNotion_Legacy.Launch), ExtDesk_Icon.pricelist16);

				treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
			}

			// Demo entries appear only when the primary database is marked as a license database,
			// and they are added at the current cursor level.
			if (context.global.sqldatabasePrimary.IsLicense)
			{
				treenodeBase.Create("Demos", new EventHandler(TrlDesk_Int_List_Demo.Launch), ExtDesk_Icon.events16);
				treenodeBase.Create("Demo Participants", new EventHandler(TrlDesk_Int_List_DemoParticipant.Launch), ExtDesk_Icon.events16);
			}

			if (context.global.LogManagementModuleActive)
			{
				// The Logs group is not closed with a Parent step. Any later entry, such as
				// Reminders, becomes a child of Logs when the log module is active.
				treenodeBase = treenodeBase.CreateGroup("Logs", ExtDesk_Icon.journal16);

				treenodeBase.Create("Search Log Entries", new EventHandler(TrlDesk_List_Log.Launch), ExtDesk_Icon.journal16);
			}

			// Reminders needs both the module flag and IsRemindersLive.
			if (context.global.RemindersModuleActive)
			{
				if (context.global.IsRemindersLive)
					treenodeBase.Create("Reminders", new EventHandler(TrlDesk_List_Reminders.Launch), ExtDesk_Icon.journal16);
			}


			// Expands whichever node the cursor points to at the end. That is the original base
			// node, or the Logs group when the log module is active.
			treenodeBase.Expand();
		}

		/// <summary>
		/// Adds the fixed set of website entries, covering search phrases, search rankings by
		/// sector and engine, web pages and page requests. No conditions are applied.
		/// </summary>
		public void PrepareControls_Tree_Website(ExtDesk_TreeNode treenodeBase)
		{
			treenodeBase.Create("Search Phrases", new EventHandler(TrlDesk_Int_List_SearchPhrase.Launch), ExtDesk_Icon.web_search16);
			treenodeBase.Create("Search Rankings, Non-Profit, Bing", new EventHandler(TrlDesk_Int_List_SearchRank.Launch_NonProfit_Bing), ExtDesk_Icon.web_search16);
			treenodeBase.Create("Search Rankings, Non-Profit, Google", new EventHandler(TrlDesk_Int_List_SearchRank.Launch_NonProfit_Google), ExtDesk_Icon.web_search16);
			treenodeBase.Create("Search Rankings, Political, Bing", new EventHandler(TrlDesk_Int_List_SearchRank.Launch_Political_Bing), ExtDesk_Icon.web_search16);
			treenodeBase.Create("Search Rankings, Political, Google", new EventHandler(TrlDesk_Int_List_SearchRank.Launch_Political_Google), ExtDesk_Icon.web_search16);
			treenodeBase.Create("Web Pages", new EventHandler(TrlDesk_List_WebPage.Launch), ExtDesk_Icon.html16);
			treenodeBase.Create("Web Page Requests", new EventHandler(TrlDesk_List_WebPageRequest.Launch), ExtDesk_Icon.html16);
		}

		/// <summary>
		/// Runs for each command key the form receives before normal handling. It appends digit
		/// keys to BarCode, passes the buffer on for processing, and opens a voter list on F2.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message message, Keys keyData)
		{
			// Each top-row digit key D0 to D9 appends its digit. keyData is compared as a whole,
			// so a digit pressed with a modifier such as Shift does not match, and keypad digits
			// do not match either.
			if (keyData == Keys.D0)
				BarCode = BarCode + "0";
			if (keyData == Keys.D1)
				BarCode = BarCode + "1";
			if (keyData == Keys.D2)
				BarCode = BarCode + "2";
			if (keyData == Keys.D3)
				BarCode = BarCode + "3";
			if (keyData == Keys.D4)
				BarCode = BarCode + "4";
			if (keyData == Keys.D5)
				BarCode = BarCode + "5";
			if (keyData == Keys.D6)
				BarCode = BarCode + "6";
			if (keyData == Keys.D7)
				BarCode = BarCode + "7";
			if (keyData == Keys.D8)
				BarCode = BarCode + "8";
			if (keyData == Keys.D9)
				BarCode = BarCode + "9";

			// If the buffer is no longer numeric by ExtCore_Util.IsNumeric, it is reset so that a
			// bad sequence does not carry over into the next scan.
			if (!ExtCore_Util.IsNumeric(context, BarCode))
				BarCode = "";

			// Called on every key, including keys that added no digit. The processing step
			// therefore sees the current buffer after each keystroke.
			OnKeyBoardEvents_ProcessCode();

			// F2 opens a voter list panel as an MDI child of this form, with Format set to 1 and
			// this form recorded as its creator.
			if (keyData == Keys.F2)
			{
				TrlDesk_List_Voter panel = new TrlDesk_List_Voter(context);

				panel.formCreator = this;
				panel.Format = 1;

				panel.LaunchAsMDIForm(true, null);
			}

			// The base handler still runs for every key, including digits and F2, so normal key
			// behaviour on the form is kept.
			return base.ProcessCmdKey(ref message, keyData);
		}

		/// <summary>
		/// Writes imageWork into descimage as raw bytes, or clears the data when the image is null.
		/// In both cases the descriptor is marked as modified.
		/// </summary>
		public static void SetImage(ExtCore_Context context, ExtCore_DescImage descimage, Image imageWork)
		{
			if (imageWork != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					// Saving with the image's own RawFormat keeps the encoding the image was
					// loaded with, such as PNG or JPEG, and the MemoryStream is disposed once its
					// bytes are copied out with ToArray.
					imageWork.Save(ms, imageWork.RawFormat);
					descimage.Data_Actual = ms.ToArray();
				}
			}
			else
				descimage.Data_Actual = null;

			// NullValue_Actual is set to false even when imageWork is null, and Modified is set so
			// the change is picked up as a pending edit.
			descimage.NullValue_Actual = false;
			descimage.Modified = true;
		}
	}
}
