/*
 * Three print-option panels let the user pick items from checked lists. Two panels list voter
 * elections, newest first, and allow up to six to be ticked; one panel lists voter attributes and
 * allows up to five. Each panel builds its controls in PrepareControls. A check handler keeps a
 * "selected" count label current and unticks any item that pushes the count past the limit. On
 * ActionProcess the election panels store only the "New Page on Street Change" flag. The attribute
 * panel stores each attribute's ticked state in the registry, then fills five name fields by
 * walking the list with a cursor shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using ExtDeskNet;
using ExtCore;

using TrlCore;
using System.Data;

namespace TrlDeskNet
{
    //New Main Menu Print Walk List Page Election & Check For Button 
    public class TrlDesk_Compact_PrintSelectGroups : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Loaded from the user registry in PrepareControls, with true as the default, then
        /// checkpointed so ActionProcess can tell whether the user changed it.
        /// </summary>
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        /// <summary>
        /// Each item shows an ElectionName and carries that row's VoterElectionId as its data;
        /// every item starts unchecked.
        /// </summary>
        public ExtDesk_CheckedListBox ctlElectionListBox;
        /// <summary>
        /// Label showing the running count of ticked elections, rewritten by OnElectionChecked.
        /// </summary>
        private ExtDesk_Label ctlStatues;
        /// <summary>
        /// Only ElectionName and VoterElectionId are selected from this table, ordered by
        /// ElectionDate.
        /// </summary>
        private TrlCore_SqlTable_VoterElection sqlvtrelections;

        public TrlDesk_Compact_PrintSelectGroups(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            sqlvtrelections = new TrlCore_SqlTable_VoterElection(context);
            WindowId = 51818;
            WindowPreferenceVersion = 1;
        }   //END: TrlDesk_Compact_PrintSelectGroups

        //--------------------------------------------Main Processor-----------------------------------------------
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            //Saves settings for New Page on Street Change
            if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, (int)TrlCore_Enum_Key.Print_VoterList_NewPageOnStreetChange, ctlNewPageOnStreetChange.Checked);
            // No check on the number of elections is made here, and VerifyParameters is empty; the
            // six-item limit is enforced only as items are ticked.
            return DialogResult.OK;
        }

        /// <summary>
        /// The handler is registered as an "after" handler, and the code treats the count as
        /// already including the item just ticked, because it subtracts one after undoing that
        /// tick.
        /// </summary>
        public void OnElectionChecked(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            // Get the total number of checked items
            int checkedItems = ctlElectionListBox.GetCheckedItemCount();

            // Assuming you have a way to identify the item being checked
            ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlElectionListBox.Items[itemcheckeventargs.Index];

            // Example: with six ticked, ticking a seventh gives a count of 7, which is over the
            // limit, so the tick is undone and the label shows 6.
            if (checkedItems > 6)
            {
                MessageBox.Show("You can only select up to 6 election's per report.");
                // Both the event's NewValue and the wrapper item's Checked flag are cleared, so
                // the list box and its item objects agree that the item is unticked.
                itemcheckeventargs.NewValue = System.Windows.Forms.CheckState.Unchecked;
                item.Checked = false;
                checkedItems--;
            }
            // Runs on every check change, including unticks, so the label follows the list both up
            // and down.
            ctlStatues.Text = checkedItems.ToString() + " Election's selected.";
        }   //END: OnElectionChecked

        //--------------------------------------------Control-----------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //Layout our columns on the left side.
            layout.OpenColumn();

            // The group panel is sized from the panel's own Width less 25, with a height of 260;
            // the list inside is then sized from the group's width.
            ExtDesk_GroupPanel GroupPanelElections = layout.OpenGroupPanel("Elections", ExtDesk_Icon.user_properties24, Width - 25, 260);
            GroupPanelElections.HeaderOnly = true;

            layout.CreateLabel("Please select up to 6 election's for report.", 275, true);
            layout.y += 5;
            // The returned label is kept in ctlStatues so the check handler can rewrite its text
            // later.
            ctlStatues = layout.CreateLabel("0 Election's selected.", 275, true);
            layout.y += 3;
            ctlElectionListBox = layout.CreateCheckedListBox(GroupPanelElections.Width - 20, 240);
            ctlElectionListBox.HorizontalScrollbar = true;
            ctlElectionListBox.AnchorAllSides();
            // Items are added before the check handler is registered below, so filling the list
            // cannot run OnElectionChecked.
            PrepareControls_GetElections();

            ctlElectionListBox.RegisterItemCheckUser_After(OnElectionChecked);
            layout.CloseGroupPanel();
            GroupPanelElections.AnchorAllSides();

            layout.NewLine();
            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 175);
            // If no registry value exists yet, the box starts ticked.
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_VoterList_NewPageOnStreetChange, true);
            // Records the loaded state; ActionProcess compares against it and writes the registry
            // only on a change.
            ctlNewPageOnStreetChange.Checkpoint();

            layout.CloseColumn();

        } // end:prepare Controls

        /// <summary>
        /// Loads the election rows, then adds one unchecked item per row in date-descending order,
        /// so the newest election is first. Only after all rows are added are the items shown and
        /// Initializing cleared.
        /// </summary>
        public void PrepareControls_GetElections()
        {
            sqlvtrelections.SelectColumn(sqlvtrelections.ElectionName);
            sqlvtrelections.SelectColumn(sqlvtrelections.VoterElectionId);
            // The sort text is the ElectionDate column name followed by DESC.
            sqlvtrelections.strOrder = sqlvtrelections.ElectionDate.SqlColName + " DESC ";
            sqlvtrelections.SqlLoad();
            for (int II = 0; II < sqlvtrelections.dtable.Rows.Count; II++)
            {
                // GetData moves the table's column values to row II so the next line reads that
                // row's name and id.
                sqlvtrelections.GetData(II);
                ctlElectionListBox.AddFull(sqlvtrelections.ElectionName.Text, sqlvtrelections.VoterElectionId.Data, false);
            }
            ctlElectionListBox.ShowAll();
            // Cleared only after every row is added, so the list leaves its initializing state
            // with the full item set in place.
            ctlElectionListBox.Initializing = false;

        }   //END: PrepareControls_GetElections

        //---------------------------------------------Verify----------------------------------------------
        public override void VerifyParameters()
        {
        }   //END: VerifyParameters
    } // end: TrlDesk_Compact_PrintSelectGroups

    //New Main Menu Voter History Page Election & Check For Button 
    public class TrlDesk_Compact_PrintVoterHistory : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckedListBox ctlElectionListBox;
        private ExtDesk_Label ctlStatues;
        /// <summary>
        /// Same table usage as the walk-list panel: name and id only, ordered by ElectionDate
        /// descending.
        /// </summary>
        private TrlCore_SqlTable_VoterElection sqlvoterelection;
        public TrlDesk_Compact_PrintVoterHistory(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            sqlvoterelection = new TrlCore_SqlTable_VoterElection(context);
            WindowId = 51819;
            WindowPreferenceVersion = 1;
        }   //END: TrlDesk_Compact_PrintVoterHistory

        //--------------------------------------------Main Processor-----------------------------------------------
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            //Saves settings for New Page on Street Change
            if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, (int)TrlCore_Enum_Key.Print_VoterList_NewPageOnStreetChange, ctlNewPageOnStreetChange.Checked);
            return DialogResult.OK;
        }
        /// <summary>
        /// Same limit logic as the other election panel: the count is read after the change, and a
        /// seventh tick is undone and the count reduced by one before the label is updated.
        /// </summary>
        public void OnElectionChecked(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            // Get the total number of checked items
            int checkedItems = ctlElectionListBox.GetCheckedItemCount();

            // Assuming you have a way to identify the item being checked
            ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlElectionListBox.Items[itemcheckeventargs.Index];

            if (checkedItems > 6)
            {
                MessageBox.Show("You can only select up to 6 election's per report.");
                itemcheckeventargs.NewValue = System.Windows.Forms.CheckState.Unchecked;
                item.Checked = false;
                checkedItems--;
            }
            ctlStatues.Text = checkedItems.ToString() + " Election's selected.";
        }   //END: OnElectionChecked

        //--------------------------------------------Control-----------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Unlike the walk-list panel, this panel sets its own title and a fixed 380 by 350
            // size, and it places the layout at 5,5 itself.
            Text = "Print Report";
            SetSize(380, 350);
            layout.y = 5;
            layout.x = 5;
            ExtDesk_GroupPanel GroupPanelElections = layout.OpenGroupPanel("Elections", ExtDesk_Icon.user_properties24, 360, 310);
            GroupPanelElections.HeaderOnly = true;

            layout.CreateLabel("Please select up to 6 election's for report.", 275, true);
            layout.y += 5;
            ctlStatues = layout.CreateLabel("0 Election's selected.", 275, true);
            layout.y += 3;
            // Fixed 295 by 200 list; it is not anchored, so it keeps that size when the panel is
            // resized.
            ctlElectionListBox = layout.CreateCheckedListBox(295, 200);
            ctlElectionListBox.HorizontalScrollbar = true;
            PrepareControls_GetElections();

            ctlElectionListBox.RegisterItemCheckUser_After(OnElectionChecked);
            layout.NewLine();
            layout.NewLine();
            // Here the checkbox is created inside the group panel, before CloseGroupPanel, rather
            // than below it.
            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 190);
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_VoterList_NewPageOnStreetChange, true);
            ctlNewPageOnStreetChange.Checkpoint();

            layout.CloseGroupPanel();

            // Static-call form of the same AnchorAllSides extension used on the other panel.
            ExtDesk_Control_ExtensionMethods.AnchorAllSides(GroupPanelElections);
        } // end:prepare Controls
        public void PrepareControls_GetElections()
        {
            sqlvoterelection.SelectColumn(sqlvoterelection.ElectionName);
            sqlvoterelection.SelectColumn(sqlvoterelection.VoterElectionId);
            sqlvoterelection.strOrder = sqlvoterelection.ElectionDate.SqlColName + " DESC ";
            sqlvoterelection.SqlLoad();
            for (int II = 0; II < sqlvoterelection.dtable.Rows.Count; II++)
            {
                sqlvoterelection.GetData(II);
                ctlElectionListBox.AddFull(sqlvoterelection.ElectionName.Text, sqlvoterelection.VoterElectionId.Data, false);
            }
            ctlElectionListBox.ShowAll();
            ctlElectionListBox.Initializing = false;

        }   //END: PrepareControls_GetElections

        //---------------------------------------------------------Verify----------------------------------------------------------
        public override void VerifyParameters()
        {

        }   //END: VerifyParameters
    }// end; TrlDesk_Compact_PrintVoterHistory



    #region Attribute5Checked

	public class TrlDesk_Compact_Print_Attribute5Checked : TrlDesk_Panel_Process 
	{                 
		/// <summary>
		/// Holds the current user's saved tick states for attributes; each row's SubKey is an
		/// AttributeId and ItemValue holds its bool as text.
		/// </summary>
		public ExtCore_SqlTable_Registry sqlregistry;

		/// <summary>
		/// Obtained through GetReference on the primary database's attribute table; its rows are
		/// iterated without being loaded here.
		/// </summary>
		public TrlCore_SqlTable_VoterAttribute sqlattributes { get; set; }
		
 		/// <summary>
 		/// Cursor into the checked list's FullList, shared by successive SetStringName calls; it
 		/// starts at 0 and is not reset anywhere in this class.
 		/// </summary>
 		int IntNameIndex = 0;

        /// <summary>
        /// 5*40+60 gives a group-panel height of 260.
        /// </summary>
        int IntPanelHeight = 5*40+60;
        int IntPanelWidth = 450;

        //Return Values
        public ExtCore_ArrayList ArrayListAttributesChecked;
        /// <summary>
        /// StrName1 to StrName5 are filled in order by ActionProcess; any slot without a ticked
        /// attribute gets "No Attribute Selected".
        /// </summary>
        public string StrName1 = "";
        public string StrName2 = "";
        public string StrName3 = "";
        public string StrName4 = "";
        public string StrName5 = "";

        public ExtDesk_CheckedListBox ctlElectionListBox;
        public ExtDesk_CheckedListPanel ctlListPanelGroup;

        private ExtDesk_Label ctlStatues;

		public TrlDesk_Compact_Print_Attribute5Checked(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
		{
			sqlattributes = context.global.sqldatabasePrimary.sqlvoterattribute.GetReference();
            ArrayListAttributesChecked = new ExtCore_ArrayList(context);
			sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);

			WindowId = 51796;
			WindowPreferenceVersion = 1;
		}	//END: TrlDesk_Compact_Print_Attribute5Checked
       
        //--------------------------------------------Main Processor-----------------------------------------------
        public override DialogResult ActionProcess(System.Object sender, System.EventArgs evArgs)
        {
            //Gets each item that has been checked and sets regsitry key
        //--------------------------------------------Save Settings-----------------------------------------------
            ProgressOpen(4);			ProgressMessage("Preparing...");			ProgressStep();

            //Save Attribute Settings
            ctlListPanelGroup.SetUserRegistryBool((int)TrlCore_Enum_Key.Print_WalkList_List_Attributes);

            ProgressStep();
            ProgressStep();

            // Each call returns the Code of the next ticked item after the previous one. Example:
            // with items at positions 1 and 4 ticked, StrName1 and StrName2 get those codes and
            // StrName3 to StrName5 get "No Attribute Selected".
            StrName1 = SetStringName();
            StrName2 = SetStringName();
            StrName3 = SetStringName();
            StrName4 = SetStringName();
            StrName5 = SetStringName();

            ProgressClose();

            return DialogResult.OK;
        }   //END: ActionProcess
        /// <summary>
        /// Same pattern as the election panels with a limit of five: the count is read after the
        /// change, and an over-limit tick is undone and the count reduced by one.
        /// </summary>
        public void OnAttributeChecked(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            // Get the total number of checked items
            int checkedItems = ctlListPanelGroup.GetCheckedItemCount();

            // Assuming you have a way to identify the item being checked
            ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlListPanelGroup.Items[itemcheckeventargs.Index];

            // Example: five ticked plus one more gives 6, which is over the limit, so the new tick
            // is reverted and the label reads 5.
            if (checkedItems > 5)
            {
                MessageBox.Show("You can only select up to 5 Attributes per walk list.");
                itemcheckeventargs.NewValue = System.Windows.Forms.CheckState.Unchecked;
                item.Checked = false;
                checkedItems--;
            }
            ctlStatues.Text = checkedItems.ToString() + " Attributes selected.";

        }   //END: OnAttributeChecked

        //--------------------------------------------Control-----------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Walk List Attribute Options - Pick 5";

            // The count label sits above the tab control; ctlStatues is kept so OnAttributeChecked
            // can rewrite it.
            ctlStatues = layout.CreateLabel("0 Attributes selected.", 275, true);
            ExtDesk_TabControl tabcontrol = new ExtDesk_TabControl(context);
            tabcontrol.AnchorAllSides();
            layout.PlaceControl(tabcontrol);

            PrepareControls_Attribute(tabcontrol);

            // Sizing runs after the attribute tab is built, so it covers the group panel's 450 by
            // 260 size.
            tabcontrol.SizeToContent();
        }   //END: PrepareControls

        //--------------------------------------------PrepareAttributes-----------------------------------------------
        public void PrepareControls_Attribute(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Attributes");
            ExtDesk_Layout layout = tabpage.OpenLayout();

            ExtDesk_GroupPanel GroupPanelAttributes = layout.OpenGroupPanel("Attributes to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);

            sqlregistry.SetOrder(sqlregistry.RegistryId);
            sqlregistry.SqlClear();
            // Clears any earlier rows, then loads this key's saved rows for the logged-on user,
            // ordered by RegistryId.
            sqlregistry.LoadRowsForUserAndKey(null, context.global.LogonUserIdFromVoterTable, (int)TrlCore_Enum_Key.Print_WalkList_List_Attributes);

            layout.OpenColumn();
            ctlListPanelGroup = layout.CreateCheckedListPanel(350, 200, true);
            // The panel sorts the items, so FullList order, which SetStringName walks, need not
            // match the table's row order.
            ctlListPanelGroup.Sorted = true;
            ctlListPanelGroup.RegisterItemCheck_Legacy(OnAttributeChecked);

            for(int II = 0; II < sqlattributes.dtable.Rows.Count; II++)
            {
                sqlattributes.GetData(II);
                // Folder rows are skipped, so only non-folder attributes can be ticked.
                if(sqlattributes.IsFolder.Data == true) continue;
                
                // FindRow leaves drow null when no saved value matches this AttributeId; that
                // attribute is then added unchecked.
                sqlregistry.FindRow(sqlregistry.SubKey, sqlattributes.AttributeId.Data);
                if(sqlregistry.drow == null)
                {
                    string strFullname = sqlattributes.GetFullName();
                    string strParent = sqlattributes.GetParentNameandName();
                    ctlListPanelGroup.AddFull(strFullname, sqlattributes.AttributeId.Data, strParent, false);
                }
                else
                {
                    string strFullname = sqlattributes.GetFullName();
                    string strParent = sqlattributes.GetParentNameandName();
                    // bool.Parse accepts only "True" or "False" text, ignoring case and
                    // surrounding spaces; any other stored text throws a FormatException.
                    ctlListPanelGroup.AddFull(strFullname, sqlattributes.AttributeId.Data, strParent, bool.Parse(sqlregistry.ItemValue.Text));
                }
            }

            ctlListPanelGroup.ShowAll();
            // Checkpoints the loaded tick states after all items are added.
            ctlListPanelGroup.Checkpoint();
            layout.CloseColumn();

            layout.CloseGroupPanel();

            ctlListPanelGroup.PrepareAfter();
        }   //END: PrepareControlsAttribute
        //--------------------------------------------SetStringName-----------------------------------------------
        public string SetStringName()
        {
            // The loop has no initializer, so each call resumes from the shared cursor instead of
            // from the start of the list.
            for (; IntNameIndex < ctlListPanelGroup.checkedlistbox.FullList.Count; IntNameIndex++)
            {
                ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlListPanelGroup.checkedlistbox.FullList[IntNameIndex];
                if (item.Checked)
                {
                    // The cursor is advanced by hand because returning skips the loop's own
                    // increment; without this, the next call would return the same item again.
                    IntNameIndex++;
                    ArrayListAttributesChecked.AddTuple(item.ID, item.Code);
                    return item.Code;
                }
            }
            // Returned once the cursor passes the end of FullList, including on every later call,
            // because the cursor is not reset.
            return "No Attribute Selected";
        }   //END: SetStringName
        //--------------------------------------------Verify-----------------------------------------------
        public override void VerifyParameters()
        {
        }   //END: VerifyParameters

    }   //END: TrlDesk_Compact_Print_Attribute5Checked
    #endregion
} // end:TrlDeskNet
