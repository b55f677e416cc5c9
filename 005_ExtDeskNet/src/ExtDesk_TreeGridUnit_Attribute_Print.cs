/*
 * Builds a tree grid of attribute rows, each with an Include checkbox and a Value text cell, and
 * writes the user's changes back. Prepare sets up the grid and columns, then BuildTree nests nodes
 * by parent key from sqltableAttribute and checks the items stored in the registry rows for the
 * logon user and RegistryKeyID. OnCellValueChanged handles checkbox edits: it unlocks or clears
 * the value cell and keeps a count of checked children on each parent. There are two save paths:
 * SetUserRegistryBool writes changed flags to the user registry, and Update_NoOverride inserts,
 * updates or deletes assignment rows through the table given to SpecifyAttributeAssignmentTable.
 * Reset copies current cell values into their originals, so later comparisons see only new edits.
 */
namespace ExtDeskNet;

public class ExtDesk_TreeGridUnit_Attribute_Print : ExtDesk_TreeGridUnit_Attribute
{
	public bool UseCondensedFormat { get; set; }

	public ExtCore.ExtCore_Delegate_NoParms
		UpdateEvent_DoNotRename { get; set; }

	/// <summary>
	/// Passed to CreateColumnTextBox in SetColumns, so it must be set before Prepare; the column
	/// then switches to Fill sizing.
	/// </summary>
	public int ColumnWidth_Value { get; set; } = 300;
	/// <summary>
	/// One key serves both the registry rows read in BuildTree and the values written by
	/// SetUserRegistryBool.
	/// </summary>
	public int RegistryKeyID { get; set; }
	/// <summary>
	/// The three headings are read only in SetColumns, so changes after Prepare have no effect.
	/// </summary>
	public string Heading_Include { get; set; } = "Include";

	public string Heading_Tree { get; set; } = "Tree";

	public string Heading_Value { get; set; } = "Value";

	public ExtDesk_TreeGridUnit_Attribute_Print(
		ExtCore.ExtCore_Context
			context)
		: base(context)
	{
	}

	public void BuildTree()
	{
		// deregister
		treegridview.Deregister_CurrentCellDirtyStateChanged(OnCellDirty);

		treegridview.Deregister_CellValueChanged(OnCellValueChanged);

		// build tree including all assignable groups and items
		ExtDesk_TreeGridNode
			treegridnode = null;

		// Only rows with parent key 0 become top-level nodes. Each one pulls in its descendants
		// through BuildTree_Detail, which rescans the whole view for every parent.
		for (int i = 0; i < sqltableAttribute.dataview.Count; i++)
		{
			sqltableAttribute.GetDataThruView(i);

			if (sqltableAttribute.descintegerParentKey.Data == 0)
			{
				treegridnode =
					Nodes.Add(
						sqltableAttribute.descstrName.Text,
						sqltableAttribute.descintegerIdentity.Data);

				treegridnode.IsFolder =
					sqltableAttribute.descboolIsFolder.Data;

				treegridnode.Height =
					treegridview.RowTemplate.Height;

				// Folders get image 0 and items get image 2.
				if (treegridnode.IsFolder)
				{
					treegridnode.ImageIndex = 0;
				}
				else
				{
					treegridnode.ImageIndex = 2;
				}

				treegridnode.SetValue(IncludeColumn, false);

				// An expanded non-root top-level node is switched to image 0 whatever its folder
				// flag.
				if (!treegridnode.IsRoot
					 && sqltableAttribute.descboolExpanded.Data)
				{
					treegridnode.ImageIndex = 0;
					treegridnode.Expand();
				}

				BuildTree_Detail(
					treegridnode,
					sqltableAttribute.descintegerIdentity.Data);
			}
		}

		treegridnode = null;

		// check nodes user is currently subscribed to
		ExtCore.ExtCore_SqlTable_Registry
			sqltable = new(
				context, sqltableAttribute.sqldatabase, true);

		sqltable.SetOrder(sqltable.RegistryId);

		sqltable.SqlClear();

		// Loads the registry rows for the logged-on voter user under RegistryKeyID. Each row's
		// SubKey names a node and its ItemValue holds a boolean as text.
		sqltable.LoadRowsForUserAndKey(
			null,
			context.global.LogonUserIdFromVoterTable,
			RegistryKeyID);

		for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
		{
			sqltable.GetData(i);

			treegridnode =
				treegridview.FindNode(
					Nodes,
					sqltable.SubKey.Data);

			// A registry row whose SubKey matches no node is only logged to the console and is
			// otherwise ignored.
			if (treegridnode == null)
			{
				System.Console
					.WriteLine("sqlvoterattribute - TreeGridNode == null");
			}
			else if (!treegridnode.IsFolder
				 && !treegridnode.IsRoot
				&& System.Boolean.Parse(
					sqltable.ItemValue.Text) == true)
			{
				treegridnode.Check(true);
				// Records the loaded state as the original, so SetUserRegistryBool later writes
				// only the items the user toggles.
				treegridnode.SetOriginalCheckValue();
			}
		}

		// Runs after the checks are applied, so each item's value cell ends up editable exactly
		// when it is checked.
		BuildTree_Formatting(Nodes);

		treegridview.Register_CurrentCellDirtyStateChanged(OnCellDirty);

		treegridview.Register_CellValueChanged(OnCellValueChanged);
	}

