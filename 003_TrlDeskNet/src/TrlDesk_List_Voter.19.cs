/*
 * Handles the voter list panel's menu, mouse and drag events. Mouse down arms a drag rectangle and
 * records the clicked row's contact id in DataGridUnit. Mouse move starts the drag once the
 * pointer leaves that rectangle. The drop merges the dragged voter into the target voter and then
 * rewrites and removes grid rows. The right-click handlers open a new voter list whose search
 * fields are prefilled from the current voter's address or name, then run that search. Most
 * handlers first call sqlvoter.GetDataThruView so that field reads refer to the intended grid row,
 * and the drop uses context.global.Processing to keep a second merge from starting.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;



namespace TrlDeskNet
{
    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        /// <summary>
        /// Opens the upload-import dialog with VoterRecord preselected as the import type. The
        /// finally block frees the dialog's resources whether it closes with OK, closes any other
        /// way or throws.
        /// </summary>
        public void OnClickUploadImportJob (object sender, EventArgs args)
        {
            TrlDesk_Compact_UploadImportJob deskAction = new TrlDesk_Compact_UploadImportJob(context, this)
            {
                DefaultImportType = TrlCore_Enum_ImportType.VoterRecord
            };
            try
            {
                DialogResult result = deskAction.LaunchAsModalDialog();
                if (result != DialogResult.OK)
                    return;
            }
            finally
            {
                deskAction.FreeResources();
            }
        }

        /// <summary>
        /// The three icon handlers differ only in the icon they put into
        /// globalDesk.ActiveSearchIcon, and each confirms the change through DisplayResult.
        /// </summary>
        public void OnClickUseIcon_connect16 (object sender, EventArgs evArgs)
        {
            globalDesk.ActiveSearchIcon = ExtDesk_Icon.connect16;
            ExtCore_Util.DisplayResult(context, this, "context.global.ActiveSearchIcon set");
        }

        public void OnClickUseIcon_lightning_bolt_16 (object sender, EventArgs evArgs)
        {
            globalDesk.ActiveSearchIcon = ExtDesk_Icon.lightning_bolt_16;
            ExtCore_Util.DisplayResult(context, this, "context.global.ActiveSearchIcon set");
        }

        public void OnClickUseIcon_tick16 (object sender, EventArgs evArgs)
        {
            globalDesk.ActiveSearchIcon = ExtDesk_Icon.tick_16;
            ExtCore_Util.DisplayResult(context, this, "context.global.ActiveSearchIcon set");
        }

        /// <summary>
        /// Merges the dragged voter (the source) into the voter under the drop point (the
        /// destination). The steps run in order: guard against re-entry, require the primary
        /// database, find the destination row, run the license-database checks on the source, run
        /// the merge dialog and then update the grid. Any early return still passes through the
        /// finally blocks that restore the grid and clear Processing.
        /// </summary>
        public void OnDragDrop (Object sender, DragEventArgs drageventargs)
        {
            // Processing stays true for the whole merge, including the modal dialog, so a second
            // drop arriving meanwhile is ignored. The outer finally clears it on every exit path.
            if (context.global.Processing)
                return;
            context.global.Processing = true;
            try
            {
                // ReferenceEquals compares object identity, so a table bound to any database
                // object other than the primary one is rejected, even if it points at the same
                // data.
                if (!ReferenceEquals(sqltable.sqldatabase, context.global.sqldatabasePrimary))
                {
                    MessageBox.Show (
                        "Drag-Drop operations not supported on external databases -- they are read-only.");
                    return;
                }
                ExtDesk_DataGridView dataGridView = DataGridUnit.datagridview;
                // DragEventArgs supplies screen coordinates, so they are converted to grid client
                // coordinates before hit testing.
                System.Drawing.Point clientPoint = dataGridView.PointToClient(new System.Drawing.Point(drageventargs.X, drageventargs.Y));
                DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(clientPoint.X, clientPoint.Y);
                // A drop on the column header or on empty space below the rows gives RowIndex -1
                // and does nothing.
                if (hitTestInfo.RowIndex < 0) return;
                // GetDataThruView positions sqlvoter on the row as displayed through the view, so
                // ContactId is read from the destination row the user sees.
                sqlvoter.GetDataThruView (hitTestInfo.RowIndex);
                int contactIdDest = sqlvoter.ContactId.Data;
                // DragSourceObject is the boxed contact id stored by OnMouseDown; unboxing it into
                // an int requires that a drag was armed with a real id.
                int contactIdSource = (int)DataGridUnit.DragSourceObject;
                // Dropping a voter onto itself is a no-op.
                if (contactIdDest == contactIdSource)
                    return;
                // On license databases the org columns must be loaded before the source can be
                // checked. If the user cancels the load, the drop is abandoned.
                if (sqlvoter.sqldatabase.IsLicense)
                {
                    sqlvoter.EnsureDataPresentOpen();
                    sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
                    sqlvoter.EnsureSelected(sqlvoter.sqlorg.DatabaseId);
                    sqlvoter.EnsureSelected(sqlvoter.sqlorg.DateDatabaseEnd);
                    sqlvoter.EnsureDataPresentClose();
                    // user can cancel
                    if (sqlvoter.EnsureDataPresentCancelled)
                        return;
                    // FindRow moves sqlvoter onto the source voter, so the destination row is
                    // saved here and restored in the finally block, even when a check returns
                    // early.
                    DataRow drowSave = sqlvoter.drow;
                    try
                    {
                        sqlvoter.FindRow(contactIdSource);
                        // Only a source with a nonzero OrgId is checked. For example OrgId 7,
                        // DatabaseId 0 and DateDatabaseEnd null passes, while OrgId 7 with
                        // DatabaseId 3 is refused with a message.
                        if (sqlvoter.sqlorg.OrgId.Data != 0)
                        {
                            if (sqlvoter.sqlorg.DatabaseId.Data != 0)
                            {
                                ExtCore_Util.DisplayResult(context, this, "Unable to merge records.  Source voter organization refers to a database record in the meta database table.");
                                return;
                            }
                            if (!sqlvoter.sqlorg.DateDatabaseEnd.NullValue)
                            {
                                ExtCore_Util.DisplayResult(context, this, "Unable to merge records.  Source voter organization record defines a client license date.");
                                return;
                            }
                        }
                    }
                    finally
                    {
                        sqlvoter.GetData (drowSave);
                    }
                }
                // The wait cursor is set and DoEvents is called so the cursor repaints before the
                // work starts. The grid is disabled during the merge, and the finally block
                // restores both.
                DataGridUnit.datagridview.UseWaitCursor = true;
                context.DoEvents();
                this.DataGridUnit.Enabled = false;
                try
                {
                    TrlDesk_Compact_MergeVoter_DragDrop _MergeVoter = new TrlDesk_Compact_MergeVoter_DragDrop(context, this)
                    {
                        IncludeRecordCountDescriptors = true
                    };
                    // When PrepareMerge returns false the drop ends before any dialog is shown or
                    // any row is changed.
                    bool bResult = _MergeVoter.PrepareMerge(contactIdDest, contactIdSource);
                    if (!bResult)
                        return;
                    // launch the mediation form
                    _MergeVoter.LaunchAsModalDialog();
                    try
                    {
                        // The grid changes only if the user completed the merge in the dialog; a
                        // cancelled dialog leaves every row as it was.
                        if (_MergeVoter.MergeCompleted)
                        {
                            // A drop on the row header gives ColumnIndex -1, so the first visible
                            // column is used instead. If no column is visible there is no cell to
                            // select, and the exception aborts the update.
                            int nColIndex = hitTestInfo.ColumnIndex;
                            if (nColIndex == -1)
                            {
                                nColIndex = DataGridUnit.GetFirstVisibleColumnNumber();
                                if (nColIndex == -1)
                                {
                                    throw new ExtCore_Exception();
                                }
                            }
                            DataGridUnit.SetCurrentCell(nColIndex, hitTestInfo.RowIndex);
                            // The destination row is reloaded and the merged values are copied
                            // from the merge's destination voter. SetData then writes them back
                            // into that grid row.
                            sqlvoter.GetDataThruView (hitTestInfo.RowIndex);
                            sqlvoter.CopySelected(_MergeVoter.VoterMerge.sqlvoterDest);
                            sqlvoter.SetData ();
                            // DragSourceRowIndex is a displayed row index, so the dataview deletes
                            // by view position when one exists. Without one, the table row at that
                            // same index is removed directly.
                            if (DataGridUnit.dataview != null)
                            {
                                DataGridUnit.dataview.Delete(DataGridUnit.DragSourceRowIndex);
                            }
                            else
                            {
                                sqlvoter.dtable.Rows.RemoveAt(DataGridUnit.DragSourceRowIndex);
                            }
                        }
                    }
                    finally
                    {
                        _MergeVoter.FreeResources();
                    }
                }
                finally
                {
                    DataGridUnit.Enabled = true;
                    DataGridUnit.datagridview.UseWaitCursor = false;
                }
            }
            finally
            {
                context.global.Processing = false;
            }
        }

        /// <summary>
        /// Every drag over the list shows the Move effect; the dragged data is not inspected here.
        /// </summary>
        public void OnDragOver (Object sender, DragEventArgs drageventargs)
        {
            drageventargs.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Arms a drag by storing a rectangle the size of the system drag size, centered on the
        /// pointer, along with the clicked voter's contact id and row and column indexes. Clicks
        /// outside rows clear this state. So do row-header clicks when rows can be resized, so
        /// resizing is not taken over, and clicks on link, button or checkbox columns, so those
        /// cells keep their own click behavior.
        /// </summary>
        public void OnMouseDown (Object sender, MouseEventArgs mouseeventargs)
        {
            Size DefaultDragSize =
                context.global.SystemInformation.DragSize;
            // compute the rectangle region, center at current pointer position
            ExtDesk_DataGridView dataGridView = DataGridUnit.datagridview;
            // Mouse event coordinates are already relative to the grid, unlike the screen
            // coordinates handed to OnDragDrop.
            DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(mouseeventargs.X, mouseeventargs.Y);
            if (hitTestInfo.RowIndex == -1)
            {
                DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
                DataGridUnit.DragSourceObject = null;
                return;
            }
            // exclude column -- do not want the typical "click, edit" behavior semantics
            if (hitTestInfo.ColumnIndex == -1)
            {
                // allow row drag-drop
                if (DataGridUnit.datagridview.AllowUserToResizeRows)
                {
                    DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
                    DataGridUnit.DragSourceObject = null;
                    return;
                }
            }
            if (hitTestInfo.ColumnIndex >= 0)
            {
                DataGridViewColumn dataGridViewColumn = dataGridView.Columns[hitTestInfo.ColumnIndex];
                if (dataGridViewColumn is ExtDesk_DataGridViewLinkColumn|| dataGridViewColumn is ExtDesk_DataGridViewButtonColumn || dataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn)
                {
                    DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
                    DataGridUnit.DragSourceObject = null;
                    return;
                }
            }
            // cheezy method -- preliminary coding effort
            DataGridUnit.rectangleDragFromMouseDown = new Rectangle(new System.Drawing.Point(mouseeventargs.X - (DefaultDragSize.Width / 2), mouseeventargs.Y - (DefaultDragSize.Height / 2)), DefaultDragSize);
            // The row is loaded through the view, so the stored contact id matches the row the
            // user pressed on.
            sqlvoter.GetDataThruView (hitTestInfo.RowIndex);
            DataGridUnit.DragSourceObject = sqlvoter.ContactId.Data;
            // register in global desk, to hook up   2018-08-20
            globalDesk.DragSourceObject = DataGridUnit.DragSourceObject;
            // OnDragDrop uses this row index to delete the source row once a merge completes.
            DataGridUnit.DragSourceRowIndex = hitTestInfo.RowIndex;
            DataGridUnit.DragSourceColIndex = hitTestInfo.ColumnIndex;
        }

        /// <summary>
        /// Starts the drag only while the left button is held, a rectangle is armed, and the
        /// pointer has left it. Copy and Move are both offered; OnDragOver then chooses Move.
        /// </summary>
        public void OnMouseMove (Object sender, MouseEventArgs mouseeventargs)
        {
            if (mouseeventargs.Button == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (DataGridUnit.rectangleDragFromMouseDown != Rectangle.Empty)
                {
                    if (! DataGridUnit.rectangleDragFromMouseDown.Contains(mouseeventargs.X, mouseeventargs.Y))
                    {
                        DataGridUnit.datagridview.DoDragDrop(DataGridUnit.DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }
            }
        }

        public void OnMouseUp(Object sender, MouseEventArgs mouseeventargs)
        {
            // Clears the rectangle so that later moves with the button held do not start a drag
            // from a stale press.
            DataGridUnit.rectangleDragFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// The menu item's Tag must hold an int row index; that row becomes the source voter handed
        /// to the import dialog, which is then shown modally.
        /// </summary>
        public void OnRightClick_Import (object sender, EventArgs evArgs)
        {
            ExtDesk_ToolStripMenuItem tsmi = (ExtDesk_ToolStripMenuItem)sender;
            int intRow = (int)tsmi.Tag;
            sqlvoter.GetDataThruView (intRow);
            TrlDesk_Compact_ImportForeign_Individual importitem = new TrlDesk_Compact_ImportForeign_Individual(context, this);
            importitem.sqlvotersource = this.sqlvoter;
            importitem.LaunchAsModalDialog ();
            importitem.FreeResources();
        }

        /// <summary>
        /// Makes sure city, street and street2 are loaded, taken from the default-display address
        /// or the home address according to UseDefaultDisplayAddress, and stops if the user cancels
        /// the load. It then opens a new voter list on the same database and format, fills its
        /// address search fields from the current voter and runs the search.
        /// </summary>
        public void OnRightClick_ListAllWithSameAddress (object sender, EventArgs evArgs)
        {
            sqlvoter.EnsureDataPresentOpen();
            if (UseDefaultDisplayAddress)
            {
                sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.City);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street2);
            }
            else
            {
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
                sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
            }
            sqlvoter.EnsureDataPresentClose();
            // user can cancel
            if (sqlvoter.EnsureDataPresentCancelled)
                return;
            // The current grid row supplies the address, not a row passed through the menu item.
            sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);
            TrlDesk_List_Voter _NewVoterList = new TrlDesk_List_Voter(context);
            _NewVoterList.formCreator = this.formContainer;
            _NewVoterList.sqldatabase = sqlvoter.sqldatabase;
            _NewVoterList.Format = Format;
            // The form is launched before its search unit is read, and Prepare_IfNeeded runs
            // before its controls are touched, so the controls exist when they are written.
            _NewVoterList.LaunchAsMDIForm (true, null);
            var search = _NewVoterList._SearchVoter.Searchunitaddress;
            // avoid dependency on lazy loading .. ensure new list widget is instantiated !!!
            search.Prepare_IfNeeded();
            if (UseDefaultDisplayAddress)
            {
                // When the city combo box is null, the plain city control receives the text
                // instead.
                if (search.CbCity == null)
                    search.ctlCity.Text = sqlvoter.sqladdressDefaultDisplay.City.Text;
                else
                    search.CbCity.Text = sqlvoter.sqladdressDefaultDisplay.City.Text;
                search.ctlAddress.Text = sqlvoter.sqladdressDefaultDisplay.Street.Text;
                search.ctlAddress2.Text = sqlvoter.sqladdressDefaultDisplay.Street2.Text;
            }
            else
            {
                if (search.CbCity == null)
                    search.ctlCity.Text = sqlvoter.sqladdressHome.City.Text;
                else
                    search.CbCity.Text = sqlvoter.sqladdressHome.City.Text;
                search.ctlAddress.Text = sqlvoter.sqladdressHome.Street.Text;
                search.ctlAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
            }
            // ActionRefresh runs the new list's search with the criteria just filled in.
            _NewVoterList.ActionRefresh();
        }

        public void OnRightClick_ListAllWithSameAddress_TB_AK (object sender, EventArgs evArgs)
        {
            // The address handlers below hand a fixed state label, written as a full name or an
            // abbreviation, to ListAllWithSameAddress_TB_State.
            this.ListAllWithSameAddress_TB_State("Alaska");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_AR (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Arkansas");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_CO (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Colorado");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_DC (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("DC");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_FL (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("FL");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_ID (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Idaho");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_IN (object sender, EventArgs evArgs)
        {
        }

        public void OnRightClick_ListAllWithSameAddress_TB_LA (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Louisiana");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_MI (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Michigan");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_MN (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Minnesota");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_MS (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Mississippi");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_MO (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Missouri");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_NC (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("North Carolina");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_NJ (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("New Jersey");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_NY (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("New York");
        }
        public void OnRightClick_ListAllWithSameAddress_TB_OH (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Ohio");
        }
        public void OnRightClick_ListAllWithSameAddress_TB_OK (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Oklahoma");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_RI (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Rhode Island");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_VT (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Vermont");
        }

        public void OnRightClick_ListAllWithSameAddress_TB_WA (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameAddress_TB_State("Washington");
        }

        /// <summary>
        /// Loads LastName, stops if the user cancels, and opens a new list searching for the
        /// current voter's last name. It writes into the combo box when one exists and into the
        /// plain control otherwise.
        /// </summary>
        public void OnRightClick_ListAllWithSameLastName (object sender, EventArgs evArgs)
        {
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureDataPresentClose();
            // user can cancel
            if (sqlvoter.EnsureDataPresentCancelled)
                return;
            sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);
            TrlDesk_List_Voter _NewVoterList = new TrlDesk_List_Voter(context);
            _NewVoterList.formCreator = this.formContainer;
            _NewVoterList.sqldatabase = sqlvoter.sqldatabase;
            _NewVoterList.Format = Format;
            _NewVoterList.LaunchAsMDIForm (true, null);
            var search = _NewVoterList._SearchVoter.SearchunitName;
            // avoid dependency on lazy loading .. ensure new list widget is instantiated !!!
            search.Prepare_IfNeeded();
            if (search.CbLastName == null)
                search.ctlLastName.Text = sqlvoter.LastName.Text;
            else
                search.CbLastName.Text = sqlvoter.LastName.Text;
            _NewVoterList.ActionRefresh();
        }

        /// <summary>
        /// Opens a new list searching for the current voter's last name and a comma-joined set of
        /// first names. That set holds the first name, its nicknames, and the first names for which
        /// it is itself a nickname.
        /// </summary>
        public void OnRightClick_ListAllWithSameName (object sender, EventArgs evArgs)
        {
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureDataPresentClose();
            // user can cancel
            if (sqlvoter.EnsureDataPresentCancelled)
                return;
            sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);
            TrlDesk_List_Voter _NewVoterList = new TrlDesk_List_Voter(context);
            _NewVoterList.formCreator = this.formContainer;
            _NewVoterList.sqldatabase = sqlvoter.sqldatabase;
            _NewVoterList.Format = Format;
            _NewVoterList.LaunchAsMDIForm (true, null);
            var search = _NewVoterList._SearchVoter.SearchunitName;
            // avoid dependency on lazy loading .. ensure new list widget is instantiated !!!
            search.Prepare_IfNeeded();
            if (search.CbLastName == null)
                search.ctlLastName.Text = sqlvoter.LastName.Text;
            else
                search.CbLastName.Text = sqlvoter.LastName.Text;
            // construct list of possible target, including user-setup nicknames
            string strFirstNames = sqlvoter.FirstName.Text;
            // For example, "Robert" with nicknames Bob and Rob and no reverse matches becomes
            // "Robert,Bob,Rob". Repeated names are not removed.
            ExtCore_ArrayList arryNickNames = context.global.GetNickNamesForFirstName(sqlvoter.FirstName.Text);
            for (int ncntr = 0; ncntr < arryNickNames.Count; ++ncntr)
            {
                strFirstNames += "," + arryNickNames[ncntr];
            }
            arryNickNames = context.global.GetFirstNamesForNickName(sqlvoter.FirstName.Text);
            for (int ncntr = 0; ncntr < arryNickNames.Count; ++ncntr)
            {
                strFirstNames += "," + arryNickNames[ncntr];
            }
            // query
            if (search.CbFirstName == null)
                search.ctlFirstName.Text = strFirstNames;
            else
                search.CbFirstName.Text = strFirstNames;
            // The refresh runs only after both name fields are set, so the search uses the full
            // criteria.
            _NewVoterList.ActionRefresh();
        }

        public void OnRightClick_ListAllWithSameName_TB_AK (object sender, EventArgs evArgs)
        {
            // The name handlers below pass the same kinds of state labels to
            // ListAllWithSameName_TB_State.
            this.ListAllWithSameName_TB_State("Alaska");
        }

        public void OnRightClick_ListAllWithSameName_TB_AR (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Arkansas");
        }

        public void OnRightClick_ListAllWithSameName_TB_CO (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Colorado");
        }

        public void OnRightClick_ListAllWithSameName_TB_DC (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("DC");
        }

        public void OnRightClick_ListAllWithSameName_TB_FL (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("FL");
        }

        public void OnRightClick_ListAllWithSameName_TB_ID (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Idaho");
        }

        public void OnRightClick_ListAllWithSameName_TB_IN (object sender, EventArgs evArgs)
        {
        }

        public void OnRightClick_ListAllWithSameName_TB_LA (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Louisiana");
        }

        public void OnRightClick_ListAllWithSameName_TB_MI (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Michigan");
        }

        public void OnRightClick_ListAllWithSameName_TB_MN (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Minnesota");
        }

        public void OnRightClick_ListAllWithSameName_TB_MS (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Mississippi");
        }

        public void OnRightClick_ListAllWithSameName_TB_MO (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Missouri");
        }

        public void OnRightClick_ListAllWithSameName_TB_NC (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("North Carolina");
        }

        public void OnRightClick_ListAllWithSameName_TB_NJ (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("New Jersey");
        }

        public void OnRightClick_ListAllWithSameName_TB_NY (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("New York");
        }
        public void OnRightClick_ListAllWithSameName_TB_OH (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Ohio");
        }
        public void OnRightClick_ListAllWithSameName_TB_OK (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Oklahoma");
        }

        public void OnRightClick_ListAllWithSameName_TB_RI (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Rhode Island");
        }

        public void OnRightClick_ListAllWithSameName_TB_VT (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Vermont");
        }

        public void OnRightClick_ListAllWithSameName_TB_WA (object sender, EventArgs evArgs)
        {
            this.ListAllWithSameName_TB_State("Washington");
        }

        /// <summary>
        /// Drops the current voter from this list. The Tag value is used as the compared value in a
        /// ContactId "&lt;&gt;" condition, which is added to the search's ArryRemove list, and the
        /// loaded row is then removed from the table.
        /// </summary>
        public void OnRightClick_RemoveVoter (object sender, EventArgs evArgs)
        {
            ExtDesk_ToolStripMenuItem tsmi = (ExtDesk_ToolStripMenuItem) sender;
            int intRow = (int) tsmi.Tag;
            // This positions on the current grid row, so the DataRow removed below is that row,
            // independent of the Tag value.
            sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);
            string strWhere = "";
            strWhere =
                ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContactId, " <> ", intRow);
            _SearchVoter.ArryRemove.Add (strWhere);
            // Rows.Remove takes the row out of the DataTable directly; nothing is deleted in the
            // database.
            sqlvoter.dtable.Rows.Remove(sqlvoter.drow);
        }

        /// <summary>
        /// Any cell text change enables Apply and Update and marks the session as updated. The row,
        /// column and text arguments are not used.
        /// </summary>
        public void OnTextChanged (int intRow, int intCol, String strText)
        {
            ButtonApply.Enabled = true;
            ButtonUpdate.Enabled = true;
            SessionUpdated = true;
        }
    }
}
