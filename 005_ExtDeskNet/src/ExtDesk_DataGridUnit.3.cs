/*
 * Builds the grid's text-box columns and its tool strip, plus helpers that reset columns, lock
 * editing and release events on disposal. Many column methods are thin overloads that fill in
 * defaults (null join path, no word wrap, string type, a fixed width or format) and pass the call
 * on. The full builders run the duplicate check, set binding name, width, wrap and value type, add
 * the width to WidthWhenCompletelyVisible, record the column as LastDataGridViewColumn, add it to
 * the grid and build its menu. The date, time and numeric variants then install a new
 * DefaultCellStyle holding a format string and alignment, and some also set a merge keyword or
 * sort-menu wording. CreateToolStripButtons adds buttons in a fixed order driven by the Show flags
 * and disables edit-type buttons when ReadOnly is set, while DeleteAllColumns resets the width
 * total that column creation keeps adding to.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    ///
    ///					       ExtDesk_DataGridUnit
    ///
    /// Shows the grid to the user.
    /// 
    /// </summary>
	public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
	{
        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn( int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj )
        { return CreateTextBoxColumn( null, intId, strName, strHeading, intWidth, flgWordWrap, typeObj ); }

        // METHOD
        /// <summary>
        ///
		/// Textbox column.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn( string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj )
        {
            // Declare.
            ExtDesk_DataGridViewTextBoxColumn a1;

            // Create.
            a1 = new ExtDesk_DataGridViewTextBoxColumn( context );

            // Exception check (make sure that column doesn't exist already).
            EnsureColumnNotAlreadyDefined(strJoinPath, intId);

            // Name.
            a1.DataPropertyName = strName;
            // The short overload above passes null here, so a column made through it carries no
            // join path; this same join path and id pair was just handed to
            // EnsureColumnNotAlreadyDefined.
            a1.Extension.JoinPath = strJoinPath;
            a1.Extension.ID = intId;
            // Name equals DataPropertyName, so the column binds to the data field of that name and
            // can also be found by that name in the grid's Columns collection.
            a1.Name = strName;

            // Forms.
            a1.SortMode = InitialSortMode;
            // Width is in pixels and is also the amount added to WidthWhenCompletelyVisible below,
            // so the stored total follows the widths passed in, not widths the user later drags
            // to.
            a1.Width = intWidth;

            // Word wrap?
            a1.FillWeight = 1;
            // The wrap request is recorded on Extension.WordWrap whether or not wrapping is
            // switched on now, so the column remembers that it asked for wrap even when it starts
            // single-line.
            if (flgWordWrap) 
            {
                a1.Extension.WordWrap = true;

                // Actual wrapping needs both the grid-wide WordWrapSetting and a width of at least
                // MinColWidthForWordWrap; with wrap requested but WordWrapSetting false, or a
                // column narrower than that minimum, the flag is kept and the cells stay on one
                // line.
                if (WordWrapSetting == true && intWidth >= datagridview.MinColWidthForWordWrap)
                {
                    // WrapMode True lets the cell text of this column break onto several lines.
                    a1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

            // Type.
            a1.ValueType = typeObj;

            // Update.
            WidthWhenCompletelyVisible += intWidth;
            // A width of zero adds nothing to the total and hides the column, so a bound but
            // invisible column is made just by passing 0.
            if (intWidth == 0) { a1.Visible = false; }

            // Add.
            datagridview.LastDataGridViewColumn = a1;
            // LastDataGridViewColumn is set before the Add call, so it already points at this
            // column while the grid handles the addition.
            datagridview.Columns.Add(a1);

            // Forms.
            a1.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell( context );
            // HeaderText is stored in the header cell, so it has to be set after the custom header
            // cell replaces the default one; set earlier, the heading would be lost with the
            // discarded cell.
            a1.HeaderText = strHeading;
            // A fresh style object is created before the font is set, so this header does not
            // share its style object with another header.
            a1.HeaderCell.Style = new DataGridViewCellStyle();
            a1.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;

            // Create menu.
            a1.CreateMenu();

            // Return.
            return a1;
        }

        // METHOD
        /// <summary>
        ///
		/// Textbox column with MaxLength.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn( string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgWordWrap, int intMaxLength, Type typeObj )
        {
            // Declare.
            ExtDesk_DataGridViewTextBoxColumn a1;

            // Create.
            a1 = new ExtDesk_DataGridViewTextBoxColumn( context );

            // Exception check (make sure that column doesn't exist already).
            EnsureColumnNotAlreadyDefined(strJoinPath, intId);

            // Name.
            a1.DataPropertyName = strName;
            // As in the plain builder, JoinPath and ID go on Extension and are the same pair
            // passed to the duplicate check just above.
            a1.Extension.JoinPath = strJoinPath;
            a1.Extension.ID = intId;
            a1.Name = strName;

            // Forms.
            a1.MaxInputLength = intMaxLength;
            // MaxInputLength, set just above, limits how many characters can be typed into a cell
            // of this column, and WinForms rejects a negative value; SortMode comes from the
            // unit-wide InitialSortMode, as in the plain builder.
            a1.SortMode = InitialSortMode;
            a1.Width = intWidth;

            // Word wrap?
            a1.FillWeight = 1;
            // Same wrap rule as the builder without a length limit: the request is always
            // recorded, and real wrapping depends on WordWrapSetting and the width.
            if (flgWordWrap) 
            {
                a1.Extension.WordWrap = true;

                if (WordWrapSetting == true && intWidth >= datagridview.MinColWidthForWordWrap)
                {
                    a1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

            // Type.
            a1.ValueType = typeObj;

            // Update.
            WidthWhenCompletelyVisible += intWidth;
            // Zero width both hides the column and leaves WidthWhenCompletelyVisible unchanged;
            // for example, after a reset to 4, columns of 120 and 0 leave the total at 124.
            if (intWidth == 0) { a1.Visible = false; }

            // Add.
            datagridview.LastDataGridViewColumn = a1;
            // The column goes into the grid only after the duplicate check and all of its
            // properties except the header have been set.
            datagridview.Columns.Add(a1);

            // Forms.
            a1.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell( context );
            // The heading is assigned after the header cell swap for the same reason as in the
            // builder above.
            a1.HeaderText = strHeading;
            a1.HeaderCell.Style = new DataGridViewCellStyle();
            a1.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;

            // Create menu.
            a1.CreateMenu();

            // Return.
            return a1;
        }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, Type typeObj )
        { return CreateTextBoxColumn_AdditionalInstance( intId, intAdditionalInstanceId, strName, strHeading, intWidth, false, typeObj ); }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, int intMaxLength )
        { return CreateTextBoxColumn_AdditionalInstance( strJoinPath, intId, intAdditionalInstanceId, strName,  strHeading, intWidth, false, intMaxLength);  }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth ) 
        { return CreateTextBoxColumn_AdditionalInstance( strJoinPath, intId, intAdditionalInstanceId, strName, strHeading, intWidth, false ); }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, Type typeObj )
        { return CreateTextBoxColumn_AdditionalInstance( strJoinPath, intId, intAdditionalInstanceId, strName, strHeading, intWidth, false, typeObj ); }
       
        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, int intMaxLength, Type typeObj )
        { return CreateTextBoxColumn_AdditionalInstance(strJoinPath, intId, intAdditionalInstanceId, strName, strHeading, intWidth, false, intMaxLength, typeObj); }

        // METHOD
        /// <summary>
        ///
        /// Textbox column.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj ) 
        { return CreateTextBoxColumn_AdditionalInstance( null, intId, intAdditionalInstanceId, strName, strHeading, intWidth, flgWordWrap, typeObj ); } 

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, bool flgWordWrap, int intMaxLength )
        { return CreateTextBoxColumn_AdditionalInstance( strJoinPath, intId, intAdditionalInstanceId, strName, strHeading, intWidth, flgWordWrap, intMaxLength, typeof( string ) ); }
        
        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, bool flgWordWrap ) 
        { return CreateTextBoxColumn_AdditionalInstance( strJoinPath, intId, intAdditionalInstanceId, strName, strHeading, intWidth, flgWordWrap, typeof( string ) ); }

        // METHOD
        /// <summary>
        ///
        /// Textbox column.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, bool flgWordWrap, Type typeObj )
        {
            // Declare.
            ExtDesk_DataGridViewTextBoxColumn a1;

            // Create.
            a1 = new ExtDesk_DataGridViewTextBoxColumn( context );

            // Exception check (make sure that column doesn't exist already).
            EnsureColumnNotAlreadyDefined(strJoinPath, intId, intAdditionalInstanceId );

            // Name.
            a1.DataPropertyName = strName;
            // The additional-instance builders store a third key, AdditionalInstanceId, which is
            // handed to the duplicate check together with the join path and id.
            a1.Extension.JoinPath = strJoinPath;
            a1.Extension.ID = intId;
            a1.Extension.AdditionalInstanceId = intAdditionalInstanceId;
            a1.Name = strName;

            // Forms.
            a1.HeaderText = strHeading;
            // Unlike the two builders above, the heading here is set on the column's default
            // header cell, no custom header cell or header font is installed, and SortMode is not
            // taken from InitialSortMode.
            a1.Width = intWidth;

            // Word wrap?
            a1.FillWeight = 1;
            // The wrap request is recorded unconditionally; WrapMode changes only when
            // WordWrapSetting is on and the width reaches MinColWidthForWordWrap.
            if (flgWordWrap) 
            {
                a1.Extension.WordWrap = true;

                if (WordWrapSetting == true && intWidth >= datagridview.MinColWidthForWordWrap) 
                {
                    a1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

            // Type.
            a1.ValueType = typeObj;

            // Update.
            WidthWhenCompletelyVisible += intWidth;
            // Zero width hides the column and adds nothing to WidthWhenCompletelyVisible, as in
            // the other builders.
            if (intWidth == 0) { a1.Visible = false; }

            // Add.
            datagridview.LastDataGridViewColumn = a1;
            // The column is added to the grid, then CreateMenu runs last, once name, width, wrap
            // and type are in place.
            datagridview.Columns.Add(a1);

            // Create menu.
            a1.CreateMenu();

            // Return.
            return a1;
        }
    
        // METHOD
        /// <summary>
        ///
		/// Textbox column with MaxLength.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_AdditionalInstance( string strJoinPath, int intId, int intAdditionalInstanceId, string strName, string strHeading, int intWidth, bool flgWordWrap, int intMaxLength, Type typeObj )
        {
            // Declare.
            ExtDesk_DataGridViewTextBoxColumn a1;

            // Create.
            a1 = new ExtDesk_DataGridViewTextBoxColumn( context );

            // Exception check (make sure that column doesn't exist already).
            EnsureColumnNotAlreadyDefined(strJoinPath, intId, intAdditionalInstanceId);

            // Name.
            a1.DataPropertyName = strName;
            // The same three values, join path, id and AdditionalInstanceId, that went to the
            // duplicate check are stored on Extension.
            a1.Extension.JoinPath = strJoinPath;
            a1.Extension.ID = intId;
            a1.Extension.AdditionalInstanceId = intAdditionalInstanceId;
            a1.Name = strName;

            // Forms.
            a1.HeaderText = strHeading;
            // MaxInputLength caps typed input per cell for this column; the overloads that pass no
            // length limit reach the builder above and keep the WinForms default.
            a1.MaxInputLength = intMaxLength;
            a1.Width = intWidth;

            // Word wrap?
            a1.FillWeight = 1;
            if (flgWordWrap)
            {
                a1.Extension.WordWrap = true;

                if (WordWrapSetting == true && intWidth >= datagridview.MinColWidthForWordWrap)
                {
                    a1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

            // Type.
            a1.ValueType = typeObj;

            // Update.
            WidthWhenCompletelyVisible += intWidth;
            // A hidden zero-width column still gets a menu and a binding, but contributes nothing
            // to the visible width total.
            if (intWidth == 0) { a1.Visible = false; }

            // Add.
            datagridview.LastDataGridViewColumn = a1;
            // Adding happens only after all column properties are set, so the grid receives a
            // finished column.
            datagridview.Columns.Add(a1);

            // Create menu.
            a1.CreateMenu();

            // Return.
            return a1;
        }

        // METHOD
        /// <summary>
        ///
        /// Date only - like m/d/yy.
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Date(ExtCore_DescObj descobj, string strHeading)
        {
            // Format.
            string strFormat = "d";
            // A descriptor of date-time kind can override the short-date default "d"; any other
            // descriptor, or a date-time one whose DefaultDisplayFormat is null, keeps "d".
            if (descobj is ExtCore_DescDateTime)
            {
                ExtCore_DescDateTime descDateTime = (ExtCore_DescDateTime)descobj;

                if (descDateTime.DefaultDisplayFormat != null)
                {
                    strFormat = descDateTime.DefaultDisplayFormat;
                }
            }

            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    descobj,
                    strHeading,
                    67);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();		// midnight 7/2/2013

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // Assigning a new DataGridViewCellStyle replaces the whole default style made at
            // creation, so a WrapMode set there is gone and only the format and alignment set here
            // remain.
            a.DefaultCellStyle.Format = strFormat;
            // Dates are right-aligned, while the date-time builders below align left.
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date only - like m/d/yy.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Date( int intId, string strName, string strHeading )
        {
            // Format.
            string strFormat = "d";

            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    intId, 
                    strName,
                    strHeading,
                    67);


            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // Same style replacement as the descriptor overload, but the format is always "d"
            // because there is no descriptor to override it; the width is 67 in both.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date only with a switch to not show it - like m/d/yy.
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <param name="bool1"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Date(ExtCore_DescObj descobj, string strHeading, bool bool1)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn_Date(descobj, strHeading);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();       // midnight 7/2/2013

            // Hide.
            a.Visible = false;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date + Time (11/5/2012 10:50 PM).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_DateTime(string strFormat, ExtCore_DescObj descobj, string strHeading)
        {
            // Range Check.
            int intWidth;
            // Width is picked from the format: "g" (short date and short time) gets 120, "hh:mm
            // tt" (12-hour time with AM/PM) gets 60, and any other string, including "G", gets
            // 135.
            if (strFormat == "g")
            {
                intWidth = 120; // 10/9/2012 was 105 but added new column for tracking - so made more room.
            }
            else if (strFormat == "hh:mm tt")
            {
                intWidth = 60;
            }
            else
            {
                intWidth = 135;  // 10/9/2012 - was 120 (increase of 15 pixels).
            }

            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    descobj,
                    strHeading,
                    intWidth);

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // The caller's format is used as given, so a string outside the three cases still
            // formats the cells, only at the 135 default width; this overload sets no
            // MergeKeyword, and CreateTextBoxColumn_DateTime_HHMM sets it after calling here.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date + Time (11/5/2012 10:50 PM).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_DateTime(ExtCore_DescObj descobj, string strHeading)
        { return CreateTextBoxColumn_DateTime( descobj, strHeading, 130 ); }

        // METHOD
        /// <summary>
        ///
        /// Date + Time (11/5/2012 10:50 PM).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_DateTime(ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    descobj,
                    strHeading,
                    intWidth);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();   // midnight 7/2/2013

            // Format.
            string strFormat = "G";

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // "G" is the general date with long time, so seconds are shown; the width is whatever
            // the caller passed, 130 when called through the two-argument overload.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Sort On Bottom.
            a.UpdateMenuText_SortAscending("Sort ascending (most recent time on bottom)");
            // Both sort menu labels are reworded so the user sees which end of the list holds the
            // most recent time.
            a.UpdateMenuText_SortDescending("Sort descending (most recent time on top)"); // was bottom, worked but was too confusing.

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date + Time (11/5/2012 10:50 PM).
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_DateTime( int intId, string strName, string strHeading)
        {
            // Format.
            string strFormat = "G";

            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    intId,
                    strName,
                    strHeading,
                    135);          // 10/9/2012 - was 120 (increase of 15 pixels).

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // With no descriptor, this overload uses a fixed 135 width and no merge keyword, but
            // the same "G" format, left alignment and sort labels as the descriptor overload.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Sort On Bottom.
            a.UpdateMenuText_SortAscending("Sort ascending (most recent time on bottom)");
            a.UpdateMenuText_SortDescending("Sort descending (most recent time on top)"); // was bottom, worked but was too confusing.

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Date + Time plus show hour and minute (11/5/2012 10:50 PM).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_DateTime_HHMM(ExtCore_DescObj descobj, string strHeading)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn_DateTime(
                    "g",
                    descobj,
                    strHeading);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();       // midnight 7/2/2013

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Within a column, specify a numeric format like "N3" (three decimal places).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(ExtCore_DescObj descobj, string strHeading, int intWidth, string strFormat)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    descobj,
                    strHeading,
                    intWidth);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();   // midnight 7/2/2013

            // Range check.
            if (strFormat == "N6")
            {
                // Each recognised standard code from N6 down to N0 is swapped for a custom pattern
                // with exactly that many zero digits after the point and a matching
                // DecimalPositions; any other string, such as "N8", passes through unchanged and
                // DecimalPositions is left as it was.
                strFormat = "###,###,###.000000";
                a.DecimalPositions = 6;
            }
            else if (strFormat == "N5")
            {
                strFormat = "###,###,###.00000";
                a.DecimalPositions = 5;

            }
            else if (strFormat == "N4")
            {
                strFormat = "###,###,###.0000";
                a.DecimalPositions = 4;

            }
            else if (strFormat == "N3")
            {
                // Example: with N3 the pattern becomes "###,###,###.000", so 3.45 shows as 3.450
                // and 1234.5 as 1,234.500.
                strFormat = "###,###,###.000";
                a.DecimalPositions = 3;
            }
            else if (strFormat == "N2")
            {
                // Because every digit before the point is "#", a value below one shows without a
                // leading zero; for example 0.5 under N2 displays as .50.
                strFormat = "###,###,###.00";
                a.DecimalPositions = 2;
            }
            else if (strFormat == "N1")
            {
                strFormat = "###,###,###.0";
                a.DecimalPositions = 1;
            }
            else if (strFormat == "N0")
            {
                // The N0 pattern ends in "0" rather than "#", so zero still shows as 0 and
                // 12333232 shows as 12,333,232.
                strFormat = "###,###,##0";
                a.DecimalPositions = 0;
            }

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // The new style replaces the one made at creation and carries the custom pattern, and
            // right alignment lines the digits up.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Within a column, specify a numeric format like "N3" (three decimal places).
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format(int intId, string strName, string strHeading, int intWidth, string strFormat)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    intId,
                    strName,
                    strHeading,
                    intWidth);

            // Sort.
            a.UpdateMenuText_SortAscending("Sort ascending (0-9)");
            // Only this id-based overload relabels the sort menu items for numbers; the
            // descriptor-based one keeps the labels the column got at creation.
            a.UpdateMenuText_SortDescending("Sort descending (9-0)");

            // Range check.
            if (strFormat == "N6")
            {
                // N6 through N0 map to custom patterns exactly as in the descriptor overload, for
                // example N4 gives "###,###,###.0000" with DecimalPositions 4.
                strFormat = "###,###,###.000000";
                a.DecimalPositions = 6;
            }
            else if (strFormat == "N5")
            {
                strFormat = "###,###,###.00000";
                a.DecimalPositions = 5;
            }
            else if (strFormat == "N4")
            {
                strFormat = "###,###,###.0000";
                a.DecimalPositions = 4;
            }
            else if (strFormat == "N3")
            {
                strFormat = "###,###,###.000";
                a.DecimalPositions = 3;
            }
            else if (strFormat == "N2")
            {
                strFormat = "###,###,###.00";
                a.DecimalPositions = 2;
            }
            else if (strFormat == "N1")
            {
                strFormat = "###,###,###.0";
                a.DecimalPositions = 1;
            }
            else if (strFormat == "N0")
            {
                strFormat = "###,###,##0";
                a.DecimalPositions = 0;
            }

            // Forms.
            a.DefaultCellStyle = new DataGridViewCellStyle();
            // Because the style is replaced after the mapping, the cells are formatted with the
            // custom pattern, not the caller's code, whenever the code was recognised.
            a.DefaultCellStyle.Format = strFormat;
            a.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Format to integer i.e. 12,333,232
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format0(ExtCore_DescObj descobj, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(descobj, strHeading, intWidth, "N0"); }
 
        // METHOD
        /// <summary>
        ///
        /// Format to integer i.e. 12,333,232
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format0(int intId, string strName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N0"); }

        // METHOD
        /// <summary>
        ///
        /// Format to integer i.e. 12,333,232
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format0(int intId, string strName, string strDisplayName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N0"); }

        // METHOD
        /// <summary>
        ///
        /// Format to two decimals i.e. 34.50
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format2(ExtCore_DescObj descobj, string strHeading, int intWidth) 
        { return CreateTextBoxColumn_Format(descobj, strHeading, intWidth, "N2"); }

        // METHOD
        /// <summary>
        ///
        /// Format to two decimals i.e. 34.50
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format2(int intId, string strName, string strHeading, int intWidth) 
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N2"); }

        // METHOD
        /// <summary>
        ///
        /// Format to two decimals i.e. 34.50
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format2(int intId, string strName, string strDisplayName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N2"); } 

        // METHOD
        /// <summary>
        ///
        /// Format to 3.450 (x.xxx).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format3(ExtCore_DescObj descobj, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(descobj, strHeading, intWidth, "N3"); }

        // METHOD
        /// <summary>
        ///
        /// Format to 3.450 (x.xxx).
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format3(int intId, string strName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N3"); }

        // METHOD
        /// <summary>
        ///
        /// Format to 3.4500 (x.xxxx).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format4(ExtCore_DescObj descobj, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(descobj, strHeading, intWidth, "N4"); }

        // METHOD
        /// <summary>
        ///
        /// Format to 3.4500 (x.xxxx).
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format4(int intId, string strName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N4"); }

        // METHOD
        /// <summary>
        ///
        /// Format with standard "N8" (eight decimal places).
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format8(ExtCore_DescObj descobj, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(descobj, strHeading, intWidth, "N8"); }

        // METHOD
        /// <summary>
        ///
        /// Format with standard "N8" (eight decimal places).
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Format8(int intId, string strName, string strHeading, int intWidth)
        { return CreateTextBoxColumn_Format(intId, strName, strHeading, intWidth, "N8"); }

        // METHOD
        /// <summary>
        ///
        /// Key column - hidden unless keys are shown for debugging.
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Key(ExtCore_DescObj descobj, string strHeading)
        {
            // Key columns get 50 pixels only while the global DebugShowKeys flag is on, and
            // otherwise width 0; the flag is read once here, so changing it later does not resize
            // key columns that already exist.
            if (context.@global.DebugShowKeys == true)
            {
                return CreateTextBoxColumn(descobj, strHeading, 50);
            }
            else 
            {
                return CreateTextBoxColumn(descobj, strHeading, 0);
            }
        }

        // METHOD
        /// <summary>
        ///
        /// Phone column.
        /// 
        /// </summary>
        /// <param name="descobj"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Phone(ExtCore_DescObj descobj, string strHeading, int intWidth)
        { return CreateTextBoxColumn(descobj, strHeading, intWidth); }

        // METHOD
        /// <summary>
        ///
        /// Phone column.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Phone(int intId, string strName, string strHeading, int intWidth)
        { return CreateTextBoxColumn(intId, strName, strHeading, intWidth); }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_TranslateInteger translateintegerhandler)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    descobj,
                    strHeading,
                    intWidth);

            // Merge.
            a.Extension.MergeKeyword = descobj.GetMergeKeyword();   // midnight 7/2/2013

            // Translate.
            a.TranslateIntegerEvent = translateintegerhandler;

            // Returm.
            return a;
        }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateInteger(int intId, string strName, string strHeading, int intWidth, ExtCore_Delegate_TranslateInteger translateintegerhandler)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                    intId,
                    strName,
                    strHeading,
                    intWidth);

            // Translate.
            a.TranslateIntegerEvent = translateintegerhandler;

            // Return.
            return a;
        }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(ExtCore_DescObj descobj, string strHeading, int intWidth, ExtCore_Delegate_StringUpdate translatestringhandler)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                   descobj,
                   strHeading,
                   intWidth);

            // Return.
            return a;
        }

        // METHOD
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_TranslateString(int intId, string strName, string strHeading, int intWidth, ExtCore_Delegate_StringUpdate translatestringhandler)
        {
            // Setup.
            ExtDesk_DataGridViewTextBoxColumn a =
                CreateTextBoxColumn(
                  intId,
                  strName,
                  strHeading,
                  intWidth);

            // Return.
            return a;
        }

        // METHOD
        /// <summary>
        ///
        /// Not bound.
        /// 
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strHeading"></param>
        /// <returns></returns>
        public ExtDesk_DataGridViewTextBoxColumn CreateTextBoxColumn_Unbound(string strName, string strHeading, int intWidth)
        {
            // Declare.
            ExtDesk_DataGridViewTextBoxColumn a1;

            // Create.
            a1 = new ExtDesk_DataGridViewTextBoxColumn( context );

            // Name.
            a1.Name = strName;

            // Forms.
            a1.HeaderText = strHeading;
            // An unbound column gets no DataPropertyName, join path, id, duplicate check, value
            // type, custom header cell or menu, only a name, heading and width.
            a1.Width = intWidth;

            // Update.
            WidthWhenCompletelyVisible += intWidth;
            // It is still counted in WidthWhenCompletelyVisible and hidden at width 0, the same as
            // bound columns.
            if (intWidth == 0) { a1.Visible = false; }

            // Add.
            datagridview.LastDataGridViewColumn = a1;
            // It also becomes LastDataGridViewColumn, so after this call that field points at the
            // unbound column.
            datagridview.Columns.Add(a1);

            // Return.
            return a1;
        }

        // METHOD
        /// <summary>
        /// 
        /// Creates the tool strip buttons.
        /// 
        /// </summary>
        public void CreateToolStripButtons()
		{
            // Modeless list vs. map.
            if (ShowMapButton == true)
            {
                // The list and map buttons are only added together and both toggle on click; the
                // list one starts checked, the map one unchecked.
                toolstrip.AddSeparator();
                toolstripbuttonList = toolstrip.AddButton("[Alex] List", "List view", ExtDesk_Icon.grid_16, new EventHandler(OnClickList)); 
                toolstripbuttonList.CheckOnClick = true;
                toolstripbuttonList.Checked = true;

                toolstripbuttonMap = toolstrip.AddButton("[Alex] Map", "Map view", ExtDesk_Icon.grid_16, new EventHandler(OnClickMap));
                toolstripbuttonMap.CheckOnClick = true;
            }
 

            // Allow record updating feature.
            if (AllowEdit == true)
            {
                // The Edit toggle starts unchecked, so the list opens without updates allowed
                // until the user clicks it.
                toolstrip.AddSeparator();
                toolstripbuttonEdit = toolstrip.AddButton("Edit", "Allow Updates.", ExtDesk_Icon.properties16, new EventHandler(OnClickEdit));
                toolstripbuttonEdit.CheckOnClick = true;
                toolstripbuttonEdit.Checked = false;

                // A ReadOnly unit still shows Edit, New and Delete when their Show flags are set,
                // but with Enabled false.
                if (ReadOnly == true)
                {
                    toolstripbuttonEdit.Enabled = false;
                }
            }

            // new.
            if (ShowNewButton == true)
            {
                toolstrip.AddSeparator();
                toolstripbuttonNew = toolstrip.AddButton("New", "Create a new record.", ExtDesk_Icon.field_insertb16, new EventHandler(OnClickNew));

                if (ReadOnly == true)
                {
                    toolstripbuttonNew.Enabled = false;
                }
            }

            // Allow special child buttons specific to module.
            CreateToolStripButtons_AfterNewButton();

            // Delete.
            if (ShowDeleteButton == true)
            {
                // The hook CreateToolStripButtons_AfterNewButton has just run, so any buttons an
                // override adds sit between New and Delete; the base hook adds nothing.
                toolstrip.AddSeparator();
                toolstripbuttonDelete = toolstrip.AddButton("Delete", "Delete a record.", ExtDesk_Icon.delete_x16, new EventHandler(OnClickDelete));

                if (ReadOnly == true)
                {
                    toolstripbuttonDelete.Enabled = false;
                }
            }

            // Refresh.
            if (ShowRefreshButton == true)
            {
                toolstrip.AddSeparator();
                // Refresh has no ReadOnly check, so it stays enabled on a read-only unit.
                toolstripbuttonRefresh = toolstrip.AddButton("Refresh", "Reload list in order to bring in new records.", ExtDesk_Icon.refresh_square16, new EventHandler(OnClickRefresh));
            }

            // Separator.
            if (ShowSortButton == true ||
                ShowFilterButton == true ||
                ShowFormatButton == true ||
                ShowWrapButton == true)
            {
                // One separator is shared by the sort, filter, format and wrap group and is added
                // only if at least one of their flags is set.
                toolstrip.AddSeparator();
            }

            // Sort.
            if (ShowSortButton == true)
            {
                toolstripbuttonSort = toolstrip.AddButton("Sort", "Specify sort of display (columns, order, etc.).", ExtDesk_Icon.table_b16, new EventHandler(OnClickSort));
            }

            // Format.
            if (ShowFormatButton == true)
            {
                toolstripdropdownbuttonFormat = toolstrip.AddDropDownButton("Format", "Control layout of display (columns, formatting, visibility, etc.).", ExtDesk_Icon.table16);
                // The Format drop-down is stored in its field before LoadFormatDropDown runs, so
                // the loader finds the new button there.
                LoadFormatDropDown();
            }

            // Wrap.
            if (ShowWrapButton == true)
            {
                toolstripbuttonWrap = toolstrip.AddButton("Wrap", "Wrap text onto multiple lines (note - you can set the initial default via the Settings drop-down menu).", ExtDesk_Icon.word_wrap_grid16, new EventHandler(OnClickWrap));
                toolstripbuttonWrap.CheckOnClick = true;
                // The Wrap toggle starts in the state of WordWrapSetting, the same setting the
                // column builders consult when choosing a WrapMode.
                toolstripbuttonWrap.Checked = WordWrapSetting;
            }

            // Separator.
            toolstrip.AddSeparator();

            // Move up and down arrows.
            if (ShowUpDownArrows == true)
            {
                // Move row up.
                toolstripbuttonMoveUp = toolstrip.AddButton(null, "Move row up.", ExtDesk_Icon.arrowup_green16, new EventHandler(OnClickMoveUp));

                // Move row down.
                toolstripbuttonMoveDown = toolstrip.AddButton(null, "Move row down.", ExtDesk_Icon.arrowdown_green16, new EventHandler(OnClickMoveDown));

                // Separator.
                toolstrip.AddSeparator();
            }

            // Export.
            if (ShowExportButton == true)
            {
                toolstripbuttonExport = toolstrip.AddButton("Export", "Export contents of list.", ExtDesk_Icon.export16, new EventHandler(OnClickExport));

                // Export is still shown when AllowExport is false, just disabled; in developer
                // sessions the separate Excel export button, if it exists, is disabled too.
                if (AllowExport == false)
                {
                    toolstripbuttonExport.Enabled = false;

                    if (context.@global.Developer == true)
                    {
                        if (toolstripbuttonExcelExport != null) { toolstripbuttonExcelExport.Enabled = false; }
                    }
                }
            }

            // Print.
            if (ShowPrintButton == true)
            {
                toolstripbuttonPrint = toolstrip.AddButton("Print", "Print contents of list.", ExtDesk_Icon.print16, new EventHandler(OnClickPrint));
            }

            // Pivot.
            if (ShowPivotButton == true)
            {
                toolstrip.AddSeparator();
                // Pivot and Chart each get their own leading separator, so they appear as separate
                // groups after Print.
                toolstripbuttonPivot = toolstrip.AddButton("Pivot", "Create pivot table.", ExtDesk_Icon.table_b16, new EventHandler(OnClickPivot));
            }

            // Chart.
            if (ShowChartButton == true)
            {
                toolstrip.AddSeparator();
                toolstrip.AddButton("Chart", "Create chart using contents of list.", ExtDesk_Icon.grid_16, new EventHandler(OnClickChart));
            }

            // Debug.
            if (context.@global.Developer == true && context.@global.DebugMode == true)
            {
                // The debug button appears only when both the Developer and DebugMode global flags
                // are on, and it has an empty tooltip and no icon.
                toolstrip.AddButton("[Internal] Debug", "", null, new EventHandler(OnClickDebug));
            }
		}

        // METHOD
        public virtual void CreateToolStripButtons_AfterNewButton()
        {
        }

        // METHOD
        /// <summary>
        ///
        /// Remove all columns.
        /// </summary>
        public void DeleteAllColumns()
		{
            // Reset.
            datagridview.Columns.Clear();
            // WidthWhenCompletelyVisible starts again from 4, and each column created afterwards
            // adds its width; for example, adding columns of 67 and 135 after a reset gives 206.
            WidthWhenCompletelyVisible = 0 + 1 + 1 + 1 + 1; // 4 initially.
		}

        // METHOD
        /// <summary>
        ///
        /// Disable columns.
        /// 
        /// </summary>
        public void DisableColumnEdit()
        {
            // Declare.
            DataGridViewColumn dataGridViewColumn;

            // Process.
            for (int i = 0; i < datagridview.Columns.Count; i++ )
            {
                // The loop walks every column currently in the grid by index.
                dataGridViewColumn = datagridview.GetColumn(i);

                // Every column becomes read-only except a check-box column whose IncludeColumn is
                // true, so such an include tick box stays clickable while text columns and other
                // check-box columns are locked.
                if ((dataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn && ((ExtDesk_DataGridViewCheckBoxColumn)dataGridViewColumn).IncludeColumn == true) == false)
                {
                    dataGridViewColumn.ReadOnly = true;
                }
            }

            // Invalidate makes the grid repaint so the changed column settings take effect on
            // screen at once.
            datagridview.Invalidate();
        }

        // METHOD
        /// <summary>
        ///
        /// Disable List.
        /// </summary>
        public void DisableEdit()
        {
            // The New button is switched off and ReadOnlyOptAlt is set; the columns themselves are
            // left alone, which is what DisableColumnEdit handles.
            SetEnableState_NewButton(false);

            ReadOnlyOptAlt = true;
        }

        /// <summary>
        /// The IsDisposed guard below makes a second call return at once, so the events are cleared
        /// and base.Dispose runs only on the first call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed == true) { return; }

            // Event fields are cleared only on explicit disposal; when disposing is false, only
            // base.Dispose runs. The caption label is disposed here only when it has no parent,
            // because a parented control is disposed along with its parent.
            if (disposing == true)
            {
                // New menu item stuff.
                if (ApplyAfter != null)
                {
                    // Removing the delegate from itself leaves null, so every handler chained on
                    // ApplyAfter is dropped in one step.
                    ApplyAfter = (ExtCore_Delegate_DataRow)System.Delegate.Remove(ApplyAfter, ApplyAfter);
                }

                // Change notification. 
                BoolChanged = null;
                // Setting each event field to null drops all of its subscribers, so the unit no
                // longer references their owners after disposal.
                CellContextMenuStripNeededEventHandler = null;
                CellFormatting = null;
                DecimalChanged = null;
                DragDrop = null;
                DragOver = null;
                EnsureSelected = null;
                MouseDown = null;
                MouseMove = null;
                MouseUp = null;
                OpenExisting = null;
                OpenExisting_TwoIntegers = null;
                RowContextMenuStripNeededEventHAndler = null;
                SelectExisting = null;
                TextChanged = null;
                UpdateEvent = null;
                EnsureSelected = null;
                CurrentRowChanged = null;

                // IAttributeUnit
                HideUndoLog = null;

                // ExtDesk_DataGridUnit
                EventHandler_IsAttributeDeletable = null;
                // The unit-specific callbacks are released the same way, so none of them can be
                // invoked through this unit after disposal.
                EventHandler_IsAttributeInUse = null;
                EventHandler_SetHeading = null;
                EventHandler_SetSqlSelect = null;
                EventHandler_RecordCreated = null;
                EventHandler_RecordDeleted = null;
                EventHandler_RecordDeleted_Before = null;
                EventHandler_RecordUpdated = null;
                EventHandler_SaveOnNew = null;

                // Managed.
                if (this.labelCaption.Parent == null) { this.labelCaption.Dispose(); }
            }

            // Call base class.
            base.Dispose(disposing);
        }
	}
}