	/// <summary>
	/// Adds under treegridnodeParent every view row whose parent key equals intParent, then
	/// recurses into each new node. The recursive call moves the shared row cursor, so each loop
	/// pass rereads its own row with GetDataThruView before using it.
	/// </summary>
	public void BuildTree_Detail(
		ExtDesk_TreeGridNode
			treegridnodeParent,
		int
			intParent)
	{
		for (int i = 0; i < sqltableAttribute.dataview.Count; i++)
		{
			sqltableAttribute.GetDataThruView(i);

			if (sqltableAttribute.descintegerParentKey.Data == intParent)
			{
				var treegridnode =
					treegridnodeParent.Nodes.Add(
						sqltableAttribute.descstrName.Text,
						sqltableAttribute.descintegerIdentity.Data);

				treegridnode.Height =
					treegridview.RowTemplate.Height;
					
				treegridnode.IsFolder =
					sqltableAttribute.descboolIsFolder.Data;

				if (treegridnode.IsFolder)
				{
					treegridnode.ImageIndex = 0;
				}
				else
				{
					treegridnode.ImageIndex = 2;
				}

				treegridnode.SetValue(IncludeColumn, false);

				// Child value cells start read-only. BuildTree_Formatting later sets ReadOnly
				// again for every node.
				treegridnode.SetReadOnly(ValueColumn, true);

				if (!treegridnode.IsRoot
					&& sqltableAttribute.descboolExpanded.Data)
				{
					treegridnode.Expand();
				}

				BuildTree_Detail(
					treegridnode,
					sqltableAttribute.descintegerIdentity.Data);
			}
		}
	}

	/// <summary>
	/// Walks the tree depth-first. Folders get both cells locked; items get an editable checkbox
	/// and a value cell that is editable only while checked. The (bool) cast relies on BuildTree
	/// having set every Include cell to false first.
	/// </summary>
	public void BuildTree_Formatting(
		ExtDesk_TreeGridNodeCollection
			treegridnodecollection)
	{
		for (int i = 0; i < treegridnodecollection.Count; i++)
		{
			var treegridnode =
				((ExtDesk_TreeGridNode)
				treegridnodecollection[i]);

			var treegridviewcell0 =
				treegridnode.Cells[0];

			var treegriddatagridviewcheckboxcell =
				((ExtDesk_DataGridViewCheckBoxCell)
				treegridnode.Cells[IncludeColumn.Index]);

			var treegriddatagridviewtextboxcell =
				((ExtDesk_DataGridViewTextBoxCell)
				treegridnode.Cells[ValueColumn.Index]);

			if (treegridnode.IsFolder)
			{
				treegriddatagridviewcheckboxcell
					.ReadOnly = true;

				treegriddatagridviewtextboxcell
					.ReadOnly = true;
			}
			else
			{
				treegriddatagridviewcheckboxcell.ReadOnly = false;

				if ((bool)
					treegriddatagridviewcheckboxcell.Value == true)
				{
					treegriddatagridviewtextboxcell.
						ReadOnly = false;
				}
				else
				{
					treegriddatagridviewtextboxcell
						.ReadOnly = true;
				}
			}

			BuildTree_Formatting(
				treegridnode.Nodes);
		}
	}

	public override bool IsDataPresent()
	{
		return
			IsDataPresent(
				Nodes);
	}

