/*
 * Fills a combo box with event participant types from the table's loaded rows, using each row's
 * ParticipantTypeDescription as text and ParticipantTypeId as value; nothing is reloaded, so an
 * empty table adds no entries.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_EventParticipantType
    {
        //****************************
        //**    LoadComboBox
        //****************************
        public static void LoadComboBox(this TrlCore_SqlTable_EventParticipantType sqleventparticipanttype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqleventparticipanttype.context;

            for (int i = 0; i < sqleventparticipanttype.dtable.Rows.Count; i++)
            {
                sqleventparticipanttype.GetData(i);
                combobox.Add(sqleventparticipanttype.ParticipantTypeDescription.Text, sqleventparticipanttype.ParticipantTypeId.Data);
            } //while
        } //LoadComboBox
    } //class
} //Namespace
