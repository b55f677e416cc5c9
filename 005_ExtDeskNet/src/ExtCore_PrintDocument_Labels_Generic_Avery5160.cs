/*
 * Builds mailing-label print objects from the rows of a SQL table, three labels per row and ten
 * label rows per page. The constructor stores the table and sets the report id and default
 * margins. The desc fields must be assigned by the caller before Run, which reads them for each
 * row. Launch calls Run and, when it returns false, shows a print preview of this document. Run
 * turns each accepted row into one address, groups addresses in threes, and adds a "newrow" or
 * "newpage" marker object after each full group.
 */
namespace ExtDeskNet
{
    using ExtCore;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class ExtCore_PrintDocument_Labels_Generic_Avery5160 : ExtDesk_i_PrintEngine
    {
		// ------- fields ------

		public string Attn;
		public string HomeBaseNationCode;
		/// <summary>
		/// Source of the rows; Run calls GetData for each row index before it reads the desc
		/// fields.
		/// </summary>
		public ExtCore_SqlTable sqlgeneric;
		/// <summary>
		/// The desc fields for first name, street, city, state and zip are read without null checks
		/// and must be set; the name, last name, street 2, street 3 and nation code fields may be
		/// left null.
		/// </summary>
		public ExtCore_DescInteger descCommitteeId;
		public ExtCore_DescString descName;
		public ExtCore_DescString descFirstName;
		public ExtCore_DescString descLastName;
		public ExtCore_DescString descStreet;
		public ExtCore_DescString descStreet2;
		public ExtCore_DescString descStreet3;
		public ExtCore_DescString descCity;
		public ExtCore_DescString descState;
		public ExtCore_DescString descZipCode;
		public ExtCore_DescString descNationCode;

        public ExtCore_PrintDocument_Labels_Generic_Avery5160(ExtCore_Context context, ExtDesk_Form frmParent, ExtCore_SqlTable sqlgeneric) : base(context)
        {
            Attn = "";
            HomeBaseNationCode = "";
            this.sqlgeneric = sqlgeneric;
            IsReport = false;
            ReportId = 199758;
            ReportPreferenceVersion = 1;
            // Margins are given as left 25, right 50, top 50 and bottom 50.
            ProcessPreferences(new System.Drawing.Printing.Margins(25, 50, 50, 50));
        }

        /// <summary>
        /// A non-empty descName wins; otherwise the first name is used, followed by a space and the
        /// last name when descLastName is set, e.g. "Ann" and "Lee" give "Ann Lee", while an empty
        /// last name leaves "Ann ".
        /// </summary>
        public string GetName()
        {
            if (descName == null)
            {
                string desc = descFirstName.Text;
                if (descLastName != null)
                {
                    desc = desc + " " + descLastName.Text;
                }
                return desc;
            }
            else
            {
                if (descName.Text == "")
                {
                    string desc = descFirstName.Text;
                    if (descLastName != null)
                    {
                        desc = desc + " " + descLastName.Text;
                    }
                    return desc;
                }
                return descName.Text;
            }
        }

        public void Launch(ExtDesk_Form formParent)
        {

            // Run ends by returning false, so the preview normally follows.
            if (Run())
            {
                return;
            }

            ExtDesk_Card_PrintPreview frmPrintPreview = new ExtDesk_Card_PrintPreview(context, formParent, "");
            frmPrintPreview.ctlPrintPreview.Document = this;
            formParent.CallDialogDepending(frmPrintPreview);
        }

        public bool Run()
        {
            string sNationName;

            ExtDesk_i_Draw_LabelAddress drawaddressdummy = new ExtDesk_i_Draw_LabelAddress(context);

            ExtDesk_PrintObject_Labels_Avery5160 printobject = new ExtDesk_PrintObject_Labels_Avery5160(context);
            int nRow;
            int nExtraPageRowCount = 0;


            printobject = new ExtDesk_PrintObject_Labels_Avery5160(context);

            printobject.bodystyle = "body";

            for (nRow = 0; nRow < sqlgeneric.dtable.Rows.Count; nRow++)
            {
                sqlgeneric.GetData(nRow);
                if (sqlgeneric.RowIncluded)
                {
                    // A null handler accepts every included row; otherwise the handler can reject
                    // the row.
                    if (sqlgeneric.EventHandler_RowOKToProcess == null || sqlgeneric.EventHandler_RowOKToProcess(sqlgeneric))
                    {
                        drawaddressdummy = new ExtDesk_i_Draw_LabelAddress(context);
                        drawaddressdummy.Name = GetName();

                        // Street1 keeps the untrimmed street text, unlike Street2 and Street3,
                        // which are trimmed.
                        if (descStreet.Text.Trim() != "")
                        {
                            drawaddressdummy.Street1 = Attn + descStreet.Text;
                        }
                        else
                        {
                            drawaddressdummy.Street1 = descStreet.Text;
                        }

                        if (descStreet2 != null)
                        {
                            drawaddressdummy.Street2 = descStreet2.Text.Trim();
                        }
                        else
                        {
                            drawaddressdummy.Street2 = "";
                        }

                        if (descStreet3 != null)
                        {
                            drawaddressdummy.Street3 = descStreet3.Text.Trim();
                        }
                        else
                        {
                            drawaddressdummy.Street3 = "";
                        }

                        // For example "Springfield", "IL" and "62701" give "Springfield, IL
                        // 62701".
                        drawaddressdummy.CityStateZip = descCity.Text + ", " + descState.Text + " " + descZipCode.Text;

                        // Nation is set only when the code is non-empty, differs from the global
                        // home base code, and the lookup returns a non-empty name; otherwise it
                        // keeps its default.
                        if (descNationCode != null)
                        {
                            if (context.@global.HomeBaseNationCode != null)
                            {
                                if (descNationCode.Text != "" && descNationCode.Text != context.@global.HomeBaseNationCode)
                                {
                                    sNationName = context.@global.Delegate_GetNationName(descNationCode.Text);
                                    if (sNationName != "")
                                    {
                                        drawaddressdummy.Nation = sNationName;
                                    }
                                }
                            }
                        }

                        printobject.AddLabel(drawaddressdummy);

                        // Each third label closes a group; after ten groups (30 labels) a
                        // "newpage" marker replaces the "newrow" marker and the count restarts.
                        if (printobject.LabelCount == 3)
                        {
                            AddPrintObjects(printobject);

                            printobject = new ExtDesk_PrintObject_Labels_Avery5160(context);
                            nExtraPageRowCount = nExtraPageRowCount + 1;

                            if (nExtraPageRowCount == 10)
                            {
                                printobject = new ExtDesk_PrintObject_Labels_Avery5160(context);
                                printobject.bodystyle = "newpage";
                                AddPrintObjects(printobject);
                                nExtraPageRowCount = 0;
                            }
                            else
                            {
                                printobject.bodystyle = "newrow";
                                AddPrintObjects(printobject);
                            }

                            printobject = new ExtDesk_PrintObject_Labels_Avery5160(context);
                            printobject.bodystyle = "body";
                        }
                    }
                }
            }

            // Flushes the one or two labels left over, e.g. 7 labels give two full groups and then
            // a group holding 1; an empty trailing object is not added.
            if (printobject.LabelCount != 0)
            {
                AddPrintObjects(printobject);
            }

            return false;
        }
    }
}
