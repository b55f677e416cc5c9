/*
 * Partial class members that wire caller-supplied handlers onto the grid unit or onto its most
 * recently added column, resize rows for word wrap, and save the grid's column layout as a format
 * header with one detail row per displayed column. The per-column Register methods act on
 * datagridview.LastDataGridViewColumn, so each must be called right after the column it targets is
 * created. The record and save-on-new registrations use HandlerActive flags to allow one handler
 * per event. SaveFormat and SaveFormatAs open an audited transaction, write or rewrite the header,
 * call SaveFormat_Detail on the same connection, and then commit.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
    {
        /// <summary>
        /// Attaches an object-keyed open handler to the last created column, which must be a link
        /// column, and records strColumn as the column the handler refers to.
        /// </summary>
        public void RegisterOpenExisting(string strColumn, ExtCore_Delegate_OpenExisting_Object openexistingobjecthandler)
        {
            // The target is always the most recently added column, so registering before any
            // column exists has nothing to attach to.
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
            }

            if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn))
            {
                throw new ExtCore_Exception("Column is not a link column.  Unable to register OpenExisting handler.");                
            }

            ExtDesk_DataGridViewLinkColumn extdeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;

            // A link column carries at most one open handler of any key type, so any variant
            // already set is rejected rather than overwritten.
            if (extdeskdatagridviewlinkcolumn.OpenExisting_Integer != null ||
                extdeskdatagridviewlinkcolumn.OpenExisting_Long    != null ||
                extdeskdatagridviewlinkcolumn.OpenExisting_Object  != null ||
                extdeskdatagridviewlinkcolumn.OpenExisting_String  != null ||
                extdeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null)
            {
                throw new ExtCore_Exception("link event already registered for column \"" + 
                                            extdeskdatagridviewlinkcolumn.Name + "\"");
            }

            // The column reference and the handler are stored together only after every check has
            // passed, so a rejected call leaves the column unchanged.
            extdeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = strColumn;
            extdeskdatagridviewlinkcolumn.OpenExisting_Object = openexistingobjecthandler;
        }

        /// <summary>
        /// Only one RecordCreated registration is accepted per grid unit; a second call throws an
        /// exception with no message.
        /// </summary>
        public void RegisterRecordCreated(ExtCore_Delegate_RecordCreated delegaterecordcreated)
        {
            if (HandlerActive_RecordCreated)
            {
                throw new ExtCore_Exception();
            }

            // Delegate.Combine with a null first argument returns the new delegate alone, so on
            // the first and only accepted call the field simply holds this handler.
            EventHandler_RecordCreated = (ExtCore_Delegate_RecordCreated)System.Delegate.Combine(EventHandler_RecordCreated, delegaterecordcreated);
            HandlerActive_RecordCreated = true;
        }

        /// <summary>
        /// Same single-registration rule as RegisterRecordCreated, guarded by its own
        /// HandlerActive_RecordDeleted flag.
        /// </summary>
        public void RegisterRecordDeleted(ExtCore_Delegate_RecordDeleted delegaterecorddeleted)
        {
            if (HandlerActive_RecordDeleted)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_RecordDeleted = (ExtCore_Delegate_RecordDeleted)System.Delegate.Combine(EventHandler_RecordDeleted, delegaterecorddeleted);
            HandlerActive_RecordDeleted = true;
        }

        /// <summary>
        /// Uses the same delegate type as RegisterRecordDeleted but a separate field and flag, so a
        /// handler before deletion and one after deletion can both be registered once each.
        /// </summary>
        public void RegisterRecordDeleted_Before(ExtCore_Delegate_RecordDeleted delegaterecorddeleted)
        {
            if (HandlerActive_RecordDeleted_Before)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_RecordDeleted_Before = (ExtCore_Delegate_RecordDeleted)System.Delegate.Combine(EventHandler_RecordDeleted_Before, delegaterecorddeleted);
            HandlerActive_RecordDeleted_Before = true;
        }

        /// <summary>
        /// Single registration for record updates; the flag is set only after the delegate is
        /// stored.
        /// </summary>
        public void RegisterRecordUpdated(ExtCore_Delegate_RecordUpdated delegaterecordupdated)
        {
            if (HandlerActive_RecordUpdated)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_RecordUpdated = (ExtCore_Delegate_RecordUpdated)System.Delegate.Combine(EventHandler_RecordUpdated, delegaterecordupdated);
            HandlerActive_RecordUpdated = true;
        }

        /// <summary>
        /// Passed straight through to the grid view with no guard, so repeat calls are governed by
        /// the grid view's own registration.
        /// </summary>
        public void RegisterRowContextMenuStripNeeded(DataGridViewRowContextMenuStripNeededEventHandler datagridviewrowmenustripneededeventhandler)
        {
            datagridview.Register_RowContextMenuStripNeeded(datagridviewrowmenustripneededeventhandler);
        }

        /// <summary>
        /// Single registration for the save-on-new handler, with the same flag-guard pattern as the
        /// record events.
        /// </summary>
        public void RegisterSaveOnNew(ExtCore_Delegate_NoParms_ReturnBoolxxx delegatenoparmsreturnbool)
        {
            if (HandlerActive_SaveOnNew)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_SaveOnNew = (ExtCore_Delegate_NoParms_ReturnBoolxxx)System.Delegate.Combine(EventHandler_SaveOnNew, delegatenoparmsreturnbool);
            HandlerActive_SaveOnNew = true;
        }

        /// <summary>
        /// Passed straight through to the grid view, like the row context menu registration.
        /// </summary>
        public void RegisterSorted(EventHandler eventhandler)
        {
            datagridview.Register_Sorted(eventhandler);
        }

        /// <summary>
        /// Sets the text-changed handler on the last column, which must be a text box column.
        /// </summary>
        public void RegisterTextChanged_Custom(ExtCore_Delegate_TextChanged textchangedhandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TextChanged handler.");
            }

            if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn))
            {
                throw new ExtCore_Exception("Last column is not a text column.  Unable to register TextChanged handler.");
            }

            ExtDesk_DataGridViewTextBoxColumn extdeskdatagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn;

            // Plain assignment, so a second call replaces the earlier handler instead of adding to
            // it.
            extdeskdatagridviewtextboxcolumn.TextChanged = textchangedhandler;

            // Clearing ReadOnlyPrescribedOpt makes the column editable, and SaveFormat_Detail then
            // saves it with Updatable set to true.
            extdeskdatagridviewtextboxcolumn.GetExtension().ReadOnlyPrescribedOpt = false;
        }

        /// <summary>
        /// Sets the decimal translation handler on a text box column; decimal columns use
        /// RegisterTranslateDecimalHandler_Decimal instead.
        /// </summary>
        public void RegisterTranslateDecimalHandler(ExtCore_Delegate_TranslateDecimal translatedecimalhandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TranslateDecimal handler");
            }

            if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn))
            {
                throw new ExtCore_Exception("Column is not a text box column.  Unable to register TranslateDecimal handler.");
            }

            ((ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn).TranslateDecimalEvent = translatedecimalhandler;
        }

        /// <summary>
        /// Same as RegisterTranslateDecimalHandler but accepts only
        /// ExtDesk_DataGridViewDecimalColumn, so a text box column is rejected here.
        /// </summary>
        public void RegisterTranslateDecimalHandler_Decimal(ExtCore_Delegate_TranslateDecimal translatedecimalhandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TranslateDecimal handler");
            }

            if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewDecimalColumn))
            {
                throw new ExtCore_Exception("Column is not a decimal column.  Unable to register TranslateDecimal handler.");
            }

            ((ExtDesk_DataGridViewDecimalColumn)datagridview.LastDataGridViewColumn).TranslateDecimalEvent = translatedecimalhandler;
        }

        /// <summary>
        /// Accepts either a text box column or a link column, tried in that order; each branch
        /// returns once the handler is set.
        /// </summary>
        public void RegisterTranslateIntegerHandler(ExtCore_Delegate_TranslateInteger translateintegerhandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TranslateInteger handler");
            }

            if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn).TranslateIntegerEvent = translateintegerhandler;
                return;
            }

            if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)
            {
                ((ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn).TranslateIntegerEvent = translateintegerhandler;
                return;
            }

            // Reached only when the last column is neither of the two supported types.
            throw new ExtCore_Exception("TranslateInteger not supported for this column type.");
        }

        /// <summary>
        /// Long translation is supported on text box columns only, unlike the integer variant,
        /// which also accepts link columns.
        /// </summary>
        public void RegisterTranslateLongHandler(ExtCore_Delegate_TranslateLong translatelonghandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TranslateLong handler");
            }

            if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn))
            {
                throw new ExtCore_Exception("Column is not a text box column.  Unable to register TranslateLong handler.");
            }

            ((ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn).TranslateLongEvent = translatelonghandler;
        }

        /// <summary>
        /// Mirrors RegisterTranslateIntegerHandler but checks the link column type first, then the
        /// text box type.
        /// </summary>
        public void RegisterTranslateStringHandler(ExtCore_Delegate_StringUpdate translatestringhandler)
        {
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception("Column must be created before registering TranslateString handler");
            }

            if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)
            {
                ((ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn).TranslateStringEvent = translatestringhandler;
                return;
            }

            if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn).TranslateStringEvent = translatestringhandler;
                return;
            }

            throw new ExtCore_Exception("Column type not supported for translate string handler.");
        }

        /// <summary>
        /// Unlike the record events there is no flag here, so every call adds another handler to
        /// the multicast UpdateEvent.
        /// </summary>
        public void RegisterUpdate(ExtCore_Delegate_NoParms delegatenoparms)
        {
            UpdateEvent = (ExtCore_Delegate_NoParms)System.Delegate.Combine(UpdateEvent, delegatenoparms);
        }

        /// <summary>
        /// Removes the given column from the grid view's column collection.
        /// </summary>
        public void RemoveColumn(DataGridViewColumn datagridviewcolumn)
        {
            datagridview.Columns.Remove(datagridviewcolumn);
        }

        /// <summary>
        /// Drops the references to the bound table and view; nothing else in this method rebinds or
        /// clears the grid.
        /// </summary>
        public void Reset()
        {
            datatable = null;
            dataview = null;
        }

        /// <summary>
        /// Sets one row's height for the current wrap mode and calls PrepareSummaryGrid_Size only
        /// when the height actually changed, keeping the summary grid in step with the main grid.
        /// </summary>
        public void ResizeRow(int intRow)
        {
            if (WordWrapActive)
            {
                ExtDesk_DataGridViewRow extdeskrow = datagridview.GetRow(intRow);
                // The height is captured before auto-sizing so the final height, including any
                // extra padding, can be compared against it.
                int intHeightPrevious = extdeskrow.Height;

                // Auto-sizing ignores the header cell, so only data cell content sets the wrapped
                // height.
                datagridview.AutoResizeRow(intRow, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);

                // Extra padding is added only when the content needs more than one template row;
                // for example, with a template of 22 and content needing 40, an adjustment of 4
                // would give 44, while content fitting in 22 gets no padding.
                if (extdeskrow.Height > datagridview.RowTemplate.Height)
                {
                    extdeskrow.Height = extdeskrow.Height + datagridview.RowHeightWhenWrappedAdjustment;
                }

                // Recomputing the same wrapped height, such as 44 again, leaves the summary grid
                // untouched.
                if (extdeskrow.Height != intHeightPrevious)
                {
                    PrepareSummaryGrid_Size();
                }
            }
            else
            {
                // Without word wrap every row is forced back to the template height, and the
                // summary grid is resized only when a row actually had to change.
                ExtDesk_DataGridViewRow extdeskrow = datagridview.GetRow(intRow);
                if (extdeskrow.Height != datagridview.RowTemplate.Height)
                {
                    extdeskrow.Height = datagridview.RowTemplate.Height;
                    PrepareSummaryGrid_Size();
                }
            }
        }

        /// <summary>
        /// Applies the same height rules as ResizeRow but never calls PrepareSummaryGrid_Size,
        /// which suits callers that resize many rows and adjust the summary grid once themselves.
        /// </summary>
        public void ResizeRowSimple(int intRow)
        {
            if (WordWrapActive)
            {
                ExtDesk_DataGridViewRow extdeskrow = datagridview.GetRow(intRow);
                datagridview.AutoResizeRow(intRow, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
                if (extdeskrow.Height > datagridview.RowTemplate.Height)
                {
                    extdeskrow.Height = extdeskrow.Height + datagridview.RowHeightWhenWrappedAdjustment;
                }
            }
            else
            {
                ExtDesk_DataGridViewRow extdeskrow = datagridview.GetRow(intRow);
                if (extdeskrow.Height != datagridview.RowTemplate.Height)
                {
                    extdeskrow.Height = datagridview.RowTemplate.Height;
                }
            }
        }

        /// <summary>
        /// Saves the current layout under the format already identified by FormatHeaderId and
        /// writes an audit record when it commits.
        /// </summary>
        public void SaveFormat()
        {
            ExtCore_SqlConn extcoresqlconn = null;

            // A zero id means no format is loaded, so there is nothing to save under; SaveFormatAs
            // handles formats looked up by name.
            if (FormatHeaderId == 0)
            {
                throw new ExtCore_Exception();
            }

            // Fresh table objects are created on every save; SaveFormat_Detail reads these same
            // fields, so they must be set before it runs.
            sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
            sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true);

            // BeginAuditTran fills extcoresqlconn by reference, and every read, delete and insert
            // below runs on that one connection.
            sqlformatheader.BeginAuditTran(ref extcoresqlconn);

            bool blInsertNew = true;

            // The header is read by id, and the method's result decides which branch runs below.
            if (sqlformatheader.SqlReadConditional(extcoresqlconn, FormatHeaderId) != 0)
            {
                blInsertNew = false;
            }

            string strAuditDescription;

            // This branch runs when the read returned 0: the header's old detail rows are deleted
            // and a full new set is written, so the details match the grid exactly.
            if (blInsertNew)
            {
                //  existing format header
                sqlformatdetail.DeleteRowsForHeader(extcoresqlconn, sqlformatheader.FormatHeaderId.Data);
                SaveFormat_Detail(extcoresqlconn);

                strAuditDescription = "Updated Format: " + sqlformatheader.GetDescription();
            }
            else
            {
                //  new format header
                sqlformatheader.OwnerTableId.Data = sqltable.TableId;
                sqlformatheader.LocationId.Data = LocationId;
                sqlformatheader.Name.Text = FormatName;

                // Creation time and user are stamped only when a header is inserted, not when an
                // existing one is rewritten.
                sqlformatheader.DateCreated.Data = System.DateTime.Now;
                sqlformatheader.CreateUserId.Data = context.global.LogonUserIdFromUserTable;

                // The header is inserted before its details because SaveFormat_Detail copies
                // FormatHeaderId.Data into every detail row.
                sqlformatheader.SqlInsert(extcoresqlconn);

                SaveFormat_Detail(extcoresqlconn);
                strAuditDescription = "Created Format: " + sqlformatheader.GetDescription();
            }

            // The commit closes the transaction opened above, using audit code 43618 with the
            // header id and a description that says whether the format was updated or created.
            sqlformatheader.CommitAuditTran(ref extcoresqlconn, 43618, sqlformatheader.FormatHeaderId.Data, strAuditDescription);
        }

        /// <summary>
        /// Writes one format detail row per grid column in display order, through the caller's open
        /// connection and the sqlformatheader and sqlformatdetail fields the caller has already set
        /// up.
        /// </summary>
        public void SaveFormat_Detail(ExtCore_SqlConn sqlconn)
        {
            string strColumn;
            int intIdentifier, intAttributeId;
            int intDetailCount = 0;
            int intSubType;

            DataGridViewColumn datagridviewcolumn;
            ExtDesk_DataGridViewTextBoxColumn extdatagridviewtextboxcolumn;
            ExtCore_DescObj extcoredescobj = null;

            //  save all columns
            for (int i = 0; i < 5000; i++)
            {
                // Display indices are walked from 0 upward, with a cap of 5000, and the loop stops
                // at the first index with no column, so saving ends at any gap in the display
                // order.
                datagridviewcolumn = Find_ByDisplayIndex(i);

                if (datagridviewcolumn == null)
                {
                    break;
                }

                intDetailCount = 0;
                intSubType = 0;

                // Every column, including button columns, must map back to a column of sqltable by
                // its DataPropertyName, or saving the whole format fails.
                extcoredescobj = sqltable.FindColumnByGridColName(datagridviewcolumn.DataPropertyName);

                if (extcoredescobj == null)
                {
                    throw new ExtCore_Exception();
                }

                // The detail record is re-initialised for each column so no value carries over
                // from the previous column.
                sqlformatdetail.SqlInitialize();

                sqlformatdetail.FormatHeaderId.Data = sqlformatheader.FormatHeaderId.Data;
                sqlformatdetail.Heading.Text        = datagridviewcolumn.HeaderText;
                sqlformatdetail.Frozen.Data         = datagridviewcolumn.Frozen;
                // The sequence stores the display index i, so a reloaded format can restore the
                // column order.
                sqlformatdetail.Sequence.Data       = i;
                sqlformatdetail.Visible.Data        = datagridviewcolumn.Visible;
                sqlformatdetail.Wrap.Data           = datagridviewcolumn.GetExtension().WordWrap;
                sqlformatdetail.Width.Data          = datagridviewcolumn.Width;

                // Button columns are saved as column type 43698 and are never updatable.
                if (datagridviewcolumn is ExtDesk_DataGridViewButtonColumn)
                {
                    // Because continue runs before SqlInsert, a button column marked
                    // TemporaryUse_DoNotSaveInFormat gets no detail row, even though its fields
                    // were filled in above.
                    if (extcoredescobj.TemporaryUse_DoNotSaveInFormat) continue;
                    sqlformatdetail.ColumnType.Data = 43698;
                    sqlformatdetail.Updatable.Data  = false;
                }
                else
                {
                    // A column counts as updatable unless ReadOnlyPrescribedOpt is set;
                    // RegisterTextChanged_Custom clears that option.
                    if (datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt)
                    {
                        sqlformatdetail.Updatable.Data = false;
                    }
                    else
                    {
                        sqlformatdetail.Updatable.Data = true;
                    }

                    intIdentifier = datagridviewcolumn.GetExtension().ID;
                    sqlformatdetail.ColumnId.Data = intIdentifier;

                    // Ids below 1000000 are saved as ordinary table columns of type 43653; ids
                    // from 1000000 up are handled below by decoding the DataPropertyName.
                    if (intIdentifier < 1000000)
                    {
                        extcoredescobj = sqltable.FindColumnByGridColName(datagridviewcolumn.DataPropertyName);

                        if (extcoredescobj == null)
                        {
                            throw new ExtCore_Exception();
                        }

                        sqlformatdetail.ColumnType.Data = 43653;                        

                        if (datagridviewcolumn.GetExtension().JoinPath != null)
                        {
                            sqlformatdetail.JoinPath.Text = datagridviewcolumn.GetExtension().JoinPath;
                        }

                        // Date columns map the .NET standard format strings d, g and G to the
                        // stored patterns shown below; any other format string is stored as it is,
                        // and a date column that is not a text box column always gets MM/DD/YYYY.
                        if (extcoredescobj is ExtCore_DescDateTime)
                        {
                            sqlformatdetail.FormatCode.Data = 0;

                            if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
                            {
                                extdatagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;

                                if (extdatagridviewtextboxcolumn.DefaultCellStyle.Format == "d")
                                {
                                    sqlformatdetail.FormatString.Text = ("MM/DD/YYYY");
                                }
                                else if (extdatagridviewtextboxcolumn.DefaultCellStyle.Format == "g")
                                {
                                    sqlformatdetail.FormatString.Text = "MM/DD/YYYY HH:MM";
                                }
                                else if (extdatagridviewtextboxcolumn.DefaultCellStyle.Format == "G")
                                {
                                    sqlformatdetail.FormatString.Text = "MM/DD/YYYY HH:MM:SS";
                                }
                                else
                                {
                                    sqlformatdetail.FormatString.Text = extdatagridviewtextboxcolumn.DefaultCellStyle.Format;
                                }
                            }
                            else
                            {
                                sqlformatdetail.FormatString.Text = "MM/DD/YYYY";
                            }
                        }

                        // Filter settings are copied only for columns that support user filters;
                        // numeric ids are stored only when nonzero, and dates only when not
                        // flagged as null, so unset values are left as initialised.
                        if (extcoredescobj.SupportsUserFilter)
                        {
                            if (extcoredescobj.Where != null)
                            {
                                sqlformatdetail.WhereSQL.Text = extcoredescobj.Where;
                            }

                            if (extcoredescobj.WhereCommitteeID != 0)
                            {
                                sqlformatdetail.WhereCommitteeId.Data = extcoredescobj.WhereCommitteeID;
                            }

                            if (extcoredescobj.WhereEmailCampaignID != 0)
                            {
                                sqlformatdetail.WhereEmailCampaignId.Data = extcoredescobj.WhereEmailCampaignID;
                            }

                            sqlformatdetail.WhereDateSelection.Data     = extcoredescobj.WhereDateSelection;
                            sqlformatdetail.WhereDateFixed.Data         = extcoredescobj.WhereDateFixed;

                            if (!extcoredescobj.WhereDateFromNullValue) 
                            {
                                sqlformatdetail.WhereDateFrom.Data      = extcoredescobj.WhereDateFrom;
                            }

                            if (!extcoredescobj.WhereDateToNullValue)
                            {
                                sqlformatdetail.WhereDateTo.Data        = extcoredescobj.WhereDateTo;
                            }

                            if (extcoredescobj.WhereElectionID != 0)
                            {
                                sqlformatdetail.WhereElectionId.Data    = extcoredescobj.WhereElectionID;
                            }

                            if (extcoredescobj.WhereEventID != 0)
                            {
                                sqlformatdetail.WhereEventId.Data       = extcoredescobj.WhereEventID;
                            }
                        }

                        if (extcoredescobj.Derivation != null)
                        {
                            sqlformatdetail.Derivation.Text = extcoredescobj.Derivation;
                        }
                    }
                    else
                    {
                        // The property name encodes two six-digit numbers at fixed positions,
                        // selected by total length.
                        strColumn = datagridviewcolumn.DataPropertyName;

                        // For a 16-character name, Substring(2, 6) takes characters 2 to 7 as the
                        // group table id and Substring(10, 6) takes characters 10 to 15 as the
                        // attribute id; 24 and 25 character names read from 10 and 18 instead.
                        // Int32.Parse throws if any of these slices is not numeric.
                        if (strColumn.Length == 16) 
                        {
                            intDetailCount       = Int32.Parse(strColumn.Substring(2, 6));
                            intAttributeId       = Int32.Parse(strColumn.Substring(10, 6));
                        }
                        else if (strColumn.Length == 24)
                        {
                            intDetailCount       = Int32.Parse(strColumn.Substring(10, 6));
                            intAttributeId       = Int32.Parse(strColumn.Substring(18, 6));
                        }
                        else if (strColumn.Length == 25)
                        {
                            intDetailCount       = Int32.Parse(strColumn.Substring(10, 6));
                            intAttributeId       = Int32.Parse(strColumn.Substring(18, 6));

                            // The 25th character picks the subtype: D gives 1, V gives 2, and any
                            // other character fails the save.
                            switch (strColumn[24])
                            {
                                case 'D':
                                    {
                                        intSubType = 1;
                                    } break;

                                case 'V':
                                    {
                                        intSubType = 2;
                                    } break;

                                default:
                                    {
                                        throw new ExtCore_Exception();
                                    }
                            }
                        }
                        else
                        {
                            throw new ExtCore_Exception("Column = \"" + strColumn + "\"");
                        }

                        // The decoded group table id is stored first, and only the two ids below
                        // are supported; any other value throws.
                        sqlformatdetail.GroupTableId.Data = intDetailCount;

                        // Group table 43303 saves an attribute column of type 43654 with its
                        // subtype, while 5869 saves type 51405 and reuses the second decoded
                        // number as the election id.
                        if (intDetailCount == 43303)
                        {
                            sqlformatdetail.ColumnType.Data = 43654;
                            sqlformatdetail.AttributeId.Data = intAttributeId;

                            sqlformatdetail.AttributeSubType.Data = intSubType;
                        }
                        else if (intDetailCount == 5869)
                        {
                            sqlformatdetail.ColumnType.Data      = 51405;
                            sqlformatdetail.ElectionId.Data      = intAttributeId;
                        }
                        else
                        {
                            throw new ExtCore_Exception();
                        }
                    }
                }

                // Every column that was not skipped or rejected above is inserted on the caller's
                // connection, so all details join the caller's transaction.
                sqlformatdetail.SqlInsert(sqlconn);
            }
        }

        /// <summary>
        /// Saves the layout under FormatName for the current table and location, updating a format
        /// with that name if one is found, otherwise creating it, and then records the saved id and
        /// name on the grid unit.
        /// </summary>
        public void SaveFormatAs()
        {
            ExtCore_SqlConn extcoresqlconn = null;

            sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
            sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary, true);

            sqlformatheader.BeginAuditTran(ref extcoresqlconn);

            string strAuditDescription;

            // Unlike SaveFormat, this reads the header by table, location and name, so it does not
            // need FormatHeaderId to be set beforehand.
            if (sqlformatheader.ReadConditional(extcoresqlconn, sqltable.TableId, LocationId, FormatName) == 0)
            {
                //  existing format header
                sqlformatdetail.DeleteRowsForHeader(extcoresqlconn, sqlformatheader.FormatHeaderId.Data);
                SaveFormat_Detail(extcoresqlconn);
                strAuditDescription = "Updated Format: " + sqlformatheader.GetDescription();
            }
            else
            {
                //  new format header
                sqlformatheader.OwnerTableId.Data = sqltable.TableId;
                sqlformatheader.LocationId.Data = LocationId;
                sqlformatheader.Name.Text = FormatName;

                sqlformatheader.DateCreated.Data = System.DateTime.Now;
                sqlformatheader.CreateUserId.Data = context.global.LogonUserIdFromUserTable;

                sqlformatheader.SqlInsert(extcoresqlconn);
                SaveFormat_Detail(extcoresqlconn);
                strAuditDescription = "Created Format: " + sqlformatheader.GetDescription();
            }

            sqlformatheader.CommitAuditTran(ref extcoresqlconn, 43618, sqlformatheader.FormatHeaderId.Data, strAuditDescription);

            // Runs after the commit, passing the saved header's id and name to SetFormatName so
            // the grid unit is tied to the format just written.
            SetFormatName(sqlformatheader.FormatHeaderId.Data, sqlformatheader.Name.Text);
        }
    }
}