	/// <summary>
	/// Returns true as soon as any item at any depth has its Include value true. A folder counts
	/// only through its children, and an empty collection gives false.
	/// </summary>
	public bool IsDataPresent(
		ExtDesk_TreeGridNodeCollection
			treegridnodecollection)
	{
		for (int i = 0; i < treegridnodecollection.Count; i++)
		{
			var treegridnode =
				((ExtDesk_TreeGridNode)
				treegridnodecollection[i]);

			if (treegridnode.IsFolder)
			{
				if (IsDataPresent(
					treegridnode.Nodes)
					== true)
				{
					return true;
				}
			}
			else if (treegridnode.GetIncludeValue() == true)
			{
				return true;
			}
		}

		return false;
	}

	public void OnCellValueChanged(
		object
			sender,
		System.Windows.Forms
			.DataGridViewCellEventArgs
			datagridviewcelleventargs)
	{
		// Guards against re-entry: the handler changes cell values and checks the parent, which
		// could raise this event again. The finally block clears the flag even on the early
		// returns below.
		if (CellFormatting)
		{
			return;
		}

		CellFormatting = true;

		try
		{
			// Negative indexes come from header cells, which have no node or Include cell.
			if (datagridviewcelleventargs
				.ColumnIndex < 0)
			{
				return;
			}

			if (datagridviewcelleventargs
				.RowIndex	< 0)
			{
				return;
			}

			System.Windows.Forms.DataGridViewCell
				datagridviewcellInclude =
					null;

			var treegridview_Column =
				treegridview.Columns[
					datagridviewcelleventargs
						.ColumnIndex];

			var ExtDesk_DataGridViewTextBoxCell_ValueColumn =
				((ExtDesk_DataGridViewTextBoxCell)null);

			var ExtDesk_TreeGridNode_Row =
				((ExtDesk_TreeGridNode)
					treegridview.Rows[
						datagridviewcelleventargs.
							RowIndex]);

			var ExtDesk_DataGridViewCheckBoxCell_IncludeColumn =
				ExtDesk_TreeGridNode_Row.GetIncludeCell();

			var ExtDesk_DataGridViewTextBoxCell_TreeColumn =
				ExtDesk_TreeGridNode_Row.GetTreeCell();

			// Only checkbox-column edits change cells. Edits in any other column go straight to
			// Invalidate and the update delegate.
			if (treegridview_Column
				 is ExtDesk_DataGridViewCheckBoxColumn)
			{
				datagridviewcellInclude =
					ExtDesk_TreeGridNode_Row.GetIncludeCell();

				ExtDesk_DataGridViewTextBoxCell_ValueColumn =
					((ExtDesk_DataGridViewTextBoxCell)
						ExtDesk_TreeGridNode_Row.
						cells[ValueColumn.Index]);

				if ((bool)datagridviewcellInclude.Value)
				{
					// On check, an empty value is refilled from OriginalValue, which the uncheck
					// branch below used to save the text. For example, uncheck "A4" with original
					// "": the original becomes "A4" and the value becomes "". Checking again
					// restores "A4".
					if (ExtDesk_DataGridViewTextBoxCell_ValueColumn.
						Value != null
						&& ExtDesk_DataGridViewTextBoxCell_ValueColumn.
						Value.ToString()
						== "")
					{
						ExtDesk_DataGridViewTextBoxCell_ValueColumn.
							Value = ExtDesk_DataGridViewTextBoxCell_ValueColumn.
							OriginalValue;
					}

					ExtDesk_DataGridViewTextBoxCell_ValueColumn.ReadOnly = false;

					ExtDesk_TreeGridNode_Row.SetFontHighlight();

					if (ExtDesk_TreeGridNode_Row.Parent != null
						&& !ExtDesk_TreeGridNode_Row.Parent.IsRoot)
					{
						ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked = 
							ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked+1;

						if (ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked
							== 1)
						{
							ExtDesk_TreeGridNode_Row.Parent.Check(true);
						}
					}
				}
				else
				{
					ExtDesk_TreeGridNode_Row.SetFontRegular();

					// The current text is saved only when OriginalValue is an empty string. An
					// existing saved value is never overwritten.
					if (ExtDesk_DataGridViewTextBoxCell_ValueColumn.OriginalValue
						 != null
						&& ExtDesk_DataGridViewTextBoxCell_ValueColumn.OriginalValue.ToString()
						== "")
					{
						ExtDesk_DataGridViewTextBoxCell_ValueColumn.OriginalValue
							= ExtDesk_DataGridViewTextBoxCell_ValueColumn.Value;
					}

					ExtDesk_DataGridViewTextBoxCell_ValueColumn.Value = "";

					ExtDesk_DataGridViewTextBoxCell_ValueColumn.ReadOnly = true;

					if (ExtDesk_TreeGridNode_Row.Parent != null
						&& !ExtDesk_TreeGridNode_Row.Parent.IsRoot)
					{
						ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked =
							ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked-1;

						if (ExtDesk_TreeGridNode_Row.Parent.NumberChildNodesChecked
							== 0)
						{
							ExtDesk_TreeGridNode_Row.Parent.Uncheck(true);
						}
					}
				}
			}

			Invalidate();

			// Subscribers are notified after every handled change, including edits in non-checkbox
			// columns.
			if (UpdateEvent_DoNotRename != null)
			{
				UpdateEvent_DoNotRename();
			}
		}
		finally
		{
			CellFormatting = false;
		}
	}

