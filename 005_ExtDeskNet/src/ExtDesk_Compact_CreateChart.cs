/*
 * Lets the user pick a label column and a value column from a data grid, then shows the matching
 * rows of the backing SQL table as a 3D chart in a modal window. PrepareControls builds two combo
 * boxes, and LoadControls fills both with the grid's columns, each item tagged with its
 * DataGridViewColumn. ActionProcess maps the two chosen grid columns to the table's column objects
 * and walks the table rows. It collects label strings and numeric values into two parallel lists
 * and binds them to one chart series. The datagridunit and sqltable fields are not assigned here,
 * so the caller must set them before the panel is prepared.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ExtSys = ExtCore;

using System.Windows.Forms.DataVisualization.Charting;
#endregion

namespace ExtDeskNet
    {
    public class ExtDesk_Compact_CreateChart : ExtDesk_Panel_Process
        {
        #region Fields
        public ExtDesk_ComboBox         ctlLabelColumn;
        public ExtDesk_ComboBox         ctlValueColumn;

        public ExtDesk_DataGridUnit     datagridunit;
        public ExtCore.ExtCore_SqlTable sqltable;
        #endregion
        #region Constructor
        public ExtDesk_Compact_CreateChart(ExtSys.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
            {
            WindowId = 51904;
            WindowPreferenceVersion = 1;
            }

        public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
            {
            ExtCore.ExtCore_ArrayList  arrayX;
            ExtCore.ExtCore_ArrayList  arrayY;
            ExtCore.ExtCore_DescObj    descobjx = null;
            ExtCore.ExtCore_DescObj    descobjy = null;

            if (ctlLabelColumn.SelectedIndex == -1)
                {
                ExtDesk_Util.DisplayError("Please select the Label column.");
                return DialogResult.Abort;
                }

            if (ctlValueColumn.SelectedIndex == -1)
                {
                ExtDesk_Util.DisplayError("Please select the Value column.");
                return DialogResult.Abort;
                }

            //
            // Get the descobjs in column order for the label & value
            //
            DataGridViewColumn column = (DataGridViewColumn) ctlLabelColumn.GetItem().Tag;
            // The grid column's DataPropertyName is the key for finding the table column; if
            // nothing matches, an exception is thrown rather than charting an unknown field.
            descobjx = sqltable.FindColumnByGridColName(column.DataPropertyName);

            if (descobjx == null)
                {
                throw new ExtCore.ExtCore_Exception();
                }

            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - descobjx.displayname = " + descobjx.DisplayName);

            column = (DataGridViewColumn) ctlValueColumn.GetItem().Tag;
            descobjy = sqltable.FindColumnByGridColName(column.DataPropertyName);

            if (descobjy == null)
                {
                throw new ExtCore.ExtCore_Exception();
                }

            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - descobjy.displayname = " + descobjy.DisplayName);



            //
            // Collect the data into the arrays such that the arrays
            // index to descobj relationships have already been established.
            //
            ExtDesk_Chart chart = new ExtDesk_Chart(context);

            ExtDesk_ChartArea chartarea = new ExtDesk_ChartArea(context, "My Chart");
            chartarea.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;


            chartarea.Area3DStyle.Enable3D = true;
            chartarea.Area3DStyle.LightStyle = LightStyle.Realistic;

            chart.ChartAreas.Add(chartarea);

            ExtDesk_ChartSeries series = new ExtDesk_ChartSeries(context, "Data Points");
            arrayX = new ExtCore.ExtCore_ArrayList(context);
            arrayY = new ExtCore.ExtCore_ArrayList(context);

            for (int j = 0; j < sqltable.dtable.Rows.Count; j++)
                {
                // Only rows for which GetData(j) returns 0 and RowIncluded is true are charted.
                // The label and value are then read from the two column objects, so both lists get
                // exactly one entry per accepted row and stay in step.
                if ((sqltable.GetData(j) == 0) && sqltable.RowIncluded)
                    {
                    arrayX.Add(descobjx.GetDataAsString());
                    // Unboxing to decimal requires the value column's data to be a boxed decimal;
                    // any other type, or null, throws here before the conversion to double.
                    arrayY.Add((double)(decimal)descobjy.GetDataObj());
                    }
                }

            // Bind the labels to x and the values to y on the chart
            // Similar to a DataSource and DataBind
            series.Points.DataBindXY(arrayX, new IEnumerable[] { arrayY });

            chart.Series.Add(series);

            ExtDesk_Compact_Chart frame = new ExtDesk_Compact_Chart(context, this);
            frame.chart = chart;
            // LaunchAsModalDialog blocks until the chart window closes, so FreeResources runs only
            // after the user is done with it.
            frame.LaunchAsModalDialog();
            frame.FreeResources();

            return DialogResult.OK;
            }


        #endregion

        #region Methods

        /// <summary>
        /// Both combo boxes get the same items in grid column order, each holding the column object
        /// as the tag that ActionProcess reads back through GetItem().Tag.
        /// </summary>
        public void LoadControls()
            {
            //
            // Get the index order correct.
            //
            for (int index = 0; index < datagridunit.Columns.Count; index++)
                {

                DataGridViewColumn column = datagridunit.Columns[index];
                ctlLabelColumn.Add(column.HeaderText, column);
                ctlValueColumn.Add(column.HeaderText, column);
                }
            }
        #endregion

        #region Delegates
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            this.Text = "Create Chart";

            layout.OpenColumn();

            ctlLabelColumn = layout.CreateComboBox("Label Column", 200, 255);
            ctlValueColumn = layout.CreateComboBox("Value Column", 200, 255);


            layout.CloseColumn();

            // LoadControls must run after both combo boxes are created, since it adds items to
            // each of them.
            LoadControls();
            }
        #endregion

        }
    
    }
