/*
 * Desktop extension for the appointment table that supplies a search form bound to it.
 * OpenExisting and RegisterLinks are overridden to return at once, so they do nothing for
 * appointments.
 */
namespace TrlDeskNet
{
    /// <summary>
    /// Derives from ExtDesk_SqlTableExtension, while the other extensions here derive from
    /// ExtCore_SqlTableExtension.
    /// </summary>
    public class TrlDesk_SqlTableExtension_Appointment : ExtDeskNet.ExtDesk_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Appointment(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Appointment sqlappointment)
            : base((ExtCore.ExtCore_Context)context, (ExtCore.ExtCore_SqlTable)sqlappointment)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Appointment sqlappointment
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_Appointment)base.sqltable;
            }
        }
        public override object GetSearch()
        {
            TrlDesk_Search_Appointment frm;
            frm = new TrlDesk_Search_Appointment(context);
            frm.sqlappointment = sqlappointment;
            return frm;
        }
        /// <summary>
        /// Returns at once, so activating an appointment row opens no card.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            return;
        }
        public override void RegisterLinks()
        {
            return;
        }
    }
}
