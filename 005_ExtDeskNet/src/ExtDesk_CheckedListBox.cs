/*
 * Keeps every entry in a master list, FullList, and shows in the control's Items only a chosen
 * subset of those same item objects. Each ExtDesk_ListBoxItem carries its own Checked flag.
 * Methods that change checks update that flag and, when the item is currently shown, mirror it
 * into the control with SetItemChecked. ShowAll and ShowSelected rebuild Items from FullList. The
 * expected order is: construct, call Prepare to hook the ItemCheck chain, fill FullList with
 * AddFull or LoadSqlTable, then call PrepareAfter, which shows the items and ends the Initializing
 * period during which user check events are ignored. Checked IDs can be turned into an SQL IN
 * fragment by GetSql, and check states can be saved and restored through two independent
 * checkpoint slots.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_CheckedListBox : CheckedListBox
    {
        #region Indicate the stage in processing
        /// <summary>
        /// The six constants are distinct integers compared only for equality. The first three are
        /// values for Mode. The last three are values for Stage, which Prepare moves from Preset to
        /// Prepared and PrepareAfter moves on to PreparedAll.
        /// </summary>
        private const int KIntModeAll = 43867;
        private const int KIntModeAllFiltered = 43868;
        private const int KIntModeSelected = 43869;
        private const int KIntStagePreset = 43870;
        private const int KIntStagePrepared = 43871;
        private const int KIntStagePreparedAll = 43872;
        /// <summary>
        /// Starts true, so WrapOnItemCheck ignores every ItemCheck event until PrepareAfter sets it
        /// false. Checks applied while loading therefore do not mark the control Updated and do not
        /// reach the registered handlers.
        /// </summary>
        public bool Initializing
        {
            get;
            set;
        } = true;

        // --- props
        public int Mode
        {
            // Mode starts as KIntModeAll, which PrepareAfter tests to decide whether to show all
            // items. ShowAll then switches it to KIntModeAllFiltered and ShowSelected to
            // KIntModeSelected, and RefreshFromListBoxItemList reads it to choose which of the two
            // to rerun.
            get;
            set;
        } = KIntModeAll;

        /// <summary>
        /// Guards the call order: Prepare throws unless Stage is still Preset, and PrepareAfter
        /// throws if Prepare has not run or if PrepareAfter has already completed.
        /// </summary>
        public int Stage
        {
            get;
            set;
        } = KIntStagePreset;
        #endregion

        #region Cosntructor
        /// <summary>
        /// The context is stored first because the extension object, the hover label, the floating
        /// form and the empty FullList are all built with it. The extension goes into base.Tag,
        /// which is why the class hides Tag with its own property.
        /// </summary>
        public ExtDesk_CheckedListBox(ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this); // holds general ExtDesk properties for this object

            // --- misc stuff
            ctlLabel = new ExtDesk_Label(context);
            formFloat = new ExtDesk_FormFloat(context);
            FullList = new ExtCore_ArrayList(context);

            // Hover events go to OnMouseHover, which only acts in developer mode.
            ExtDesk_Control_ExtensionMethods.RegisterMouseHover(this, OnMouseHover);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Casts base.Tag back to the extension created in the constructor. Only the Tag declared
        /// in this class is redirected; assigning Tag through a Control or CheckedListBox reference
        /// writes base.Tag directly and replaces the extension.
        /// </summary>
        public ExtDesk_Control_Extension Extension
        {
            get
            {
                return (ExtDesk_Control_Extension)base.Tag;
            }
        }

        /// <summary>
        /// Hides Control.Tag, so callers that use this type store their own value inside the
        /// extension object instead of overwriting it.
        /// </summary>
        public new object Tag
        {
            get
            {
                return Extension.Tag;
            }

            set
            {
                Extension.Tag = value;
            }
        }

        /// <summary>
        /// Counts only items currently in Items, using each item's own Checked flag rather than the
        /// control's check state; filtered or hidden entries in FullList are not included.
        /// </summary>
        public int CheckedItemCount
        {
            get
            {
                return GetCheckedItemCount();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds to the visible Items only. The item never enters FullList, so the next ShowAll or
        /// ShowSelected, which rebuild Items from FullList, drop it.
        /// </summary>
        public void Add(string strText, int intId)
        {
            var item = new ExtDesk_ListBoxItem(context, strText, intId);

            Items.Add(item);
        }

        /// <summary>
        /// With Sorted set, the new entry's position is unknown after Items.Add, so it is looked up
        /// again by ID. FindIndex_Id returns the first visible item with that ID, so with duplicate
        /// IDs the check lands on the earlier entry. Unsorted, the new item is always last.
        /// </summary>
        public void Add(string strText, int intId, bool flgChecked)
        {
            int index;
            var item = new ExtDesk_ListBoxItem(context, strText, intId);

            Items.Add(item);

            if (Sorted)
            {
                if (flgChecked)
                {
                    index = FindIndex_Id(intId);
                    SetItemChecked(index, flgChecked);
                }
            }
            else
            {
                if (flgChecked)
                {
                    SetItemChecked(Items.Count - 1, flgChecked);
                }
            }

            // Set after the UI step, so the item's flag equals flgChecked whether or not an
            // ItemCheck handler ran or the item was added unchecked.
            item.Checked = flgChecked;
        }

        /// <summary>
        /// Shows an existing item and copies its Checked flag into the control; unchecked items
        /// need no call because a newly added entry starts unchecked. ShowAll and ShowSelected use
        /// this overload, so Items holds the very objects kept in FullList.
        /// </summary>
        public void Add(ExtDesk_ListBoxItem listboxitem)
        {
            Items.Add(listboxitem);

            if (Sorted)
            {
                if (listboxitem.Checked)
                {
                    int index = FindIndex_Id(listboxitem.ID);
                    SetItemChecked(index, true);
                }
            }
            else
            {
                if (listboxitem.Checked)
                {
                    SetItemChecked(Items.Count - 1, true);
                }
            }
        }

        /// <summary>
        /// The AddFull overloads put a new item only in FullList and never touch Items, so nothing
        /// appears on screen until ShowAll or ShowSelected runs. Each returns the new item so the
        /// caller can set further properties.
        /// </summary>
        public ExtDesk_ListBoxItem AddFull(string strText, int intId, bool flgChecked)
        {
            var item = new ExtDesk_ListBoxItem(context, strText, intId);

            item.Checked = flgChecked;

            FullList.Add(item);

            return item;
        }

        public ExtDesk_ListBoxItem AddFull(string strText, ExtCore_DescBool descbool, bool flgChecked)
        {
            // The item's ID is taken from descbool.ColumnId, and the descriptor itself is handed
            // to the item.
            var item = new ExtDesk_ListBoxItem(context, strText, descbool.ColumnId, descbool);

            item.Checked = flgChecked;

            FullList.Add(item);

            return item;
        }

        public ExtDesk_ListBoxItem AddFull(string strText, int intId, Object objWork, bool flgChecked)
        {
            var item = new ExtDesk_ListBoxItem(context, strText, intId, objWork);

            item.Checked = flgChecked;

            FullList.Add(item);

            return item;
        }

        public ExtDesk_ListBoxItem AddFull(string strText, int intId, string strCode, bool flgChecked)
        {
            var item = new ExtDesk_ListBoxItem(context, strText, intId, strCode);

            item.Checked = flgChecked;


            FullList.Add(item);

            return item;
        }

        public ExtDesk_ListBoxItem AddFull(string strText, int intId, string strCode, object objTag, bool flgChecked)
        {
            var item = new ExtDesk_ListBoxItem(context, strText, intId, strCode, objTag);

            item.Checked = flgChecked;

            FullList.Add(item);

            return item;
        }

        public ExtDesk_ListBoxItem AddFull(ExtDesk_ListBoxItem listboxitem)
        {
            // Appends the caller's item unchanged, keeping its existing Checked and FilterOut
            // state; the refresh methods rely on this.
            FullList.Add(listboxitem);

            return listboxitem;
        }

        /// <summary>
        /// Keeps FullList ordered by Text using string.Compare, which is culture-sensitive. The
        /// loop stops at the first item whose text sorts after strText and inserts there, so equal
        /// texts go after the existing ones. With texts Apple and Cherry, Banana stops at index 1
        /// and lands between them. If nothing sorts after it, insertIndex ends at FullList.Count
        /// and the item is appended. The result is ordered only if FullList already was.
        /// </summary>
        public ExtDesk_ListBoxItem AddFullInSequence(string strText, int intId, bool flgChecked)
        {
            int insertIndex = 0;
            for (insertIndex = 0; insertIndex < FullList.Count; insertIndex++)
            {
                var work = (ExtDesk_ListBoxItem)FullList[insertIndex];
                if (string.Compare(work.Text, strText) > 0)
                {
                    break;
                }
            }

            var item = new ExtDesk_ListBoxItem(context, strText, intId);

            item.Checked = flgChecked;

            FullList.Insert(insertIndex, item);

            return item;
        }

        /// <summary>
        /// Uses the same insertion rule, but an item with equal text and the same ID met before the
        /// insertion point is returned as it is, so a repeated call adds no duplicate. In that case
        /// objWork and flgChecked are ignored. An equal text with a different ID is inserted after
        /// it.
        /// </summary>
        public ExtDesk_ListBoxItem AddFullInSequence(string strText, int intId, Object objWork, bool flgChecked)
        {
            int insertIndex = 0;
            for (insertIndex = 0; insertIndex < FullList.Count; insertIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[insertIndex];
                int result = string.Compare(item.Text, strText);
                if (result == 0)
                {
                    if (item.ID == intId)
                    {
                        return item; // already here
                    }
                }
                if (result > 0)
                {
                    break;
                }
            }

            var listboxitem = new ExtDesk_ListBoxItem(context, strText, intId, objWork);

            listboxitem.Checked = flgChecked;

            FullList.Insert(insertIndex, listboxitem);

            return listboxitem;
        }

        /// <summary>
        /// Checks every FullList item that allows select-all, is not filtered out and is still
        /// unchecked. Items not shown get only the flag; shown ones are also checked in the
        /// control.
        /// </summary>
        public void CheckAll()
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.IncludeWhenSelectingAll && !item.FilterOut && !item.Checked)
                {
                    item.Checked = true;

                    int intUiIndex = FindIndex_Id(item.ID);
                    if (intUiIndex != -1)
                    {
                        SetItemChecked(intUiIndex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown ID. Otherwise it sets the flag in FullList and, if the item
        /// is shown, in the control, and returns the item whether or not it was already checked.
        /// </summary>
        public ExtDesk_ListBoxItem CheckId(int intId)
        {
            var item = FindItem(intId);
            if (item == null)
            {
                return null;
            }

            if (!item.Checked)
            {
                item.Checked = true;

                int intIndex = FindIndex_Id(item.ID);
                if (intIndex != -1)
                {
                    SetItemChecked(intIndex, true);
                }
            }

            return item;
        }

        /// <summary>
        /// Each entry must be a boxed int, since it is unboxed with a cast; IDs that are not found
        /// are skipped by CheckId returning null.
        /// </summary>
        public void CheckIds(ExtCore_ArrayList arraylistIds)
        {
            for (int intIndex = 0; intIndex < arraylistIds.Count; intIndex++)
            {
                int intId = (int)arraylistIds[intIndex];
                CheckId(intId);
            }
        }

        /// <summary>
        /// Copies every item's current Checked flag into the primary save slot, which Restore reads
        /// back.
        /// </summary>
        public void Checkpoint()
        {
            for (int index = 0; index < FullList.Count; index++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[index];
                item.Checkpoint_Checked = item.Checked;
            }
        }

        /// <summary>
        /// Fills the secondary slot, which is read by RestoreSecondary. The two slots are
        /// independent, so one can hold a saved state while the other is overwritten.
        /// </summary>
        public void CheckpointSecondary()
        {
            for (int index = 0; index < FullList.Count; index++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[index];
                item.CheckpointSecondary_Checked = item.Checked;
            }
        }

        /// <summary>
        /// Empties only the visible Items. FullList and every item's flags are kept, so ShowAll or
        /// ShowSelected can rebuild the view.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            return;
        }

        /// <summary>
        /// Makes every item eligible for ShowAll and CheckAll again and zeroes the counter; the
        /// view is not rebuilt here.
        /// </summary>
        public void ClearFilterOutFlags()
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                item.FilterOut = false;
            }

            FilterOutItemCount = 0;
        }

        /// <summary>
        /// Removes everything from both lists and resets InitialCheckedCount; FilterOutItemCount is
        /// left as it was.
        /// </summary>
        public void ClearFull()
        {
            Clear();

            FullList.Clear();
            InitialCheckedCount = 0;
        }

        /// <summary>
        /// Copies check states position by position, so both boxes must hold their items in the
        /// same order, not just the same count. Only the count is verified, and a mismatch throws
        /// before anything changes. Items shown in this control are also updated in the UI.
        /// </summary>
        public void CopyAll(ExtDesk_CheckedListBox checkedlistboxSource)
        {
            if (checkedlistboxSource.FullList.Count != FullList.Count)
            {
                throw new ExtCore_Exception("CheckedListBox's of unequal item count");
            }

            for (int index = 0; index < FullList.Count; index++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[index];
                var sourceitem = (ExtDesk_ListBoxItem)checkedlistboxSource.FullList[index];
                if (item.Checked != sourceitem.Checked)
                {
                    item.Checked = sourceitem.Checked;
                    int intUiIndex = FindIndex_Id(item.ID);
                    if (intUiIndex != -1)
                    {
                        SetItemChecked(intUiIndex, sourceitem.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// For each visible item, writes its text, whether its own flag is set and whether the
        /// control shows it checked, which makes any disagreement between the two visible.
        /// </summary>
        public void Debug()
        {
            for (int intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                ExtDesk_ListBoxItem listboxitem = GetItem(intIndex);

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - listboxitem.text = " + listboxitem.Text);
                if (listboxitem.Checked == true)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - listboxitem.checked=true");
                }
                if (GetItemChecked(intIndex) == true)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - base.getitemchecked()=true");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Returning early when already disposed keeps the extension from being deregistered
            // twice.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                Extension.Deregister();

                // --- unwind event handlers
                if (HandlerActive_ItemCheck)
                {
                    EventHandler_ItemCheck = null;
                    ItemCheck -= WrapOnItemCheck;
                    HandlerActive_ItemCheck = false;
                }

                if (HandlerActive_SelectedIndexChanged)
                {
                    EventHandler_SelectedIndexChanged = null;
                    SelectedIndexChanged -= WrapOnSelectedIndexChanged;
                    HandlerActive_SelectedIndexChanged = false;
                }
            }

            // call base class
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the index in the visible Items of the first item with this ID, or -1 when the
        /// item is not currently shown. With Sorted set, this index can differ from the item's
        /// FullList position.
        /// </summary>
        public int FindIndex_Id(int intId)
        {
            // store off correspondence between items[index] and .Id (helps deal with SORT=true)
            for (int intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                if (GetItem(intIndex).ID == intId)
                {
                    return intIndex;
                }
            }

            return -1;
        }

        /// <summary>
        /// Searches FullList, so hidden and filtered items are found too. Returns the first match,
        /// or null.
        /// </summary>
        public ExtDesk_ListBoxItem FindItem(int intId)
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.ID == intId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// intIndex reports the position in FullList, or -1 together with a null result.
        /// </summary>
        public ExtDesk_ListBoxItem FindItemByTag(object objTag, out int intIndex)
        {
            intIndex = 0;
            for (; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.Tag == objTag)
                {
                    return item;
                }
            }

            intIndex = -1;
            return null;
        }

        /// <summary>
        /// Counts visible items by their own flag; an empty view gives 0.
        /// </summary>
        public int GetCheckedItemCount()
        {
            int intIndex;
            int intCount = 0;

            for (intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                if (GetItem(intIndex).Checked)
                {
                    intCount++;
                }
            }

            return intCount;
        }

        /// <summary>
        /// Collects IDs as boxed ints, in display order, from shown items only, so the result can
        /// be passed straight to CheckIds. The list is empty when nothing shown is checked.
        /// </summary>
        public ExtCore_ArrayList GetCheckedItemIds()
        {
            int intIndex;
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            ExtDesk_ListBoxItem listboxitem;

            for (intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                listboxitem = GetItem(intIndex);
                if (listboxitem.Checked)
                {
                    arraylist.Add(listboxitem.ID);
                }
            }



            return arraylist;
        }

        /// <summary>
        /// Returns the item objects themselves, the same instances held in FullList, for shown and
        /// checked entries.
        /// </summary>
        public ExtCore_ArrayList GetCheckedItems()
        {
            int intIndex;
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            ExtDesk_ListBoxItem listboxitem;

            for (intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                listboxitem = GetItem(intIndex);
                if (listboxitem.Checked)
                {
                    arraylist.Add(listboxitem);
                }
            }

            return arraylist;
        }

        /// <summary>
        /// Finds the first checked item in display order, or null when none is checked or the view
        /// is empty.
        /// </summary>
        public ExtDesk_ListBoxItem GetFirstItemChecked()
        {
            int intIndex;

            for (intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                var listboxitem = GetItem(intIndex);
                if (listboxitem.Checked)
                {
                    return listboxitem;
                }
            }

            return null;
        }

        /// <summary>
        /// Requires a selection: with SelectedIndex at -1, Items[-1] throws.
        /// </summary>
        public int GetId()
        {
            var item = GetItem(SelectedIndex);
            return item.ID;
        }

        /// <summary>
        /// Unlike FindItem, an unknown ID is treated as an error and throws ExtCore_Exception
        /// instead of returning false.
        /// </summary>
        public bool GetIDChecked(int intId)
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.ID == intId)
                {
                    return item.Checked;
                }
            }

            throw new ExtCore_Exception();
        }

        /// <summary>
        /// Every entry in Items is assumed to be an ExtDesk_ListBoxItem; any other object in Items
        /// makes this cast throw.
        /// </summary>
        public ExtDesk_ListBoxItem GetItem(int intIndex)
        {
            return (ExtDesk_ListBoxItem)Items[intIndex];
        }

        /// <summary>
        /// Reads the item's own flag at a visible index, not the control's check state.
        /// </summary>
        public bool GetItemCheckedxxx(int intIndex)
        {
            var item = GetItem(intIndex);
            return item.Checked;
        }

        /// <summary>
        /// Counts every FullList item that allows select-all and is unchecked. Filtered-out items
        /// are included in this count, although CheckAll skips them.
        /// </summary>
        public int GetPendingCheckAllCount()
        {
            ExtDesk_ListBoxItem listboxitem;
            int intCount;
            int intIndex;

            // count the number of unchecked items that will be checked if "CHECK ALL" was to be applied
            intCount = 0;

            for (intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                listboxitem = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (listboxitem.IncludeWhenSelectingAll)
                {
                    if (listboxitem.Checked == false)
                    {
                        intCount++;
                    }
                }
            }

            return intCount;
        }

        /// <summary>
        /// Builds a WHERE fragment from the checked IDs in FullList. An empty string means no
        /// restriction: it is returned when every item is checked and, with GetSqlAlternateLogic
        /// set, when nothing visible is checked. Without that setting, nothing checked gives
        /// "(0=1)", which matches no row.
        /// </summary>
        public string GetSql(string strColumn)
        {
            string strSql;
            string strValue;
            ExtDesk_ListBoxItem listboxitem;
            int intIndex;
            bool includesZero = false;
            int intValueCount = 0; // note: this is used to avoid the situation where we have the value =0

            // All-checked is judged over FullList, while the all-unchecked tests look only at
            // visible items.
            if (IfAllChecked())
            {
                return "";
            }

            if (GetSqlAlternateLogic)
            {
                // caller can have an alternate logic for
                // - AND (if "DOWN" is checked then return "" )
                // for some just return "" i.e. pretend there is no filtering here
                if (IfAllUnChecked())
                {
                    return "";
                }
            }
            else
            {
                if (IfAllUnChecked())
                {
                    // customer doesn't want anything!

                    // Note: code caller MAY wish different logic so we let that caller to 
                    // decide
                    return "(0=1)";
                }
            }

            // For checked IDs 3 and 7 with TreatZeroAsNull off, the result is "col IN (3,7)". A
            // comma goes in before every value except the first, which is detected by the text
            // still ending in "(".
            strSql = strColumn + " IN (";

            // gather the list of id's
            for (intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                listboxitem = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (listboxitem.Checked)
                {
                    // With TreatZeroAsNull set, ID 0 stands for NULL in the column and is left out
                    // of the list. Checked IDs 0 and 5 give "col IN (5)" plus the NULL test below;
                    // with only 0 checked, intValueCount stays 0.
                    if (TreatZeroAsNull == true && listboxitem.ID == 0)
                    {
                        includesZero = true;
                    }
                    else
                    {
                        if (!strSql.EndsWith("("))
                        {
                            strSql += ",";
                        }
                        strValue = listboxitem.ID.ToString();
                        strSql += strValue;
                        intValueCount++; // used to determine if any Ids were supplied

                    }
                }
            }

            strSql += ")";

            if (TreatZeroAsNull == true)
            {
                if (includesZero)
                {
                    // when ID=0 is used it means (column IS NULL)
                    if (intValueCount == 0)
                    {
                        // ensures that empty parenthesis won't appear
                        strSql = "";
                    }

                    // Hands the IN text, which may be empty, together with the column, " IS " and
                    // "NULL" to ExtCore_SqlTable.StringFromRelationOr to add the NULL test.
                    strSql = ExtCore_SqlTable.StringFromRelationOr(context, strSql, strColumn, " IS ", "NULL", false);
                }
            }

            return strSql;
        }

        /// <summary>
        /// Lists every FullList ID regardless of check state. An empty FullList gives "(0=1)", so
        /// the result never contains empty parentheses.
        /// </summary>
        public string GetSqlInStringIgnoreCheckState(string strColumn)
        {
            string strSql;
            ExtDesk_ListBoxItem listboxitem;
            int intIndex;
            int count = 0;

            strSql = strColumn + " IN (";

            // gather the list of id's
            for (intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                listboxitem = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (intIndex != 0)
                {
                    strSql += ",";
                }

                strSql += listboxitem.ID.ToString();
                count++;
            }

            strSql += ")";

            if (count == 0)
            {
                strSql = "(0=1)";
            }

            return strSql;
        }

        /// <summary>
        /// Finds the visible item under the mouse and, when its text is wider than the control
        /// minus 3 pixels, shows the full text in a floating form near the cursor.
        /// intLastHoverIndex remembers which item the form was made for, so further hovers over
        /// that item while the form is up do nothing. Moving off all items hides the form and
        /// resets the index to -1.
        /// </summary>
        public void GetToolTip()
        {
            Point point;
            int intIndex;
            ExtDesk_ListBoxItem listboxitem;

            // Determine which item is under the cursor
            point = PointToClient(Control.MousePosition);
            intIndex = IndexFromPoint(point);

            // if nothing there, hide the floating form (if any) and return
            if (intIndex == -1)
            {
                formFloat.HideFloatScreen();
                intLastHoverIndex = -1;
                return;
            }

            // if this is the same item that we made the floating form for,
            // and we are still showing it, then return
            if (intLastHoverIndex == intIndex && formFloat.IsShowWindow == true)
            {
                return;
            }

            // clear off the previous floating form
            listboxitem = (ExtDesk_ListBoxItem)GetItem(intIndex);
            // Hovering over a new item always hides the previous form first, so an item whose text
            // fits leaves nothing on screen.
            if (formFloat.IsShowWindow == true)
            {
                formFloat.HideFloatScreen();
            }

            if (MeasureStringWidth(listboxitem.Text) > Width - 3)
            {
                GetToolTipWindow(listboxitem.Text, Cursor.Position);
            }

            intLastHoverIndex = intIndex;
        }

        /// <summary>
        /// point is in screen coordinates, since GetToolTip passes Cursor.Position; shifting it 2
        /// right and 14 down keeps the form from covering the pointer. The label is sized to the
        /// measured text plus 5 pixels and to one line of the list's font plus 2.
        /// </summary>
        public void GetToolTipWindow(string strLabel, Point point)
        {
            // place form beneath the mouse pointer
            point = new Point(point.X + 2, point.Y + 14);

            // assign the label for the form
            ctlLabel.Text = strLabel;
            ctlLabel.Width = ctlLabel.MeasureString(ctlLabel.Text, ctlLabel.CreateGraphics()) + 5;
            ctlLabel.Height = Font.Height + 2;
            ctlLabel.Dock = DockStyle.Fill;

            ctlLabel.BackColor = Color.LightYellow;

            // show it
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " Label h=" + ctlLabel.Height.ToString() + " w" + ctlLabel.Width.ToString());

            formFloat.Location = point;
            formFloat.ShowFloatScreen(ctlLabel, point);
        }

        /// <summary>
        /// An empty FullList counts as all checked, so GetSql returns "" for an empty box.
        /// </summary>
        public bool IfAllChecked()
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (!item.Checked)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Looks only at visible items; an empty view counts as all unchecked.
        /// </summary>
        public bool IfAllUnChecked()
        {
            for (int intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                if (GetItem(intIndex).Checked)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Looks only at visible items; an empty view gives false.
        /// </summary>
        public bool IfAnyChecked()
        {
            for (int intIndex = 0; intIndex < Items.Count; intIndex++)
            {
                if (GetItem(intIndex).Checked)
                {
                    return true;
                }
            }

            return false;
        }

        public void LoadSqlTable(ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint)
        {
            // Defaults flgChecked to true, so every loaded row starts checked.
            LoadSqlTable(sqltable, descstr, descint, true);
        }

        public void LoadSqlTable(ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint, bool flgChecked)
        {
            // For each row of sqltable.dtable, GetData is called with the row index before descstr
            // and descint are read, and one item with that text and ID is added to FullList.
            // Nothing is shown until ShowAll.
            for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
            {
                sqltable.GetData(intIndex);

                AddFull(descstr.Text, descint.Data, flgChecked);
            }
        }

        public void LoadSqlTable(ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint, ExtCore_DescBool descboolHide, bool flgIncludeHidden, bool flgChecked)
        {
            for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
            {
                sqltable.GetData(intIndex);

                if (flgIncludeHidden)
                {
                    AddFull(descstr.Text, descint.Data, flgChecked);
                }
                else
                {
                    // Rows whose hide flag is true are skipped unless flgIncludeHidden is set; the
                    // flag is read only in that case.
                    if (descboolHide.Data == false)
                    {
                        AddFull(descstr.Text, descint.Data, flgChecked);
                    }
                }
            }
        }

        public void LoadSqlTable(ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint1, ExtCore_DescInteger descint2)
        {
            // Defaults flgChecked to true.
            LoadSqlTable(sqltable, descstr, descint1, descint2, true);
        }

        public void LoadSqlTable(ExtCore_SqlTable sqltable, ExtCore_DescString descstr, ExtCore_DescInteger descint1, ExtCore_DescInteger descint2, bool flgChecked)
        {
            for (int intIndex = 0; intIndex < sqltable.dtable.Rows.Count; intIndex++)
            {
                sqltable.GetData(intIndex);

                // The second integer is boxed and stored as the item's work object through the
                // objWork overload of AddFull.
                AddFull(descstr.Text, descint1.Data, (object)descint2.Data, flgChecked);
            }
        }

        public int MeasureStringWidth(string strText)
        {
            // A Graphics for this control is created on first use and kept for later calls. Width
            // is measured in the list's current Font and rounded to int by Convert.ToInt32.
            if (graphics == null)
            {
                graphics = CreateGraphics();
            }

            return Convert.ToInt32(graphics.MeasureString(strText, Font).Width);
        }

        public void OnAll(object sender, EventArgs eventargs)
        {
            try
            {
                // Processing is set around ShowAll so that WrapOnItemCheck ignores any ItemCheck
                // events raised while ShowAll re-checks items; a call that arrives while another
                // is processing is dropped.
                if (Extension.Processing)
                {
                    // ignore event e.g. external call to HandleEvent_ will call SetCheckState(..)
                    return;
                }

                Extension.Processing = true;
                ShowAll();
                Extension.Processing = false;
            }
            catch (Exception e)
            {
                // Exceptions are rethrown once the global ShutdownRequested_UnableToReconnect flag
                // is set; otherwise they go to ProcessException_Core and do not leave the event
                // handler. The other handlers here follow the same rule.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        public void OnClickCheckAll(object sender, EventArgs eventargs)
        {
            CheckAll();
        }

        public void OnClickShowSQL(object sender, EventArgs eventargs)
        {
            // Shows the fragment GetSql builds for a placeholder column name, so the current
            // filter can be inspected.
            ExtCore_Util.DisplayInformation(context, this, GetSql("DUMMYCOL"));
        }

        public void OnClickUnCheckAll(object sender, EventArgs eventargs)
        {
            UnCheckAll();
        }

        public void OnControlProperties(object sender, EventArgs eventargs)
        {
            // The top-level control must be an ExtDesk_Form, since it is cast for the dialog's
            // owner. FreeResources is called once the modal dialog closes.
            var form = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
            form.LaunchAsModalDialog();
            form.FreeResources();
        }

        /// <summary>
        /// Prepare registers this as the only EventHandler_ItemCheck, and it is reached only
        /// through WrapOnItemCheck. Unless a Before handler cancels, the box is flagged Updated,
        /// the owning card panel, if any, is told to refresh its buttons, and the item's flag
        /// follows NewValue. An Indeterminate NewValue leaves the flag alone. The After handler
        /// runs last.
        /// </summary>
        public void OnItemCheck(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            try
            {
                if (EventHandler_ItemCheckUser_Before != null)
                {
                    EventHandler_ItemCheckUser_Before(sender, itemcheckeventargs);

                    // A Before handler cancels a change by setting NewValue back to CurrentValue;
                    // nothing is then recorded.
                    if (itemcheckeventargs.NewValue == itemcheckeventargs.CurrentValue)
                    {
                        // item was not checked..ignore the event
                        return;
                    }
                }

                Updated = true;
                if (panelCard != null)
                {
                    panelCard.BoundControlsUpdated = true;
                    panelCard.SetControlButtonsEnableState();
                }

                int intIndex = itemcheckeventargs.Index;
                ExtDesk_ListBoxItem listboxitem = GetItem(intIndex);

                if (itemcheckeventargs.NewValue == CheckState.Checked)
                {
                    listboxitem.Checked = true;
                }
                else if (itemcheckeventargs.NewValue == CheckState.Unchecked)
                {
                    listboxitem.Checked = false;
                }

                if (EventHandler_ItemCheckUser_After != null)
                {
                    EventHandler_ItemCheckUser_After(sender, itemcheckeventargs);
                    return;
                }
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs mouseeventargs)
        {
            ExtDesk_ListBoxItem listboxitem;

            // With a SetContextMenu delegate set, a right-click over an item passes that item and
            // the click's client coordinates to the delegate; clicks on empty space are ignored.
            if (SetContextMenu != null && mouseeventargs.Button == MouseButtons.Right)
            {
                int id = this.IndexFromPoint(mouseeventargs.X, mouseeventargs.Y);

                if (id != ListBox.NoMatches)
                {
                    listboxitem = (ExtDesk_ListBoxItem)Items[id];


                    SetContextMenu(listboxitem, new Point(mouseeventargs.X, mouseeventargs.Y));
                }
            }

            // Base handling runs for every mouse button, after the delegate.
            base.OnMouseDown(mouseeventargs);
        }

        public void OnMouseHover(object sender, EventArgs eventargs)
        {
            // Tooltips for long texts appear only in developer mode.
            if (context.global.Developer)
            {
                GetToolTip();
                ExtDesk_DLL_User32.ResetMouseHover(Handle);
            }
        }

        public void OnSelectedOnly(object sender, EventArgs eventargs)
        {
            try
            {
                // Uses the same Processing guard as OnAll, here around ShowSelected.
                if (Extension.Processing)
                {
                    // ignore event e.g. external call to HandleEvent_ will call SetCheckState(..)
                    return;
                }

                Extension.Processing = true;
                ShowSelected();
                Extension.Processing = false;
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }

        /// <summary>
        /// Call this after this comp is created. It will perform and link up event handlers
        /// and put default UI (if any) into the control.
        /// </summary>
        /// 
        public void Prepare()
        {
            if (Stage != KIntStagePreset)
            {
                throw new ExtCore_Exception("Prepare has already been performed.");
            }

            // RegisterItemCheck throws if an ItemCheck handler already exists, so no other handler
            // may be registered before Prepare; OnItemCheck becomes the one handler that
            // WrapOnItemCheck invokes.
            RegisterItemCheck(OnItemCheck);
            // ..handle situation where the user checks/un-checks EventHandler() is called.
            CheckOnClick = true;

            // Adds the properties menu only in developer mode.
            SetupContextMenu();

            Stage = KIntStagePrepared;

        }

        /// <summary>
        /// Call this after your intialization, since this handles default items.
        /// </summary>
        /// 
        public void PrepareAfter()
        {
            if (Stage == KIntStagePreset)
            {
                throw new ExtCore_Exception("Prepare has not been issued.");
            }

            if (Stage == KIntStagePreparedAll)
            {
                throw new ExtCore_Exception("PrepareFinal has already been issued.");
            }

            // ShowAll runs while Initializing is still true, so WrapOnItemCheck ignores the checks
            // copied into the control here. Any other starting Mode leaves the view empty until
            // the caller shows items.
            if (Mode == KIntModeAll)
            {
                ShowAll();
            }

            Initializing = false;
            Stage = KIntStagePreparedAll;
        }

        /// <summary>
        /// Syncs FullList with a list of strings in which each position is an ID: position i
        /// becomes ID i with that text, and a null entry means no item. The first loop appends
        /// missing IDs to the end of FullList. The second loop walks backwards so RemoveAt does not
        /// skip items; it removes items whose ID is negative, past the end or null in the list, and
        /// updates changed texts. For ["A", null, "C"] over items with IDs 0 and 1, it adds ID 2
        /// with text C, removes ID 1 and keeps 0. ShowAll runs only when something changed.
        /// </summary>
        public void RefreshFromList(List<string> listStrings)
        {
            int index;
            string text;
            ExtDesk_ListBoxItem listboxitem;
            bool flgUpdated = false;

            // add items that are not present
            for (index = 0; index < listStrings.Count; index++)
            {
                text = listStrings[index];
                if (text == null)
                {
                    continue;
                }

                listboxitem = FindItem(index);
                if (listboxitem == null)
                {
                    listboxitem = new ExtDesk_ListBoxItem(context, text, index);
                    AddFull(listboxitem);
                    flgUpdated = true;
                }
            }

            // delete items that are gone
            for (index = FullList.Count - 1; index >= 0; index--)
            {
                listboxitem = (ExtDesk_ListBoxItem)FullList[index];
                text = listboxitem.ID >= 0 && listboxitem.ID < listStrings.Count ? listStrings[listboxitem.ID] : null;
                if (text == null)
                {
                    FullList.RemoveAt(index);
                    flgUpdated = true;
                }
                else
                {
                    if (listboxitem.Text != text)
                    {
                        listboxitem.Text = text;
                        flgUpdated = true;
                    }
                }
            }

            if (flgUpdated)
            {
                ShowAll();
            }
        }

        /// <summary>
        /// Replaces FullList with the given item objects, then re-checks each new item whose ID was
        /// checked in the old list. Checks already set on the new items stay, and nothing is
        /// unchecked. The view is rebuilt in the current mode.
        /// </summary>
        public void RefreshFromListBoxItemList(ExtCore_ArrayList arraylist)
        {
            int index;
            ExtCore_ArrayList arraylistTemp;
            ExtDesk_ListBoxItem listboxitem;
            ExtDesk_ListBoxItem listboxitemInner;

            // refresh ids
            arraylistTemp = FullList;
            FullList = new ExtCore_ArrayList(context);

            Items.Clear();
            InitialCheckedCount = 0;

            for (index = 0; index < arraylist.Count; index++)
            {
                listboxitem = (ExtDesk_ListBoxItem)arraylist[index];
                AddFull(listboxitem);
            }

            // retain checkmarks that still exist after the refresh
            for (index = 0; index < arraylistTemp.Count; index++)
            {
                listboxitemInner = (ExtDesk_ListBoxItem)arraylistTemp[index];
                if (listboxitemInner.Checked)
                {
                    listboxitem = FindItem(listboxitemInner.ID);
                    if (listboxitem != null)
                    {
                        listboxitem.Checked = true;
                    }
                }
            }

            if (Mode == KIntModeSelected)
            {
                ShowSelected();
            }
            else
            {
                ShowAll();
            }
        }

        public void RegisterFilterListBoxItem(ExtDesk_Delegate_FilterListBoxItem delegatefilterlistboxitem)
        {
            if (EventHandler_FilterListBoxItem != null)
            {
                throw new ExtCore_Exception();
            }
        }

        /// <summary>
        /// Only one ItemCheck handler is allowed, and a second call throws. WrapOnItemCheck is
        /// attached to the base event once, and HandlerActive_ItemCheck records that for Dispose.
        /// </summary>
        public void RegisterItemCheck(ItemCheckEventHandler itemcheckeventhandler)
        {
            if (EventHandler_ItemCheck != null)
            {
                throw new ExtCore_Exception();
            }

            // add user event handler
            EventHandler_ItemCheck = (ItemCheckEventHandler)Delegate.Combine(EventHandler_ItemCheck, itemcheckeventhandler);

            // activate base system event handler
            if (!HandlerActive_ItemCheck)
            {
                ItemCheck += WrapOnItemCheck;
                HandlerActive_ItemCheck = true;
            }
        }

        /// <summary>
        /// At most one is allowed, and a second call throws. It runs at the end of OnItemCheck,
        /// after the item's flag has been updated.
        /// </summary>
        public void RegisterItemCheckUser_After(ItemCheckEventHandler itemcheckeventhandler)
        {
            if (EventHandler_ItemCheckUser_After != null)
            {
                throw new ExtCore_Exception();
            }

            // add user event handler
            EventHandler_ItemCheckUser_After = (ItemCheckEventHandler)Delegate.Combine(EventHandler_ItemCheckUser_After, itemcheckeventhandler);
        }

        /// <summary>
        /// At most one is allowed, and a second call throws. It runs before anything is recorded
        /// and may cancel the change.
        /// </summary>
        public void RegisterItemCheckUser_Before(ItemCheckEventHandler itemcheckeventhandler)
        {
            if (EventHandler_ItemCheckUser_Before != null)
            {
                throw new ExtCore_Exception();
            }

            // add user event handler
            EventHandler_ItemCheckUser_Before = (ItemCheckEventHandler)Delegate.Combine(EventHandler_ItemCheckUser_Before, itemcheckeventhandler);
        }

        /// <summary>
        /// Unlike the ItemCheck registrations, any number of handlers can be combined; all receive
        /// SelectedIndexChanged through the wrapper.
        /// </summary>
        public void RegisterSelectedIndexChanged(EventHandler eventhandler)
        {
            // add user event handler
            EventHandler_SelectedIndexChanged = (EventHandler)Delegate.Combine(EventHandler_SelectedIndexChanged, eventhandler);

            // activate base system event handler
            if (!HandlerActive_SelectedIndexChanged)
            {
                SelectedIndexChanged += WrapOnSelectedIndexChanged;
                HandlerActive_SelectedIndexChanged = true;
            }
        }

        /// <summary>
        /// Puts every item back to its primary saved state, drops all filtering and rebuilds the
        /// view with ShowAll.
        /// </summary>
        public void Restore()
        {
            // This format allows the data to only have to be stored once.

            // reset check states
            for (int index = 0; index < FullList.Count; index++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[index];
                item.Checked = item.Checkpoint_Checked;
                item.FilterOut = false;
            }

            FilterOutItemCount = 0; // filtering not active.

            ShowAll();
        }

        /// <summary>
        /// Puts every item back to its secondary saved state but keeps FilterOut flags and the
        /// counter, so ShowAll hides filtered items unless they end up checked.
        /// </summary>
        public void RestoreSecondary()
        {
            // This format allows the data to only have to be stored once.

            for (int index = 0; index < FullList.Count; index++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[index];
                item.Checked = item.CheckpointSecondary_Checked;
            }

            ShowAll();
        }

        /// <summary>
        /// Afterwards ShowAll shows only checked items and CheckAll checks nothing until the caller
        /// clears FilterOut on the items to show.
        /// </summary>
        public void SetFilterOutFlags()
        {
            // all the contents in the full list (which holds all items) should be set to FilterOut so that show all
            // can then be performed.

            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                item.FilterOut = true;
            }

            FilterOutItemCount = FullList.Count;
        }

        /// <summary>
        /// Sets the flag in FullList only. A shown item keeps its old check mark in the control
        /// until the view is rebuilt. Returns false for an unknown ID; every successful call adds
        /// one to InitialCheckedCount, even when flgChecked is false.
        /// </summary>
        public bool SetFullChecked(int intId, bool flgChecked)
        {
            var item = FindItem(intId);
            if (item == null)
            {
                return false;
            }

            item.Checked = flgChecked;
            InitialCheckedCount++;
            return true;
        }

        /// <summary>
        /// Works like the ID overload but without the lookup; the count is raised on every call.
        /// </summary>
        public void SetFullChecked(ExtDesk_ListBoxItem listboxitem, bool flgChecked)
        {
            listboxitem.Checked = flgChecked;
            InitialCheckedCount++;

            return;
        }

        /// <summary>
        /// An ID that is not currently shown gives -1, which clears the selection.
        /// </summary>
        public void SetIndex_ID(int intId)
        {
            int intIndex = FindIndex_Id(intId);
            SelectedIndex = intIndex;
        }

        public void SetupContextMenu()
        {
            if (context.global.Developer)
            {
                var contextmenustrip = new ExtDesk_ContextMenuStrip(context);

                ExtDesk_Control_ExtensionMethods.SetContextMenuStrip(this, contextmenustrip);

                // build menu items
                MenuItemPropertiesStrip = contextmenustrip.CreateMenuItem("[Internal] CheckedListBox Properties...", null, OnControlProperties);
                MenuItemPropertiesStrip.Image = ExtDesk_Icon.properties16;
            }
        }

        /// <summary>
        /// Shows every item that is not filtered out, plus every checked item even if filtered, so
        /// a filter never hides a checked entry. Clears the selection and records the filtered
        /// mode.
        /// </summary>
        public void ShowAll()
        {
            Clear();

            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (!item.FilterOut || item.Checked == true)
                {
                    Add(item);
                }
            }

            SelectedIndex = ListBox.NoMatches;
            Mode = KIntModeAllFiltered;
        }

        /// <summary>
        /// Shows checked items only, in FullList order, and records the selected mode.
        /// </summary>
        public void ShowSelected()
        {
            Clear();

            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.Checked)
                {
                    Add(item);
                }
            }

            SelectedIndex = ListBox.NoMatches;
            Mode = KIntModeSelected;
        }

        /// <summary>
        /// Unchecks every checked item; items not shown have only their flag cleared. For shown
        /// items, the flag is read back from the control after SetItemChecked, so it ends up
        /// matching whatever state the control holds once the ItemCheck chain has run.
        /// </summary>
        public void UnCheckAll()
        {
            for (int intIndex = 0; intIndex < FullList.Count; intIndex++)
            {
                var item = (ExtDesk_ListBoxItem)FullList[intIndex];
                if (item.Checked)
                {
                    int uiIndex = FindIndex_Id(item.ID);
                    if (uiIndex == -1)
                    {
                        item.Checked = false;
                    }
                    else
                    {
                        SetItemChecked(uiIndex, false);
                        item.Checked = GetItemChecked(uiIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors CheckId: null for an unknown ID, otherwise the item, now unchecked in FullList
        /// and, if shown, in the control.
        /// </summary>
        public ExtDesk_ListBoxItem UnCheckId(int intId)
        {
            var item = FindItem(intId);
            if (item == null)
            {
                return null;
            }

            if (item.Checked)
            {
                item.Checked = false;

                int intIndex = FindIndex_Id(item.ID);
                if (intIndex != -1)
                {
                    SetItemChecked(intIndex, false);
                }
            }

            return item;
        }

        /// <summary>
        /// Entry point for the control's ItemCheck event. Its guards apply in order: skip flag,
        /// Initializing, then Processing. Processing stays set for the rest of the call and is
        /// cleared in finally, also on the early returns, so check changes made by handlers during
        /// the call are ignored.
        /// </summary>
        public void WrapOnItemCheck(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            if (Extension.SkipEventProcessing)
            {
                return;
            }

            if (Initializing)
            {
                // - Initializing is configured to be false at the bottom of PrepareAfter
                return;
            }

            if (Extension.Processing)
            {
                // ignore event e.g. external call to HandleEvent_ will call SetCheckState(..)
                return;
            }

            try
            {
                Extension.Processing = true;


                // The AllowFurtherChecks veto applies only to new checks; unchecking is never
                // blocked here.
                if (EventHandler_AllowFurtherChecks != null)
                {
                    if (itemcheckeventargs.NewValue == CheckState.Checked)
                    {
                        if (!EventHandler_AllowFurtherChecks())
                        {
                            // Prevent the item from being checked. Instead it remains unchecked. 
                            // There's no special message here..the allow further checks should provide
                            // one.
                            itemcheckeventargs.NewValue = itemcheckeventargs.CurrentValue;
                            return;
                        }
                    }
                }

                // Non-null here, because this wrapper is attached only by RegisterItemCheck, which
                // sets the handler first.
                EventHandler_ItemCheck(sender, itemcheckeventargs);

                return;

            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, e);
                return;
            }
            finally
            {
                Extension.Processing = false;
            }
        }

        /// <summary>
        /// Forwards to the combined SelectedIndexChanged handlers under the shared exception rule.
        /// </summary>
        public void WrapOnSelectedIndexChanged(object sender, EventArgs eventargs)
        {
            try
            {
                if (EventHandler_SelectedIndexChanged != null)
                {
                    EventHandler_SelectedIndexChanged(sender, eventargs);
                }

                return;
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }
        #endregion

        #region TrailBlazer context Properties and Methods
        /// <summary>
        /// Set by the constructor and used to build items, lists and the helper controls.
        /// </summary>
        public ExtCore_Context context
        {
            get;
            set;
        }
        #endregion

        #region properties
        private ExtDesk_Label ctlLabel
        {
            get;
            set;
        }
        /// <summary>
        /// When set, it is asked before each user check; returning false keeps the item unchecked.
        /// </summary>
        public ExtCore.ExtCore_Delegate_NoParms_ReturnBool EventHandler_AllowFurtherChecks
        {
            get;
            set;
        }

        private ExtDesk_Delegate_FilterListBoxItem EventHandler_FilterListBoxItem
        {
            get;
            set;
        }

        private ItemCheckEventHandler EventHandler_ItemCheck
        {
            get;
            set;
        }

        private ItemCheckEventHandler EventHandler_ItemCheckUser_After
        {
            get;
            set;
        }

        private ItemCheckEventHandler EventHandler_ItemCheckUser_Before
        {
            get;
            set;
        }

        private EventHandler EventHandler_SelectedIndexChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Set to the full FullList count by SetFilterOutFlags and to 0 by ClearFilterOutFlags and
        /// Restore; no other method here changes it.
        /// </summary>
        public int FilterOutItemCount
        {
            get;
            set;
        }

        private ExtDesk_FormFloat formFloat
        {
            get;
            set;
        }

        /// <summary>
        /// The master list of ExtDesk_ListBoxItem objects; Items holds only entries taken from here
        /// or added directly with Add.
        /// </summary>
        public ExtCore_ArrayList FullList
        {
            get;
            set;
        }

        /// <summary>
        /// When true, GetSql returns "" instead of "(0=1)" when no visible item is checked.
        /// </summary>
        public bool GetSqlAlternateLogic
        {
            get;
            set;
        }

        public bool GetSqlFilterLogic
        {
            get;
            set;
        }

        private Graphics graphics
        {
            get;
            set;
        }

        private bool HandlerActive_ItemCheck
        {
            get;
            set;
        }

        private bool HandlerActive_SelectedIndexChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Raised by SetFullChecked and reset by ClearFull and RefreshFromListBoxItemList.
        /// </summary>
        public int InitialCheckedCount
        {
            get;
            set;
        }

        /// <summary>
        /// -1 means no item currently has a tooltip form.
        /// </summary>
        private int intLastHoverIndex
        {
            get;
            set;
        } = -1;

        public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip
        {
            get;
            set;
        }

        public ExtDesk_Panel_Card panelCard
        {
            // When set, it is told of every recorded user check change.
            get;
            set;
        }

        // custom-context menu
        public ExtDesk_Delegate_OpenExistingListItem SetContextMenu
        {
            get;
            set;
        }

        /// <summary>
        /// When true, GetSql treats ID 0 as a NULL value in the column instead of a listed value.
        /// </summary>
        public bool TreatZeroAsNull
        {
            get;
            set;
        }

        public bool Updated
        {
            // Set true by OnItemCheck for each recorded user change; nothing in this class resets
            // it.
            get;
            set;
        }
        #endregion
    }
}