	/// <summary>
	/// Order matters. BuildTree uses IncludeColumn and ValueColumn from SetColumns, and copies
	/// RowTemplate.Height into each node, so the height must be set first.
	/// </summary>
	public void Prepare()
	{
		VerifyParameters();

		Prepare_TreeGridUnit();

		treegridview.MultiSelect = false;

		treegridview.AllowUserToAddRows = false;
		treegridview.AllowUserToDeleteRows = false;

		treegridview.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;

		// With EditProgrammatically the grid never starts editing by itself, so a cell only
		// changes when code begins an edit or sets a value.
		treegridview.EditMode = 
			System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;

		if (UseCondensedFormat)
		{
			// Condensed rows are the font height plus 6 pixels; a 13-pixel font gives 19-pixel
			// rows.
			treegridview.RowTemplate.Height = this.Font.Height + 6;
		}

		treegridview.RowHeadersWidth = 24;

		SetImages();

		SetCellStyles();

		SetColumns();

		RegisterEvents();

		BuildTree();

		this.AnchorAllSides();
	}

	public void RegisterUpdate(
		ExtCore.ExtCore_Delegate_NoParms
			delegatenoparms)
	{
		// Uses +=, so several subscribers are combined and all of them are invoked by
		// OnCellValueChanged.
		this.UpdateEvent_DoNotRename +=
			delegatenoparms;
	}

	public void Reset()
	{
		Reset(Nodes);
	}

	/// <summary>
	/// Makes the current Include, date and value contents the new originals for every item. Folders
	/// without children are skipped. Both save paths compare against these originals.
	/// </summary>
	public void Reset(
		ExtDesk_TreeGridNodeCollection
			treegridnodecollection)
	{
		for (int i=0; i < treegridnodecollection.Count; i++)
		{
			var treegridnode =
				((ExtDesk_TreeGridNode)
				treegridnodecollection[i]);

			if (treegridnode.IsFolder)
			{
				if (treegridnode.Nodes.Count != 0)
				{
					Reset(
						treegridnode.Nodes);
				}
			}
			else
			{
				var treegriddatagridviewcheckboxcell =
					treegridnode.GetIncludeCell();

				treegriddatagridviewcheckboxcell.
					OriginalValue =
					treegriddatagridviewcheckboxcell.Value;

				//this 'if' is needed because this method is called by 'registry attribute tab'
				if ((object)sqltableAttributeAssignment.descdatetimeSet != null)
                {
					var ExtDesk_DataGridViewCalendarCell_Set =
						treegridnode.GetCalendarDateSetCell();

					ExtDesk_DataGridViewCalendarCell_Set.OriginalValue =
						ExtDesk_DataGridViewCalendarCell_Set.Value;
                }

				var ExtDesk_DataGridViewTextBoxCell_Value =
					treegridnode.GetValueCell();

				ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue =
					ExtDesk_DataGridViewTextBoxCell_Value.Value;
			}
		}
	}

	/// <summary>
	/// The tree column comes first, then the frozen Include column at display index 1, then the
	/// Value column, which takes the remaining width.
	/// </summary>
	public void SetColumns()
	{
		treegridview.CreateColumnTreeGrid(
			Heading_Tree);

		this.IncludeColumn =
			treegridview.CreateCheckBoxColumn(
				1,
				null,
				Heading_Include,
				50);

		this.IncludeColumn.ReadOnly = false;

		this.IncludeColumn.SortMode = System.Windows.Forms.
			DataGridViewColumnSortMode.NotSortable;

		this.IncludeColumn.Frozen = true;

		this.ValueColumn =
			treegridview.CreateColumnTextBox(
				Heading_Value,
				ColumnWidth_Value);

		this.ValueColumn
			.AutoSizeMode = System.Windows.Forms.
					DataGridViewAutoSizeColumnMode.Fill;
	}

