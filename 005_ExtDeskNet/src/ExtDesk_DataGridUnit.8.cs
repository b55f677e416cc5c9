/*
 * Turns a saved custom grid format into query descriptors and DataGridView columns.
 * Prepare_CustomFormat_Static finds the default format id for a table and location, reads its
 * header and detail rows in one grouped read, and passes the detail rows to
 * Prepare_CustomFormat_Select_Static. That method walks each detail row, resolves or creates a
 * descriptor, selects it in the table, and stores the list as the table's FormatDescriptors.
 * Prepare_CustomFormat_Select does the same walk on the instance's own context, sqltable and
 * sqlformatdetail fields. Prepare_CustomFormat_CreateGridColumn configures one column from a
 * descriptor and whichever detail row sqlformatdetail currently holds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
	public partial class ExtDesk_DataGridUnit: ExtDesk_Panel, ExtCore_IDataGridUnit
	{
		/// <summary>
		/// Reads heading, width, format string and flags from the detail row currently loaded in
		/// sqlformatdetail, so that row has to match the descriptor passed in. The kind of column
		/// built depends on whether links are enabled and on the descriptor's concrete type.
		/// </summary>
		public void Prepare_CustomFormat_CreateGridColumn(ExtCore_DescObj descobj)
		{
			// Every branch that does not throw assigns gridcol, so the shared settings from Frozen
			// onward always have a column to work on.
			DataGridViewColumn gridcol = null;
			// Links are registered lazily, and this happens before LinksEnabled is read, so the
			// check below sees the registered state.
			if (!descobj.OwnerTable.LinksRegistered)
				descobj.OwnerTable.RegisterLinks();
			// A link column is made only when the owning table has links enabled and the
			// descriptor carries a LinkDelegate. Otherwise a plain column of the matching type is
			// built.
			if (descobj.OwnerTable.LinksEnabled && descobj.LinkDelegate != null)
			{
				if (descobj is ExtCore_DescString)
				{
					ExtCore_DescString descstring = (ExtCore_DescString) descobj;

					ExtDesk_DataGridViewLinkColumn linkcol = CreateLinkColumn(descstring, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					gridcol = linkcol;
					// The reference column name set below defaults to the descriptor's own Name.
					// When an integer reference descriptor is attached, its SqlGridColName is used
					// instead.
					linkcol.OpenExisting = descobj.LinkDelegate;
					if (descobj.descintegerReference == null)
						linkcol.OpenExisting_ColumnReference = descobj.Name;
					else
						linkcol.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
				}
				else if (descobj is ExtCore_DescInteger)
				{
					ExtCore_DescInteger descint = (ExtCore_DescInteger) descobj;

					ExtDesk_DataGridViewLinkColumn linkcol = CreateLinkColumn(descint, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					gridcol = linkcol;
					// Same reference rule as the string branch: the descriptor's own Name unless
					// an integer reference supplies the grid column name.
					linkcol.OpenExisting = descobj.LinkDelegate;
					if (descobj.descintegerReference == null)
						linkcol.OpenExisting_ColumnReference = descobj.Name;
					else
						linkcol.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
				}
				else if (descobj is ExtCore_DescDateTime)
				{
					ExtCore_DescDateTime descdatetime = (ExtCore_DescDateTime) descobj;

					ExtDesk_DataGridViewLinkColumn linkcol = CreateLinkColumn(descdatetime, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					gridcol = linkcol;
					// A date-time link has no fallback to its own name. Without an integer
					// reference descriptor it throws, naming the column by DisplayName.
					linkcol.OpenExisting = descobj.LinkDelegate;
					if (descobj.descintegerReference == null)
						throw new ExtCore_Exception("An integer reference column missing for column " + descobj.DisplayName);
					linkcol.OpenExisting_ColumnReference = descobj.descintegerReference.SqlGridColName;
				}
				else
					throw new ExtCore_Exception(null);
			}
			else
			{
				if (descobj is ExtCore_DescString)
				{
					ExtCore_DescString descstring = (ExtCore_DescString) descobj;

					gridcol = CreateTextBoxColumn(descstring, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
				}
				else if (descobj is ExtCore_DescInteger)
				{
					ExtCore_DescInteger desc = (ExtCore_DescInteger) descobj;

					ExtDesk_DataGridViewTextBoxColumn tbcol = CreateTextBoxColumn(desc, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					gridcol = tbcol;
					// A summable integer column gets the summable number format and turns on the
					// grid's total summary. A non-summable integer stays a plain text box column.
					if (descobj.IsSummable)
					{
						tbcol.SetSummableIntegerFormat();
						ActivateSummary_Total();
					}
				}
				else if (descobj is ExtCore_DescLong)
				{
					ExtCore_DescLong desc = (ExtCore_DescLong) descobj;

					ExtDesk_DataGridViewTextBoxColumn tbcol = CreateTextBoxColumn(desc, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					gridcol = tbcol;
					if (descobj.IsSummable)
					{
						// Same as the integer case, but with the long number format.
						tbcol.SetSummableLongFormat();
						ActivateSummary_Total();
					}
				}
				else if (descobj is ExtCore_DescBool)
				{
					ExtCore_DescBool descbool = (ExtCore_DescBool) descobj;

					// A bool column whose ColumnId equals the table's own TableId becomes the
					// include column. Any other bool gets an ordinary check box column with the
					// stored heading and width.
					if (sqlformatdetail.ColumnId.Data == sqltable.TableId)
					{
						gridcol = CreateIncludeColumn();
					}
					else
					{
						gridcol = CreateCheckBoxColumn(descbool, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					}
				}
				else if (descobj is ExtCore_DescDecimal)
				{
					ExtCore_DescDecimal descdecimal = (ExtCore_DescDecimal) descobj;

					gridcol = CreateDecimalColumn(descdecimal, sqlformatdetail.Heading.Text, sqlformatdetail.Width.Data);
					// Decimal columns only activate the total here; no separate summable format
					// call is made on them.
					if (descdecimal.IsSummable)
					{
						ActivateSummary_Total();
					}
				}
				else if (descobj is ExtCore_DescDateTime)
				{
					ExtCore_DescDateTime descdatetime = (ExtCore_DescDateTime) descobj;

					gridcol = CreateTextBoxColumn_Date(descdatetime, sqlformatdetail.Heading.Text);
					// Three fixed pattern strings map to .NET standard date formats: "MM/DD/YYYY"
					// to "d", with the time to minutes to "g", and with seconds to "G". These
					// render in the current culture. Any other text, such as "yyyy-MM-dd", is used
					// directly as a custom format string.
					if (sqlformatdetail.FormatString.Text == "MM/DD/YYYY")
					{
						gridcol.DefaultCellStyle.Format = "d";
					}
					else if (sqlformatdetail.FormatString.Text == "MM/DD/YYYY HH:MM")
					{
						gridcol.DefaultCellStyle.Format = "g";
					}
					else if (sqlformatdetail.FormatString.Text == "MM/DD/YYYY HH:MM:SS")
					{
						gridcol.DefaultCellStyle.Format = "G";
					}
					else
					{
						gridcol.DefaultCellStyle.Format = sqlformatdetail.FormatString.Text;
					}
					// The date helper takes no width, so it is applied here; the other branches
					// pass the width to their Create helper.
					gridcol.Width = sqlformatdetail.Width.Data;
				}
				else
					throw new ExtCore_Exception(null);
			}
			// These settings apply to every column type, link or plain.
			gridcol.Frozen = sqlformatdetail.Frozen.Data;
			// Updatable is stored inverted: true gives ReadOnlyPrescribedOpt false, and false
			// gives true.
			if (sqlformatdetail.Updatable.Data)
				gridcol.GetExtension().ReadOnlyPrescribedOpt = false;
			else
				gridcol.GetExtension().ReadOnlyPrescribedOpt = true;
			gridcol.Visible = sqlformatdetail.Visible.Data;
			// The WordWrap extension flag is set whenever Wrap is on. Cells only wrap when
			// WordWrapSetting is also on and the width reaches MinColWidthForWordWrap. For
			// example, with a minimum of 100 and a width of 80, the flag is set but WrapMode is
			// left unchanged.
			if (sqlformatdetail.Wrap.Data)
			{
				gridcol.GetExtension().WordWrap = true;
				if (WordWrapSetting && sqlformatdetail.Width.Data >= datagridview.MinColWidthForWordWrap)
					gridcol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			}
		}

		/// <summary>
		/// Returns one entry per detail row, in row order. A Column row whose descriptor is missing
		/// (outside developer mode) or rejected by FilterDescriptor adds null. A History row on a
		/// non-primary database adds nothing, so positions can shift after it. When
		/// flgSelectAdditional is true, attribute and history columns already on the table are
		/// reused by name instead of being created again.
		/// </summary>
		public ExtCore_ArrayList Prepare_CustomFormat_Select(bool flgSelectAdditional)
		{
			ExtCore_ArrayList arraylistcustfield = new ExtCore_ArrayList(context);
			// Declared outside the loop; each case that reaches the shared tail assigns it first.
			ExtCore_DescObj desc = null;
			for (int intRow = 0; intRow < sqlformatdetail.dtable.Rows.Count; intRow ++)
			{
				// Loads row intRow into the detail's field accessors, which every read below
				// depends on.
				sqlformatdetail.GetData(intRow);
				switch ((ExtCore_FormatColumnType)sqlformatdetail.ColumnType.Data)
				{
					case ExtCore_FormatColumnType.Column: {
						// The join path picks which joined table owns the column. An unknown path
						// throws and quotes the path.
						ExtCore_SqlTable joinedtable = sqltable.FindJoinedTable(sqlformatdetail.JoinPath.Text);
						if (joinedtable == null)
							throw new ExtCore_Exception("could not locate joined table \"" + sqlformatdetail.JoinPath.Text + "\"");
						desc = joinedtable.FindColumn(sqlformatdetail.ColumnId.Data);
						if (desc == null)
						{
							// Developer mode turns a missing column into an exception. Otherwise a
							// null placeholder is added and the row is neither selected nor
							// configured.
							if (context.global.Developer)
								throw new ExtCore_Exception(null);
							arraylistcustfield.Add(null);
							continue;
						}
						// A descriptor that FilterDescriptor rejects gets a null placeholder and
						// is not selected.
						if (!context.global.FilterDescriptor(desc.OwnerTable, desc))
						{
							arraylistcustfield.Add(null);
							continue;
						}

						// Settings for user selectable filters
						if (desc.SupportsUserFilter)
						{
							// Date bounds are copied only when not null, and the committee,
							// election and event ids only when non-zero. Custom SQL is copied only
							// when non-empty, so absent values leave the descriptor's existing
							// settings alone.
							desc.WhereDateSelection = sqlformatdetail.WhereDateSelection.Data;
							desc.WhereDateFixed = sqlformatdetail.WhereDateFixed.Data;
							if (!sqlformatdetail.WhereDateFrom.NullValue)
							{
								desc.WhereDateFrom = sqlformatdetail.WhereDateFrom.Data;
								desc.WhereDateFromNullValue = false;
							}
							if (!sqlformatdetail.WhereDateTo.NullValue)
							{
								desc.WhereDateTo = sqlformatdetail.WhereDateTo.Data;
								desc.WhereDateToNullValue = false;
							}
							if (sqlformatdetail.WhereCommitteeId.Data != 0)
								desc.WhereCommitteeID = sqlformatdetail.WhereCommitteeId.Data;
							if (sqlformatdetail.WhereElectionId.Data != 0)
								desc.WhereElectionID = sqlformatdetail.WhereElectionId.Data;
							if (sqlformatdetail.WhereEventId.Data != 0)
								desc.WhereEventID = sqlformatdetail.WhereEventId.Data;
							if (sqlformatdetail.WhereSQL.Text != "")
								desc.Where = sqlformatdetail.WhereSQL.Text;
						}

						// Settings for derivation, including derivation handler
						if (sqlformatdetail.Derivation.Text != "")
						{
							// The derivation is decided in order: stored text first, then
							// GetDerivation, then GetDerivationAdditional, which receives the
							// descriptor. Each later source that is present overwrites the earlier
							// one.
							desc.Derivation = sqlformatdetail.Derivation.Text;
						}
						if (desc.Handler_GetDerivation != null)
						{
							desc.Derivation = desc.Handler_GetDerivation();
						}
						if (desc.Handler_GetDerivationAdditional != null)
						{
							desc.Derivation = desc.Handler_GetDerivationAdditional(desc);
						}
						break;
					} case ExtCore_FormatColumnType.Attribute: {
						// Only group table id 43303 is handled; an attribute row with any other
						// group table throws.
						if (sqlformatdetail.GroupTableId.Data == 43303)
						{
							// The assignment owner falls back to the identity descriptor. This is
							// written onto sqltable, so it persists for later rows and calls.
							if (sqltable.descintegerAttributeAssignmentOwner == null)
								sqltable.descintegerAttributeAssignmentOwner = sqltable.descintegerIdentity;
							// Worked example: GroupTableId 43303 and AttributeId 12 give
							// "TB043303ID000012". The Date subtype appends "D" and Value appends
							// "V", so each subtype gets its own name.
							string strColName = "TB" + sqlformatdetail.GroupTableId.Data.ToString("000000");
							strColName += "ID" + sqlformatdetail.AttributeId.Data.ToString("000000");
							switch ((ExtCore_Enum_AttributeSubType)sqlformatdetail.AttributeSubType.Data)
							{
								case ExtCore_Enum_AttributeSubType.Setting: {
									// The break here leaves the inner switch with the found
									// descriptor, skipping creation. The outer break then sends it
									// to the shared selection step.
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									desc = sqltable.CreateDescBool(0, strColName, null);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									// The relation ties the assignment owner column and the
									// attribute id together. The Setting derivation is a subquery
									// counting matching assignment rows.
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation = ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									desc.Derivation = "(SELECT COUNT (*) FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} case ExtCore_Enum_AttributeSubType.Date: {
									strColName += "D";
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									// The Date subtype follows the same pattern, but builds a
									// date-time descriptor whose derivation selects one value from
									// the matching assignment row.
									desc = sqltable.CreateDescDateTime(0, strColName, null);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									desc.Derivation = "(SELECT CL047791 FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} case ExtCore_Enum_AttributeSubType.Value: {
									strColName += "V";
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									// Value descriptors are strings with length 8000, filled by a
									// subquery on the same owner and attribute relation.
									desc = sqltable.CreateDescString(0, strColName, null, 8000);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									desc.Derivation = "(SELECT CL043308 FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} default:
									throw new ExtCore_Exception(null);
							}
						}
						else
							throw new ExtCore_Exception(null);
						break;
					} case ExtCore_FormatColumnType.History: {
						// History columns apply only when the table uses the primary database.
						// Otherwise the row is skipped entirely, with no list entry and no
						// selection.
						if (sqltable.sqldatabase != context.global.sqldatabasePrimary)
							continue;
						string strColName = "TB005869";
						// Worked example: ElectionId 7 gives "TB005869ID000007".
						strColName += "ID" + sqlformatdetail.ElectionId.Data.ToString("000000");
						if (flgSelectAdditional)
						{
							desc = sqltable.FindColumnByName(strColName);
							if (desc != null)
								break;
						}
						desc = sqltable.CreateDescString(0, strColName, null, 255);
						desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
						desc.GroupId = sqlformatdetail.ElectionId.Data;
						desc.NameUnique = true;
						// History is related through the identity descriptor, not the attribute
						// assignment owner, and the subquery adds a left outer join.
						string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL042799", "=", sqltable.descintegerIdentity);
						string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL042785", "=", sqlformatdetail.ElectionId.Data);
				   		string strJoin1 =  "LEFT OUTER JOIN TB043136 ON CL009810 = CL042788";
						desc.Derivation = "(SELECT CL043137 FROM TB042782 " + strJoin1 + " WHERE " + strRelation + ")";
						// Unlike attribute columns, history columns are not editable.
						desc.AllowEdit = false;
						break;
					} default:
						throw new ExtCore_Exception(null);
				} // (ExtCore_FormatColumnType)sqlformatdetail.ColumnType.Data
				// Reused descriptors that are already selected are not selected again; every
				// resolved descriptor is appended to the list.
				if (!desc.Selected)
					sqltable.SelectColumn(desc);
				arraylistcustfield.Add(desc);
			}
			return arraylistcustfield;
		}

		/// <summary>
		/// Static counterpart of Prepare_CustomFormat_Select that takes context, table and detail
		/// as parameters and returns a generic List. The null-placeholder, skip and reuse rules
		/// match the instance method.
		/// </summary>
		public static System.Collections.Generic.List<ExtCore_DescObj> Prepare_CustomFormat_Select_Static(ExtCore_Context context, ExtCore_SqlTable sqltable, ExtCore_SqlTable_FormatDetail sqlformatdetail, bool flgSelectAdditional)
		{
			System.Collections.Generic.List<ExtCore_DescObj> arraylistcustfield = new System.Collections.Generic.List<ExtCore_DescObj>();
			ExtCore_DescObj desc = null;
			for (int intRow = 0; intRow < sqlformatdetail.dtable.Rows.Count; intRow ++)
			{
				sqlformatdetail.GetData(intRow);
				switch ((ExtCore_FormatColumnType)sqlformatdetail.ColumnType.Data)
				{
					case ExtCore_FormatColumnType.Column: {
						ExtCore_SqlTable joinedtable = sqltable.FindJoinedTable(sqlformatdetail.JoinPath.Text);
						if (joinedtable == null)
							throw new ExtCore_Exception("could not locate joined table \"" + sqlformatdetail.JoinPath.Text + "\"");
						desc = joinedtable.FindColumn(sqlformatdetail.ColumnId.Data);
						if (desc == null)
						{
							if (context.global.Developer)
								throw new ExtCore_Exception(null);
							arraylistcustfield.Add(null);
							continue;
						}
						if (!context.global.FilterDescriptor(desc.OwnerTable, desc))
						{
							arraylistcustfield.Add(null);
							continue;
						}

						// Settings for user selectable filters
						if (desc.SupportsUserFilter)
						{
							desc.WhereDateSelection = sqlformatdetail.WhereDateSelection.Data;
							desc.WhereDateFixed = sqlformatdetail.WhereDateFixed.Data;
							if (!sqlformatdetail.WhereDateFrom.NullValue)
							{
								desc.WhereDateFrom = sqlformatdetail.WhereDateFrom.Data;
								desc.WhereDateFromNullValue = false;
							}
							if (!sqlformatdetail.WhereDateTo.NullValue)
							{
								desc.WhereDateTo = sqlformatdetail.WhereDateTo.Data;
								desc.WhereDateToNullValue = false;
							}
							if (sqlformatdetail.WhereCommitteeId.Data != 0)
								desc.WhereCommitteeID = sqlformatdetail.WhereCommitteeId.Data;
							if (sqlformatdetail.WhereElectionId.Data != 0)
								desc.WhereElectionID = sqlformatdetail.WhereElectionId.Data;
							if (sqlformatdetail.WhereEventId.Data != 0)
								desc.WhereEventID = sqlformatdetail.WhereEventId.Data;
							if (sqlformatdetail.WhereSQL.Text != "")
								desc.Where = sqlformatdetail.WhereSQL.Text;
						}

						// Settings for derivation, including derivation handler
						if (sqlformatdetail.Derivation.Text != "")
						{
							desc.Derivation = sqlformatdetail.Derivation.Text;
						}
						if (desc.Handler_GetDerivation != null)
						{
							desc.Derivation = desc.Handler_GetDerivation();
						}
						if (desc.Handler_GetDerivationAdditional != null)
						{
							desc.Derivation = desc.Handler_GetDerivationAdditional(desc);
						}
						break;
					} case ExtCore_FormatColumnType.Attribute: {
						if (sqlformatdetail.GroupTableId.Data == 43303)
						{
							if (sqltable.descintegerAttributeAssignmentOwner == null)
								sqltable.descintegerAttributeAssignmentOwner = sqltable.descintegerIdentity;
							string strColName = "TB" + sqlformatdetail.GroupTableId.Data.ToString("000000");
							strColName += "ID" + sqlformatdetail.AttributeId.Data.ToString("000000");
							switch ((ExtCore_Enum_AttributeSubType)sqlformatdetail.AttributeSubType.Data)
							{
								case ExtCore_Enum_AttributeSubType.Setting: {
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									desc = sqltable.CreateDescBool(0, strColName, null);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation = ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									desc.Derivation = "(SELECT COUNT (*) FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} case ExtCore_Enum_AttributeSubType.Date: {
									strColName += "D";
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									desc = sqltable.CreateDescDateTime(0, strColName, null);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									desc.Derivation = "(SELECT CL047791 FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} case ExtCore_Enum_AttributeSubType.Value: {
									strColName += "V";
									if (flgSelectAdditional)
									{
										desc = sqltable.FindColumnByName(strColName);
										if (desc != null)
											break;
									}
									desc = sqltable.CreateDescString(0, strColName, null, 8000);
									desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
									desc.GroupId = sqlformatdetail.AttributeId.Data;
									desc.NameUnique = true;
									string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL043307", "=", sqltable.descintegerAttributeAssignmentOwner);
									string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL043305", "=", sqlformatdetail.AttributeId.Data);
									// The Value subtype derivation selects column CL008209 from
									// the assignment rows.
									desc.Derivation = "(SELECT CL008209 FROM TB043304 WHERE " + strRelation + ")";
									desc.AllowEdit = true;
									break;
								} default:
									throw new ExtCore_Exception(null);
							}
						}
						else
							throw new ExtCore_Exception(null);
						break;
					} case ExtCore_FormatColumnType.History: {
						// As in the instance version, a non-primary database skips History rows
						// without adding a list entry.
						if (sqltable.sqldatabase != context.global.sqldatabasePrimary)
							continue;
						string strColName = "TB005869";
						strColName += "ID" + sqlformatdetail.ElectionId.Data.ToString("000000");
						if (flgSelectAdditional)
						{
							desc = sqltable.FindColumnByName(strColName);
							if (desc != null)
								break;
						}
						desc = sqltable.CreateDescString(0, strColName, null, 255);
						desc.GroupTableId = sqlformatdetail.GroupTableId.Data;
						desc.GroupId = sqlformatdetail.ElectionId.Data;
						desc.NameUnique = true;
						string strRelation0 = ExtCore_SqlTable.StringFromRelation(context, "CL042799", "=", sqltable.descintegerIdentity);
						string strRelation =  ExtCore_SqlTable.StringFromRelationAnd(context, strRelation0, "CL042785", "=", sqlformatdetail.ElectionId.Data);
				   		string strJoin1 =  "LEFT OUTER JOIN TB043136 ON CL009810 = CL042788";
						desc.Derivation = "(SELECT CL043137 FROM TB042782 " + strJoin1 + " WHERE " + strRelation + ")";
						desc.AllowEdit = false;
						break;
					} default:
						throw new ExtCore_Exception(null);
				} // (ExtCore_FormatColumnType)sqlformatdetail.ColumnType.Data
				// Each non-skipped row ends here: the descriptor is selected if needed, then
				// appended.
				if (!desc.Selected)
					sqltable.SelectColumn(desc);
				arraylistcustfield.Add(desc);
			}
			return arraylistcustfield;
		}

		/// <summary>
		/// Returns null for both the header and the out detail when no default format exists for
		/// the table and location. Otherwise it returns the loaded header and stores the resolved
		/// descriptors on sqltable.FormatDescriptors.
		/// </summary>
		public static ExtCore_SqlTable_FormatHeader Prepare_CustomFormat_Static(ExtCore_Context context, ExtCore_SqlTable sqltable, int intLocationId, out ExtCore_SqlTable_FormatDetail sqlformatdetail)
		{
			// In developer mode, calling this after the table already has a DataTable throws, so
			// it is meant to run before data is loaded.
			if (context.global.Developer)
			{
				if (sqltable.dtable != null)
					throw new ExtCore_Exception(null);
			}
			int intFormatId = ExtCore_SqlTable_FormatDefault.GetDefaultFormat(context, null, sqltable.TableId, intLocationId);
			// A format id of 0 means no default format; the out parameter is still assigned on
			// this path.
			if (intFormatId == 0)
			{
				sqlformatdetail = null;
				return null;
			}
			// User virtual descriptors are created once, before the detail rows are resolved
			// against the table.
			if (!sqltable.UserVirtualDescriptorsCreated)
				sqltable.CreateUserVirtualDescriptors();
			ExtCore_SqlTable_FormatHeader sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
			sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true);
			// Both reads share one integer parameter and are queued on one group read, so header
			// and detail rows arrive in a single Send.
			ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
			ExtCore_SqlParm sqlparm0 = sqlgroupread.AddParm_Integer(intFormatId);
			sqlgroupread.Read(sqlformatheader, sqlformatheader.SelectID_New(sqlparm0));
			sqlgroupread.Read(sqlformatdetail, sqlformatdetail.SelectRowsForHeader(sqlparm0));
			try
			{
				// Events are off while the results load. The finally block turns them back on even
				// if Send throws.
				sqlformatheader.DoEvents = false;
				sqlformatdetail.DoEvents = false;
				sqlgroupread.Send(null);
			}
			finally
			{
				sqlformatheader.DoEvents = true;
				sqlformatdetail.DoEvents = true;
			}

			// flgSelectAdditional is false here, so attribute and history descriptors are always
			// created rather than looked up by name.
			sqltable.FormatDescriptors = Prepare_CustomFormat_Select_Static(context, sqltable, sqlformatdetail, false);
			return sqlformatheader;
		}

		/// <summary>
		/// Empty in this class; being virtual, derived grids can override it to supply their own
		/// format handling.
		/// </summary>
		public virtual void Prepare_CustomFormat_User()
		{
		}
	}
}
