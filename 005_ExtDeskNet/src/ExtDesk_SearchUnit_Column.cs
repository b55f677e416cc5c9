/*
 * Builds a search panel where the user ticks columns of the table and types a condition for each;
 * GetSql ANDs "expression condition" for every ticked column. CreateDataTable fills one row per
 * field, virtual fields included, with an include flag, names, the descriptor and the condition
 * text. The grid edits those rows through a view sorted by display name, while GetSql and Clear
 * walk the table itself in field order.
 */
using System;
using System.Collections.Generic;
using ExtCore;
using System.Data;

namespace ExtDeskNet
    {
    public class ExtDesk_SearchUnit_Column : ExtDesk_SearchUnit
        {
        public ExtDesk_DataGridUnit
            ctlColumns;

        public ExtCore_DataTable
            datatable;

        public ExtCore_SqlTable
            sqltable;

        public DataView
            dataview;

        public ExtDesk_SearchUnit_Column(ExtCore_Context context,
                                             ExtCore_SqlTable sqltable)
            : base(context)
            {
            this.sqltable = sqltable;
            SearchPanelTypeId = 16784;

            SetWidth(661);

            ShowZoomButton = true;
            }

        /// <summary>
        /// After the base reset, every row is unticked and its condition text cleared.
        /// </summary>
        public override void Clear()
            {
            base.Clear();

            DataRow
                datarow;

            for(int i = 0;i < datatable.Rows.Count;i++)
                {
                datarow = datatable.Rows[i];

                datarow[ExtDesk_SearchUnitGeneric._CL_Include] = false;
                datarow[ExtDesk_SearchUnitGeneric._CL_Text] = null;
                }
            }

        /// <summary>
        /// Each row keeps the field's descriptor object so GetSql can work out the SQL expression
        /// later; include starts false and text empty.
        /// </summary>
        public void CreateDataTable()
            {
            ExtCore_DescObj 
                descobj;

            List<ExtCore_DescObj> 
                panellist;

            // Descriptors, virtual ones included, are created before FieldList is read, which this
            // method then turns into rows.
            sqltable.CreatePropertyDescriptorsIncludingVirtual();

            panellist = sqltable.FieldList;

            datatable = new ExtCore_DataTable(context);

            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_Include,typeof(Boolean));
            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_Name,typeof(String));
            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_DescObj,typeof(Object));
            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_DisplayName,typeof(String));
            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_Text,typeof(String));
            datatable.CreateColumn(ExtDesk_SearchUnitGeneric._CL_Control,typeof(Object));

            DataRow
                datarow;

            for(int i = 0;i < panellist.Count;i++)
                {
                descobj = panellist[i];

                datarow = datatable.NewRow();

                datarow[ExtDesk_SearchUnitGeneric._CL_Include] = false;
                datarow[ExtDesk_SearchUnitGeneric._CL_Name] = descobj.Name;
                datarow[ExtDesk_SearchUnitGeneric._CL_DescObj] = descobj;
                datarow[ExtDesk_SearchUnitGeneric._CL_DisplayName] = descobj.DisplayName;
                datarow[ExtDesk_SearchUnitGeneric._CL_Text] = "";
                datarow[ExtDesk_SearchUnitGeneric._CL_Control] = null;

                datatable.Rows.Add(datarow);
                }

            // No filter and sorted by display name, so the grid lists columns alphabetically while
            // the table keeps field order.
            dataview = datatable.CreateDataView("",
                ExtDesk_SearchUnitGeneric._CL_DisplayName);
            }

        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            return new ExtDesk_SearchUnit_Column(context, sqltable);
            }

        /// <summary>
        /// The expression for a ticked column is chosen in this order: Derivation, then
        /// Handler_GetDerivation, then Handler_GetDerivationAdditional, else SqlColName.
        /// </summary>
        public override string GetSql()
            {
            String res = "";

            DataRow
                datarow;

            String selectclass;
            String relation;
            String strWork;

            ExtCore_DescObj
                descobj;

            for(int i = 0;i < datatable.Rows.Count;i++)
                {
                datarow = datatable.Rows[i];

                if((bool)datarow[ExtDesk_SearchUnitGeneric._CL_Include])
                    {
                    descobj = (ExtCore_DescObj)datarow[ExtDesk_SearchUnitGeneric._CL_DescObj];

                    if(descobj.Derivation == null)
                        {
                        if(descobj.Handler_GetDerivation != null)
                            selectclass = descobj.Handler_GetDerivation();
                        else 
                        if(descobj.Handler_GetDerivationAdditional != null)
                            selectclass = descobj.Handler_GetDerivationAdditional(descobj);
                        else
                            selectclass = descobj.SqlColName;
                        }
                    else
                        selectclass = descobj.Derivation;

                    relation = (String)datarow[ExtDesk_SearchUnitGeneric._CL_Text];

                    // The condition text follows after one space, so column "Price" with text ">
                    // 10" gives "Price > 10".
                    strWork = selectclass + " " + relation;

                    // Each ticked column adds one AND term, so every typed condition must hold.
                    res =  ExtCore_SqlTable.StringFromAnd(context, res, strWork);
                    }
                }

            res = GetSql_Common(res);
            return res;
            }

        /// <summary>
        /// Creates the grid, fills the data table and binds its view, then defines columns after
        /// PrepareHandlers; only the include and text columns are editable.
        /// </summary>
        public override void Prepare()
            {
            ExtDesk_Layout
                layout;

            layout = Prepare_Prolog("Columns", ExtDesk_Icon.filter24);

            layout.y += 5;

            layout.OpenColumn();
                {
                ctlColumns = layout.CreateDataGridUnit(600, 100);
                }

            layout.CloseColumn();

            CreateDataTable();

            ctlColumns.ShowCaption = false;

            ctlColumns.PrepareBase();

            ctlColumns.SetDataSource(dataview);

            ctlColumns.CaptionText = "Columns for Table " + sqltable.DisplayName;

            ctlColumns.ReadOnly = false;

            ctlColumns.PrepareHandlers();

            ctlColumns.CreateCheckBoxColumn(ExtDesk_SearchUnitGeneric._ID_Include,
                    ExtDesk_SearchUnitGeneric._CL_Include,
                    "Incl"
                    ,50
                    ).ReadOnly = false;


            // The internal name column is shown only when the context's global Developer flag is
            // set.
            if(context.@global.Developer)
                ctlColumns.CreateTextBoxColumn(ExtDesk_SearchUnitGeneric._ID_Name,
                        ExtDesk_SearchUnitGeneric._CL_Name,
                        "[Int Name]"
                        ,80
                        );

            ctlColumns.CreateTextBoxColumn(ExtDesk_SearchUnitGeneric._ID_DisplayName,
                    ExtDesk_SearchUnitGeneric._CL_DisplayName,
                    "Column Name"
                    ,200);

            ctlColumns.CreateTextBoxColumn(ExtDesk_SearchUnitGeneric._ID_Text,
                    ExtDesk_SearchUnitGeneric._CL_Text,
                    "Text"
                    ,200).ReadOnly = false;

            Prepare_Epilog();

            ctlColumns.AnchorAllSides();
            }
        }
    }
