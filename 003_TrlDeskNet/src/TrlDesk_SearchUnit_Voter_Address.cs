/*
 * Builds one panel of a voter search out of tabbed controls for address fields, districts, turfs,
 * address types and user fields, and turns what was entered into one SQL condition. Prepare
 * creates the controls. In standalone FEC mode it builds only the Address tab; otherwise it builds
 * all tabs. GetSql then reads the controls and adds each one's condition to a single where string.
 * That string becomes an EXISTS subquery over two joined tables, linked to sqlvoter's ContactId,
 * and is then passed through GetSql_Common. The turf condition is cached in TurfSql and cleared
 * when the turf panel's checked count changes, and changing the nation relabels the state and zip
 * boxes.
 */
#pragma warning disable CS8618, CS8632 // Non-nullable field is uninitialized.  Nullable annotation in unannotated context.

using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// A search unit whose condition tests for a matching row in the joined address tables rather
    /// than a column of the voter row itself. Every control field stays null until Prepare runs,
    /// and the controls on tabs that are not built stay null after it.
    /// </summary>
    public class TrlDesk_SearchUnit_Voter_Address :
           TrlDesk_SearchUnit
    {
        /// <summary>
        /// Cached OR of the turf queries for the checked turfs. Null means it must be rebuilt:
        /// GetSql rebuilds it only when it is null, and OnCheckedCountChanged_Turfs sets it back to
        /// null.
        /// </summary>
        public string TurfSql;
        /// <summary>
        /// Prepare checks this by default. Outside standalone FEC mode, a checked box adds the
        /// CL044787 = 0 condition in GetSql.
        /// </summary>
        public ExtDesk_CheckBox ctlFlag_Current;
        public ExtDesk_CheckBox ctlFlag_DefaultDisplay;
        public ExtDesk_CheckBox ctlFlag_Mailing;
        public ExtDesk_CheckBox ctlFlag_Registration;
        /// <summary>
        /// If this box exists and is unchecked, GetSql returns an empty string when no field
        /// produced a condition. If it is checked, the EXISTS subquery is still built, holding only
        /// the contact link and the type and current filters.
        /// </summary>
        public ExtDesk_CheckBox ctlFlag_AddressExists;
        /// <summary>
        /// OR panel in the left column. An address row matches when any checked type column equals
        /// 1; all checked or none checked adds no condition.
        /// </summary>
        public ExtDesk_CheckedListPanel CheckedListPanelInclude;
        /// <summary>
        /// AND panel on the Types tab. Every checked type column must equal 1 on the same address
        /// row.
        /// </summary>
        public ExtDesk_CheckedListPanel CheckedListPanelRestrict;
        public TrlDesk_CheckedListPanel_Turfs CheckedListPanelTurfs;
        public ExtDesk_ComboBox CbCity;
        public ExtDesk_ComboBox CbCounty;
        public ExtDesk_ComboBox ctlCD;
        public ExtDesk_ComboBox ctlLD;
        /// <summary>
        /// Item ids are -1 for ignore, 1 for geocoded and 0 for not geocoded; GetSql branches on
        /// GetId.
        /// </summary>
        public ExtDesk_ComboBox ctlHasGeoCode;
        public ExtDesk_ComboBox ctlNation;
        public ExtDesk_ComboBox ctlPrecinctCode;
        public ExtDesk_ComboBox ctlPrecinctName;
        public ExtDesk_ComboBox ctlSD;
        /// <summary>
        /// Item ids are -1 for ignore, 1 for odd and 0 for even. GetSql compares the id directly to
        /// a remainder of dividing by 2.
        /// </summary>
        public ExtDesk_ComboBox ctlOddEven;
        public ExtDesk_SearchBox SearchboxCity;
        public ExtDesk_TabControl TabControl;
        public ExtDesk_TabPage TabpageAdditional;
        public ExtDesk_TabPage TabpageAddress;
        public ExtDesk_TabPage TabpageLimit;
        public ExtDesk_TabPage TabpagePolitical;
        public ExtDesk_TabPage TabpageUser;
        public ExtDesk_TextBox ctlAddress;
        public ExtDesk_TextBox ctlAddress2;
        public ExtDesk_TextBox ctlAddress3;
        public ExtDesk_TextBox ctlCity;
        public ExtDesk_TextBox ctlCityCouncilDistrict;
        public ExtDesk_TextBox ctlCommissionerDistrict;
        public ExtDesk_TextBox ctlCountyCode;
        public ExtDesk_TextBox ctlSchoolDistrict;
        public ExtDesk_TextBox ctlState;
        public ExtDesk_TextBox ctlStreetName;
        public ExtDesk_TextBox ctlStreetNumber;
        public ExtDesk_TextBox ctlUser01;
        public ExtDesk_TextBox ctlUser02;
        public ExtDesk_TextBox ctlUser03;
        public ExtDesk_TextBox ctlUser04;
        public ExtDesk_TextBox ctlUser05;
        public ExtDesk_TextBox ctlUser06;
        public ExtDesk_TextBox ctlUser07;
        public ExtDesk_TextBox ctlUser08;
        public ExtDesk_TextBox ctlUser09;
        public ExtDesk_TextBox ctlUser10;
        public ExtDesk_TextBox ctlWard;
        public ExtDesk_TextBox ctlZip;
        /// <summary>
        /// GetSql relates the address rows to this table's ContactId. Its sqldatabase lists feed
        /// the auto-fill combos. Instances made by CreateNewInstance share it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Stores the voter table and sets a fixed panel type id and size. No controls exist yet;
        /// they are made in Prepare.
        /// </summary>
        public TrlDesk_SearchUnit_Voter_Address(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
        {
            this.sqlvoter = sqlvoter;
            SearchPanelTypeId = 17632;
            SetWidth(659);
            Height = 220;
        }

        /// <summary>
        /// Only delegates to the base Clear.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Makes a fresh, unprepared unit that shares this unit's context and voter table. Control
        /// values and TurfSql are not carried over, because the constructor copies neither.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit inst = new TrlDesk_SearchUnit_Voter_Address(context, sqlvoter);
            return inst;
        }

        /// <summary>
        /// Returns the distinct home-address cities, ordered by city. It queries through a new
        /// voter table rather than through sqlvoter.
        /// </summary>
        public ExtCore_ArrayList GetChoicesCity()
        {
            TrlCore_SqlTable_Voter sqltable = new TrlCore_SqlTable_Voter(context);
            // The home address join is requested before sqladdressHome.City is selected and used
            // for ordering.
            sqltable.JoinOuter_HomeAddress_IfNormalized();

            ExtCore_ArrayList choices = new ExtCore_ArrayList(context);

            sqltable.Distinct = true;
            sqltable.SelectColumn(sqltable.sqladdressHome.City);
            sqltable.CreateDataTable();
            // Distinct, the selected column and the order are all set before SetSqlSelect and
            // SqlLoad run the query.
            sqltable.strOrder = sqltable.sqladdressHome.City.SqlColName;
            sqltable.SetSqlSelect();
            sqltable.SqlLoad();

            for (int x = 0; x < sqltable.dtable.Rows.Count; x++)
            {
                // GetData(x) loads row x into the column objects, so City.Text holds that row's
                // city when it is added.
                sqltable.GetData(x);
                choices.Add(sqltable.sqladdressHome.City.Text);
            }

            return choices;
        }

        /// <summary>
        /// Works in a fixed order: plain field conditions first, then odd/even, geocode and turf,
        /// then the Address Exists early exit, then the contact link and the type and current
        /// filters. Everything is then wrapped in an EXISTS subquery.
        /// </summary>
        public override string GetSql()
        {
            string sql = "";
            string where = "";
            bool bool_where = false;
            string strWhere;
            ExtDesk_ListBoxItem current;
            bool bChecked = false;

            // Each SetWhere adds one control's condition to where by reference, and bool_where
            // records whether where already holds a clause. The string passed to a control's
            // GetSql is the column that control is matched against.
            ExtCore_SqlTable.SetWhere(context, ctlAddress.GetSql("CL044707"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlAddress2.GetSql("CL044708"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlAddress3.GetSql("CL044701"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, CbCity.GetSql("CL044700"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlState.GetSql("CL044706"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlZip.GetSql("CL044709"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlNation.GetSql("CL044702"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlStreetName.GetSql("CL044737"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlStreetNumber.GetSql("CL044738"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlCountyCode.GetSql("CL044713"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, CbCounty.GetSql("CL044712"), ref where, ref bool_where);

            // The district controls are read only for these three ApplMode values.
            if (context.global.ApplMode == 43957 ||
                context.global.ApplMode == 44182 ||
                context.global.ApplMode == 44184)
            {
                ExtCore_SqlTable.SetWhere(context, ctlCD.GetSql("CL044705"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlSD.GetSql("CL044734"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlLD.GetSql("CL044720"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlPrecinctCode.GetSql("CL044730"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlPrecinctName.GetSql("CL044731"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlWard.GetSql("CL044740"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlCommissionerDistrict.GetSql("CL044711"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlCityCouncilDistrict.GetSql("CL044710"), ref where, ref bool_where);
                ExtCore_SqlTable.SetWhere(context, ctlSchoolDistrict.GetSql("CL044732"), ref where, ref bool_where);
            }

            // The ten user-field boxes are read without any mode test.
            ExtCore_SqlTable.SetWhere(context, ctlUser01.GetSql("CL044714"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser02.GetSql("CL044722"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser03.GetSql("CL044724"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser04.GetSql("CL044725"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser05.GetSql("CL044726"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser06.GetSql("CL044727"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser07.GetSql("CL044763"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser08.GetSql("CL044764"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser09.GetSql("CL044765"), ref where, ref bool_where);
            ExtCore_SqlTable.SetWhere(context, ctlUser10.GetSql("CL044766"), ref where, ref bool_where);

            int i;

            // OddEven
            if (ctlOddEven != null)
            {
                // Ids are -1 to skip, 1 for Odd Only and 0 for Even Only.
                i = ctlOddEven.GetId();
                if (i != -1)
                {
                    // CL044738 is the column ctlStreetNumber filters on. Example: 13 gives 13 % 2
                    // = 1 and matches Odd Only, while 12 gives 0. A non-numeric value also gives 0
                    // through the ELSE branch, so it falls under Even Only.
                    strWhere = "( CASE  WHEN  ISNUMERIC ( CL044738 )= 1  THEN (CL044738  %  2 ) ELSE  0  END )";
                    sql = ExtCore_SqlTable.StringFromRelation(context, strWhere, "=", i.ToString(), false);
                    ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);
                }
            }

            // GeoCode
            if (ctlHasGeoCode != null)
            {
                i = ctlHasGeoCode.GetId();
                if (i != -1)
                {
                    // Geocoded requires both columns to be non-zero, and not geocoded requires
                    // both to be zero. A row with exactly one zero matches neither choice.
                    if (i == 1)
                        strWhere = "(CL045584 <> 0 AND CL045585 <> 0)";
                    else
                        strWhere = "(CL045584 = 0 AND CL045585 = 0)";

                    ExtCore_SqlTable.SetWhere(context, strWhere, ref where, ref bool_where);
                }
            }

            // Turf
            if (CheckedListPanelTurfs != null)
            {
                if (CheckedListPanelTurfs.GetCheckedItemCount() > 0)
                {
                    TrlCore_SqlTable_Turf sqltableTurf = new TrlCore_SqlTable_Turf(context);

                    // The string is rebuilt only when it is null, so later GetSql calls reuse it
                    // until the turf checked count changes.
                    if (TurfSql == null)
                    {
                        TurfSql = "";

                        for (i = 0; i < CheckedListPanelTurfs.Items.Count; i++)
                        {
                            current = CheckedListPanelTurfs.GetItem(i);
                            if (current.Checked)
                            {
                                if (TurfSql != "")
                                    TurfSql = TurfSql + " OR ";
                                else
                                    TurfSql = "(";

                                // Example: turfs A and B checked give "(" + queryA + " OR " +
                                // queryB + ")", so a row passing either turf's query matches.
                                TurfSql = TurfSql + sqltableTurf.GetSQL_ConstructPolygonQuery(current.ID);
                            }
                        }
                        TurfSql = TurfSql + ")";

                    }
                    if (TurfSql != "")
                        ExtCore_SqlTable.SetWhere(context, TurfSql, ref where, ref bool_where);
                }
            }

            // Address exists
            if (ctlFlag_AddressExists != null)
            {
                // This test runs before the contact link and the type and current filters are
                // added, so those filters alone never make the search active. An unchecked Address
                // Exists with no other conditions means no restriction at all.
                bChecked = ctlFlag_AddressExists.Checked;

                if (where == "" && bChecked == false)
                    return where;
            }

            // Relates CL044743 to sqlvoter.ContactId inside the subquery. It is added even when
            // where is otherwise empty, so a checked Address Exists turns into a test that some
            // linked row exists.
            sql = ExtCore_SqlTable.StringFromRelation(context, "CL044743", "=", sqlvoter.ContactId);
            ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);

            // Address types
            if (CheckedListPanelInclude != null)
            {
                // A fully checked panel and an empty panel both leave the address types
                // unrestricted.
                if ((CheckedListPanelInclude.GetCheckedItemCount() == CheckedListPanelInclude.Items.Count) || (CheckedListPanelInclude.GetCheckedItemCount() == 0))
                {
                    // All or none checked: no restriction
                }
                else
                {
                    sql = "";
                    for (i = 0; i < CheckedListPanelInclude.Items.Count; i++)
                    {
                        current = CheckedListPanelInclude.GetItem(i);

                        if (current.Checked)
                        {
                            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - listboxitem.text = " + current.Text + ", " + current.Tag + " = \"" + current.Tag + "\"");

                            // Each checked item's Tag is the column string given to AddFull in
                            // Prepare. Example: Mailing and Registration checked give an OR of
                            // CL044789 = 1 and CL044792 = 1.
                            sql = ExtCore_SqlTable.StringFromRelationOr(context, sql, ((string)current.Tag), "=", 1);
                        }
                    }

                    if (sql != "")
                        ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);
                }
            }

            // FEC
            if (context.global.FecFilingModuleActiveAsStandaloneProduct)
            {
                // In standalone FEC mode this condition is always added, whatever the Current
                // Addresses box holds.
                sql = ExtCore_SqlTable.StringFromRelation(context, "CL044787", "=", 0);
                ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);
            }
            else
            {
                // Prepare creates ctlFlag_Current in every mode before the tabs, so this read has
                // no null test.
                if (ctlFlag_Current.Checked)
                {
                    sql = ExtCore_SqlTable.StringFromRelation(context, "CL044787", "=", 0);
                    ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);
                }
            }


            if (CheckedListPanelRestrict != null)
            {
                if (CheckedListPanelRestrict.GetCheckedItemCount() > 0)
                {
                    sql = "";
                    for (i = 0; i < CheckedListPanelRestrict.Items.Count; i++)
                    {
                        current = CheckedListPanelRestrict.GetItem(i);
                        if (current.Checked)
                        {
                            // Example: Mailing and Main Home checked give CL044789 = 1 AND
                            // CL044790 = 1, so one address row must carry both flags.
                            sql = ExtCore_SqlTable.StringFromRelationAnd(context, sql, ((string)current.Tag), "=", 1);
                        }
                    }
                    if (sql != "")
                        ExtCore_SqlTable.SetWhere(context, sql, ref where, ref bool_where);
                }
            }

            where = "SELECT * FROM TB044698 INNER JOIN TB044697 ON CL044699=CL044741 WHERE " + where;
            where = "(EXISTS (" + where + "))";

            where = GetSql_Common(where);
            // At this point where is the joined-table subquery wrapped as (EXISTS (...)) and
            // passed through GetSql_Common. The empty return under Address Exists is the only path
            // that skips this wrapping.
            return where;
        }

        /// <summary>
        /// Fills combobox with a blank first item followed by one item per row of sqltable. Each
        /// item is built from descstrName and descstrCode, with descstr as its Tag. The three
        /// column objects must belong to sqltable so that GetData refreshes their Text for each
        /// row.
        /// </summary>
        public void LoadNations(ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescString descstrCode, ExtCore_DescString descstr, ExtDesk_ComboBox combobox)
        {
            combobox.BeginUpdate();

            ExtDesk_ListBoxItem item;
            int x;

            try
            {
                item = new ExtDesk_ListBoxItem(context, "", 0, "", "");
                combobox.Add(item);

                for (x = 0; x < sqltable.dtable.Rows.Count; x++)
                {
                    sqltable.GetData(x);

                    item = new ExtDesk_ListBoxItem(context, descstrName.Text, descstrCode.Text);
                    item.Tag = descstr.Text;

                    combobox.Add(item);
                }
            }
            finally
            {
                // EndUpdate is in finally, so the combo leaves update mode even if reading a row
                // throws.
                combobox.EndUpdate();
            }
        }

        /// <summary>
        /// Marks the cached turf condition stale. Prepare_Turfs registers this on the turf panel.
        /// </summary>
        public void OnCheckedCountChanged_Turfs(object sender, EventArgs eventargs)
        {
            TurfSql = null;
        }

        public void OnNationChanged(object sender, EventArgs evArgs)
        {
            // Selection changes made while Initializing is set do not run SetNation.
            if (Initializing)
                return;

            SetNation();
        }

        /// <summary>
        /// Builds the left column first: the Address Types OR panel, Current Addresses (checked)
        /// and Address Exists. It then builds the tab control. In standalone FEC mode only the
        /// Address tab is made, so the other tabs' controls stay null; this is why GetSql tests
        /// several of them for null.
        /// </summary>
        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("Address", ExtDesk_Icon.home_purple24);

            layout.OpenColumn();

            CheckedListPanelInclude = layout.CreateCheckedListPanel_Or("Address Types", 150, 130, true);
            // The CL string becomes each item's Tag, which GetSql compares to 1. Default Display
            // is the only entry passed true.
            CheckedListPanelInclude.AddFull("Default Display", 44786, null, "CL044786", true);
            CheckedListPanelInclude.AddFull("Main Home", TrlCore_SqlTable_VoterAddress._ID_Flag_MainHome, null, "CL044790", false);
            CheckedListPanelInclude.AddFull("Mailing", TrlCore_SqlTable_VoterAddress._ID_Flag_Mailing, null, "CL044789", false);
            CheckedListPanelInclude.AddFull("Main Work", TrlCore_SqlTable_VoterAddress._ID_Flag_MainWork, null, "CL044791", false);
            CheckedListPanelInclude.AddFull("Other Home", TrlCore_SqlTable_VoterAddress._ID_Flag_OtherHome, null, "CL044807", false);
            CheckedListPanelInclude.AddFull("Other Work", TrlCore_SqlTable_VoterAddress._ID_Flag_OtherWork, null, "CL044808", false);
            CheckedListPanelInclude.AddFull("Registration", TrlCore_SqlTable_VoterAddress._ID_Flag_Registration, null, "CL044792", false);

            ctlFlag_Current = layout.CreateCheckBox("Current Addresses", 140);
            ctlFlag_Current.Checked = true;

            ctlFlag_AddressExists = layout.CreateCheckBox("Address Exists", 140);

            layout.CloseColumn();

            TabControl = layout.CreateTabControl(440, 180);

            if (context.global.FecFilingModuleActiveAsStandaloneProduct)
            {
                Prepare_Address();
            }
            else
            {
                Prepare_Address();
                Prepare_Additional();
                Prepare_District_If_Political_Columns_Wanted();
                Prepare_Turfs();
                Prepare_Types();
                Prepare_User();
            }

            Prepare_Epilog();
        }

        /// <summary>
        /// Builds the Additional tab with street name and number, county and county code, and the
        /// Odd/Even and Geocode Status combos. Both combos start on the -1 &lt;ignore&gt; item, so
        /// GetSql adds nothing for them until the user picks a value.
        /// </summary>
        public void Prepare_Additional()
        {
            TabpageAddress = TabControl.CreateTabPage("Additional");
            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);

            layout.OpenColumn();
            layout.y += 2;

            ctlStreetName = layout.CreateTextBox("Street Name", 120, 256);
            ctlStreetNumber = layout.CreateTextBox("Street Number", 120, 256);

            CbCounty = layout.CreateComboBox(context.globalLabel.Address_County.Label, 120, 256);
            // The county choices come from the county list of sqlvoter's database.
            CbCounty.PrepareAutoFill(sqlvoter.sqldatabase.Counties);

            ctlCountyCode = layout.CreateTextBox(context.globalLabel.Address_County.Label + " Code", 120, 256);

            ctlOddEven = layout.CreateComboBox("Odd/Even", 120, 256);
            ctlOddEven.Add("<ignore>", -1);
            ctlOddEven.Add("Odd Only", 1);
            ctlOddEven.Add("Even Only", 0);
            ctlOddEven.SetIndex_Id(-1);

            ctlHasGeoCode = layout.CreateComboBox("Geocode Status", 120, 256);
            ctlHasGeoCode.Add("<ignore>", -1);
            ctlHasGeoCode.Add("IS Geocoded", 1);
            ctlHasGeoCode.Add("NOT Geocoded", 0);
            ctlHasGeoCode.SetIndex_Id(-1);

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }

        /// <summary>
        /// Builds the Address tab, the only tab made in standalone FEC mode. It holds the nation
        /// combo filled by LoadNations, three address lines, a city combo with auto-fill, and the
        /// state and zip boxes.
        /// </summary>
        public void Prepare_Address()
        {
            ExtDesk_Layout layout;

            TrlCore_SqlTable_Nation sqlnations = context.global.GetNations();


            TabpageAddress = TabControl.CreateTabPage("Address");

            layout = TabpageAddress.OpenLayout();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);
            layout.intLabelWidth = 105;

            layout.OpenColumn();
            layout.y += 2;

            ctlNation = layout.CreateComboBox("Nation", 240, 256, true);
            ctlNation.CodePresent = true;
            ctlNation.Sorted = true;

            sqlnations = context.global.GetNations(true);
            // The list passed to LoadNations is the one from GetNations(true). Each item's Tag
            // carries the nation's PrimaryDivision text.
            LoadNations(sqlnations, sqlnations.NationName, sqlnations.NationCode, sqlnations.PrimaryDivision, ctlNation);

            ctlNation.AutoSizeDropDownWidth();
            // Selecting another nation runs SetNation through OnNationChanged.
            ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnNationChanged));
            ctlNation.SearchUsingCode = true;
            ctlNation.SearchExact = true;

            ctlAddress = layout.CreateTextBox("Address", 240, 256);
            // The second and third address lines have no caption of their own and reuse the first
            // line's label.
            ctlAddress2 = layout.CreateTextBox("", 240, 256); ctlAddress2.ctlLabel = ctlAddress.ctlLabel;
            ctlAddress3 = layout.CreateTextBox("", 240, 256); ctlAddress3.ctlLabel = ctlAddress.ctlLabel;

            CbCity = layout.CreateComboBox("City", 240, 256, true);
            CbCity.PrepareAutoFill(sqlvoter.sqldatabase.Cities);

            ctlState = layout.CreateTextBox(context.globalLabel.General_State.Label + ":", 240, 256, true);
            ctlState.ctlLabel.AutoEllipsis = true;

            ctlZip = layout.CreateTextBox(context.globalLabel.General_Zip.Label + ":", 240, 256);

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }

        /// <summary>
        /// Hides the zoom and selected-only buttons on whichever of the two type panels exist, then
        /// finishes them. The turf panel gets its own PrepareAfter in Prepare_Turfs.
        /// </summary>
        public override void Prepare_After()
        {
            if (CheckedListPanelInclude != null)
            {
                CheckedListPanelInclude.ShowZoomButton = false;
                CheckedListPanelInclude.ShowSelectedOnlyButton = false;
                CheckedListPanelInclude.PrepareAfter();
            }

            if (CheckedListPanelRestrict != null)
            {
                CheckedListPanelRestrict.ShowZoomButton = false;
                CheckedListPanelRestrict.ShowSelectedOnlyButton = false;
                CheckedListPanelRestrict.PrepareAfter();
            }
        }

        /// <summary>
        /// Builds the District tab only for the three listed ApplMode values or when the
        /// committee's DisplayPoliticalFields flag is set. Otherwise it returns at once, and every
        /// district control stays null.
        /// </summary>
        public void Prepare_District_If_Political_Columns_Wanted()
        {
            if (context.global.ApplMode == 43957 ||
                context.global.ApplMode == 44182 ||
                context.global.ApplMode == 44184 ||
                context.global.sqlcommitteeMaster.DisplayPoliticalFields.Data)
            {
                // continue below
            }
            else
            {
                // Omit layout tab altogether
                return;
            }

            TabpageAddress = TabControl.CreateTabPage("District");
            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);

            layout.OpenColumn();
            layout.y += 2;

            // Labels come from the globalLabel entries, and the combo choices come from the
            // matching lists of sqlvoter's database.
            ctlCD = layout.CreateComboBox_SmartLabel(context.globalLabel.Address_CD, 95, 256);
            ctlCD.PrepareAutoFill(sqlvoter.sqldatabase.CDs);

            ctlSD = layout.CreateComboBox_SmartLabel(context.globalLabel.Address_SD, 95, 256);
            ctlSD.PrepareAutoFill(sqlvoter.sqldatabase.SDs);

            ctlLD = layout.CreateComboBox_SmartLabel(context.globalLabel.Address_LD, 95, 256);
            ctlLD.PrepareAutoFill(sqlvoter.sqldatabase.LDs);

            ctlWard = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_Ward, 95, 256);

            layout.CloseColumn();

            layout.OpenColumn();
            layout.y += 2;

            ctlPrecinctName = layout.CreateComboBox_SmartLabel(context.globalLabel.Address_PrecinctName, 95, 256);
            ctlPrecinctName.PrepareAutoFill(sqlvoter.sqldatabase.PrecinctNames);
            ctlPrecinctName.AutoSizeDropDownWidth();

            ctlPrecinctCode = layout.CreateComboBox_SmartLabel(context.globalLabel.Address_PrecinctCode, 95, 256);
            ctlPrecinctCode.PrepareAutoFill(sqlvoter.sqldatabase.PrecinctCodes);
            ctlPrecinctCode.AutoSizeDropDownWidth();

            ctlCommissionerDistrict = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CommissionerDistrict, 95, 256);
            ctlCityCouncilDistrict = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CityCouncilDistrict, 95, 256);
            ctlSchoolDistrict = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SchoolDistrict, 95, 256);

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }

        /// <summary>
        /// The turf panel is created directly rather than through a layout factory, so this method
        /// calls Prepare, places the panel and then calls PrepareAfter itself.
        /// </summary>
        public void Prepare_Turfs()
        {
            TabpageAddress = TabControl.CreateTabPage("Turf");
            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);

            layout.OpenColumn();
            layout.y += 2;

            CheckedListPanelTurfs = new TrlDesk_CheckedListPanel_Turfs(context);
            CheckedListPanelTurfs.Prepare();
            layout.PlaceControl(CheckedListPanelTurfs);
            CheckedListPanelTurfs.PrepareAfter();

            // This registration keeps TurfSql in step with the checked turfs. The mouse-down
            // handler belongs to the panel itself.
            CheckedListPanelTurfs.RegisterCheckedCountChanged(new EventHandler(OnCheckedCountChanged_Turfs));
            CheckedListPanelTurfs.checkedlistbox.RegisterMouseDown(new MouseEventHandler(CheckedListPanelTurfs.OnMouseDown));

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }

        /// <summary>
        /// Builds the AND panel with the same seven type columns as the include panel. All items
        /// start unchecked, so the panel adds nothing until the user checks one.
        /// </summary>
        public void Prepare_Types()
        {
            TabpageAddress = TabControl.CreateTabPage("Types");
            ExtDesk_Layout layout = TabpageAddress.OpenLayout();
            layout.EventHandler_ActivatePage = new EventHandler(OnActivatePage);

            layout.OpenColumn();
            layout.y += 2;

            CheckedListPanelRestrict = layout.CreateCheckedListPanel_And("Address Types", 160, 120, false);
            CheckedListPanelRestrict.AddFull("Default Display", 44786, null, "CL044786", false);
            CheckedListPanelRestrict.AddFull("Mailing", TrlCore_SqlTable_VoterAddress._ID_Flag_Mailing, null, "CL044789", false);
            CheckedListPanelRestrict.AddFull("Main Home", TrlCore_SqlTable_VoterAddress._ID_Flag_MainHome, null, "CL044790", false);
            CheckedListPanelRestrict.AddFull("Main Work", TrlCore_SqlTable_VoterAddress._ID_Flag_MainWork, null, "CL044791", false);
            CheckedListPanelRestrict.AddFull("Other Home", TrlCore_SqlTable_VoterAddress._ID_Flag_OtherHome, null, "CL044807", false);
            CheckedListPanelRestrict.AddFull("Other Work", TrlCore_SqlTable_VoterAddress._ID_Flag_OtherWork, null, "CL044808", false);
            CheckedListPanelRestrict.AddFull("Registration", TrlCore_SqlTable_VoterAddress._ID_Flag_Registration, null, "CL044792", false);

            layout.CloseColumn();

            TabpageAddress.CloseLayout();
        }

        /// <summary>
        /// Places ten user-field boxes in two columns of five, inside one section, with labels from
        /// globalLabel.
        /// </summary>
        public void Prepare_User()
        {
            TabpageUser = TabControl.CreateTabPage("User");
            ExtDesk_Layout layout = TabpageUser.OpenLayout();
            layout.y += 2;

            layout.OpenSection();

            layout.OpenColumn();

            ctlUser01 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField01, 95, 256);
            ctlUser02 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField02, 95, 256);
            ctlUser03 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField03, 95, 256);
            ctlUser04 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField04, 95, 256);
            ctlUser05 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField05, 95, 256);

            layout.CloseColumn();

            layout.OpenColumn();

            ctlUser06 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField06, 95, 256);
            ctlUser07 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField07, 95, 256);
            ctlUser08 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField08, 95, 256);
            ctlUser09 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField09, 95, 256);
            ctlUser10 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField10, 95, 256);

            layout.CloseColumn();

            layout.CloseSection();

            TabpageUser.CloseLayout();
        }

        /// <summary>
        /// Adapts the state and zip boxes to the nation code and state label read from ctlNation.
        /// </summary>
        public void SetNation()
        {
            string selected_nation, selected_state;
            TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out selected_nation, out selected_state);

            // CA and US put a states combo overlay on the state box. Any other code, including an
            // empty one, removes an overlay if one exists.
            switch (selected_nation)
            {
                case "CA":
                case "US":
                    TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, selected_nation);
                    break;

                default:
                    ctlState.DeleteComboBoxOverlayIfPresent();
                    break;
            }

            // Resets the zip caption to the generic label; only the branch below can switch it to
            // Zip Code.
            ctlZip.ctlLabel.Text = "Postal Code:";

            // An empty or "none" state label blanks the state caption and keeps "Postal Code:". A
            // non-empty label L becomes "L:".
            if ((selected_state == "") || (selected_state == "none"))
            {
                ctlState.ctlLabel.Text = "";
            }
            else
            {
                ctlState.ctlLabel.Text = selected_state + ":";

                // When no nation is selected, the committee's own nation code decides. So an empty
                // selection with a committee in US also gives "Zip Code:".
                if ((selected_nation == "US") ||
                    (context.global.sqlcommitteeMaster.NationCode.Text == "US" &&
                     selected_nation == ""))
                    ctlZip.ctlLabel.Text = "Zip Code:";
            }
        }
    }
}
