/*
 * Offers a checked list of groups and builds a condition on how many of the checked groups a
 * record belongs to. The caller fills listGroups, the table and column names and the description
 * before Prepare. Each list item's id is its index in listGroups. The radio buttons pick the
 * comparison (exactly, at least, a range, or all checked groups), and the two number boxes supply
 * the bounds. OnCheckedCountChanged_Group caps those bounds at the checked count. GetSql wraps a
 * SELECT COUNT(*) subquery over the group table that matches rows to the searched record's
 * identity column and the checked group ids.
 */
using System.Windows.Forms;
using ExtCore;
using System.Drawing;
using System.Collections.Generic;

namespace ExtDeskNet
{
	public class ExtDesk_SearchUnit_Group : ExtDesk_SearchUnit
	{
		/// <summary>
		/// Tracks whether the count controls are enabled, so the check-count handler calls Enable
		/// or Disable only when the count moves between zero and nonzero.
		/// </summary>
		public bool EnabledStatus;
		/// <summary>
		/// When set, Clear and Prepare start with every group checked and the Not box checked;
		/// otherwise everything starts unchecked.
		/// </summary>
		public bool NotOption;
		public List<string> listGroups;
		public ExtDesk_CheckedListPanel ctlGroup;
		public ExtCore_Delegate_NoParms UpdateEnableStatus;
		ExtDesk_Label labelOf;
		ExtDesk_Label labelTo;
		ExtDesk_NumericUpDown ctlIn;
		ExtDesk_NumericUpDown ctlTo;
		ExtDesk_RadioButton ctlAll;
		ExtDesk_RadioButton ctlAtLeast;
		ExtDesk_RadioButton ctlPrecisely;
		ExtDesk_RadioButton ctlRange;
		public ExtCore_SqlTable sqltable;
		public System.Drawing.Bitmap icon;
		public string GroupColumnName_GroupId;
		public string GroupColumnName_IdentityId;
		public string GroupDescription;
		public string GroupTableName;

		#region ExtDesk_SearchUnit_Group
		public ExtDesk_SearchUnit_Group(ExtCore_Context context, ExtCore_SqlTable sqltable)
			: base(context)
		{
			this.sqltable = sqltable;
			this.SearchPanelTypeId = (int)ExtDesk_SearchUnitClassIds.Group;
		}
		#endregion

		#region Build
		public void Build()
		{
			string strGroup;
			int i;

			// Null entries are skipped but still use up an index, so ids stay equal to list
			// positions. For example, {"A", null, "C"} adds A with id 0 and C with id 2.
			for (i = 0; i < listGroups.Count; i++)
			{
				strGroup = listGroups[i];
				if (strGroup != null)
				{
					ctlGroup.AddFull(strGroup, i, false);
				}
			}
		}
		#endregion

		#region Clear
		public override void Clear()
		{
			if (NotOption)
			{
				ctlGroup.CheckAll();
				ctlNot.Checked = true;
			}
			else
			{
				ctlGroup.UnCheckAll();
				ctlNot.Checked = false;
			}
			// Clear returns the mode to "at least" whichever mode was chosen before.
			ctlAtLeast.Checked = true;
			ctlGroup.Reset();
		}
		#endregion

		#region CreateNewInstance
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			// The new panel receives the same listGroups list object and callback, not copies.
			return (new ExtDesk_SearchUnit_Group(context, sqltable)
			{
				GroupTableName = GroupTableName,
				GroupColumnName_IdentityId = GroupColumnName_IdentityId,
				GroupColumnName_GroupId = GroupColumnName_GroupId,
				GroupDescription = GroupDescription,
				UpdateEnableStatus = UpdateEnableStatus,
				NotOption = NotOption,
				listGroups = listGroups
			});
		}
		#endregion

		#region Disable
		public void Disable()
		{
			ctlNot.Enabled = false;
			ctlPrecisely.Enabled = false;
			ctlAtLeast.Enabled = false;
			ctlRange.Enabled = false;
			ctlAll.Enabled = false;
			ctlIn.Enabled = false;
			ctlTo.Enabled = false;
			// labelOf is not changed here, so the "of N selected" text keeps its state.
			labelTo.Enabled = false;
			if (UpdateEnableStatus != null)
			{
				UpdateEnableStatus();
			}
		}
		#endregion

