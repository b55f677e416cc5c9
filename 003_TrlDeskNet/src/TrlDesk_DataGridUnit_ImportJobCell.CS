using System;

// finance namespaces
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

using System.Windows.Forms;
using System.Data;

namespace TrlDeskNet
{
	// *********************** TrlDesk_DataGridUnit_ImportJobCell

	public class TrlDesk_DataGridUnit_ImportJobCell : TrlDesk_DataGridUnit
	{
        // define
        public String strDummy = "NewImportFeature";

        public ExtDesk_DataGridViewButtonColumn colEdit { get; set; }
        public ExtDesk_DataGridViewTextBoxColumn colCellValue { get; set; }

        public TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn { get; set; }
        public TrlCore_SqlTable_ImportLine sqlimportline { get; set; }
        public TrlDesk_Card_ImportLine card_ImportLine { get; set; }
    public TrlDesk_DataGridUnit_ImportJobCell
		(// arguments
		TrlCore_Context context,
		TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn,
		TrlCore_SqlTable_ImportLine sqlimportline
		) : base (context)
		{
            // store our reference
            this.sqlimportjobcolumn = sqlimportjobcolumn;
            this.sqlimportline = sqlimportline;

            ShowPivotButton = false;

            // initiaize tokens
            PrepareBase();
        }

		//*******************
		//*******************  EVENT HANDLERS 

        public void ActionEdit
		(
		ExtDesk_DataGridViewButtonCell buttonCell
		)
		{
			// set the associated data

			sqlimportjobcolumn.GetData(buttonCell.RowIndex);

			// launch this as a modal dialog
			TrlDesk_Compact_ImportCellValue dialog = new TrlDesk_Compact_ImportCellValue(context,this);
            dialog.sqlimportjobcolumn = this.sqlimportjobcolumn;

            DialogResult result = dialog.LaunchAsModalDialog();

            // if it succeeded restore our view
            // this may have changed what the user sees
            if (result == DialogResult.OK)
            {
                card_ImportLine.IndicateUpdateOccurred();
            }
        }

		//    ******************** prepare

		public void Prepare()
		{
			Prepare_CreateTable();
			Prepare_Format(sqlimportjobcolumn);
			datatable = sqlimportjobcolumn.dtable;
			SetCaptionWithCount("Import Cell Values");
			PrepareHandlers();
		}

        //************************************* overrides *****************************//

        // prepare SQL objects

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            string strText = sqlimportline.LineText.Text;

            // need to invoke parser

            string [] strarray = ExtCore_Util.ParseDelimited(context,strText,',',false);

            if (sqlimportjobcolumn.dtable.Rows.Count != strarray.Length)
                throw new ExtCore_Exception();

            for (int intIter = 0; intIter < sqlimportjobcolumn.dtable.Rows.Count; intIter++)
            {
                sqlimportjobcolumn.GetData(intIter);

                sqlimportjobcolumn.CellValue.Text = strarray[intIter];

                sqlimportjobcolumn.SetData();
            }
                

            return sqlimportjobcolumn;
        }

        public override void Prepare_SystemFormat()
        {
            this.DeleteAllColumns();

            CreateTextBoxColumn(sqlimportjobcolumn.ImportJobColumnId,"ID",0);

			CreateTextBoxColumn
					(sqlimportjobcolumn.ColumnNumber,"Column #",50);

			CreateTextBoxColumn
					(sqlimportjobcolumn.Label,"Column Heading",180);

			CreateTextBoxColumn(
                sqlimportjobcolumn.sqlimportcolumn.ImportColumnId,"ID",0);
			CreateTextBoxColumn(
                sqlimportjobcolumn.sqlimportcolumn.ColumnName,"Map to -> Database Column",180);

            // only add this if it is an importable line

            if (sqlimportline.IsImportable())
                colEdit = CreateButtonColumn("Edit",60,ActionEdit);

            colCellValue = CreateTextBoxColumn
                    (sqlimportjobcolumn.CellValue,"Column Data",400);

            SetSortMode(DataGridViewColumnSortMode.NotSortable);
        }

        public override void Prepare_SystemSelect()
        {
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
