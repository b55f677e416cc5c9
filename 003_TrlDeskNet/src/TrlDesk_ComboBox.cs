/*
 * Provides extension and helper methods that fill ExtDesk_ComboBox controls from TrlCore tables
 * and the logged-on committee's settings. LoadNations stores each nation's PrimaryDivision label
 * in the item Tag. GetNationCodeAndStateLabel later reads that Tag back, so the two are meant to
 * be used as a pair. The loaders wrap their additions in BeginUpdate/EndUpdate, with EndUpdate in
 * a finally block, so redrawing resumes even if a row fails.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_ComboBox
    {
        /// <summary>
        /// Has three outcomes. With no selection, both outputs are empty strings. With a selected
        /// item whose text is blank, such as the empty first item from LoadNations, it falls back
        /// to the logged-on committee's nation and looks up that nation's PrimaryDivision label.
        /// Otherwise it returns the selected item's code and its Tag.
        /// </summary>
        public static void GetNationCodeAndStateLabel(this ExtDesk_ComboBox combobox, out string strNationCode, out string strStateLabel)
        {
            TrlCore_Context context = (TrlCore_Context)combobox.context;

            if (combobox.SelectedIndex == -1)
            {
                strNationCode = "";
                strStateLabel = "";
                return;
            }

            if (combobox.Text == "")
            {
                strNationCode = context.global.sqlcommitteeLogon.NationCode.Text;
                TrlCore_SqlTable_Nation sqlnation = context.global.GetNations();
                sqlnation.FindRow(sqlnation.NationCode, strNationCode);
                strStateLabel = "";
                // If the committee's nation code is not found in the nations table, the state
                // label stays empty.
                if (sqlnation.drow != null)
                    strStateLabel = sqlnation.PrimaryDivision.Text;
                return;
            }

            strNationCode = combobox.GetCode();
            strStateLabel = (string)combobox.GetTag();
        }

        #region LOAD

        /// <summary>
        /// Chooses the contributor types by ApplMode, where pairs of mode values share a list. The
        /// logged-on committee's state changes some labels but not their values: value 3 reads as
        /// "Other / Corporation" in CA, and value 20 gets a different description. Any mode not
        /// listed leaves the combo box unchanged.
        /// </summary>
        public static void LoadContributorTypes(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            switch (context.global.ApplMode)
            {
                case 43957:
                case 44182:
                    combobox.Add("Individual", 1);
                    combobox.Add("Candidate", 6);
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
                        combobox.Add("Other / Corporation", 3);
                    else combobox.Add("Corporation", 3);
                    combobox.Add("Family Member (Shares Financial Accounts with Candidate)", 5);
                    combobox.Add("Multi Candidate Political Committee", 8);
                    // For one specific database name, "PAC" is added under value 13. Otherwise
                    // only CO committees get value 13, with the "Federal PAC" label.
                    if (context.global.sqlcommitteeLogon.sqldatabase.DatabaseName.ToLower() == "zenvizosally")
                        combobox.Add("PAC", 13);
                    else
                    {
                        if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
                            combobox.Add("Federal PAC", 13);
                    }
                    combobox.Add("Partnership", 2);
                    combobox.Add("Political Committee (Federal)", 4);
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
                        combobox.Add("Recipient Committee (other than PTY or SCC) (Non-Federal)", 20);
                    else combobox.Add("Political Committee (Non-Federal)", 20);
                    combobox.Add("Regular Party Political Committee", 7);
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
                    {
                        combobox.Add("Union", 100);
                        combobox.Add("Trade Group", 101);
                    }
                    
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA" ||
                        context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
                    {
                        combobox.Add("Small Contributor Committee", 102);
                    }
                    break;

                case 43958:
                case 44184:
                    combobox.Add("Individual", 1);
                    combobox.Add("Corporation", 3);
                    combobox.Add("Foundation", 11);
                    if (context.global.sqlcommitteeLogon.sqldatabase.DatabaseNameProperty.ToLower() == "zenvizosally")
                        combobox.Add("PAC", 13);
                    break;
            }
        }

        public static void LoadGenders(TrlCore_Context context, ExtDesk_ComboBox combobox, TrlCore_SqlDatabase sqldatabase)
        {
            TrlCore_SqlTable_Gender sqlgender = sqldatabase.sqlgender;
            // Each GetData(i) call loads row i, so the Description and Code read right after it
            // belong to that row.
            for (int i = 0; i < sqlgender.dtable.Rows.Count; i++)
            {
                sqlgender.GetData(i);
                combobox.Add(sqlgender.Description.Text, sqlgender.Code.Text);
            }
        }

        public static void LoadNations(TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            TrlCore_SqlTable_Nation sqlnations = context.global.GetNations();
            combobox.BeginUpdate();
            try
            {
                // A blank first item lets the user clear the selection. GetNationCodeAndStateLabel
                // treats blank text as "use the committee's nation".
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, "", 0, "", "");
                combobox.Add(item);

                for (int i = 0; i < sqlnations.dtable.Rows.Count; i++)
                {
                    sqlnations.GetData(i);
                    item = new ExtDesk_ListBoxItem(context, sqlnations.NationName.Text, sqlnations.NationCode.Text);
                    item.Tag = sqlnations.PrimaryDivision.Text;
                    combobox.Add(item);
                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. First come two sentinel entries: a blank item with value
        /// -1 and "&lt;refresh&gt;" with value -2. Then it adds only the categories whose ProjectId
        /// equals intProjectId.
        /// </summary>
        public static void LoadProjectCategories(TrlCore_Context context, ExtDesk_ComboBox combobox, int intProjectId)
        {
            TrlCore_SqlTable_ProjectCategory sqlproject = context.global.GetProjectCategories();
            combobox.BeginUpdate();
            try
            {
                // The selection is cleared before the items, so no stale index points into the
                // emptied list.
                combobox.SelectedIndex = -1;
                combobox.Items.Clear();
                combobox.Add("", -1);
                combobox.Add("<refresh>", -2);
                for (int i = 0; i < sqlproject.dtable.Rows.Count; i++)
                {
                    sqlproject.GetData(i);
                    if (sqlproject.ProjectId.Data != intProjectId)
                        continue;
                    combobox.Add(sqlproject.Description.Text, sqlproject.ProjectCategoryId.Data);
                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }
        #endregion LOAD
    }
}
