namespace ExtDeskNet
{
    using System;

    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ExtDesk_TreeGridUnit_Attribute_Format : ExtDesk_TreeGridUnit_Attribute

    {

        public bool UseCondensedFormat { get; set; }
        public int CheckCount
        {
            get {
                return GetCheckCount(treegridview.Nodes,0);
            }
        }

        public ExtDesk_Compact_Format compactformat { get; set; }

        public string Heading_Include { get; set; } = "Setting";
        public string Heading_Tree { get; set; } = "Tree";

        #region Constructors/Destructors

        public ExtDesk_TreeGridUnit_Attribute_Format(ExtCore.ExtCore_Context context) : base(context)
        {
            this.DisableDeleteWhenChecked = true;
            this.ShowToolStrip_Top = false;
            this.ShowToolStrip_Right = false;
            this.ShowCheckedOnlyButton = false;
            this.ShowHiddenButton = false;
            this.ShowHidden = true;

        } // public ExtDesk_TreeGridUnit_Attribute_Format()

        #endregion Constructors/Destructors

        #region Actions

        public override void ActionClearAll()
        {
            this.UnCheckAll();
        } // public override void ActionClearAll() 

        public override void ActionSelectAll()
        {
            ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)this.treegridview.Nodes[0];
            this.CellFormatting = true;
            treegridnode.CheckAllChildren();
            this.CellFormatting = false;

            if (this.IncludeCountChanged != null)
            {
                this.IncludeCountChanged.Invoke();
            }

            return;
        }  // public override void ActionSelectAll() 

        public override void ActionShowHidden()
        {

            int intCount = this.GetCheckCountAllThreeColumns(this.treegridview.Nodes, 0);

            if (intCount != 0)
            {
                ExtCore.ExtCore_Util.DisplayWarning(this.context, "Changing the Show-Hidden state must be performed before any attribute items are checked.  Please clear all items and then retry.");
                return;
            }

            base.ActionShowHidden();
        }   // public override void ActionShowHidden()

        #endregion Actions


        #region Tree

        #region Utility - Build

        public void BuildTree()
        {

            // deregister events to prevent them from firing during the tree build
            this.treegridview.Deregister_CurrentCellDirtyStateChanged(new System.EventHandler(this.OnCellDirty));
            this.treegridview.Deregister_CellValueChanged(new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged));

            ExtDesk_TreeGridNode treegridnode;
            DataView dv;


            dv = this.sqltableAttribute.CreateDataView("", this.sqltableAttribute.descintegerParentKey.GridColName);

            //================================================

            for (int intIndex = 0; intIndex < this.sqltableAttribute.dataview.Count; intIndex++)
            {
                this.sqltableAttribute.GetDataThruView(intIndex);

                // skip if index value is other than root
				if (this.sqltableAttribute.descintegerParentKey.Data != 0)
                {
                    continue;
                }

                // ---create treegrid node for the treegrid view
                treegridnode = this.treegridview.Nodes.Add(this.sqltableAttribute.descstrName.Text, this.sqltableAttribute.descintegerIdentity.Data);

                treegridnode.IsFolder = this.sqltableAttribute.descboolIsFolder.Data;

                treegridnode.Height = this.treegridview.RowTemplate.Height;

                //---set image index
                if (treegridnode.IsFolder)
                {
                    treegridnode.ImageIndex = 0;
                }
                else
                {
                    treegridnode.ImageIndex = 2;
                }

                // ---set default value for include column
                treegridnode.SetValue(this.treegridview.IncludeColumn, false);

                treegridnode.SetValue(this.treegridview.CalendarDateSetColumn, System.DBNull.Value);
                treegridnode.SetValue(this.treegridview.CalendarDateLimitColumn, System.DBNull.Value);

                // ---expand node
                if (!treegridnode.IsRoot && sqltableAttribute.descboolExpanded.Data == true)
                {
                    treegridnode.ImageIndex = 0;
                    treegridnode.Expand();
                }

                // ---recall child node
                if (treegridnode.IsFolder)
                {
                    this.BuildTree_Detail(dv, treegridnode, this.sqltableAttribute.descintegerIdentity.Data);
                }

            } // for each node in attribute table


