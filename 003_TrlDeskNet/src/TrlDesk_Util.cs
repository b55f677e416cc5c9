/*
 * Static desktop helpers: an error message for an empty address list, and a click handler that
 * warns the user, then opens a remote assistance web page. Also helpers that measure label width
 * for a single string or a comma-separated list, and a combobox loader that can filter rows by
 * tag.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Diagnostics;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Util
    {
        public TrlCore_Context context { get; set; }
        public static void DisplayEmptyAddressListError(TrlCore_Context context, ExtDesk_Panel panelOwner)
        {
            string strError = "This operation applies to addresses in current list, but the list is empty.  ";
            strError += "First select the addresses to which you want this operation to apply.";
            ExtDesk_Util.DisplayError(panelOwner, strError);
        }
        public static void OnClickSupport(object sender, EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            string strMsg = "STOP!\n\nPlease call " + context.global.SupportPhoneNumber + " for assistance before continuing.";

           // Cancel is the default button, so pressing Enter dismisses the warning without opening
           // the page.
           System.Windows.Forms.DialogResult w = System.Windows.Forms.MessageBox.Show(strMsg, "STOP", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Hand, 
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);

            if (w == System.Windows.Forms.DialogResult.Cancel)
                return;

            try
            {
                // Any exception from opening the page is caught and reported through
                // ExtCore_Util.DisplayError instead of escaping the click handler.
                Process.Start("https://www.fastsupport.com");
            }
            catch (Exception ex)
            {
                ExtCore_Util.DisplayError(context, "Unable to create GoTo Assist session.  Error = " + ex.GetMessage());
            }
        }
        /// <summary>
        /// A throwaway label supplies the Graphics object and font, so the text is measured in the
        /// label font. The result is the larger of the rounded measured width and intLabelWidth;
        /// for example, text measuring 87.6 against width 80 returns 88.
        /// </summary>
        public static int FindLabelSize_Static(TrlCore_Context context, string strText, int intLabelWidth)
        {
            int intWidthNew = 0;

            ExtDesk_Label labelTest = new ExtDesk_Label(context);
            System.Drawing.SizeF size;

            using (System.Drawing.Graphics g = labelTest.CreateGraphics())
            {
                size = g.MeasureString(strText, labelTest.Font);
                intWidthNew = Convert.ToInt32(size.Width);
            }
            if (intLabelWidth < intWidthNew) return intWidthNew;
            return intLabelWidth;
        }
        public static int FindLabelSizefromStringArray_Static(TrlCore_Context context, string strWork, int intLabelWidth)
        {
            int intLabelWidthNew = intLabelWidth;
            string[] strArray = strWork.Split(',');

            for (int i = 0; i < strArray.Length; i++)
            {
                // intLabelWidthNew carries over between calls, so each call returns the running
                // maximum of the starting width and every piece measured so far. An input with no
                // commas is measured as one piece.
                intLabelWidthNew = FindLabelSize_Static(context, strArray[i], intLabelWidthNew);

                if (intLabelWidth < intLabelWidthNew)
                    intLabelWidth = intLabelWidthNew;
            }
            return intLabelWidth;
        }
        public static void LoadComboBox(TrlCore_Context context, ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescString descstrCode, ExtCore_DescString descstr,
            bool flgClear, string StrFilterTag, ExtDesk_ComboBox combobox)
        {

            if (flgClear)
                combobox.Items.Clear();

            // The blank item is added even when flgClear is false, so appending to a box that was
            // not cleared adds another blank entry.
            ExtDesk_ListBoxItem boxitem = new ExtDesk_ListBoxItem(context, "", 0, "", "");
            combobox.Add(boxitem);

            for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);

                // A null or empty filter keeps every row. Otherwise a row is kept only when
                // descstr exactly matches the filter, and that value is stored as the item's Tag.
                if (StrFilterTag != null && StrFilterTag != "" && (StrFilterTag.Equals("") || descstr.Text != StrFilterTag))
                    continue;

                boxitem = new ExtDesk_ListBoxItem(context, descstrName.Text, descstrCode.Text);

                boxitem.Tag = descstr.Text;
                combobox.Add(boxitem);
            }
        }
    }
}
