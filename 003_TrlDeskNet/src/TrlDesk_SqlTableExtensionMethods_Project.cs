/*
 * Fills a combo box with the project rows held in dtable, using Description as the text and
 * ProjectId as the value. The adds are wrapped in a BeginUpdate and EndUpdate pair.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_Project

    public static class TrlDesk_SqlTableExtensionMethods_Project
    {
        // LoadComboBox

        public static void LoadComboBox(
                 this TrlCore_SqlTable_Project sqlproject, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlproject.context;

            // The finally block makes sure EndUpdate runs even when reading a row throws partway
            // through.
            combobox.BeginUpdate();
            try
            {
                for (int ndx = 0; ndx < sqlproject.dtable.Rows.Count; ndx++)
                {
                    sqlproject.GetData(ndx);
                    combobox.Add(sqlproject.Description.Text, sqlproject.ProjectId.Data);

                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }

    }
}