	public void SetUserRegistryBool()
	{
		SetUserRegistryBool(Nodes);
	}

	/// <summary>
	/// Writes a registry value only for items whose Include differs from its original.
	/// OriginalValue is not updated here, so a second call writes the same changes again unless
	/// Reset runs in between.
	/// </summary>
	public void SetUserRegistryBool(
		ExtDesk_TreeGridNodeCollection
			treegridnodecollection)
	{
		for (int i=0; i < treegridnodecollection.Count; i++)
		{
			var treegridnode =
				((ExtDesk_TreeGridNode)
				treegridnodecollection[i]);

			if (treegridnode.IsFolder)
			{
				SetUserRegistryBool(treegridnode.Nodes);
			}
			else
			{
				var ExtDesk_DataGridViewCheckBoxCell_Include =
					treegridnode.GetIncludeCell();

				// Tag must hold a boxed int, or this cast throws.
				int intKey =
					((int)treegridnode.Tag);

				bool boolValueOriginal =
					(bool)
					ExtDesk_DataGridViewCheckBoxCell_Include.
					OriginalValue;

				bool boolValueCurrent =
					(bool)
					ExtDesk_DataGridViewCheckBoxCell_Include.
					Value;

				if (boolValueCurrent != boolValueOriginal)
				{
					ExtCore.ExtCore_User.SetRegistryBool(
						context,
						RegistryKeyID,
						intKey,
						boolValueCurrent);
				}
			}
		}
	}

	public void SpecifyAttributeAssignmentTable(
		ExtCore.ExtCore_SqlTable
			sqltable)
	{
		// The check runs before the table is stored. Every later use of
		// sqltableAttributeAssignment relies on it being set here.
		if (sqltable.GenericTableType != 9168)
		{
			ExtCore.ExtCore_Util.Abend(
				context,
				"Ext/TreeGridUnit/Attribute/Print.SpecifyAttributeAssignmentTable " +
				"[014455.111120] Line 5 " +
				"- table has not been prepared as generic table type " +
				"\"AttributeAssignment\".  " +
				"Need to call PrepareAsGenericAttributeAssignmentTable method.");
		}

		sqltableAttributeAssignment =
			sqltable;
	}

	public void Update_NoOverride(
		ExtCore.ExtCore_SqlConn
			sqlconn,
		int
			intOwnerKey)
	{
		Update_NoOverride(
			sqlconn,
			Nodes,
			intOwnerKey);
	}

