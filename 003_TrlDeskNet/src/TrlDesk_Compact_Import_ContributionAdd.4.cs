/*
 * Checks one imported contribution row against existing data: it finds the matching voter record
 * at a chosen precision, and it flags likely duplicate contributions for that voter. Find_RC reads
 * the precision from ctlPrecision and dispatches to one of five lookup strategies. Each strategy
 * reads fields from the shared import row sqlvoterimport and runs lookups through the shared
 * sqlvoter object. All of them return 0 for a match and a nonzero code otherwise. The stricter
 * strategies are nested: Low first runs Medium, which first runs High, and each only widens the
 * search when the inner one fails. Find_Contribution takes a voter id and returns false only when
 * the user declines a suspected duplicate.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
	{
		/// <summary>
		/// Returns true when the import row should be added. It compares the row with every stored
		/// contribution for intVoterId in the resolved committee, and asks the user about each one
		/// that has the same amount and a close date.
		/// </summary>
		public bool Find_Contribution(ExtCore_SqlConn sqlconn, int intVoterId)
		{
			// With the ignore-duplicate box ticked, the method skips the database query and every
			// prompt.
			if (ctlIgnoreDuplicate.Checked)
				return true;

			String s;
			s = "";
			bool x;
			DialogResult a;

			x = true;
			DateTime dtIncomingnew, dtIncomingfirst, dtIncominglast;

			TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
			// Stored contributions are first filtered on the given voter id and then, below, on
			// the committee, so only that voter's rows for one committee are compared.
			sqlcontribution.AltWhere("CL010595", "=", intVoterId);
			int intCommittee;
			// A multi-committee column on the import is resolved to an id through FindCommittee on
			// its trimmed text; without that column, committee 1 is used.
			if (sqlvoterimport.MultiCommittee_String != null)
				intCommittee = context.global.sqldatabasePrimary.FindCommittee(sqlvoterimport.MultiCommittee_String.Text.Trim());
			else
				intCommittee = 1;
			sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommittee);

			sqlcontribution.SqlLoad(sqlconn, true);
			// When there are no stored contributions, there is nothing to compare, so the result
			// is true without any prompt.
			if (sqlcontribution.dtable.Rows.Count == 0)
				return true;
			// x starts true and each prompt overwrites it, so the answer to the last prompted row
			// decides the result. For example, if two rows match and the user answers No and then
			// Yes, the method returns true.
			for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
			{
				sqlcontribution.GetData(i);
				// s is cleared for each stored row so that voter-number and check-number lines
				// from an earlier row do not appear in a later message.
				s = "";
				// Only an exact amount match is considered; a contribution with any other amount
				// never causes a prompt, whatever its date.
				if (sqlcontribution.Amount.Data == sqlvoterimport.Amount.Data)
				{
					// Both bounds hold only the day part of the stored contribution date, and they
					// anchor the four-day window tests below.
					dtIncomingfirst = sqlcontribution.ContributionDate.Data.Date;
					dtIncominglast = sqlcontribution.ContributionDate.Data.Date;
					// The incoming date keeps any time of day it has. With a time part, the
					// equality test fails and the row is handled by the window branch instead: a
					// new value of 03/05 10:00 against a stored 03/05 is not equal, but it lies
					// between 03/05 and 03/09, so it still prompts.
					dtIncomingnew = sqlvoterimport.Date.Data;
					// Same calendar day as the stored contribution: always ask.
					if (dtIncomingnew == sqlcontribution.ContributionDate.Data.Date)
					{
						// Extra detail lines are added only for columns the import file actually
						// has; the check-number line shows both the new and the stored value.
						if (sqlvoterimport.SOSVoterNumber != null)
							s = s + "VoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text + "\n";
						if (sqlvoterimport.CheckNumber != null)
							s = s + "Check Number in new file =" + sqlvoterimport.CheckNumber.Text +
								"\nCheck number in existing record =" + sqlcontribution.CheckNumber.Text + "\n";
						// The person is identified by the first available of these: first and last
						// name, then voter number, then employee id, then the stored
						// contribution's contact id.
						if (sqlvoterimport.FirstName != null && sqlvoterimport.LastName != null)
							a = MessageBox.Show("Possible Duplicate contribution for" +
									"\nFirst Name=" + sqlvoterimport.FirstName.Text +
									"\nLast Name=" + sqlvoterimport.LastName.Text +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
								"Warning", MessageBoxButtons.YesNo,
								MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						else
							if (sqlvoterimport.SOSVoterNumber != null)
							a = MessageBox.Show("Possible Duplicate contribution for" +
								"\n" + context.global.VoterTitle + " Number=" + sqlvoterimport.SOSVoterNumber.Text +
								"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
								"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
								"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
								"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
								"\n" + s + "Would you like to add this contribution?",
								"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						else
								if (sqlvoterimport.EmployeeId != null)
							a = MessageBox.Show("Possible Duplicate contribution for" +
								"\nEmployee ID=" + sqlvoterimport.EmployeeId.Text +
								"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
								"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
								"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
								"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
								"\n" + s + "Would you like to add this contribution?",
								"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						else
							a = MessageBox.Show("Possible Duplicate contribution for" +
								"\nTB " + context.global.VoterTitle + " ID =" + sqlcontribution.ContactId.Data.ToString() +
								"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
								"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
								"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
								"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
								"\n" + s + "Would you like to add this contribution?",
								"Warning", MessageBoxButtons.YesNo,
								MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						// The dialog offers only Yes and No, with Yes as the default button, so
						// one of these two assignments always runs.
						if (a == DialogResult.Yes)
							x = true;
						if (a == DialogResult.No)
							x = false;
					}
					else if (dtIncomingnew <= dtIncomingfirst.AddDays(4))
					{
						// Here the new date is at most four days after the stored date, and this
						// test also requires it to be on or after that date. For example, with a
						// stored date of 03/05, a new date of 03/08 prompts, but 03/10 fails the
						// window.
						if (dtIncomingnew >= sqlcontribution.ContributionDate.Data.Date)
						{
							// The detail lines and message are built the same way as in the
							// same-day case.
							if (sqlvoterimport.SOSVoterNumber != null)
								s = s + "VoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text + "\n";
							if (sqlvoterimport.CheckNumber != null)
								s = s + "Check Number in new file =" + sqlvoterimport.CheckNumber.Text +
									"\nCheck number in existing record =" + sqlcontribution.CheckNumber.Text + "\n";
							if (sqlvoterimport.FirstName != null && sqlvoterimport.LastName != null)
								a = MessageBox.Show("Possible Duplicate contribution for" +
										"\nFirst Name=" + sqlvoterimport.FirstName.Text +
										"\nLast Name=" + sqlvoterimport.LastName.Text +
										"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
										"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
										"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
										"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
										"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
								if (sqlvoterimport.SOSVoterNumber != null)
								a = MessageBox.Show("Possible Duplicate contribution for" +
									"\n" + context.global.VoterTitle + " Number=" + sqlvoterimport.SOSVoterNumber.Text +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
									if (sqlvoterimport.EmployeeId != null)
								a = MessageBox.Show("Possible Duplicate contribution for" +
									"\nEmployee ID=" + sqlvoterimport.EmployeeId.Text +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
								a = MessageBox.Show("Possible Duplicate contribution for" +
									"\nTB " + context.global.VoterTitle + " ID =" + sqlcontribution.ContactId.Data.ToString() +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							// The answer replaces x exactly as in the same-day case.
							if (a == DialogResult.Yes)
								x = true;
							if (a == DialogResult.No)
								x = false;
						}
					}
					else if (dtIncomingnew >= dtIncominglast.AddDays(-4))
					{
						if (dtIncomingnew <= sqlcontribution.ContributionDate.Data.Date)
						{
							// The same detail-line and message construction as the branches above.
							if (sqlvoterimport.SOSVoterNumber != null)
								s = s + "VoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text + "\n";
							if (sqlvoterimport.CheckNumber != null)
								s = s + "Check Number in new file =" + sqlvoterimport.CheckNumber.Text +
									"\nCheck number in existing record =" + sqlcontribution.CheckNumber.Text + "\n";
							if(sqlvoterimport.FirstName != null && sqlvoterimport.LastName != null)
								a = MessageBox.Show("Possible Duplicate contribution for" +
										"\nFirst Name=" + sqlvoterimport.FirstName.Text +
										"\nLast Name=" + sqlvoterimport.LastName.Text +
										"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
										"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
										"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
										"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
										"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
								if (sqlvoterimport.SOSVoterNumber != null)
									a = MessageBox.Show("Possible Duplicate contribution for" +
									"\n" + context.global.VoterTitle + " Number=" + sqlvoterimport.SOSVoterNumber.Text +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
									if (sqlvoterimport.EmployeeId!=null)
								a = MessageBox.Show("Possible Duplicate contribution for" +
									"\nEmployee ID=" + sqlvoterimport.EmployeeId.Text +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							else
								a = MessageBox.Show("Possible Duplicate contribution for" +
									"\nTB " + context.global.VoterTitle + " ID =" + sqlcontribution.ContactId.Data.ToString() +
									"\nThis contribution dated " + dtIncomingnew.ToString("MM/dd/yyyy") +
									"\nfor the contribution amount $" + sqlvoterimport.Amount.Data.ToString() +
									"\nMatches a contribution for $" + sqlcontribution.Amount.Data.ToString() +
									"\ndated " + sqlcontribution.ContributionDate.Data.Date.ToString("MM/dd/yyyy") +
									"\n" + s + "Would you like to add this contribution?",
									"Warning", MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							// The answer replaces x as in the other branches.
							if (a == DialogResult.Yes)
								x = true;
							if (a == DialogResult.No)
								x = false;
						}
					}
				}
			}
			// True if nothing prompted or if the last prompt was answered Yes.
			return x;
		}
		/// <summary>
		/// Finds the voter for the current import row using the precision the user selected. It
		/// returns 0 on a match; any nonzero value means no match.
		/// </summary>
		public int Find_RC(ExtCore_SqlConn sqlconn)
		{
			int i;
			// Control ids map as follows: 0 is maximum, 1 is high, 2 is medium, 3 is low and 4 is
			// ask.
			switch (ctlPrecision.GetId())
			{
				case 0:
					i = Find_RC_MAX(sqlconn);
					break;
				case 1:
					i = Find_RC_High(sqlconn);
					break;
				case 2:
					i = Find_RC_Medium(sqlconn);
					break;
				case 3:
					i = Find_RC_Low(sqlconn);
					break;
				case 4:
					i = Find_RC_Ask(sqlconn);
					break;
				// Any id outside 0 to 4 falls back to the interactive strategy.
				default:
					i = Find_RC_Ask(sqlconn);
					break;
			}
			return i;
		}
		/// <summary>
		/// Interactive lookup. It tries the strongest identifier present and, on a miss, asks the
		/// user before retrying on name, city and street. If the user answers No, the nonzero code
		/// from the failed lookup is returned.
		/// </summary>
		public int Find_RC_Ask(ExtCore_SqlConn sqlconn)
		{
			DialogResult r, b;
			int i;
			if (sqlvoterimport.SOSVoterNumber != null)
			{
				// In this method only LA uses the county-code lookup; the High and MAX strategies
				// also send SC there.
				switch(context.global.sqlcommitteeLogon.State.Text)
				{
					case "LA":
					i = sqlvoter.ReadBySOSCountyCode(sqlconn, sqlvoterimport.SOSVoterNumber.Text, sqlvoterimport.NA_CountyCode.Text);
						break;
					default:
						i = sqlvoter.ReadBySOS(sqlconn, sqlvoterimport.SOSVoterNumber.Text);
						break;
				}

				// A nonzero code means the voter number was not found, so the user chooses whether
				// to continue with a name-based search.
				if (i != 0)
				{
					r = MessageBox.Show("No Match found for" +
						"\n           First Name=" + sqlvoterimport.FirstName.Text +
						"\n            Last Name=" + sqlvoterimport.LastName.Text +
						"\nVoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text +
						"\nWould you like to Try without the " + context.global.VoterTitle + " Number?",
						"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					// Only a Yes answer starts the name-based retries; otherwise i keeps the code
					// from the failed number lookup.
					if (r == DialogResult.Yes)
					{
						// When the import has a middle name, the first retry includes it, and a
						// further prompt offers to drop it.
						if (sqlvoterimport.MiddleName != null)
						{
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
							if (i != 0)
							{
								b = MessageBox.Show("No Match found for" +
									"\n First Name=" + sqlvoterimport.FirstName.Text +
									"\nMiddle Name=" + sqlvoterimport.MiddleName.Text +
									"\n  Last Name=" + sqlvoterimport.LastName.Text + "\nWould you like to Try without the Middle Name?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
								if (b == DialogResult.Yes)
									i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
										sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
								if (b == DialogResult.No)
								{
								}

							}

						}
						i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
							sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
					}
				}
			}
			else 
				if (sqlvoterimport.EmployeeId != null)
			{	//does this company have employee ids
				// With no voter number column but an employee id column, the employee id is the
				// first key tried.
				i = sqlvoter.Imp_ReadByEmployeeID(sqlconn, sqlvoterimport.EmployeeId.Text);

				// The prompts and retries that follow a miss mirror the voter-number branch above.
				if (i != 0)
				{
					r = MessageBox.Show("No Match found for" +
						"\n           First Name=" + sqlvoterimport.FirstName.Text +
						"\n            Last Name=" + sqlvoterimport.LastName.Text +
						"\nEmployee ID=" + sqlvoterimport.EmployeeId.Text +
						"\nWould you like to Try without the " + context.global.VoterTitle + " Number?",
						"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					if (r == DialogResult.Yes)
					{
						if (sqlvoterimport.MiddleName != null)
						{
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
							if (i != 0)
							{
								b = MessageBox.Show("No Match found for" +
									"\n First Name=" + sqlvoterimport.FirstName.Text +
									"\nMiddle Name=" + sqlvoterimport.MiddleName.Text +
									"\n  Last Name=" + sqlvoterimport.LastName.Text + "\nWould you like to Try without the Middle Name?",
									"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
								if (b == DialogResult.Yes)
									i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
										sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
								if (b == DialogResult.No)
								{
								}

							}

						}
						i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
							sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
					}
				}
			}

			else if(sqlvoterimport.MiddleName != null)
			{
				// With no number or employee id, the search starts on full name, city and street,
				// and the user is asked before the middle name is dropped.
				i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
					sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
				if (i != 0)
				{
					b = MessageBox.Show("No Match found for" +
						"\n First Name=" + sqlvoterimport.FirstName.Text +
						"\nMiddle Name=" + sqlvoterimport.MiddleName.Text +
						"\n  Last Name=" + sqlvoterimport.LastName.Text + "\nWould you like to Try without the Middle Name?",
						"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					// A No answer leaves the code from the middle-name search in place.
					if (b == DialogResult.Yes)
						i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
							sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
					if (b == DialogResult.No)
					{
					}

				}
			}
			else
			i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
				sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);

			// 0 means a voter was found by whichever lookup ran last.
			return i;
		}
		/// <summary>
		/// Non-interactive lookup that tries the identifiers in this order: the internal voter id
		/// string, the voter number, the employee id, and then names. A miss on a key falls back to
		/// name, city and street only when both address columns exist; otherwise the result is 1.
		/// </summary>
		public int Find_RC_High(ExtCore_SqlConn sqlconn)
		{

			int i;
			// An internal voter id column takes priority over every other key, and there is no
			// name fallback after it.
			if (sqlvoterimport.TrailBlazerVoterIDstring != null)
			{
				i = sqlvoter.ReadByVoterIDAsString(sqlconn, sqlvoterimport.TrailBlazerVoterIDstring.Text);
				if (i != 0)
				{
					// A blank id counts as an ordinary miss, with the value 1, so the import goes
					// on. A nonblank id that is not found throws, which aborts the import, and the
					// exception also passes out of Find_RC_Medium and Find_RC_Low.
					if(sqlvoterimport.TrailBlazerVoterIDstring.Text.Trim() == "")
						i = 1;
					else
						throw new ExtCore_Exception("Aborting import - Trail Blazer " + context.global.VoterTitle + " ID on incoming data not found in database.  Value=" + sqlvoterimport.TrailBlazerVoterIDstring.Text,
							"C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_ContributionAdd.CS", "Find_RC_High", 2083);
				}
			}
			else
				if (sqlvoterimport.SOSVoterNumber != null)
			{
				// SC and LA voter numbers are looked up together with the county code; all other
				// states use the number alone.
				switch(context.global.sqlcommitteeLogon.State.Text)
				{
					case "SC":
					case "LA":
						i = sqlvoter.ReadBySOSCountyCode(sqlconn, sqlvoterimport.SOSVoterNumber.Text, sqlvoterimport.NA_CountyCode.Text);
						break;
					default:
						i = sqlvoter.ReadBySOS(sqlconn, sqlvoterimport.SOSVoterNumber.Text);
						break;
				}

				if (i != 0)
				{
					// This fallback keeps the middle name when there is one and makes no second
					// attempt without it.
					if (sqlvoterimport.MiddleName != null)
					{
						if (sqlvoterimport.NA_City != null &&
							sqlvoterimport.NA_Address != null)
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
						else
							i = 1;
					}
					else
					{
						if (sqlvoterimport.NA_City != null &&
							sqlvoterimport.NA_Address != null)
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
						else
							i = 1;
					}
				}
			}
			else
				if (sqlvoterimport.EmployeeId != null)
			{	//does this company have employee ids
				// The employee id path uses the same single name, city and street fallback as the
				// voter-number path.
				i = sqlvoter.Imp_ReadByEmployeeID(sqlconn, sqlvoterimport.EmployeeId.Text);

				if (i != 0)
				{
					if (sqlvoterimport.MiddleName != null)
					{
						if (sqlvoterimport.NA_City != null &&
							sqlvoterimport.NA_Address != null)
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
						else
							i = 1;
					}
					else
					{
						if (sqlvoterimport.NA_City != null &&
							sqlvoterimport.NA_Address != null)
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
						else
							i = 1;
					}
				}
			}
			else
				if (sqlvoterimport.MiddleName != null)
			{
				// With no identifying number, the search starts on full name, city and street.
				i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
					sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
				// Only a result of exactly 1 starts the fallbacks below; a 0 or any other code is
				// returned unchanged.
				if (i == 1)
				{
					if (sqlvoterimport.BirthDate != null)
					{
						// A null birth date skips the birth-date search, and the lookup without
						// the middle name still runs below.
						if (sqlvoterimport.BirthDate.NullValue)
						{
						}
						else
						{
							// Any exception from the birth-date search is swallowed, so i keeps
							// its previous value and the next step decides.
							try
							{
								if (sqlvoterimport.NA_City != null &&
									sqlvoterimport.NA_Address != null)
									i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
										sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text, sqlvoterimport.BirthDate.Data);
								else
									i = 1;
							}
							catch (Exception)
							{
							}
						}
						// If the search still has no match, it is retried without the middle name.
						if (i != 0)
						{
							if (sqlvoterimport.NA_City != null &&
								sqlvoterimport.NA_Address != null)
								i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
									sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
							else
								i = 1;
						}
					}
					else
					{
						if (sqlvoterimport.NA_City != null &&
							sqlvoterimport.NA_Address != null)
							i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
								sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
						else
							i = 1;
					}
				}
			}
			else
			{
				// With no middle name and no identifiers, one name, city and street search runs
				// when both address columns exist; otherwise the result is 1 with no lookup.
				if (sqlvoterimport.NA_City != null &&
					sqlvoterimport.NA_Address != null)
					i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
						sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
				else
					i = 1;
			}


			return i;
		}
		/// <summary>
		/// Widest strategy: it runs Find_RC_Medium and, on a miss, falls back to name alone, first
		/// with the middle name and then without it.
		/// </summary>
		public int Find_RC_Low(ExtCore_SqlConn sqlconn)
		{
			int i;
			// Any exception that Find_RC_High throws for an unknown internal id passes through
			// here unhandled.
			i = Find_RC_Medium(sqlconn);
			if (i != 0)
			{
				if (sqlvoterimport.MiddleName != null)
				{
					i = sqlvoter.Imp_ReadByName(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text);
					// The name search is retried without the middle name only when the full-name
					// search fails.
					if (i != 0)
						i = sqlvoter.Imp_ReadByName(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text);
				}
				else
					i = sqlvoter.Imp_ReadByName(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text);
			}

			return i;
		}
		/// <summary>
		/// Single lookup with no prompts and no fallback. It uses only the first available key
		/// among internal id, voter number, employee id, middle name, address, city and plain name,
		/// and returns that result unchanged.
		/// </summary>
		public int Find_RC_MAX(ExtCore_SqlConn sqlconn)
		{
			int i;
			if (sqlvoterimport.TrailBlazerVoterIDstring != null)
			{
				// Unlike Find_RC_High, an internal id that is not found, or is blank, neither
				// throws nor falls back.
				i = sqlvoter.ReadByVoterIDAsString(sqlconn, sqlvoterimport.TrailBlazerVoterIDstring.Text);
			}
			else
				if (sqlvoterimport.SOSVoterNumber != null)
			{
				// SC and LA voter numbers include the county code, as in Find_RC_High.
				switch(context.global.sqlcommitteeLogon.State.Text)
				{
					case "SC":
					case "LA":
						i = sqlvoter.ReadBySOSCountyCode(sqlconn, sqlvoterimport.SOSVoterNumber.Text, sqlvoterimport.NA_CountyCode.Text);
						break;
					default:
						i = sqlvoter.ReadBySOS(sqlconn, sqlvoterimport.SOSVoterNumber.Text);
						break;
				}
			}
			else
				if (sqlvoterimport.EmployeeId != null)
				i = sqlvoter.Imp_ReadByEmployeeID(sqlconn, sqlvoterimport.EmployeeId.Text);
			else
				if (sqlvoterimport.MiddleName != null)
				i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
					sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
			else
				if (sqlvoterimport.NA_Address != null)
				i = sqlvoter.Imp_ReadByFirstLastNameCityStreet(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
					sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text);
			else if (sqlvoterimport.NA_City != null)
				i = sqlvoter.Imp_ReadByNameCity(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
					sqlvoterimport.NA_City.Text);
			else
				i = sqlvoter.Imp_ReadByName(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text);
			return i;
		}
		/// <summary>
		/// Runs Find_RC_High first and, on a miss, retries on name and city, keeping the middle
		/// name when one exists; without a city column the result is 1.
		/// </summary>
		public int Find_RC_Medium(ExtCore_SqlConn sqlconn)
		{
			int i;
			// An exception from Find_RC_High propagates, so no name and city search happens after
			// an abort.
			i = Find_RC_High(sqlconn);
			if (i != 0)
			{
				if (sqlvoterimport.MiddleName != null)
				{
					// This fallback drops the street, so it matches more loosely than the High
					// fallbacks.
					if (sqlvoterimport.NA_City != null)
						i = sqlvoter.Imp_ReadByNameCity(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text,
							sqlvoterimport.NA_City.Text);
					else
						i = 1;
				}
				else
				{
					if (sqlvoterimport.NA_City != null)
						i = sqlvoter.Imp_ReadByNameCity(sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text,
							sqlvoterimport.NA_City.Text);
					else
						i = 1;
				}
			}
			return i;
		}
	}

}