		#region Enable
		public void Enable()
		{
			ctlNot.Enabled = true;
			ctlPrecisely.Enabled = true;
			ctlAtLeast.Enabled = true;
			ctlRange.Enabled = true;
			ctlAll.Enabled = true;
			// Only range mode enables the upper bound and its label; the other modes enable just
			// ctlIn. A state with no mode checked throws.
			if (ctlPrecisely.Checked)
			{
				ctlIn.Enabled = true;
				ctlTo.Enabled = false;
				labelTo.Enabled = false;
			}
			else
			if (ctlAtLeast.Checked)
			{
				ctlIn.Enabled = true;
				ctlTo.Enabled = false;
				labelTo.Enabled = false;
			}
			else
			if (ctlRange.Checked)
			{
				ctlIn.Enabled = true;
				ctlTo.Enabled = true;
				labelTo.Enabled = true;
			}
			else
			if (ctlAll.Checked)
			{
				ctlIn.Enabled = true;
				ctlTo.Enabled = false;
				labelTo.Enabled = false;
			}
			else
			{
				throw (new ExtCore_Exception());
			}

			if (UpdateEnableStatus != null)
			{
				UpdateEnableStatus();
			}
		}
		#endregion

		#region GetSql
		public override string GetSql()
		{
			string strSql = "";

			// No checked groups means no condition at all, whatever mode is chosen.
			if (ctlGroup.CheckCount == 0)
			{
				return "";
			}

			if (ctlPrecisely.Checked)
			{
				strSql = GetSql_Precisely();
			}
			else
			if (ctlAtLeast.Checked)
			{
				strSql = GetSql_AtLeast();
			}
			else
			if (ctlRange.Checked)
			{
				strSql = GetSql_Range();
			}
			else
			if (ctlAll.Checked)
			{
				strSql = GetSql_All();
			}
			else
			{
				throw (new ExtCore_Exception());
			}

			return strSql;
		}
		#endregion
		public string GetSql_All()
		{
			// "All" requires the count to equal the number of checked groups; for example, 3
			// checked gives (subquery = 3).
			string strSql = "(" + GetSql_SelectCount() + " = " + ctlGroup.CheckCount + ")";

			strSql = GetSql_Common(strSql);

			return (strSql);
		}
		public string GetSql_AtLeast()
		{
			// The box's text goes straight into the SQL; a value of 2 gives (subquery >= 2).
			string strSql = "(" + GetSql_SelectCount() + " >= " + ctlIn.Text + ")";

			strSql = GetSql_Common(strSql);

			return (strSql);
		}
		public string GetSql_Precisely()
		{
			string strSql = "(" + GetSql_SelectCount() + " = " + ctlIn.Text + ")";

			strSql = GetSql_Common(strSql);

			return (strSql);
		}
		public string GetSql_Range()
		{
			// BETWEEN includes both ends, so 1 to 2 matches records in one or two of the checked
			// groups.
			string strSql = "(" + GetSql_SelectCount() + " BETWEEN " + ctlIn.Text + " AND " + ctlTo.Text + ")";

			strSql = GetSql_Common(strSql);

			return (strSql);
		}
		#region GetSql_SelectCount
		/// <summary>
		/// With UseQ set, column names are qualified with the group table name. The EndsWith("(")
		/// test puts a comma before every id except the first. It walks FullList rather than only
		/// the shown items. For example, with identity column X, group column G, table T and ids 2
		/// and 5 checked, the result is (SELECT COUNT (*) FROM T WHERE X = record identity AND G IN
		/// (2,5)), joined as StringFromAnd forms it.
		/// </summary>
		public string GetSql_SelectCount()
		{
			string strSql;
			string strSubsql;
			int i;
			ExtDesk_ListBoxItem ctlItem;

			if (context.UseQ)
			{
				strSql = ExtCore_SqlTable.StringFromRelation(context,
												   GroupTableName + "." + GroupColumnName_IdentityId,
												   "=",
												   sqltable.descintegerIdentity.SqlColName,
												   false
												  );
				strSubsql = GroupTableName + "." + GroupColumnName_GroupId + " IN (";
				for (i = 0; i < ctlGroup.FullList.Count; i++)
				{
					ctlItem = (ExtDesk_ListBoxItem)ctlGroup.FullList[i];
					if (ctlItem.Checked)
					{
						if (!strSubsql.EndsWith("("))
						{
							strSubsql += ",";
						}

						strSubsql += ctlItem.ID;
					}
				}
				strSubsql += ")";
			}
			else
			{
				strSql = ExtCore_SqlTable.StringFromRelation(context,
												   GroupColumnName_IdentityId,
												   "=",
												   sqltable.descintegerIdentity.SqlColName,
												   false
												  );
				strSubsql = GroupColumnName_GroupId + " IN (";
				for (i = 0; i < ctlGroup.FullList.Count; i++)
				{
					ctlItem = (ExtDesk_ListBoxItem)ctlGroup.FullList[i];
					if (ctlItem.Checked)
					{
						if (!strSubsql.EndsWith("("))
						{
							strSubsql += ",";
						}

						strSubsql += ctlItem.ID;
					}
				}
				strSubsql += ")";
			}

			strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSubsql);

