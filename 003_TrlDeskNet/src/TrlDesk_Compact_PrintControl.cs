/*
 * Dialog for printing or previewing either all records of a merge job or a numbered subset of
 * them, with an estimate of the merged document's size. IntSize and IntMaxCount must be set before
 * PrepareControls runs. IntMaxCount bounds the range boxes, and the product of the two gives the
 * size shown, while VerifyParameters abends if either is zero. The All and Range buttons lock or
 * unlock the two numeric boxes, and the value-changed handlers keep From no greater than To while
 * Range is checked. Separately, LoadTable, OnTableChanged and Fill feed a combo of tables and a
 * checked list of their columns, recursing through joins.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet

{
    /// <summary>

    /// Choose the range of a print job.

    /// </summary>



    public class TrlDesk_Compact_PrintControl : TrlDesk_Panel_Form

    {

        #region Declarations                                          



        /// <summary>
        /// FlgPrintPreview records which button closed the dialog: true for Print Preview, false
        /// for Print.
        /// </summary>
        public bool FlgCancel, FlgPrintPreview;



        /// <summary>
        /// Size in bytes of one template document. It must be nonzero and is multiplied by
        /// IntMaxCount for the size estimate.
        /// </summary>
        public int IntSize = 0;

        private ExtDesk_ComboBox ctlSelectExport; 

        public ExtDesk_NumericUpDown ctlFrom, ctlTo;

        private ExtDesk_RadioButton ctlAll;

        public ExtDesk_RadioButton ctlRange;

        ExtDesk_RichTextBox ctlMessage;

        private ExtDesk_CheckedListBox ctlExportList { get; set; }

        /// <summary>
        /// Number of records in the job. It is the upper limit of both numeric boxes and the
        /// starting To value, and zero fails VerifyParameters.
        /// </summary>
        public int IntMaxCount;



        #endregion



        #region Class Construction/Destruction Methods           



        public TrlDesk_Compact_PrintControl(TrlCore.TrlCore_Context context, Control controlOwner)

            : base(context, controlOwner)

        {

            base.WindowId = 51816;

            base.WindowPreferenceVersion = 1;

        }



        #endregion



        #region Item Control Methods                                  



        // Add column to the column list

        private void AddColumn(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj, int intId)

        {

            // The caption comes from the field's DisplayName. intId is the field's index within
            // its own table, so columns from different joined tables can share an id.
            ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, descobj.DisplayName, intId, descobj);



            // Fields already selected start checked, so the list shows the table's current
            // selection.
            if (descobj.Selected) item.Checked = true;

              ctlExportList.AddFull(item);

     }



        // Close the dialog box

        public void Close()

        {

            // Both print handlers end here, and the dialog returns OK either way; FlgPrintPreview
            // tells the two apart.
            base.ReturnToParentForm(DialogResult.OK);

        }



        // Disable the range button

        public void Disable()

        {

            // Called when All is picked; the range values are kept but can no longer be edited.
            ctlTo.Enabled = false;

            ctlFrom.Enabled = false;

        }



        // Enable the range button

        public void Enable()

        {

            ctlTo.Enabled = true;

            ctlFrom.Enabled = true;

        }



        // Loop through the columns for update

        private void Fill(ExtCore_SqlTable sqltable)

        {

            ExtCore_DescObj descobj;

            ExtCore_SqlJoin sqljoin;



            // Depth first: a table's own fields come before the fields of each join, recursively.
            // For example, fields A and B plus a join holding C give A, B, C with ids 0, 1, 0.
            for (int i = 0; i < sqltable.FieldList.Count; i++)

            {

                descobj = sqltable.FieldList[i];

                AddColumn(sqltable, descobj, i);

            }



            for (int i = 0; i < sqltable.JoinList.Count; i++)

            {

                sqljoin = sqltable.JoinList[i];

                // Recursion stops at a table whose JoinList is empty.
                Fill(sqljoin.sqltable);

            }

        }



        // Load the joins

        public void LoadTable(ExtCore_SqlTable sqltable)

        {

            // The combo entry's tag is the table itself, which OnTableChanged casts back.
            ctlSelectExport.Add(sqltable.DisplayName, sqltable);

        }



        // Change in checked item

        public void OnChecked(object sender, ItemCheckEventArgs itemcheckeventargs)

        {

            // The event index is the position of the clicked entry in Items.
            ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlExportList.Items[itemcheckeventargs.Index];



            // Only definite states are copied to the item; an Indeterminate new value leaves
            // item.Checked as it was.
            if (itemcheckeventargs.NewValue == CheckState.Checked)

                item.Checked = true;

            else if (itemcheckeventargs.NewValue == CheckState.Unchecked)

                item.Checked = false;

            else { }

        }



        // Response for the link all button select all

        public void OnChecked_All(object sender, EventArgs evArgs)

        {

            // Each item's own flag is set directly as well as the list box's check state, so both
            // agree whether or not the check handler runs.
            for (int i = 0; i < ctlExportList.Items.Count; i++)

            {

                ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem)ctlExportList.Items[i];

                item.Checked = true;

                ctlExportList.SetItemChecked(i, true);

            }

        }



        /// <summary>

        /// User response for all works

        /// </summary>

        public void OnClickAll(object sender, EventArgs eventargs)

        {

            // Selecting All locks the range boxes and leaves their values untouched.
            Disable();

        }



        /// <summary>

        /// Perform the print

        /// </summary>

        public void OnClickPrint(object sender, EventArgs evArgs)

        {

            // False tells the caller to print directly rather than preview.
            FlgPrintPreview = false;

            Close();

        }



        /// <summary>

        /// Perform the print preview

        /// </summary>

        public void OnClickPrintPreview(object sender, EventArgs evArgs)

        {

            FlgPrintPreview = true;

            Close();

        }



        /// <summary>

        /// User response on selecting range

        /// </summary>

        public void OnClickRange(object sender, EventArgs eventargs)

        {

            // When switching to Range, To is raised to From if it is lower, so From 40 and To 10
            // becomes 40 to 40.
            Enable();



            if (ctlTo.Value < ctlFrom.Value) ctlTo.Value = ctlFrom.Value;

        }



        // Table changed

        public void OnTableChanged(object sender, EventArgs evArgs)

        {

          // The tag of the chosen entry is the table stored by LoadTable.
          ExtDesk_ListBoxItem listboxitem = ctlSelectExport.GetItem();

          ExtCore_SqlTable sqltable = (ExtCore_SqlTable)listboxitem.Tag;

          // Both the shown items and FullList are emptied, so no columns of the previous table
          // remain.
          ctlExportList.Clear();

          ctlExportList.FullList.Clear();

          Fill(sqltable);

  

          // Repaint the entire list

          ctlExportList.ShowAll();



          // Rework the methods

          ctlExportList.RegisterItemCheckUser_After(OnChecked);

        }



        /// <summary>
        /// Runs when ctlFrom changes. With Range checked, raising From above To drags To up, so
        /// From 25 and To 20 become 25 and 25.
        /// </summary>
        public void OnValueChanged_In(object sender, EventArgs eventargs)

        {

            if (ctlTo.Text == "") ctlTo.Text = "0";



            if (ctlRange.Checked) {

               if (ctlTo.Value < ctlFrom.Value) ctlTo.Value = ctlFrom.Value;

            }

        }



        /// <summary>
        /// Runs when ctlTo changes. With Range checked, lowering To below From pulls From down, so
        /// To 5 and From 12 become 5 and 5.
        /// </summary>
        public void OnValueChanged_To(object sender, EventArgs eventargs)

        {

            if (ctlTo.Text == "") ctlTo.Text = "0";



            if (ctlRange.Checked) {

               if (ctlFrom.Value > ctlTo.Value) ctlFrom.Value = ctlTo.Value;

            }

        }



        #endregion



        #region Prepare Control Panel

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)

        {

            Text = " Print List Control";

            layout.OpenColumn();



            // Checked is set before RegisterClick, so OnClickAll is not run by this line.
            ctlAll = layout.CreateRadioButton("All", 75, 16, false, true);

            ctlAll.Checked = true;

            ctlAll.RegisterClick(OnClickAll);



            layout.y += 10;

            ctlRange = layout.CreateRadioButton("Range", 75, 16, false, false);

            ctlRange.RegisterClick(OnClickRange);



            ctlFrom = layout.CreateNumericUpDown(null, 65, false);

            ctlFrom.ReadOnly = false;

            // The range is 1-based up to IntMaxCount, which is read at this point and so must
            // already be set.
            ctlFrom.Minimum = 1;

            ctlFrom.Maximum = IntMaxCount;

            ctlFrom.RegisterValueChanged(OnValueChanged_In);



            layout.CreateLabel("to", 18, false);



            ctlTo = layout.CreateNumericUpDown(null, 65, true);

            ctlTo.ReadOnly = false;

            ctlTo.Minimum = 1;

            ctlTo.Maximum = IntMaxCount;

            // To starts at the last record, so Range initially covers 1 through IntMaxCount.
            ctlTo.Value = IntMaxCount;

            ctlTo.RegisterValueChanged(OnValueChanged_To);



            layout.NewLine();

            layout.y += 10;



            ctlMessage = layout.CreateRichTextBox(320, 100, true);

            ctlMessage.DisableEdit();

            String strMessage;



            // The cast to Int64 happens before multiplying, so large jobs do not overflow Int32;
            // 50,000 records times 100,000 bytes is 5,000,000,000.
            Int64 lngMergeSize = (Int64)IntMaxCount * IntSize;

            strMessage = "This dialog allows you to specify a subset of the full print job.  ";

            strMessage += "Depending upon the size of your computer, and the content of the letter, large print jobs may consume an excessive amount of memory.  ";

            strMessage += "In such cases, you may wish to break apart the job into manageable units.  ";

            strMessage = strMessage + "Each template document is " + ExtCore_Int32.GetFormatted(context, IntSize) + " bytes in size, and there are " + ExtCore_Int32.GetFormatted(context, IntMaxCount) + " records being merged, so the full merged document will be about ";

            strMessage = strMessage + ExtCore_Int64.GetFormatted(context, lngMergeSize) + " bytes in size.";



            // Assigning SelectedText inserts the message at the caret of the empty, read-only box.
            ctlMessage.SelectedText = strMessage;

            layout.CloseColumn();



            // Only the two print buttons set FlgPrintPreview before closing.
            CreateControlButton_Cancel();

            CreateControlButton("Print", 90, ExtDesk_Icon.print16, OnClickPrint);

            CreateControlButton("Print Preview", 120, ExtDesk_Icon.print_preview16, OnClickPrintPreview);

        }



        public void PrepareData()

        {

        }

        #endregion



        #region Verify Parameters



        public override void VerifyParameters()

        {

            // Zero for either value counts as missing, and the given name is passed to
            // Abend_ParameterMissing.
            if (IntSize == 0) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "intsize");

            if (IntMaxCount == 0) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "intmaxcount");



        }

        #endregion

    }

}
