/*
 * Builds a search panel that filters a table's rows by how many of the checked attribute groups
 * each row has in a group table. Prepare lays out four mode radio buttons, two count boxes and an
 * attribute tree grid, then hooks the grid's include-count callback to OnIncludeCountChanged,
 * which keeps the boxes' maximum at the checked count and switches the mode controls on or off.
 * GetSql picks a generator by the checked mode; each wraps the correlated COUNT subquery from
 * GetSql_SelectCount in a comparison and passes it through GetSql_Common. Prepare must run before
 * Clear, GetSql, Enable, Disable or the click handlers, since they use the controls it creates.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
    {
    public class ExtDesk_SearchUnit_Attribute : ExtDesk_SearchUnit
        {
        /// <summary>
        /// When true, Prepare registers EventHandler_MoveAttribute on the grid and turns on
        /// attribute updates there.
        /// </summary>
        public Boolean
            AllowCustomization_Attributes;

        /// <summary>
        /// When true, Prepare registers the grid's own OnMerge as its merge handler.
        /// </summary>
        public Boolean
            AllowMassUpdate;

        /// <summary>
        /// Tracks whether the mode controls are enabled, so OnIncludeCountChanged calls Disable or
        /// Enable only when the checked count crosses zero, not on every change.
        /// </summary>
        public Boolean
            EnabledStatus;

        /// <summary>
        /// Selects the Clear path that rechecks the grid's not node and sets ctlNot; Prepare also
        /// calls Clear instead of Disable when this is set.
        /// </summary>
        public Boolean
            NotOption;

        public ExtCore_ArrayList
            ArraylistGroups;

        /// <summary>
        /// Passed to the grid only when AllowCustomization_Attributes is set.
        /// </summary>
        public ExtCore_Delegate_MoveAttribute
            EventHandler_MoveAttribute;

        /// <summary>
        /// Optional callback run at the end of Enable and Disable; a null value is skipped.
        /// </summary>
        public ExtCore_Delegate_NoParms
            UpdateEnableStatus;

        /// <summary>
        /// The four descriptors are carried over to copies by CreateNewInstance.
        /// </summary>
        public ExtCore_DescBool
            DescIsFolder;

        public ExtCore_DescInteger
            DescKey;

        public ExtCore_DescInteger
            DescParentKey;

        public ExtCore_DescString
            DescName;

        ExtDesk_Label
            LabelOf;

        ExtDesk_Label
            LabelTo;

        /// <summary>
        /// Holds the single count, or the lower bound in range mode; its maximum follows the
        /// checked count.
        /// </summary>
        ExtDesk_NumericUpDown
            ctlIn;

        /// <summary>
        /// Upper bound, enabled only in range mode.
        /// </summary>
        ExtDesk_NumericUpDown
            ctlTo;

        /// <summary>
        /// GetSql and Enable expect one of these four mode buttons to be checked and throw if none
        /// is.
        /// </summary>
        ExtDesk_RadioButton
            ctlAll;

        ExtDesk_RadioButton
            ctlAtLeast;

        ExtDesk_RadioButton
            ctlPrecisely;

        ExtDesk_RadioButton
            ctlRange;

        /// <summary>
        /// The searched table; its identity column ties the count subquery to each outer row.
        /// </summary>
        public ExtCore_SqlTable
            sqltable;

        /// <summary>
        /// Handed to the grid in Prepare together with the assignment table and, when not null, the
        /// profile table.
        /// </summary>
        public ExtCore_SqlTable
            sqltableAttr;

        public ExtCore_SqlTable
            sqltableAttrAssignment;

        public ExtCore_SqlTable
            sqltableAttrProfile;

        /// <summary>
        /// Created through GetAttributeSearch in Prepare; its CheckCount drives GetSql, GetSql_All
        /// and the "of" label.
        /// </summary>
        public ExtDesk_TreeGridUnit_Attribute_Search
            ctlAttributeSearch;

        /// <summary>
        /// The grid's inner tree view, captured only after ctlAttributeSearch.Prepare; it is null
        /// until then, which Clear checks and SetOfLabel tests.
        /// </summary>
        ExtDesk_TreeGridView
            Treegridview;

        public ExtDesk_TreeNode
            TreenodeNot;

        public System.Drawing.Bitmap
            Icon;

        /// <summary>
        /// Column receiving the date lower and upper bounds in GetSql_SelectCount_Nodes.
        /// </summary>
        public String
            GroupColumnName_DateSet;

        /// <summary>
        /// Column matched against the integer tags of checked attribute nodes.
        /// </summary>
        public String
            GroupColumnName_GroupId;

        /// <summary>
        /// Column compared with the searched table's identity column to correlate the subquery.
        /// </summary>
        public String
            GroupColumnName_IdentityId;

        /// <summary>
        /// Column matched as a prefix against a node's value text.
        /// </summary>
        public String
            GroupColumnName_Text;

        /// <summary>
        /// Passed with Icon to Prepare_Prolog.
        /// </summary>
        public String
            GroupDescription;

        /// <summary>
        /// Table counted by the subquery; with context.UseQ it also qualifies the identity and
        /// group id columns.
        /// </summary>
        public String
            GroupTableName;

        public String
            OwnerTitle;

    
        /// <summary>
        /// Stores the searched table and sets the panel id, zoom button and width; no controls
        /// exist until Prepare.
        /// </summary>
        public ExtDesk_SearchUnit_Attribute(ExtCore_Context context,ExtCore_SqlTable sqltable) : base(context)
            {
            this.sqltable = sqltable;

            SearchPanelTypeId = 16782;

            ShowZoomButton = true;

            SetWidth(1075);
            }

        /// <summary>
        /// Resets to the default search: all attribute checks cleared, at-least mode, include on,
        /// and the grid's current cell at its first cell. With NotOption it then rechecks every
        /// child of the grid's not node and sets ctlNot, so the cleared state is that not selection
        /// rather than an empty one.
        /// </summary>
        public override void Clear()
            {
            if(NotOption)
                {
                if(Treegridview == null)
                    throw new ExtCore_Exception();

                if(ctlAttributeSearch == null)
                    throw new ExtCore_Exception();

                if(ctlNot == null)
                    throw new ExtCore_Exception();

                Treegridview.VerifyChildNodeCheckedCount();

                ctlAttributeSearch.CellFormatting = true;

                Treegridview.UnCheckAll();

                ctlAttributeSearch.CellFormatting = false;

                Treegridview.VerifyChildNodeCheckedCount();

                // The not node may be absent, in which case only the uncheck and ctlNot steps
                // apply.
                if(ctlAttributeSearch.treegridnodeNot != null)
                    ctlAttributeSearch.CheckAllChildren(ctlAttributeSearch.treegridnodeNot);

                Treegridview.VerifyChildNodeCheckedCount();

                ctlNot.Checked = true;

                Treegridview.VerifyChildNodeCheckedCount();
                }
            else
                {
                if(Treegridview == null)
                    throw new ExtCore_Exception();

                if(ctlNot == null)
                    throw new ExtCore_Exception();

                Treegridview.UnCheckAll();
                ctlNot.Checked = false;
                }

            if(ctlAtLeast == null)
                throw new ExtCore_Exception();

            ctlAtLeast.Checked = true;

            SetOfLabel();

            // Enabled state is recomputed only when include actually changes from off to on.
            if(!ctlInclude.Checked)
                {
                ctlInclude.Checked = true;
                SetEnabledStatus();
                }

            DataGridViewCell cell = Treegridview[0,0];

            Treegridview.CurrentCell = cell;
            }

        /// <summary>
        /// Builds a fresh, unprepared panel sharing the same tables, descriptors, group column
        /// names, callback, NotOption and group list. Icon, OwnerTitle,
        /// AllowCustomization_Attributes, AllowMassUpdate and EventHandler_MoveAttribute are not
        /// copied, so the copy keeps their default values.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            return 
                new ExtDesk_SearchUnit_Attribute
                    (
                    context,sqltable
                    )
                    {
                    sqltableAttr = sqltableAttr,
                    sqltableAttrAssignment = sqltableAttrAssignment,
                    sqltableAttrProfile = sqltableAttrProfile,
                    DescKey = DescKey,
                    DescParentKey = DescParentKey,
                    DescName = DescName,
                    DescIsFolder = DescIsFolder,
                    GroupTableName = GroupTableName,
                    GroupColumnName_IdentityId = GroupColumnName_IdentityId,
                    GroupColumnName_GroupId = GroupColumnName_GroupId,
                    GroupColumnName_DateSet = GroupColumnName_DateSet,
                    GroupColumnName_Text = GroupColumnName_Text,
                    GroupDescription = GroupDescription,
                    UpdateEnableStatus = UpdateEnableStatus,
                    NotOption = NotOption,
                    ArraylistGroups = ArraylistGroups
                    };
            }

        /// <summary>
        /// Greys out ctlNot, every mode button, both count boxes and the "to" label, then notifies
        /// UpdateEnableStatus.
        /// </summary>
        public void Disable()
            {
            ctlNot.Enabled = false;
            ctlPrecisely.Enabled = false;
            ctlAtLeast.Enabled = false;
            ctlRange.Enabled = false;
            ctlAll.Enabled = false;

            ctlIn.Enabled = false;
            ctlTo.Enabled = false;
            LabelTo.Enabled = false;

            if(UpdateEnableStatus != null)
                UpdateEnableStatus();
            }

        /// <summary>
        /// Re-enables ctlNot and the mode buttons, then enables the count boxes by mode: ctlIn in
        /// every mode, ctlTo and LabelTo only in range mode. Throws when no mode is checked.
        /// </summary>
        public void Enable()
            {
            ctlNot.Enabled = true;
            ctlPrecisely.Enabled = true;
            ctlAtLeast.Enabled = true;
            ctlRange.Enabled = true;
            ctlAll.Enabled = true;

            if(ctlPrecisely.Checked)
                {
                ctlIn.Enabled = true;
                ctlTo.Enabled = false;
                LabelTo.Enabled = false;
                }
            else 
            if(ctlAtLeast.Checked)
                {
                ctlIn.Enabled = true;
                ctlTo.Enabled = false;
                LabelTo.Enabled = false;
                }
            else 
            if(ctlRange.Checked)
                {
                ctlIn.Enabled = true;
                ctlTo.Enabled = true;
                LabelTo.Enabled = true;
                }
            else 
            if(ctlAll.Checked)
                {
                ctlIn.Enabled = true;
                ctlTo.Enabled = false;
                LabelTo.Enabled = false;
                }
            else
                throw new ExtCore_Exception();

            if(UpdateEnableStatus != null)
                UpdateEnableStatus();
            }

        /// <summary>
        /// Virtual, so a subclass can override it to supply another grid type; Prepare calls it
        /// once.
        /// </summary>
        public virtual ExtDesk_TreeGridUnit_Attribute_Search 
            GetAttributeSearch()
            {
            return new ExtDesk_TreeGridUnit_Attribute_Search(context);
            }

        /// <summary>
        /// Returns an empty string when no attributes are checked, so this panel adds no condition;
        /// otherwise the checked mode chooses the generator.
        /// </summary>
        public override String GetSql()
            {
            String res = "";

            if(ctlAttributeSearch.CheckCount == 0)
                return "";

            if(ctlPrecisely.Checked)
                res = GetSql_Precisely();
            else 
            if(ctlAtLeast.Checked)
                res = GetSql_AtLeast();
            else
            if(ctlRange.Checked)
                res = GetSql_Range();
            else
            if(ctlAll.Checked)
                res = GetSql_All();
            else
                throw new ExtCore_Exception();

            return res;
            }

        /// <summary>
        /// Requires the row's count of matching group rows to equal the number of checked
        /// attributes; with 3 checked this yields "(&lt;count subquery&gt; = 3)". Neither count box
        /// is read.
        /// </summary>
        public String GetSql_All()
            {
            String res = "";

            res = "(" 
                    + GetSql_SelectCount()
                    + " = "
                    + ctlAttributeSearch.CheckCount.ToString()
                    + ")";

            res = GetSql_Common(res);
            return res;
            }

        public String GetSql_AtLeast()
            {
            String res;

            // The cast drops any fraction of the box value.
            Int32 i32Value = (int)ctlIn.Value;

            // A lower bound of 0 would match every row, so it is raised to 1; a box value of 0
            // gives "(<count subquery> >= 1)".
            if(i32Value == 0)
                i32Value = 1;

            res = "(" 
                    + GetSql_SelectCount()
                    + " >= "
                    + i32Value.ToString()
                    +")";

            res = GetSql_Common(res);
            return res;
            }

        /// <summary>
        /// Uses the box's display text as the number; 0 is kept, so "= 0" matches rows with none of
        /// the checked groups.
        /// </summary>
        public String GetSql_Precisely()
            {
            String res;

            res = 
            "("
            + GetSql_SelectCount()
            + " = "
            + ctlIn.Text
            +")"
            ;

            res = GetSql_Common(res);
            return res;
            }

        /// <summary>
        /// BETWEEN includes both ends, so In 1 and To 3 accept counts 1, 2 and 3; the value-changed
        /// handlers keep In no greater than To while range is checked.
        /// </summary>
        public String GetSql_Range()
            {
            String res;
            
            res = "("
                    + GetSql_SelectCount()
                    + " BETWEEN " 
                    + ctlIn.Text 
                    + " AND " 
                    + ctlTo.Text 
                    + ")";

            res = GetSql_Common(res);
            return res;
            }

        /// <summary>
        /// Builds the correlated subquery "(SELECT COUNT (*) FROM &lt;group table&gt; WHERE
        /// &lt;identity match&gt; AND &lt;group conditions&gt;)". Returns an empty string when the
        /// tree has no nodes. For checked tags 4 and 7 without details and tag 9 with value "ab",
        /// it counts the current row's group rows whose group is 4 or 7, or is 9 with text starting
        /// "ab".
        /// </summary>
        public String GetSql_SelectCount()
            {
            String strRel1 = "";
            String strRel2 = "";

            if(Treegridview.Nodes.Count == 0)
                return "";

            String res;

            // With context.UseQ the identity column is qualified by GroupTableName so it cannot be
            // confused with the outer table's column.
            if(context.UseQ)
                res = ExtCore_SqlTable.StringFromRelation(context,
                        GroupTableName + "." + GroupColumnName_IdentityId,
                        "=",
                        sqltable.descintegerIdentity.SqlColName,
                        false
                        );
            else
                res = ExtCore_SqlTable.StringFromRelation(context,
                        GroupColumnName_IdentityId,
                        "=",
                        sqltable.descintegerIdentity.SqlColName,
                        false
                        );
            // strRel1 comes back as the comma list of plain group ids; strRel2 is filled through
            // ref with the OR of detailed conditions.
            strRel1 = GetSql_SelectCount_Nodes(strRel1,ref strRel2,Treegridview.Nodes);

            String strRel3;

            // strRel3 stays empty when no plain ids were collected, so no empty IN list is
            // produced.
            if(strRel1 != "")
                {
                if(context.UseQ)
                    strRel3 = GroupTableName + "." + GroupColumnName_GroupId + " IN (";
                else
                    strRel3 = GroupColumnName_GroupId + " IN (";

                strRel3 += strRel1;

                strRel3 += ")";
                }
            else
                strRel3 = "";

            // Detailed conditions are OR'ed with the IN list, so a group row matches if it meets
            // either kind.
            if(strRel2 != "")
                {
                strRel3 = ExtCore_SqlTable.StringFromOr(context,
                    strRel3,
                    strRel2
                    );
                }

            res = ExtCore_SqlTable.StringFromAnd(context,res,strRel3);

            // The subquery's table is GroupTableName itself, so the count is of group rows for the
            // current outer row.
            res = "(SELECT COUNT (*) FROM "
                    + GroupTableName
                    + " WHERE "
                    + res
                    +")";

            return res;
            }

        /// <summary>
        /// Recursively walks the tree: folders are always descended whatever their own check state,
        /// and only checked leaves contribute. A leaf with no set date, limit date or value adds
        /// its tag to the comma list that is returned; otherwise it adds a combined condition to
        /// strRel2. Tags are read as boxed integers.
        /// </summary>
        public String GetSql_SelectCount_Nodes(String strRel1,ref String strRel2,ExtDesk_TreeGridNodeCollection treegridnodecollection)
            {
            ExtDesk_TreeGridNode 
                treegridnode;

            for(int i = 0;i < treegridnodecollection.Count;i++)
                {
                treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[i];

                if(treegridnode.IsFolder)
                    strRel1 = GetSql_SelectCount_Nodes(strRel1,ref strRel2,treegridnode.Nodes);
                else
                if(treegridnode.Checked)
                    {
                    // Leaves tagged 0 contribute nothing.
                    if(((int)treegridnode.Tag) != 0)
                        {
                        Object objectDateSet;

                        objectDateSet = treegridnode.GetCalendarDateSetValue();

                        // DBNull is turned into null so the all-empty test below treats a blank
                        // calendar cell as not set.
                        if(objectDateSet == DBNull.Value)
                            objectDateSet = null;

                        Object objectDateLimit;

                        objectDateLimit = treegridnode.GetCalendarDateLimitValue();

                        if(objectDateLimit == DBNull.Value)
                            objectDateLimit = null;

                        String strValue;

                        strValue = (String)treegridnode.GetValueValue();

                        // An empty value text counts as no value.
                        if(strValue == "")
                            strValue = null;

                        if
                            (
                            (objectDateSet == null) 
                            && 
                            (objectDateLimit == null)
                            &&
                            (strValue == null)
                            )
                            {
                            // Comma-joins ids; tags 4 then 7 give "4,7".
                            if(strRel1.Length != 0)
                                strRel1 += ",";

                            strRel1 += treegridnode.Tag.ToString();
                            }
                        else
                            {
                            String strRel;

                            // Each detailed leaf starts from its own group id match, then gains an
                            // AND clause for each filled detail.
                            strRel = GroupColumnName_GroupId
                                    + "="
                                    + treegridnode.Tag.ToString();
                                    ;

                            if(objectDateSet != null)
                                {
                                // The set date becomes a lower bound on the date column.
                                String empty = ExtCore_SqlTable.StringFromDateFrom(
                                    context,
                                    GroupColumnName_DateSet,
                                    (DateTime)objectDateSet
                                    );

                                strRel = ExtCore_SqlTable.StringFromAnd(
                                    context,
                                    strRel,
                                    empty
                                    );
                                }

                            if(objectDateLimit != null)
                                {
                                // The limit date becomes an upper bound on the same date column,
                                // so both together give a date window.
                                String empty = ExtCore_SqlTable.StringFromDateTo(
                                    context,
                                    GroupColumnName_DateSet,
                                    (DateTime)objectDateLimit
                                    );

                                strRel = ExtCore_SqlTable.StringFromAnd(
                                    context,
                                    strRel,
                                    empty
                                    );
                                }

                            if(strValue != null)
                                {
                                // Prefix match: a value "ab" becomes LIKE with the literal built
                                // from "ab%".
                                String empty = GroupColumnName_Text + " LIKE " 
                                                + ExtCore_String.GetLiteral(context,
                                                        strValue + "%")
                                                        ;

                                strRel = ExtCore_SqlTable.StringFromAnd(
                                    context,
                                    strRel,
                                    empty
                                    );
                                }

                            // Each detailed leaf is its own OR branch, so one leaf's date and text
                            // limits never apply to another leaf's group.
                            strRel2 = ExtCore_SqlTable.StringFromOr(context,
                                strRel2,
                                strRel);
                            }
                        }
                    }
                }

            return strRel1;
            }

        /// <summary>
        /// Switching to all changes no controls; GetSql_All reads neither count box.
        /// </summary>
        public void OnClickAll(Object sender,EventArgs eventargs)
            {
            }

        /// <summary>
        /// Only one number applies in this mode, so ctlTo is reset and greyed out with its label.
        /// </summary>
        public void OnClickAtLeast(Object sender,EventArgs eventargs)
            {
            ctlIn.Enabled = true;

            ctlTo.Data = 0;

            ctlTo.Enabled = false;
            LabelTo.Enabled = false;
            }

        /// <summary>
        /// Same control handling as at-least mode: ctlTo reset to 0 and greyed out.
        /// </summary>
        public void OnClickPrecisely(Object sender,EventArgs eventargs)
            {
            ctlIn.Enabled = true;

            ctlTo.Data = 0;

            ctlTo.Enabled = false;
            LabelTo.Enabled = false;
            }

        /// <summary>
        /// Raises To to In so the range is not inverted; In 3 and To 0 become In 3 and To 3.
        /// </summary>
        public void OnClickRange(Object sender,EventArgs eventargs)
            {
            ctlIn.Enabled = true;

            if(ctlTo.Value < ctlIn.Value)
                ctlTo.Value = ctlIn.Value;

            ctlTo.Enabled = true;
            LabelTo.Enabled = true;
            }

        public override void OnFormClosing_Cleanup()
            {
            }

        /// <summary>
        /// Called by the grid when its checked count changes. Recounts checked nodes from the tree
        /// and sets both boxes' maximum to that count. When the count reaches 0 the controls are
        /// disabled once and the maximum is 0; when it rises from 0, ctlIn (and ctlTo in range
        /// mode) is seeded with 1 and the controls are enabled once. Going from 0 to 2 checked
        /// gives maximum 2, In 1, enabled.
        /// </summary>
        public void OnIncludeCountChanged()
            {
            Int32 Int32CheckCount;

            Int32CheckCount = Treegridview.GetCheckCount(Treegridview.Nodes,0);

            if(Int32CheckCount == 0)
                {
                if(EnabledStatus)
                    {
                    Disable();

                    EnabledStatus = false;
                    }

                ctlIn.Maximum = 0;
                ctlTo.Maximum = 0;
                }
            else
                {
                // The maximum is raised before Value is set to 1, because it was 0 while nothing
                // was checked.
                ctlIn.Maximum = Int32CheckCount;
                ctlTo.Maximum = Int32CheckCount;

                if(!EnabledStatus)
                    {
                    ctlIn.Value = 1;

                    if(ctlRange.Checked)
                        {
                        ctlTo.Value = 1;
                        }

                    Enable();

                    EnabledStatus = true;
                    }
                }

            // The label is refreshed in every case.
            SetOfLabel();
            }

        /// <summary>
        /// Keeps To at or above In in range mode; In 4 with To 2 moves To to 4. An empty To text is
        /// reset to "0".
        /// </summary>
        public void OnValueChanged_In(Object sender,EventArgs eventargs)
            {
            if(ctlTo.Text == "")
                ctlTo.Text = "0";

            if(ctlRange.Checked)
                if(ctlTo.Value < ctlIn.Value)
                    ctlTo.Value = ctlIn.Value;
            }

        /// <summary>
        /// Mirror of OnValueChanged_In: lowering To under In pulls In down, so To 2 with In 4 moves
        /// In to 2.
        /// </summary>
        public void OnValueChanged_To(Object sender,EventArgs eventargs)
            {
            if(ctlTo.Text == "")
                ctlTo.Text = "0";

            if(ctlRange.Checked)
                if(ctlIn.Value > ctlTo.Value)
                    ctlIn.Value = ctlTo.Value;
            }
            
        /// <summary>
        /// Builds the UI in two layout columns: mode buttons and count boxes on the left, the
        /// attribute grid on the right. The count boxes start read-only with minimum and maximum 0
        /// and only gain a range through OnIncludeCountChanged. After the grid exists it selects
        /// at-least mode and either clears or disables before Prepare_Epilog.
        /// </summary>
        public override void Prepare()
            {
            _ = globalDesk.MdiPanel;
            
            Int32 Int32MdiClient_Width;
            
            ExtDesk_Layout layout;

            layout = Prepare_Prolog(GroupDescription,Icon);

            layout.OpenColumn();
            {
            ctlPrecisely = layout.CreateRadioButton
                    (
                    "In precisely",
                    75,
                    16,
                    false,
                    true
                    );

            ctlPrecisely.RegisterClick(new EventHandler(OnClickPrecisely));

            ctlAtLeast = layout.CreateRadioButton
                    (
                    "In at least",
                    75,
                    16,
                    false,
                    true
                    );

            ctlAtLeast.RegisterClick(new EventHandler(OnClickAtLeast));

            ctlRange= layout.CreateRadioButton
                    (
                    "In range",
                    75,
                    16,
                    false,
                    true
                    );

            ctlRange.RegisterClick(new EventHandler(OnClickRange));
            
            ctlAll = layout.CreateRadioButton
                    (
                    "In all",
                    75,
                    16,
                    false,
                    true
                    );
                    
            ctlAll.RegisterClick(new EventHandler(OnClickAll));

            layout.y += 5;

            ctlIn = layout.CreateNumericUpDown
                    (
                    null,
                    45,
                    false
                    );
            
            // Read-only boxes are changed through their spin buttons, which Minimum and Maximum
            // bound.
            ctlIn.ReadOnly = true;

            ctlIn.Minimum = 0;
            ctlIn.Maximum = 0;

            ctlIn.RegisterValueChanged(new EventHandler(OnValueChanged_In));

            LabelTo = layout.CreateLabel
                    (
                    "to",
                    14,
                    false
                    );

            ctlTo = layout.CreateNumericUpDown
                    (
                    null,
                    45,
                    true
                    );
                    
            ctlTo.ReadOnly = true;

            ctlTo.Minimum = 0;
            ctlTo.Maximum = 0;

            ctlTo.RegisterValueChanged(new EventHandler(OnValueChanged_To));
            
            LabelOf = layout.CreateLabel
                    (
                    "",
                    104,
                    true
                    );

            // Treegridview is still null here, so this call leaves the label empty.
            SetOfLabel();
            }
            
            layout.CloseColumn();

            layout.OpenColumn();
            {
            ctlAttributeSearch = GetAttributeSearch();

            Int32MdiClient_Width = globalDesk.MdiClient.Width; 

            // Grid width is the MDI client width minus the layout's x position and 40, clamped to
            // 590..900; a 1200 client width with x at 200 gives 960, clamped to 900.
            Int32MdiClient_Width = Int32MdiClient_Width - layout.x - 40;

            Int32MdiClient_Width = ExtCore_Int32.GetWithinRange(context,
                Int32MdiClient_Width,
                590,900);

            ctlAttributeSearch.Width = Int32MdiClient_Width;
            ctlAttributeSearch.Height = 130;

            ctlAttributeSearch.SpecifyAttributeTable(sqltableAttr);

            if(sqltableAttrProfile != null)
                ctlAttributeSearch.SpecifyAttributeProfileTable(sqltableAttrProfile);

            ctlAttributeSearch.SpecifyAttributeAssignmentTable(sqltableAttrAssignment);

            if(AllowCustomization_Attributes)
                ctlAttributeSearch.RegisterMoveAttribute(EventHandler_MoveAttribute);

            if(AllowMassUpdate)
                ctlAttributeSearch.RegisterMerge(
                    new ExtDesk_Delegate_AttributeMerge(ctlAttributeSearch.OnMerge));

            ctlAttributeSearch.ColumnWidth_Value = 220;
            ctlAttributeSearch.Heading_Tree = "Attribute";
            ctlAttributeSearch.Heading_Include = "Yes";
            ctlAttributeSearch.Heading_Value = "Note";

            ctlAttributeSearch.AllowAttributeUpdates = AllowCustomization_Attributes;

            ctlAttributeSearch.NotID = 5;

            ctlAttributeSearch.UseCondensedFormat = true;

            ctlAttributeSearch.ColumnWidth_Tree =380;

            ctlAttributeSearch.OwnerTitle = OwnerTitle;

            ctlAttributeSearch.Prepare();

            layout.PlaceControl(ctlAttributeSearch);

            // Everything from here on, including Clear and OnIncludeCountChanged, depends on this
            // reference.
            Treegridview = ctlAttributeSearch.treegridview;
            }

            layout.CloseColumn();

            // A single root is expanded so its children show at once.
            if(Treegridview.Nodes.Count == 1)
                ((ExtDesk_TreeGridNode)Treegridview.Nodes[0]).Expand();

            ctlAttributeSearch.RegisterIncludeCountChanged(new ExtCore_Delegate_NoParms(OnIncludeCountChanged));

            // Enable, reached later through OnIncludeCountChanged, throws unless a mode is
            // checked.
            ctlAtLeast.Checked = true;

            Treegridview.VerifyChildNodeCheckedCount();

            // Without NotOption nothing is checked yet, so the controls start disabled, matching
            // EnabledStatus being false.
            if(NotOption)
                {
                Clear();
                }
            else
                {
                Disable();
                }

            Treegridview.VerifyChildNodeCheckedCount();

            Prepare_Epilog();

            Treegridview.VerifyChildNodeCheckedCount();
            }

        /// <summary>
        /// Finishes the grid after layout, then anchors it to all sides so it resizes with the
        /// panel.
        /// </summary>
        public override void Prepare_After()
            {
            ctlAttributeSearch.PrepareAfter();

            ctlAttributeSearch.AnchorAllSides();
            }

        public override void Refresh()
            {
            }

        /// <summary>
        /// Shows "  of N selected" with N the grid's checked count, so 3 gives "  of 3 selected";
        /// it does nothing until Prepare sets Treegridview.
        /// </summary>
        public void SetOfLabel()
            {
            if(Treegridview != null)
                LabelOf.Text ="  of "
                    + ctlAttributeSearch.CheckCount.ToString()
                    + " selected";
            }
        }
    }
