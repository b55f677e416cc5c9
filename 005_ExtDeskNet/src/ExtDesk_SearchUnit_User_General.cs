/*
 * Search unit with Logon User ID and Name text boxes, filtering directly on a user table given at
 * construction. Prepare creates both boxes in one column. GetSql turns each box into a condition
 * on its column, folds Name and then logon ID through SetWhere_Core, and finishes with
 * GetSql_Common. GetSql reads the boxes without a null check, so it depends on Prepare having run.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_SearchUnit_User_General : ExtDesk_SearchUnit
    {
        /// <summary>
        /// User table whose UserName and LogonUserId columns GetSql filters on. CreateNewInstance
        /// passes it to the copy.
        /// </summary>
        public ExtCore.ExtCore_SqlTable_User sqluser;
        public ExtDesk_TextBox ctlLogonUserID;
        public ExtDesk_TextBox ctlName;
        //=============================================================================================================================
        public ExtDesk_SearchUnit_User_General(ExtCore.ExtCore_Context context, ExtCore.ExtCore_SqlTable_User sqluser) : base(context)
        {
            this.sqluser = sqluser;
            SearchPanelTypeId = 16792;
            SetWidth(278);
        }
        //=============================================================================================================================
        public override void Clear()
        {
            base.Clear();
        }
        //=============================================================================================================================
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The copy shares the user table and has no boxes until it is prepared.
            ExtDesk_SearchUnit_User_General search = new ExtDesk_SearchUnit_User_General(context, sqluser);
            return search;
        }
        //=============================================================================================================================
        public override string GetSql()
        {
            // Sql and FlgFirst are threaded by ref through both SetWhere_Core calls so the two box
            // conditions end up in one fragment.
            string Sql = "";
            bool FlgFirst = false;
            ExtCore.ExtCore_SqlTable.SetWhere_Core(context, ctlName.GetSql(sqluser.UserName), ref Sql, ref FlgFirst);
            ExtCore.ExtCore_SqlTable.SetWhere_Core(context, ctlLogonUserID.GetSql(sqluser.LogonUserId), ref Sql, ref FlgFirst);
            Sql = GetSql_Common(Sql);
            return (Sql);
        }
        //=============================================================================================================================
        public override void Prepare()
        {
            // The logon-ID box is placed above the Name box in the single column.
            ExtDesk_Layout dl = Prepare_Prolog("User", ExtDesk_Icon.contact24a);
            dl.OpenColumn();
            ctlLogonUserID = dl.CreateTextBox("Logon User ID", 120, 256);
            ctlName = dl.CreateTextBox("Name", 120, 256);
            dl.CloseColumn();
            Prepare_Epilog();
        }
    }
}