            treegridnode = null;

            // ---build tree formatting - colors, etc.
            this.BuildTree_Formatting(this.treegridview.Nodes);

            // register events now that tree is built
            this.treegridview.Register_CurrentCellDirtyStateChanged(new System.EventHandler(this.OnCellDirty));
            this.treegridview.Register_CellValueChanged(new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged));

        } // public void BuildTree()


        public void BuildTree_Detail(DataView dataview, ExtDesk_TreeGridNode treegridnodeParent, int intParent)
        {
            int drowData;

            ExtDesk_TreeGridNode treegridnode;

            ExtDesk_TreeGridUnit_DataRowViews_Sort dataRowView_Sort = new ExtDesk_TreeGridUnit_DataRowViews_Sort(context);

            DataRowView[] dataRowViews_Child = dataview.FindRows(intParent);
            dataRowView_Sort.ColumnName = this.sqltableAttribute.descstrName.GridColName;
            Array.Sort(dataRowViews_Child, dataRowView_Sort);

            // for each child node
            foreach (DataRowView dataRowView_Child in dataRowViews_Child)
            {
                // retrieve view values
                this.sqltableAttribute.GetData(dataRowView_Child);

                drowData = this.sqltableAttribute.descintegerIdentity.Data;

                if (this.sqltableAttributeProfile != null && this.ShowHidden == false)
                {
                    this.sqltableAttributeProfile.FindRowUsingViewKeys(drowData);

                    if (this.sqltableAttributeProfile.drow != null && this.sqltableAttributeProfile.descboolHide.Data == true)
                    {
                        continue;
                    }
                }



                //---create treegrid datarow for sql (and treegrid)
                treegridnode = treegridnodeParent.Nodes.Add(this.sqltableAttribute.descstrName.Text, this.sqltableAttribute.descintegerIdentity.Data);

                treegridnode.Height = this.treegridview.RowTemplate.Height;

                treegridnode.IsFolder = this.sqltableAttribute.descboolIsFolder.Data;

                //set image index
                if (treegridnode.IsFolder)
                {
                    treegridnode.ImageIndex = 0;
                }
                else
                {
                    treegridnode.ImageIndex = 2;
                }

                treegridnode.SetValue(this.IncludeColumn, false);
                treegridnode.SetValue(this.IncludeDateColumn, false);
                treegridnode.SetValue(this.IncludeValueColumn, false);

                // ---expand node
                if (!treegridnode.IsRoot && this.sqltableAttribute.descboolExpanded.Data == true)
                {
                    treegridnode.Expand();
                }

                // ---recall child node
                this.BuildTree_Detail(dataview, treegridnode, this.sqltableAttribute.descintegerIdentity.Data);


            } // for each child node


        } // public void BuildTree_Detail()


        #endregion Utility - Build


        #region Utility - Format


        public void BuildTree_Formatting(ExtDesk_TreeGridNodeCollection treegridnodecollection)
        {
            ExtDesk_TreeGridNode treegridnode;
            ExtDesk_DataGridViewCheckBoxCell treegridcell;
            ExtDesk_DataGridViewCheckBoxCell treegridcellNote;
            ExtDesk_DataGridViewCheckBoxCell treegridcellDate;

            for (int intIndex = 0; intIndex < treegridnodecollection.Count; ++intIndex)
            {
                treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[intIndex];
                _ = treegridnode.cells[0];

                treegridcell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeColumn.Index];
                treegridcellDate= (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeDateColumn.Index];
                treegridcellNote= (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeValueColumn.Index];

                // folders cannot be checked
                if (treegridnode.IsFolder == true)
                {
                    treegridcell.ReadOnly = true;
                    treegridcellDate.ReadOnly = true;
                    treegridcellNote.ReadOnly = true;
                }
                else
                {
                    treegridcell.ReadOnly = false;
                    treegridcellDate.ReadOnly = false;
                    treegridcellNote.ReadOnly = false;
                }


                this.BuildTree_Formatting(treegridnode.Nodes);

            }   //  for ( int intIndex = 0; intIndex < treegridnodecollection.Count; ...

        } // public void BuildTree_Formatting()


        public void CheckAllChildren(ExtDesk_TreeGridNode treegridnode)
        {
            this.CellFormatting = true;

            treegridnode.CheckAllChildren();

            this.CellFormatting = false;

            if (this.IncludeCountChanged != null)
            {
                this.IncludeCountChanged.Invoke();
            }

            return;

        }  // public void CheckAllChildren()


        public int GetCheckCount(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intCount)
        {
            return this.treegridview.GetCheckCount(this.treegridview.Nodes, intCount);
        }   // public int GetCheckCount()


        public int GetCheckCountAllThreeColumns(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intCount)
        {
            return this.treegridview.GetCheckCountAllThreeColumns(this.treegridview.Nodes, intCount);
        }   // public int GetCheckCountAllThreeColumns()


        public override System.Drawing.Size GetZoomSize()
        {
            int intHeight = 500;
            int intWidth = 800;


            intWidth = ExtCore.ExtCore_Int32.GetMaximum(this.context, intWidth, this.Width);
            return new Size(intWidth, intHeight);
        }

        public void OnCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs datagridviewcelleventargs)
        {
            if (this.CellFormatting)
            {
                return;
            }



            //REMEMBER: It is absolutely ESSENTIAL that formatting be reset
            //before exiting this routine, whether by exception or by normal exit.
            //If not reset, bad things will happen that are almost impossible to figure out.
            try
            {
                this.CellFormatting = true;

                if (datagridviewcelleventargs.ColumnIndex < 0)
                {
                    return;
                }


                if (datagridviewcelleventargs.RowIndex < 0)
                {
                    return;
                }



                DataGridViewColumn datagridviewcolumn = this.treegridview.Columns[datagridviewcelleventargs.ColumnIndex];
                ExtDesk_DataGridViewCheckBoxCell datagridviewcell;
                ExtDesk_DataGridViewTextBoxCell datagridviewcellHeading;


                // ---get tree node object
                ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)this.treegridview.Rows[datagridviewcelleventargs.RowIndex];
                datagridviewcellHeading = treegridnode.GetTreeCell();
                int idAttribute = (int)treegridnode.Tag;


                //==============================================================

                #region ATTRIBUTE SETTING

                if (datagridviewcolumn == this.IncludeColumn)
                {
                    Console.WriteLine("Ext/TreeGridUnit/Attribute/Format.OnCellValueChanged [014586.112950] Line 38 - include setting column changed");

                    datagridviewcell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeColumn.Index];



                    // ---checking tree node
                    if ((bool)datagridviewcell.Value == true)
                    {
                        bool boolAllowFurtherChecks = this.compactformat.AllowFurtherChecks();

                        if (boolAllowFurtherChecks == false)
                        {
                            datagridviewcell.Value = false;
                            return;
                        }

                        // create attribute setting
                        this.compactformat.OnAfterCheck_Attribute_Extended_Set_Setting(treegridnode, idAttribute);

                        treegridnode.SetFontHighlight();



                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked++;

                            //check for inconsistency
                            if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked().ToString());
                            }



                            //= change from checking a child node to making its parent check
                            if (treegridnode.Parent.NumberChildNodesChecked == 1)
                            {
                                treegridnode.Parent.Check(true);
                            }
                        }

                    }

                    // ---UnChecking tree node
                    else
                    {
                        // Delete included attribute
                        this.compactformat.OnAfterCheck_Attribute_Extended_Clear_Setting(treegridnode, idAttribute);

                        treegridnode.SetFont();

                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked--;

                            if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked().ToString());
                            }



                            //= change from unchecking the last child node to making its parent uncheck
                            if (treegridnode.Parent.NumberChildNodesChecked == 0)
                            {
                                treegridnode.Parent.Uncheck(true);
                            }
                        }
                    }

                }


                #endregion ATTRIBUTE SETTING

                //==============================================================

                #region ATTRIBUTE DATE

                else if (datagridviewcolumn == this.IncludeDateColumn)
                {
                    datagridviewcell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeDateColumn.Index];

                    // ---checking tree node
                    if ((bool)datagridviewcell.Value == true)
                    {
                        bool boolAllowFurtherChecks = this.compactformat.AllowFurtherChecks();

                        if (boolAllowFurtherChecks == false)
                        {
                            datagridviewcell.Value = false;
                            return;
                        }

                        // create attribute date
                        this.compactformat.OnAfterCheck_Attribute_Extended_Set_Date(treegridnode, idAttribute);

                        treegridnode.SetFontHighlight();

                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked_IncludeDate++;

                            //check for inconsistency
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeDate != treegridnode.Parent.CalculateChildNodesChecked_IncludeDate())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked/includedate = " + treegridnode.Parent.NumberChildNodesChecked_IncludeDate.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked/IncludeDate = " + treegridnode.Parent.CalculateChildNodesChecked_IncludeDate().ToString());
                            }



                            //= change from checking a child node to making its parent check
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeDate == 1)
                            {
                                treegridnode.Parent.Check_IncludeDate(true);
                            }
                        }

                    }

                    // ---UnChecking tree node
                    else
                    {
                        // Delete included attribute
                        this.compactformat.OnAfterCheck_Attribute_Extended_Clear_Date(treegridnode, idAttribute);

                        treegridnode.SetFont();

                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked_IncludeDate--;

                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeDate != treegridnode.Parent.CalculateChildNodesChecked_IncludeDate())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked/IncludeDate = " + treegridnode.Parent.NumberChildNodesChecked_IncludeDate.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked/IncludeDate = " + treegridnode.Parent.CalculateChildNodesChecked_IncludeDate().ToString());
                            }



                            //= change from unchecking the last child node to making its parent uncheck
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeDate == 0)
                            {
                                treegridnode.Parent.Uncheck_IncludeDate(true);
                            }
                        }
                    }

                }

                #endregion ATTRIBUTE DATE

                //==============================================================

                #region ATTRIBUTE NOTE

                else if (datagridviewcolumn == this.IncludeValueColumn)
                {
                    datagridviewcell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[this.IncludeValueColumn.Index];

                    // ---checking tree node
                    if ((bool)datagridviewcell.Value == true)
                    {
                        bool boolAllowFurtherChecks = this.compactformat.AllowFurtherChecks();

                        if (boolAllowFurtherChecks == false)
                        {
                            datagridviewcell.Value = false;
                            return;
                        }

                        // create attribute note
                        this.compactformat.OnAfterCheck_Attribute_Extended_Set_Note(treegridnode, idAttribute);

                        treegridnode.SetFontHighlight();



                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked_IncludeValue++;

                            //check for inconsistency
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeValue != treegridnode.Parent.CalculateChildNodesChecked_IncludeValue())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked/includevalue = " + treegridnode.Parent.NumberChildNodesChecked_IncludeValue.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked/IncludeValue = " + treegridnode.Parent.CalculateChildNodesChecked_IncludeValue().ToString());
                            }



                            //= change from checking a child node to making its parent check
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeValue == 1)
                            {
                                treegridnode.Parent.Check_IncludeValue(true);
                            }
                        }

                    }

                    // ---UnChecking tree node
                    else
                    {
                        // Delete included attribute
                        this.compactformat.OnAfterCheck_Attribute_Extended_Clear_Note(treegridnode, idAttribute);

                        treegridnode.SetFont();

                        // update the child nodes checked count
                        if (treegridnode.Parent != null && treegridnode.Parent.IsRoot == false)
                        {
                            treegridnode.Parent.NumberChildNodesChecked_IncludeValue--;

                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeValue != treegridnode.Parent.CalculateChildNodesChecked_IncludeValue())
                            {
                                throw new ExtCore.ExtCore_Exception("- Attribute = " + datagridviewcellHeading.Value?.ToString() + ", treegridnode.Parent.NumberChildNodesChecked/IncludeValue = " + treegridnode.Parent.NumberChildNodesChecked_IncludeValue.ToString() + ", treegridnode.Parent.CalculateChildNodesChecked/Includevalue = " + treegridnode.Parent.CalculateChildNodesChecked_IncludeValue().ToString());
                            }



                            //= change from unchecking the last child node to making its parent uncheck
                            if (treegridnode.Parent.NumberChildNodesChecked_IncludeValue == 0)
                            {
                                treegridnode.Parent.Uncheck_IncludeValue(true);
                            }
                        }
                    }

                }

                #endregion ATTRIBUTE NOTE

                //==============================================================


                if (this.IncludeCountChanged != null)
                {
                    this.IncludeCountChanged.Invoke();
                }

                this.treegridview.Invalidate();

            }
            finally
            {
                this.CellFormatting = false;
            }

            return;

        }   // public void OnCellValueChanged()


        #endregion Utility - Format

        #region Utility - Other

        public void Prepare()
        {
            base.VerifyParameters();

            this.Prepare_TreeGridUnit();

            //---control default column sizes and row heights and grid line colors
            this.treegridview.MultiSelect = false;
            this.treegridview.AllowUserToAddRows = false;
            this.treegridview.AllowUserToDeleteRows = false;
            this.treegridview.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;

            this.treegridview.EditMode = DataGridViewEditMode.EditProgrammatically; 

            // for speed, no need to try to update parent with each change (from checking/unchecking)
            this.treegridview.UpdateParentNodesWhenSettingCheckState = false;

            if (this.UseCondensedFormat == true)
            {
                this.treegridview.RowTemplate.Height = this.treegridview.Font.Height + 6;
            }

            this.treegridview.RowHeadersWidth = 24;

            //==============================================================


            // ---v*v*v call the base class function to set images and cell styles
            this.SetImages();

            // ---choose treegridview tree cell image and individual cell styles
            // this will work only if you set which style/image to use
            this.SetCellStyles();


            // ---initialize columns into the header
            this.SetColumns();


            // ---register events
            this.RegisterEvents();


            // ---build the rest of the tree 
            this.BuildTree();


        } // public void Prepare()



        /// <summary>
        /// Build the rest of the tree - all nodes not including the root node
        /// </summary>
        public override void RebuildTree()
        {
            this.Nodes.Clear();
            this.BuildTree();
        }   // public override void RebuildTree()



        public void SetColumns()
        {
            this.treegridview.CreateColumnTreeGrid(this.Heading_Tree);
            this.IncludeColumn = this.treegridview.CreateCheckBoxColumn(1, null, this.Heading_Include, 50);
            this.IncludeColumn.ReadOnly = false;
            this.IncludeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.IncludeColumn.Frozen = true;

            this.IncludeDateColumn = this.treegridview.CreateCheckBoxColumn(1, null, "Date", 50);
            this.IncludeDateColumn.ReadOnly = false;
            this.IncludeDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.IncludeValueColumn = this.treegridview.CreateCheckBoxColumn(1, null, "Note", 50);
            this.IncludeValueColumn.ReadOnly = false;
            this.IncludeValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            return;
        }


        public void UnCheckAll()
        {

            this.CellFormatting = true;

            this.treegridview.UnCheckAll();
            this.treegridview.UnCheckAll_IncludeDate();
            this.treegridview.UnCheckAll_IncludeNote();

            this.CellFormatting = false;

            if (this.IncludeCountChanged != null)
            {
                this.IncludeCountChanged.Invoke();
            }

            return;

        }  // public void UnCheckAll()


        public override void VerifyParameters()
        {
            Console.WriteLine("Ext/TreeGridUnit/Attribute/Format.VerifyParameters [014586.112956] Line 4");

            if (this.sqltableAttribute == null)
            {
                throw new ExtCore.ExtCore_Exception_ParameterMissing(null, "sqltableattribute", "VerifyParameters", 548);
            }
        }   // public override void VerifyParameters()


        #endregion Utility - Other



        #endregion Tree

    } // public class ExtDesk_TreeGridUnit_Attribute_Format : ExtDesk_TreeGridUnit_Attribute  
}
