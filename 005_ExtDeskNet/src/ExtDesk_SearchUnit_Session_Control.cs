/*
 * Builds a session-control search panel and converts its login date range, application version
 * text and two combo selections into a SQL filter. Prepare creates the controls and fills both
 * combos from the session-type and developer-application tables held on context.global, each with
 * an "<ignore>" row of id 0. GetSql adds a condition only for controls that hold a value, joins
 * the conditions with AND, and passes the result to GetSql_Common.
 */
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_SearchUnit_Session_Control : ExtDesk_SearchUnit
    {

        #region instance vars
        public ExtDesk_ComboBox ctlApplication { get; set; }
        public ExtDesk_ComboBox ctlSessionType { get; set; }
        public ExtDesk_DateRangeSelector ctlDateRange { get; set; }
        public ExtCore_SqlTable_UserSession sqlsession { get; set; }
        public ExtDesk_TextBox ctlApplVersion { get; set; }

        #endregion instance vars


        #region ExtDesk_SearchUnit_Session
        public ExtDesk_SearchUnit_Session_Control(
            ExtCore_Context context,
            ExtCore_SqlTable_UserSession sqlsession
            )
            : base(context)
        {
            this.sqlsession = sqlsession;
            this.SearchPanelTypeId = (int)ExtDesk_SearchUnitClassIds.Session_Control;
           this.DeferPrepare = false;
            SetWidth(378);
        }
        #endregion

        public override void Clear()
        {
            base.Clear();

        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The new panel shares the same session table object, but its controls are only
            // created when Prepare runs on it.
            return new ExtDesk_SearchUnit_Session_Control(context, sqlsession);
        }
        public override string GetSql()
        {
            string strSql = "";
            string strSubSql;
            bool flag = false;

            // An empty string from the date selector means no login range is set, so no date
            // condition is added.
            strSubSql = ctlDateRange.GetSql(sqlsession.LoginTime);
            if (strSubSql != "")
            {
                strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSubSql);
            }



            // The version text box builds its own condition on the ApplVersion column and adds it
            // through SetWhere_Core.
            ExtCore_SqlTable.SetWhere_Core(context, ctlApplVersion.GetSql(sqlsession.ApplVersion), ref strSql, ref flag);



            // Id 0 is the "<ignore>" row, so only a real selection adds a condition comparing the
            // fully qualified column with the selected entry's id.
            if (ctlSessionType.GetId() != 0)
            {
                strSubSql = ExtCore_SqlTable.StringFromRelation(context, "[ExtTrlBlz].[dbo].[UserSessionType].[UserSessionTypeName]",
                " = ", ctlSessionType.GetId());
                strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSubSql);
                flag = true;
            }

            // The application combo follows the same rule: id 0 adds nothing, and any other id is
            // compared with the qualified column and ANDed in.
            if (ctlApplication.GetId() != 0)
            {
                strSubSql = ExtCore_SqlTable.StringFromRelation(context, "[ExtTrlBlz].[dbo].[DeveloperApplication].[DeveloperApplicationName]",
                   " = ", ctlApplication.GetId());
                strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSubSql);
                flag = true;
            }

            strSql = GetSql_Common(strSql);

            return (strSql);
        }

        public override void Prepare()
        {
            // Both lookup tables come from context.global and are loaded into the combos, showing
            // Description and keyed by their id column.
            ExtCore_SqlTable_UserSessionType sqlsessiontype = context.global.sqlusersessiontype;
            ExtCore_SqlTable_DeveloperApplication sqlappl = context.global.sqldeveloperapplication;

            ExtDesk_Layout ctlLayout = Prepare_Prolog("Control", ExtDesk_Icon.calendar24);


            /*columns*/
            ctlLayout.OpenColumn();
            ctlDateRange = ctlLayout.CreateDateRangeSelector("Login Date", System.DateTimeKind.Local);
            ctlLayout.NewHalfLine();
            ctlSessionType = ctlLayout.CreateComboBox("Session Type", 160, 0);
            // The drop-down list opens 100 wider than the 160-wide box, which gives longer
            // descriptions more room.
            ctlSessionType.DropDownWidth += 100;
            ctlSessionType.Add("<ignore>", 0);
            ctlSessionType.LoadSqlTable(sqlsessiontype, sqlsessiontype.Description, sqlsessiontype.UserSessionTypeId);
            // Index 0 is the "<ignore>" row added before loading, so a fresh panel starts with no
            // session-type filter.
            ctlSessionType.SelectedIndex = 0;
            ctlApplication = ctlLayout.CreateComboBox("Application", 160, 0);
            ctlApplication.DropDownWidth += 100;
            ctlApplication.Add("<ignore>", 0);
            ctlApplication.LoadSqlTable(sqlappl, sqlappl.Description, sqlappl.DeveloperApplicationId);
            // Index 0 again selects "<ignore>", so the panel also starts with no application
            // filter.
            ctlApplication.SelectedIndex = 0;
            ctlApplVersion = ctlLayout.CreateTextBox("Appl Version", 160, 255);
            ctlLayout.CloseColumn();


            Prepare_Epilog();
        }

    }
}
