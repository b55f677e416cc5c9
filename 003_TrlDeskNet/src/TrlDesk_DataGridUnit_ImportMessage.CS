using System;

// finance namespaces
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

using System.Windows.Forms;

namespace TrlDeskNet
{
    // *********************** TrlDesk_DataGridUnit_Import job descriptor

    public class TrlDesk_DataGridUnit_ImportMessage : TrlDesk_DataGridUnit
    {
        // define
        public String strDummyRef = "ImportMessageProject";

        public int ImportJobId
        {
            get;
            set;
        }

        public TrlCore_SqlTable_ImportMessage sqlimportmessage;

        //	***********************************
        public TrlDesk_DataGridUnit_ImportMessage
		(// arguments
		TrlCore_Context context
		) : base(context)
        {
            if (context.@global.Developer)
                Debug = true;

            ShowToolStrip = true;
            ShowRefreshButton = true;
            ShowIncludeColumn = true;
            ShowExportButton = false;
            ShowPrintButton = false;
            ShowPivotButton = false;
            AllowFormatDefault = true;
            WordWrapSetting = true;

            // initiaize tokens
            PrepareBase();
        }

        //************************************* overrides *****************************//

        // ActionNew

        public override void ActionNew()
        {
            // no action
        }


        // ActionRefresh

        public override void ActionRefresh()
        {
            // refresh data
            sqlimportmessage.SqlClear();

            TrlDesk_Compact_LoadImportMessages dialog = new TrlDesk_Compact_LoadImportMessages(context, this);

            // pass JobId
            dialog.ImportJobId = ImportJobId;

            dialog.sqlimportmessage = sqlimportmessage;

            dialog.LaunchAsModalDialog();


            dialog.FreeResources();

            // now reset the rows to the auto-sized height
            SetAutoSizeRowsAsAppropriate();
            base.ActionRefresh();
            SetCaptionWithCount("Import Messages");
        }

        //    ******************** prepare

        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlimportmessage);
            datatable = sqlimportmessage.dtable;
            SetCaptionWithCount("Import Messages");
            PrepareHandlers();
        }

        // prepare SQL objects

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlimportmessage != null)
                throw new ExtCore_Exception
                        ("redundant Prepare Table request");

                sqlimportmessage = new TrlCore_SqlTable_ImportMessage(context);
                sqlimportmessage.Join_ImportRun();


                sqlimportmessage.SetOwner(panelformOwner);

            return sqlimportmessage;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlimportmessage.sqlimportrun.ImportRunNumber, "Run #", 50);

            CreateTextBoxColumn_DateTime(sqlimportmessage.MessageDate, "Date/Time");

            CreateTextBoxColumn(
                    sqlimportmessage.MessageText,"Message",800,true);
        }

        public override void Prepare_SystemSelect()
        {
            sqlimportmessage.SelectColumn(sqlimportmessage.Include);

            // select our elements in the designated order

            sqlimportmessage.SelectColumn(sqlimportmessage.MessageDate);
            sqlimportmessage.SelectColumn(sqlimportmessage.MessageText);
            sqlimportmessage.SelectColumn(sqlimportmessage.sqlimportrun.ImportRunNumber);
        }


        // prepare toolstrip (buttons, icons, etc.)

        public override void PrepareToolStrip
        (ExtDesk_ToolStrip toolstrip
        )
        {
            base.PrepareToolStrip(toolstrip);
        }
    }
}
