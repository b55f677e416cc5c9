/*
 * Edits one media ad, exposing only its name. Read selects three columns and, for a nonzero id,
 * loads the row in an SQL group; it shows a message and returns 1 when the row is missing. An id
 * of 0 leaves an empty table for a new ad. On insert, the creator-supplied MediaAdSetId is written
 * into the new row.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_Card_MediaAd : TrlDesk_Panel_Card
        {

        /*
         * Controls
         */
        public ExtDesk_TextBox ctlAdName;
        /// <summary>
        /// Set by the opener before a new ad is saved; it is copied into the row only by
        /// Insert_Before, so updates keep the stored parent id.
        /// </summary>
        public int MediaAdSetId;

        /*
         * SQL
         */
        public TrlCore_SqlTable_MediaAd sqlmediaad;

        /*
         * Last line of constructors is always
         * base.sqltable = sqltable;
         */


        public TrlDesk_Card_MediaAd(TrlCore_Context context,
                                    object objCreator)
                          : base(context, objCreator)
            {
            this.sqlmediaad = new TrlCore_SqlTable_MediaAd(context);
            this.WindowId = 53738;
            WindowPreferenceVersion = 1;
            ShowSaveButton = true;
            ShowDeleteButton = false;
            base.sqltable = sqlmediaad;
            }

        public override void ActionApply()
            {
            StandardApply();
            }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
            {
            sqlmediaad.MediaAdSetId.Data = MediaAdSetId;
            }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            ctlAdName = layout.CreateTextBox("Ad Name", 300, sqlmediaad.AdName, true, 0, 0);
            layout.CloseColumn();
            }

        /// <summary>
        /// Returns 0 when the row was read or when intId is 0 (a new record), and 1 when the id
        /// matched no row. The columns are selected and the data table is created before the id
        /// check, so binding works in both cases.
        /// </summary>
        public override int Read(int intId)
            {
            sqlmediaad.SelectColumn(sqlmediaad.MediaAdId);
            sqlmediaad.SelectColumn(sqlmediaad.MediaAdSetId);
            sqlmediaad.SelectColumn(sqlmediaad.AdName);
            sqlmediaad.CreateDataTable();
            if (intId != 0)
                {
                SqlGroupOpen();
                ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqlmediaad, sqlmediaad.SelectID_New(parm));
                SqlGroupClose();
                // RecordID is taken from the loaded MediaAdId column before the row count is
                // checked.
                sqlmediaad.RecordID = sqlmediaad.MediaAdId.Data;
                if (sqlmediaad.dtable.Rows.Count == 0)
                    {
                    MessageBox.Show("Media Ad " + intId.ToString() + " not found.");
                    return 1;
                    }
                }
            return 0;
            }

        /// <summary>
        /// No field checks are made, so any name, including an empty one, passes.
        /// </summary>
        public override int Validate()
            {
            return 0;
            }

        public override void VerifyParameters()
            {
            }
        }
    }