			strSql = "(SELECT COUNT (*) FROM " + GroupTableName + " WHERE " + strSql + ")";

			return (strSql);
		}
		#endregion

		#region OnCheckedCountChanged_Group
		public void OnCheckedCountChanged_Group(object sender, System.EventArgs eventargs)
		{
			// With zero checks the controls are disabled once and both limits drop to 0.
			if (ctlGroup.CheckCount == 0)
			{
				if (EnabledStatus)
				{
					Disable();
					EnabledStatus = false;
				}
				ctlIn.Maximum = 0;
				ctlTo.Maximum = 0;
			}
			else
			{
				// The limits follow the checked count; for example, 4 checks lets each box go from
				// 0 to 4. On the first nonzero count ctlIn starts at 1, and so does ctlTo in range
				// mode.
				ctlIn.Maximum = (decimal)ctlGroup.CheckCount;
				ctlTo.Maximum = (decimal)ctlGroup.CheckCount;
				if (!EnabledStatus)
				{
					ctlIn.Value = 1;
					if (ctlRange.Checked)
					{
						ctlTo.Value = 1;
					}
					Enable();
					EnabledStatus = true;
				}
			}

			SetOfLabel();
		}
		#endregion
		#region OnClickAll
		public void OnClickAll(object sender, System.EventArgs eventargs)
		{
			// "All" shows the checked count in ctlIn and locks it, since GetSql_All uses
			// CheckCount directly.
			ctlIn.Value = ctlGroup.CheckCount;
			ctlIn.Enabled = false;
			ctlTo.Value = 0;
			ctlTo.Enabled = false;
			labelTo.Enabled = false;
		}
		#endregion
		#region OnClickAtLeast
		public void OnClickAtLeast(object sender, System.EventArgs eventargs)
		{
			ctlIn.Enabled = true;
			ctlTo.Value = 0;
			ctlTo.Enabled = false;
			labelTo.Enabled = false;
		}
		#endregion
		#region OnClickPrecisely
		public void OnClickPrecisely(object sender, System.EventArgs eventargs)
		{
			ctlIn.Enabled = true;
			ctlTo.Value = 0;
			ctlTo.Enabled = false;
			labelTo.Enabled = false;
		}
		#endregion
		#region OnClickRange
		public void OnClickRange(object sender, System.EventArgs eventargs)
		{
			ctlIn.Enabled = true;
			// Switching to range mode raises the upper bound to at least the lower bound.
			if (ctlTo.Value < ctlIn.Value)
			{
				ctlTo.Value = ctlIn.Value;
			}
			ctlTo.Enabled = true;
			labelTo.Enabled = true;
		}
		#endregion
		#region OnValueChanged_In
		public void OnValueChanged_In(object sender, System.EventArgs eventargs)
		{
			// An emptied upper box is reset to "0". In range mode the upper bound is pushed up to
			// keep ctlIn no greater than ctlTo.
			if (ctlTo.Text == "")
			{
				ctlTo.Text = "0";
			}
			if (ctlRange.Checked)
			{
				if (ctlTo.Value < ctlIn.Value)
				{
					ctlTo.Value = ctlIn.Value;
				}
			}
		}
		#endregion
		#region OnValueChanged_To
		public void OnValueChanged_To(object sender, System.EventArgs eventargs)
		{
			if (ctlTo.Text == "")
			{
				ctlTo.Text = "0";
			}
			if (ctlRange.Checked)
			{
				// Lowering the upper bound below the lower bound pulls the lower bound down, which
				// keeps ctlIn no greater than ctlTo.
				if (ctlIn.Value > ctlTo.Value)
				{
					ctlIn.Value = ctlTo.Value;
				}
			}
		}
		#endregion

		#region Prepare
		public override void Prepare()
		{
			/* columns */
			ExtDesk_Layout anchoringpanel = Prepare_Prolog(GroupDescription, icon);

			anchoringpanel.OpenColumn();
			ctlPrecisely = anchoringpanel.CreateRadioButton("In precisely", 75, 16, false, true);
			ctlPrecisely.RegisterClick(OnClickPrecisely);
			ctlAtLeast = anchoringpanel.CreateRadioButton("In at least", 75, 16, false, true);
			ctlAtLeast.RegisterClick(OnClickAtLeast);
			ctlRange = anchoringpanel.CreateRadioButton("In range", 75, 16, false, true);
			ctlRange.RegisterClick(OnClickRange);
			ctlAll = anchoringpanel.CreateRadioButton("In all", 75, 16, false, true);
			ctlAll.RegisterClick(OnClickAll);
			anchoringpanel.CloseColumn();


			anchoringpanel.OpenColumn();
			anchoringpanel.y = 24;
			ctlIn = anchoringpanel.CreateNumericUpDown(null, 45, false);
			// Both boxes start read-only with limits of 0; the check-count handler raises Maximum
			// once groups are checked.
			ctlIn.ReadOnly = true;
			ctlIn.Minimum = 0;
			ctlIn.Maximum = 0;
			ctlIn.RegisterValueChanged(OnValueChanged_In);
			labelTo = anchoringpanel.CreateLabel("to", 14);
			ctlTo = anchoringpanel.CreateNumericUpDown(null, 45, true);
			ctlTo.ReadOnly = true;
			ctlTo.Minimum = 0;
			ctlTo.Maximum = 0;
			ctlTo.RegisterValueChanged(OnValueChanged_To);
			labelOf = anchoringpanel.CreateLabel("", 104, true);
			// ctlGroup does not exist yet at this point, which is why SetOfLabel checks for null.
			SetOfLabel();
			anchoringpanel.CloseColumn();


			anchoringpanel.OpenColumn(200);
			ctlGroup = anchoringpanel.CreateCheckedListPanel(300, 100);
			ctlGroup.Caption = GroupDescription;
			ctlGroup.Sorted = true;
			// Build fills ctlGroup, so it must run after the list is created.
			Build();
			anchoringpanel.CloseColumn();

			/* rows */
			ctlAtLeast.Checked = true;
			// NotOption starts with all groups checked through Clear; otherwise the count controls
			// start disabled.
			if (NotOption)
			{
				Clear();
			}
			else
			{
				Disable();
			}

			ctlGroup.RegisterCheckedCountChanged(OnCheckedCountChanged_Group);

			Prepare_Epilog();
			ctlGroup.AnchorAllSides();
		}
		#endregion
		public override void Prepare_After()
		{
			ctlGroup.PrepareAfter();
			// Running the count handler once makes the limits, enabled state and label match
			// whatever is checked after layout.
			OnCheckedCountChanged_Group(null, null);
		}
		public override void Refresh()
		{
			// The list is refilled from listGroups, which the caller may have changed.
			ctlGroup.RefreshFromList(listGroups);
		}
		#region SetOfLabel
		public void SetOfLabel()
		{
			if (ctlGroup == null)
			{
				return;
			}
			labelOf.Text = "  of " + ctlGroup.CheckCount + " selected";
		}
		#endregion
	}
}
