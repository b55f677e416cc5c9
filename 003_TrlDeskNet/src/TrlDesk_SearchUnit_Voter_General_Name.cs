/*
 * Builds the SQL WHERE clause for the name part of a voter search panel and lays out the controls
 * it reads. Prepare creates the controls, and GetSql must run after it because it reads whichever
 * control set Prepare created. For last, first and middle name, Prepare picks autofill combo boxes
 * or plain text boxes depending on how many last names the database holds. GetSql ANDs one
 * condition per name field, then a contributor-type group from GetSql_ContributorType, then the
 * shared conditions from GetSql_Common, and then an optional free-text search across several name
 * columns. Each contributor-type helper returns a parenthesised OR of equality tests on the
 * contributor type id.
 */
using System;
using System.Linq;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	//Note: on the Voter General Properties Name search panel, if the last name is set to /employer
	//or /occupation, search by the corresponding table columns.
	public class TrlDesk_SearchUnit_Voter_General_Name : TrlDesk_SearchUnit
	{
		/// <summary>
		/// The three contributor checkboxes are created checked in Prepare, and
		/// GetSql_ContributorType ORs together the id groups of whichever ones are checked.
		/// </summary>
		public ExtDesk_CheckBox ctlCopContributor;
		public ExtDesk_CheckBox ctlIndContributor;
		public ExtDesk_CheckBox ctlPACContributor;
		/// <summary>
		/// Prepare creates only one of the two sets: the combo boxes (CbLastName, CbFirstName,
		/// CbMI) or the text boxes (ctlLastName, ctlFirstName, ctlMI). The other set stays null,
		/// and GetSql tests CbLastName for null to pick the set.
		/// </summary>
		public ExtDesk_ComboBox CbFirstName;
		public ExtDesk_ComboBox CbLastName;
		public ExtDesk_ComboBox CbMI;
		public ExtDesk_ComboBox CbSuffix;
		public ExtDesk_TextBox ctlFirstName;
		public ExtDesk_TextBox ctlLastName;
		public ExtDesk_TextBox ctlMI;
		public ExtDesk_TextBox ctlNickName;
		public ExtDesk_TextBox ctlPriorLastName;
		public ExtDesk_TextBox ctlTitle;
		public ExtDesk_TextBox ctlSuperSearch;
		/// <summary>
		/// Hides the base member of the same name, so this class works with the typed voter table
		/// passed to its constructor.
		/// </summary>
		public new TrlCore_SqlTable_Voter sqlvoter;
		public TrlDesk_SearchUnit_Voter_General_Name(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = 17647;
			DeferPrepare = false;
			SetWidth(751);
		}
		public override void Clear()
		{
			base.Clear();
		}
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			// The new panel shares this panel's context and voter table object. Its control fields
			// stay null until Prepare runs on it.
			ExtDesk_SearchUnit ext = new TrlDesk_SearchUnit_Voter_General_Name(context, sqlvoter);
			return ext;
		}
		public override string GetSql()
		{
			string sql;
			string wherestatement = "";
			bool uaa = false;
			// Combo boxes exist only when Prepare found between 1 and 15000 last names, and the
			// text boxes are used otherwise. Both branches treat last, first and middle name the
			// same way.
			if (CbLastName != null)
			{
				// A last name of exactly /employer or /occupation is not used as a name filter.
				// Instead, a relation on the Employer or Occupation column with an empty value is
				// ANDed in, and the first and middle name filters still apply.
				if (CbLastName.Text == "/employer")
				{
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.Employer, " = ", "");
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
				else if (CbLastName.Text == "/occupation")
				{
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.Occupation, " = ", "");
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
				else
				{
					// SetWhere takes the field's condition and updates wherestatement and uaa by
					// reference, so each later call appends to the clause built so far.
					ExtCore_SqlTable.SetWhere(context, CbLastName.GetSql(sqlvoter.LastName), ref wherestatement, ref uaa);
				}
				ExtCore_SqlTable.SetWhere(context, CbFirstName.GetSql(sqlvoter.FirstName), ref wherestatement, ref uaa);
				ExtCore_SqlTable.SetWhere(context, CbMI.GetSql(sqlvoter.MiddleName), ref wherestatement, ref uaa);
			}
			else
			{
				if (ctlLastName.Text == "/employer")
				{
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.Employer, " = ", "");
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
				else if (ctlLastName.Text == "/occupation")
				{
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.Occupation, " = ", "");
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
				else
				{
					ExtCore_SqlTable.SetWhere(context, ctlLastName.GetSql(sqlvoter.LastName), ref wherestatement, ref uaa);
				}
				ExtCore_SqlTable.SetWhere(context, ctlFirstName.GetSql(sqlvoter.FirstName), ref wherestatement, ref uaa);
				ExtCore_SqlTable.SetWhere(context, ctlMI.GetSql(sqlvoter.MiddleName), ref wherestatement, ref uaa);
			}
			// These four filters apply whichever name control set is in use, and CbSuffix is
			// always a combo box.
			ExtCore_SqlTable.SetWhere(context, ctlNickName.GetSql(sqlvoter.NickName), ref wherestatement, ref uaa);
			ExtCore_SqlTable.SetWhere(context, ctlPriorLastName.GetSql(sqlvoter.PriorLastName), ref wherestatement, ref uaa);
			ExtCore_SqlTable.SetWhere(context, ctlTitle.GetSql(sqlvoter.Title), ref wherestatement, ref uaa);
			ExtCore_SqlTable.SetWhere(context, CbSuffix.GetSql(sqlvoter.Suffix), ref wherestatement, ref uaa);
			// The contributor group is ANDed in before GetSql_Common runs. When no contributor box
			// is checked, GetSql_ContributorType returns an empty string.
			sql = GetSql_ContributorType();
			wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
			wherestatement = GetSql_Common(wherestatement);
			// The free text is matched anywhere in last, first, middle, prior last and nick name,
			// ORed across those five columns and ANDed with the rest. For example, ann becomes
			// five LIKE tests on %ann%. Title and suffix are not searched.
			if (ctlSuperSearch.Text != "")
			{
				sql = "";
				sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlvoter.LastName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
				sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlvoter.FirstName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
				sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlvoter.MiddleName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
				sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlvoter.PriorLastName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
				sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, sqlvoter.NickName.SqlColName, " LIKE ", "%" + ctlSuperSearch.Text + "%");
				wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
			}
			// The voter table is flagged only when some condition was produced, including one from
			// GetSql_Common.
			if (wherestatement != "")
				sqlvoter.UsedInSQLWhere = true;
			return wherestatement;
		}
		/// <summary>
		/// Returns the OR of the id groups for the checked contributor boxes, or an empty string
		/// when none is checked, and calls each helper only for a checked box. For example, with
		/// Individual and PAC checked and Corporation not, it returns StringFromOr of the
		/// GetSql_ZIND and GetSql_ZPAC results, with an empty third argument.
		/// </summary>
		public string GetSql_ContributorType()
		{
			string sqlWhere = "";
			string sqlZind;
			string sqlZcorp;
			string sqlZpac;
			if (ctlIndContributor.Checked)
			{
				sqlZind = GetSql_ZIND();
				if (ctlCopContributor.Checked)
				{
					sqlZcorp = GetSql_ZCORP();
					if (ctlPACContributor.Checked)
					{
						sqlZpac = GetSql_ZPAC();
						return ExtCore_SqlTable.StringFromOr(context, sqlZind, sqlZcorp, sqlZpac);
					}
					else
					{
						return ExtCore_SqlTable.StringFromOr(context, sqlZind, sqlZcorp, "");
					}
				}
				else
				{
					if (ctlPACContributor.Checked)
					{
						sqlZpac = GetSql_ZPAC();
						return ExtCore_SqlTable.StringFromOr(context, sqlZind, sqlZpac, "");
					}
					else
					{
						return sqlZind;
					}
				}
			}
			else
			{
                if (ctlCopContributor.Checked)
                {
                    sqlZcorp = GetSql_ZCORP();
                    if (ctlPACContributor.Checked)
                    {
                        sqlZpac = GetSql_ZPAC();
                        return ExtCore_SqlTable.StringFromOr(context, sqlZcorp, sqlZpac, "");
                    }
                    else
                    {
                        return sqlZcorp;
                    }
                }
                else
                {
                    if (ctlPACContributor.Checked)
                    {
                        sqlZpac = GetSql_ZPAC();
                        return sqlZpac;
                    }
                    else
                    {
                        return sqlWhere;
                    }
                }
			}
		}
		public string GetSql_ZCORP()
		{
			// Each helper builds one equality test on ContributorTypeId per id in its group and
			// joins them with OR inside parentheses, so the group can be ANDed as a single unit.
			string cor = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 3);
			string sin = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 2);
			string cak = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 10);
			string com = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 12);
			return "(" + cor + " OR " + sin + " OR " + cak + " OR " + com + ")";
		}
		public string GetSql_ZIND()
		{
			string ind = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 6);
			string par = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 5);
			string sal = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 1);
			string age = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 9);
			return "(" + ind + " OR " + par + " OR " + sal + " OR " + age + ")";
		}
		public string GetSql_ZPAC()
		{
			string pac;
			string pbs;
			string pca;
			string pap;
			string pba;
			string fcp = "";
			string fdr = "";
			string ffp = "";
			// This group has nine ids, and all of them are ORed in the returned expression.
			pac = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 8);
			pbs = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 4);
			pca = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 7);
			pap = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 13);
			pba = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 20);
			fcp = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 11);
			fdr = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 102);
			ffp = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 101);
			string tof = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContributorTypeId, " = ", 100);
			return "(" + pac + " OR " + pbs + " OR " + pca + " OR " + pap + " OR " + pba + " OR " + fcp + " OR " + fdr + " OR " + ffp + " OR " + tof + ")";
		}
		public override void Prepare()
		{
			// Prepare_Prolog and Prepare_Epilog bracket the layout, and controls are placed into
			// columns that are opened and closed in sequence.
			ExtDesk_Layout l = Prepare_Prolog("Name", ExtDesk_Icon.contact24a);
			l.OpenColumn();
			ctlIndContributor = l.CreateCheckBox("Individual", 100, true);
			ctlCopContributor = l.CreateCheckBox("Corporation", 100, true);
			// In non-profit application mode the third contributor box is labelled Foundation, but
			// it still maps to the GetSql_ZPAC group.
			if (context.global.ApplMode == (int)TrlCore_Enum_ApplMode.NonProfit)
				ctlPACContributor = l.CreateCheckBox("Foundation", 100, true);
			else
				ctlPACContributor = l.CreateCheckBox("PAC", 100, true);
			l.CloseColumn();
			l.OpenColumn(true);
			// Autofill combo boxes are used only when the database has at least 1 and at most
			// 15000 last names. An empty or larger list falls back to plain text boxes, and GetSql
			// follows the same choice through its null test on CbLastName.
			if (sqlvoter.sqldatabase.LastNames.Count != 0 && sqlvoter.sqldatabase.LastNames.Count <= 15000)
			{
				CbLastName = l.CreateComboBox("Last Name", 120, 256);
				CbLastName.PrepareAutoFill(sqlvoter.sqldatabase.LastNames);
				CbFirstName = l.CreateComboBox("First/Org Name", 120, 256);
				CbFirstName.PrepareAutoFill(sqlvoter.sqldatabase.FirstNames);
				CbFirstName.AutoSizeDropDownWidth();
				CbMI = l.CreateComboBox("Middle Name", 120, 256);
				CbMI.PrepareAutoFill(sqlvoter.sqldatabase.MiddleNames);
			}
			else
			{
				ctlLastName = l.CreateTextBox("Last Name", 120, 256);
				ctlFirstName = l.CreateTextBox("First/Org Name", 120, 256);
				ctlMI = l.CreateTextBox("Middle Name", 120, 256);
			}
			ctlNickName = l.CreateTextBox("Nickname", 120, 256);
			ctlPriorLastName = l.CreateTextBox("Prior Last Name", 120, 256);
			l.CloseColumn();
			l.OpenColumn();
			l.y += 10;
			// The free-text box is created without a caption, so this label is linked to it both
			// ways and given a click handler.
			ExtDesk_Label ctlLabel = l.CreateLabel("Search all name parts (anywhere in field)", 120, 40);
			l.NewLine();
			ctlSuperSearch = l.CreateTextBox(null, 120, 256);
			ctlSuperSearch.ctlLabel = ctlLabel;
			ctlLabel.AssociatedControl = ctlSuperSearch;
			ctlLabel.RegisterClick(ctlLabel.OnClickInternal);
			l.CloseColumn();
			l.OpenColumn(true);
			ctlTitle = l.CreateTextBox("Title", 120, 256);
			// Suffix is always an autofill combo box, whatever the last-name count.
			CbSuffix = l.CreateComboBox("Suffix", 120, 256);
			CbSuffix.PrepareAutoFill(sqlvoter.sqldatabase.Suffixes);
			l.CloseColumn();
			Prepare_Epilog();
		}
	}
}
