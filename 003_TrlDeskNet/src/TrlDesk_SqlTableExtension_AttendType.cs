/*
 * Desktop extension for the attendance type table that adds a static helper to fill a combo box
 * with three fixed answers.
 */
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AttendType : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AttendType(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AttendType sqlattendtype)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlattendtype)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AttendType sqlattendtype
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AttendType)sqltable;
            }
        }

        /// <summary>
        /// Static, so a combo can be filled without an extension instance. Each call adds the three
        /// entries again, so calling it twice on one combo lists each answer twice.
        /// </summary>
        public static void LoadComboBox_Static(TrlCore.TrlCore_Context context, ExtDesk_ComboBox combobox)
        {
            combobox.Add("Yes", 47218);
            combobox.Add("No", 47219);
            combobox.Add("Don't Know", 47220);
            return;
        }
    }
}