	/// <summary>
	/// Each item is handled by its (current, original) Include pair. True/true updates the row in
	/// Tag2 if the date or text changed. True/false inserts a new row and stores its identity in
	/// Tag2. False/true deletes the Tag2 row and clears Tag2. False/false does nothing.
	/// </summary>
	public void Update_NoOverride(
		ExtCore.ExtCore_SqlConn
			sqlconn,
		ExtDesk_TreeGridNodeCollection
			treegridnodecollection,
		int
			intOwnerKey)
	{
		ExtDesk_TreeGridNode
			treegridnode;

		for (int i=0; i < treegridnodecollection.Count; i++)
		{
			treegridnode =
				((ExtDesk_TreeGridNode)
				treegridnodecollection[i]);

			if (treegridnode.IsFolder)
			{
				if (treegridnode.Nodes.Count != 0)
				{
					Update_NoOverride(
						sqlconn,
						treegridnode.Nodes,
						intOwnerKey);
				}
			}
			else
			{
				var treegriddatagridviewcell =
					treegridnode.GetTreeCell();

				var treegriddatagridviewcheckboxcell =
					treegridnode.GetIncludeCell();

				var ExtDesk_DataGridViewCalendarCell_Set =
					treegridnode.GetCalendarDateSetCell();

				var ExtDesk_DataGridViewTextBoxCell_Value =
					treegridnode.GetValueCell();

				if ((bool)treegriddatagridviewcheckboxcell.
					Value == true
					&& (bool)treegriddatagridviewcheckboxcell.
					OriginalValue == true)
				{
					// An item that was already included must carry the identity of its assignment
					// row. Without it the update has no target, so the method throws.
					if (treegridnode.Tag2 == null)
					{
						throw new ExtCore.ExtCore_Exception(
							null,
							"C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridUnit_Attribute_Print.CS",
							"Update_NoOverride",
							557);
					}

					int intTag2 =
						((int)(treegridnode.Tag2));

					var boolSave = false;

					if ((object)sqltableAttributeAssignment.descdatetimeSet != null 
						&& ExtDesk_DataGridViewCalendarCell_Set.Value
						!= ExtDesk_DataGridViewCalendarCell_Set.OriginalValue)
					{
						sqltableAttributeAssignment.descdatetimeSet.Assign(

							ExtDesk_DataGridViewCalendarCell_Set.Value);

						boolSave = true;
					}

					// Null value and original are normalized to "" before they are compared.
					if (ExtDesk_DataGridViewTextBoxCell_Value.Value
						== null)
					{
						ExtDesk_DataGridViewTextBoxCell_Value.Value = "";
					}

					if (ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue
						== null)
					{
						ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue = "";
					}

					if (ExtDesk_DataGridViewTextBoxCell_Value
						.Value != 
						ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue)
					{
						sqltableAttributeAssignment.descstrText.Text
							= (string)ExtDesk_DataGridViewTextBoxCell_Value.Value;

						boolSave = true;
					}

					if (boolSave == true)
					{
						// After a save the originals are moved forward, so a repeat call with no
						// new edits issues no update.
						sqltableAttributeAssignment.SqlUpdate(
							sqlconn,
							intTag2);

						if ((object)sqltableAttributeAssignment.descdatetimeSet != null)
						{
							ExtDesk_DataGridViewCalendarCell_Set.OriginalValue =
								ExtDesk_DataGridViewCalendarCell_Set.Value;
						}

						ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue =
							ExtDesk_DataGridViewTextBoxCell_Value.Value;
					}
				}
				else if ((bool)treegriddatagridviewcheckboxcell.
					Value == true
					&& (bool)treegriddatagridviewcheckboxcell.
						OriginalValue == false)
				{
					// Clears the table's fields before the attribute and owner keys are filled for
					// the new row.
					sqltableAttributeAssignment.SqlInitialize();

					sqltableAttributeAssignment.
						descintegerAttributeKey.Data
						= ((int)treegridnode.Tag);

					sqltableAttributeAssignment.
						descintegerOwnerKey.Data
						= intOwnerKey;

					// the "!= nul" check is a patch around the fact that this class is
					//also used by the qsl registry object
					if ((object)sqltableAttributeAssignment.descdatetimeSet != null 
						&& ExtDesk_DataGridViewCalendarCell_Set.Value != null
						&& ExtDesk_DataGridViewCalendarCell_Set.Value
						!= System.DBNull.Value)
					{
						sqltableAttributeAssignment.descdatetimeSet.Data
							= (System.DateTime)
								ExtDesk_DataGridViewCalendarCell_Set.Value;

						ExtDesk_DataGridViewCalendarCell_Set.OriginalValue
							= ExtDesk_DataGridViewCalendarCell_Set.Value;
					}

					string
						strText
							= (string)ExtDesk_DataGridViewTextBoxCell_Value.Value;

					if (strText == null)
					{
						strText = "";
					}

					// Trailing spaces are trimmed. Text is assigned only when something remains,
					// so an all-blank value inserts with whatever SqlInitialize left in
					// descstrText.
					strText =
						strText.TrimEnd();

					if (strText != "")
					{
						sqltableAttributeAssignment.
							descstrText.Text
							= strText;

						ExtDesk_DataGridViewTextBoxCell_Value.OriginalValue =
							ExtDesk_DataGridViewTextBoxCell_Value.Value;
					}

					treegriddatagridviewcheckboxcell.
						OriginalValue =
						treegriddatagridviewcheckboxcell.
						Value;

					sqltableAttributeAssignment.SqlInsert(
						sqlconn);

					// Stores the new row's identity, so later update and delete calls for this
					// item can target it.
					treegridnode.Tag2 =
						sqltableAttributeAssignment.descintegerIdentity.Data;
				}
				else if ((bool)treegriddatagridviewcheckboxcell.
					OriginalValue == true
					&& (bool)treegriddatagridviewcheckboxcell.
						Value == false)
				{
					// The (int) cast requires Tag2 to hold the identity from a load or an earlier
					// insert.
					sqltableAttributeAssignment.SqlDelete(
						sqlconn,
						(int)treegridnode.Tag2
						);

					treegriddatagridviewcheckboxcell.OriginalValue =
						treegriddatagridviewcheckboxcell.Value;

					treegridnode.Tag2 = null;
				}
			}
		}
	}
}
